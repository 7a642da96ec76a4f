/*
 * Clusters matrix rows into k groups with Lloyd iterations seeded in k-means++ style. Fit checks
 * the input, then calls RunSingle nInit times, each with its own Random seeded from the instance
 * generator. It keeps the run with the lowest inertia, the sum of squared distances from each row
 * to its nearest center, as computed by ComputeInertia. The winning centers, inertia, iteration
 * count and convergence flag are stored on the instance for Predict, ClustersCount and Centers, so
 * Fit must come first. The instance generator advances on every call, so repeated Fit calls on the
 * same data can start from different centers.
 */
namespace MLModelsABC
{
    using LinearAlgebraML;
    using MLCoreABC;
    using MLExceptions;
    using System;

    /// <summary>
    /// Модель кластеризации методом K-средних.
    /// Инициализация центров в стиле k-means++.
    /// Метрика расстояния — евклидово расстояние.
    /// </summary>
    public class KMeans : IPredictiveClusterer
    {
        // Гиперпараметры
        internal int fNClusters;
        internal int fMaxIter;
        internal double tolerance;
        internal int fNInit;

        // Случайное состояние
        internal int fRandomSeed;
        /// <summary>
        /// Set by reference through ResolveRandomSeed in the constructor.
        /// </summary>
        internal bool fUserProvidedSeed;
        /// <summary>
        /// Created once from the resolved seed. Fit draws per-run seeds from it, so its state
        /// carries over from one Fit call to the next.
        /// </summary>
        internal Random random;

        // Обученные параметры
        internal bool fFitted;
        internal int fFeatureCount;
        /// <summary>
        /// K×P matrix with one center per row; null until Fit.
        /// </summary>
        internal Matrix fCenters;
        internal double fInertia;
        internal int fIterations;
        /// <summary>
        /// True only if the kept run stopped on the tolerance test before reaching fMaxIter.
        /// </summary>
        internal bool fHasConverged;

        #region Конструкторы

        /// <summary>
        /// Инициализирует модель кластеризации.
        /// </summary>
        /// <param name="nClusters">Количество кластеров k (&gt; 0).</param>
        /// <param name="maxIter">Максимальное число итераций (&gt; 0).</param>
        /// <param name="tol">Порог останова по сдвигу центров (&gt; 0).</param>
        /// <param name="nInit">Число перезапусков со случайной инициализацией.</param>
        /// <param name="seed">Seed случайного генератора. -1 — системная случайность.</param>
        public KMeans(
            int nClusters,
            int maxIter = 300,
            double tol = 1e-4,
            int nInit = 10,
            int seed = -1)
        {
            if (nClusters < 1)
            {
                MLExceptions.ArgumentOutOfRangeError("Параметр k должен быть положительным: {0}.!!Parameter k must be positive: {0}.", nClusters);
            }
            if (maxIter < 1)
            {
                MLExceptions.ArgumentOutOfRangeError("maxIter должен быть положительным. Получено {0}.!!maxIter must be positive. Received {0}.", maxIter);
            }
            // Written as !(tol > 0) so that NaN trips the check along with zero and negative
            // values.
            if (!(tol > 0))
            {
                MLExceptions.ArgumentOutOfRangeError("tol должен быть положительным. Получено {0}.!!tol must be positive. Received {0}.", tol);
            }
            if (nInit < 1)
            {
                MLExceptions.ArgumentOutOfRangeError("Некорректное значение nInit: {0}. Должно быть не меньше 1!!Invalid nInit value: {0}. Must be at least 1", nInit);
            }

            fNClusters = nClusters;
            fMaxIter = maxIter;
            tolerance = tol;
            fNInit = nInit;
            // The resolved seed is stored, and Clone later passes it to the new instance's
            // constructor.
            fRandomSeed = MLUtilsABC.MLUtilsABC.ResolveRandomSeed(seed, ref fUserProvidedSeed);
            random = new Random(fRandomSeed);

            fFitted = false;
            fFeatureCount = 0;
            fCenters = null;
            fInertia = 0;
            fIterations = 0;
            fHasConverged = false;
        }

        #endregion

        #region Вспомогательный метод — один прогон k-means

        /// <summary>
        /// Один прогон k-means с одной случайной инициализацией.
        /// Возвращает кортеж (Centers, Inertia, Iterations, HasConverged).
        /// </summary>
        internal Tuple<Matrix, double, int, bool> RunSingle(Matrix X, Random rnd)
        {
            int N = X.RowCount;
            int P = X.ColCount;
            int K = fNClusters;

            // Инициализация центров — первый центр берётся случайным наблюдением выборки
            var centers = new Matrix(K, P);
            // The first center is a row chosen uniformly at random.
            int firstIdx = rnd.Next(N);
            for (int j = 0; j < P; ++j)
            {
                centers[0, j] = X[firstIdx, j];
            }

            // Для каждого следующего центра — обновляем квадрат расстояния до ближайшего выбранного центра
            double[] distToNearest = new double[N];
            for (int i = 0; i < N; ++i)
            {
                // Starts at MaxValue so the first distance computed for each row replaces it.
                distToNearest[i] = double.MaxValue;
            }

            // Each pass folds in only the center chosen last (c - 1). After the update,
            // distToNearest[i] is the squared distance from row i to the nearest of centers
            // 0..c-1, without rescanning earlier centers.
            for (int c = 1; c < K; ++c)
            {
                for (int i = 0; i < N; ++i)
                {
                    double d = 0;
                    for (int j = 0; j < P; ++j)
                    {
                        double diff = X[i, j] - centers[c - 1, j];
                        d += diff * diff;
                    }
                    if (d < distToNearest[i])
                    {
                        distToNearest[i] = d;
                    }
                }

                // Сэмплируем новый центр пропорционально расстоянию в квадрате (k-means++ стиль)
                double sum = 0;
                for (int i = 0; i < N; ++i)
                {
                    sum += distToNearest[i];
                }
                // A zero total means every row coincides with an already chosen center, so
                // weighted sampling has nothing to weight. A uniform pick is used instead, and
                // duplicate centers can result.
                if (sum == 0)
                {
                    // Все наблюдения совпадают с выбранными центрами — берём случайное
                    int idx0 = rnd.Next(N);
                    for (int j = 0; j < P; ++j)
                    {
                        centers[c, j] = X[idx0, j];
                    }
                    continue;
                }
                // Weighted draw: r is uniform in [0, sum), and the first row whose running total
                // reaches r wins. Example: distances 0, 1, 3 give sum 4; r = 2.5 passes totals 0,
                // 1, 4 and picks row 2, which had probability 3/4.
                double r = rnd.NextDouble() * sum;
                double acc = 0;
                // Falls back to the last row in case rounding leaves acc just below r after the
                // loop.
                int chosen = N - 1;
                for (int i = 0; i < N; ++i)
                {
                    acc += distToNearest[i];
                    if (acc >= r)
                    {
                        chosen = i;
                        break;
                    }
                }
                for (int j = 0; j < P; ++j)
                {
                    centers[c, j] = X[chosen, j];
                }
            }

            // Итерации Lloyd
            double inertia = 0;
            bool hasConv = false;
            int iterations = 0;
            // Runs at most fMaxIter passes. iterations holds the number of the last pass started,
            // whether or not it converged.
            for (int iter = 1; iter <= fMaxIter; ++iter)
            {
                iterations = iter;
                // Holds the per-cluster row counts for this pass. newCenters accumulates
                // coordinate sums that the M-step divides into means.
                int[] assign = new int[K];
                Matrix newCenters = new Matrix(K, P);

                // E-шаг: присвоение каждого наблюдения ближайшему центру
                inertia = 0;
                for (int i = 0; i < N; ++i)
                {
                    int bestCluster = 0;
                    double bestDist = double.MaxValue;
                    for (int k = 0; k < K; ++k)
                    {
                        double dist = 0;
                        for (int j = 0; j < P; ++j)
                        {
                            double xij = X[i, j];
                            // These finiteness checks run on every pass, whatever
                            // MLConfig.ValidateFiniteInputs says.
                            if (double.IsNaN(xij) || double.IsInfinity(xij))
                            {
                                MLExceptions.ArgumentError("Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}", 'X', i);
                            }
                            double ckj = centers[k, j];
                            if (double.IsNaN(ckj) || double.IsInfinity(ckj))
                            {
                                MLExceptions.ArgumentError("Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}", "Centers", k);
                            }
                            double diff = xij - ckj;
                            dist += diff * diff;
                        }
                        // The strict comparison sends ties to the lower cluster index.
                        if (dist < bestDist)
                        {
                            bestDist = dist;
                            bestCluster = k;
                        }
                    }
                    inertia += bestDist;
                    assign[bestCluster] = assign[bestCluster] + 1;
                    for (int j = 0; j < P; ++j)
                    {
                        newCenters[bestCluster, j] = newCenters[bestCluster, j] + X[i, j];
                    }
                }

                // M-шаг и проверка на остановку
                double maxShift = 0;
                bool hasEmpty = false;
                for (int k = 0; k < K; ++k)
                {
                    // A cluster that received no rows is reseeded with a uniformly chosen row, and
                    // its coordinates do not count towards maxShift.
                    if (assign[k] == 0)
                    {
                        // Пустой кластер — переинициализируем случайным наблюдением
                        hasEmpty = true;
                        int randIdx = rnd.Next(N);
                        for (int j = 0; j < P; ++j)
                        {
                            centers[k, j] = X[randIdx, j];
                        }
                        continue;
                    }
                    for (int j = 0; j < P; ++j)
                    {
                        // Convergence uses the largest absolute change in any single coordinate,
                        // not the Euclidean distance a center moved.
                        double newCenter = newCenters[k, j] / assign[k];
                        double shift = PABCSystem.PABCSystem.Abs(newCenter - centers[k, j]);
                        if (shift > maxShift)
                        {
                            maxShift = shift;
                        }
                        centers[k, j] = newCenter;
                    }
                }
                // An infinite shift keeps the loop from stopping on a pass that reseeded a
                // cluster.
                if (hasEmpty)
                {
                    // Сброс сдвига — переинициализация требует новой итерации
                    maxShift = double.PositiveInfinity;
                }

                // Example: with tol = 1e-4, a pass whose largest coordinate change is 5e-5 stops
                // with hasConv true. Reaching fMaxIter without such a pass leaves it false.
                if (maxShift < tolerance)
                {
                    hasConv = true;
                    break;
                }
            }

            // Финальный inertia — пересчитываем с текущими центрами для точности
            inertia = ComputeInertia(X, centers);

            return Tuple.Create(centers, inertia, iterations, hasConv);
        }

        /// <summary>
        /// Sums, over all rows, the squared Euclidean distance to the nearest row of curCenters,
        /// and returns 0 when there are no rows. Fit compares this value across restarts.
        /// </summary>
        internal static double ComputeInertia(Matrix X, Matrix curCenters)
        {
            int N = X.RowCount;
            int P = X.ColCount;
            int K = curCenters.RowCount;
            double inertia = 0;
            for (int i = 0; i < N; ++i)
            {
                double bestDist = double.MaxValue;
                for (int k = 0; k < K; ++k)
                {
                    double dist = 0;
                    for (int j = 0; j < P; ++j)
                    {
                        double diff = X[i, j] - curCenters[k, j];
                        dist += diff * diff;
                    }
                    if (dist < bestDist)
                    {
                        bestDist = dist;
                    }
                }
                inertia += bestDist;
            }
            return inertia;
        }

        #endregion

        #region Интерфейс IUnsupervisedModel

        /// <summary>
        /// Обучает модель на выборке.
        /// </summary>
        public IUnsupervisedModel Fit(Matrix X)
        {
            if (X == null)
            {
                MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", 'X');
            }

            int N = X.RowCount;
            int P = X.ColCount;

            // Zero rows and zero columns are both reported as errors.
            if (N == 0)
            {
                MLExceptions.ArgumentError("Пустой набор данных для {0}!!Empty dataset for {0}", "KMeans");
            }
            if (P == 0)
            {
                MLExceptions.ArgumentError("Пустой набор данных для {0}!!Empty dataset for {0}", "KMeans");
            }
            // k may not exceed the number of rows.
            if (fNClusters > N)
            {
                MLExceptions.ArgumentOutOfRangeError("Параметр k должен быть положительным: {0}.!!Parameter k must be positive: {0}.", fNClusters);
            }

            if (MLConfig.ValidateFiniteInputs)
            {
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForFit(X);
            }

            fFeatureCount = P;

            // Перезапуски и выбор минимального inertia
            Random outerRng = random;
            // Starts near the largest double, so any run with inertia below 1e308 replaces it.
            double bestInertia = 1e308;
            Matrix bestCenters = null;
            int bestIter = 0;
            bool bestConv = false;

            for (int init = 1; init <= fNInit; ++init)
            {
                // Each restart gets its own Random seeded from the instance generator. On a fresh
                // instance with a fixed seed, the sequence of restarts is therefore repeatable.
                int seedSalt = outerRng.Next(int.MaxValue);
                Random localRng = new Random(seedSalt);
                var run = RunSingle(X, localRng);
                // The strict comparison keeps the earliest run among equal inertias.
                if (run.Item2 < bestInertia)
                {
                    bestInertia = run.Item2;
                    bestCenters = run.Item1;
                    bestIter = run.Item3;
                    bestConv = run.Item4;
                }
            }

            fCenters = bestCenters;
            fInertia = bestInertia;
            fIterations = bestIter;
            fHasConverged = bestConv;
            fFitted = true;
            return this;
        }

        /// <inheritdoc/>
        public int[] Predict(Matrix X)
        {
            // The fitted check comes before the null check, so an unfitted model reports that
            // first.
            if (!fFitted)
            {
                MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }
            if (X == null)
            {
                MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", 'X');
            }
            if (MLConfig.ValidateFiniteInputs)
            {
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(X);
            }
            // The column count must match the one recorded by Fit.
            if (X.ColCount != fFeatureCount)
            {
                MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", X.ColCount, fFeatureCount);
            }

            int m = X.RowCount;
            int p = X.ColCount;
            // fNClusters equals the row count of fCenters after Fit.
            int k = fNClusters;
            int[] labels = null;
            labels = new int[m];
            Array.Resize(ref labels, m);

            // Uses the same nearest-center rule as the E-step in RunSingle. Labels lie in 0..k-1,
            // ties go to the lower index, and the non-finite checks run whatever MLConfig says.
            for (int i = 0; i < m; ++i)
            {
                int best = 0;
                double bestDist = 1e308;
                for (int c = 0; c < k; ++c)
                {
                    double dist = 0;
                    for (int j = 0; j < p; ++j)
                    {
                        double xij = X[i, j];
                        if (double.IsNaN(xij) || double.IsInfinity(xij))
                        {
                            MLExceptions.ArgumentError("Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}", 'X', i);
                        }
                        double ckj = fCenters[c, j];
                        if (double.IsNaN(ckj) || double.IsInfinity(ckj))
                        {
                            MLExceptions.ArgumentError("Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}", "Centers", c);
                        }
                        double diff = xij - ckj;
                        dist += diff * diff;
                    }
                    if (dist < bestDist)
                    {
                        bestDist = dist;
                        best = c;
                    }
                }
                labels[i] = best;
            }
            return labels;
        }

        /// <inheritdoc/>
        public int ClustersCount()
        {
            if (!fFitted)
            {
                MLExceptions.ArgumentError("Модель \"{0}\" не обучена. Сначала вызовите Fit()!!Model \"{0}\" is not fitted. Call Fit() first", "KMeans");
            }
            // Equals fNClusters after Fit, since every run builds a K-row center matrix.
            return fCenters.RowCount;
        }

        public Vector[] Centers()
        {
            Vector[] Result = default(Vector[]);
            if (!fFitted)
                MLExceptions.ArgumentError(
                    "Модель \"{0}\" не обучена. Сначала вызовите Fit()!!Model \"{0}\" is not fitted. Call Fit() first", "KMeans");
            
            // Returns one Vector per center row, in cluster-index order, so Result[c] is the
            // center for label c from Predict.
            int L1 = fCenters.RowCount;
            Array.Resize(ref Result, L1);
            for (int k = 0; k <= fCenters.RowCount - 1; k++)
            {
                Result[k] = fCenters.GetRow(k);
            }
            return Result;
        }// Centers

        #endregion

        #region Параметры и состояние

        public int NClusters => fNClusters;
        public int MaxIter => fMaxIter;
        public double Tol => tolerance;
        public int NInit => fNInit;
        public double Inertia => fInertia;
        public int Iterations => fIterations;
        public bool HasConverged => fHasConverged;
        public int FeatureCount => fFeatureCount;
        public bool IsFitted => fFitted;

        #endregion

        #region Дополнительные методы

        /// <summary>
        /// Leaves every field at its default, including a null random, and skips validation.
        /// </summary>
        protected internal KMeans() { }

        /// <inheritdoc/>
        public int[] FitPredict(Matrix X)
        {
            // Labels come from Predict with the final centers, not from the last assignment pass
            // inside RunSingle.
            Fit(X);
            var labels = Predict(X);
            return labels;
        }

        /// <inheritdoc/>
        public IModel Clone()
        {
            // Builds a new unfitted model with the same hyperparameters and the stored resolved
            // seed.
            IModel clone = new KMeans(fNClusters, fMaxIter, tolerance, fNInit, fRandomSeed);
            return clone;
        }

        /// <inheritdoc/>
        public string Name()
        {
            string name = "";
            // Uses the runtime type name, so a derived class reports its own name.
            name = this.GetType().Name;
            return name;
        }

        #endregion
    }
}
