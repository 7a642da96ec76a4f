/*
 * Standardizes each column as (x − mean) / std. Fit stores the column means and standard
 * deviations from ColumnMeans and ColumnStd, together with the column count. Transform applies
 * them to any matrix with the same number of columns, so Fit must come before Transform.
 * FitTransform does both on the same data.
 */
namespace MLModelsABC
{
    using LinearAlgebraML;
    using MLCoreABC;
    using MLExceptions;

    /// <summary>
    /// Трансформер стандартизации признаков X ← (X − μ) / σ.
    /// μ и σ сохраняются в параметрах после Fit.
    /// </summary>
    public class StandardScaler : IUnsupervisedTransformer
    {
        // Параметры модели
        internal Vector fMean;
        internal Vector std;
        internal int fFeatureCount;
        internal bool fFitted;

        #region Конструкторы

        public StandardScaler() { }

        #endregion

        #region Свойства для схем сборки

        /// <summary>Средние μ по признакам. Доступно после Fit.</summary>
        public Vector Mean => fMean;

        /// <summary>Стандартные отклонения σ по признакам.</summary>
        public Vector Std => std;

        /// <inheritdoc/>
        public bool IsFitted => fFitted;

        #endregion

        #region Интерфейс IUnsupervisedTransformer

        /// <inheritdoc/>
        public IUnsupervisedTransformer Fit(Matrix X)
        {
            if (X == null)
            {
                MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
            }
            if (X.RowCount == 0)
            {
                MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty");
            }

            // The column count is kept so Transform can refuse matrices of a different width.
            fFeatureCount = X.ColCount;
            fMean = X.ColumnMeans();
            std = X.ColumnStd();
            fFitted = true;
            return this;
        }

        /// <inheritdoc/>
        public Matrix Transform(Matrix X)
        {
            if (!fFitted)
            {
                MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }
            if (X == null)
            {
                MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
            }
            if (X.ColCount != fFeatureCount)
            {
                MLExceptions.DimensionError("Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}", X.ColCount, fFeatureCount);
            }

            int m = X.RowCount;
            int p = X.ColCount;
            // Results go into a new matrix, and X itself is not written to.
            Matrix XT = new Matrix(m, p);

            for (int i = 0; i < m; ++i)
            {
                for (int j = 0; j < p; ++j)
                {
                    // Columns whose std is below 1e-12 in absolute value count as constant and map
                    // to 0, which avoids dividing by near zero. Example: mean 2 and std 1.5 turn 5
                    // into 2, while every value in a column with std 0 becomes 0.
                    if (PABCSystem.PABCSystem.Abs(std[j]) < 1e-12)
                    {
                        XT[i, j] = 0;
                        continue;
                    }
                    XT[i, j] = (X[i, j] - fMean[j]) / std[j];
                }
            }
            return XT;
        }

        /// <inheritdoc/>
        public Matrix FitTransform(Matrix X)
        {
            Fit(X);
            // Transform runs on the same X right after Fit, so the column counts always match.
            Matrix XT = Transform(X);
            return XT;
        }

        #endregion

        #region Дополнительные методы

        public override string ToString()
        {
            string name = "";
            name = "StandardScaler";
            return name;
        }

        /// <inheritdoc/>
        public ITransformer Clone()
        {
            // Returns a fresh unfitted scaler; the learned mean and std are not carried over.
            ITransformer clone = new StandardScaler();
            return clone;
        }

        #endregion
    }
}
