/*
 * Holds a table as a list of typed columns plus a parallel schema of names, types and categorical
 * flags, and keeps both aligned and of equal row count. Every AddXColumn call goes through
 * CommitAddedColumn, which rebuilds the schema. Row selection (TakeRows) rebuilds a new frame
 * column by column and then restores categorical flags through SetSchema. The two split methods
 * build index arrays, either plain or grouped by target value, and pass them to TakeRows.
 * SetSchema and the internal constructor check columns against a schema by position before
 * adopting it.
 */
using PABCSystem;
using MLExceptions;
using PABCExtensions;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DataFrameABC
{
    public partial class DataFrame
    {
        // === Внутренние поля ===
        internal int fRowCount;
        /// <summary>
        /// Schema entry i describes columns[i]. Names, types and categorical flags are matched to
        /// columns by position, not by name.
        /// </summary>
        internal DataFrameABCCore.DataFrameSchema fschema;
        /// <summary>
        /// Each column holds fRowCount rows. That count is fixed by the first column committed or
        /// by the internal constructor.
        /// </summary>
        internal List<DataFrameABCCore.Column> columns;
        public void Initialize() { }
        // === Доступ ===
        public DataFrameABCCore.Column this[string name] => GetColumn(name);

        /// <summary>
        /// Returns the stored count rather than asking a column, so a frame with no columns reports
        /// whatever fRowCount was last set to.
        /// </summary>
        public int RowCount() => fRowCount;

        public bool HasColumn(string name) => fschema.HasColumn(name);

        public DataFrameABCCore.ColumnType GetColumnType(int colIndex) => fschema.ColumnTypeAt(colIndex);

        public int ColumnIndex(string name) => fschema.IndexOf(name);

        /// <summary>
        /// Resolves the name to a position first and then reads the type at that position, so the
        /// name lookup and the positional lookup must agree.
        /// </summary>
        public DataFrameABCCore.ColumnType GetColumnType(string name)
        {
            int idx = ColumnIndex(name);
            return GetColumnType(idx);
        }

        /// <summary>
        /// The cast only succeeds for a column of the matching class; asking for a column of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        public string[] GetStrColumn(string name)
        {
            int idx = ColumnIndex(name);
            var col = (DataFrameABCCore.StrColumn)columns[idx];
            return col.Data;
        }

        public int[] GetIntColumn(string name)
        {
            int idx = ColumnIndex(name);
            var col = (DataFrameABCCore.IntColumn)columns[idx];
            return col.Data;
        }

        public bool[] GetBoolColumn(string name)
        {
            int idx = ColumnIndex(name);
            var col = (DataFrameABCCore.BoolColumn)columns[idx];
            return col.Data;
        }

        // === Схема ===
        internal DataFrameABCCore.DataFrameSchema GetSchema()
        {
            // A new DataFrameSchema object is built from the current names, types and flags on
            // each call, so every read of Schema constructs a fresh schema object.
            return new DataFrameABCCore.DataFrameSchema(fschema.ColumnNames, fschema.Types, fschema.CategoricalFlags);
        }

        public DataFrameABCCore.DataFrameSchema Schema => GetSchema();

        /// <summary>
        /// Checks for a null name first and then for existence, and only after that reads the flag
        /// from a freshly built Schema.
        /// </summary>
        public bool IsCategorical(string name)
        {
            if (name == null)
                MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "name");

            if (!HasColumn(name))
                MLExceptions.MLExceptions.ArgumentError("В DataFrame отсутствует столбец \"{0}\"!!DataFrame does not contain column \"{0}\"", name);

            return Schema.IsCategorical(name);
        }

        public int ColumnCount() => columns.Count;

        //===Построение инструментария для работы с датафреймом=====

        /// <summary>
        /// Добавляет столбец и переобуловывает схему (dtype + categorical).
        /// Если столбцов нет, schema появится наконец-то после добавления.
        /// </summary>
        internal void CommitAddedColumn(DataFrameABCCore.Column c)
        {
            // 1) Инициализируем fRowCount, если это первый столбец
            if (columns.Count == 0)
            {
                // For the first column there is nothing to compare against, so its length becomes
                // the frame's row count.
                fRowCount = c.RowCount();
            }
            // 2) Проверяем длину при добавлении последующих
            else if (c.RowCount() != fRowCount)
            {
                MLExceptions.MLExceptions.ArgumentError(
                    "Длина столбца \"{0}\" не совпадает с ожидаемой: {1} vs {2}!!Column \"{0}\" row count does not match expected: {1} vs {2}",
                    c.Info.Name, c.RowCount(), fRowCount
                );
            }

            // 3) Обновляем схему
            var oldCols  = columns.Count;
            // One slot is added for the new column. For example, with 3 existing columns the
            // arrays get 4 slots: slots 0–2 are refilled from the existing columns and slot 3
            // takes the new one.
            var n = oldCols + 1;
            var names = new string[n];
            for (var i = 0; i < n; i++) names[i] = "";
            var types = new DataFrameABCCore.ColumnType[n];
            var catFlags = new bool[n];

            if (oldCols > 0)
            {
                for (var i = 0; i < oldCols; i++)
                {
                    // Names and types are read back from each column's own Info, while the
                    // categorical flags can only come from the previous schema, because Info
                    // carries no such flag.
                    var info = columns[i].Info;
                    names[i] = info.Name;
                    types[i] = info.ColType;
                    // categorical: если была схема, то берём её; иначе — false
                    if (fschema != null)
                        catFlags[i] = fschema.IsCategoricalAt(i);
                    else
                        catFlags[i] = false;
                }
            }

            var last = c.Info;
            names[oldCols] = last.Name;
            types[oldCols] = last.ColType;
            // A freshly added column always starts as non-categorical. Callers that need the flag
            // must set it afterwards through SetSchema or SetCategorical.
            catFlags[oldCols] = false;

            var newSchema = new DataFrameABCCore.DataFrameSchema(names, types, catFlags);
            // The column is appended and the schema replaced only after the new schema is built,
            // so both change together at the end.
            columns.Add(c);
            fschema = newSchema;
        }

        // === Универсальные AddXColumn ===
        // Добавляем столбец и переобуловывем схему
        public void AddIntColumn(string name, int[] data, bool[] valid = null)
        {
            // Duplicate names are rejected before the length check. The length check is skipped
            // for the first column, whose length then defines RowCount in CommitAddedColumn.
            if (HasColumn(name)) 
                MLExceptions.MLExceptions.ArgumentError("Столбец \"{0}\" уже существует!!Column \"{0}\" already exists", name);
            // если уже есть столбцы, и длины не совпадают — ошибка
            if (columns.Count > 0 && PABCSystem.PABCSystem.Length(data) != RowCount())
                MLExceptions.MLExceptions.DimensionError("Несоответствие числа строк при добавлении столбца!!Row count mismatch when adding column");
            var c = new DataFrameABCCore.IntColumn(name, data, valid);
            CommitAddedColumn(c);
        }

        /// <summary>
        /// Same sequence as AddIntColumn: duplicate-name check, length check against existing rows,
        /// construction of the typed column, then commit.
        /// </summary>
        public void AddFloatColumn(string name, double[] data, bool[] valid = null)
        {
            if (HasColumn(name)) 
                MLExceptions.MLExceptions.ArgumentError("Столбец \"{0}\" уже существует!!Column \"{0}\" already exists", name);
            if (columns.Count > 0 && PABCSystem.PABCSystem.Length(data) != RowCount())
                MLExceptions.MLExceptions.DimensionError("Несоответствие числа строк при добавлении столбца!!Row count mismatch when adding column");
            var c = new DataFrameABCCore.FloatColumn(name, data, valid);
            CommitAddedColumn(c);
        }

        public void AddStrColumn(string name, string[] data, bool[] valid = null)
        {
            if (HasColumn(name))
                MLExceptions.MLExceptions.ArgumentError("Столбец \"{0}\" уже существует!!Column \"{0}\" already exists", name);
            if (columns.Count > 0 && PABCSystem.PABCSystem.Length(data) != RowCount())
                MLExceptions.MLExceptions.DimensionError("Несоответствие числа строк при добавлении столбца!!Row count mismatch when adding column");
            var c = new DataFrameABCCore.StrColumn(name, data, valid);
            CommitAddedColumn(c);
        }

        public void AddBoolColumn(string name, bool[] data, bool[] valid = null)
        {
            if (HasColumn(name)) 
                MLExceptions.MLExceptions.ArgumentError("Столбец \"{0}\" уже существует!!Column \"{0}\" already exists", name);
            if (columns.Count > 0 && PABCSystem.PABCSystem.Length(data) != RowCount()) 
                MLExceptions.MLExceptions.DimensionError("Несоответствие числа строк при добавлении столбца!!Row count mismatch when adding column");
            var c = new DataFrameABCCore.BoolColumn(name, data, valid);
            CommitAddedColumn(c);
        }

        public void AddDateTimeColumn(string name, DateTime[] data, bool[] valid = null)
        {
            if (HasColumn(name)) 
                MLExceptions.MLExceptions.ArgumentError("Столбец \"{0}\" уже существует!!Column \"{0}\" already exists", name);
            if (columns.Count > 0 && PABCSystem.PABCSystem.Length(data) != RowCount()) 
                MLExceptions.MLExceptions.DimensionError("Несоответствие числа строк при добавлении столбца!!Row count mismatch when adding column");
            var c = new DataFrameABCCore.DateTimeColumn(name, data, valid);
            CommitAddedColumn(c);
        }

        // === Внутреннее: валидация схемы и столбцов ===
        internal void ValidateColumnsAgainstSchema(DataFrameABCCore.DataFrameSchema candidate)
        {
            // Compares the current columns with a candidate schema position by position.
            // Categorical flags are not compared, only count, row length, name and type.
            if (columns == null) 
                MLExceptions.MLExceptions.ArgumentNullError("cols не может быть nil!!cols cannot be nil");
            if (candidate == null) 
                MLExceptions.MLExceptions.ArgumentNullError("schema не может быть nil!!schema cannot be nil");

            if (columns.Count != candidate.ColumnCount)
                MLExceptions.MLExceptions.ArgumentError("Количество столбцов не совпадает со схемой!!Columns count and schema mismatch");

            // Every column must match fRowCount, not merely each other, so a stale fRowCount is
            // also caught here.
            int expected = fRowCount;
            for (var i = 0; i < columns.Count; i++)
            {
                var info = columns[i].Info;
                var cname = candidate.NameAt(i);
                var ctype = candidate.ColumnTypeAt(i);

                if (columns[i].RowCount() != expected)
                    MLExceptions.MLExceptions.ArgumentError("Длина столбца \"{0}\" не совпадает с ожидаемой: {1} vs {2}!!Column \"{0}\" row count does not match expected: {1} vs {2}",
                        info.Name, columns[i].RowCount(), expected
                    );

                if (info.Name != cname)
                    MLExceptions.MLExceptions.ArgumentError("Имя столбца #{0} не совпадает со схемой: \"{1}\" vs \"{2}\"!!Column name #{0} does not match schema: \"{1}\" vs \"{2}\"", i, info.Name, cname);

                if (info.ColType != ctype)
                    MLExceptions.MLExceptions.ArgumentError(
                        "Тип столбца \"{0}\" не совпадает со схемой: {1} vs {2}!!Column type \"{0}\" does not match schema: {1} vs {2}",
                        info.Name, info.ColType, ctype
                    );
            }
        }

        // === SetSchema — публичный метод, принимает готовую схему и переобуловывает fschema ===
        public void SetSchema(DataFrameABCCore.DataFrameSchema schema)
        {
            if (schema == null) 
                MLExceptions.MLExceptions.ArgumentNullError("schema не может быть nil!!schema cannot be nil");

            // A new schema object is built from the supplied one, and fschema is assigned only
            // after validation has run against it.
            DataFrameABCCore.DataFrameSchema s = new DataFrameABCCore.DataFrameSchema(schema.ColumnNames, schema.Types, schema.CategoricalFlags);
            // валидируем существующие столбцы против новой схемы
            ValidateColumnsAgainstSchema(s);
            fschema = s;
        }
            
        /// <summary>
        /// Builds a new frame whose row i is source row indices[i]. All indices are range-checked
        /// before any column is copied. Nothing rejects repeats, so a repeated index produces a
        /// repeated row, and an empty array gives columns of length zero.
        /// </summary>
        public DataFrame TakeRows(int[] indices)
        {
            if (indices == null) 
                MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "indices");

            var indicesLen = indices.Length;
            var outDF = new DataFrame();
            // Preset so the result carries the requested row count. The first committed column
            // sets it again to the same length.
            outDF.fRowCount = indicesLen;

            for (var i = 0; i < indicesLen; i++)
            {
                var idx = indices[i];
                if (idx < 0 || idx >= this.RowCount())
                    MLExceptions.MLExceptions.ArgumentError("Индекс строки вне диапазона!!Row index is out of range", idx);
            }
                
            // Collected in column order so that the schema built at the end lines up with the
            // columns added to outDF.
            var names = new List<string>();
            var types = new List<DataFrameABCCore.ColumnType>();
            var cats = new List<bool>();

            for (var ci = 0; ci < this.ColumnCount(); ci++)
            {
                var src = columns[ci];
                var name = src.Info.Name;
                var type = src.Info.ColType;

                switch (type)
                {
                    case DataFrameABCCore.ColumnType.ctInt:
                    {
                        // Both the value and its validity flag are copied from the source row, so
                        // missing values stay missing in the result. The other type branches below
                        // follow the same pattern.
                        var c = (DataFrameABCCore.IntColumn)src;
                        var outArr = new int[indicesLen];
                        var outV = new bool[indicesLen];

                        for (var i = 0; i < indicesLen; i++)
                        {
                            var idx = indices[i];
                            outArr[i] = c.Data[idx];
                            outV[i] = c.IsValid[idx];
                        }

                        outDF.AddIntColumn(name, outArr, outV);
                        break;
                    }
                    case DataFrameABCCore.ColumnType.ctFloat:
                    {
                        var c = (DataFrameABCCore.FloatColumn)src;
                        var outArr = new double[indicesLen];
                        var outV = new bool[indicesLen];

                        for (var i = 0; i < indicesLen; i++)
                        {
                            var idx = indices[i];
                            outArr[i] = c.Data[idx];
                            outV[i] = c.IsValid[idx];
                        }

                        outDF.AddFloatColumn(name, outArr, outV);
                        break;
                    }
                    case DataFrameABCCore.ColumnType.ctStr:
                    {
                        var c = (DataFrameABCCore.StrColumn)src;
                        var outArr = new string[indicesLen];
                        var outV = new bool[indicesLen];

                        for (var i = 0; i < indicesLen; i++)
                        {
                            var idx = indices[i];
                            outArr[i] = c.Data[idx];
                            outV[i] = c.IsValid[idx];
                        }

                        outDF.AddStrColumn(name, outArr, outV);
                        break;
                    }
                    case DataFrameABCCore.ColumnType.ctBool:
                    {
                        var c = (DataFrameABCCore.BoolColumn)src;
                        var outArr = new bool[indicesLen];
                        var outV = new bool[indicesLen];

                        for (var i = 0; i < indicesLen; i++)
                        {
                            var idx = indices[i];
                            outArr[i] = c.Data[idx];
                            outV[i] = c.IsValid[idx];
                        }

                        outDF.AddBoolColumn(name, outArr, outV);
                        break;
                    }
                    case DataFrameABCCore.ColumnType.ctDateTime:
                    {
                        var c = (DataFrameABCCore.DateTimeColumn)src;
                        var outArr = new DateTime[indicesLen];
                        var outV = new bool[indicesLen];

                        for (var i = 0; i < indicesLen; i++)
                        {
                            int idx = indices[i];
                            outArr[i] = c.Data[idx];
                            outV[i] = c.IsValid[idx];
                        }

                        outDF.AddDateTimeColumn(name, outArr, outV);
                        break;
                    }
                    default:
                        MLExceptions.MLExceptions.Error("Неподдерживаемый тип столбца!!Unsupported column type", type);
                            break;
                }

                // схема = имя + тип + категориальность (переносим из оригинала)
                names.Add(name);
                types.Add(type);
                // AddXColumn always commits columns as non-categorical, so the source flags are
                // recorded here and applied afterwards by the SetSchema call on outDF.
                cats.Add(this.IsCategorical(src.Info.Name));
            }

            // установим схему явно (SetSchema выполнит валидацию)
            outDF.SetSchema(new DataFrameABCCore.DataFrameSchema(names.ToArray(), types.ToArray(), cats.ToArray()));

            return outDF;
        }

        /// <summary>
        /// Needs at least 2 rows and a ratio strictly between 0 and 1. A negative seed takes the
        /// seed from the tick count, while a non-negative seed repeats the same shuffle for the
        /// same data.
        /// </summary>
        public Tuple<DataFrame, DataFrame> TrainTestSplit(double testRatio = 0.2, bool shuffle = true, int seed = -1)
        {
            if (this == null)
                MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "DataFrame");
            if (!(testRatio > 0) || !(testRatio < 1))
                MLExceptions.MLExceptions.ArgumentError("Некорректное значение testRatio = {0}. Ожидается число в диапазоне (0, 1).!!Invalid testRatio = {0}. Expected value in range (0, 1).", testRatio);

            var rowCount = this.RowCount();
            if (rowCount < 2)
                MLExceptions.MLExceptions.ArgumentError("Пустой набор данных для {0}!!Empty dataset for {0}", "TrainTestSplit");

            // indices holds the row positions from InternalRange(0, rowCount - 1). After
            // shuffling, it is a permutation of those rows.
            var indices = PABCSystem.PABCSystem.Arr(PABCSystem.PABCSystem.InternalRange(0, rowCount - 1));

            if (shuffle)
            {
                // Masking with int.MaxValue clears the sign bit, so the tick-based seed is never
                // negative.
                var sd = (seed < 0) ? (System.Environment.TickCount & int.MaxValue) : seed;
                var rnd = new System.Random(sd);
                PABCSystem_implementation______.PABCSystem_implementation______.Shuffle(indices, rnd);
            }

            // For 10 rows and testRatio 0.2 the candidate is 10 * 0.2 = 2, which is passed to
            // Clamp with bounds 1 and 9. The rows not taken for testCount go to training.
            var candidate = PABCSystem.PABCSystem.Round(rowCount * testRatio);
            var testCount = PABCSystem_implementation______.PABCSystem_implementation______.Clamp(candidate, 1, rowCount - 1);
            var trainCount = rowCount - testCount;

            var testIdx = new int[testCount];
            var trainIdx = new int[trainCount];

            // With shuffling, the test rows come from the front of the permuted indices and
            // training takes the rest.
            if (shuffle)
            {
                for (var i = 0; i < testCount; i++)
                    testIdx[i] = indices[i];
                for (var i = 0; i < trainCount; i++)
                    trainIdx[i] = indices[testCount + i];
            }
            else
            {
                // Without shuffling, the order is reversed: training keeps the leading rows and
                // test takes the tail. For example, 5 rows with testCount 1 gives training rows
                // 0–3 and test row 4.
                for (var i = 0; i < trainCount; i++)
                    trainIdx[i] = indices[i];
                for (var i = 0; i < testCount; i++)
                    testIdx[i] = indices[trainCount + i];
            }

            // Both parts go through TakeRows, so each one keeps the column types, validity flags
            // and categorical flags of this frame.
            var dfTrain = this.TakeRows(trainIdx);
            var dfTest = this.TakeRows(testIdx);

            return Tuple.Create(dfTrain, dfTest);
        }

        public DataFrameABCCore.Column GetColumn(int i) => columns[i];

        /// <summary>
        /// Splits each distinct target value separately so that both parts contain every class.
        /// Only int and string targets are grouped. Missing target values and classes with a single
        /// row are reported as errors.
        /// </summary>
        public Tuple<DataFrame, DataFrame> StratifiedTrainTestSplit(string target, double testRatio = 0.2, int seed = -1)
        {
            if (this == null)
                MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "DataFrame");
            if (target == null)
                MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "target");
            if (!this.HasColumn(target))
                MLExceptions.MLExceptions.ArgumentError("В DataFrame отсутствует столбец \"{0}\"!!DataFrame does not contain column \"{0}\"", target);
            if (!(testRatio > 0) || !(testRatio < 1))
                MLExceptions.MLExceptions.ArgumentError("Некорректное значение testRatio = {0}. Ожидается число в диапазоне (0, 1).!!Invalid testRatio = {0}. Expected value in range (0, 1).", testRatio);

            var rowCount = this.RowCount();
            if (rowCount < 2)
                MLExceptions.MLExceptions.ArgumentError("Пустой набор данных для {0}!!Empty dataset for {0}", "StratifiedTrainTestSplit");

            var sd = (seed < 0) ? (System.Environment.TickCount & int.MaxValue) : seed;
            var rnd = new System.Random(sd);
            var targetIndex = this.ColumnIndex(target);
            var targetColumn = this.GetColumn(targetIndex);
            // Values are boxed as object keys. orderedKeys keeps the order in which values first
            // appear, so the groups are always processed in data order rather than dictionary
            // order.
            var groups = new System.Collections.Generic.Dictionary<object, System.Collections.Generic.List<int>>();
            var orderedKeys = new System.Collections.Generic.List<object>();

            switch (targetColumn.Info.ColType)
            {
                case DataFrameABCCore.ColumnType.ctInt:
                {
                    var c = (DataFrameABCCore.IntColumn)targetColumn;
                    var data = c.Data;
                    for (var i = 0; i < rowCount; i++)
                    {
                        var ic = (DataFrameABCCore.IntColumn)targetColumn;
                        if (!ic.IsValid[i])
                            MLExceptions.MLExceptions.Error("StratifiedTrainTestSplit не поддерживает пропуски в целевом столбце \"{0}\"!!StratifiedTrainTestSplit does not support missing values in target column \"{0}\"", target);

                        // Boxed ints and strings compare by value as dictionary keys, so equal
                        // target values share one bucket.
                        var key = (object)data[i];
                        System.Collections.Generic.List<int> bucket;
                        if (!groups.TryGetValue(key, out bucket))
                        {
                            bucket = new System.Collections.Generic.List<int>();
                            groups[key] = bucket;
                            orderedKeys.Add(key);
                        }
                        bucket.Add(i);
                    }
                    break;
                }
                case DataFrameABCCore.ColumnType.ctStr:
                {
                    var c = (DataFrameABCCore.StrColumn)targetColumn;
                    var data = c.Data;
                    for (var i = 0; i < rowCount; i++)
                    {
                        var tc = (DataFrameABCCore.StrColumn)targetColumn;
                        if (!tc.IsValid[i])
                            MLExceptions.MLExceptions.Error("StratifiedTrainTestSplit не поддерживает пропуски в целевом столбце \"{0}\"!!StratifiedTrainTestSplit does not support missing values in target column \"{0}\"", target);

                        var key = (object)data[i];
                        System.Collections.Generic.List<int> bucket;
                        if (!groups.TryGetValue(key, out bucket))
                        {
                            bucket = new System.Collections.Generic.List<int>();
                            groups[key] = bucket;
                            orderedKeys.Add(key);
                        }
                        bucket.Add(i);
                    }
                    break;
                }
                default:
                    // Float, bool and DateTime targets fall here, so they cannot be used for
                    // stratification.
                    MLExceptions.MLExceptions.Error("Неподдерживаемый тип ключа GroupBy: {0}!!Unsupported GroupBy key type: {0}", targetColumn.Info.ColType);
                        break;
            }

            var trainIndices = new System.Collections.Generic.List<int>();
            var testIndices = new System.Collections.Generic.List<int>();

            // One Random instance is shared by all groups, and groups are visited in
            // first-appearance order. With a fixed seed the whole split is therefore reproducible.
            foreach (var key in orderedKeys)
            {
                var bucket = groups[key].ToArray();
                PABCSystem_implementation______.PABCSystem_implementation______.Shuffle(bucket, rnd);

                var groupCount = bucket.Length;
                // A group of one row cannot be put on both sides, so this case is reported before
                // any counts are computed.
                if (groupCount <= 1)
                    MLExceptions.MLExceptions.Error("StratifiedTrainTestSplit не может разделить класс \"{0}\" из одной строки!!StratifiedTrainTestSplit cannot split singleton class \"{0}\"", key);

                // For example, with classes of 6 and 4 rows and testRatio 0.5, the test side takes
                // 3 and 2 rows and training takes the remaining 3 and 2. Each count is clamped
                // between 1 and groupCount - 1.
                var candidate = PABCSystem.PABCSystem.Round(groupCount * testRatio);
                var testCount = PABCSystem_implementation______.PABCSystem_implementation______.Clamp(candidate, 1, groupCount - 1);

                for (var i = 0; i < testCount; i++)
                    testIndices.Add(bucket[i]);
                for (var i = testCount; i < groupCount; i++)
                    trainIndices.Add(bucket[i]);
            }

            // Indices are appended group by group, so rows in each result come out grouped by
            // class rather than in original row order.
            var dfTrain = this.TakeRows(trainIndices.ToArray());
            var dfTest = this.TakeRows(testIndices.ToArray());
            return Tuple.Create(dfTrain, dfTest);
        }

        /// <summary>
        /// Each char becomes a one-character string, and the call then goes to the string overload
        /// with the same validity array.
        /// </summary>
        public void AddStrColumn(string name, char[] data, bool[] valid = null)
        {
            var strs = data.Select(a =>
                {
                    var s = "";
                    s = char.ToString(a);
                    return s;
                }).ToArray();
            AddStrColumn(name, strs, valid);
        }

        public static DataFrame FromCsv(string filename, char delimiter = ',',
        bool hasHeader = true, Dictionary<string, DataFrameABCCore.ColumnType> columnTypes = null,
        string[] categoricalColumns = null, int sampleSize = 1000,
        bool inferTypes = true, bool inferCategorical = true)
        {
            // Passes the caller's settings to CsvLoader.Load and fills the other positions with
            // fixed literals. Changing those literals changes loading for every caller of FromCsv.
            var df = CsvLoader.Load(filename, delimiter, hasHeader,
            null, null, true, false,
            columnTypes, sampleSize, null, inferTypes,
            null, categoricalColumns, inferCategorical,
            100, 0.2, 0.8, 5);
            return df;
        }

        public DataFrameABCCore.DataFrameCursor GetCursor()
        {
            // The cursor gets a separate array of the current column references together with the
            // schema object currently held in fschema.
            return new DataFrameABCCore.DataFrameCursor(columns.ToArray(), fschema);
        }

        /// <summary>
        /// Yields lazily over the live list. Adding a column while the enumeration is in progress
        /// makes the List enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerable<DataFrameABCCore.Column> GetColumns(){
            foreach (var column in this.columns) yield return column;
        }

        public void AddColumnAlias(DataFrameABCCore.Column src)
        {
            // IMPORTANT: DataFrameABCCore.Column — это класс, и Info — это класс,
            // но клонирование содержимого не делается, используется только ссылка на массивы данных.
            switch (src.Info.ColType)
            {
                // Each branch passes the source column's own Data and IsValid arrays to the
                // matching AddXColumn. A type with no case adds nothing, and the added column is
                // non-categorical as with any AddXColumn.
                case DataFrameABCCore.ColumnType.ctInt:
                    this.AddIntColumn(src.Info.Name, ((DataFrameABCCore.IntColumn)src).Data, ((DataFrameABCCore.IntColumn)src).IsValid);
                    break;
                case DataFrameABCCore.ColumnType.ctFloat:
                    this.AddFloatColumn(src.Info.Name, ((DataFrameABCCore.FloatColumn)src).Data, ((DataFrameABCCore.FloatColumn)src).IsValid);
                    break;
                case DataFrameABCCore.ColumnType.ctStr:
                    this.AddStrColumn(src.Info.Name, ((DataFrameABCCore.StrColumn)src).Data, ((DataFrameABCCore.StrColumn)src).IsValid);
                    break;
                case DataFrameABCCore.ColumnType.ctBool:
                    this.AddBoolColumn(src.Info.Name, ((DataFrameABCCore.BoolColumn)src).Data, ((DataFrameABCCore.BoolColumn)src).IsValid);
                    break;
                case DataFrameABCCore.ColumnType.ctDateTime:
                    this.AddDateTimeColumn(src.Info.Name, ((DataFrameABCCore.DateTimeColumn)src).Data, ((DataFrameABCCore.DateTimeColumn)src).IsValid);
                    break;
            }
        }

        //===Внутреннее: Частичная работа с валидностью схемы================================
        internal void ValidateColumnsAgainstSchema()
        {
            // Re-checks the current columns against the schema the frame already holds.
            this.ValidateColumnsAgainstSchema(this.fschema);
        }

        // конструктор для internal конструкций
        internal DataFrame(List<DataFrameABCCore.Column> cols, DataFrameABCCore.DataFrameSchema schema, int rowCount = -1)
        {
            this.Initialize();
            if (cols == null) 
                MLExceptions.MLExceptions.ArgumentNullError("cols не может быть nil!!cols cannot be nil");
            if (schema == null)
                MLExceptions.MLExceptions.ArgumentNullError("schema не может быть nil!!schema cannot be nil");
            if (cols.Count != schema.ColumnCount) 
                MLExceptions.MLExceptions.ArgumentError("Количество столбцов не совпадает со схемой!!Columns count and schema mismatch");

            this.columns = cols;
            this.fschema = new DataFrameABCCore.DataFrameSchema(schema.ColumnNames, schema.Types, schema.CategoricalFlags);

            // Row count comes from the first column when there is one. Otherwise the rowCount
            // argument is used if it is non-negative, else 0. The validation below then checks
            // every column against it.
            if (cols.Count > 0)
                this.fRowCount = cols[0].RowCount();
            else if (rowCount >= 0)
                this.fRowCount = rowCount;
            else
                this.fRowCount = 0;

            // The cols list itself is stored rather than copied, so the caller and this frame
            // share the same list object.
            this.ValidateColumnsAgainstSchema();
        }

        /// <summary>
        /// Returns a new frame and leaves this one unchanged. Flags can only be set to true here,
        /// and existing categorical flags are kept.
        /// </summary>
        public DataFrame SetCategorical(string[] names)
        {
            var cols = this.fschema.ColumnCount;
            var flags = new bool[cols];
            for(var i = 0; i < cols; i++)
                flags[i] = this.fschema.IsCategoricalAt(i);

            foreach(var name in names)
                flags[this.fschema.IndexOf(name)] = true;

            var s = new DataFrameABCCore.DataFrameSchema(this.fschema.ColumnNames, this.fschema.Types, flags);
            // ToList gives the new frame its own list, but the list holds the same column objects
            // as this frame.
            var df = new DataFrame(this.columns.ToList(), s, this.RowCount());

            return df;
        }

        public string[] StringValues(string name)
        {
            var col = this.GetStrColumn(name);

            return col;
        }

        /// <summary>
        /// As with the other getters, the cast only succeeds for a FloatColumn.
        /// </summary>
        public double[] GetFloatColumn(string name)
        {
            var idx = ColumnIndex(name);
            var col = (DataFrameABCCore.FloatColumn)columns[idx];
            return col.Data;
        }

        public double[] FloatValues(string name)
        {
            var gfc = this.GetFloatColumn(name);

            return gfc;
        }

        public string[] ColumnNames => GetColumnNames();

        /// <summary>
        /// These accessors read and write the fields directly. Assigning through any of them skips
        /// the ValidateColumnsAgainstSchema check that SetSchema performs.
        /// </summary>
        protected internal List<DataFrameABCCore.Column> ColumnList { get => columns; set => columns = value; }
        protected internal DataFrameABCCore.DataFrameSchema SchemaHolder { get => fschema; set => fschema = value; }
        protected internal DataFrameABCCore.DataFrameSchema CurrentSchema { get => fschema; set => fschema = value; }

        /// <summary>
        /// These public setters likewise replace fschema with no check against the columns.
        /// </summary>
        public DataFrameABCCore.DataFrameSchema ActiveSchema { get => fschema; set => fschema = value; }
        public DataFrameABCCore.DataFrameSchema StoredSchema { get => fschema; set => fschema = value; }
        public DataFrameABCCore.DataFrameSchema SchemaSnapshot { get => fschema; set => fschema = value; }
        /// <summary>
        /// Resolves the name to a position and indexes the list. The indexer this[name] relies on
        /// this method.
        /// </summary>
        internal DataFrameABCCore.Column GetColumn(string name) => columns[ColumnIndex(name)];
        /// <summary>
        /// Goes through Schema, so each call builds a schema object just to read the names.
        /// </summary>
        internal string[] GetColumnNames() => Schema.ColumnNames;
    }
}
