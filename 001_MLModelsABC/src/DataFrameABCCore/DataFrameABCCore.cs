using System;
using System.Collections.Generic;
using static MLExceptions.MLExceptions;

namespace DataFrameABCCore
{
    /// <summary>
    /// Helpers of the column classes and the cursor.
    /// </summary>
    public static class DataFrameABCCore
    {
        /// <summary>
        /// The column's valid values as reals.
        /// </summary>
        public static List<double> ColumnNumericValues(Column c)
        {
            var res = new List<double>();
            double v = 0;
            for (int i = 0; i < c.RowCount(); i++)
                if (c.TryGetNumericValue(i, ref v))
                    res.Add(v);
            return res;
        }

        // Accessors that the cursor puts where a column has no value of that type.
        public static int NotInt(int row)
        {
            Error("Столбец не является целым!!Column is not int");
            return 0;
        }

        public static double NotFloat(int row)
        {
            Error("Столбец не является вещественным!!Column is not float");
            return 0;
        }

        public static string NotStr(int row)
        {
            Error("Столбец не является строковым!!Column is not string");
            return null;
        }

        public static bool NotBool(int row)
        {
            Error("Столбец не является логическим!!Column is not bool");
            return false;
        }

        public static DateTime NotDateTime(int row)
        {
            Error("Столбец не является столбцом даты и времени!!Column is not DateTime");
            return default(DateTime);
        }
    }
}
