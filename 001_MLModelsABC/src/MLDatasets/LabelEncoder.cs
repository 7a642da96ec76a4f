/*
 * Maps the class labels in a classification dataset's target column to dense integer codes and
 * back again. Fit reads the target column as strings, with integer targets converted through
 * ToString. It gives each distinct label the next index in order of first appearance and stores
 * the mapping in two fields. Transform, ClassName, ClassIndex, Decode and Classes all call
 * EnsureFitted first, so they report an error until Fit has run. FitTransform fits and then
 * transforms the same dataset, which means the target column is read twice.
 */
using System;
using System.Collections.Generic;
using DataFrameABCCore;
using MLExceptions;


namespace MLDatasets {


public class LabelEncoder
  {
         /// <summary>
         /// Position i holds the label whose code is i. It is the inverse of fClassToIndex, and Fit
         /// builds the two together.
         /// </summary>
         internal string[] fClasses;
         internal Dictionary<string,int> fClassToIndex;


  internal string[] GetClasses()
{
            EnsureFitted();
            var result = PABCSystem.PABCSystem.Copy(this.fClasses);
            return result;
}

  internal void EnsureFitted()
  {
    // Either field being null counts as unfitted. Fit assigns fClassToIndex only after
    // TargetLabels returns, so a dataset that fails validation leaves the earlier state unchanged.
    if (fClasses == null || fClassToIndex == null)
      MLExceptions.MLExceptions.Error("LabelEncoder не обучен. Сначала вызовите Fit или FitTransform.!!LabelEncoder is not fitted. Call Fit or FitTransform first.");
  }

  /// <summary>
  /// The checks run in order. Each later check dereferences something the earlier ones confirmed,
  /// such as ds.Data before HasColumn.
  /// </summary>
  internal void CheckDataset(Dataset ds)
  {
    if (ds == null)
      MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "ds");
    if (ds.Data == null)
      MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "Data");
    if (!(ds.Task == TaskType.Classification))
      MLExceptions.MLExceptions.ArgumentError("Classes доступны только для задач классификации!!Classes are only available for classification datasets");
    if (!ds.HasTarget())
      MLExceptions.MLExceptions.ArgumentError("Target обязателен для задач с учителем!!Target is required for supervised learning datasets");
    if (!ds.Data.HasColumn(ds.Target))
      MLExceptions.MLExceptions.ArgumentError("Целевая переменная \"{0}\" не найдена в таблице.!!Target column \"{0}\" not found in DataFrame", ds.Target);
  }

  /// <summary>
  /// Returns one string per row of the target column. Integer targets become their decimal text, so
  /// an int column value 3 and a string label "3" would map to the same class.
  /// </summary>
  internal string[] TargetLabels(Dataset ds)
  {
    string[] labels = null;
    CheckDataset(ds);

    var case1 = ds.Data.GetColumnType(ds.Target);
    if (case1 == ColumnType.ctStr)
    {
      var strCol = (DataFrameABCCore.StrColumn)(ds.Data.GetColumn(ds.Data.ColumnIndex(ds.Target)));
      var oldLabelsLen = labels == null ? 0 : labels.Length;
      var newLabelsLen = ds.Data.RowCount();
      // labels starts as null, so this allocates an array of RowCount entries. The loop below then
      // fills each of them from the column.
      Array.Resize(ref labels, newLabelsLen);
      for (var i = oldLabelsLen; i < newLabelsLen; i++)
        if (labels[i] == null)
          labels[i] = "";
      for (var r = 0; r <= (ds.Data.RowCount() - 1); r++)
      {
        // Every row must be valid. A single NA in the target rejects the whole dataset rather than
        // skipping that row.
        if (!strCol.IsValid[r])
          MLExceptions.MLExceptions.ArgumentError("Целевой столбец \"{0}\" содержит пропуски (NA), что здесь не поддерживается!!Target column \"{0}\" contains missing values (NA), which is not supported here", ds.Target);
        labels[r] = strCol.Data[r];
      }
    }
    else if (case1 == ColumnType.ctInt)
    {
      var intCol = (DataFrameABCCore.IntColumn)(ds.Data.GetColumn(ds.Data.ColumnIndex(ds.Target)));
      var oldLabelsLen2 = labels == null ? 0 : labels.Length;
      var newLabelsLen2 = ds.Data.RowCount();
      Array.Resize(ref labels, newLabelsLen2);
      for (var i = oldLabelsLen2; i < newLabelsLen2; i++)
        if (labels[i] == null)
          labels[i] = "";
      for (var r = 0; r <= (ds.Data.RowCount() - 1); r++)
      {
        if (!intCol.IsValid[r])
          MLExceptions.MLExceptions.ArgumentError("Целевой столбец \"{0}\" содержит пропуски (NA), что здесь не поддерживается!!Target column \"{0}\" contains missing values (NA), which is not supported here", ds.Target);
        labels[r] = intCol.Data[r].ToString();
      }
    }
    else
    {
      // Only string and integer target columns are accepted, and any other column type is rejected
      // here.
      MLExceptions.MLExceptions.ArgumentError("Неподдерживаемый тип столбца для кодирования меток: {0}!!Unsupported column type for label encoding: {0}", ds.Target);
    }
    return labels;
  }

  public LabelEncoder Fit(MLDatasets.Dataset ds)
  {
    var labels = TargetLabels(ds);
    var classes = new List<string>();
    fClassToIndex = new Dictionary<string, int>();

    // For the labels ["b","a","b","c"], this gives fClasses ["b","a","c"] with b=0, a=1 and c=2.
    // Refitting replaces the whole mapping.
    foreach (var label in labels)
      if (!fClassToIndex.ContainsKey(label))
      {
        fClassToIndex[label] = classes.Count;
        classes.Add(label);
      }

    fClasses = classes.ToArray();
    return this;
  }

  public int[] Transform(MLDatasets.Dataset ds)
  {
    int[] result;

    EnsureFitted();
    var labels = TargetLabels(ds);
    var y = new int[labels.Length];

    for (var i = 0; i <= (labels.Length - 1); i++)
    {
      var label = labels[i];
      // A label not seen during Fit, for example a class that appears only in a test set, is an
      // error rather than being given a new code.
      if (!fClassToIndex.ContainsKey(label))
        MLExceptions.MLExceptions.ArgumentError("Неизвестная метка класса: {0}!!Unknown class label: {0}", label);
      y[i] = fClassToIndex[label];
    }

    result = y;
    return result;
  }

  public int[] FitTransform(MLDatasets.Dataset ds)
  {
    this.Fit(ds);
    var result = this.Transform(ds);
    return result;
  }

  public string[] Classes {
    get {
      var result = this.GetClasses();
      return result;
    }
  }

  public string ClassName(int index)
  {
    var result = "";
    EnsureFitted();
    // Valid codes run from 0 to the number of classes minus one.
    if (index < 0 || index >= fClasses.Length)
      MLExceptions.MLExceptions.ArgumentError("Индекс класса вне диапазона: {0}!!Class index out of range: {0}", index);
    result = fClasses[index];
    return result;
  }

  public int ClassIndex(string name)
  {
    EnsureFitted();
    if (!fClassToIndex.ContainsKey(name))
      MLExceptions.MLExceptions.ArgumentError("Неизвестная метка класса: {0}!!Unknown class label: {0}", name);
    var result = fClassToIndex[name];
    return result;
  }

  public string[] Decode(int[] y)
  {
    string[] result;
    EnsureFitted();
    if (y == null)
      MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", 'y');
    var labels = new string[y.Length];
    for (var i = 0; i <= (y.Length - 1); i++)
      labels[i] = "";
    result = labels;

    for (var i = 0; i <= (y.Length - 1); i++)
    {
      var index = y[i];
      // Each code is checked against the same range as ClassName. With the classes from the Fit
      // example, [2,0] decodes to ["c","b"].
      if (index < 0 || index >= fClasses.Length)
        MLExceptions.MLExceptions.ArgumentError("Индекс класса вне диапазона: {0}!!Class index out of range: {0}", index);
      result[i] = fClasses[index];
    }

    return result;
  }
}
}
