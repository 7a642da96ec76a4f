using System;
using static MLExceptions.MLExceptions;
using static PABCSystem.PABCSystem;


namespace DataFrameABCCore
{

public sealed class ColumnInfo
{
    internal string fName;

    internal ColumnType fColType;

    /// <summary>
    /// Тип столбца
    /// </summary>
    public ColumnType ColType => fColType;

    /// <summary>
    /// Название столбца
    /// </summary>
    public string Name => fName;

    /// <summary>
    /// Конструктор столбца
    /// </summary>
    /// <param name="name">Название</param>
    /// <param name="colType">Тип столбца</param>
    public ColumnInfo(string name, ColumnType colType)
    {
        if (string.IsNullOrEmpty(fName))
            fName = "";

        fName = name;
        fColType = colType;
    }

    internal ColumnInfo()
    {
        if (string.IsNullOrEmpty(fName))
            fName = "";
    }
}


/// <summary>
/// Значение столбца в виде элемента DataFrame
/// </summary>
public sealed class DataValue
{
    internal string fName;

    internal ColumnType fColType;

    internal bool fIsValid;

    internal int fInt;

    internal double fFloat;

    internal string fStr;

    internal bool fBool;

    internal DateTime fDateTime;

    /// <summary>
    /// Конструктор значения в виде целового
    /// </summary>
    /// <param name="name">Название столбца</param>
    /// <param name="value">Значение целового типа</param>
    public DataValue(string name, int value)
    {
        if (string.IsNullOrEmpty(fName))
            fName = "";

        if (string.IsNullOrEmpty(fStr))
            fStr = "";

        fName = name;
        fColType = ColumnType.ctInt;
        fIsValid = true;
        fInt = value;
        fFloat = value;
    }

    /// <summary>
    /// Конструктор значения в виде вещественного
    /// </summary>
    /// <param name="name">Название столбца</param>
    /// <param name="value">Значение вещественного типа</param>
    public DataValue(string name, double value)
    {
        if (string.IsNullOrEmpty(fName))
            fName = "";

        if (string.IsNullOrEmpty(fStr))
            fStr = "";

        fName = name;
        fColType = ColumnType.ctFloat;
        fIsValid = true;
        fFloat = value;
    }

    /// <summary>
    /// Конструктор значения в виде строки
    /// </summary>
    /// <param name="name">Название столбца</param>
    /// <param name="value">Значение строчного типа</param>
    public DataValue(string name, string value)
    {
        if (string.IsNullOrEmpty(fName))
            fName = "";

        if (string.IsNullOrEmpty(fStr))
            fStr = "";

        fName = name;
        fColType = ColumnType.ctStr;
        fIsValid = true;
        fStr = value;
    }

    /// <summary>
    /// Конструктор значения в виде логического
    /// </summary>
    /// <param name="name">Название столбца</param>
    /// <param name="value">Значение логического типа</param>
    public DataValue(string name, bool value)
    {
        if (string.IsNullOrEmpty(fName))
            fName = "";

        if (string.IsNullOrEmpty(fStr))
            fStr = "";

        fName = name;
        fColType = ColumnType.ctBool;
        fIsValid = true;
        fBool = value;
    }

    /// <summary>
    /// Конструктор значения в виде значения времени
    /// </summary>
    /// <param name="name">Название столбца</param>
    /// <param name="value">Значение типа время</param>
    public DataValue(string name, DateTime value)
    {
        if (string.IsNullOrEmpty(fName))
            fName = "";

        if (string.IsNullOrEmpty(fStr))
            fStr = "";

        fName = name;
        fColType = ColumnType.ctDateTime;
        fIsValid = true;
        fDateTime = value;
    }

    internal DataValue()
    {
        if (string.IsNullOrEmpty(fName))
            fName = "";

        if (string.IsNullOrEmpty(fStr))
            fStr = "";
    }


    /// <summary>
    /// Название столбца
    /// </summary>
    public string Name => fName;

    /// <summary>
    /// Тип столбца
    /// </summary>
    public ColumnType ColType => fColType;

    /// <summary>
    /// Является ли элемент валидным (не NaN)
    /// </summary>
    public bool IsValid => fIsValid;


    /// <summary>
    /// Возвращает элемент в виде целового
    /// </summary>
    public int Int => GetInt();
    
    /// <summary>
    /// Возвращает элемент в виде вещественного
    /// </summary>
    public double Float => GetFloat();
    
    /// <summary>
    /// Возвращает элемент в виде строки
    /// </summary>
    public string Str => GetStr();
    
    /// <summary>
    /// Возвращает элемент в виде логического
    /// </summary>
    public bool Bool => GetBool();
    
    /// <summary>
    /// Возвращает элемент в виде значения типа Time
    /// </summary>
    public DateTime DateTime => GetDateTime();

    /// <summary>
    /// Преобразование элемента DataValue в строку
    /// </summary>
    /// <returns>Строка или значение NA для NA-значения</returns>
    public override string ToString()
    {
        string result = "";

        if (!fIsValid)
            result = "NA";
        else
        {
            switch (fColType)
            {
                case ColumnType.ctInt:
                    result = fInt.ToString();
                    break;

                case ColumnType.ctFloat:
                    result = fFloat.ToString();
                    break;

                case ColumnType.ctStr:
                    result = fStr;
                    break;

                case ColumnType.ctBool:
                    result = fBool.ToString();
                    break;

                case ColumnType.ctDateTime:
                    result = fDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
            }
        }

        return result;
    }

    /// <summary>
    /// Возвращает NA-значение указанного типа
    /// </summary>
    /// <param name="name">Название столбца</param>
    /// <param name="colType">Тип столбца</param>
    /// <returns>Объект DataValue с значением NA</returns>
    public static DataValue NA(string name, ColumnType colType)
    {
        DataValue result = new DataValue(name, 0);
        result.fColType = colType;
        result.fIsValid = false;

        return result;
    }

    /// <summary>
    /// Возвращает элемент в виде целового
    /// </summary>
    /// <returns></returns>
    public int GetInt()
    {
        int result;

        if (!fIsValid)
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fName);

        if (fColType != ColumnType.ctInt)
            Error("Значение \"{0}\" не является Int!!Value \"{0}\" is not Int", fName);

        result = fInt;

        return result;
    }

    internal static bool IsNumericType(ColumnType t)
    {
        bool result = PABCSystem_implementation______.PABCSystem_implementation______.@in(t, new ColumnType[] { ColumnType.ctInt, ColumnType.ctFloat });

        return result;
    }

    /// <summary>
    /// Возвращает элемент в виде вещественного
    /// </summary>
    /// <returns></returns>
    public double GetFloat()
    {
        double result;

        if (!fIsValid)
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fName);

        if (!IsNumericType(fColType))
            Error("Значение \"{0}\" не является Float!!Value \"{0}\" is not Float", fName);

        if (fColType == ColumnType.ctInt)
            result = fInt;
        else
            result = fFloat;

        return result;
    }

    /// <summary>
    /// Возвращает элемент в виде строки
    /// </summary>
    /// <returns></returns>
    public string GetStr()
    {
        string result = "";

        if (!fIsValid)
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fName);

        if (fColType != ColumnType.ctStr)
            Error("Значение \"{0}\" не является Str!!Value \"{0}\" is not Str", fName);

        result = fStr;

        return result;
    }

    /// <summary>
    /// Возвращает элемент в виде логического
    /// </summary>
    /// <returns></returns>
    public bool GetBool()
    {
        bool result;

        if (!fIsValid)
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fName);

        if (fColType != ColumnType.ctBool)
            Error("Значение \"{0}\" не является Bool!!Value \"{0}\" is not Bool", fName);

        result = fBool;

        return result;
    }

    /// <summary>
    /// Возвращает элемент в виде значения типа Time
    /// </summary>
    /// <returns></returns>
    public DateTime GetDateTime()
    {
        DateTime result;

        if (!fIsValid)
            Error("Значение в столбце \"{0}\" равно NA!!Value in column \"{0}\" is NA", fName);

        if (fColType != ColumnType.ctDateTime)
            Error("Значение \"{0}\" не является DateTime!!Value \"{0}\" is not DateTime", fName);

        result = fDateTime;

        return result;
    }
}
}
