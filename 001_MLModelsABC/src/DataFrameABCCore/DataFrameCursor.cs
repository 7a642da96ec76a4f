using System;
using static MLExceptions.MLExceptions;
using static PABCSystem.PABCSystem;
using static DataFrameABCCore.DataFrameABCCore;

namespace DataFrameABCCore
{
/// <summary>
///  Курсор DataFrame
/// </summary>
/// <remarks>
/// Схема DataFrame не может меняться путем вызова соответствующих функций 
/// после создания первого курсора до последнего изъятия курсора
/// </remarks>
public class DataFrameCursor
{
    internal int pos;

    internal DataFrameSchema fSchema;
    internal int rowCnt;
    internal int colCnt;

    internal IntAccessor[] intAcc;

    internal FloatAccessor[] floatAcc;

    internal StrAccessor[] strAcc;

    internal BoolAccessor[] boolAcc;

    internal DateTimeAccessor[] dtAcc;

    internal ValidAccessor[] validAcc;


    /// <summary>
    /// Конструктор курсора
    /// </summary>
    /// <param name="cols">Массив столбцов</param>
    /// <param name="schema">Схема</param>
    public DataFrameCursor(Column[] cols, DataFrameSchema schema)
    {
        pos = -1;
        fSchema = schema;

        if (cols.Length == 0)
            rowCnt = 0;
        else
        {
            switch (fSchema.ColumnTypeAt(0))
            {
                case ColumnType.ctInt:
                {
                    rowCnt = ((IntColumn)cols[0]).Data.Length;
                    break;
                }

                case ColumnType.ctFloat:
                {
                    rowCnt = ((FloatColumn)cols[0]).Data.Length;
                    break;
                }

                case ColumnType.ctStr:
                {
                    rowCnt = ((StrColumn)cols[0]).Data.Length;
                    break;
                }

                case ColumnType.ctBool:
                {
                    rowCnt = ((BoolColumn)cols[0]).Data.Length;
                    break;
                }

                case ColumnType.ctDateTime:
                {
                    rowCnt = ((DateTimeColumn)cols[0]).Data.Length;
                    break;
                }
            }
        }

        int k = cols.Length;
        colCnt = cols.Length;

        intAcc = new IntAccessor[k];
        floatAcc = new FloatAccessor[k];
        strAcc = new StrAccessor[k];
        boolAcc = new BoolAccessor[k];
        dtAcc = new DateTimeAccessor[k];
        validAcc = new ValidAccessor[k];

        for (int i = 0; i <= k - 1; i++)
        {
            Column c = cols[i];

            intAcc[i] = NotInt;
            floatAcc[i] = NotFloat;
            strAcc[i] = NotStr;
            boolAcc[i] = NotBool;
            dtAcc[i] = NotDateTime;

            switch (fSchema.ColumnTypeAt(i))
            {
                case ColumnType.ctInt:
                {
                    IntColumn ic = (IntColumn)c;
                    validAcc[i] = p => ic.IsValid[p];
                    intAcc[i] = p => ic.Data[p];
                    floatAcc[i] = p => ic.Data[p];

                    break;
                }

                case ColumnType.ctFloat:
                {
                    FloatColumn fc = (FloatColumn)c;
                    validAcc[i] = p => fc.IsValid[p];
                    floatAcc[i] = p => fc.Data[p];

                    break;
                }

                case ColumnType.ctStr:
                {
                    StrColumn sc = (StrColumn)c;
                    validAcc[i] = p => sc.IsValid[p];
                    strAcc[i] = p => sc.Data[p];

                    break;
                }

                case ColumnType.ctBool:
                {
                    BoolColumn logc = (BoolColumn)c;
                    validAcc[i] = p => logc.IsValid[p];
                    boolAcc[i] = p => logc.Data[p];

                    break;
                }

                case ColumnType.ctDateTime:
                {
                    DateTimeColumn dtc = (DateTimeColumn)c;
                    validAcc[i] = p => dtc.IsValid[p];
                    dtAcc[i] = p => dtc.Data[p];

                    break;
                }

                default:
                    Error("Неизвестный тип столбца!!Unknown column type");
                    break;
            }
        }
    }

    protected internal DataFrameCursor()
    {
    }

    /// <summary>
    /// Перемещает курсор к следующей записи
    /// </summary>
    /// <returns>Логическое значение, указывающее, существует ли текущая запись после перемещения</returns>
    public bool MoveNext()
    {
        pos++;
        bool result = (pos < rowCnt);

        return result;
    }

    /// <summary>
    /// Проверяет, является ли значение в указанной ячейке не NA
    /// </summary>
    /// <param name="i">Номер ячейки</param>
    /// <returns>Является ли значение в указанной ячейке не NA</returns>
    public bool IsValid(int i)
    {
        bool result = validAcc[i](pos);

        return result;
    }

    /// <summary>
    /// Проверяет, является ли значение в указанной ячейке не NA
    /// </summary>
    /// <param name="name">Имя столбца</param>
    /// <returns>Является ли значение в указанной ячейке не NA</returns>
    public bool IsValid(string name)
    {
        return IsValid(fSchema.IndexOf(name));
    }

    /// <summary>
    /// Возвращает Str-значение столбца по указанному номеру
    /// </summary>
    /// <param name="i">Номер столбца</param>
    /// <returns>Str-значение ячейки</returns>
    public string Str(int i)
    {
        string result = "";

        if (!IsValid(i))
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fSchema.NameAt(i));

        result = strAcc[i](pos);

        return result;
    }

    /// <summary>
    /// Возвращает Str-значение строки из ячейки под указанным именем
    /// </summary>
    /// <param name="name">Имя столбца</param>
    /// <returns>Str-значение ячейки</returns>
    public string Str(string name)
    {
        string result = "";

        result = Str(fSchema.IndexOf(name));

        return result;
    }

    /// <summary>
    /// Возвращает DateTime-значение столбца по указанному номеру
    /// </summary>
    /// <param name="i">Номер столбца</param>
    /// <returns>DateTime-значение ячейки</returns>
    public DateTime DateTime(int i)
    {
        DateTime result;

        if (!IsValid(i))
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fSchema.NameAt(i));

        result = dtAcc[i](pos);

        return result;
    }

    /// <summary>
    /// Возвращает DateTime-значение строки из ячейки под указанным именем
    /// </summary>
    /// <param name="name">Имя столбца</param>
    /// <returns>DateTime-значение ячейки</returns>
    public DateTime DateTime(string name)
    {
        DateTime result = DateTime(fSchema.IndexOf(name));

        return result;
    }

    /// <summary>
    /// Возвращает Float-значение столбца по указанному номеру
    /// </summary>
    /// <param name="i">Номер столбца</param>
    /// <returns>Float-значение ячейки</returns>
    public double Float(int i)
    {
        double result;

        if (!IsValid(i))
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fSchema.NameAt(i));

        result = floatAcc[i](pos);

        return result;
    }

    /// <summary>
    /// Возвращает Float-значение строки из ячейки под указанным именем
    /// </summary>
    /// <param name="name">Имя столбца</param>
    /// <returns>Float-значение ячейки</returns>
    public double Float(string name)
    {
        double result = Float(fSchema.IndexOf(name));

        return result;
    }

    /// <summary>
    /// Возвращает Int-значение ячейки по указанному номеру
    /// </summary>
    /// <param name="i">Номер столбца</param>
    /// <returns>Int-значение ячейки</returns>
    public int Int(int i)
    {
        int result;

        if (!IsValid(i))
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fSchema.NameAt(i));

        result = intAcc[i](pos);

        return result;
    }

    /// <summary>
    /// Возвращает Int-значение строки из ячейки под указанным именем
    /// </summary>
    /// <param name="name">Имя столбца</param>
    /// <returns>Int-значение ячейки</returns>
    public int Int(string name)
    {
        int result = Int(fSchema.IndexOf(name));

        return result;
    }

    /// <summary>
    /// Возвращает логическое значение строки из ячейки под указанным номером
    /// </summary>
    /// <param name="i">Номер столбца</param>
    /// <returns>Логическое значение ячейки</returns>
    public bool Bool(int i)
    {
        bool result;

        if (!IsValid(i))
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fSchema.NameAt(i));

        result = boolAcc[i](pos);

        return result;
    }

    /// <summary>
    /// Возвращает логическое значение строки из ячейки под указанным именем
    /// </summary>
    /// <param name="name">Имя столбца</param>
    /// <returns>Логическое значение ячейки</returns>
    public bool Bool(string name)
    {
        bool result = Bool(fSchema.IndexOf(name));

        return result;
    }

    /// <summary>
    /// Текущая позиция курсора
    /// </summary>
    public int Position
    {
        get { return pos; }
        set { pos = value; }
    }

    /// <summary>
    /// Количество строк
    /// </summary>
    public int RowCount
    {
        get { return rowCnt; }
        set { rowCnt = value; }
    }

    /// <summary>
    /// Схема
    /// </summary>
    public DataFrameSchema Schema
    {
        get { return fSchema; }
        set { fSchema = value; }
    }

    /// <summary>
    /// Количество столбцов
    /// </summary>
    public int ColumnCount
    {
        get { return colCnt; }
        set { colCnt = value; }
    }

    /// <summary>
    /// Функции доступа к Int-значениям
    /// </summary>
    public IntAccessor[] IntAccessors
    {
        get { return intAcc; }
        set { intAcc = value; }
    }

    /// <summary>
    /// Функции доступа к Float-значениям
    /// </summary>
    public FloatAccessor[] FloatAccessors
    {
        get { return floatAcc; }
        set { floatAcc = value; }
    }

    /// <summary>
    /// Функции доступа к Str-значениям
    /// </summary>
    public StrAccessor[] StrAccessors
    {
        get { return strAcc; }
        set { strAcc = value; }
    }

    /// <summary>
    /// Функции доступа к логическим значениям
    /// </summary>
    public BoolAccessor[] BoolAccessors
    {
        get { return boolAcc; }
        set { boolAcc = value; }
    }

    /// <summary>
    /// Функции доступа к DateTime-значениям
    /// </summary>
    public DateTimeAccessor[] DateTimeAccessors
    {
        get { return dtAcc; }
        set { dtAcc = value; }
    }

    /// <summary>
    /// Функции проверки значений на NA
    /// </summary>
    public ValidAccessor[] ValidAccessors
    {
        get { return validAcc; }
        set { validAcc = value; }
    }

    internal DataValue GetValue(int i)
    {
        DataValue Result = default;
        string name = fSchema.NameAt(i);

        if (!IsValid(i))
            Result = DataValue.NA(name, fSchema.ColumnTypeAt(i));
        else
        {
            switch (fSchema.ColumnTypeAt(i))
            {
                case ColumnType.ctInt:
                {
                    Result = new DataValue(name, Int(i));

                    break;
                }

                case ColumnType.ctFloat:
                {
                    Result = new DataValue(name, Float(i));

                    break;
                }

                case ColumnType.ctStr:
                {
                    Result = new DataValue(name, Str(i));

                    break;
                }

                case ColumnType.ctBool:
                {
                    Result = new DataValue(name, Bool(i));

                    break;
                }

                case ColumnType.ctDateTime:
                {
                    Result = new DataValue(name, DateTime(i));

                    break;
                }

                default:
                    Error("Неизвестный тип столбца!!Unknown column type");
                    break;
            }
        }

        return Result;
    }

    /// <summary>
    /// Доступ к значению в виде элемента DataValue по имени столбца
    /// </summary>
    /// <param name="name">Имя столбца</param>
    internal DataValue GetValue(string name)
    {
        DataValue Result = GetValue(fSchema.IndexOf(name));

        return Result;
    }

    /// <summary>
    /// Доступ к значению в виде элемента DataValue по имени столбца
    /// </summary>
    /// <param name="name">Имя столбца</param>
    public DataValue this[string name] => GetValue(name);
}
}
