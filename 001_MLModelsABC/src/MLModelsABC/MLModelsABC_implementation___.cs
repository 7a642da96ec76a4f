/*
 * Implements k-nearest-neighbour classification and regression over the rows of a Matrix, using
 * squared Euclidean distance. Fit copies the training data and sizes a shared Neighbor buffer with
 * one slot per training row. Each prediction refills that buffer for every test row, then
 * QuickSelect moves the k smallest distances to the front, so only those k slots are read. A
 * training row whose squared distance is below 1e-12 counts as an exact match and overrides the
 * normal vote or average. Fit must run before any prediction, and every prediction call overwrites
 * the model's buffers.
 */
using System;
using LinearAlgebraML;
using MLModelsABC_implementation = MLModelsABC_implementation______.MLModelsABC_implementation______;
using PABCSystem_implementation = PABCSystem_implementation______.PABCSystem_implementation______;

namespace MLModelsABC
{
    /// <summary>
    /// One slot of the distance buffer. dist holds the squared Euclidean distance from the current
    /// test row and idx the training row it came from, so QuickSelect can reorder slots without
    /// losing track of the row.
    /// </summary>
    public struct Neighbor
    {
        public double dist;
        public int idx;
    }

    public struct NeighborInfo
    {
        public int Index;
        public double Distance;
    }

    /// <summary>
    /// Holds the shared state and the selection logic for both models. Subclasses supply Fit,
    /// Predict and Clone, and must size fNeighbors to the training row count before QuickSelect
    /// runs.
    /// </summary>
    public abstract class KNNBase : MLCoreABC.IModel, MLCoreABC.IMatrixStep, MLCoreABC.IPipelineStep
    {
        /// <summary>
        /// Private copy of the training features made in Fit. Its ColCount fixes the feature count
        /// that every prediction input must match.
        /// </summary>
        protected internal Matrix fXTrain;
        protected internal int fK;
        protected internal bool fFitted;
        protected internal KNNWeighting fWeighting;
        /// <summary>
        /// Scratch buffer with one entry per training row, rewritten for every test row. Its length
        /// is the range QuickSelect works over.
        /// </summary>
        protected internal Neighbor[] fNeighbors;

        public abstract MLCoreABC.IModel Clone();

        public bool IsFitted
        {
            get { return fFitted; }
        }

        public int K
        {
            get { return fK; }
            set { fK = value; }
        }

        /// <summary>
        /// Exposes the scratch buffer itself. After a prediction it holds the last test row's
        /// distances in selection order.
        /// </summary>
        public Neighbor[] Neighbors
        {
            get { return fNeighbors; }
            set { fNeighbors = value; }
        }

        /// <summary>
        /// Rejects a k below 1 through the library's argument error. k is checked against the
        /// training row count only later, in Fit.
        /// </summary>
        public KNNBase(int k, KNNWeighting weighting = KNNWeighting.Uniform)
        {
            if (k < 1)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр k должен быть > 0!!Parameter k must be > 0", new object[0]);
            }
            fK = k;
            fWeighting = weighting;
            fFitted = false;
        }

        /// <summary>
        /// Leaves fK at 0 and fWeighting at its default value, because the k check of the public
        /// constructor does not run here.
        /// </summary>
        protected internal KNNBase()
        {
        }

        public string Name()
        {
            return this.GetType().Name;
        }

        /// <summary>
        /// Must run after the fitted check, since it reads fXTrain. A column count that differs
        /// from the training data raises a dimension error, e.g. 3 test features against 4 training
        /// features.
        /// </summary>
        protected internal void ValidatePredictInput(Matrix X)
        {
            if (X == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil", new object[0]);
            }
            // The finite-value check runs only while the global MLConfig switch is on.
            if (MLConfig.ValidateFiniteInputs)
            {
                MLModelsABC_implementation.CheckXForPredict(X);
            }
            if (X.ColCount != fXTrain.ColCount)
            {
                MLExceptions.MLExceptions.DimensionError("Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}", new object[] { X.ColCount, fXTrain.ColCount });
            }
        }

        /// <summary>
        /// Hoare partition of fNeighbors[left..right] by dist around the middle slot's value. On
        /// return, every slot in left..j has a dist no greater than the pivot and every slot in
        /// j+1..right has a dist no less. Example: dists 5,1,4,2,3 take pivot 4, become 3,1,2,4,5,
        /// and 2 is returned.
        /// </summary>
        protected internal int Partition(int left, int right)
        {
            double pivot = fNeighbors[(left + right) / 2].dist;
            int i = left;
            int j = right;

            // The scans stop at values equal to the pivot. This keeps i and j inside the range
            // without bounds checks and lets equal distances fall on either side.
            while (true)
            {
                while (fNeighbors[i].dist < pivot)
                {
                    i++;
                }
                while (fNeighbors[j].dist > pivot)
                {
                    j--;
                }

                // Once the pointers meet or cross, j is the last index of the left part, which is
                // the bound QuickSelect splits on.
                if (i >= j)
                {
                    return j;
                }

                PABCSystem.PABCSystem.Swap(ref fNeighbors[i], ref fNeighbors[j]);
                // Both pointers advance after a swap, so the loop makes progress even when both
                // swapped values equal the pivot.
                i++;
                j--;
            }
        }

        /// <summary>
        /// Narrows left..right to the side holding index k until one slot remains, so afterwards
        /// slots 0..k hold the k+1 smallest distances in no guaranteed order. Callers pass fK - 1
        /// to put the fK nearest neighbours first. Example: dists 5,1,4,2,3 with k = 1 end as
        /// 1,2,3,4,5 after three partitions, leaving 1 and 2 in front.
        /// </summary>
        protected internal void QuickSelect(int k)
        {
            int left = 0;
            int right = fNeighbors.Length - 1;

            while (left < right)
            {
                int pivotIdx = this.Partition(left, right);
                // When k is at or before pivotIdx it lies in the left part, which holds the
                // smaller distances; otherwise the search continues to the right of pivotIdx.
                if (k <= pivotIdx)
                {
                    right = pivotIdx;
                }
                else
                {
                    left = pivotIdx + 1;
                }
            }
        }

        /// <summary>
        /// Squared Euclidean distance between one training row and one test row, with no square
        /// root taken. The regressor uses it, while the classifier computes the same sum inline
        /// over row arrays. Example: (1,2) and (4,6) give 9 + 16 = 25.
        /// </summary>
        protected internal double SquaredL2(int trainRow, Matrix XTest, int testRow)
        {
            double sum = 0.0;
            var trData = fXTrain.Data;
            var tsData = XTest.Data;
            // Loops over the training column count, which ValidatePredictInput has already matched
            // to XTest.
            int colCount = fXTrain.ColCount;

            for (int p = 0; p < colCount; p++)
            {
                double diff = trData[trainRow, p] - tsData[testRow, p];
                sum += diff * diff;
            }
            return sum;
        }
    }

    /// <summary>
    /// Predicts class values by a majority or inverse-distance vote among the k nearest training
    /// rows. It also gives class probabilities from the same votes, normalised.
    /// </summary>
    public class KNNClassifier : KNNBase, MLCoreABC.IProbabilisticClassifier, MLCoreABC.IClassifierInternal
    {
        /// <summary>
        /// Encoded class index of each training row. It is used directly as an index into fVotes
        /// and fMark, so every code must lie below fClassCount.
        /// </summary>
        internal int[] fYEnc;
        internal int fClassCount;
        internal ClassifierLabelHelper fLabels;
        /// <summary>
        /// fVotes, fMark and fTouched hold one entry per class. fVotes[c] is valid for the current
        /// test row only while fMark[c] equals fEpoch. fTouched lists the classes stamped in that
        /// row in first-seen order, so voting and picking the winner visit only those classes.
        /// </summary>
        internal double[] fVotes;
        internal int[] fMark;
        internal int[] fTouched;
        /// <summary>
        /// Raised by one per test row. Each new value makes every older stamp in fMark stale
        /// without clearing the vote array.
        /// </summary>
        internal int fEpoch;

        public KNNClassifier(int k, KNNWeighting weighting = KNNWeighting.Uniform) : base(k, weighting)
        {
        }

        protected internal KNNClassifier()
        {
        }

        /// <summary>
        /// Validates the inputs, copies X, encodes the labels and sizes the buffers. It needs at
        /// least two distinct classes and a k no larger than the row count, e.g. k = 5 with 4 rows
        /// fails.
        /// </summary>
        public MLCoreABC.IClassifier Fit(Matrix X, int[] y)
        {
            int[] classValues = null;
            int[] yEncArr;

            if (X == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil", new object[0]);
            }
            if (y == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil", new object[0]);
            }
            if (X.RowCount != y.Length)
            {
                MLExceptions.MLExceptions.DimensionError("Размеры X и y не совпадают: X={0}, y={1}!!X and y size mismatch: X={0}, y={1}", new object[] { X.RowCount, y.Length });
            }
            if (X.RowCount == 0)
            {
                MLExceptions.MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty", new object[0]);
            }
            if (fK > X.RowCount)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("k превышает число обучающих объектов!!k exceeds number of training samples", new object[0]);
            }
            if (MLConfig.ValidateFiniteInputs)
            {
                MLModelsABC_implementation.CheckXForFit(X);
            }

            int n = X.RowCount;
            // Stores a clone, so later changes to the caller's X do not alter the fitted model.
            fXTrain = X.Clone();

            // EncodeLabelsInt fills classValues with the distinct labels and returns each row's
            // class index. Class values are mapped back through fLabels at prediction time.
            yEncArr = MLUtilsABC.MLUtilsABC.EncodeLabelsInt(y, ref classValues);
            fClassCount = classValues.Length;
            if (fClassCount < 2)
            {
                MLExceptions.MLExceptions.ArgumentError("Необходимо как минимум два различных класса!!At least two distinct classes are required", new object[0]);
            }

            if (fLabels == null)
            {
                fLabels = new ClassifierLabelHelper();
            }
            fLabels.SetClassValues(classValues);
            fLabels.BuildDefaultClassLabels();

            // Array.Resize keeps old contents when the model is refitted, so every entry up to n
            // is overwritten here.
            Array.Resize(ref fYEnc, n);
            for (int i = 0; i < n; i++)
            {
                fYEnc[i] = yEncArr[i];
            }

            Array.Resize(ref fNeighbors, n);
            Array.Resize(ref fVotes, fClassCount);
            Array.Resize(ref fMark, fClassCount);
            // fEpoch restarts at 0 while Resize keeps stale stamps from a previous fit, so the
            // marks are zeroed. The first test row then uses epoch 1, which no cleared mark can
            // match.
            Array.Clear(fMark, 0, fMark.Length);
            Array.Resize(ref fTouched, fClassCount);

            fEpoch = 0;
            fFitted = true;
            return this;
        }

        /// <summary>
        /// For each test row, computes the distance to every training row, then votes either among
        /// the exact matches or among the k nearest, and returns the winning class value. The
        /// fitted check comes first because ValidatePredictInput reads fXTrain.
        /// </summary>
        public int[] Predict(Matrix X)
        {
            if (!fFitted)
            {
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first", new object[0]);
            }
            if (X == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil", new object[0]);
            }
            this.ValidatePredictInput(X);

            int nTest = X.RowCount;
            int nTrain = fXTrain.RowCount;
            int nFeat = fXTrain.ColCount;
            // Rows gives per-row arrays, so the inner loop indexes training and test values as
            // [row][feature].
            double[][] xTrData = PABCSystem_implementation.Rows(fXTrain.Data);
            double[][] xTsData = PABCSystem_implementation.Rows(X.Data);
            int[] result = new int[nTest];

            for (int i = 0; i < nTest; i++)
            {
                double[] testData = xTsData[i];

                for (int trIdx = 0; trIdx < nTrain; trIdx++)
                {
                    double[] trData = xTrData[trIdx];
                    double sum = 0.0;

                    for (int p = 0; p < nFeat; p++)
                    {
                        double diff = trData[p] - testData[p];
                        sum += diff * diff;
                    }
                    fNeighbors[trIdx].dist = sum;
                    fNeighbors[trIdx].idx = trIdx;
                }

                // A new epoch per test row invalidates the previous row's votes.
                fEpoch++;
                int touchedCount = 0;
                int exactMatches = 0;

                // Every training row within squared distance 1e-12 counts as an exact match,
                // whatever k is, and each one adds one vote to its class.
                for (int trIdx = 0; trIdx < nTrain; trIdx++)
                {
                    if (fNeighbors[trIdx].dist < 1e-12)
                    {
                        int lbl = fYEnc[fNeighbors[trIdx].idx];

                        if (fMark[lbl] != fEpoch)
                        {
                            fMark[lbl] = fEpoch;
                            fVotes[lbl] = 0.0;
                            fTouched[touchedCount] = lbl;
                            touchedCount++;
                        }
                        fVotes[lbl] = fVotes[lbl] + 1;
                        exactMatches++;
                    }
                }

                // When exact matches exist, they alone decide the class and k is ignored. Because
                // the comparison is strict, ties go to the class met first among the matches.
                // Example: exact matches of classes 2, 0, 0 give class 0 with 2 votes.
                if (exactMatches > 0)
                {
                    int bestExact = fTouched[0];
                    double bestExactVal = fVotes[bestExact];

                    for (int j = 1; j < touchedCount; j++)
                    {
                        int c = fTouched[j];
                        double val = fVotes[c];
                        if (val > bestExactVal)
                        {
                            bestExactVal = val; bestExact = c;
                        }
                    }

                    result[i] = fLabels.ClassValueAt(bestExact);
                    continue;
                }

                // Reached only when there is no exact match, so touchedCount is still 0 and no
                // distance in the buffer is below 1e-12. The weights below therefore never divide
                // by a zero distance.
                this.QuickSelect(fK - 1);

                // Each of the first fK slots after QuickSelect adds one vote to its class.
                if (fWeighting == KNNWeighting.Uniform)
                {
                    for (int ki = 0; ki < fK; ki++)
                    {
                        int trainIdx = fNeighbors[ki].idx;
                        int lbl = fYEnc[trainIdx];

                        if (fMark[lbl] != fEpoch)
                        {
                            fMark[lbl] = fEpoch;
                            fVotes[lbl] = 0;
                            fTouched[touchedCount] = lbl;
                            touchedCount++;
                        }
                        fVotes[lbl] = fVotes[lbl] + 1;
                    }
                }
                else
                {
                    for (int ki = 0; ki < fK; ki++)
                    {
                        int trainIdx = fNeighbors[ki].idx;
                        int lbl = fYEnc[trainIdx];
                        double dist = fNeighbors[ki].dist;

                        if (fMark[lbl] != fEpoch)
                        {
                            fMark[lbl] = fEpoch;
                            fVotes[lbl] = 0;
                            fTouched[touchedCount] = lbl;
                            touchedCount++;
                        }
                        // The weight is the inverse of the Euclidean distance, e.g. squared
                        // distances 1, 4 and 4 give weights 1, 0.5 and 0.5.
                        double w = 1.0 / PABCSystem.PABCSystem.Sqrt(dist);
                        fVotes[lbl] = fVotes[lbl] + w;
                    }
                }

                // fTouched[0] always exists here because fK is at least 1. The highest vote wins,
                // and equal votes go to the smaller encoded class index. Example: class 1 at
                // squared distance 1 and class 0 twice at 4 tie at weight 1 each, so class 0 wins;
                // with uniform votes, class 0 wins by 2 to 1.
                int bestTouched = fTouched[0];
                double bestVal = fVotes[bestTouched];
                for (int j = 1; j < touchedCount; j++)
                {
                    int c = fTouched[j]; double val = fVotes[c];
                    if ((val > bestVal) || ((val == bestVal) && (c < bestTouched)))
                    {
                        bestVal = val;
                        bestTouched = c;
                    }
                }
                // ClassValueAt turns the encoded index back into the original class value from y.
                result[i] = fLabels.ClassValueAt(bestTouched);
            }
            return result;
        }

        /// <summary>
        /// Wraps the vector as a one-row matrix and returns the single prediction, so all of
        /// Predict's checks apply.
        /// </summary>
        public int PredictOne(Vector X)
        {
            return this.Predict(MLModelsABC_implementation.SingleRowMatrix(X))[0];
        }

        /// <summary>
        /// Predicts class values and maps each one to its label string through fLabels. The null
        /// check on fLabels runs after Predict, which has already required a fitted model.
        /// </summary>
        public string[] PredictLabels(Matrix X)
        {
            int[] classValues = this.Predict(X);

            if (fLabels == null)
            {
                MLExceptions.MLExceptions.ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set", new object[0]);
            }
            string[] result = new string[classValues.Length];

            for (int i = 0; i < classValues.Length; i++)
            {
                result[i] = fLabels.ClassLabelOfValue(classValues[i]);
            }
            return result;
        }

        /// <summary>
        /// Follows the same distance and vote steps as Predict, but spreads each test row's votes
        /// over fClassCount columns indexed by encoded class. Only the touched classes are written.
        /// A null X is caught by ValidatePredictInput.
        /// </summary>
        public Matrix PredictProba(Matrix X)
        {
            if (!fFitted)
            {
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first", new object[0]);
            }
            this.ValidatePredictInput(X);

            int nTest = X.RowCount;
            int nTrain = fXTrain.RowCount;
            int nFeat = fXTrain.ColCount;
            double[][] xTrData = PABCSystem_implementation.Rows(fXTrain.Data);
            double[][] xTsData = PABCSystem_implementation.Rows(X.Data);

            Matrix result = new Matrix(nTest, fClassCount);

            for (int i = 0; i < nTest; i++)
            {
                double[] testData = xTsData[i];
                for (int trIdx = 0; trIdx < nTrain; trIdx++)
                {
                    double[] trData = xTrData[trIdx];
                    double sum = 0.0;

                    for (int p = 0; p < nFeat; p++)
                    {
                        double diff = trData[p] - testData[p];
                        sum += diff * diff;
                    }
                    fNeighbors[trIdx].dist = sum;
                    fNeighbors[trIdx].idx = trIdx;
                }

                fEpoch++;
                int touchedCount = 0;
                int exactMatches = 0;

                for (int trIdx = 0; trIdx < nTrain; trIdx++)
                {
                    if (fNeighbors[trIdx].dist < 1e-12)
                    {
                        int lbl = fYEnc[fNeighbors[trIdx].idx];

                        if (fMark[lbl] != fEpoch)
                        {
                            fMark[lbl] = fEpoch;
                            fVotes[lbl] = 0;
                            fTouched[touchedCount] = lbl;
                            touchedCount++;
                        }
                        fVotes[lbl] = fVotes[lbl] + 1;
                        exactMatches++;
                    }
                }

                // With exact matches, each class gets its share of the matching rows, e.g. 3
                // matches of which 2 are class 1 give 2/3 and 1/3.
                if (exactMatches > 0)
                {
                    for (int c = 0; c < touchedCount; c++)
                    {
                        int cid = fTouched[c];
                        result[i, cid] = fVotes[cid] / exactMatches;
                    }
                }
                else
                {
                    this.QuickSelect(fK - 1);

                    if (fWeighting == KNNWeighting.Uniform)
                    {
                        for (int ki = 0; ki < fK; ki++)
                        {
                            int trainIdx = fNeighbors[ki].idx;
                            int lbl = fYEnc[trainIdx];
                            if (fMark[lbl] != fEpoch)
                            {
                                fMark[lbl] = fEpoch;
                                fVotes[lbl] = 0;
                                fTouched[touchedCount] = lbl;
                                touchedCount++;
                            }
                            fVotes[lbl] = fVotes[lbl] + 1;
                        }

                        for (int c = 0; c < touchedCount; c++)
                        {
                            int cid = fTouched[c];
                            // Uniform votes are divided by fK, e.g. k = 4 with 3 neighbours of
                            // class 0 gives 0.75 and 0.25.
                            result[i, cid] = fVotes[cid] / fK;
                        }
                    }
                    else
                    {
                        // Weighted votes are divided by their total, so the touched entries sum to
                        // 1, e.g. weights 1, 0.5 and 0.5 split across two classes give 0.5 each.
                        double totalWeighted = 0.0;

                        for (int ki = 0; ki < fK; ki++)
                        {
                            int trainIdx = fNeighbors[ki].idx;
                            int lbl = fYEnc[trainIdx];
                            double dist = fNeighbors[ki].dist;

                            if (fMark[lbl] != fEpoch)
                            {
                                fMark[lbl] = fEpoch;
                                fVotes[lbl] = 0;
                                fTouched[touchedCount] = lbl;
                                touchedCount++;
                            }
                            double w = 1.0 / PABCSystem.PABCSystem.Sqrt(dist);
                            fVotes[lbl] = fVotes[lbl] + w;
                            totalWeighted += w;
                        }

                        if (totalWeighted > 0)
                        {
                            for (int c = 0; c < touchedCount; c++)
                            {
                                int cid = fTouched[c];
                                result[i, cid] = fVotes[cid] / totalWeighted;
                            }
                        }
                        else
                        {
                            // If the total weight is not positive, each touched class gets the
                            // same share, e.g. 1/2 each with two touched classes.
                            double uniformProb = 1.0 / touchedCount;
                            for (int c = 0; c < touchedCount; c++)
                            {
                                int cid = fTouched[c]; result[i, cid] = uniformProb;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Single-vector form of PredictProba that returns row 0 of the one-row result.
        /// </summary>
        public Vector PredictProbaOne(Vector X)
        {
            return this.PredictProba(MLModelsABC_implementation.SingleRowMatrix(X)).GetRow(0);
        }

        /// <summary>
        /// Returns a new, unfitted classifier with the same k and weighting. Training data, encoded
        /// labels and class labels are not carried over.
        /// </summary>
        public override MLCoreABC.IModel Clone()
        {
            return new KNNClassifier(fK, fWeighting);
        }

        /// <summary>
        /// Hides the base Name with the same result, the runtime type name.
        /// </summary>
        public new string Name()
        {
            return this.GetType().Name;
        }

        /// <summary>
        /// Creates the label helper on first use, so labels can be set before Fit. Fit later passes
        /// class values to this same helper.
        /// </summary>
        public void SetClassLabels(string[] classes)
        {
            if (fLabels == null)
            {
                fLabels = new ClassifierLabelHelper();
            }
            fLabels.SetClassLabels(classes);
        }

        /// <summary>
        /// Raises an argument error when no label helper exists yet, that is, before any Fit or
        /// SetClassLabels call.
        /// </summary>
        public string[] GetClassLabels()
        {
            if (fLabels == null)
            {
                MLExceptions.MLExceptions.ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set", new object[0]);
            }
            return fLabels.GetClassLabels();
        }
    }

    /// <summary>
    /// Predicts a number per test row as the plain or inverse-distance-weighted mean of the k
    /// nearest training targets.
    /// </summary>
    public class KNNRegressor : KNNBase, MLCoreABC.IRegressor
    {
        /// <summary>
        /// Clone of the training targets, indexed by training row, which is the same index the
        /// Neighbor slots carry.
        /// </summary>
        internal Vector fYTrain;

        public KNNRegressor(int k, KNNWeighting weighting = KNNWeighting.Uniform) : base(k, weighting)
        {
        }

        protected internal KNNRegressor()
        {
        }

        /// <summary>
        /// Validates like the classifier, and also checks y for finite values when MLConfig asks
        /// for it. It then stores copies of X and y and sizes the neighbour buffer; k must not
        /// exceed the row count.
        /// </summary>
        public MLCoreABC.IRegressor Fit(Matrix X, Vector y)
        {
            if (X == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil", new object[0]);
            }
            if (y == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil", new object[0]);
            }
            if (X.RowCount != y.Length)
            {
                MLExceptions.MLExceptions.DimensionError("Размеры X и y не совпадают: X={0}, y={1}!!X and y size mismatch: X={0}, y={1}", new object[] { X.RowCount, y.Length });
            }
            if (X.RowCount == 0)
            {
                MLExceptions.MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty", new object[0]);
            }
            if (fK > X.RowCount)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("k превышает число обучающих объектов!!k exceeds number of training samples", new object[0]);
            }
            if (MLConfig.ValidateFiniteInputs)
            {
                MLModelsABC_implementation.CheckXForFit(X);
                MLModelsABC_implementation.CheckYForFit(y);
            }

            fXTrain = X.Clone();
            fYTrain = y.Clone();

            int n = fXTrain.RowCount;
            Array.Resize(ref fNeighbors, n);

            fFitted = true;
            return this;
        }

        /// <summary>
        /// For each test row, fills the distance buffer with SquaredL2 and selects the fK nearest.
        /// It returns either an exact match's target or a mean over those neighbours.
        /// </summary>
        public Vector Predict(Matrix X)
        {
            if (!fFitted)
            {
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first", new object[0]);
            }
            this.ValidatePredictInput(X);

            int nTest = X.RowCount;
            int nTrain = fXTrain.RowCount;
            Vector result = new Vector(nTest);

            for (int j = 0; j < nTest; j++)
            {
                for (int i = 0; i < nTrain; i++)
                {
                    fNeighbors[i].dist = this.SquaredL2(i, X, j);
                    fNeighbors[i].idx = i;
                }

                // After this, the fK smallest distances occupy slots 0..fK-1 in no guaranteed
                // order, so any exact match lies among them.
                this.QuickSelect(fK - 1);

                int exactMatchIdx = -1;
                // The first exact match in slot order decides the value alone. Unlike the
                // classifier, other exact matches are not combined with it.
                for (int i = 0; i < fK; i++)
                {
                    if (fNeighbors[i].dist < 1e-12)
                    {
                        exactMatchIdx = fNeighbors[i].idx;
                        break;
                    }
                }

                if (exactMatchIdx != -1)
                {
                    result[j] = fYTrain[exactMatchIdx];
                }
                else if (fWeighting == KNNWeighting.Uniform)
                {
                    // Plain mean, e.g. targets 2, 4 and 9 with k = 3 give 5.
                    double sum = 0.0;
                    for (int i = 0; i < fK; i++)
                    {
                        sum += fYTrain[fNeighbors[i].idx];
                    }
                    result[j] = sum / fK;
                }
                else
                {
                    // Inverse-distance mean: squared distances 1 and 4 with targets 10 and 20 give
                    // weights 1 and 0.5, so the result is (10 + 10) / 1.5 ≈ 13.33.
                    double weightedSum = 0.0;
                    double totalWeight = 0.0;
                    bool exactMatchFound = false;
                    double exactMatchVal = 0.0;

                    for (int i = 0; i < fK; i++)
                    {
                        int idx = fNeighbors[i].idx;
                        double dist = fNeighbors[i].dist;

                        if (dist < 1e-12)
                        {
                            exactMatchFound = true;
                            exactMatchVal = fYTrain[idx];
                            break;
                        }

                        double w = 1.0 / PABCSystem.PABCSystem.Sqrt(dist);
                        totalWeight += w;
                        weightedSum += w * fYTrain[idx];
                    }

                    if (exactMatchFound)
                    {
                        result[j] = exactMatchVal;
                    }
                    else if (totalWeight > 0)
                    {
                        result[j] = weightedSum / totalWeight;
                    }
                    else
                    {
                        // When the total weight is not positive, the result falls back to the
                        // plain mean of the fK targets.
                        double uniformSum = 0.0;
                        for (int i = 0; i < fK; i++)
                        {
                            uniformSum += fYTrain[fNeighbors[i].idx];
                        }
                        result[j] = uniformSum / fK;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// One-vector form of Predict, run through a one-row matrix.
        /// </summary>
        public double PredictOne(Vector X)
        {
            return this.Predict(MLModelsABC_implementation.SingleRowMatrix(X))[0];
        }

        /// <summary>
        /// Returns a new, unfitted regressor with the same k and weighting; the training data is
        /// not copied.
        /// </summary>
        public override MLCoreABC.IModel Clone()
        {
            return new KNNRegressor(fK, fWeighting);
        }

        /// <summary>
        /// Hides the base Name with the same runtime type name.
        /// </summary>
        public new string Name()
        {
            return this.GetType().Name;
        }
    }
}
