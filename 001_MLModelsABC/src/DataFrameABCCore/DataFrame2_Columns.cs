using System;
using System.Collections.Generic;
using System.Linq;
using static MLExceptions.MLExceptions;
using static PABCSystem.PABCSystem;
using static DataFrameABCCore.DataFrameABCCore;

namespace DataFrameABCCore
{
/// <summary>
/// Столбец DataFrame
/// </summary>
public abstract class Column
{
    internal ColumnInfo Info;

    /// <summary>
    /// Флаг валидности значения ячейки.
    /// Если значение ячейки равно n/a, то IsValid равно false
    /// </summary>
    public bool[] IsValid;

    /// <summary>
    /// Количество ячеек
    /// </summary>
    public abstract int RowCount();

    public abstract bool TryGetNumericValue(int i, ref double value);

    /// <summary>
    /// Конструктор
    /// </summary>
    public Column()
    {
    }

    /// <summary>
    /// Кол-во заполненных (не NA) ячеек
    /// </summary>
    public virtual int Count()
    {
        int result = 0;

        for (int i = 0; i <= RowCount() - 1; i++)
        {
            if (IsValid[i])
                result++;
        }

        return result;
    }

    /// <summary>
    /// Количество незаполненных ячеек
    /// </summary>
    public virtual int MissingCount()
    {
        int result = 0;

        for (int i = 0; i <= RowCount() - 1; i++)
        {
            if (!IsValid[i])
                result++;
        }

        return result;
    }
    
    /// <summary>
    /// Возвращает минимальное значение в столбце
    /// </summary>
    /// <returns>Минимальное значение в столбце</returns>
    public virtual double Min()
    {
        double Result;
        List<double> data = ColumnNumericValues(this);

        if (data.Count == 0)
            Error("Столбец \"{0}\" не содержит валидных значений!!Column \"{0}\" has no valid values", Info.Name);

        Result = data.Min();

        return Result;
    }

    /// <summary>
    /// Возвращает максимальное значение в столбце
    /// </summary>
    /// <returns>Максимальное значение в столбце</returns>
    public virtual double Max()
    {
        double Result;
        List<double> data = ColumnNumericValues(this);

        if (data.Count == 0)
            Error("Столбец \"{0}\" не содержит валидных значений!!Column \"{0}\" has no valid values", Info.Name);

        Result = data.Max();

        return Result;
    }
    
    /// <summary>
    /// Возвращает среднее значение в столбце
    /// </summary>
    /// <returns>Среднее значение в столбце</returns>
    public virtual double Mean()
    {
        double result;
        List<double> data = ColumnNumericValues(this);

        if (data.Count == 0)
            result = 0;
        else
            result = data.Sum() / data.Count;

        return result;
    }
    
    /// <summary>
    /// Возвращает медианное значение в столбце
    /// </summary>
    /// <returns>Медианное значение в столбце</returns>
    public virtual double Median()
    {
        double Result;
        List<double> data = ColumnNumericValues(this);
        int n;

        if (data.Count == 0)
            Error("Столбец \"{0}\" не содержит валидных значений!!Column \"{0}\" has no valid values", Info.Name);

        data.Sort();

        n = data.Count;
        if (n % 2 == 1)
            Result = data[n / 2];
        else
            Result = (data[n / 2 - 1] + data[n / 2]) / 2;

        return Result;
    }
    
    /// <summary>
    /// Возвращает дисперсию столбца
    /// </summary>
    /// <returns>Дисперсия столбца</returns>
    public virtual double Variance()
    {
        double result;
        List<double> data = ColumnNumericValues(this);

        int n = data.Count;
        if (n <= 1)
            result = 0;
        else
        {
            double mean = data.Sum() / n;

            double sum = 0;
            foreach(var x in data) 
            {
                double diff = x - mean;
                sum += diff * diff;
            }

            result = sum / (n - 1);
        }

        return result;
    }
    
    /// <summary>
    /// Возвращает стандартное отклонение столбца
    /// </summary>
    /// <returns>Стандартное отклонение столбца</returns>
    public virtual double Std()
    {
        double result = Math.Sqrt(Variance());

        return result;
    }

    /// <summary>
    /// Возвращает массив уникальных значений в столбце
    /// </summary>
    /// <returns>Массив уникальных значений в столбце</returns>
    public virtual DataValue[] Unique()
    {
        bool dropna = true;
        DataValue[] result;

        List<DataValue> uniq = new List<DataValue>();

        switch (Info.ColType)
        {
            case ColumnType.ctInt:
            {
                IntColumn intCol = (IntColumn)this;

                HashSet<int> seen = new HashSet<int>();

                for (int i = 0; i <= intCol.Data.Length - 1; i++)
                {
                    if (intCol.IsValid[i] && dropna && seen.Add(intCol.Data[i]))
                        uniq.Add(new DataValue(Info.Name, intCol.Data[i]));
                }

                break;
            }

            case ColumnType.ctFloat:
            {
                FloatColumn floatCol = (FloatColumn)this;

                HashSet<double> seen = new HashSet<double>();

                for (int i = 0; i <= floatCol.Data.Length - 1; i++)
                {
                    if (floatCol.IsValid[i] && dropna && seen.Add(floatCol.Data[i]))
                        uniq.Add(new DataValue(Info.Name, floatCol.Data[i]));
                }

                break;
            }

            case ColumnType.ctStr:
            {
                StrColumn strCol = (StrColumn)this;

                HashSet<string> seen = new HashSet<string>();

                for (int i = 0; i <= strCol.Data.Length - 1; i++)
                {
                    if (strCol.IsValid[i] && dropna && seen.Add(strCol.Data[i]))
                        uniq.Add(new DataValue(Info.Name, strCol.Data[i]));
                }

                break;
            }

            case ColumnType.ctBool:
            {
                BoolColumn logCol = (BoolColumn)this;

                HashSet<bool> seen = new HashSet<bool>();

                for (int i = 0; i <= logCol.Data.Length - 1; i++)
                {
                    if (logCol.IsValid[i] && dropna && seen.Add(logCol.Data[i]))
                        uniq.Add(new DataValue(Info.Name, logCol.Data[i]));
                }

                break;
            }

            case ColumnType.ctDateTime:
            {
                DateTimeColumn dtCol = (DateTimeColumn)this;

                HashSet<DateTime> seen = new HashSet<DateTime>();
                
                for (int i = 0; i <= dtCol.Data.Length - 1; i++)
                {
                    if (dtCol.IsValid[i] && dropna && seen.Add(dtCol.Data[i]))
                        uniq.Add(new DataValue(Info.Name, dtCol.Data[i]));
                }

                break;
            }
            default:
                Error("Неизвестный тип столбца!!Unknown column type");
                break;
        }

        result = uniq.ToArray();

        return result;
    }

    /// <summary>
    /// Возвращает количество уникальных значений в столбце
    /// </summary>
    /// <returns>Количество уникальных значений в столбце</returns>
    public virtual int NUnique()
    {
        int result = Unique().Length;

        return result;
    }
}
    
/// <summary>
/// Класс целового числового столбца
/// </summary>
public class IntColumn : Column
{
    internal int[] Data;

    /// <summary>
    /// Конструктор
    /// </summary>
    public IntColumn()
    {
    }

    /// <summary>
    /// Конструктор с именем
    /// </summary>
    /// <param name="name">Имя столбца</param>
    public IntColumn(string name) : base()
    {
        Info = new ColumnInfo(name, ColumnType.ctInt);
        Data = new int[0];
        IsValid = new bool[0];
    }

    /// <summary>
    /// Столбец из данных; valid = nil означает, что все значения заданы
    /// </summary>
    public IntColumn(string name, int[] data, bool[] valid)
    {
        Info = new ColumnInfo(name, ColumnType.ctInt);
        Data = data;
        if (valid == null)
            valid = PABCSystem.PABCSystem.ArrFill(data.Length, true);
        IsValid = valid;
    }

    /// <summary>
    /// Возвращает количество строк в столбце
    /// </summary>
    /// <returns>Количество строк в столбце</returns>
    public override int RowCount()
    {
        int result = Data.Length;

        return result;
    }

    /// <summary>
    /// Попытка конвертировать значение числового типа в вещественное
    /// </summary>
    /// <param name="i">Номер числа для конвертации</param>
    /// <param name="value">Переменная типа вещественное число для результата конвертации</param>
    public override bool TryGetNumericValue(int i, ref double value)
    {
        bool result;

        if (!IsValid[i])
            result = false;
        else
        {
            value = Data[i];
            result = true;
        }

        return result;
    }
}
}
