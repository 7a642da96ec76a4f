/*
 * Trains a bagged ensemble of regression trees and predicts the mean of their outputs. Fit sorts X
 * once per column, then gives each tree its bootstrap sample as per-row counts and filtered sort
 * orders, and fits the tree on the full X and y. When fUseOOB is set, Fit also averages the
 * predictions from trees that did not see a row and computes an R² score from them. Predict
 * averages every tree's output per row. FeatureImportances averages the per-tree importances
 * without rescaling. Fit must run first, because prediction and importances check fFitted.
 */
using System;
using global::MLModelsABC;
using global::MLCoreABC;
using global::LinearAlgebraML;
using global::MLUtilsABC;
using static MLModelsABC_implementation______.MLModelsABC_implementation______;

namespace MLModelsABC
{
  using MLExceptions = global::MLExceptions.MLExceptions;

  public class RandomForestRegressor: RandomForestBase, IRegressor
  {
    /// <summary>
    /// One fitted regression tree per ensemble member. Each Fit resizes the array to fNTrees and
    /// then overwrites every slot.
    /// </summary>
    internal DecisionTreeRegressor[] fTrees;
    
     /// <summary>
     /// Unlike the classifier, the default feature mode here is HalfFeatures.
     /// </summary>
     public RandomForestRegressor(int nTrees = 100, int maxDepth = -1, int minSamplesSplit = 2, int minSamplesLeaf = 1, TMaxFeaturesMode maxFeaturesMode = TMaxFeaturesMode.HalfFeatures, bool computeOOB = false, int seed = -1)
      : base(nTrees, maxDepth, minSamplesSplit, minSamplesLeaf, maxFeaturesMode, computeOOB, seed)
    {
    }

    public IRegressor Fit(Matrix X, Vector y)
    {
    
      if (X == null) { MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil"); }
      if (y == null) { MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil"); }
      
      if (MLConfig.ValidateFiniteInputs)
      {
        CheckXForFit(X);
        CheckYForFit(y);
      }
      
      if (X.RowCount == 0) { MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty"); }
      if (X.RowCount != y.Length) 
        { 
        MLExceptions.DimensionError(
        "Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}"
        ,X.RowCount
        ,y.Length);
        }

      var nSamples = X.RowCount;
      var nFeatures = X.ColCount;
      fFeatureCount = nFeatures;

      Array.Resize(ref fTrees, fNTrees);

      // Sorted once and shared by every tree, so each tree only filters these orders instead of
      // re-sorting.
      var sortedOrders = BuildPreSortedOrders(X);

      Vector oobSum = null;
      int[] oobCnt = null;
      if (fUseOOB)
      {
        oobSum = new Vector(nSamples);
        oobCnt = new int[nSamples];
      }

      int[] inBag = null;
      for (int t = 0; t < fNTrees; t++)
      {
        int treeSeed = fRng.Next(Int32.MaxValue);
        var tree = new DecisionTreeRegressor(fMaxDepth, fMinSamplesSplit, fMinSamplesLeaf, 0.0, treeSeed);
        // Set directly on the tree after construction, because the constructor takes no feature
        // count.
        tree.fMaxFeatures = ComputeMaxFeatures(nFeatures);

        BootstrapRowIndices(nSamples, ref inBag);

        // The bootstrap reaches the tree as counts and orders rather than copied rows. These must
        // be set before tree.Fit, which receives the full X and y.
        int[] inBagCounts = BuildRowCounts(inBag, nSamples);
        var uniqueOrders = BuildUniqueOrdersFromCounts(sortedOrders, inBagCounts);
        tree.SetBootstrapRootOrders(uniqueOrders, inBagCounts);

        tree.Fit(X, y);

        if (fUseOOB)
        {
          var used = new bool[nSamples];
          for (int j = 0; j < inBag.Length; j++) { used[inBag[j]] = true; }

          for (int i = 0; i < nSamples; i++)
          {
            if (!used[i])
            {
              // Accumulates predictions only from trees that did not draw row i. Dividing by
              // oobCnt later gives that row's OOB mean.
              oobSum[i] = oobSum[i] + tree.PredictOne(X, i);
              oobCnt[i] = oobCnt[i] + 1;
            }
          }
        }

        fTrees[t] = tree;
      }

      fHasOOBScore = false;
      fOOBScore = Double.NaN;
      if (fUseOOB)
      {
        // The mean is taken over all of y, not only over rows that have OOB predictions.
        double mean = y.Mean();
        double ssRes = 0.0;
        double ssTot = 0.0;
        int cnt = 0;
        for (int i = 0; i < nSamples; i++)
        {
          if (oobCnt[i] > 0)
          {
            var pred = oobSum[i] / oobCnt[i];
            double d = y[i] - pred;
            ssRes += d * d;
            double dm = y[i] - mean;
            ssTot += dm * dm;
            cnt++;
          }
        }
        // Same coverage rule as the classifier: at least a tenth of the rows, and at least one
        // row, must have OOB predictions.
        if (cnt >= Math.Max(1, nSamples / 10))
        {
          // R² = 1 − ssRes/ssTot. For example, ssRes 2 and ssTot 8 give 0.75. If every OOB target
          // equals the mean, ssTot is 0 and the score is set to 0.
          if (ssTot > 0.0) { fOOBScore = 1.0 - (ssRes / ssTot); } else { fOOBScore = 0.0; }
          fHasOOBScore = true;
        }
      }
      
      fFitted = true;
      
      return this;
    }

    public Vector Predict(Matrix X)
    {
    
      if (!fFitted) { MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first"); }
      if (X == null) { MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil"); }
      
      if (MLConfig.ValidateFiniteInputs)
      {
        CheckXForPredict(X);
      }
      if (X.ColCount != fFeatureCount) 
        { 
        MLExceptions.DimensionError(
        "Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}"
        ,X.ColCount
        ,fFeatureCount);
        }

      var nSamples = X.RowCount;
      var result = new Vector(nSamples);
      
      for (int i = 0; i < nSamples; i++)
      {
        double sum = 0.0;
        for (int t = 0; t < fTrees.Length; t++)
        {
          sum += fTrees[t].PredictOne(X, i);
        }
        // Plain mean of the tree outputs. For example, outputs 1, 2 and 6 give 3.
        result[i] = sum / fTrees.Length;
      }
      
      return result;
    }

    public double PredictOne(Vector X)
    {
      return Predict(SingleRowMatrix(X))[0];
    }

    public override IModel Clone()
    {
      // Returns a new, unfitted model with the same hyperparameters. Trees and the OOB score are
      // not copied.
      IModel result = new RandomForestRegressor(fNTrees, fMaxDepth, fMinSamplesSplit, fMinSamplesLeaf, fMaxFeaturesMode, fUseOOB, fRandomSeed);
      return result;
    }

    /// <summary>
    /// Unlike the classifier, the result is not rescaled to sum to 1. The vector length comes from
    /// the first tree.
    /// </summary>
    public override Vector FeatureImportances()
    {
    
      if (!fFitted) { MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first"); }

      int p = fTrees[0].FeatureImportances().Length;
      var avg = new Vector(p);
      for (int t = 0; t < fTrees.Length; t++)
      {
        avg += fTrees[t].FeatureImportances();
      }
      avg *= 1.0 / fTrees.Length;
      
      return avg;
    }

    public override string ToString()
    {
      string result = "";
      // A maxDepth of -1 is shown as ∞. The seed is printed only when the user supplied it.
      string maxDepthStr = fMaxDepth == -1 ? "∞" : fMaxDepth.ToString();
      string seedStr = fUserProvidedSeed ? $", seed={fRandomSeed}" : "";

      result = "RandomForestRegressor(" +
        $"nTrees={fNTrees}, " +
        $"maxDepth={maxDepthStr}, " +
        $"minSamplesSplit={fMinSamplesSplit}, " +
        $"minSamplesLeaf={fMinSamplesLeaf}, " +
        $"maxFeatures={fMaxFeaturesMode}" +
        seedStr +
        ")";
      
      return result;
    }

    public string Name()
    {
      return base.Name();
    }

    public new bool IsFitted => base.IsFitted;

  }
}
