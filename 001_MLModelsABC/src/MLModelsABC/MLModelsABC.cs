/*
 * Fits and applies a regression tree that splits on the feature threshold giving the lowest
 * weighted sum of squared errors across the two children. The file also holds the shared
 * hyperparameter checks and random helpers of a random forest base. Fit validates input and
 * builds, for each feature, a list of row indices sorted by that feature's value, or takes one
 * supplied through SetPreSortedOrders or SetBootstrapRootOrders. BuildTreeNode then recurses over
 * those lists: FindBestSplitReg scans each one once with running sums, and SplitNodeOrders
 * partitions every list into left and right while keeping each sorted, so no node re-sorts.
 * Optional per-row integer weights count a row several times in every sum, and Predict walks the
 * stored root for each row.
 */
using System;
using PABCSystem;
using LinearAlgebraML;
using MLExceptions;
using MLUtilsABC;
using MLCoreABC;
namespace MLModelsABC
{
  public class DecisionTreeRegressor : DecisionTreeRegressorBase, IRegressor, IModel, IMatrixStep, IPipelineStep
  {
    /// <summary>
    /// Shrinkage added to the leaf denominator; zero leaves plain weighted means, and negative
    /// values are rejected by the constructor, by Fit and by LeafValue.
    /// </summary>
    internal double fLeafL2;
    /// <summary>
    /// One array per feature holding row indices ordered by that feature's value; either supplied
    /// through a setter or built in Fit, and set to null when Fit finishes.
    /// </summary>
    internal int[][] fSortedOrders;
    /// <summary>
    /// When true, Fit uses fSortedOrders directly as the root node's orders instead of filtering
    /// them down to the row subset.
    /// </summary>
    internal bool fUseSortedOrdersAsRoot;
    /// <summary>
    /// Per-row integer multiplicity indexed by row number; null means every row counts once.
    /// </summary>
    internal int[] fRowWeights;
    /// <summary>
    /// Indexed by row number and sized to X.RowCount in Fit; SplitNodeOrders stamps rows with the
    /// current fVisitId, so the marks never need clearing between splits.
    /// </summary>
    internal int[] fVisitMarks;
    public void InitializeDefaults(
      )
    {
    }
    
    /// <summary>
    /// Descends from the root: a value strictly greater than the threshold goes right, while an
    /// equal value or a NaN (for which the comparison is false) goes left. Example: with threshold
    /// 1.5, the value 1.5 continues into the left subtree.
    /// </summary>
    internal double PredictOne(Matrix X, int rowIndex)
    {
      DecisionTreeNode node = this.fRoot;
      while (!(node.IsLeaf)) {
        if (!(X[rowIndex, node.FeatureIndex] > node.Threshold)) {
          node = node.Left;
        } else {
          node = node.Right;
        }
      }
      double result = node.LeafValue;
      return result;
    }
    
    public override Vector Predict(Matrix X)
    {
      int rowCount = 0;
      if (this.fFitted == false) {
        MLExceptions.MLExceptions.NotFittedError(
          "Метод Fit() не вызван!!Fit() must be called first"
          );
      }
      if (X == null) {
        MLExceptions.MLExceptions.ArgumentNullError(
          "X не может быть nil!!X cannot be nil"
          );
      }
      if (MLConfig.ValidateFiniteInputs) {
        MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(X);
      }
      // fFeatureImportances gets one entry per training column in Fit, so its length serves as the
      // expected feature count here.
      if (X.ColCount != this.fFeatureImportances.Length) {
        MLExceptions.MLExceptions.DimensionError(
          "Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}",
          X.ColCount, this.fFeatureImportances.Length
          );
      }
      rowCount = X.RowCount;
      Vector pred = new Vector(rowCount);
      int i = 0;
      int last = rowCount - 1;
      if (i <= last) {
        while (true) {
          pred[i] = this.PredictOne(X, i);
          if (i >= last) {
            break;
          }
          i += 1;
        }
      }
      return pred;
    }
    
    /// <summary>
    /// Wraps the vector as a one-row matrix, so the fitted check, the optional finite-input check
    /// and the feature-count check in Predict all apply.
    /// </summary>
    public double PredictOne(Vector X)
    {
      double result = this.Predict(
      MLModelsABC_implementation______.MLModelsABC_implementation______.SingleRowMatrix(X)
      )[0];
      return result;
    }
    
    /// <summary>
    /// Returns how many times a row counts; without weights every row counts 1, so the weighted
    /// sums below reduce to plain counts and sums.
    /// </summary>
    protected internal int SampleWeight(int rowIndex)
    {
      int result = default(int);
      if (this.fRowWeights == null) {
        return 1;
      }
      result = this.fRowWeights[rowIndex];
      return result;
    }
    
    /// <summary>
    /// Sum of the weights of the listed rows; an empty list gives 0.
    /// </summary>
    protected internal int TotalWeight(int[] indices)
    {
      int result = default(int);
      result = 0;
      int i = 0;
      int last = (indices.Length - 1);
      if (i <= last) {
        while (true) {
          result = result + this.SampleWeight(indices[i]);
          if (i >= last) {
            break;
          }
          i += 1;
        }
      }
      return result;
    }
    
    /// <summary>
    /// Divides the weighted target sum by total weight plus leafL2 rather than by total weight
    /// alone, which pulls leaves toward zero. Example: targets 2 and 4, each with weight 1, and
    /// leafL2 1 give 6 / 3 = 2 instead of 3. A node whose rows all have weight 0 returns 0.
    /// </summary>
    protected internal override double LeafValue(Vector y, int[] indices)
    {
      double result = default(double);
      int totalWeight = this.TotalWeight(indices);
      if (totalWeight == 0) {
        return 0.0d;
      }
      if (this.fLeafL2 < 0.0d) {
        MLExceptions.MLExceptions.ArgumentOutOfRangeError(
          "leafL2 должно быть >= 0 ({0}).!!leafL2 must be >= 0 ({0}).",
          this.fLeafL2
          );
      }
      double sum = 0.0d;
      foreach (int index in indices) {
        sum = sum + this.SampleWeight(index) * y[index];
      }
      double lambda = totalWeight;
      if (this.fLeafL2 > 0.0d) {
        lambda = lambda + this.fLeafL2;
      }
      double mean = sum / lambda;
      // A NaN or infinite mean is replaced by 0, so a leaf never stores one.
      if ((double.IsNaN(mean) || double.IsInfinity(mean))) {
        mean = 0.0d;
      }
      result = mean;
      return result;
    }
    
    /// <summary>
    /// True when every listed target exactly equals the first; indices must be non-empty because
    /// indices[0] is read unguarded, and weights are ignored.
    /// </summary>
    protected internal override bool IsPure(Vector y, int[] indices)
    {
      double first = y[indices[0]];
      int i = 1;
      int last = (indices.Length - 1);
      if (i <= last) {
        while (true) {
          if ((y[indices[i]] != first)) {
            return false;
          }
          if (i >= last) {
            break;
          }
          i += 1;
        }
      }
      return true;
    }
    
    /// <summary>
    /// Passes a VarianceCriterion to the base constructor; leafL2 is checked here before it is
    /// stored.
    /// </summary>
    public DecisionTreeRegressor(
      int maxDepth = 10,
      int minSamplesSplit = 2,
      int minSamplesLeaf = 1,
      double leafL2 = 0.0d,
      int seed = -1
      )
    : base(
        maxDepth,
        minSamplesSplit,
        minSamplesLeaf,
        new VarianceCriterion(),
        seed
        )
    {
      this.InitializeDefaults();
      if (leafL2 < 0.0d) {
        MLExceptions.MLExceptions.ArgumentOutOfRangeError(
          "leafL2 должно быть >= 0 ({0}).!!leafL2 must be >= 0 ({0}).",
          leafL2
          );
      }
      this.fLeafL2 = leafL2;
    }
    
    internal int fVisitId;
    /// <summary>
    /// Fills fSortedOrders with one array per column, listing the rows in indices ordered by that
    /// column's value through SortPairComparer. Rows outside indices are absent from every order,
    /// and each array has length indices.Length. The pair buffer is allocated on the first feature
    /// and reused for the rest, because its length stays rowSubsetCount.
    /// </summary>
    protected internal void BuildSortedOrders(
      Matrix X, int[] indices
      )
    {
      int colCount = X.ColCount;
      int rowSubsetCount = indices.Length;
      double[,] dataX = X.Data;
      // Every slot from 0 to colCount − 1 is overwritten below, so arrays kept by the resize from
      // an earlier call do not survive.
      System.Array.Resize<int[]>(ref this.fSortedOrders, colCount);
      int feature = 0;
      int lastFeature = (colCount - 1);
      MLModelsABC_implementation______.SortPair[] xForSortPairs = null;
      if (feature <= lastFeature) {
        while (true) {
          int rxForSortPairs = 0;
          if (xForSortPairs != null) {
            rxForSortPairs = xForSortPairs.Length;
          }
          System.Array.Resize<MLModelsABC_implementation______.SortPair>(ref xForSortPairs, rowSubsetCount);
          while (rxForSortPairs < rowSubsetCount) {
            xForSortPairs[rxForSortPairs].px();
            rxForSortPairs += 1;
          }
          int i = 0;
          int last = (rowSubsetCount - 1);
          if (i <= last) {
            while (true) {
              int index = indices[i];
              // Each pair keeps its row index next to the value, so a sorted position can be
              // mapped back to its row.
              xForSortPairs[i].Value = dataX[index, feature];
              xForSortPairs[i].Index = index;
              if (i >= last) {
                break;
              }
              i += 1;
            }
          }
          System.Array.Sort<MLModelsABC_implementation______.SortPair>(
            xForSortPairs,
            new MLModelsABC_implementation______.SortPairComparer()
          );
          this.fSortedOrders[feature] = new int[rowSubsetCount];
          int k = 0;
          int lastK = (rowSubsetCount - 1);
          if (k <= lastK) {
            while (true) {
              this.fSortedOrders[feature][k] = xForSortPairs[k].Index;
              if (k >= lastK) {
                break;
              }
              k += 1;
            }
          }
          if (feature >= lastFeature) {
            break;
          }
          feature += 1;
        }
      }
    }
    
    /// <summary>
    /// Returns through the ref parameters the weighted sum and weighted sum of squares of the
    /// targets over indices; both are reset first. Example: targets 1 and 5 with weights 2 and 1
    /// give a sum of 7 and a sum of squares of 27.
    /// </summary>
    protected internal void ComputeNodeStats(
      double[] yData,
      int[] indices,
      ref double sumAll,
      ref double sumSqAll
      )
    {
      sumAll = 0.0d;
      sumSqAll = 0.0d;
      int i = 0;
      int last = (indices.Length - 1);
      if (i <= last) {
        while (true) {
          int index = indices[i];
          int weight = this.SampleWeight(index);
          double value = yData[index];
          sumAll = sumAll + (weight * value);
          sumSqAll = sumSqAll + (weight * value) * value;
          if (i >= last) {
            break;
          }
          i += 1;
        }
      }
    }
    
    /// <summary>
    /// Returns all p feature indices when fMaxFeatures is 0 or less, or at least p. Otherwise it
    /// draws fMaxFeatures distinct features with a partial Fisher–Yates shuffle driven by fRng.
    /// Example: p 5 and fMaxFeatures 2 swap a random position from 0–4 into slot 0, then one from
    /// 1–4 into slot 1, and return those two slots.
    /// </summary>
    protected internal int[] GetFeatureSubset(int p)
    {
      int[] subset = default(int[]);
      if (( (this.fMaxFeatures <= 0) || (this.fMaxFeatures >= p))) {
        return PABCSystem.PABCSystem.Arr(PABCSystem.PABCSystem.InternalRange(0, (p - 1)));
      }
      subset = new int[this.fMaxFeatures];
      int[] tmp = new int[p];
      int i = 0;
      int last = (p - 1);
      if (i <= last) {
        while (true) {
          tmp[i] = i;
          if (i >= last) {
            break;
          }
          i += 1;
        }
      }
      int k = 0;
      int lastK = (this.fMaxFeatures - 1);
      if (k <= lastK) {
        while (true) {
          int j = k + this.fRng.Next(p - k);
          int temp = tmp[k];
          tmp[k] = tmp[j];
          tmp[j] = temp;
          subset[k] = tmp[k];
          if (k >= lastK) {
            break;
          }
          k += 1;
        }
      }
      return subset;
    }
    
    /// <summary>
    /// Scans each candidate feature's sorted order once, growing the left side row by row and
    /// deriving the right side from the node totals. A split scores (left SSE + right SSE) / total
    /// weight, where SSE = sum of squares − sum² / weight. Example: targets 1,1,5,5 ordered by
    /// feature values 0,1,2,3; splitting after two rows gives SSEs of 0 and 50 − 100/2 = 0, so the
    /// score is 0 and the threshold (1+2)/2 = 1.5. On equal scores the first one found is kept.
    /// </summary>
    protected internal RegSplitResult FindBestSplitReg(
      Matrix X,
      Vector y,
      int[][] nodeOrders
      )
    {
      RegSplitResult result = default(RegSplitResult);
      result.SetDefaults();
      result = RegSplitResult.Invalid();
      int[] order0 = nodeOrders[0];
      int totalWeight = this.TotalWeight(order0);
      // A node with total weight below 2 cannot be divided, so the result from
      // RegSplitResult.Invalid is returned.
      if (totalWeight < 2) {
        return result;
      }
      double[,] dataX = X.Data;
      double[] dataY = y.Data;
      double totalSum = 0.0d;
      double totalSumSq = 0.0d;
      this.ComputeNodeStats(
        dataY, order0, ref totalSum, ref totalSumSq
        );
      double bestScore = double.PositiveInfinity;
      int bestFeature = -1;
      double bestThreshold = 0.0d;
      int bestLeftCount = 0;
      int bestLeftOrderSize = 0;
      double invTotal = 1.0d / totalWeight;
      // The left side's weight must lie between minSamplesLeaf and total − minSamplesLeaf, so that
      // both children meet the leaf minimum.
      int minLeftCount = this.fMinSamplesLeaf;
      int maxLeftCount = (totalWeight - minLeftCount);
      int[] featureSubset = this.GetFeatureSubset(X.ColCount);
      int f = 0;
      int lastFeature = (featureSubset.Length - 1);
      if (f <= lastFeature) {
        while (true) {
          int feature = featureSubset[f];
          int[] order = nodeOrders[feature];
          int orderSize = order.Length;
          // An order with fewer than two entries offers no boundary and is skipped.
          if (orderSize >= 2) {
            int firstIndex = order[0];
            int firstWeight = this.SampleWeight(firstIndex);
            int leftCount = firstWeight;
            double leftSum = (firstWeight * dataY[firstIndex]);
            double leftSumSq = (firstWeight * dataY[firstIndex]) * dataY[firstIndex];
            double prevValue = dataX[firstIndex, feature];
            int k = 1;
            int lastK = (orderSize - 1);
            if (k <= lastK) {
              while (true) {
                // Once the weight already on the left exceeds the upper bound, no later position
                // can qualify, because adding non-negative weights cannot lower it.
                if ((leftCount > maxLeftCount)) {
                  break;
                }
                int index = order[k];
                double currValue = dataX[index, feature];
                // A boundary between positions k−1 and k is considered only where the feature
                // value changes, so equal values are never separated and the midpoint threshold
                // falls between two distinct values.
                if ((leftCount >= minLeftCount) && (prevValue != currValue)) {
                  int rightCount = (totalWeight - leftCount);
                  double rightSum = (totalSum - leftSum);
                  double rightSumSq = (totalSumSq - leftSumSq);
                  double childSumSqLeft = (leftSumSq - (leftSum * leftSum) / leftCount);
                  double childSumSqRight = (rightSumSq - (rightSum * rightSum) / rightCount);
                  double childScore = ((childSumSqLeft + childSumSqRight) * invTotal);
                  // Rounding in the sum-of-squares formula can dip slightly below zero, so the
                  // score is clamped at 0.
                  if (childScore < 0.0d) {
                    childScore = 0.0d;
                  }
                  if (childScore < bestScore) {
                    bestScore = childScore;
                    bestFeature = feature;
                    bestThreshold = ((prevValue + currValue) * 0.5);
                    bestLeftCount = leftCount;
                    // LeftOrderSize counts the entries in the order before the split, zero-weight
                    // rows included, while LeftCount is their total weight; SplitNodeOrders needs
                    // the former to cut the arrays.
                    bestLeftOrderSize = k;
                  }
                }
                // The row at position k joins the left sums only after it has been tested as the
                // first row of the right side.
                int weight = this.SampleWeight(index);
                double value = dataY[index];
                leftCount = leftCount + weight;
                leftSum = leftSum + (weight * value);
                leftSumSq = leftSumSq + (weight * value) * value;
                prevValue = currValue;
                if (k >= lastK) {
                  break;
                }
                k += 1;
              }
            }
          }
          if (f >= lastFeature) {
            break;
          }
          f += 1;
        }
      }
      result.Found = (!(bestFeature == -1));
      result.Feature = bestFeature;
      result.Threshold = bestThreshold;
      result.LeftCount = bestLeftCount;
      result.LeftOrderSize = bestLeftOrderSize;
      result.WeightedScore = bestScore;
      return result;
    }
    
    /// <summary>
    /// Divides every feature's order at the chosen split while keeping each child list sorted. The
    /// split feature's own order is cut at leftOrderSize. For every other feature, the shorter of
    /// the two segments is stamped in fVisitMarks and each order is walked once, sending stamped
    /// rows to that side and the rest to the other. Stamping the shorter side keeps the marking
    /// work to the smaller child.
    /// </summary>
    protected internal void SplitNodeOrders(
      int[][] nodeOrders,
      int feature,
      int leftCount,
      int leftOrderSize,
      ref int[][] leftOrders,
      ref int[][] rightOrders
      )
    {
      int featureCount = PABCSystem.PABCSystem.Length(nodeOrders);
      // The counter rises on every call within a fit, so stamps left by earlier splits never equal
      // visitId.
      this.fVisitId = this.fVisitId + 1;
      int visitId = this.fVisitId;
      int[] split = nodeOrders[feature];
      int splitCount = split.Length;
      int rightOrderSize = (splitCount - leftOrderSize);
      bool markLeftSegment = (leftOrderSize <= rightOrderSize);
      if (markLeftSegment) {
        int i = 0;
        int last = (leftOrderSize - 1);
        if (i <= last) {
          while (true) {
            this.fVisitMarks[split[i]] = visitId;
            if (i >= last) {
              break;
            }
            i += 1;
          }
        }
      } else {
        int i = leftOrderSize;
        int last = (splitCount - 1);
        if (i <= last) {
          while (true) {
            this.fVisitMarks[split[i]] = visitId;
            if (i >= last) {
              break;
            }
            i += 1;
          }
        }
      }
      // Resizing the null arrays passed in by BuildTreeNode creates fresh outer arrays with
      // featureCount slots.
      System.Array.Resize<int[]>(ref leftOrders, featureCount);
      System.Array.Resize<int[]>(ref rightOrders, featureCount);
      leftOrders[feature] = new int[leftOrderSize];
      rightOrders[feature] = new int[rightOrderSize];
      System.Array.Copy(
        split,
        0,
        leftOrders[feature],
        0,
        leftOrderSize
      );
      System.Array.Copy(
        split,
        leftOrderSize,
        rightOrders[feature],
        0,
        rightOrderSize
      );
      for (var f = 0; f < featureCount; ++f) {
        if (f == feature) {
          continue;
        }
        int[] order = nodeOrders[f];
        int orderSize = order.Length;
        // Every feature's order is expected to hold the same rows, so exactly leftOrderSize rows
        // fall left and rightOrderSize rows fall right in each one.
        int[] leftOut = new int[leftOrderSize];
        int[] rightOut = new int[rightOrderSize];
        int iLeft = 0;
        int iRight = 0;
        int k = 0;
        int lastK = (orderSize - 1);
        if (k <= lastK) {
          while (true) {
            int index = order[k];
            if (markLeftSegment) {
              if (this.fVisitMarks[index] == visitId) {
                leftOut[iLeft] = index;
                iLeft += 1;
              } else {
                rightOut[iRight] = index;
                iRight += 1;
              }
            } else if (this.fVisitMarks[index] == visitId) {
              rightOut[iRight] = index;
              iRight += 1;
            } else {
              leftOut[iLeft] = index;
              iLeft += 1;
            }
            if (k >= lastK) {
              break;
            }
            k += 1;
          }
        }
        leftOrders[f] = leftOut;
        rightOrders[f] = rightOut;
      }
    }
    
    /// <summary>
    /// Grows the subtree for the rows in nodeOrders and returns a leaf in these cases: the depth
    /// limit is reached (a negative fMaxDepth means no limit), the total weight is below
    /// fMinSamplesSplit, the weighted variance is under 1e-12, no valid split exists, a child falls
    /// below fMinSamplesLeaf, or the decrease is not positive. Otherwise it records the decrease in
    /// fFeatureImportances and recurses left, then right, at depth + 1. The node's rows and totals
    /// are read from nodeOrders[0] only.
    /// </summary>
    protected internal DecisionTreeNode BuildTreeNode(
      Matrix X,
      Vector y,
      int[][] nodeOrders,
      int depth
      )
    {
      int[] order0 = nodeOrders[0];
      int totalWeight = this.TotalWeight(order0);
      if (( (this.fMaxDepth >= 0) && (depth >= this.fMaxDepth))) {
        return this.LeafNode(
        this.LeafValue(y, order0)
        );
      }
      if (totalWeight < fMinSamplesSplit) {
        return this.LeafNode(
        this.LeafValue(y, order0)
        );
      }
      double[] dataY = y.Data;
      double totalSum = 0.0d;
      double totalSumSq = 0.0d;
      this.ComputeNodeStats(
        dataY, order0, ref totalSum, ref totalSumSq
        );
      double mean = (totalSum / totalWeight);
      // Weighted variance as E[y²] − mean². Example: targets 1,1,5,5 give mean 3 and E[y²] 13, so
      // the variance is 4. Rounding can make the result slightly negative, hence the clamp.
      double variance = ((totalSumSq / totalWeight) - mean * mean);
      if (variance < 0.0d) {
        variance = 0.0d;
      }
      if (variance < 1E-12) {
        return this.LeafNode(
        this.LeafValue(y, order0)
        );
      }
      RegSplitResult best = this.FindBestSplitReg(
      X, y, nodeOrders
      );
      if (!(best.Found)) {
        return this.LeafNode(
        this.LeafValue(y, order0)
        );
      }
      int[][] leftOrders0 = default(int[][]);
      int[][] rightOrders0 = default(int[][]);
      // The partition is built before the leaf-size check below, so its arrays are dropped
      // whenever that check returns a leaf.
      this.SplitNodeOrders(
        nodeOrders,
        best.Feature,
        best.LeftCount,
        best.LeftOrderSize,
        ref leftOrders0,
        ref rightOrders0
      );
      int rightCount = (totalWeight - best.LeftCount);
      if (( (best.LeftCount < fMinSamplesLeaf) || (rightCount < fMinSamplesLeaf))) {
        return this.LeafNode(
        this.LeafValue(y, order0)
        );
      }
      // The split score is the child SSE divided by the parent's total weight, the weighted mean
      // child variance, so subtracting it from the parent variance gives the decrease. In the
      // 1,1,5,5 example the decrease is 4 − 0 = 4.
      double impurityDecrease = variance - best.WeightedScore;
      if ((double.IsNaN(impurityDecrease) || double.IsInfinity(impurityDecrease))) {
        return this.LeafNode(
        this.LeafValue(y, order0)
        );
      }
      if (impurityDecrease < 0.0d) {
        impurityDecrease = 0.0d;
      }
      if (!(impurityDecrease > 0.0d)) {
        return this.LeafNode(
        this.LeafValue(y, order0)
        );
      }
      // Each accepted split adds its decrease to its feature's running total; Fit later rescales
      // the totals to sum to 1.
      fFeatureImportances[best.Feature] = fFeatureImportances[best.Feature] + impurityDecrease;
      DecisionTreeNode leftChild = this.BuildTreeNode(
      X, y, leftOrders0, depth + 1
      );
      DecisionTreeNode rightChild = this.BuildTreeNode(
      X, y, rightOrders0, depth + 1
      );
      DecisionTreeNode node = new DecisionTreeNode();
      node.IsLeaf = false;
      node.FeatureIndex = best.Feature;
      node.Threshold = best.Threshold;
      node.Left = leftChild;
      node.Right = rightChild;
      return node;
    }
    
    /// <summary>
    /// Returns a rowCount-long flag array with true at each listed row; a repeated index sets the
    /// same flag again, and an index outside 0..rowCount−1 throws.
    /// </summary>
    protected internal bool[] BuildMembershipMask(
      int rowCount, int[] indices
      )
    {
      bool[] mask = new bool[rowCount];
      int i = 0;
      int last = (indices.Length - 1);
      if (i <= last) {
        while (true) {
          mask[indices[i]] = true;
          if (i >= last) {
            break;
          }
          i += 1;
        }
      }
      return mask;
    }
    
    /// <summary>
    /// Restricts each presorted feature order to the rows in indices and keeps their existing
    /// sorted order. Each feature takes two passes: one counts the members so the output gets its
    /// exact size, and one copies them. Membership is a single flag per row, so a row listed twice
    /// in indices still appears once.
    /// </summary>
    protected internal int[][] BuildInitialNodeOrders(
      int[] indices, int rowCount
      )
    {
      int[][] nodeOrders = default(int[][]);
      bool[] mask = this.BuildMembershipMask(
      rowCount, indices
      );
      int featureCount = PABCSystem.PABCSystem.Length(this.fSortedOrders);
      System.Array.Resize<int[]>(ref nodeOrders, featureCount);
      int f = 0;
      int lastFeature = (PABCSystem.PABCSystem.Length(this.fSortedOrders) - 1);
      if (f <= lastFeature) {
        while (true) {
          int cnt = 0;
          int[] arr = this.fSortedOrders[f];
          int k = 0;
          int lastK = (arr.Length - 1);
          if (k <= lastK) {
            while (true) {
              int r = arr[k];
              if (mask[r]) {
                cnt = cnt + 1;
              }
              if (k >= lastK) {
                break;
              }
              k += 1;
            }
          }
          int m = 0;
          nodeOrders[f] = new int[cnt];
          int[] arr2 = this.fSortedOrders[f];
          int k2 = 0;
          int lastK2 = (arr2.Length - 1);
          if (k2 <= lastK2) {
            while (true) {
              int r2 = arr2[k2];
              if (mask[r2]) {
                nodeOrders[f][m] = r2;
                m = m + 1;
              }
              if (k2 >= lastK2) {
                break;
              }
              k2 += 1;
            }
          }
          if (f >= lastFeature) {
            break;
          }
          f += 1;
        }
      }
      return nodeOrders;
    }
    
    /// <summary>
    /// Builds the root's orders from fSortedOrders restricted to indices, then grows the tree from
    /// them at the given depth.
    /// </summary>
    protected internal DecisionTreeNode BuildTreeNew(
      Matrix X,
      Vector y,
      int[] indices,
      int depth
      )
    {
      DecisionTreeNode result = default(DecisionTreeNode);
      int[][] nodeOrders0 = this.BuildInitialNodeOrders(
      indices, X.RowCount
      );
      result = this.BuildTreeNode(
      X,
      y,
      nodeOrders0,
      depth
      );
      return result;
    }
    
    /// <summary>
    /// Validates the inputs, resets the importances to one zero per column and picks the row
    /// subset, then obtains the sorted orders and sizes fVisitMarks. It then grows the tree and
    /// normalizes the importances. Each call rebuilds the tree from scratch and returns this
    /// instance.
    /// </summary>
    public override IRegressor Fit(Matrix X, Vector y)
    {
      IRegressor result = default(IRegressor);
      if (X == null) {
        MLExceptions.MLExceptions.ArgumentNullError(
          "X не может быть nil!!X cannot be nil"
          );
      }
      if (y == null) {
        MLExceptions.MLExceptions.ArgumentNullError(
          "y не может быть nil!!y cannot be nil"
          );
      }
      if (MLConfig.ValidateFiniteInputs) {
        MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForFit(X);
        MLModelsABC_implementation______.MLModelsABC_implementation______.CheckYForFit(y);
      }
      if (X.RowCount == 0) {
        MLExceptions.MLExceptions.ArgumentError(
          "Набор данных пуст!!Dataset is empty"
          );
      }
      if (X.RowCount != y.Length) {
        MLExceptions.MLExceptions.DimensionError(
          "Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}",
          X.RowCount, y.Length
          );
      }
      if (this.fLeafL2 < 0.0d) {
        MLExceptions.MLExceptions.ArgumentOutOfRangeError(
          "L2-регуляризация листа не может быть отрицательной. Получено {0}.!!Leaf L2 regularization cannot be negative. Received {0}.",
          this.fLeafL2
          );
      }
      this.fFeatureImportances = new Vector(X.ColCount);
      // A preset fRowIndices restricts training to those rows; it is cleared at the end, so it
      // affects only this fit.
      int[] allRowIndices = this.fRowIndices;
      if ((allRowIndices == null)) {
        allRowIndices = PABCSystem.PABCSystem.Arr(PABCSystem.PABCSystem.InternalRange(0, (X.RowCount - 1)));
      }
      // Orders supplied through SetPreSortedOrders or SetBootstrapRootOrders are used as given;
      // they are built here only when none were supplied.
      if (( (this.fSortedOrders == null) || (PABCSystem.PABCSystem.Length(this.fSortedOrders) == 0))) {
        this.BuildSortedOrders(X, allRowIndices);
      }
      // SplitNodeOrders indexes fVisitMarks by row number, so it must cover every row. Stamps
      // begin at 1 after the first increment, so a zero-filled array matches none.
      System.Array.Resize<int>(ref this.fVisitMarks, X.RowCount);
      this.fVisitId = 0;
      // In bootstrap mode the supplied arrays serve directly as the root node's orders, so they
      // should list the same rows for every feature; otherwise they are filtered to allRowIndices.
      if (this.fUseSortedOrdersAsRoot) {
        this.fRoot = this.BuildTreeNode(
        X, y, this.fSortedOrders, 0
        );
      } else {
        this.fRoot = this.BuildTreeNew(
        X, y, allRowIndices, 0
        );
      }
      // Importances are scaled to sum to 1; if no split was accepted the sum is 0 and every entry
      // stays 0. Example: raw totals 4 and 1 become 0.8 and 0.2.
      double sum = this.fFeatureImportances.Sum();
      if (sum > 0.0d) {
        int i = 0;
        int last = (fFeatureImportances.Length - 1);
        if (i <= last) {
          while (true) {
            fFeatureImportances[i] = this.fFeatureImportances[i] / sum;
            if (i >= last) {
              break;
            }
            i += 1;
          }
        }
      }
      this.fFitted = true;
      // Clearing these per-fit inputs means a later Fit rebuilds the sorted orders and uses no
      // weights unless a setter is called again.
      this.fRowIndices = null;
      this.fSortedOrders = null;
      this.fUseSortedOrdersAsRoot = false;
      this.fRowWeights = null;
      this.fVisitMarks = null;
      result = this;
      return result;
    }
    
    /// <summary>
    /// Creates an unfitted regressor with the same depth, split, leaf, leafL2 and seed settings;
    /// the fitted tree stays with this instance.
    /// </summary>
    public override IModel Clone()
    {
      IModel result = new DecisionTreeRegressor(
        this.fMaxDepth,
        this.fMinSamplesSplit,
        this.fMinSamplesLeaf,
        this.fLeafL2,
        this.fRandomSeed
      );
      return result;
    }
    
    /// <summary>
    /// Lists maxDepth, minSamplesSplit and minSamplesLeaf; the leafL2 text is formatted only when
    /// leafL2 is non-zero.
    /// </summary>
    public override string ToString()
    {
      string result = "";
      string text = string.Format(
          "DecisionTreeRegressor(maxDepth={0}, ",
          PABCSystem.PABCSystem.__ApplyO2S(fMaxDepth)
        ) + string.Format(
          "minSamplesSplit={0}, ",
          PABCSystem.PABCSystem.__ApplyO2S(fMinSamplesSplit)
        ) + string.Format(
          "minSamplesLeaf={0}",
          PABCSystem.PABCSystem.__ApplyO2S(fMinSamplesLeaf)
        );
      if (this.fLeafL2 != 0.0d) {
        PABCSystem.PABCSystem.qi(
          ref text,
          string.Format(
            ", leafL2={0}",
            PABCSystem.PABCSystem.__ApplyO2S(fLeafL2)
          )
        );
      }
      PABCSystem.PABCSystem.qi(
        ref text,
        ")"
      );
      result = text;
      return result;
    }
    
    /// <summary>
    /// Uses the runtime type, so a subclass reports its own name.
    /// </summary>
    public string Name()
    {
      string result = "";
      result = this.GetType().Name;
      return result;
    }
    
    public bool get_IsFitted()
    {
      return this.IsFitted;
    }
    
    /// <summary>
    /// Prepares a bootstrap fit: the given per-feature orders become the root node's orders
    /// directly, and rowWeights gives each row's multiplicity, indexed by row number. Both settings
    /// last for one Fit call.
    /// </summary>
    public void SetBootstrapRootOrders(
      int[][] sortedOrders, int[] rowWeights
      )
    {
      this.fSortedOrders = sortedOrders;
      this.fRowWeights = rowWeights;
      this.fUseSortedOrdersAsRoot = true;
    }
    
    /// <summary>
    /// Supplies presorted per-feature orders for the next Fit and clears any weights; Fit still
    /// filters the orders down to its row subset.
    /// </summary>
    public void SetPreSortedOrders(int[][] sortedOrders)
    {
      this.fSortedOrders = sortedOrders;
      this.fRowWeights = null;
      this.fUseSortedOrdersAsRoot = false;
    }
    
    static DecisionTreeRegressor()
    {
    }
    
  }
}
namespace MLModelsABC
{
  /// <summary>
  /// Holds the validated forest hyperparameters, a seeded random source and out-of-bag fields, and
  /// supplies helpers for the per-split feature count and for bootstrap row sampling.
  /// </summary>
  public abstract class RandomForestBase : IModel, IMatrixStep, IPipelineStep
  {
    protected internal int fNTrees;
    protected internal int fMaxDepth;
    protected internal int fMinSamplesSplit;
    protected internal int fMinSamplesLeaf;
    /// <summary>
    /// Chooses how ComputeMaxFeatures derives the per-split feature count from the column count.
    /// </summary>
    protected internal TMaxFeaturesMode fMaxFeaturesMode;
    protected internal bool fFitted;
    protected internal int fRandomSeed;
    /// <summary>
    /// Seeded with fRandomSeed in the constructor, so the draws repeat for the same resolved seed.
    /// </summary>
    protected internal System.Random fRng;
    protected internal bool fUserProvidedSeed;
    protected internal int fFeatureCount;
    protected internal bool fUseOOB;
    /// <summary>
    /// Starts as NaN in the main constructor.
    /// </summary>
    protected internal double fOOBScore;
    protected internal bool fHasOOBScore;
    public bool IsFitted {
      get {
        return this.fFitted;
      }
    }
    
    public abstract IModel Clone();
    public abstract Vector FeatureImportances();
    public void InitializeFields(
      )
    {
    }
    
    /// <summary>
    /// Rejects nTrees ≤ 0, maxDepth of 0 or below −1, minSamplesSplit &lt; 2, minSamplesLeaf &lt;
    /// 1, and minSamplesSplit below twice minSamplesLeaf. A maxDepth of −1 therefore passes, and
    /// the tree treats it as no limit. Example: minSamplesLeaf 3 needs minSamplesSplit ≥ 6, since a
    /// split must leave at least 3 on each side.
    /// </summary>
    public RandomForestBase(
      int nTrees,
      int maxDepth,
      int minSamplesSplit,
      int minSamplesLeaf,
      TMaxFeaturesMode maxFeatures,
      bool useOOB = false,
      int seed = -1
      )
    {
      this.InitializeFields();
      if (nTrees <= 0) {
        MLExceptions.MLExceptions.ArgumentOutOfRangeError(
          "Число деревьев должно быть положительным. Получено {0}.!!Number of trees must be positive. Received {0}.",
          nTrees
          );
      }
      if (maxDepth < -(1) || maxDepth == 0) {
        MLExceptions.MLExceptions.ArgumentOutOfRangeError(
          "maxDepth должен быть > 0!!maxDepth must be > 0",
          maxDepth
          );
      }
      if (minSamplesSplit < 2) {
        MLExceptions.MLExceptions.ArgumentOutOfRangeError(
          "minSamplesSplit должно быть >= 2 ({0}).!!minSamplesSplit must be >= 2 ({0}).",
          minSamplesSplit
          );
      }
      if (minSamplesLeaf < 1) {
        MLExceptions.MLExceptions.ArgumentOutOfRangeError(
          "minSamplesLeaf должно быть >= 1 ({0}).!!minSamplesLeaf must be >= 1 ({0}).",
          minSamplesLeaf
          );
      }
      if (minSamplesSplit < (2 * minSamplesLeaf)) {
        MLExceptions.MLExceptions.ArgumentOutOfRangeError(
          "minSamplesSplit ({1}) должен быть >= 2 * minSamplesLeaf ({0}).!!minSamplesSplit ({1}) must be >= 2 * minSamplesLeaf ({0}).",
          minSamplesLeaf, minSamplesSplit
          );
      }
      this.fNTrees = nTrees;
      this.fMaxDepth = maxDepth;
      this.fMinSamplesSplit = minSamplesSplit;
      this.fMinSamplesLeaf = minSamplesLeaf;
      this.fMaxFeaturesMode = maxFeatures;
      this.fFitted = false;
      this.fFeatureCount = 0;
      this.fUseOOB = useOOB;
      this.fOOBScore = double.NaN;
      // The seed passes through ResolveRandomSeed, which also sets fUserProvidedSeed by reference.
      this.fRandomSeed = MLUtilsABC.MLUtilsABC.ResolveRandomSeed(
        seed, ref this.fUserProvidedSeed
      );
      this.fRng = new System.Random(this.fRandomSeed);
    }
    
    /// <summary>
    /// Leaves every hyperparameter at its default and creates no random source, so fRng stays null
    /// here.
    /// </summary>
    protected internal RandomForestBase(
      )
    {
      this.InitializeFields();
    }
    
    public string Name()
    {
      string result = "";
      result = this.GetType().Name;
      return result;
    }
    
    /// <summary>
    /// Maps the mode to a feature count for p columns, truncating toward zero, and raises any
    /// result below 1 to 1. Example: p 10 gives 10 for All, 3 for Sqrt (3.16), 3 for Log2 (3.32)
    /// and 5 for Half. With p 1, Half gives 0, which is raised to 1, and an unlisted mode also ends
    /// at 1.
    /// </summary>
    protected internal int ComputeMaxFeatures(int p)
    {
      int result = default(int);
      switch (fMaxFeaturesMode)
      {
        case TMaxFeaturesMode.All: {
          result = p;
          break;
        }
        case TMaxFeaturesMode.Sqrt: {
          result = (int)(PABCSystem.PABCSystem.Sqrt(p));
          break;
        }
        case TMaxFeaturesMode.Log2: {
          result = (int)(PABCSystem.PABCSystem.Log2(p));
          break;
        }
        case TMaxFeaturesMode.Half: {
          result = (int)(p / 2);
          break;
        }
      }
      if (result < 1) {
        result = 1;
      }
      return result;
    }
    
    /// <summary>
    /// Resizes rows to n and fills it with n draws from 0..n−1 with replacement, so some rows
    /// repeat and others are left out. An n of 0 leaves an empty array.
    /// </summary>
    protected internal void BootstrapRowIndices(
      int n, ref int[] rows
      )
    {
      System.Array.Resize<int>(ref rows, n);
      int i = 0;
      int last = (n - 1);
      if (i <= last) {
        while (true) {
          rows[i] = this.fRng.Next(n);
          if (i >= last) {
            break;
          }
          i += 1;
        }
      }
    }
    
    static RandomForestBase()
    {
    }
    
  }
}
