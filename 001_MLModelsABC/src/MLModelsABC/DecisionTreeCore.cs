/*
 * Builds and queries a binary CART classification tree over a matrix of samples and a vector of
 * class indices held as doubles. Fit sizes the class count from the largest label, seeds an index
 * array with all rows and hands it to the recursive BuildNode, which asks FindBestSplitCore for
 * the threshold with the lowest weighted child impurity and partitions the indices until a
 * stopping rule makes a majority-class leaf. While building, each split adds its impurity drop to
 * fFeatureImportances, which Fit then scales to sum to 1. Predict, PredictOne and PredictRow walk
 * from fRoot, going left when a value is <= the node threshold, so Fit must run first.
 */
using System;
using System.Collections.Generic;
using LinearAlgebraML;
using MLExceptions;

namespace MLModelsABC
{
    /// <summary>
    /// Базовый класс для "холостых" решающих деревьев. <para />
    /// Base class for "dumb" decision trees. <para />
    /// </summary>
    public class DecisionTreeCore
    {
        internal int fMaxDepth;
        internal int fMinSamplesSplit;
        internal int fMinSamplesLeaf;
        internal ISplitCriterion fCriterion;
        internal int fMaxFeatures;
        /// <summary>
        /// Number of classes; it sizes every count array, and Fit overwrites the constructor value
        /// with the largest label plus one.
        /// </summary>
        internal int fClassCount;
        internal int fRandomSeed;
        internal bool fUserProvidedSeed;
        internal Random fRng;
        /// <summary>
        /// Raw impurity reductions per feature column, collected during BuildNode and normalized at
        /// the end of Fit.
        /// </summary>
        internal Vector fFeatureImportances;
        /// <summary>
        /// Root of the built tree; it stays null until Fit, and GetFeatureImportances checks it to
        /// detect an unfitted core.
        /// </summary>
        internal DecisionTreeNode fRoot;

        public void InitializeDefaults()
        {
        }

        public DecisionTreeCore(int maxDepth,
                                int minSamplesSplit,
                                int minSamplesLeaf,
                                ISplitCriterion criterion,
                                int classCount,
                                int maxFeatures,
                                int seed = -1)
        {
            InitializeDefaults();
            fMaxDepth = maxDepth;
            fMinSamplesSplit = minSamplesSplit;
            fMinSamplesLeaf = minSamplesLeaf;
            fCriterion = criterion;
            fMaxFeatures = maxFeatures;
            fClassCount = classCount;
            // The resolved seed also sets fUserProvidedSeed by ref; seeding fRng with it means the
            // same resolved seed repeats the same sequence of random feature subsets across fits.
            fRandomSeed = MLUtilsABC.MLUtilsABC.ResolveRandomSeed(seed, ref fUserProvidedSeed);
            fRng = new Random(fRandomSeed);
        }

        /// <summary>
        /// Returns majority class in the provided subset of X and y.
        /// </summary>
        internal int MajorityClass(Vector y, int[] indices)
        {
            // Labels are rounded to int and used directly as array positions, so every label in
            // the subset must lie in 0..fClassCount-1.
            var counts = new int[fClassCount];
            for (var i = 0; i <= indices.Length - 1; i++)
            {
                var cls = PABCSystem.PABCSystem.Round(y[indices[i]]);
                counts[cls] += 1;
            }

            // Find index of maximum count
            var majorityCls = 0;
            // Starting from class 0 with a strict > comparison makes ties go to the lowest class
            // index: counts {2,2,1} give 0. An empty index array also yields 0, and fClassCount
            // must be at least 1 for counts[0] to exist.
            var maxCount = counts[0];
            for (var i = 1; i <= fClassCount - 1; i++)
            {
                if (counts[i] > maxCount)
                {
                    maxCount = counts[i];
                    majorityCls = i;
                }
            }

            return majorityCls;
        }

        /// <summary>
        /// Creates a leaf node with majority class.
        /// </summary>
        internal DecisionTreeNode CreateLeaf(Vector y, int[] indices) => new DecisionTreeNode { IsLeaf = true, LeafValue = this.MajorityClass(y, indices) };

        /// <summary>
        /// Key selector that returns the feature value of a (value, sampleIndex) pair, the same key
        /// FindBestSplitCore sorts on.
        /// </summary>
        public double GetSortValue( System.Tuple<double, int> a ) 
        {
            var __Result__ = default(double);
            var item = a;
            __Result__ = item.Item1;
            return __Result__;

        }

        /// <summary>
        /// Поиск лучшего разделения — записывает (bestFeature, bestThreshold) и возвращает true, или false, если благоприятное разделение не найдено.<para />
        /// Find best split — stores (bestFeature, bestThreshold) and returns true, or false if no beneficial split found.<para />
        /// </summary>
        internal bool FindBestSplitCore(Matrix X, Vector y, int[] indices, ref int bestF, ref double bestT)
        {
            var __Result__ = default(bool);
            __Result__ = false;
            int[] featureOrder = default;
            var pairs = default(Tuple<double, int>[]);
            // A single sample cannot be split into two non-empty sides, so such a subset reports
            // no split.
            if (indices.Length < 2)
            {
                return __Result__;
            }

            var parentImpurity = fCriterion.Impurity(y, indices);
            // The search starts from the parent impurity, so a split is accepted only when its
            // weighted child impurity is strictly lower; with labels {0,0,1,1} the Gini parent is
            // 0.5 and a clean 2|2 split scores 0.
            var bestGain = parentImpurity;
            var nFeatures = X.ColCount;
            // Determine feature order: either all features or a random subset
            if (fMaxFeatures > 0 && fMaxFeatures < nFeatures)
            {
                // Fisher-Yates shuffle partial for maxFeatures
                var all = new int[nFeatures];
                for (var i = 0; i <= nFeatures - 1; i++)
                {
                    all[i] = i;
                }

                // Partial Fisher-Yates shuffle: on step i, slot i is swapped with a random slot
                // from i to the end, so after maxFeatures steps the first slots hold distinct
                // random features; with 5 columns and maxFeatures 2 only two columns are scored at
                // this node.
                for (var i = 0; i <= fMaxFeatures - 1; i++)
                {
                    var j = i + fRng.Next(nFeatures - i);
                    var tmp = all[i];
                    all[i] = all[j];
                    all[j] = tmp;
                }

                var newCount = fMaxFeatures;
                System.Array.Resize(ref featureOrder, newCount);
                for (var i = 0; i <= fMaxFeatures - 1; i++)
                {
                    featureOrder[i] = all[i];
                }
            }
            else
            {
                var newCount = nFeatures;
                System.Array.Resize(ref featureOrder, newCount);
                for (var i = 0; i <= nFeatures - 1; i++)
                {
                    featureOrder[i] = i;
                }
            }

            foreach (var f in featureOrder)
            {
                {
                    // Collect (value, sampleIndex) pairs for this feature
                    var newCount2 = indices.Length;
                    // The pair buffer is reused across features and resized to the subset size, so
                    // it always has exactly one entry per sample in indices.
                    System.Array.Resize(ref pairs, newCount2);
                    for (var j = 0; j <= indices.Length - 1; j++)
                    {
                        var si = indices[j];
                        pairs[j] = Tuple.Create(X[si, f], si);
                    }

                    // Sorting by feature value lets the loop below move one sample at a time from
                    // the right side to the left and update class counts incrementally.
                    PABCSystem_implementation______.PABCSystem_implementation______.Sort(pairs, item => item.Item1);
                    // Initialize class counts
                    var leftCounts = new int[fClassCount];
                    var rightCounts = new int[fClassCount];
                    // Every sample starts on the right side; the sliding loop then moves them one
                    // by one to the left.
                    for (var j = 0; j <= indices.Length - 1; j++)
                    {
                        rightCounts[PABCSystem.PABCSystem.Round(y[pairs[j].Item2])] += 1;
                    }

                    // Slide threshold
                    var nLeft = 0;
                    // On step j, sample j-1 in sorted order has just moved left, so the left side
                    // holds the j smallest values and the candidate threshold lies between
                    // pairs[j-1] and pairs[j].
                    for (var j = 1; j <= indices.Length - 1; j++)
                    {
                        var si = pairs[j - 1].Item2;
                        var cls = PABCSystem.PABCSystem.Round(y[si]);
                        leftCounts[cls] += 1;
                        rightCounts[cls] -= 1;
                        nLeft += 1;
                        var nRight = indices.Length - nLeft;
                        // Candidates that would leave either side below minSamplesLeaf are
                        // skipped, but the counts were already updated, so later candidates remain
                        // correct.
                        if (nLeft < fMinSamplesLeaf || nRight < fMinSamplesLeaf)
                        {
                            continue;
                        }

                        // Skip if this value equals the next value (no valid threshold here)
                        if (pairs[j - 1].Item1 == pairs[j].Item1)
                        {
                            continue;
                        }

                        var impLeft = 0.0;
                        var impRight = 0.0;
                        // The impurity is computed here from the running counts instead of through
                        // fCriterion: GiniCriterion uses 1 minus the sum of squared class shares,
                        // and any other criterion type is scored with entropy using the natural
                        // log.
                        if ((ISplitCriterion)fCriterion is GiniCriterion)
                        {
                            var sumSqLeft = 0.0;
                            var sumSqRight = 0.0;
                            for (var k = 0; k <= fClassCount - 1; k++)
                            {
                                if (leftCounts[k] > 0)
                                {
                                    var p = leftCounts[k] / (double)nLeft;
                                    sumSqLeft += p * p;
                                }

                                if (rightCounts[k] > 0)
                                {
                                    var p = rightCounts[k] / (double)nRight;
                                    sumSqRight += p * p;
                                }
                            }

                            impLeft = 1.0 - sumSqLeft;
                            impRight = 1.0 - sumSqRight;
                        }
                        else
                        {
                            for (var k = 0; k <= fClassCount - 1; k++)
                            {
                                if (leftCounts[k] > 0)
                                {
                                    var p = leftCounts[k] / (double)nLeft;
                                    impLeft -= p * PABCSystem.PABCSystem.Ln(p);
                                }

                                if (rightCounts[k] > 0)
                                {
                                    var p = rightCounts[k] / (double)nRight;
                                    impRight -= p * PABCSystem.PABCSystem.Ln(p);
                                }
                            }
                        }

                        // Child impurities are weighted by side size; for 4 samples split 1|3 with
                        // impurities 0 and 0.444, the score is (1*0 + 3*0.444)/4 = 0.333.
                        var weightedImpurity = (nLeft * impLeft + nRight * impRight) / indices.Length;
                        var gain = weightedImpurity;
                        if (gain < bestGain)
                        {
                            bestGain = gain;
                            bestF = f;
                            // The threshold is the midpoint of the two neighbouring sorted values,
                            // for example values 1 and 3 give 2, so both training samples fall on
                            // their intended sides.
                            bestT = (pairs[j - 1].Item1 + pairs[j].Item1) * 0.5;
                            __Result__ = true;
                        }
                    }
                }
            }

            return __Result__;

        }

        /// <summary>
        /// Вспомогательный метод для рекурсии, строит узел строенного дерева.<para />
        /// Recursive helper method to build a tree node<para />
        /// <code>
        /// var node = BuildNode(X, y, indices, depth);
        /// </code>
        /// </summary>
        internal DecisionTreeNode BuildNode(Matrix X, Vector y, int[] indices, int depth)
        {
            var __Result__ = default(DecisionTreeNode);
            int bestF;
            double bestT;
            var intResult1 = default(int);
            var doubleResult2 = default(double);
            double impurity;
            // Check stopping criteria
            if (fMaxDepth > 0 && depth >= fMaxDepth)
            {
                return this.CreateLeaf(y, indices);
            }

            if (indices.Length < fMinSamplesSplit)
            {
                return this.CreateLeaf(y, indices);
            }

            // Compute impurity at current node
            impurity = fCriterion.Impurity(y, indices);
            // Try to find best split
            if (!this.FindBestSplitCore(X, y, indices, ref intResult1, ref doubleResult2))
            {
                return this.CreateLeaf(y, indices);
            }

            bestF = intResult1;
            bestT = doubleResult2;
            // Split data
            var leftIdx = new List<int>();
            var rightIdx = new List<int>();
            for (var i = 0; i <= indices.Length - 1; i++)
            {
                var idx = indices[i];
                // The <= comparison matches the direction used in FindBestSplitCore and in
                // prediction, so training rows are routed exactly as they were scored.
                if (X[idx, bestF] <= bestT)
                {
                    leftIdx.Add(idx);
                }
                else
                {
                    rightIdx.Add(idx);
                }
            }

            // Check minimum leaf size
            if (leftIdx.Count < fMinSamplesLeaf || rightIdx.Count < fMinSamplesLeaf)
            {
                return this.CreateLeaf(y, indices);
            }

            // Reduce array size for left and right children
            var newvar = leftIdx.ToArray();

            var newvar2 = new int[rightIdx.Count];
            for (var i = 0; i <= rightIdx.Count - 1; i++)
            {
                newvar2[i] = rightIdx[i];
            }

            var leftSub = newvar;
            var rightSub = newvar2;
            // Compute impurity of left and right children
            var impLeft = fCriterion.Impurity(y, leftSub);
            var impRight = fCriterion.Impurity(y, rightSub);
            // Compute weighted impurity after split
            var weightedImp = (leftSub.Length * impLeft + rightSub.Length * impRight) / indices.Length;
            // Accumulate feature importance (impurity reduction)
            var gain = impurity - weightedImp;
            // Only positive drops are added, so importances stay non-negative, which
            // GetFeatureImportances checks later.
            if (gain > 0)
            {
                fFeatureImportances[bestF] += gain;
            }

            // Recursively build child nodes
            var left = this.BuildNode(X, y, leftSub, depth + 1);
            var right = this.BuildNode(X, y, rightSub, depth + 1);
            __Result__ = new DecisionTreeNode { IsLeaf = false, FeatureIndex = bestF, Threshold = bestT, Left = left, Right = right };
            return __Result__;

        }

        /// <summary>
        /// Fit the decision tree classifier on training data.
        /// </summary>
        public void Fit(Matrix X, Vector y)
        {
            this.fFeatureImportances = new Vector(X.ColCount);
            // Reset feature importances
            // Determine number of classes
            fClassCount = 0;
            // The class count becomes the largest rounded label plus one; labels {0,2,1} give 3
            // even if some index in between never appears.
            for (var i = 0; i <= y.Length - 1; i++)
            {
                var cls = PABCSystem.PABCSystem.Round(y[i]);
                if (cls + 1 > fClassCount)
                {
                    fClassCount = cls + 1;
                }
            }

            // Create root indices
            var rootIdx = new int[X.RowCount];
            // The root starts with every row index in order; child nodes hold copies of the
            // subsets, never views into this array.
            for (var i = 0; i <= X.RowCount - 1; i++)
            {
                rootIdx[i] = i;
            }

            // Build tree
            fRoot = this.BuildNode(X, y, rootIdx, 0);
            // Normalize feature importances to sum to 1.0
            var sum = fFeatureImportances.Sum();
            // When no split was made the sum is zero and all importances stay 0 instead of
            // dividing by zero.
            if (sum > 0.0)
            {
                for (var i = 0; i <= fFeatureImportances.Length - 1; i++)
                {
                    fFeatureImportances[i] = fFeatureImportances[i] / sum;
                }
            }
        }

        /// <summary>
        /// Predict class for a single sample using tree traversal.
        /// Returns class index (0-based) for a single sample starting from the given node.
        /// </summary>
        public int PredictOne(Vector x, DecisionTreeNode node)
        {
            // Leaf values are stored as doubles and rounded back to the class index on the way
            // out.
            if (node.IsLeaf)
            {
                return PABCSystem.PABCSystem.Round(node.LeafValue);
            }
            else
            {
                // The feature index is read from the input vector, so it must have at least as
                // many entries as the training matrix had columns.
                if (x[node.FeatureIndex] <= node.Threshold)
                {
                    return this.PredictOne(x, node.Left);
                }
                else
                {
                    return this.PredictOne(x, node.Right);
                }
            }

        }

        /// <summary>
        /// Predict class labels for all samples in X.
        /// </summary>
        public int[] Predict(Matrix X)
        {
            // One prediction per row, in row order; an empty matrix gives an empty array.
            var predictions = default(int[]);
            var newCount = X.RowCount;
            System.Array.Resize(ref predictions, newCount);
            for (var i = 0; i <= X.RowCount - 1; i++)
            {
                predictions[i] = this.PredictOne(X.GetRow(i), fRoot);
            }

            return predictions;

        }

        /// <summary>
        /// Predict class for a specific row in X (alternative method).
        /// </summary>
        public int PredictRow(Matrix X, int row)
        {
            var __Result__ = default(int);
            // Traverse tree iteratively for a specific row
            var node = this.fRoot;
            // Iterative walk over the same routing rule as PredictOne, reading cells in place
            // instead of extracting a row vector.
            while (!node.IsLeaf)
            {
                if (X[row, node.FeatureIndex] <= node.Threshold)
                {
                    node = node.Left;
                }
                else
                {
                    node = node.Right;
                }
            }

            __Result__ = PABCSystem.PABCSystem.Round(node.LeafValue);
            return __Result__;

        }

        /// <summary>
        /// Получить важности признаков, если модель обучена.<para />
        /// Get feature importances if trained, otherwise throws NotFittedError.<para />
        /// </summary>
        internal Vector GetFeatureImportances()
        {
            var __Result__ = default(Vector);
            if (this.fRoot == null)
            {
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }

            // The stored vector is cloned so callers cannot alter the core's state; it is
            // rechecked for negative entries and rescaled, which after Fit leaves values summing
            // to 1 or all zeros.
            var vec = this.fFeatureImportances.Clone();
            var sum = 0.0;
            for (var i = 0; i <= vec.Length - 1; i++)
            {
                if (vec[i] < 0)
                {
                    MLExceptions.MLExceptions.ArgumentError("Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}", "FeatureImportances", i);
                }

                sum += vec[i];
            }

            if (sum > 0.0)
            {
                for (var i = 0; i <= vec.Length - 1; i++)
                {
                    vec[i] = vec[i] / sum;
                }
            }

            __Result__ = vec;
            return __Result__;

        }

        /// <summary>
        /// Получите важность функций, как чувствительность, нормализованную, чтобы сумма равнялась 1. <para />
        /// Gets the Feature_importances as sensitivity normalized to sum to 1
        /// </summary>
        /// <code>
        /// na := Matrix.ParseText("77,1; 83,1; 6,1; 7,1; 36,1; 38,1; 4,1; 4,1; 2,1; 2,2; 3,2; 3,2");
        /// aa  := na[All, 0|2..$];
        /// a1 := na[All, 1];
        /// dtr := new DecisionTreeRegressor();
        /// _ := dtr.Fit(aa, a1);
        /// for var i:=0 to aa.RowCount-1 do
        ///   Write($'{dtr.Predict(aa.GetRow(i))}'); Write(#9); Writeln($'{a1[i]}');
        /// </code>
        public Vector FeatureImportances
        {
            get
            {
                return this.GetFeatureImportances();
            }
        }

        /// <summary>
        /// Replacing the criterion after construction changes both the impurity used by BuildNode
        /// and the Gini-versus-entropy choice in FindBestSplitCore on the next Fit.
        /// </summary>
        public ISplitCriterion Criterion
        {
            get
            {
                return fCriterion;
            }

            set
            {
                fCriterion = value;
            }
        }

        public int MaxFeatures
        {
            get
            {
                return fMaxFeatures;
            }

            set
            {
                fMaxFeatures = value;
            }
        }

        /// <summary>
        /// A replacement generator is used for later feature-subset draws; fRandomSeed is not
        /// changed.
        /// </summary>
        public Random Rng
        {
            get
            {
                return fRng;
            }

            set
            {
                fRng = value;
            }
        }

        /// <summary>
        /// A value set here before Fit is replaced by the count Fit derives from the labels.
        /// </summary>
        public int ClassCount
        {
            get
            {
                return fClassCount;
            }

            set
            {
                fClassCount = value;
            }
        }

        public int MinSamplesLeaf
        {
            get
            {
                return fMinSamplesLeaf;
            }

            set
            {
                fMinSamplesLeaf = value;
            }
        }

        /// <summary>
        /// This constructor leaves fCriterion and fRng null, so Criterion must be set before Fit,
        /// and Rng before any fit with a feature subset.
        /// </summary>
        protected internal DecisionTreeCore()
        {
            InitializeDefaults();
        }

    }

}
