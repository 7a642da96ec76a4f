using System;
using System.Collections.Generic;
using System.Linq;
using LinearAlgebraML;
using static MLExceptions.MLExceptions;

namespace MLModelsABC_implementation______
{
    /// <summary>
    /// Input checks and index helpers that the models share.
    /// </summary>
    public partial class MLModelsABC_implementation______
    {
        static void CheckFinite(Matrix X)
        {
            var d = X.Data;
            for (int i = 0; i < d.GetLength(0); i++)
                for (int j = 0; j < d.GetLength(1); j++)
                    if (double.IsNaN(d[i, j]) || double.IsInfinity(d[i, j]))
                        ArgumentError("X содержит NaN или бесконечность в строке {0}, столбце {1}!!X contains NaN or infinity at row {0}, column {1}", i, j);
        }

        public static void CheckXForFit(Matrix X)
        {
            if (X == null)
                ArgumentNullError("X не может быть nil!!X cannot be nil");
            if (X.RowCount == 0)
                ArgumentError("Набор данных пуст!!Dataset is empty");
            CheckFinite(X);
        }

        public static void CheckXForPredict(Matrix X)
        {
            if (X == null)
                ArgumentNullError("X не может быть nil!!X cannot be nil");
            CheckFinite(X);
        }

        public static void CheckYForFit(Vector y)
        {
            if (y == null)
                ArgumentNullError("y не может быть nil!!y cannot be nil");
            for (int i = 0; i < y.Length; i++)
                if (double.IsNaN(y[i]) || double.IsInfinity(y[i]))
                    ArgumentError("y содержит NaN или бесконечность в позиции {0}!!y contains NaN or infinity at position {0}", i);
        }

        /// <summary>
        /// A 1 x n matrix holding the vector.
        /// </summary>
        public static Matrix SingleRowMatrix(Vector x)
        {
            var m = new double[1, x.Length];
            for (int j = 0; j < x.Length; j++)
                m[0, j] = x[j];
            return new Matrix(m);
        }

        /// <summary>
        /// For each feature, the row indices sorted by that feature's value (ties by index).
        /// </summary>
        public static int[][] BuildPreSortedOrders(Matrix X)
        {
            var d = X.Data;
            int n = d.GetLength(0), f = d.GetLength(1);
            var res = new int[f][];
            var pairs = new SortPair[n];
            for (int j = 0; j < f; j++)
            {
                for (int i = 0; i < n; i++)
                {
                    pairs[i].Value = d[i, j];
                    pairs[i].Index = i;
                }
                Array.Sort(pairs, new SortPairComparer());
                res[j] = pairs.Select(p => p.Index).ToArray();
            }
            return res;
        }

        /// <summary>
        /// round(n * frac) distinct rows (at least one), drawn with rnd, in ascending order.
        /// </summary>
        public static int[] BuildSubsampleIndices(int n, double frac, Random rnd)
        {
            int m = Math.Max(1, Math.Min(n, (int)Math.Round(n * frac, MidpointRounding.AwayFromZero)));
            var idx = Enumerable.Range(0, n).ToArray();
            for (int i = 0; i < m; i++)
            {
                int j = i + rnd.Next(n - i);
                int t = idx[i]; idx[i] = idx[j]; idx[j] = t;
            }
            var res = idx.Take(m).ToArray();
            Array.Sort(res);
            return res;
        }

        /// <summary>
        /// How many times each of the n rows stands in the bootstrap sample.
        /// </summary>
        public static int[] BuildRowCounts(int[] inBag, int n)
        {
            var counts = new int[n];
            foreach (var i in inBag)
                counts[i]++;
            return counts;
        }

        /// <summary>
        /// The sorted orders restricted to the rows with a count above zero.
        /// </summary>
        public static int[][] BuildUniqueOrdersFromCounts(int[][] orders, int[] counts)
        {
            return orders.Select(o => o.Where(i => counts[i] > 0).ToArray()).ToArray();
        }
    }

    /// <summary>
    /// A feature value with its row, for sorting rows by a feature.
    /// </summary>
    public struct SortPair
    {
        public double Value;
        public int Index;

        public void px()
        {
            Value = 0;
            Index = 0;
        }
    }

    /// <summary>
    /// Orders pairs by value, then by row.
    /// </summary>
    public class SortPairComparer : IComparer<SortPair>
    {
        public int Compare(SortPair a, SortPair b)
        {
            int c = a.Value.CompareTo(b.Value);
            return c != 0 ? c : a.Index.CompareTo(b.Index);
        }
    }
}
