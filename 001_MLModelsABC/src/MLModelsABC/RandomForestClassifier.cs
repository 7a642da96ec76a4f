/*
 * Trains a bagged ensemble of Gini decision trees on integer class labels and predicts by majority
 * vote. Fit encodes the labels to dense indices, stores the index-to-value table in the label
 * helper, then fits each tree on its own bootstrap sample of rows. When fUseOOB is set, it also
 * records votes from trees that did not see a row and turns them into an accuracy score. Predict
 * and PredictProba both count the class index chosen by each tree for every row. Predict maps the
 * winning index back to a class value, and PredictProba divides the counts by the tree count. Fit
 * must run first, because prediction and importances check fFitted.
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

  public class RandomForestClassifier: RandomForestBase, IProbabilisticClassifier, IClassifierInternal
  {
    /// <summary>
    /// One fitted tree per ensemble member. Each Fit resizes the array to fNTrees and then
    /// overwrites every slot.
    /// </summary>
    internal DecisionTreeCore[] fTrees;
    /// <summary>
    /// Maps each dense class index back to the original label value. It is filled by
    /// EncodeLabelsInt, and its length gives fClassCount.
    /// </summary>
    internal int[] fIndexToClass;
    /// <summary>
    /// Number of distinct classes. It sizes the vote arrays and the probability columns.
    /// </summary>
    internal int fClassCount;
    /// <summary>
    /// Created on demand here in Fit or in SetClassLabels, so SetClassLabels works before fitting.
    /// </summary>
    internal ClassifierLabelHelper fLabels;
    
    public RandomForestClassifier(int nTrees = 100, int maxDepth = -1, int minSamplesSplit = 2, int minSamplesLeaf = 1, TMaxFeaturesMode maxFeaturesMode = TMaxFeaturesMode.SqrtFeatures, bool computeOOB = false, int seed = -1)
      : base(nTrees, maxDepth, minSamplesSplit, minSamplesLeaf, maxFeaturesMode, computeOOB, seed)
    {
    }

    public IClassifier Fit(Matrix X, int[] y)
    {
    
      if (X == null) { MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil"); }
      
      // The finite-value scan runs only when the global config flag is on. The empty and length
      // checks below always run.
      if (MLConfig.ValidateFiniteInputs)
      {
        CheckXForFit(X);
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
      // Stored so that Predict and PredictProba can reject matrices with a different column count.
      fFeatureCount = nFeatures;

      Array.Resize(ref fTrees, fNTrees);

      // Reset so that EncodeLabelsInt builds a fresh table instead of extending the one from an
      // earlier fit.
      fClassCount = 0;
      fIndexToClass = null;
      var encoded = MLUtilsABC.MLUtilsABC.EncodeLabelsInt(y, ref fIndexToClass);
      fClassCount = fIndexToClass.Length;
      if (fLabels == null) { fLabels = new ClassifierLabelHelper(); }
      fLabels.SetClassValues(fIndexToClass);
      fLabels.BuildDefaultClassLabels();
      // This check runs after the label helper has already been updated from y.
      if (fClassCount < 2) { MLExceptions.ArgumentError("Необходимо как минимум два различных класса!!At least two distinct classes are required"); }
      var yv = new Vector(encoded);
      // oobCounts[i, c] counts the trees that voted for class c on row i while row i was out of
      // bag. oobTotal[i] is the number of such trees.
      int[,] oobCounts = null;
      int[] oobTotal = null;
      if (fUseOOB)
      {
        oobCounts = new int[nSamples, fClassCount];
        oobTotal = new int[nSamples];
      }

      // Passed by ref and reused from tree to tree.
      int[] inBag = null;
      for (int t = 0; t < fNTrees; t++)
      {
        // Each tree gets its own seed drawn from fRng. It controls the tree's feature sampling.
        int treeSeed = fRng.Next(Int32.MaxValue);

        BootstrapRowIndices(nSamples, ref inBag);

        // A row index drawn several times in inBag appears that many times in Xt and yt.
        var Xt = X.TakeRows(inBag);
        var yt = yv.SubvectorBy(inBag);

        var crit = new GiniCriterion(fClassCount);
        // ComputeMaxFeatures turns fMaxFeaturesMode into the number of features considered at each
        // split.
        var tree = new DecisionTreeCore(fMaxDepth, fMinSamplesSplit, fMinSamplesLeaf, crit, fClassCount, ComputeMaxFeatures(nFeatures), treeSeed);
        tree.Fit(Xt, yt);

        if (fUseOOB)
        {
          // Rows never drawn into this tree's sample are out of bag. They are predicted through
          // their index into the full X.
          var used = new bool[nSamples];
          for (int j = 0; j < inBag.Length; j++) { used[inBag[j]] = true; }

          for (int i = 0; i < nSamples; i++)
          {
            if (!used[i])
            {
              var c = tree.PredictRow(X, i);
              oobCounts[i, c] = oobCounts[i, c] + 1;
              oobTotal[i] = oobTotal[i] + 1;
            }
          }
        }

        fTrees[t] = tree;
      }

      // Cleared before the optional recompute, so a fit without OOB leaves NaN and no score.
      fHasOOBScore = false;
      fOOBScore = Double.NaN;
      if (fUseOOB)
      {
        int correct = 0;
        int cnt = 0;
        for (int i = 0; i < nSamples; i++)
        {
          if (oobTotal[i] > 0)
          {
            // Strict > means a tie goes to the lowest class index.
            int bestLabel = 0;
            int bestVotes = oobCounts[i, 0];
            for (int c = 1; c < fClassCount; c++)
            {
              if (oobCounts[i, c] > bestVotes)
              {
                bestVotes = oobCounts[i, c];
                bestLabel = c;
              }
            }
            if (bestLabel == encoded[i]) { correct++; }
            cnt++;
          }
        }
        // The score is kept only if at least a tenth of the rows, and at least one row, received
        // an OOB vote. For example, nSamples = 25 needs cnt >= 2, and nSamples = 5 needs cnt >= 1.
        if (cnt >= Math.Max(1, nSamples / 10))
        {
          // Accuracy over voted rows only. For example, 18 correct out of 20 voted rows gives 0.9.
          fOOBScore = (double)correct / cnt;
          fHasOOBScore = true;
        }
      }
      
      fFitted = true;
      
      return this;
    }

    public int[] Predict(Matrix X)
    {
    
      if (!fFitted) { MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first"); }
      if (X == null) { MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil"); }
      
      if (MLConfig.ValidateFiniteInputs)
      {
        CheckXForPredict(X);
      }
      // The column count must equal the count seen in Fit.
      if (X.ColCount != fFeatureCount) 
        { 
        MLExceptions.DimensionError(
        "Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}"
        ,X.ColCount
        ,fFeatureCount);
        }

      var nSamples = X.RowCount;
      var nTrees = fTrees.Length;
      if (nTrees == 0) { MLExceptions.Error("Модель не инициализирована или не содержит деревьев.!!Model is not initialized or contains no trees."); }
      if (fClassCount <= 0) { MLExceptions.Error("Модель не инициализирована или не содержит деревьев.!!Model is not initialized or contains no trees."); }
      var result = new int[nSamples];
      
      // Allocated once and zeroed for each row, rather than reallocated per row.
      var counts = new int[fClassCount];
      for (int i = 0; i < nSamples; i++)
      {
        for (int c = 0; c < fClassCount; c++) { counts[c] = 0; }
        for (int t = 0; t < nTrees; t++)
        {
          var idx = fTrees[t].PredictRow(X, i);
          // A tree returning an index outside 0..fClassCount-1 raises an error instead of indexing
          // out of range.
          if (idx < 0 || idx >= fClassCount) { MLExceptions.ArgumentError("Некорректный индекс класса при вычислении loss.!!Invalid class index during loss computation."); }
          counts[idx] = counts[idx] + 1;
        }
        
        // Ties go to the lowest index. For example, votes {4, 4, 2} pick index 0.
        int bestIdx = 0;
        int bestVotes = counts[0];
        for (int c = 1; c < fClassCount; c++)
        {
          if (counts[c] > bestVotes)
          {
            bestVotes = counts[c];
            bestIdx = c;
          }
        }
        
        // Converts the dense index back to the original label value that was stored during Fit.
        result[i] = fLabels.ClassValueAt(bestIdx);
      }
      
      return result;
    }

    public int PredictOne(Vector X)
    {
      // Wraps the vector as a one-row matrix, so all the checks in Predict also apply.
      return Predict(SingleRowMatrix(X))[0];
    }

    public string[] PredictLabels(Matrix X)
    {
      var classes = Predict(X);
      string[] labels = null;
      if (fLabels == null) { MLExceptions.ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set"); }
      int startResult = 0;
      if (labels != null) { startResult = labels.Length; }
      int lenResult = classes.Length;
      System.Array.Resize(ref labels, lenResult);
      for (int __ix = startResult; __ix < lenResult; __ix++)
      {
        if (labels[__ix] == null || labels[__ix] == "") { labels[__ix] = ""; }
      }
      for (int i = 0; i < classes.Length; i++)
      {
        // Each predicted class value is turned into its display label through the helper.
        labels[i] = fLabels.ClassLabelOfValue(classes[i]);
      }
      
      return labels;
    }

    public Matrix PredictProba(Matrix X)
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
      var nTrees = fTrees.Length;
      if (nTrees == 0) { MLExceptions.Error("Модель не инициализирована или не содержит деревьев.!!Model is not initialized or contains no trees."); }
      if (fClassCount <= 0) { MLExceptions.Error("Модель не инициализирована или не содержит деревьев.!!Model is not initialized or contains no trees."); }
      var proba = new Matrix(nSamples, fClassCount);
      var counts = new int[fClassCount];
      for (int i = 0; i < nSamples; i++)
      {
        for (int c = 0; c < fClassCount; c++) { counts[c] = 0; }
        for (int t = 0; t < nTrees; t++)
        {
          var idx = fTrees[t].PredictRow(X, i);
          if (idx < 0 || idx >= fClassCount) { MLExceptions.ArgumentError("Некорректный индекс класса при вычислении loss.!!Invalid class index during loss computation."); }
          counts[idx] = counts[idx] + 1;
        }
        for (int c = 0; c < fClassCount; c++)
        {
          // Fraction of trees voting for each class, so every row sums to 1. For example, 70 of
          // 100 trees choosing index 1 gives 0.7. Columns follow the dense index order of
          // fIndexToClass.
          proba[i, c] = (double)counts[c] / nTrees;
        }
      }
      
      return proba;
    }

    public Vector PredictProbaOne(Vector X)
    {
      return PredictProba(SingleRowMatrix(X)).GetRow(0);
    }

    /// <summary>
    /// Returns a new, unfitted model with the same hyperparameters. Trees, labels and the OOB score
    /// are not copied.
    /// </summary>
    public override IModel Clone()
    {
      {
        var result = new RandomForestClassifier(fNTrees, fMaxDepth, fMinSamplesSplit, fMinSamplesLeaf, fMaxFeaturesMode, fUseOOB, fRandomSeed);
        return result;
      }
    }

    /// <summary>
    /// Averages the per-tree importances, then rescales them to sum to 1 when the sum is positive.
    /// For example, averages {0.2, 0.6} sum to 0.8 and become {0.25, 0.75}. The vector length comes
    /// from the first tree, and any negative average raises an error.
    /// </summary>
    public override Vector FeatureImportances()
    {
    
      if (!fFitted) { MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first"); }
      if (fTrees.Length == 0) { MLExceptions.Error("Модель не инициализирована или не содержит деревьев.!!Model is not initialized or contains no trees."); }
      int p = fTrees[0].FeatureImportances.Length;
      var avg = new Vector(p);
      for (int t = 0; t < fTrees.Length; t++)
      {
        avg += fTrees[t].FeatureImportances;
      }
      avg *= 1.0 / fTrees.Length;
      var sum = 0.0;
      for (int j = 0; j < avg.Length; j++)
      {
        if (avg[j] < 0.0) { MLExceptions.ArgumentError("Некорректное значение в {0} на позиции {1}!!Invalid value in {0} at index {1}", "FeatureImportances", j); }
        sum += avg[j];
      }
      if (sum > 0.0)
      {
        for (int k = 0; k < avg.Length; k++)
        {
          avg[k] = avg[k] / sum;
        }
      }
      
      return avg;
    }

    /// <summary>
    /// A maxDepth of -1 is shown as ∞. The seed is printed only when the user supplied it.
    /// </summary>
    public override string ToString()
    {
      string result = "";
      string maxDepthStr = fMaxDepth == -1 ? "∞" : fMaxDepth.ToString();
      string seedStr = fUserProvidedSeed ? $", seed={fRandomSeed}" : "";

      result = "RandomForestClassifier(" +
        $"nTrees={fNTrees}, " +
        $"maxDepth={maxDepthStr}, " +
        $"minSamplesSplit={fMinSamplesSplit}, " +
        $"minSamplesLeaf={fMinSamplesLeaf}, " +
        $"maxFeatures={fMaxFeaturesMode}" +
        seedStr +
        ")";
      
      return result;
    }

    /// <summary>
    /// Hides the base Name and returns the runtime type name.
    /// </summary>
    public new string Name()
    {
      RandomForestClassifier self = this;
      string result = "";
      result = self.GetType().Name;
      return result;
    }

    public void SetClassLabels(string[] classes)
    {
      if (fLabels == null) { fLabels = new ClassifierLabelHelper(); }
      fLabels.SetClassLabels(classes);
    }

    /// <summary>
    /// Raises an error if no label helper exists yet, meaning neither Fit nor SetClassLabels has
    /// run.
    /// </summary>
    public string[] GetClassLabels()
    {
      string[] result;
      if (fLabels == null) { MLExceptions.ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set"); }
      result = fLabels.GetClassLabels();
      return result;
    }

    public new bool IsFitted => base.IsFitted;

  }
}
