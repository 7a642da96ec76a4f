/*
 * Three DataFrame pipelines, for classification, regression and clustering. Each exposes typed
 * Fit, Predict and With methods that forward to the Core methods of its base class, and Fit
 * returns the pipeline for chaining. The classification pipeline runs its own Predict: it checks
 * input, fit state and model type before transforming df, and PredictLabels maps the predicted
 * codes to class names through fClassLabels.
 */
using System.Linq;
using DataFrameABC;
using LinearAlgebraML;
using MLCoreABC;
using static MLExceptions.MLExceptions;

namespace MLPipelineABC
{
    /// <summary>
    /// Конвейер классификации над DataFrame: предобработка, матричные шаги и классификатор
    /// </summary>
    public class ClassificationDataPipeline : SupervisedDataPipelineBase
    {
        /// <summary>
        /// Class name per code: entry k is the target text of class k, read by PredictLabels.
        /// </summary>
        internal string[] fClassLabels;

        public ClassificationDataPipeline() : base()
        {
        }

        public ClassificationDataPipeline Fit(DataFrame df)
        {
            FitCore(df);
            return this;
        }

        /// <summary>
        /// Номера классов 0..K-1 для строк df
        /// </summary>
        public int[] Predict(DataFrame df)
        {
            // Checks run in this order: a null df, then an unfitted pipeline, then a model that is
            // not a classifier. Each raises its own exception type before any transformation runs.
            if (df == null)
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "df");
            if (!fFitted)
                NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            if (!(fModel is IClassifier))
                Error("Модель не поддерживает операцию Predict!!Model does not support Predict operation");
            return ((IClassifier)fModel).Predict(GetTransformedFeatures(df));
        }

        /// <summary>
        /// Метки классов (значения целевого столбца) для строк df
        /// </summary>
        public string[] PredictLabels(DataFrame df)
        {
            // Codes index fClassLabels directly, so each must lie in 0..fClassLabels.Length-1; all
            // of Predict's checks run first.
            return Predict(df).Select(k => fClassLabels[k]).ToArray();
        }

        public ClassificationDataPipeline With(IModel model)
        {
            // The cast throws InvalidCastException unless WithModelCore returns a
            // ClassificationDataPipeline.
            return (ClassificationDataPipeline)WithModelCore(model);
        }
    }

    /// <summary>
    /// Конвейер регрессии над DataFrame
    /// </summary>
    public class RegressionDataPipeline : SupervisedDataPipelineBase
    {
        public RegressionDataPipeline() : base()
        {
        }

        public RegressionDataPipeline Fit(DataFrame df)
        {
            FitCore(df);
            return this;
        }

        public Vector Predict(DataFrame df)
        {
            // Input and fit checks and the transformation are left to PredictCore in the base
            // class.
            return PredictCore(df);
        }

        public RegressionDataPipeline With(IModel model)
        {
            return (RegressionDataPipeline)WithModelCore(model);
        }
    }

    /// <summary>
    /// Конвейер кластеризации над DataFrame
    /// </summary>
    public class ClusteringDataPipeline : UnsupervisedDataPipelineBase
    {
        public ClusteringDataPipeline() : base()
        {
        }

        public ClusteringDataPipeline Fit(DataFrame df)
        {
            FitCore(df);
            return this;
        }

        public int[] FitPredict(DataFrame df)
        {
            // Fits and assigns clusters to the same rows in one call through FitPredictCore.
            return FitPredictCore(df);
        }

        public int[] Predict(DataFrame df)
        {
            return PredictCore(df);
        }

        /// <summary>
        /// Taking IUnsupervisedModel here keeps a supervised model from being passed at compile
        /// time.
        /// </summary>
        public ClusteringDataPipeline With(IUnsupervisedModel model)
        {
            return (ClusteringDataPipeline)WithModelCore(model);
        }
    }
}
