/*
 * Provides a softmax logistic-regression classifier, the label bookkeeping it relies on, and two
 * decision-tree building blocks: a node type and a Gini impurity measure. LogisticRegression.Fit
 * encodes arbitrary integer class values into contiguous column indices and hands the
 * index-to-value table to a ClassifierLabelHelper. It then trains a feature-by-class weight matrix
 * plus per-class intercepts by full-batch gradient descent. Predict takes an argmax of the linear
 * scores and maps the winning column back through the helper, while PredictProba turns the same
 * scores into row-wise softmax probabilities. Fit must come before any prediction or weight
 * access, because each of those checks the fitted flag first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LinearAlgebraML;

namespace MLModelsABC
{
    // Хранит соответствие между внутренними индексами классов, исходными значениями и строковыми метками.
    public class ClassifierLabelHelper : MLCoreABC.IClassifierInternal
    {
        /// <summary>
        /// Position k holds the original class value for internal index k; fClassLabels is
        /// index-aligned with it, so both arrays must have the same length for a label lookup by
        /// value to work.
        /// </summary>
        internal int[] fClassValues;
        /// <summary>
        /// Cache from class value to label, rebuilt from the two arrays; it is left null whenever
        /// it cannot be derived.
        /// </summary>
        internal Dictionary<int, string> fValueToLabel;
        internal string[] fClassLabels;

        private const string LabelsUnavailableMessage =
            "Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set";
        private const string LabelIndexOutOfRangeMessage =
            "Индекс метки {0} вне диапазона [0, {1})!!Label index {0} is out of range [0, {1})";

        public ClassifierLabelHelper()
        {
        }

        /// <summary>
        /// Clears the cache first, so a missing array or a length mismatch leaves it null rather
        /// than stale; ClassLabelOfValue then falls back to a linear scan.
        /// </summary>
        internal void RebuildValueToLabel()
        {
            fValueToLabel = null;
            if (fClassValues == null || fClassLabels == null)
                return;
            if (fClassValues.Length != fClassLabels.Length)
                return;
            fValueToLabel = new Dictionary<int, string>();
            // If a value appears twice in fClassValues, the label at the later index wins in the
            // dictionary.
            for (int i = 0; i < fClassValues.Length; i++)
                fValueToLabel[fClassValues[i]] = fClassLabels[i];
        }

        public void SetClassValues(int[] values)
        {
            fClassValues = PABCSystem.PABCSystem.Copy(values);
            RebuildValueToLabel();
        }

        /// <summary>
        /// Needs fClassValues to be set already. Any labels supplied earlier are overwritten, so
        /// values {3, 7} yield the labels "3" and "7".
        /// </summary>
        public void BuildDefaultClassLabels()
        {
            Array.Resize(ref fClassLabels, fClassValues.Length);
            for (int i = 0; i < fClassValues.Length; i++)
                fClassLabels[i] = fClassValues[i].ToString();
            RebuildValueToLabel();
        }

        /// <summary>
        /// Translates an internal column index back to the original class value; indices outside
        /// [0, count) are reported through MLExceptions.
        /// </summary>
        public int ClassValueAt(int idx)
        {
            if (idx < 0 || idx >= fClassValues.Length)
                MLExceptions.MLExceptions.Error(LabelIndexOutOfRangeMessage, new object[] { idx, fClassValues.Length });
            return fClassValues[idx];
        }

        /// <summary>
        /// Maps each internal index to its class value, so with fClassValues {3, 7} the input {1,
        /// 0, 1} decodes to {7, 3, 7}; any out-of-range index is reported with that index and the
        /// class count.
        /// </summary>
        public int[] DecodePredictions(int[] predInternal)
        {
            int[] decoded = new int[predInternal.Length];
            for (int i = 0; i < predInternal.Length; i++)
            {
                int index = predInternal[i];
                if (index < 0 || index >= fClassValues.Length)
                    MLExceptions.MLExceptions.Error(LabelIndexOutOfRangeMessage, new object[] { index, fClassValues.Length });
                decoded[i] = fClassValues[index];
            }
            return decoded;
        }

        /// <summary>
        /// Lookup order: the cached dictionary, then one attempt to rebuild it, then a linear scan
        /// over the aligned arrays; a value found by none of these is reported as unavailable.
        /// </summary>
        public string ClassLabelOfValue(int value)
        {
            string label = "";
            if (fClassLabels == null)
                MLExceptions.MLExceptions.ArgumentError(LabelsUnavailableMessage, new object[0]);
            if (fValueToLabel == null)
                RebuildValueToLabel();
            if (fValueToLabel != null && fValueToLabel.TryGetValue(value, out label))
                return label;
            for (int i = 0; i < fClassValues.Length; i++)
            {
                if (fClassValues[i] == value)
                    return fClassLabels[i];
            }
            MLExceptions.MLExceptions.ArgumentError(LabelsUnavailableMessage, new object[0]);
            return label;
        }

        /// <summary>
        /// The count check runs only when both class values and the new labels are non-null.
        /// Passing null therefore clears the labels, and the rebuild leaves the cache null.
        /// </summary>
        public void SetClassLabels(string[] classes)
        {
            if (fClassValues != null && classes != null && classes.Length != fClassValues.Length)
                MLExceptions.MLExceptions.ArgumentError(
                    "Число строковых меток классов ({0}) не совпадает с числом классов ({1})!!Class label count ({0}) does not match class count ({1})",
                    new object[] { classes.Length, fClassValues.Length });
            fClassLabels = PABCSystem.PABCSystem.Copy(classes);
            RebuildValueToLabel();
        }

        /// <summary>
        /// Fails when no labels have been set, which is the state before Fit or before an explicit
        /// SetClassLabels call.
        /// </summary>
        public string[] GetClassLabels()
        {
            if (fClassLabels == null)
                MLExceptions.MLExceptions.ArgumentError(LabelsUnavailableMessage, new object[0]);
            return PABCSystem.PABCSystem.Copy(fClassLabels);
        }
    }

    // Мультиклассовая логистическая регрессия (softmax) с обучением градиентным спуском и L2-регуляризацией.
    public class LogisticRegression : MLCoreABC.IProbabilisticClassifier, MLCoreABC.IClassifier, MLCoreABC.IModel,
        MLCoreABC.IMatrixStep, MLCoreABC.IPipelineStep, MLCoreABC.IClassifierInternal
    {
        /// <summary>
        /// Strength of the L2 penalty on the weights only; intercepts are never penalised. Fit
        /// rejects negative values.
        /// </summary>
        internal double fLambda;
        internal double fLearningRate;
        internal int fEpochs;
        internal bool fFitted;
        internal double fTol;
        /// <summary>
        /// When this is false, training always runs all fEpochs epochs, and fTol and
        /// fMinImprovement are ignored.
        /// </summary>
        internal bool fCheckConvergence;
        internal double fMinImprovement;
        internal int fClassCount;
        /// <summary>
        /// Maps each original class value to its weight column index; fIndexToClass is the inverse
        /// table.
        /// </summary>
        internal Dictionary<int, int> fClassToIndex;
        internal int[] fIndexToClass;
        internal ClassifierLabelHelper fLabels;
        /// <summary>
        /// Shape is featureCount × fClassCount, so fW.Data[f, k] is the weight of feature f for
        /// class k, and X * fW gives one score column per class.
        /// </summary>
        internal Matrix fW;
        internal Vector fIntercept;

        private const string NotFittedMessage = "Метод Fit() не вызван!!Fit() must be called first";
        private const string NullXMessage = "X не может быть nil!!X cannot be nil";
        private const string FeatureMismatchMessage = "Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}";
        private const string LabelsUnavailableMessage =
            "Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set";

        public LogisticRegression(double lambda = 0d, double learningRate = 0.01, int epochs = 300, double tol = 1e-06,
            bool checkConvergence = true, double minImprovement = 1e-08)
        {
            fLambda = lambda;
            fLearningRate = learningRate;
            fEpochs = epochs;
            fFitted = false;
            fTol = tol;
            fCheckConvergence = checkConvergence;
            fMinImprovement = minImprovement;
        }

        /// <summary>
        /// Validates the inputs and hyperparameters, encodes the labels, resets the weights to a
        /// new matrix, then runs epochs. Each epoch computes the softmax loss and gradient over all
        /// rows, checks for convergence, and only then applies one gradient step.
        /// </summary>
        public MLCoreABC.IClassifier Fit(Matrix X, int[] y)
        {
            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError(NullXMessage, new object[0]);
            if (y == null)
                MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil", new object[0]);
            if (MLConfig.ValidateFiniteInputs)
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForFit(X);
            if (X.RowCount == 0)
                MLExceptions.MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty", new object[0]);
            if (X.RowCount != y.Length)
                MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}",
                    new object[] { X.RowCount, y.Length });
            if (!(fLearningRate > 0d))
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("learningRate должен быть > 0!!learningRate must be > 0",
                    new object[] { fLearningRate });
            if (!(fEpochs > 0))
                MLExceptions.MLExceptions.ArgumentOutOfRangeError(
                    "epochs должен быть положительным. Получено {0}.!!epochs must be positive. Received {0}.",
                    new object[] { fEpochs });
            if (fLambda < 0d)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр lambda должен быть >= 0!!Lambda parameter must be >= 0",
                    new object[] { fLambda });
            if (fCheckConvergence && !(fTol > 0d))
                MLExceptions.MLExceptions.ArgumentOutOfRangeError(
                    "tol должен быть положительным. Получено {0}.!!tol must be positive. Received {0}.",
                    new object[] { fTol });

            int rowCount = X.RowCount;
            int featureCount = X.ColCount;
            int[] yCopy = PABCSystem.PABCSystem.Copy(y);
            int[] classes = null;
            // encoded[i] is used directly as an index into scores, so it must lie in [0,
            // fClassCount); classes[k] is the original value for column k.
            int[] encoded = MLUtilsABC.MLUtilsABC.EncodeLabelsInt(yCopy, ref classes);
            fClassCount = classes.Length;
            if (fClassCount < 2)
                MLExceptions.MLExceptions.ArgumentError(
                    "Для LogisticRegression нужно минимум 2 класса.!!LogisticRegression requires at least 2 classes.",
                    new object[0]);

            fClassToIndex = new Dictionary<int, int>();
            Array.Resize(ref fIndexToClass, fClassCount);
            for (int k = 0; k < fClassCount; k++)
            {
                fClassToIndex[classes[k]] = k;
                fIndexToClass[k] = classes[k];
            }
            // The helper is reused if it already exists, but BuildDefaultClassLabels overwrites
            // its labels, so custom labels must be set with SetClassLabels after Fit.
            if (fLabels == null)
                fLabels = new ClassifierLabelHelper();
            fLabels.SetClassValues(fIndexToClass);
            fLabels.BuildDefaultClassLabels();

            // Every weight and intercept starts from the fresh matrix and vector, so refitting
            // does not continue from earlier training.
            fW = new Matrix(featureCount, fClassCount);
            fIntercept = new Vector(fClassCount);
            double previousLoss = double.PositiveInfinity;
            double[][] rows = PABCSystem_implementation______.PABCSystem_implementation______.Rows<double>(X.Data);
            double[][] gradW = new double[fClassCount][];
            for (int k = 0; k < fClassCount; k++)
                gradW[k] = new double[featureCount];
            double[] gradB = new double[fClassCount];
            double[] scores = new double[fClassCount];

            for (int epoch = 1; epoch <= fEpochs; epoch++)
            {
                // Rebuilt every epoch because the update step below writes into fW.Data, and the
                // score loop must see the current weights.
                double[][] weightColumns = PABCSystem_implementation______.PABCSystem_implementation______.Cols<double>(fW.Data);
                double loss = 0d;
                // The gradient accumulators are shared across epochs and must be zeroed before
                // each pass over the rows.
                Array.Clear(gradB, 0, fClassCount);
                for (int k = 0; k < fClassCount; k++)
                    Array.Clear(gradW[k], 0, featureCount);

                for (int i = 0; i < rowCount; i++)
                {
                    double[] row = rows[i];
                    int target = encoded[i];

                    // Linear score for class k is the intercept plus the dot product of the row
                    // with weight column k.
                    for (int k = 0; k < fClassCount; k++)
                    {
                        double[] w = weightColumns[k];
                        double score = fIntercept.Data[k];
                        for (int f = 0; f < featureCount; f++)
                            score += row[f] * w[f];
                        scores[k] = score;
                    }

                    // Subtracting the maximum score keeps every exponent ≤ 0, so Math.Exp cannot
                    // overflow. For example, scores (2, 1, 0) become exponentials (1, 0.368,
                    // 0.135), which sum to 1.503 and give probabilities ≈ (0.665, 0.245, 0.090).
                    double maxScore = scores[0];
                    for (int k = 1; k < fClassCount; k++)
                    {
                        if (scores[k] > maxScore)
                            maxScore = scores[k];
                    }

                    double sum = 0d;
                    for (int k = 0; k < fClassCount; k++)
                    {
                        double e = Math.Exp(scores[k] - maxScore);
                        scores[k] = e;
                        sum += e;
                    }
                    // The maximum entry contributes exp(0) = 1, so a finite sum is at least 1;
                    // this branch catches NaN scores, because NaN > 0 is false, and substitutes a
                    // uniform distribution.
                    if (!(sum > 0d))
                    {
                        double uniform = 1d / fClassCount;
                        for (int k = 0; k < fClassCount; k++)
                            scores[k] = uniform;
                    }
                    else
                    {
                        double inverseSum = 1d / sum;
                        for (int k = 0; k < fClassCount; k++)
                            scores[k] = scores[k] * inverseSum;
                    }

                    double targetProbability = scores[target];
                    // The clamp keeps Math.Log away from log(0) = −∞; the worst per-row loss
                    // becomes −ln(1e-300) ≈ 690.8.
                    if (targetProbability < 1e-300)
                        targetProbability = 1e-300;
                    loss -= Math.Log(targetProbability);

                    // The cross-entropy gradient with respect to score k is p_k minus the one-hot
                    // target. With p ≈ (0.665, 0.245, 0.090) and target 1, the diffs are (0.665,
                    // −0.755, 0.090), and each weight gradient scales these by the row's feature
                    // values.
                    for (int k = 0; k < fClassCount; k++)
                    {
                        double diff = scores[k] - (k == target ? 1d : 0d);
                        gradB[k] = gradB[k] + diff;
                        double[] g = gradW[k];
                        for (int f = 0; f < featureCount; f++)
                            g[f] = g[f] + row[f] * diff;
                    }
                }

                // The data loss is averaged over rows, but the L2 term added below is not divided
                // by rowCount, which matches the unscaled λ·w added to the averaged gradient.
                loss /= rowCount;
                if (fLambda != 0d)
                {
                    double squares = 0d;
                    for (int f = 0; f < featureCount; f++)
                        for (int k = 0; k < fClassCount; k++)
                            squares += fW.Data[f, k] * fW.Data[f, k];
                    loss += 0.5 * fLambda * squares;
                }

                // Checked before the convergence test and the update, so diverging training stops
                // without writing non-finite values into the weights.
                if (double.IsNaN(loss) || double.IsInfinity(loss))
                    MLExceptions.MLExceptions.ArgumentError(
                        "Функция потерь стала NaN или Infinity. Обучение прервано.Loss became NaN or Infinity. Training stopped.",
                        new object[0]);

                if (fCheckConvergence)
                {
                    // The threshold is relative to the previous loss: with tol 1e-6 and a previous
                    // loss of 2.0, it is max(1e-8, 2e-6) = 2e-6. On the first epoch previousLoss
                    // is +∞, so the difference is infinite and no break can occur.
                    if (Math.Abs(previousLoss - loss) < Math.Max(fMinImprovement, fTol * Math.Max(1d, Math.Abs(previousLoss))))
                        break;
                    previousLoss = loss;
                }

                // Gradients are summed over rows in the loop above and averaged here during the
                // update; each intercept moves by −learningRate times its mean gradient.
                double inverseN = 1d / rowCount;
                for (int k = 0; k < fClassCount; k++)
                {
                    gradB[k] = gradB[k] * inverseN;
                    fIntercept.Data[k] = fIntercept.Data[k] - fLearningRate * gradB[k];
                    for (int f = 0; f < featureCount; f++)
                    {
                        double g = gradW[k][f] * inverseN;
                        // Adds the derivative of 0.5·λ·w², which is λ·w, to the averaged data
                        // gradient of that weight.
                        if (fLambda != 0d)
                            g += fLambda * fW.Data[f, k];
                        fW.Data[f, k] = fW.Data[f, k] - fLearningRate * g;
                    }
                }
            }

            fFitted = true;
            return this;
        }

        /// <summary>
        /// Computes the raw scores for all rows as X * fW, adds the intercepts, and keeps the
        /// highest-scoring column per row, then returns its original class value rather than the
        /// internal index.
        /// </summary>
        public int[] Predict(Matrix X)
        {
            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError(NotFittedMessage, new object[0]);
            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError(NullXMessage, new object[0]);
            if (MLConfig.ValidateFiniteInputs)
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(X);
            // The weight matrix has one row per training feature, so the column count of X must
            // equal fW.RowCount.
            if (X.ColCount != fW.RowCount)
                MLExceptions.MLExceptions.DimensionError(FeatureMismatchMessage, new object[] { X.ColCount, fW.RowCount });

            int rowCount = X.RowCount;
            Matrix scores = X * fW;
            int[] result = new int[rowCount];
            for (int i = 0; i < rowCount; i++)
            {
                // Only a strictly greater score replaces the current best, so ties go to the
                // lowest column index, which is the first class in encoded order.
                int best = 0;
                double bestScore = scores[i, 0] + fIntercept[0];
                for (int k = 1; k < fClassCount; k++)
                {
                    double score = scores[i, k] + fIntercept[k];
                    if (score > bestScore)
                    {
                        bestScore = score;
                        best = k;
                    }
                }
                result[i] = fLabels.ClassValueAt(best);
            }
            return result;
        }

        public bool IsFitted
        {
            get { return fFitted; }
        }

        public Matrix Weights
        {
            get { return GetWeights(); }
        }

        public Vector Intercept
        {
            get { return GetIntercept(); }
        }

        /// <summary>
        /// Wraps the vector as a one-row matrix so it goes through the same checks as Predict.
        /// </summary>
        public int PredictOne(Vector X)
        {
            return Predict(MLModelsABC_implementation______.MLModelsABC_implementation______.SingleRowMatrix(X))[0];
        }

        /// <summary>
        /// Returns an n × fClassCount matrix whose rows sum to 1, built in place in the score
        /// matrix: first the intercepts are added, then each row goes through a max-shifted softmax
        /// like the one used in training.
        /// </summary>
        public Matrix PredictProba(Matrix X)
        {
            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError(NotFittedMessage, new object[0]);
            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError(NullXMessage, new object[0]);
            if (MLConfig.ValidateFiniteInputs)
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(X);
            if (X.ColCount != fW.RowCount)
                MLExceptions.MLExceptions.DimensionError(FeatureMismatchMessage, new object[] { X.ColCount, fW.RowCount });

            int rowCount = X.RowCount;
            Matrix scores = X * fW;
            for (int i = 0; i < rowCount; i++)
                for (int k = 0; k < fClassCount; k++)
                    scores[i, k] = scores[i, k] + fIntercept[k];

            // Unlike in Fit, this loop has no uniform fallback for a non-positive sum.
            for (int i = 0; i < rowCount; i++)
            {
                double maxScore = scores.RowMax(i);
                double sum = 0d;
                for (int k = 0; k < fClassCount; k++)
                {
                    scores[i, k] = Math.Exp(scores[i, k] - maxScore);
                    sum += scores[i, k];
                }
                for (int k = 0; k < fClassCount; k++)
                    scores[i, k] = scores[i, k] / sum;
            }
            return scores;
        }

        public Vector PredictProbaOne(Vector X)
        {
            return PredictProba(MLModelsABC_implementation______.MLModelsABC_implementation______.SingleRowMatrix(X)).GetRow(0);
        }

        /// <summary>
        /// Predicts class values and then maps each one to its string label through the helper,
        /// using custom labels when set, otherwise the default numeric strings built during Fit.
        /// </summary>
        public string[] PredictLabels(Matrix X)
        {
            int[] predicted = Predict(X);
            if (fLabels == null)
                MLExceptions.MLExceptions.ArgumentError(LabelsUnavailableMessage, new object[0]);
            string[] labels = new string[predicted.Length];
            for (int i = 0; i < predicted.Length; i++)
                labels[i] = fLabels.ClassLabelOfValue(predicted[i]);
            return labels;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "LogisticRegression(lambda={0}, lr={1}, epochs={2})",
                fLambda, fLearningRate, fEpochs);
        }

        public string Name()
        {
            return GetType().Name;
        }

        /// <summary>
        /// Creates the helper on demand, so labels may be set before Fit; however, Fit replaces
        /// them with defaults.
        /// </summary>
        public void SetClassLabels(string[] classes)
        {
            if (fLabels == null)
                fLabels = new ClassifierLabelHelper();
            fLabels.SetClassLabels(classes);
        }

        public string[] GetClassLabels()
        {
            if (fLabels == null)
                MLExceptions.MLExceptions.ArgumentError(LabelsUnavailableMessage, new object[0]);
            return fLabels.GetClassLabels();
        }

        /// <summary>
        /// Returns a new, unfitted model with the same hyperparameters; weights, intercepts and
        /// labels are not carried over.
        /// </summary>
        public MLCoreABC.IModel Clone()
        {
            return new LogisticRegression(fLambda, fLearningRate, fEpochs, fTol, fCheckConvergence, fMinImprovement);
        }

        /// <summary>
        /// Backs the Weights property and fails when Fit has not completed.
        /// </summary>
        internal Matrix GetWeights()
        {
            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError(NotFittedMessage, new object[0]);
            return fW;
        }

        internal Vector GetIntercept()
        {
            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError(NotFittedMessage, new object[0]);
            return fIntercept;
        }
    }

    // Узел решающего дерева: лист со значением или разбиение по признаку и порогу.
    public class DecisionTreeNode
    {
        /// <summary>
        /// When IsLeaf is set, LeafValue is the node's output; otherwise FeatureIndex, Threshold
        /// and the two children describe the split. All fields start at false, 0 or null.
        /// </summary>
        public bool IsLeaf;
        public double LeafValue;
        public int FeatureIndex;
        public double Threshold;
        public DecisionTreeNode Left;
        public DecisionTreeNode Right;

        public DecisionTreeNode()
        {
        }
    }

    // Критерий Джини для оценки неоднородности классов в узле.
    public class GiniCriterion : ISplitCriterion
    {
        internal int fClassCount;

        /// <summary>
        /// classCount fixes the size of the count array in Impurity, so every target must be a
        /// class index below it.
        /// </summary>
        public GiniCriterion(int classCount)
        {
            fClassCount = classCount;
        }

        /// <summary>
        /// Leaves fClassCount at 0, so Impurity on any non-empty index set would fail the range
        /// check until the field is assigned.
        /// </summary>
        protected internal GiniCriterion()
        {
        }

        /// <summary>
        /// Gini impurity is 1 minus the sum of squared class proportions over the selected rows.
        /// For example, counts (3, 1) out of 4 give 1 − (0.5625 + 0.0625) = 0.375, and an empty
        /// index set scores 0.
        /// </summary>
        public double Impurity(Vector y, int[] indices)
        {
            int count = indices.Length;
            if (count == 0)
                return 0d;

            int[] classCounts = new int[fClassCount];
            foreach (int index in indices)
            {
                // Targets are stored as doubles and rounded to the nearest integer class index,
                // which must fall within [0, fClassCount).
                int cls = PABCSystem.PABCSystem.Round(y[index]);
                if (cls < 0 || cls >= fClassCount)
                    MLExceptions.MLExceptions.ArgumentError(
                        "Некорректный индекс класса при вычислении loss.!!Invalid class index during loss computation.",
                        new object[0]);
                classCounts[cls] = classCounts[cls] + 1;
            }

            double sumSquares = 0d;
            for (int k = 0; k < fClassCount; k++)
            {
                if (classCounts[k] > 0)
                {
                    double p = (double)classCounts[k] / (double)count;
                    sumSquares += p * p;
                }
            }

            // Floating-point rounding can push the sum of squares slightly above 1; the clamp
            // keeps the result non-negative.
            double gini = 1d - sumSquares;
            if (gini < 0d)
                gini = 0d;
            return gini;
        }
    }
}
