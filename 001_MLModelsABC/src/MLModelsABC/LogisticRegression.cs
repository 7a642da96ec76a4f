/*
 * Trains a multinomial logistic regression classifier by full-batch gradient descent on softmax
 * cross-entropy, with an optional L2 penalty on the weights. Fit validates the inputs and
 * hyperparameters and maps the original integer labels to column indices 0..K-1. It then runs up
 * to epochs passes, each summing gradients over all rows and applying one update at the end of the
 * pass. Predict and PredictProba use the learned F×K weight matrix and K intercepts, and turn a
 * column argmax or a row softmax back into original class values through the label helper.
 * Prediction and the weight accessors all require an earlier completed Fit.
 */
using System;
using System.Collections.Generic;
using LinearAlgebraML;
using MLCoreABC;
using MLExceptions;
using MLUtilsABC;
using static PABCSystem.PABCSystem;
using static MLModelsABC_implementation______.MLModelsABC_implementation______;

namespace MLModelsABC
{
    // =====================================================================
    // MLModelsABC — Логистическая регрессия
    // =====================================================================

    public class LogisticRegression : IProbabilisticClassifier, IClassifierInternal
    {
        /// <summary>
        /// Feature-by-class weights with F rows and K columns: column k scores class k, so one row
        /// of X times this matrix gives one logit per class.
        /// </summary>
        internal Matrix WeightMatrix;
        /// <summary>
        /// One bias per class, added to that class's logit; the L2 penalty below never includes it.
        /// </summary>
        internal Vector fIntercept;
        internal double fLambda;
        internal double   fLearningRate;
        internal int fEpochs;
        internal bool fFitted;

        /// <summary>
        /// K, the number of distinct labels seen in the last Fit; it bounds every per-class loop in
        /// prediction.
        /// </summary>
        internal int fClassCount;
        /// <summary>
        /// Maps an original label value to its column in WeightMatrix, the inverse of
        /// fIndexToClass.
        /// </summary>
        internal Dictionary<int, int> fClassToIndex;
        internal int[] fIndexToClass;
        /// <summary>
        /// Relative convergence tolerance; Fit checks its range only when fCheckConvergence is set.
        /// </summary>
        internal double Tolerance;
        internal bool fCheckConvergence;
        /// <summary>
        /// Absolute floor for the loss change that counts as converged, so a tiny relative
        /// threshold near zero loss still has a minimum.
        /// </summary>
        internal double fMinImprovement;
        internal ClassifierLabelHelper fLabels;

        public bool IsFitted { get { return fFitted; } }

        public Matrix Weights   { get { return GetWeights(); } }
        public Vector Intercept { get { return GetIntercept(); } }

        /// <summary>
        /// Stores hyperparameters without checking them; range checks happen in Fit, so bad values
        /// surface only when training starts.
        /// </summary>
        public LogisticRegression(double lambda = 0.0, double learningRate = 0.1, int epochs = 300,
                                   double tol = 1e-6, bool checkConvergence = true, double minImprovement = 1e-8)
        {
            fLambda = lambda;
            fLearningRate = learningRate;
            fEpochs = epochs;
            fFitted = false;
            Tolerance = tol;
            fCheckConvergence = checkConvergence;
            fMinImprovement = minImprovement;
        }

        public IClassifier Fit(Matrix X, int[] y)
        {
            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
            if (y == null)
                MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil");
            if (MLConfig.ValidateFiniteInputs)
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForFit(X);

            if (X.RowCount == 0)
                MLExceptions.MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty");

            if (X.RowCount != y.Length)
                MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}",
                    X.RowCount, y.Length);

            // Written as !(x > 0) so that a NaN learning rate is rejected too, because every
            // comparison with NaN is false.
            if (!(fLearningRate > 0))
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("learningRate должен быть > 0!!learningRate must be > 0",
                    fLearningRate);
            if (fEpochs <= 0)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("epochs должен быть положительным. Получено {0}.!!epochs must be positive. Received {0}.",
                    fEpochs);
            if (fLambda < 0)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр lambda должен быть >= 0!!Lambda parameter must be >= 0",
                    fLambda);
            if (fCheckConvergence && !(Tolerance > 0))
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("tol должен быть положительным. Получено {0}.!!tol must be positive. Received {0}.",
                    Tolerance);

            int n, F;
            int[] yCanon, yEnc;
            int[] classes = null;
            int K;

            n = X.RowCount;
            F = X.ColCount;
            yCanon = Copy(y);
            // yEnc holds, for each row, the position of its label in classes; the training loop
            // uses it directly as an index into the K logits.
            yEnc = MLUtilsABC.MLUtilsABC.EncodeLabelsInt(yCanon, ref classes);
            fClassCount = classes.Length;
            K = fClassCount;

            if (K < 2)
                MLExceptions.MLExceptions.ArgumentError("Для LogisticRegression нужно минимум 2 класса.!!LogisticRegression requires at least 2 classes.");

            fClassToIndex = new Dictionary<int, int>();
            // Resizing a null reference allocates a new K-length array; on a refit it resizes the
            // existing one to the new K.
            Array.Resize(ref fIndexToClass, K);
            for (int k = 0; k <= K - 1; k++)
            {
                fClassToIndex[classes[k]] = k;
                fIndexToClass[k] = classes[k];
            }

            // A helper created earlier, for example by SetClassLabels before training, is kept,
            // and only its class values and default labels are refreshed here.
            if (fLabels == null) fLabels = new ClassifierLabelHelper();
            fLabels.SetClassValues(fIndexToClass);
            fLabels.BuildDefaultClassLabels();

            // New weight and intercept storage is allocated on every Fit, so a refit does not
            // continue from the previous weights.
            WeightMatrix = new Matrix(F, K);
            fIntercept = new Vector(K);

            double prevLoss;
            double[][] XRows, gradW;
            double[] gradB, logits;

            // Starting from infinity means the first convergence test never passes: |inf − loss|
            // is infinite and cannot be below the threshold.
            prevLoss = double.PositiveInfinity;

            // Подготовка буферов один раз для ускорения
            XRows = PABCSystem_implementation______.PABCSystem_implementation______.Rows(X.Data);

            // Gradients are laid out per class as gradW[k][j], transposed relative to
            // WeightMatrix, so the inner feature loop writes one contiguous array.
            gradW = new double[K][];
            for (int k = 0; k <= K - 1; k++)
                gradW[k] = new double[F];

            gradB = new double[K];
            logits = new double[K];

            // Each epoch is one full-batch step: the gradients are summed over all n rows, and the
            // weights change once, after the row loop.
            for (int epoch = 1; epoch <= fEpochs; epoch++)
            {
                double[][] WCols;
                double loss;

                // Rebuilt at the start of every epoch so that the logits use the weights as
                // updated at the end of the previous epoch.
                WCols = PABCSystem_implementation______.PABCSystem_implementation______.Cols(WeightMatrix.Data);

                loss = 0.0;

                // The accumulators must be zeroed each epoch because they are summed with +=
                // across rows.
                Array.Clear(gradB, 0, K);
                for (int k = 0; k <= K - 1; k++)
                    Array.Clear(gradW[k], 0, F);

                // Проход по объектам оптимизирован
                for (int i = 0; i <= n - 1; i++)
                {
                    double[] x;
                    int yi;
                    double maxLogit, logSum, pi;

                    x = XRows[i];
                    yi = yEnc[i];

                    // Logit for class k: z_k = b_k + Σ_j x_j·W[j,k].
                    for (int k = 0; k <= K - 1; k++)
                    {
                        double[] wk;
                        double z;

                        wk = WCols[k];
                        z = fIntercept.Data[k];

                        for (int j = 0; j <= F - 1; j++)
                            z = z + x[j] * wk[j];

                        logits[k] = z;
                    }

                    // softmax + cross-entropy
                    maxLogit = logits[0];
                    for (int k = 1; k <= K - 1; k++)
                        if (logits[k] > maxLogit)
                            maxLogit = logits[k];

                    // Subtracting the maximum keeps Exp from overflowing, and the logits buffer is
                    // reused to hold probabilities. For K=3 and logits [2,1,0], the exps are [1,
                    // 0.368, 0.135], the sum is 1.503 and the probabilities are about [0.665,
                    // 0.245, 0.090].
                    logSum = 0.0;
                    for (int k = 0; k <= K - 1; k++)
                    {
                        double e;
                        e = Exp(logits[k] - maxLogit);
                        logits[k] = e;
                        logSum = logSum + e;
                    }

                    // !(logSum > 0) also catches NaN; in that case the row falls back to a uniform
                    // distribution of 1/K.
                    if (!(logSum > 0.0))
                    {
                        for (int k = 0; k <= K - 1; k++)
                            logits[k] = 1.0 / K;
                    }
                    else
                    {
                        double invSum;

                        invSum = 1.0 / logSum;
                        for (int k = 0; k <= K - 1; k++)
                            logits[k] = logits[k] * invSum;
                    }

                    pi = logits[yi];
                    // Clamping pi at 1e-300 keeps Ln finite when the true class's probability
                    // underflows to zero.
                    if (pi < 1e-300) pi = 1e-300;
                    loss = loss - Ln(pi);

                    for (int k = 0; k <= K - 1; k++)
                    {
                        double err, wg;
                        double[] gk;

                        // The cross-entropy gradient for logit k is p_k minus the one-hot target.
                        // In the example above with yi=0, err = [−0.335, 0.245, 0.090], and each
                        // err times every feature value is added into gradW[k].
                        err = logits[k] - (k == yi ? 1.0 : 0.0);
                        gradB[k] = gradB[k] + err;

                        gk = gradW[k];

                        for (int jj = 0; jj <= F - 1; jj++)
                        {
                            wg = x[jj];
                            gk[jj] = gk[jj] + wg * err;
                        }
                    }
                }

                // Mean cross-entropy over the rows, so the threshold below does not grow with the
                // dataset size.
                loss = loss / n;

                // L2 loss
                if (fLambda != 0.0)
                {
                    double reg;

                    // The penalty is 0.5·λ·ΣW² over the weights only; its gradient λ·W is added
                    // during the update below.
                    reg = 0.0;
                    for (int j = 0; j <= F - 1; j++)
                        for (int k = 0; k <= K - 1; k++)
                            reg += WeightMatrix.Data[j, k] * WeightMatrix.Data[j, k];

                    loss += 0.5 * fLambda * reg;
                }

                // A non-finite loss aborts training with an error; fFitted is not set on this
                // path.
                if (double.IsNaN(loss) || double.IsInfinity(loss))
                    MLExceptions.MLExceptions.ArgumentError("Функция потерь стала NaN или Infinity. Обучение прервано.Loss became NaN or Infinity. Training stopped.");

                if (fCheckConvergence)
                {
                    // Stops when the loss change is below max(minImprovement,
                    // tol·max(1,|prevLoss|)). With tol=1e-6 the threshold is 1e-6 for prevLoss 0.5
                    // and 2e-4 for prevLoss 200. The break comes before this epoch's update.
                    if (Abs(prevLoss - loss) < Max(fMinImprovement, Tolerance * Max(1.0, Abs(prevLoss))))
                        break;

                    prevLoss = loss;
                }

                // усреднение и обновление один раз в конце эпохи (оптимизация)
                double invN = 1.0 / n;
                // The summed gradients are divided by n, and then intercepts and weights take one
                // step of size learningRate.
                for (int k = 0; k <= K - 1; k++)
                {
                    gradB[k] = gradB[k] * invN;

                    fIntercept.Data[k] = fIntercept.Data[k] - fLearningRate * gradB[k];

                    for (int j = 0; j <= F - 1; j++)
                    {
                        double grad;

                        grad = gradW[k][j] * invN;
                        if (fLambda != 0.0)
                            grad = grad + fLambda * WeightMatrix.Data[j, k];

                        WeightMatrix.Data[j, k] = WeightMatrix.Data[j, k] - fLearningRate * grad;
                    }
                }
            }

            // Set only once the loop ends, either after all epochs or at convergence.
            fFitted = true;
            return this;
        }


        /// <summary>
        /// Skips softmax because it keeps the order of the logits. Each row picks the class with
        /// the largest logit plus intercept, and ties go to the lowest index because only a
        /// strictly larger z replaces best.
        /// </summary>
        public int[] Predict(Matrix X)
        {
            int[] result = null;
            int n;
            Matrix logits;

            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");

            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
            if (MLConfig.ValidateFiniteInputs)
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(X);

            // WeightMatrix.RowCount is the F from Fit, so new data must have the same number of
            // feature columns.
            if (X.ColCount != WeightMatrix.RowCount)
                MLExceptions.MLExceptions.DimensionError("Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}",
                    X.ColCount, WeightMatrix.RowCount);

            // argmax softmax == argmax logits по строкам (softmax монотонен)
            n = X.RowCount;
            logits = X * WeightMatrix;

            Array.Resize(ref result, n);
            for (int i = 0; i <= n - 1; i++)
            {
                int bestK;
                double best;

                bestK = 0;
                best = logits[i, 0] + fIntercept[0];
                for (int k = 1; k < fClassCount; k++)
                {
                    double z;

                    z = logits[i, k] + fIntercept[k];
                    if (z > best)
                    {
                        best = z;
                        bestK = k;
                    }
                }

                // The column index is mapped back to the original class value through the helper
                // filled in Fit.
                result[i] = fLabels.ClassValueAt(bestK);
            }

            return result;
        }

        public int PredictOne(Vector X)
        {
            int result;

            // Wraps the vector as a one-row matrix, so it gets the same checks and argmax as
            // Predict.
            result = Predict(SingleRowMatrix(X))[0];

            return result;
        }

        /// <summary>
        /// Returns an n×K matrix whose row i is the softmax of row i's logits plus intercepts;
        /// column k belongs to the k-th class value from Fit.
        /// </summary>
        public Matrix PredictProba(Matrix X)
        {
            Matrix result;
            int n;
            Matrix logits;

            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
            if (MLConfig.ValidateFiniteInputs)
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(X);

            if (X.ColCount != WeightMatrix.RowCount)
                MLExceptions.MLExceptions.DimensionError("Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}",
                    X.ColCount, WeightMatrix.RowCount);

            n = X.RowCount;
            logits = X * WeightMatrix;

            for (int i = 0; i <= n - 1; i++)
                for (int k = 0; k <= fClassCount - 1; k++)
                    logits[i, k] = logits[i, k] + fIntercept[k];

            for (int i = 0; i <= n - 1; i++)
            {
                double maxRow;
                double rowSum;

                // The max is taken after the intercepts are added, so for finite logits the
                // largest shifted exponent is exactly 1 and rowSum is at least 1.
                maxRow = logits.RowMax(i);
                rowSum = 0.0;
                for (int k = 0; k <= fClassCount - 1; k++)
                {
                    logits[i, k] = Exp(logits[i, k] - maxRow);
                    rowSum = rowSum + logits[i, k];
                }
                for (int k = 0; k <= fClassCount - 1; k++)
                    logits[i, k] = logits[i, k] / rowSum;
            }

            result = logits;

            return result;
        }

        public Vector PredictProbaOne(Vector X)
        {
            Vector result;

            result = PredictProba(SingleRowMatrix(X)).GetRow(0);

            return result;
        }

        public string[] PredictLabels(Matrix X)
        {
            string[] result = null;
            int[] preds;

            // Each predicted class value is turned into its label string by the helper.
            preds = Predict(X);
            if (fLabels == null)
                MLExceptions.MLExceptions.ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set");

            Array.Resize(ref result, preds.Length);
            for (int i = 0; i <= preds.Length - 1; i++)
                result[i] = fLabels.ClassLabelOfValue(preds[i]);
            return result;
        }

        public override string ToString()
        {
            string result;
            result = "";

            result = "LogisticRegression(lambda=" + fLambda + ", lr=" + fLearningRate + ", epochs=" + fEpochs + ")";
            return result;
        }

        public string Name()
        {
            string result;
            result = "";

            result = GetType().Name;
            return result;
        }

        /// <summary>
        /// Can be called before Fit; the helper is created lazily here, and Fit then keeps it.
        /// </summary>
        public void SetClassLabels(string[] classes)
        {
            if (fLabels == null)
                fLabels = new ClassifierLabelHelper();
            fLabels.SetClassLabels(classes);
        }

        public string[] GetClassLabels()
        {
            string[] result;

            if (fLabels == null)
                MLExceptions.MLExceptions.ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set");
            result = fLabels.GetClassLabels();

            return result;
        }

        public IModel Clone()
        {
            IModel result;

            // Produces an unfitted model with the same hyperparameters; weights, class mapping and
            // labels are not carried over.
            result = new LogisticRegression(fLambda, fLearningRate, fEpochs, Tolerance, fCheckConvergence, fMinImprovement);

            return result;
        }

        internal Matrix GetWeights()
        {
            Matrix result;

            // Because of this guard, the Weights property throws NotFittedError until Fit has
            // completed; GetIntercept does the same for Intercept.
            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            result = WeightMatrix;

            return result;
        }

        internal Vector GetIntercept()
        {
            Vector result;

            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            result = fIntercept;

            return result;
        }
    }
}
