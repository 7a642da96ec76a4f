/*
 * Converts DataFrame columns into the numeric Matrix and Vector inputs of the models, and a target
 * column into integer class codes. ColumnOf finds a named column and NumericAt reads one cell as a
 * real. ToMatrix and ToVector call both for each requested cell, while EncodeLabels reads target
 * cells itself so it can keep their native values for sorting. Every failure goes through the
 * MLExceptions helpers, which throw, so a bad column or a missing cell stops the whole conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFrameABC;
using DataFrameABCCore;
using LinearAlgebraML;
using static MLExceptions.MLExceptions;

namespace DataAdapters_implementation______
{
    /// <summary>
    /// Turns DataFrame columns into the matrices and vectors that the models take.
    /// </summary>
    public static class DataAdapters_implementation______
    {
        /// <summary>
        /// Reads one cell as a real. String and DateTime columns are rejected outright and a bool
        /// becomes 1 or 0. Other types go through TryGetNumericValue, and a false result is
        /// reported as a missing value at that row.
        /// </summary>
        static double NumericAt(Column c, string name, int row)
        {
            double v = 0;
            if (c.Info.ColType == ColumnType.ctStr || c.Info.ColType == ColumnType.ctDateTime)
                ArgumentError("Столбец \"{0}\" не является числовым!!Column \"{0}\" is not numeric", name);
            if (c.Info.ColType == ColumnType.ctBool)
            {
                var bc = (BoolColumn)c;
                // Bool columns skip TryGetNumericValue, so their missing cells are caught here
                // through IsValid.
                if (!bc.IsValid[row])
                    ArgumentError("Пропущенное значение в столбце \"{0}\", строка {1}!!Missing value in column \"{0}\", row {1}", name, row);
                return bc.Data[row] ? 1 : 0;
            }
            if (!c.TryGetNumericValue(row, ref v))
                ArgumentError("Пропущенное значение в столбце \"{0}\", строка {1}!!Missing value in column \"{0}\", row {1}", name, row);
            return v;
        }

        /// <summary>
        /// Checks df before the name, so a null frame fails with ArgumentNullException rather than
        /// inside HasColumn.
        /// </summary>
        static Column ColumnOf(DataFrame df, string name)
        {
            if (df == null)
                ArgumentNullError("df не может быть nil!!df cannot be nil");
            if (!df.HasColumn(name))
                ArgumentError("В DataFrame отсутствует столбец \"{0}\"!!DataFrame does not contain column \"{0}\"", name);
            return df.GetColumn(df.ColumnIndex(name));
        }

        /// <summary>
        /// The feature columns as a matrix: int, float and bool values become reals; a string
        /// column or a missing value is an error.
        /// </summary>
        public static Matrix ToMatrix(DataFrame df, string[] features)
        {
            if (features == null)
                ArgumentNullError("features не может быть nil!!features cannot be nil");
            // Every column is resolved first, so an unknown name fails before any cell is read.
            var cols = features.Select(f => ColumnOf(df, f)).ToArray();
            int n = df.RowCount();
            var m = new double[n, cols.Length];
            // Fills column by column: cell [i, j] holds row i of features[j], so a name listed
            // twice gives two identical columns.
            for (int j = 0; j < cols.Length; j++)
                for (int i = 0; i < n; i++)
                    m[i, j] = NumericAt(cols[j], features[j], i);
            return new Matrix(m);
        }

        /// <summary>
        /// A numeric target column as a vector.
        /// </summary>
        public static Vector ToVector(DataFrame df, string target)
        {
            var c = ColumnOf(df, target);
            var v = new double[df.RowCount()];
            for (int i = 0; i < v.Length; i++)
                v[i] = NumericAt(c, target, i);
            return new Vector(v);
        }

        /// <summary>
        /// Codes 0..K-1 of a string, int or bool target; classLabels[code] is the value's text,
        /// the labels in sorted order.
        /// </summary>
        public static int[] EncodeLabels(DataFrame df, string target, ref string[] classLabels)
        {
            var c = ColumnOf(df, target);
            int n = df.RowCount();
            var keys = new string[n];
            var order = new List<(IComparable key, string text)>();
            for (int i = 0; i < n; i++)
            {
                // A missing cell is rejected before its column type is looked at.
                if (!c.IsValid[i])
                    ArgumentError("Пропущенное значение в целевом столбце \"{0}\", строка {1}!!Missing value in target column \"{0}\", row {1}", target, i);
                IComparable key = null;
                switch (c.Info.ColType)
                {
                    case ColumnType.ctStr: key = ((StrColumn)c).Data[i]; break;
                    case ColumnType.ctInt: key = ((IntColumn)c).Data[i]; break;
                    case ColumnType.ctBool: key = ((BoolColumn)c).Data[i]; break;
                    default:
                        ArgumentError("Целевой столбец \"{0}\" должен быть строковым, целым или логическим!!Target column \"{0}\" must be string, int or bool", target);
                        break;
                }
                // keys keeps each row's label text, which is mapped back to its code at the end.
                keys[i] = PABCSystem.PABCSystem.__ApplyO2S(key);
                order.Add((key, keys[i]));
            }
            // Sorting uses the native value, so int labels sort numerically and bool false comes
            // before true; Distinct then keeps one text per class in that order. For targets 10,
            // 2, 10 the labels are "2", "10" and the codes are 1, 0, 1.
            classLabels = order.OrderBy(p => p.key).Select(p => p.text).Distinct().ToArray();
            var index = new Dictionary<string, int>();
            for (int k = 0; k < classLabels.Length; k++)
                index[classLabels[k]] = k;
            return keys.Select(k => index[k]).ToArray();
        }
    }
}
