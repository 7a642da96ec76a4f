using MLCoreABC;
using PABCSystem;
using MLExceptions;
using static MLExceptions.MLExceptions;

namespace MLModelsABC;

/// <summary>
/// Maps user-facing class values (arbitrary ints) to internal consecutive indices 0..K-1
/// and maintains the value↔label mapping.
/// </summary>
public class ClassifierLabelHelper : IClassifierInternal
{
    internal int[] fClassValues;
    /// <summary>
    /// Кэш: исходное целочисленное значение класса -> метка.
    ///
    /// Используется только как ускорение и как резервный путь.
    /// Первичный механизм — синхронизированные массивы
    /// fClassValues и fClassLabels: по позиции i один и тот же класс.
    /// </summary>
    internal System.Collections.Generic.Dictionary<int, string> fValueToLabel;
    internal string[] fClassLabels;

    public ClassifierLabelHelper()
    {
    }

    /// <summary>
    /// Синхронизировать кэш fValueToLabel с текущими массивами
    /// fClassValues и fClassLabels.
    ///
    /// Вызывать после любого изменения одного из массивов.
    /// Если массивы ещё не установлены или не согласованы,
    /// кэш сбрасывается и будет пересчитан лениво.
    /// </summary>
    internal void RebuildValueToLabel()
    {
        fValueToLabel = null;

        if (fClassValues == null || fClassLabels == null)
            return;

        if (fClassValues.Length != fClassLabels.Length)
            return;

        fValueToLabel = new System.Collections.Generic.Dictionary<int, string>();

        for (var i = 0; i < fClassValues.Length; i++)
            fValueToLabel[fClassValues[i]] = fClassLabels[i];
    }

    /// <summary>Set sorted internal class values (index i corresponds to output i).</summary>
    public void SetClassValues(int[] values)
    {
        fClassValues = PABCSystem.PABCSystem.Copy(values);
        RebuildValueToLabel();
    }

    /// <summary>Default string labels equal to decimal value strings.</summary>
    public void BuildDefaultClassLabels()
    {
        var k = 0;
        if (fClassLabels != null)
            k = fClassLabels.Length;
        var nn = fClassValues.Length;
        System.Array.Resize(ref fClassLabels, nn);
        for (var i = k; i < nn; i++)
        {
            if (fClassLabels[i] == null || fClassLabels[i] == "")
                fClassLabels[i] = "";
        }
        for (var i = 0; i < fClassValues.Length; i++)
            fClassLabels[i] = fClassValues[i].ToString();

        RebuildValueToLabel();
    }

    public int ClassValueAt(int idx)
    {
        if (idx < 0 || idx >= fClassValues.Length)
            Error("Индекс метки {0} вне диапазона [0, {1})!!Label index {0} is out of range [0, {1})", idx, fClassValues.Length);
        var res = fClassValues[idx];
        return res;
    }

    public string ClassLabelOfValue(int value)
    {
        var res = "";

        if (fClassLabels == null)
            ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set");

        if (fValueToLabel == null)
            RebuildValueToLabel();

        if (fValueToLabel != null && fValueToLabel.TryGetValue(value, out res))
            return res;

        for (var i = 0; i < fClassValues.Length; i++)
        {
            if (fClassValues[i] == value)
            {
                res = fClassLabels[i];
                return res;
            }
        }

        ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set");

        return res;
    }

    public void SetClassLabels(string[] classes)
    {
        if (fClassValues != null && classes != null && classes.Length != fClassValues.Length)
            ArgumentError("Число строковых меток классов ({0}) не совпадает с числом классов ({1})!!Class label count ({0}) does not match class count ({1})", classes.Length, fClassValues.Length);

        fClassLabels = PABCSystem.PABCSystem.Copy(classes);
        RebuildValueToLabel();
    }

    /// <summary>Клон меток классов.</summary>
    public string[] GetClassLabels()
    {
        string[] res;
        if (fClassLabels == null)
            ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set");
        res = PABCSystem.PABCSystem.Copy(fClassLabels);
        return res;
    }

    public int[] DecodePredictions(int[] predInternal)
    {
        int[] res = default;

        var m = predInternal.Length;
        System.Array.Resize(ref res, m);
        for (var i = 0; i < predInternal.Length; i++)
        {
            var code = predInternal[i];
            if (code < 0 || code >= fClassValues.Length)
                Error("Индекс метки {0} вне диапазона [0, {1})!!Label index {0} is out of range [0, {1})", code, fClassValues.Length);
            res[i] = fClassValues[code];
        }
        return res;
    }
}
