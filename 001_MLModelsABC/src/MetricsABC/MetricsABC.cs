using System;
using System.Collections.Generic;
using System.Linq;
using static MLExceptions.MLExceptions;

namespace MetricsABC
{
    /// <summary>
    /// How a confusion matrix is turned into fractions: not at all, each row (true class) to 1,
    /// each column (predicted class) to 1, or the whole matrix to 1.
    /// </summary>
    public enum MatrixNormalization { None, ByRow, ByColumn, All }

    /// <summary>
    /// Матрица ошибок: Matrix[i, j] — число объектов класса Labels[i], отнесённых к классу Labels[j]
    /// </summary>
    public sealed class ConfusionMatrix
    {
        public object[] Labels { get; private set; }
        public int[,] Matrix { get; private set; }

        /// <summary>
        /// Строит матрицу по истинным и предсказанным меткам; классы — отсортированные
        /// различные значения обеих последовательностей
        /// </summary>
        public ConfusionMatrix(IEnumerable<object> actual, IEnumerable<object> predicted)
        {
            if (actual == null || predicted == null)
                ArgumentNullError("Метки не могут быть nil!!Labels cannot be nil");
            var a = actual.ToArray();
            var p = predicted.ToArray();
            if (a.Length != p.Length)
                DimensionError("Размеры y и yPred не совпадают: {0} и {1}!!y and yPred size mismatch: {0} vs {1}", a.Length, p.Length);
            Labels = a.Concat(p).Distinct().OrderBy(x => x).ToArray();
            var index = new Dictionary<object, int>();
            for (int i = 0; i < Labels.Length; i++)
                index[Labels[i]] = i;
            Matrix = new int[Labels.Length, Labels.Length];
            for (int i = 0; i < a.Length; i++)
                Matrix[index[a[i]], index[p[i]]]++;
        }
    }
}
