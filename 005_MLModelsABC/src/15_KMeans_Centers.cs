/*
 * Groups the rows of a matrix into k clusters with the k-means method and then labels new rows by
 * their nearest cluster center. Fit runs fNInit independent attempts through RunSingle and keeps
 * the attempt with the lowest inertia. Each attempt seeds its centers with k-means++ and then
 * refines them with Lloyd iterations. Predict, FitPredict and Centers read the centers, inertia
 * and flags that Fit stores, so Fit must be called first. The random generator fRng is created
 * once in the constructor and gives each attempt its own sub-seed. MLConfig holds one global
 * switch for the extra finite-value checks in Fit and Predict.
 */
using System;
using MLCoreABC;
using MLText;
using LinearAlgebraML;
using MLStatsML;
using PABCExtensions;
using MLUtilsABC;
using MLExceptions;

namespace MLModelsABC
{
    public class KMeans : IPredictiveClusterer, IClusterer, IUnsupervisedModel, IModel, IMatrixStep, IPipelineStep
    {
        internal int fNClusters;
        internal int fMaxIter;
        internal double fTol;
        internal int fNInit;
        internal int fRandomSeed;
        internal bool fUserProvidedSeed;
        /// <summary>
        /// Created once from the resolved seed, then advanced by every Fit call, so repeated Fit
        /// calls on the same instance draw different sub-seeds.
        /// </summary>
        internal Random fRng;
        internal bool fFitted;
        internal int fFeatureCount;
        /// <summary>
        /// A k×p matrix where row c is center c; it stays null until Fit stores the best attempt's
        /// centers.
        /// </summary>
        internal Matrix fCenters;
        /// <summary>
        /// These three values come from the same winning attempt as fCenters, not from the last
        /// attempt run.
        /// </summary>
        internal double fInertia;
        internal int fIterations;
        internal bool fHasConverged;

        // --- Конструкторы ---
        public KMeans(int nClusters, int maxIter = 300, double tol = 1e-4, int nInit = 10, int seed = -1) : base()
        {
            if (nClusters < 1)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError(
                    "Параметр k должен быть положительным: {0}.!!Parameter k must be positive: {0}.", nClusters);
            if (maxIter < 1)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError(
                    "maxIter должен быть положительным. Получено {0}.!!maxIter must be positive. Received {0}.", maxIter);
            // Written as !(tol > 0) so that NaN is rejected too, because any comparison with NaN
            // is false.
            if (!(tol > 0)) MLExceptions.MLExceptions.ArgumentOutOfRangeError(
                    "tol должен быть положительным. Получено {0}.!!tol must be positive. Received {0}.", tol);
            if (nInit < 1) MLExceptions.MLExceptions.ArgumentOutOfRangeError(
                    "Некорректное значение nInit: {0}. Должно быть не меньше 1!!Invalid nInit value: {0}. Must be at least 1", nInit);

            fNClusters = nClusters;
            fMaxIter = maxIter;
            fTol = tol;
            fNInit = nInit;
            // The helper also sets fUserProvidedSeed through the ref argument.
            fRandomSeed = MLUtilsABC.MLUtilsABC.ResolveRandomSeed(seed, ref fUserProvidedSeed);

            fRng = new System.Random(fRandomSeed);

            fFitted = false;
            fFeatureCount = 0;
            fCenters = null;
            fInertia = 0.0;
            fIterations = 0;
            fHasConverged = false;
        }

        /// <summary>
        /// Forwards to the static overload; the returned tuple holds the centers, the inertia, the
        /// iterations done and the converged flag.
        /// </summary>
        internal Tuple<Matrix, double, int, bool> RunSingle(Matrix X, Random rnd)
        {
            return RunSingle(this, X, rnd);
        }

        // --- Одна попытка: один запуск K-Means++ с последующими итерациями ---
        static Tuple<Matrix, double, int, bool> RunSingle(KMeans self, Matrix X, Random rnd)
        {
            int n = X.RowCount;
            int p = X.ColCount;
            int k = self.fNClusters;
            // === Инициализация K-Means++ ===
            Matrix curCenters = new Matrix(k, p);

            // Первый центр - случайная точка
            int firstIdx = rnd.Next(n);
            // k-means++ starts from one uniformly chosen row, copied into the first row of the
            // centers.
            for (int j = 0; j < p; j++) curCenters[0, j] = X[firstIdx, j];

            // Each entry holds the squared distance from row i to its nearest center chosen so
            // far; it starts at MaxValue so the first comparison always replaces it.
            double[] minDist2 = new double[n];
            for (int i = 0; i < n; i++) minDist2[i] = double.MaxValue;


            // When k is 1 this loop is skipped and the single center is just the random row.
            for (int c = 1; c < k; c++)
            {
                // Обновляем минимальные расстояния относительно последнего добавленного центра
                for (int i = 0; i < n; i++)
                {
                    double d2 = 0.0;
                    for (int j = 0; j < p; j++)
                    {
                        double diff = X[i, j] - curCenters[c - 1, j];
                        d2 += diff * diff;
                    }
                    // Only the center added last is compared, because all earlier centers are
                    // already folded into minDist2; this keeps seeding at n·p work per new center.
                    if (d2 < minDist2[i]) minDist2[i] = d2;
                }

                // Подсчет суммы квадратов дистанций
                double total = 0.0;
                for (int i = 0; i < n; i++) total += minDist2[i];

                // The total is zero only when every row coincides with some chosen center; a
                // weighted draw is then impossible, so a row is picked uniformly, which can repeat
                // an existing center.
                if (total == 0.0)
                {// Все оставшиеся точки совпадают с центрами
                    int idx = rnd.Next(n);
                    for (int j = 0; j < p; j++) curCenters[c, j] = X[idx, j];
                    continue;
                }//if (total == 0.0)

                // Взвешенный выбор центра
                double rand = rnd.NextDouble() * total;
                double accum = 0.0;
                // Fallback for the case where rounding leaves accum just below rand after the last
                // row.
                int chosen = n - 1;
                for (int i = 0; i < n; i++)
                {
                    accum += minDist2[i];
                    if (accum >= rand) 
                    { 
                        chosen = i;
                        break;
                    }
                }
                for (int j = 0; j < p; j++) curCenters[c, j] = X[chosen, j];

            }//for (int c = 1; c < k; c++)

            // === Итерации Lloyd ===
            double curInertia = 0.0;
            double maxShift = 0.0;
            bool converged = false;
            int iterDone = 0;
            for (int iter = 1; iter <= self.fMaxIter; iter++)
            {
                // iterDone records how many iterations actually ran, whether the loop breaks early
                // or reaches fMaxIter.
                iterDone = iter;
                // Шаг 1: назначить точки
                int[] counts = new int[k];
                // Per-cluster coordinate sums and counts are rebuilt from zero in every iteration.
                Matrix sum = new Matrix(k, p);
                curInertia = 0.0;

                for (int i = 0; i < n; i++)
                {
                    // Поиск ближайшего центра
                    int best = 0;
                    double bestDist2 = double.MaxValue;
                    for (int c = 0; c < k; c++)
                    {
                        double d2 = 0.0;
                        for (int j = 0; j < p; j++)
                        {
                            double xij = X[i, j];
                            // Rows and centers are checked for NaN and Infinity on every distance
                            // computation, whatever MLConfig says.
                            if (double.IsNaN(xij) || double.IsInfinity(xij))
                                MLExceptions.MLExceptions.ArgumentError(
                                    "Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}",
                                    'X', i);
                            double newX = curCenters[c, j];
                            if (double.IsNaN(newX) || double.IsInfinity(newX))
                                MLExceptions.MLExceptions.ArgumentError(
                                    "Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}",
                                    "Centers", c);
                            double diff = xij - newX;
                            d2 += diff * diff;
                        }
                        // The strict < gives ties to the lowest center index.
                        if (d2 < bestDist2) 
                        { 
                          bestDist2 = d2; 
                          best = c; 
                        }
                    } // for (int c = 0; c < k; c++)
                    // This running inertia is measured against the centers before this iteration's
                    // update.
                    curInertia += bestDist2;

                    // Суммы координат кластеров
                    counts[best]++;
                    for (int j = 0; j < p; j++) sum[best, j] += X[i, j];
                }//for (int i = 0; i < n; i++)

                // Шаг 2: вычислить новые центры
                maxShift = 0.0;
                bool hasEmpty = false;

                for (int c = 0; c < k; c++)
                {
                    // A cluster with no rows is moved to a random row instead of being given a
                    // mean, because the mean would divide by zero.
                    if (counts[c] == 0)
                    {
                        // Пустой кластер - перекинуть в случайную точку
                        hasEmpty = true;
                        int rndIdx = rnd.Next(n);
                        for (int j = 0; j < p; j++) curCenters[c, j] = X[rndIdx, j];
                        continue;
                    }

                    for (int j = 0; j < p; j++)
                    {
                        double newX = sum[c, j] / counts[c];
                        // Shift is the largest absolute change of a single coordinate. Example: a
                        // center moving from (0, 0) to (0.3, -0.5) gives a shift of 0.5.
                        double shift = PABCSystem.PABCSystem.Abs(newX - curCenters[c, j]);
                        if (shift > maxShift) maxShift = shift;
                        curCenters[c, j] = newX;
                    }
                } // for (int c = 0; c < k; c++)

                // Forcing infinity keeps an iteration that reseeded an empty cluster from counting
                // as converged.
                if (hasEmpty) maxShift = double.PositiveInfinity;

                // Проверка сходимости
                if (maxShift < self.fTol)
                {
                    converged = true;
                    break;
                }
            }//for (int iter = 1; iter <= self.fMaxIter; iter++)

            // === Подсчет инерции ===
             curInertia = ComputeInertia(self, X, curCenters);

            // The inertia in this tuple comes from ComputeInertia on the final centers, not from
            // the loop's running sum, which lags one center update behind.
            var result = Tuple.Create(curCenters, curInertia, iterDone, converged);
            return result;
        }//RunSingle

        // --- Сумма квадратов расстояний до ближайших центров ---
        static double ComputeInertia(KMeans self, Matrix X, Matrix curCenters)
        {
            // Sums each row's smallest squared distance to the k centers. It does no finite-value
            // checks of its own.
            int n = X.RowCount;
            int p = X.ColCount;
            int k = self.fNClusters;
            double total = 0.0;
            for (int i = 0; i < n; i++)
            {
                double bestDist2 = double.MaxValue;
                for (int c = 0; c < k; c++)
                {
                    double d2 = 0.0;
                    for (int j = 0; j < p; j++)
                    {
                        double diff = X[i, j] - curCenters[c, j];
                        d2 += diff * diff;
                    }
                    if (d2 < bestDist2) bestDist2 = d2;
                }
                total += bestDist2;
            }
            return total;
        }//ComputeInertia
        
        // --- IPredictiveClusterer.Fit ---
        public IUnsupervisedModel Fit(Matrix X)
        {
            // Проверка на nil-объекты
            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError(
                    "Аргумент {0} равен nil!!Argument {0} is null", 'X');
            
            int n = X.RowCount;
            int p = X.ColCount;

            if (n == 0)
                MLExceptions.MLExceptions.ArgumentError(
                    "Пустой набор данных для {0}!!Empty dataset for {0}", "KMeans");
            if (p == 0)
                MLExceptions.MLExceptions.ArgumentError(
                    "Пустой набор данных для {0}!!Empty dataset for {0}", "KMeans");
            // Seeding needs a row for each center, so k may not exceed the number of rows.
            if (fNClusters > n)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError(
                    "Параметр k должен быть положительным: {0}.!!Parameter k must be positive: {0}.", fNClusters);


            // This extra whole-matrix check runs only while the global MLConfig flag is true.
            if (MLConfig.ValidateFiniteInputs)
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForFit(X);

            // Stored before the attempts run; Predict rejects any matrix whose column count
            // differs from it.
            fFeatureCount = p;

            var rnd = fRng;
            // 1e308 acts as a starting "worst" inertia. The strict < below keeps the earliest
            // attempt when two attempts tie.
            double bestI = 1e308;
            Matrix bestC = null;
            int bestIt  = 0;
            bool bestConv = false;

            for (int init = 1; init <= fNInit; init++)
            {
                // Независимый генератор для каждой попытки, чтобы попытки получались независимыми и воспроизводимыми.
                int subSeed = rnd.Next(int.MaxValue);
                var subRnd = new Random(subSeed);
                var run = RunSingle(X, subRnd);
                var cur  = run.Item1;
                double curI = run.Item2;
                int curIt = run.Item3;
                bool curConv = run.Item4;
                if (curI < bestI)
                {
                    bestI    = curI;
                    bestC    = cur;
                    bestIt   = curIt;
                    bestConv = curConv;
                }
            }

            // The model's state is written only after all attempts finish.
            fCenters = bestC;
            fInertia = bestI;
            fIterations = bestIt;
            fHasConverged = bestConv;
            fFitted = true;

            // Returns the same instance so calls can be chained.
            var result = this;
            return result;
        }//Fit
        // --- IPredictiveClusterer.Predict ---
        public int[] Predict(Matrix X)
        {
            int[] Result = default(int[]);
            // Predict needs fitted centers, so an unfitted model is rejected before X is looked
            // at.
            if (!fFitted) 
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");

            // Проверка на nil-объекты
            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError(
                    "Аргумент {0} равен nil!!Argument {0} is null", 'X');
            if (MLConfig.ValidateFiniteInputs)
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(X);

            // Rows must have exactly as many columns as the training data.
            if (X.ColCount != fFeatureCount)
                MLExceptions.MLExceptions.DimensionError(
                    "Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", X.ColCount, fFeatureCount);



            int n = X.RowCount;
            int p = X.ColCount;
            int k = fNClusters;
            // One label per row; a matrix with zero rows yields an empty array.
            int L1 = n;
            Array.Resize(ref Result, L1);
            for (int i = 0; i <= n - 1; i++)
            {
                int best = 0;
                // Labels use squared Euclidean distance; ties go to the lowest center index,
                // matching RunSingle's assignment rule.
                double bestD = 1e308;
                for (int c = 0; c <= k - 1; c++)
                {
                    double d2 = 0.0;
                    for (int j = 0; j <= p - 1; j++)
                    {
                        double newX = X[i, j];
                        if (double.IsNaN(newX) || double.IsInfinity(newX))
                            MLExceptions.MLExceptions.ArgumentError(
                                "Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}",
                                'X', i);
                        double CurC = fCenters[c, j];
                        if (double.IsNaN(CurC) || double.IsInfinity(CurC))
                            MLExceptions.MLExceptions.ArgumentError(
                                "Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}",
                                "Centers", c);
                        double diff = newX - CurC;
                        d2 += diff * diff;
                    }//for (int j = 0; j <= p - 1; j++)
                    if (d2 < bestD) 
                    { 
                      bestD = d2; 
                      best = c; 
                    }
                }
                Result[i] = best;
            }//for (int i = 0; i <= n - 1; i++)
            return Result;
        }//Predict
        public int[] FitPredict(Matrix X)
        {
            // Labels come from Predict against the stored best centers, so they match what a later
            // Predict call on the same X returns.
            Fit(X);
            int[] Result = Predict(X);
            return Result;
        }//FitPredict

        // --- Свойства ---
        public int NClusters { get { return fNClusters; } }
        public int MaxIter { get { return fMaxIter; } }
        public double Tol { get { return fTol; } }
        public int NInit { get { return fNInit; } }
        public double Inertia { get { return fInertia; } }
        public int Iterations { get { return fIterations; } }
        public bool HasConverged { get { return fHasConverged; } }
        /// <summary>
        /// Returns one Vector per center row, built with GetRow in center order.
        /// </summary>
        public Vector[] Centers()
        {
            Vector[] Result = default(Vector[]);
            if (!fFitted)
                MLExceptions.MLExceptions.ArgumentError(
                    "Модель \"{0}\" не обучена. Сначала вызовите Fit()!!Model \"{0}\" is not fitted. Call Fit() first", "KMeans");
            
            int L1 = fCenters.RowCount;
            Array.Resize(ref Result, L1);
            for (int k = 0; k <= fCenters.RowCount - 1; k++)
            {
                Result[k] = fCenters.GetRow(k);
            }
            return Result;
        }// Centers

        public int FeatureCount { get { return fFeatureCount; } }
        public bool IsFitted { get { return fFitted; } }
        /// <summary>
        /// This constructor skips all validation and leaves every field at its default, including a
        /// null fRng and zero clusters.
        /// </summary>
        protected internal KMeans() : base() { }
        // --- Копирование ---
        public IModel Clone()
        {
            // Builds a new unfitted model with the same settings and the resolved seed; the fitted
            // centers and statistics are not carried over.
            var result = new KMeans(fNClusters, fMaxIter, fTol, fNInit, fRandomSeed);
            return result;
        }
        public string Name() 
        {
          var self = this;
          string result = "";
          // Uses the runtime type, so a derived class reports its own name.
          result = self.GetType().Name;
          return result;
        }//Name

    }// KMeans

  public static class MLConfig
  {
    /// <summary>
    /// A static field shared by all instances. Changing it affects the checks in every later Fit
    /// and Predict call.
    /// </summary>
    public static bool ValidateFiniteInputs = true;

  }//MLConfig

}// MLModelsABC
