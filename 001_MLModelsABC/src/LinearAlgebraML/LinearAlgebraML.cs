/*
 * Solves the linear systems of the linear models in two ways. SolveLeastSquaresQR copies A and b,
 * reduces A to upper-triangular R with Householder reflections that also transform b, then
 * back-substitutes. SolveRidge forms AᵀA + λI and Aᵀb, factors the former as L·Lᵀ by Cholesky and
 * solves two triangular systems. Both reject a b whose length differs from A's row count, and
 * neither writes to its arguments' arrays.
 */
using System;
using LinearAlgebraML_implementation______;
using static MLExceptions.MLExceptions;

namespace LinearAlgebraML
{
    /// <summary>
    /// Solvers of the linear models.
    /// </summary>
    public static class LinearAlgebraML
    {
        /// <summary>
        /// The least-squares solution of A x = b by Householder QR (A is m x n, m >= n).
        /// </summary>
        public static Vector SolveLeastSquaresQR(Matrix A, Vector b)
        {
            int m = A.RowCount, n = A.ColCount;
            if (b.Length != m)
                DimensionError("Размеры A и b не совпадают: {0} и {1}!!A and b size mismatch: {0} vs {1}", m, b.Length);
            if (m < n)
                DimensionError("Строк меньше, чем столбцов: {0} < {1}!!Fewer rows than columns: {0} < {1}", m, n);
            // Cloned so the reflections below leave the caller's A and b untouched.
            var R = (double[,])A.Data.Clone();
            var y = (double[])b.Data.Clone();
            // Step k zeroes column k below the diagonal with the reflection I - 2vvᵀ/(vᵀv),
            // applied to the remaining columns of R and to y.
            for (int k = 0; k < n; k++)
            {
                double norm = 0;
                for (int i = k; i < m; i++)
                    norm += R[i, k] * R[i, k];
                norm = Math.Sqrt(norm);
                // A column that is already zero from row k down needs no reflection; its zero
                // diagonal later gives it a zero coefficient.
                if (norm == 0)
                    continue;
                // alpha takes the sign opposite to R[k,k], so v[k] = R[k,k] - alpha adds two
                // numbers of equal sign and loses no precision to cancellation. Example: column
                // (3, 4) gives norm 5, alpha = -5 and v = (8, 4), and the reflection maps the
                // column to (-5, 0).
                double alpha = R[k, k] > 0 ? -norm : norm;
                var v = new double[m];
                for (int i = k; i < m; i++)
                    v[i] = R[i, k];
                v[k] -= alpha;
                double vv = 0;
                for (int i = k; i < m; i++)
                    vv += v[i] * v[i];
                if (vv == 0)
                    continue;
                for (int j = k; j < n; j++)
                {
                    double s = 0;
                    for (int i = k; i < m; i++)
                        s += v[i] * R[i, j];
                    // Scaling by 2/vv turns the dot product into the reflection's coefficient, so
                    // v never needs normalising.
                    s = 2 * s / vv;
                    for (int i = k; i < m; i++)
                        R[i, j] -= s * v[i];
                }
                // The same reflection is applied to y, so after the loop its first n entries hold
                // Qᵀb.
                double t = 0;
                for (int i = k; i < m; i++)
                    t += v[i] * y[i];
                t = 2 * t / vv;
                for (int i = k; i < m; i++)
                    y[i] -= t * v[i];
            }
            var x = new double[n];
            double scale = 0;
            // scale, the largest diagonal magnitude, sets the tolerance used to treat a pivot as
            // zero.
            for (int k = 0; k < n; k++)
                scale = Math.Max(scale, Math.Abs(R[k, k]));
            // Back-substitution runs from the last row up. The pivot threshold is 1e-12 times
            // max(scale, 1): with a largest diagonal of 5, a pivot below 5e-12 counts as zero, and
            // with 0.01 the floor of 1e-12 applies.
            for (int k = n - 1; k >= 0; k--)
            {
                double s = y[k];
                for (int j = k + 1; j < n; j++)
                    s -= R[k, j] * x[j];
                // A column that depends on the others gets a zero coefficient.
                x[k] = Math.Abs(R[k, k]) <= 1e-12 * Math.Max(scale, 1) ? 0 : s / R[k, k];
            }
            return new Vector(x);
        }

        /// <summary>
        /// The ridge solution (AᵀA + λI) x = Aᵀb by Cholesky; a matrix that is not positive
        /// definite raises MLNotSPDException.
        /// </summary>
        public static Vector SolveRidge(Matrix A, Vector b, double lambda)
        {
            int m = A.RowCount, n = A.ColCount;
            if (b.Length != m)
                DimensionError("Размеры A и b не совпадают: {0} и {1}!!A and b size mismatch: {0} vs {1}", m, b.Length);
            var a = A.Data;
            // G holds AᵀA with lambda added on the diagonal, and r holds Aᵀb. Only j <= i is
            // summed and the value is mirrored, since G is symmetric.
            var G = new double[n, n];
            var r = new double[n];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j <= i; j++)
                {
                    double s = 0;
                    for (int k = 0; k < m; k++)
                        s += a[k, i] * a[k, j];
                    G[i, j] = G[j, i] = s;
                }
                G[i, i] += lambda;
                double t = 0;
                for (int k = 0; k < m; k++)
                    t += a[k, i] * b[k];
                r[i] = t;
            }
            // Cholesky factor G = L·Lᵀ with L lower-triangular, filled row by row so each entry
            // uses only entries already computed.
            var L = new double[n, n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j <= i; j++)
                {
                    double s = G[i, j];
                    for (int k = 0; k < j; k++)
                        s -= L[i, k] * L[j, k];
                    if (i == j)
                    {
                        // !(s > 0) also catches a NaN s, which s <= 0 would let through. With
                        // lambda = 0 and a column that is a multiple of another, s can fall to
                        // zero here and the exception is thrown.
                        if (!(s > 0))
                            throw new MLNotSPDException(PABCSystem.PABCSystem.GetTranslation("Матрица не является положительно определённой!!Matrix is not positive definite"));
                        L[i, i] = Math.Sqrt(s);
                    }
                    else
                        L[i, j] = s / L[j, j];
                }
            // Forward substitution solves L z = r.
            var z = new double[n];
            for (int i = 0; i < n; i++)
            {
                double s = r[i];
                for (int k = 0; k < i; k++)
                    s -= L[i, k] * z[k];
                z[i] = s / L[i, i];
            }
            // Back substitution solves Lᵀ x = z; Lᵀ[i,k] is read as L[k,i], so no transpose is
            // built.
            var x = new double[n];
            for (int i = n - 1; i >= 0; i--)
            {
                double s = z[i];
                for (int k = i + 1; k < n; k++)
                    s -= L[k, i] * x[k];
                x[i] = s / L[i, i];
            }
            return new Vector(x);
        }
    }
}
