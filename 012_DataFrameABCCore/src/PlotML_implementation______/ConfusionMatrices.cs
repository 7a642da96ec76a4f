/*
 * Turns confusion matrices into what the plots draw. IntMatrixToReal copies counts into doubles,
 * NormalizeConfusionMatrix turns a matrix into fractions, and SortConfusionMatrixByClassNames
 * reorders the classes. The first two return new arrays and leave their input unchanged. The sort
 * replaces both ref arguments with new arrays.
 */
using System;
using System.Linq;
using MetricsABC;

namespace PlotML_implementation______
{
    // Confusion matrices as the plots show them.
    public partial class PlotML_implementation______
    {
        public static double[,] IntMatrixToReal(int[,] m)
        {
            if (m == null) throw new ArgumentNullException(nameof(m));
            var res = new double[m.GetLength(0), m.GetLength(1)];
            for (int i = 0; i < m.GetLength(0); i++)
                for (int j = 0; j < m.GetLength(1); j++)
                    res[i, j] = m[i, j];
            return res;
        }

        /// <summary>
        /// A copy of the matrix as fractions of its row sums, column sums or total; a zero sum
        /// leaves zeros.
        /// </summary>
        public static double[,] NormalizeConfusionMatrix(double[,] m, MatrixNormalization normalization)
        {
            if (m == null) throw new ArgumentNullException(nameof(m));
            int rows = m.GetLength(0), cols = m.GetLength(1);
            // Cloning first means even the None case returns a separate array, so callers may
            // change the result freely.
            var res = (double[,])m.Clone();
            if (normalization == MatrixNormalization.None) return res;
            double total = 0;
            // The total is summed once. Any normalization value other than None, ByRow or ByColumn
            // divides by it.
            foreach (var v in m) total += v;
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                {
                    double sum = 0;
                    // The row or column sum is recomputed for each cell. For example, the row [2,
                    // 6] normalized by row becomes [0.25, 0.75].
                    if (normalization == MatrixNormalization.ByRow)
                        for (int k = 0; k < cols; k++) sum += m[i, k];
                    else if (normalization == MatrixNormalization.ByColumn)
                        for (int k = 0; k < rows; k++) sum += m[k, j];
                    else
                        sum = total;
                    // A zero sum gives 0 instead of the NaN that 0/0 would give.
                    res[i, j] = sum == 0 ? 0 : m[i, j] / sum;
                }
            return res;
        }

        /// <summary>
        /// Orders the classes by name, moving rows and columns together.
        /// </summary>
        public static void SortConfusionMatrixByClassNames(ref double[,] m, ref string[] classNames)
        {
            // A ref parameter cannot be captured by a lambda, so the array is held in a local for
            // the two lambdas below.
            var names = classNames;
            // order[i] is the original index of the i-th name in ordinal order. For names ["b",
            // "a"], order is [1, 0], so sorted[0, 0] = m[1, 1]. OrderBy is stable, so duplicate
            // names keep their first order.
            var order = Enumerable.Range(0, names.Length).OrderBy(i => names[i], StringComparer.Ordinal).ToArray();
            // The result is square with names.Length rows. m must be at least that large in both
            // dimensions, or indexing throws.
            var sorted = new double[order.Length, order.Length];
            for (int i = 0; i < order.Length; i++)
                for (int j = 0; j < order.Length; j++)
                    sorted[i, j] = m[order[i], order[j]];
            m = sorted;
            classNames = order.Select(i => names[i]).ToArray();
        }
    }
}
