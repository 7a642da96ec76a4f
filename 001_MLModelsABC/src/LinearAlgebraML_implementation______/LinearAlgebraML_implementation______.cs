using System;
using System.Globalization;
using LinearAlgebraML;
using static MLExceptions.MLExceptions;

namespace LinearAlgebraML_implementation______
{
    /// <summary>
    /// Checks and formatting of the linear-algebra unit.
    /// </summary>
    public static class LinearAlgebraML_implementation______
    {
        public static void CheckMatrixFinite(Matrix m)
        {
            var d = m.Data;
            for (int i = 0; i < d.GetLength(0); i++)
                for (int j = 0; j < d.GetLength(1); j++)
                    if (double.IsNaN(d[i, j]) || double.IsInfinity(d[i, j]))
                        ArgumentError("Матрица содержит NaN или бесконечность в [{0},{1}]!!Matrix contains NaN or infinity at [{0},{1}]", i, j);
        }

        /// <summary>
        /// A value as text: "smart" (or no format) writes whole numbers without a fraction and
        /// others with up to 4 decimals; any other text is a .NET format string.
        /// </summary>
        public static string FormatVectorValue(double x, string fmt)
        {
            if (string.IsNullOrEmpty(fmt) || fmt == "smart")
            {
                if (double.IsNaN(x) || double.IsInfinity(x))
                    return x.ToString(CultureInfo.InvariantCulture);
                if (Math.Abs(x - Math.Round(x)) < 1e-12)
                    return Math.Round(x).ToString("0", CultureInfo.InvariantCulture);
                return x.ToString("0.####", CultureInfo.InvariantCulture);
            }
            return x.ToString(fmt, CultureInfo.InvariantCulture);
        }
    }
}
