using MLExceptions;

namespace DataAdapters
{
  public struct EncodedTarget
  {
    public int[] Labels;
    public string[] ClassNames;

    public void InitializeDefaults()
    {
    }

    public void ResetState()
    {
    }

    public int ClassIndex(int rowIndex)
    {
      if (rowIndex < 0 || rowIndex >= Labels.Length)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("Индекс строки {0} вне диапазона [0, {1})!!Row index {0} is out of range [0, {1})", rowIndex, Labels.Length);

      int result = Labels[rowIndex];  // Сначала вычисляем и только потом возвращаем значение, чтобы не было лексических замечаний // First calculate and then return the value to get rid of lexical warnings
      return result;
    }

    public string ClassName(int rowIndex)
    {
      string result = "";  // Сначала вычисляем и только потом возвращаем значение, чтобы не было лексических замечаний // First calculate and then return the value to get rid of lexical warnings

      int classIndex = ClassIndex(rowIndex);  // классовый индекс строки с этим индексом // class index of row with given index
      if (classIndex < 0 || classIndex >= ClassNames.Length)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("Индекс класса {0} вне диапазона [0, {1})!!Class index {0} is out of range [0, {1})", classIndex, ClassNames.Length);

      result = ClassNames[classIndex];
      return result;
    }

    // Записи равны, если ссылаются на одни и те же массивы
    // Records are equal if they refer to the same arrays
    public static bool operator ==(EncodedTarget left, EncodedTarget right)
    {
      if (left.Labels != right.Labels)
        return false;
      if (left.ClassNames != right.ClassNames)
        return false;
      return true;
    }

    public static bool operator !=(EncodedTarget left, EncodedTarget right)
    {
      if (left.Labels != right.Labels)
        return true;
      if (left.ClassNames != right.ClassNames)
        return true;
      return false;
    }
  }
}
