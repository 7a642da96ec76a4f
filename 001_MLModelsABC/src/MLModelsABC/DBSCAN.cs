/*
 * Groups matrix rows into density-based clusters. Fit walks the rows in order, and each unvisited
 * row whose eps-neighbourhood holds at least fMinSamples rows starts a new cluster. That cluster
 * then grows breadth-first through a queue, with RegionQuery writing each neighbourhood into one
 * reused list. Rows that no cluster reaches keep label -1. Fit stores the labels, feature count
 * and cluster count on the instance, where FitPredict and Labels read them.
 */
namespace MLModelsABC
{
    using System.Collections.Generic;
    using LinearAlgebraML;
    using MLCoreABC;
    using MLExceptions;

    /// <summary>
    /// Модель кластеризации методом DBSCAN — Density-Based Spatial Clustering of Applications
    /// with Noise. Кластеры выделяются как области с высокой плотностью объектов; шум —
    /// отдельная метка -1. Не требует указания числа кластеров.
    /// </summary>
    public class DBSCAN : IClusterer
    {
        // Гиперпараметры
        internal double epsilon;
        internal int fMinSamples;

        // Обученные параметры
        internal bool fFitted;
        internal int fFeatureCount;
        /// <summary>
        /// One entry per training row: a cluster id from 0 to fClusterCount - 1, or -1 for noise.
        /// </summary>
        internal int[] fLabels;
        internal int fClusterCount;

        #region Свойства для схем сборки

        /// <inheritdoc/>
        public int[] Labels => fLabels;

        public bool IsFitted => fFitted;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Инициализирует модель DBSCAN.
        /// </summary>
        /// <param name="eps">Радиус окрестности.</param>
        /// <param name="minSamples">Минимальное число наблюдений для базового объекта.</param>
        public DBSCAN(double eps, int minSamples = 5)
        {
            // Written as !(eps > 0) so that NaN, which fails every comparison, trips the check
            // along with zero and negative values.
            if (!(eps > 0))
            {
                MLExceptions.ArgumentOutOfRangeError("eps должен быть положительным!!eps must be positive", eps);
            }
            if (minSamples < 1)
            {
                MLExceptions.ArgumentOutOfRangeError("minSamples должен быть >= 1!!minSamples must be >= 1", minSamples);
            }

            epsilon = eps;
            fMinSamples = minSamples;
            fFitted = false;
        }

        #endregion

        #region Интерфейс IUnsupervisedModel

        /// <summary>
        /// Leaves epsilon and fMinSamples at 0 and skips the constructor checks.
        /// </summary>
        protected internal DBSCAN() { }

        /// <summary>
        /// Вспомогательный метод: возвращает индексы соседей точки i, расстояние до которых ≤ eps.
        /// </summary>
        internal int RegionQuery(Matrix X, int i, List<int> neighbors)
        {
            // Compares squared distances with eps squared, so no square root is needed. A finite
            // row finds itself at distance 0, so minSamples counts the point itself. Each call
            // scans every row, O(N·P).
            int count = X.RowCount;
            int dim = X.ColCount;
            double epsSq = epsilon * epsilon;
            // The caller's list is overwritten on every call, so callers must use its contents
            // before the next query.
            neighbors.Clear();
            for (int j = 0; j < count; ++j)
            {
                double d = 0;
                for (int k = 0; k < dim; ++k)
                {
                    double diff = X[i, k] - X[j, k];
                    d += diff * diff;
                }
                if (d <= epsSq)
                {
                    neighbors.Add(j);
                }
            }
            return neighbors.Count;
        }

        public IUnsupervisedModel Fit(Matrix X)
        {
            if (X == null)
            {
                MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", 'X');
            }
            if (MLConfig.ValidateFiniteInputs)
            {
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForFit(X);
            }
            if (X.RowCount == 0)
            {
                MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty");
            }

            int N = X.RowCount;
            int P = X.ColCount;
            fFeatureCount = P;

            // Инициализация меток: -1 — шум / неклассифицирован
            int[] labels = new int[N];
            for (int i = 0; i < N; ++i)
            {
                labels[i] = -1;
            }
            bool[] visited = new bool[N];
            List<int> neighbors = new List<int>();
            Queue<int> queue = new Queue<int>();
            int clusterId = 0;

            for (int i = 0; i < N; ++i)
            {
                if (visited[i])
                {
                    continue;
                }
                visited[i] = true;
                // Example with eps = 1, minSamples = 3 and one-feature rows 0, 0.5, 1, 5: row 0
                // finds {0, 0.5, 1}, three rows, so it starts cluster 0. Row 5 finds only itself
                // and stays -1.
                int nNeighbors = RegionQuery(X, i, neighbors);
                // A row marked visited here as noise can still be labelled later as a border point
                // of a cluster that reaches it.
                if (nNeighbors < fMinSamples)
                {
                    continue; // шум
                }

                // Старт нового кластера
                labels[i] = clusterId;
                queue.Clear();
                // Indices are moved into the queue before expansion because RegionQuery reuses the
                // same list inside the loop below.
                foreach (int idx in neighbors)
                {
                    queue.Enqueue(idx);
                }

                while (queue.Count > 0)
                {
                    int idx = queue.Dequeue();
                    // An index can be queued more than once. The visited flag expands each row at
                    // most once, and only rows with enough neighbours add theirs to the queue.
                    if (!visited[idx])
                    {
                        visited[idx] = true;
                        int curNeighbors = RegionQuery(X, idx, neighbors);
                        if (curNeighbors >= fMinSamples)
                        {
                            foreach (int nIdx in neighbors)
                            {
                                queue.Enqueue(nIdx);
                            }
                        }
                    }
                    // Only rows still at -1 take this id, so a border row keeps the first cluster
                    // that reached it.
                    if (labels[idx] == -1)
                    {
                        labels[idx] = clusterId;
                    }
                }
                // Cluster ids are consecutive from 0, so the final clusterId is the number of
                // clusters found.
                clusterId += 1;
            }

            fClusterCount = clusterId;
            fLabels = labels;
            fFitted = true;
            return this;
        }

        public int[] FitPredict(Matrix X)
        {
            Fit(X);
            int[] labels = PABCSystem.PABCSystem.Copy(fLabels);
            return labels;
        }

        #endregion

        #region Дополнительные методы

        public IModel Clone()
        {
            // Builds an unfitted model with the same eps and minSamples; no labels are carried
            // over.
            IModel clone = new DBSCAN(epsilon, fMinSamples);
            return clone;
        }

        public string Name()
        {
            // Uses the runtime type name, so a derived class reports its own name.
            string name = "";
            name = this.GetType().Name;
            return name;
        }

        #endregion
    }
}
