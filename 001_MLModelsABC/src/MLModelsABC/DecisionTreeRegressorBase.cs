using System;
using LinearAlgebraML;
using MLCoreABC;
using MLExceptions;

namespace MLModelsABC
{
    /// <summary>
    /// Base class for decision tree regressors. <para />
    /// Базовый класс для регрессоров дерева решений. <para />
    /// </summary>
    public abstract class DecisionTreeRegressorBase : ITreeModel, IModel, IMatrixStep, IPipelineStep
    {
        protected internal DecisionTreeNode fRoot;
        protected internal int fMaxDepth;
        protected internal int fMinSamplesSplit;
        protected internal int fMinSamplesLeaf;
        protected internal bool fFitted;
        protected internal ISplitCriterion fCriterion;
        protected internal Vector fFeatureImportances;
        protected internal int fRandomSeed;
        protected internal int fMaxFeatures;
        protected internal int[] fRowIndices;
        protected internal Random fRng;
        protected internal bool fUserProvidedSeed;

        public void InitializeRegressorDefaults()
        {
            fMaxFeatures = 0;
        }

        public bool IsFitted
        {
            get
            {
                return fFitted;
            }
        }

        protected internal virtual bool IsPure(Vector y, int[] indices) => fCriterion.Impurity(y, indices) < 1e-12;

        /// <summary>
        /// Computes the value predicted by a leaf for the given subset.
        /// </summary>
        protected internal abstract double LeafValue(Vector y, int[] indices);

        public DecisionTreeRegressorBase(int maxDepth, int minSamplesSplit, int minSamplesLeaf, ISplitCriterion criterion, int seed)
        {
            InitializeRegressorDefaults();
            // Argument validation
            if (maxDepth < -1 || maxDepth == 0)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("maxDepth должен быть > 0!!maxDepth must be > 0", maxDepth);
            }

            if (maxDepth > 1000)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("maxDepth слишком велик {0}. Возможен переполнение стека!!maxDepth is too large {0}. It may cause stack overflow", maxDepth);
            }

            if (minSamplesSplit < 2)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("minSamplesSplit должно быть >= 2 ({0}).!!minSamplesSplit must be >= 2 ({0}).", minSamplesSplit);
            }

            if (minSamplesLeaf < 1)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("minSamplesLeaf должно быть >= 1 ({0}).!!minSamplesLeaf must be >= 1 ({0}).", minSamplesLeaf);
            }

            if (minSamplesSplit < 2 * minSamplesLeaf)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("minSamplesSplit ({1}) должен быть >= 2 * minSamplesLeaf ({0}).!!minSamplesSplit ({1}) must be >= 2 * minSamplesLeaf ({0}).", minSamplesLeaf, minSamplesSplit);
            }

            fMaxDepth = maxDepth;
            fMinSamplesSplit = minSamplesSplit;
            fMinSamplesLeaf = minSamplesLeaf;
            fCriterion = criterion;
            fRandomSeed = MLUtilsABC.MLUtilsABC.ResolveRandomSeed(seed, ref fUserProvidedSeed);
            fRng = new Random(fRandomSeed);
        }

        protected internal DecisionTreeRegressorBase()
        {
            InitializeRegressorDefaults();
        }

        /// <summary>
        /// Return feature importances as gain-based sensitivity normalized to sum to 1.
        /// </summary>
        public Vector FeatureImportances()
        {
            var __Result__ = default(Vector);
            if (!fFitted)
            {
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }

            if (fFeatureImportances == null)
            {
                __Result__ = new Vector(0);
            }
            else
            {
                __Result__ = fFeatureImportances.Clone();
            }

            return __Result__;

        }

        /// <summary>
        /// Returns the name of the model.<para />
        /// Возвращает название модели.<para />
        /// </summary>
        public string Name()
        {
            var __Result__ = "";
            __Result__ = this.GetType().Name;
            return __Result__;

        }

        /// <summary>
        /// Create a leaf node with a single value.
        /// </summary>
        protected internal DecisionTreeNode LeafNode(double value)
        {
            var __Result__ = default(DecisionTreeNode);
            __Result__ = new DecisionTreeNode { IsLeaf = true, LeafValue = value };
            return __Result__;

        }

        /// <summary>
        /// Set the training row indices from a subset (e.g., used internally for some Fit).
        /// </summary>
        protected internal void SetRowIndices(int[] rows)
        {
            if (PABCSystem.PABCSystem.Length(rows) == 0)
            {
                MLExceptions.MLExceptions.ArgumentError("Row subset cannot be empty!!Row subset cannot be empty");
            }

            fRowIndices = PABCSystem.PABCSystem.Copy(rows);
        }

        /// <summary>
        /// Обучает модель регрессии на обучающих данных. <para />
        /// Trains the regression model on training data.
        /// </summary>
        public abstract IRegressor Fit(Matrix X, Vector y);

        /// <summary>
        /// Выполняет прогноз для выборки. <para />
        /// Performs prediction for the samples.
        /// </summary>
        /// <param name="X">2D-выборка входных данных для построения прогнозов. <para />2D input data sample for making predictions.</param>
        /// <returns>Предсказанные значения модели. <para />The predicted model values.</returns>
        public abstract Vector Predict(Matrix X);

        /// <summary>
        /// Clone decision tree regressor.
        /// </summary>
        public abstract IModel Clone();
    }

}
