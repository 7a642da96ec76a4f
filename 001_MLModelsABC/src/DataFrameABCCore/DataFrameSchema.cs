using System;
using System.Collections.Generic;
using static MLExceptions.MLExceptions;
using static PABCSystem.PABCSystem;

namespace DataFrameABCCore
{
/// <summary>
/// Схема DataFrame
/// </summary>
public sealed class DataFrameSchema
{
    internal Dictionary<string, int> fIndexByName;

    internal string[] fNames;

    internal ColumnType[] fTypes;

    internal bool[] fCategoricalFlags;

    /// <summary>
    /// Проверка наличия столбца
    /// </summary>
    /// <param name="name">Имя столбца</param>
    /// <returns>Есть ли название столбца в схеме</returns>
    public bool HasColumn(string name)
    {
        return fIndexByName.ContainsKey(name);
    }

    internal int GetColumnCount()
    {
        return fNames.Length;
    }

    /// <summary>
    /// Количество столбцов
    /// </summary>
    public int ColumnCount => GetColumnCount();

    /// <summary>
    /// Тип столбца по индексу
    /// </summary>
    /// <param name="i">Индекс</param>
    /// <returns>Тип столбца</returns>
    public ColumnType ColumnTypeAt(int i)
    {
        if (i < 0 || i >= ColumnCount)
            ArgumentOutOfRangeError("Индекс {0} вне диапазона [0..{1})!!Index {0} out of range [0..{1})", i, ColumnCount);
        
        return fTypes[i];
    }

    /// <summary>
    /// Получить индекс столбца по его названию
    /// </summary>
    /// <param name="name">Название столбца</param>
    /// <returns>Индекс</returns>
    public int IndexOf(string name)
    {
        if (!fIndexByName.ContainsKey(name))
            ArgumentError("Столбец \"{0}\" не существует!!Column \"{0}\" does not exist", name);

        return fIndexByName[name];
    }

    internal static Dictionary<string, int> BuildIndex(string[] names)
    {
        var result = new Dictionary<string, int>();

        for (int i = 0; i <= names.Length - 1; i++)
        {
            if (result.ContainsKey(names[i]))
                ArgumentError("Повторяющееся имя столбца \"{0}\"!!Duplicate column name \"{0}\"", names[i]);

            result.Add(names[i], i);
        }

        return result;
    }

    /// <summary>
    /// Проверка согласованности схемы...
    /// </summary>
    public void AssertConsistent()
    {
        if (fCategoricalFlags == null)
            return;
    }

    /// <summary>
    /// Конструктор схемы
    /// </summary>
    /// <param name="names">Массив имен столбцов</param>
    /// <param name="types">Массив типов столбцов</param>
    public DataFrameSchema(string[] names, ColumnType[] types, bool[] isCategorical = null)
    {
        if (names == null)
            ArgumentNullError("names не может быть nil!!names is nil");

        if (types == null)
            ArgumentNullError("types не может быть nil!!types is nil");

        if (names.Length != types.Length)
            ArgumentError("Длины names и types не совпадают!!names and types length mismatch");

        if (isCategorical != null && isCategorical.Length != names.Length)
            ArgumentError("Длина isCategorical не совпадает с names!!isCategorical length mismatch");

        fNames = Copy(names);
        fTypes = Copy(types);
        fCategoricalFlags = isCategorical == null ? new bool[names.Length] : Copy(isCategorical);
        fIndexByName = BuildIndex(fNames);

        AssertConsistent();
    }

    internal DataFrameSchema()
    {
    }

    internal string[] GetColumnNames()
    {
        var result = Copy(fNames);

        return result;
    }

    /// <summary>
    /// Массив имен столбцов
    /// </summary>
    public string[] ColumnNames => GetColumnNames();

    internal ColumnType[] GetTypes()
    {
        var result = Copy(fTypes);

        return result;
    }

    /// <summary>
    /// Массив типов столбцов
    /// </summary>
    public ColumnType[] Types => GetTypes();

    internal bool[] GetCategoricalFlags()
    {
        var result = Copy(fCategoricalFlags);

        return result;
    }

    /// <summary>
    /// Массив флагов категорий столбцов
    /// </summary>
    public bool[] CategoricalFlags => GetCategoricalFlags();

    /// <summary>
    /// Является ли столбец категориальным по индексу
    /// </summary>
    /// <param name="i">Индекс</param>
    /// <returns>Является ли столбец категориальным</returns>
    public bool IsCategoricalAt(int i)
    {
        if (i < 0 || i >= ColumnCount)
            ArgumentOutOfRangeError("Индекс {0} вне диапазона [0..{1})!!Index {0} out of range [0..{1})", i, ColumnCount);

        if (fCategoricalFlags == null)
            return false;

        return fCategoricalFlags[i];
    }

    /// <summary>
    /// Является ли столбец категориальным по названию
    /// </summary>
    /// <param name="name">Название столбца</param>
    /// <returns>Является ли столбец категориальным</returns>
    public bool IsCategorical(string name)
    {
        return IsCategoricalAt(IndexOf(name));
    }

    /// <summary>
    /// Имя столбца по индексу
    /// </summary>
    /// <param name="i">Индекс</param>
    /// <returns>Имя столбца</returns>
    public string NameAt(int i)
    {
        string result = "";

        if (i < 0 || i >= ColumnCount)
            ArgumentOutOfRangeError("Индекс {0} вне диапазона [0..{1})!!Index {0} out of range [0..{1})", i, ColumnCount);

        result = fNames[i];

        return result;
    }

    /// <summary>
    /// Внутренний массив имен столбцов (без копирования)
    /// </summary>
    public string[] RawNames
    {
        get { return fNames; }
        set { fIndexByName = value == null ? null : BuildIndex(value); fNames = value; }
    }

    /// <summary>
    /// Внутренний массив типов столбцов (без копирования)
    /// </summary>
    public ColumnType[] RawTypes
    {
        get { return fTypes; }
        set { fTypes = value; }
    }

    /// <summary>
    /// Внутренний массив флагов категорий (без копирования)
    /// </summary>
    public bool[] RawCategoricalFlags
    {
        get { return fCategoricalFlags; }
        set { fCategoricalFlags = value; }
    }
}
}
