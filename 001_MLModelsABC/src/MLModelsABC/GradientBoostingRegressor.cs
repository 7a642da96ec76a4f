using System;
using MLUtilsABC;
using MLCoreABC;
using MLExceptions;
using MLModelsABC_implementation______;
using LinearAlgebraML;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using MLModelsABC;

namespace MLModelsABC
{
  /// <summary>Gradient Boosting Regressor for one-dimensional regression.  
  /// Gradient Boosting Regressor для одномерной регрессии.</summary>
  /// <remarks>EN: 1) ComputeTrainLossMasked returns Double.PositiveInfinity when no rows are selected. 
  /// 2) Default value for HuberDelta = 1.0. <br></br>RU: 1) ComputeTrainLossMasked возвращает Double.PositiveInfinity, если не выбрано ни одной строки. 
  /// 2) Значение по умолчанию для HuberDelta = 1.0.</remarks>
  public class GradientBoostingRegressor : IRegressor, IModel, IMatrixStep, IPipelineStep
  {
    internal int fNEstimators;
    internal double fLearningRate;
    internal int fMaxDepth;
    internal int fMinSamplesSplit;
    internal int fMinSamplesLeaf;
    internal double fSubsample;
    internal List<DecisionTreeRegressor> fEstimators;
    internal double fInitValue;
    internal bool fFitted;
    internal int fFeatureCount;
    internal TGBLoss fLoss;
    internal double fHuberDelta;
    internal int fEarlyStoppingPatience;
    internal List<double> fTrainLossHistory;
    internal double fBestTrainLoss;
    internal int fBestIteration;
    internal List<double> fValLossHistory;
    internal double fBestScoreLoss;
    internal Vector fFeatureImportances;
    internal double fQuantileAlpha;        // EN: Quantile level alpha ∈ (0,1) for TGBLoss.Quantile; RU: Уровень квантиля alpha ∈ (0,1) для TGBLoss.Quantile
    internal double fLeafL2;               // EN: L2 weight for tree leaves; RU: L2-вес для листьев деревьев
    internal bool fUseOOBEarlyStopping;    // EN: Use OOB loss for early stopping; RU: Использовать OOB loss для ранней остановки
    internal List<double> fOOBLossHistory; // EN: OOB loss history; RU: История OOB loss
    internal int fRandomSeed;              // EN: Effective seed used for subsampling; RU: Эффективное seed для subsampling
    internal Random RandomGenerator;       // EN: Random generator used for subsampling; RU: Генератор случайных чисел для subsampling
    internal bool fUserProvidedSeed;

/// <summary>Gradient Boosting Regressor with SquaredError, Huber or Quantile loss for one-dimensional regression.
/// Gradient Boosting Regressor с функцией потерь SquaredError, Huber или Quantile для одномерной регрессии.</summary>
/// <param name="nEstimators">Number of boosting stages - number of decision trees sequentially added.
/// Количество итераций бустинга</param>
/// <param name="learningRate">Learning rate shrinks the contribution of each tree [0.01 - 0.3].
/// Темп уменьшает вклад каждого дерева [0.01 - 0.3]</param>
/// <param name="maxDepth">Maximum tree depth of each decision tree — controls model complexity and overfitting.
/// Максимальная глубина каждого дерева решений — управляет сложностью модели и переобучением</param>
/// <param name="minSamplesSplit">Minimum number of samples required to split an internal node = min 2.
/// Минимальное количество образцов для разделения внутреннего узла = min 2</param>
/// <param name="minSamplesLeaf">Minimum number of samples in leaf for each decision tree = min 1.
/// Минимальное количество образцов в листе для каждого дерева = min 1.</param>
/// <param name="subsample">Subsample share of the whole dataset = (0, 1].
/// Доля подвыборки от всего набора данных  = (0, 1].</param>
/// <param name="loss">Loss function for gradient boosting = [TGBLoss.SquaredError, TGBLoss.Huber, TGBLoss.Quantile].
/// Функция потерь для градиентного бустинга = [TGBLoss.SquaredError, TGBLoss.Huber, TGBLoss.Quantile].</param>
/// <param name="huberDelta">Delta parameter for Huber loss function. Default=1.0.
/// Параметр дельта для функции потери Хубера.</param>
/// <param name="earlyStoppingPatience">Number of iterations with no improvement in training loss before stopping. 0 stands the option off.
/// Количество итераций при отсутствии улучшения потерь обучения до остановки. 0 отключает опцию.</param>
/// <exception cref="MLArgumentOutOfRangeError">Неверное значение параметра!!Wrong parameter value!!</exception>
/// <remarks>EN: This implementation uses the selected loss and handles single-target regression data.<br></br>
/// RU: Данная реализация использует выбранную функцию потерь и работает с данными регрессии с одной целевой переменной.</remarks>
    public GradientBoostingRegressor(int nEstimators = 100, double learningRate = 0.1, int maxDepth = 3,
                                     int minSamplesSplit = 2, int minSamplesLeaf = 1, double subsample = 1.0,
                                     TGBLoss loss = TGBLoss.SquaredError, double huberDelta = 1.0,
                                     int earlyStoppingPatience = 0,
                                     double quantileAlpha = 0.5, double leafL2 = 0.0,
                                     bool useOOBEarlyStopping = false,
                                     int seed = -1)
    {
      if (nEstimators <= 0)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр nEstimators должен быть > 0!!nEstimators must be > 0");
      if (learningRate <= 0)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр learningRate должен быть > 0!!learningRate must be > 0");
      if (subsample <= 0 || subsample > 1.0)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр subsample должен быть в диапазоне (0, 1]!!subsample must be in (0, 1]");
      if (maxDepth <= 0)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("maxDepth должен быть > 0!!maxDepth must be > 0", maxDepth);
      if (minSamplesSplit < 2)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("minSamplesSplit должно быть >= 2 ({0}).!!minSamplesSplit must be >= 2 ({0}).", minSamplesSplit);
      if (minSamplesLeaf < 1)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("minSamplesLeaf должно быть >= 1 ({0}).!!minSamplesLeaf must be >= 1 ({0}).", minSamplesLeaf);
      if (minSamplesSplit < 2 * minSamplesLeaf)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError(
          "minSamplesSplit ({1}) должен быть >= 2 * minSamplesLeaf ({0}).!!minSamplesSplit ({1}) must be >= 2 * minSamplesLeaf ({0}).",
          minSamplesLeaf, minSamplesSplit);
      if (maxDepth > 1000)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("maxDepth слишком велик {0}. Возможен переполнение стека!!maxDepth is too large {0}. It may cause stack overflow", maxDepth);
      fNEstimators = nEstimators;
      fLearningRate = learningRate;
      fMaxDepth = maxDepth;
      fMinSamplesSplit = minSamplesSplit;
      fMinSamplesLeaf = minSamplesLeaf;
      fSubsample = subsample;
      fEstimators = new List<DecisionTreeRegressor>();
      fFitted = false;
      fRandomSeed = MLUtilsABC.MLUtilsABC.ResolveRandomSeed(seed, ref fUserProvidedSeed);
      RandomGenerator = new Random(fRandomSeed);
      if (huberDelta <= 0)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("huberDelta должно быть > 0 ({0}).!!huberDelta must be > 0 ({0}).", huberDelta);
      if (earlyStoppingPatience < 0)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("earlyStoppingPatience должно быть >= 0 ({0}).!!earlyStoppingPatience must be >= 0 ({0}).", earlyStoppingPatience);
      if (quantileAlpha <= 0 || quantileAlpha >= 1)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("quantileAlpha должно быть в (0,1) ({0}).!!quantileAlpha must be in (0,1) ({0}).", quantileAlpha);
      if (leafL2 < 0)
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("leafL2 должно быть >= 0 ({0}).!!leafL2 must be >= 0 ({0}).", leafL2);
      fLoss = loss;
      fHuberDelta = huberDelta;
      fEarlyStoppingPatience = earlyStoppingPatience;
      fTrainLossHistory = new List<double>();
      fValLossHistory = new List<double>();
      fQuantileAlpha = quantileAlpha;
      fLeafL2 = leafL2;
      fUseOOBEarlyStopping = useOOBEarlyStopping;
      fOOBLossHistory = new List<double>();

    }

    //public property TrainLossHistory : System.Collections.Generic.List<System.Double>
    public List<double> TrainLossHistory
    {
      get
      {
        return fTrainLossHistory;
      }
    }

    //public property ValLossHistory : System.Collections.Generic.List<System.Double>
    public List<double> ValLossHistory
    {
      get
      {
        return fValLossHistory;
      }
    }

    //public property BestIteration : System.Int32
    public int BestIteration
    {
      get
      {
        return fBestIteration;
      }
    }

    //public property OOBLossHistory : System.Collections.Generic.List<System.Double>
    public List<double> OOBLossHistory
    {
      get
      {
        return fOOBLossHistory;
      }
    }

    //public property IsFitted : System.Boolean
    public bool IsFitted
    {
      get
      {
        return fFitted;
      }
    }

    internal double ComputeQuantile(Vector y, double alpha)
    { //ComputeQuantile
      double result = default(double);
      int n = 0;
      double[] sorted = null;
      int idx = 0;
      n = y.Length;
      if ((alpha <= 0) || (alpha >= 1))
        MLExceptions.MLExceptions.ArgumentOutOfRangeError("Quantile alpha must be in (0,1)!!Quantile alpha must be in (0,1)");
      sorted = new double[n];
      for (var I = 0; I <= n - 1; I++)
        sorted[I] = y[I];
      Array.Sort(sorted);
      idx = Convert.ToInt32(Math.Floor(alpha * (n - 1)));
      result = sorted[idx];
      return result;
    } //ComputeQuantile


    internal void ComputePseudoResiduals(Vector y, Vector yPred, Vector r)
    { //ComputePseudoResiduals
      int n = 0;
      TGBLoss tmp = default(TGBLoss);
      double res = default(double);
      n = y.Length;
      
      tmp = fLoss;
      switch (tmp)
      {
          case TGBLoss.SquaredError:
            for (var I = 0; I <= n - 1; I++) //ComputePseudoResiduals
              r[I] = y[I] - yPred[I];
            break;

          case TGBLoss.Huber:
            for (var I = 0; I <= n - 1; I++)
            { //ComputePseudoResiduals
              res = y[I] - yPred[I];
              if (Math.Abs(res) <= fHuberDelta)
                r[I] = res;
              else
                r[I] = fHuberDelta * PABCSystem.PABCSystem.Sign(res);
            } //ComputePseudoResiduals
            break;

        case TGBLoss.Quantile:
          for (var I = 0; I <= n - 1; I++) //ComputePseudoResiduals
            {
            res = y[I] - yPred[I];
            if (res > 0)
              r[I] = fQuantileAlpha;
            else
              r[I] = fQuantileAlpha - 1.0;
          }; //ComputePseudoResiduals
            break;
      }
    } //ComputePseudoResiduals


    internal double ComputeTrainLoss(Vector y, Vector yPred)
    { //ComputeTrainLoss
      double result = default(double);
      bool divergenceFlag = false;
      int n = 0;
      double sum = 0;
      double diff = default(double);
      double tmp = default(double);
      double res = default(double);
      double absRes = default(double);

      n = y.Length;
      if (n == 0)
      { //ComputeTrainLoss
        result = 0;
        return result;
      } //ComputeTrainLoss
      sum = 0;
      switch (fLoss)
      {
          case TGBLoss.SquaredError:
              for (var I = 0; I <= n - 1; I++) //ComputeTrainLoss
              {
            diff = y[I] - yPred[I];
            sum = sum + 0.5 * diff * diff;
              } //ComputeTrainLoss
              break;

          case TGBLoss.Huber:
              for (var I = 0; I <= n - 1; I++) //ComputeTrainLoss
              {
            res = y[I] - yPred[I];
            absRes = Math.Abs(res);
            if (absRes <= fHuberDelta)
              sum = sum + 0.5 * res * res;
            else
              sum = sum + fHuberDelta * (absRes - 0.5 * fHuberDelta);
              } //ComputeTrainLoss
              break;

              case TGBLoss.Quantile:
                for (var I = 0; I <= n - 1; I++) //ComputeTrainLoss
                {
                    res = y[I] - yPred[I];
                    if (res >= 0)
                        sum = sum + (fQuantileAlpha) * res;
                    else
                        sum = sum + (fQuantileAlpha - 1) * res;
                }; //ComputeTrainLoss
                      break;
      }

      tmp = sum / n;


      if (divergenceFlag || Double.IsNaN(tmp) || Double.IsInfinity(tmp))
        MLExceptions.MLExceptions.ArgumentError("Обучение разошлось. Попробуйте уменьшить learning rate.!!Training diverged. Try reducing the learning rate.");
      result = tmp;
      return result;
    } //ComputeTrainLoss

      internal double ComputeTrainLossMasked(Vector yTrue, Vector yPred, bool[] mask)
      { //ComputeTrainLossMasked
          double result = 0.0;
          int n = yTrue.Length;
          double sum = 0.0;
          int count = 0;

          switch (fLoss)
          {
              case TGBLoss.SquaredError:
                  for (var I = 0; I <= n - 1; I++)    //ComputeTrainLossMasked
                  {
                      if (mask[I])
                      {
                          double diff = yTrue[I] - yPred[I];
                          sum += 0.5 * diff * diff;
                          count++;
                      }
                  }   //ComputeTrainLossMasked
                  break;

        case TGBLoss.Huber:
          for (var I = 0; I <= n - 1; I++)     //ComputeTrainLossMasked
          {
            if (mask[I])
            {
              double res = yTrue[I] - yPred[I];
                    double absRes = Math.Abs(res);
              if (absRes <= fHuberDelta)
                sum += 0.5 * res * res;
              else
                sum += fHuberDelta * (absRes - 0.5 * fHuberDelta);
              count++;
            }
          }    //ComputeTrainLossMasked
          break;

        case TGBLoss.Quantile:
          for (var I = 0; I <= n - 1; I++)     //ComputeTrainLossMasked
          {
            if (mask[I])
            {
              double res = yTrue[I] - yPred[I];
              if (res > 0)
                sum += fQuantileAlpha * res;
              else
                sum += (fQuantileAlpha - 1.0) * res;
              count++;
            }
          }   //ComputeTrainLossMasked
          break;
      }

          if (count == 0)
              result = Double.PositiveInfinity;
          else
              result = sum / count;

          return result;
      }    //ComputeTrainLossMasked


      internal IRegressor FitInternal(Matrix XTrain, Vector yTrain, Matrix XVal = null, Vector yVal = null, bool useValidation = false)
    { //FitInternal
      IRegressor result = default(IRegressor);
      int n = 0;
      Vector f = null;
      int[][] preSortedOrders = null;
      bool useSubsampling = false;
      bool useOOBScoring = false;
      int patienceCounter = 0;
      Vector yPred = null;
      DecisionTreeRegressor tree = null;
      Vector treeOOBPred = null;
      Vector predVal = null;
      double trainLoss = default(double);

      if (XTrain == null)
        MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
      if (yTrain == null)
        MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil");
      if (MLConfig.ValidateFiniteInputs)
      { //FitInternal
        MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForFit(XTrain);
        MLModelsABC_implementation______.MLModelsABC_implementation______.CheckYForFit(yTrain);
      } //FitInternal
      if (XTrain.RowCount == 0)
        MLExceptions.MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty");
      if (XTrain.RowCount != yTrain.Length)
        MLExceptions.MLExceptions.DimensionError("Размеры X и y не совпадают: X={0}, y={1}!!X and y size mismatch: X={0}, y={1}", XTrain.RowCount, yTrain.Length);
      if (useValidation)
      { //FitInternal
        if (XVal == null)
          MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
        if (yVal == null)
          MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil");
        if (MLConfig.ValidateFiniteInputs)
        { //FitInternal
          MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(XVal);
          MLModelsABC_implementation______.MLModelsABC_implementation______.CheckYForFit(yVal);
        } //FitInternal
        if (XVal.RowCount != yVal.Length)
          MLExceptions.MLExceptions.DimensionError("Размеры X и y не совпадают: X={0}, y={1}!!X and y size mismatch: X={0}, y={1}", XVal.RowCount, yVal.Length);
        if (XVal.ColCount != XTrain.ColCount)
          MLExceptions.MLExceptions.DimensionError("Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}", XVal.ColCount, XTrain.ColCount);
      } //FitInternal
      if ((fUseOOBEarlyStopping) && (!(fSubsample < 1.0)))
        MLExceptions.MLExceptions.ArgumentError("Для OOB early stopping требуется subsample < 1.0!!OOB early stopping requires subsample < 1.0");
      fOOBLossHistory.Clear();
      fEstimators.Clear();
      fFeatureCount = XTrain.ColCount;
      fTrainLossHistory.Clear();
      fValLossHistory.Clear();
      fBestIteration = -1;
      fBestScoreLoss = Double.PositiveInfinity;
      patienceCounter = 0;

      //init value
      switch (fLoss)
      {
          case TGBLoss.Quantile:
              fInitValue = ComputeQuantile(yTrain, fQuantileAlpha);
              break;
          default:
              fInitValue = yTrain.Average();
              break;
      }

      n = yTrain.Length;
      //FitInternal
      yPred = new Vector(n);
      for (var I = 0; I <= n - 1; I++)
        yPred[I] = fInitValue;
      f = new Vector(n);
      //PreSortAllFeatures
      preSortedOrders = MLModelsABC_implementation______.MLModelsABC_implementation______.BuildPreSortedOrders(XTrain);
      useSubsampling = fSubsample < 1.0;
      useOOBScoring = (!useValidation) && (useSubsampling) && (fEarlyStoppingPatience > 0) && (fUseOOBEarlyStopping);
      //OOB accumulators
      treeOOBPred = new Vector(n);
      int[] oobCounts = new int[n];
      if (useValidation)
      {   //if (useValidation)
          int valLen = yVal.Length;
          predVal = new Vector(valLen);
          for (var J = 0; J <= valLen - 1; J++)
              predVal[J] = fInitValue;
      }   //if (useValidation)
      for (var M = 0; M <= fNEstimators - 1; M++)
      { //FitInternal
        ComputePseudoResiduals(yTrain, yPred, f);
        int treeSeed = RandomGenerator.Next(Int32.MaxValue);
        tree = new DecisionTreeRegressor(fMaxDepth, fMinSamplesSplit, fMinSamplesLeaf, fLeafL2, treeSeed);
        tree.SetPreSortedOrders(preSortedOrders);
        //EN: Subsampling of training rows; pick inbag rows then fit the tree on those rows. RU: Подвыборка строк обучения; выбираем строки bag, затем обучаем дерево на этих строках.
        int[] inbagIndices = null;

        bool[] isInbag = null;
        if (useSubsampling)
        {
            inbagIndices = MLModelsABC_implementation______.MLModelsABC_implementation______.BuildSubsampleIndices(n, fSubsample, RandomGenerator);
            tree.SetRowIndices(inbagIndices);
            if (useOOBScoring)
            {   //if(useOOBScoring)
                isInbag = new bool[n];
                for (var K = 0; K <= inbagIndices.Length - 1; K++)
                    isInbag[inbagIndices[K]] = true;
            }   //if(useOOBScoring)
        }
        tree.Fit(XTrain, f);
        fEstimators.Add(tree);
        Vector treePred = tree.Predict(XTrain);
        for (var I = 0; I <= n - 1; I++)
        { //FitInternal
          yPred[I] = yPred[I] + fLearningRate * treePred[I];
        } //FitInternal
        // EN: Accumulate OOB predictions for rows not in tree's subsample
        // RU: Накапливаем OOB предсказания для строк, не попавших в subsample дерева
      if(useOOBScoring)
      {   //if (useOOBScoring)
          for (var I = 0; I <= n - 1; I++)
          {
              if (!isInbag[I])
              {
                  treeOOBPred[I] = treeOOBPred[I] + fLearningRate * treePred[I];
                  oobCounts[I] = oobCounts[I] + 1;
              }
          }
      }   //if (useOOBScoring)

      if (useValidation)
        { //FitInternal
        Vector treeValPred = tree.Predict(XVal);
        for (var I = 0; I <= predVal.Length - 1; I++)
            predVal[I] = predVal[I] + fLearningRate * treeValPred[I];
        } //FitInternal
        trainLoss = ComputeTrainLoss(yTrain, yPred);
        fTrainLossHistory.Add(trainLoss);
        double monitLoss = trainLoss;
        double predValLoss;
        if (useValidation)
        { //FitInternal
          predValLoss = ComputeTrainLoss(yVal, predVal);
          fValLossHistory.Add(predValLoss);
          monitLoss = predValLoss;
        } //FitInternal

        else if (useOOBScoring)
        {   //else if(useOOBScoring)
            //EN: Compute OOB loss over rows that were OOB at least once; fall back to train loss if there are too few of them
            //RU: Считаем OOB loss по строкам, хотя бы раз бывшим OOB; если их слишком мало, используем train loss
            int oobRowCount = 0;
            bool[] oobMask = new bool[n];
            Vector oobPredV = new Vector(n);
            int normIt = M + 1;
            for (var I = 0; I <= n - 1; I++)
            {
                if (oobCounts[I] > 0)
                {
                    oobMask[I] = true;
                    oobPredV[I] = fInitValue + (treeOOBPred[I] / oobCounts[I]) * normIt;
                    oobRowCount++;
                }
                else
                {
                    oobMask[I] = false;
                }
            }
            if (oobRowCount >= Math.Max(1, n / 10))
            {
                monitLoss = ComputeTrainLossMasked(yTrain, oobPredV, oobMask);
                fOOBLossHistory.Add(monitLoss);
            }
            else
            {
                monitLoss = trainLoss;
                fOOBLossHistory.Add(Double.NaN);
            }
        }
        if (fEarlyStoppingPatience > 0)
        { //FitInternal
          if ((fBestScoreLoss - monitLoss) > 1e-12)
          { //FitInternal
            fBestScoreLoss = monitLoss;
            fBestIteration = M;
            patienceCounter = 0;
          } //FitInternal
          else
          { //FitInternal
            patienceCounter = patienceCounter + 1;
            if (patienceCounter >= fEarlyStoppingPatience)
              break;
          } //FitInternal
        } //FitInternal
      } //FitInternal
      //EN: after early stopping trim trees, OOB history and metric histories to best iteration
      //RU: после ранней остановки обрезаем деревья, историю OOB и историю метрик до лучшей итерации
      if ((fEarlyStoppingPatience > 0) && (fBestIteration >= 0))
      { //FitInternal
        int keep = fBestIteration + 1;
        
        if (fEstimators.Count > keep)
          fEstimators.RemoveRange(keep, fEstimators.Count - keep);
        if (fOOBLossHistory.Count > keep)
          fOOBLossHistory.RemoveRange(keep, fOOBLossHistory.Count - keep);
        if (fTrainLossHistory.Count > keep)
          fTrainLossHistory.RemoveRange(keep, fTrainLossHistory.Count - keep);
        if (fValLossHistory.Count > keep)
          fValLossHistory.RemoveRange(keep, fValLossHistory.Count - keep);
      } //FitInternal
      fFitted = true;
      result = this;
      return result;
    } //FitInternal


    //public func Fit(X: LinearAlgebraML.Matrix; y: LinearAlgebraML.Vector): MLCoreABC.IRegressor
    ///<summary>Fit() – fits model to training dataset. Fit() – обучение модели на обучающем наборе данных.
    ///<param>X – training set. X - обучающий набор данных.</param>
    ///<param>y – target value. y - ожидаемый результат.</param>
    ///<returns>Fitted Regression model. Обученная модель.</returns>
    ///</summary>
    ///<exception cref = "MLNullReferenceError"> Matrix is null or vector is null.</exception>
    ///<exception cref = "MLArgumentError"> Empty matrix is not allowed.</exception>
    ///<exception cref = "MLDimensionError"> Count of X rows should be equal to count of y elements.</exception>
    public IRegressor Fit(Matrix X, Vector y)
    { //Fit
      IRegressor result = default(IRegressor);
      result = FitInternal(X, y, null, null, false);
      return result;
    } //Fit

    //public func Predict(X: LinearAlgebraML.Matrix): LinearAlgebraML.Vector
    ///<summary>Predict() – predicts target values for new dataset. Predict() – предсказание значений для нового набора данных.
    ///<param>X – new dataset. X - новый набор данных.</param>
    ///<returns>Prediction vector. Вектор предсказанных значений.</returns>
    ///<remarks>EN: Always call Fit() before using Predict().<br></br>RU: Всегда вызывайте метод Fit() перед использованием Predict().</remarks>
    ///</summary>
    ///<exception cref = "MLNullReferenceError"> Matrix is null.</exception>
    ///<exception cref = "MLArgumentError"> No matrix rows.</exception>
    ///<exception cref = "MLDimensionError"> Count of X columns should be equal to count of trained set columns.</exception>
    public Vector Predict(Matrix X)
    { //Predict
      Vector result = default(Vector);
      int n = 0;
      Vector pred = null;
      List<DecisionTreeRegressor> estimators = null;
      DecisionTreeRegressor tree = null;
      if (!fFitted)
        MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
      if (X == null)
        MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
      if (MLConfig.ValidateFiniteInputs)
        MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(X);
      if (X.ColCount != fFeatureCount)
        MLExceptions.MLExceptions.DimensionError("Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}", X.ColCount, fFeatureCount);
      //EN: Fast local references; avoids fields and property getters in tight loops.
      //RU: Быстрые локальные ссылки; исключают обращения к полям и геттерам свойств в плотных циклах.
      n = X.RowCount;
      pred = new Vector(n);
      for (var I = 0; I <= n - 1; I++)
        pred[I] = fInitValue;
      estimators = fEstimators;
      foreach (var tmp in estimators)
      {
          tree = tmp;
          for (var I = 0; I <= n - 1; I++)
              pred[I] = pred[I] + fLearningRate * tree.PredictOne(X, I);
      }
      result = pred;
      return result;
    } //Predict


    //public func PredictOne(X: LinearAlgebraML.Vector): System.Double
    ///<summary>PredictOne() – predicts the target value for a single data instance. PredictOne() – предсказывает целевое значение для одного образца.
    ///<param>X – data instance vector. X - вектор образца данных.</param>
    ///<returns>Prediction value. Предсказанное значение.</returns>
    ///</summary>
    ///<exception cref = "MLNullReferenceError"> Vector is null.</exception>
    ///<exception cref = "MLArgumentError"> Vector is incorrect.</exception>
    ///<exception cref = "MLDimensionError"> X length should be equal to original rows count Matrix(X) * Vector.</exception>
    public double PredictOne(Vector X)
    { //PredictOne
      double result = default(double);
      result = Predict(MLModelsABC_implementation______.MLModelsABC_implementation______.SingleRowMatrix(X))[0];
      return result;
    } //PredictOne

    //public func Clone(): MLCoreABC.IModel
    ///<summary>Clone() – clones model properties. Clone() – копирует свойства модели.
    ///<returns>Cloned model. Клонированная модель.</returns>
    ///</summary>
    public IModel Clone()
    { //Clone
      IModel result = default(IModel);
      result = new GradientBoostingRegressor(fNEstimators, fLearningRate, fMaxDepth, fMinSamplesSplit, fMinSamplesLeaf, fSubsample, fLoss, fHuberDelta, fEarlyStoppingPatience, fQuantileAlpha, fLeafL2, fUseOOBEarlyStopping, fRandomSeed);
      return result;
    } //Clone



    //public func ToString(): System.String
    ///<summary>ToString() – part of IModel interface.<br></br>ToString() – часть интерфейса IModel.
    ///<returns>String, contains model name and values of initial parameters. String, содержащий имя модели и значения входных параметров.</returns>
    ///</summary>
    public override string ToString()
    { //ToString
      string result = "";
      result = $"GradientBoostingRegressor(" + $"n={fNEstimators}, " + $"lr={fLearningRate}, " + $"maxDepth={fMaxDepth}, " + $"loss={(fLoss)}";
      if (fSubsample != 1.0)
          result += $", subs={fSubsample}";
      if (fEarlyStoppingPatience > 0)
          result += $", earlyStop={fEarlyStoppingPatience}";
      if (fLoss == TGBLoss.Huber)
          result += $", delta={fHuberDelta}";
      if (fLoss == TGBLoss.Quantile)
          result += $", alpha={fQuantileAlpha}";
      if (fLeafL2 != 0.0)
          result += $", leafL2={fLeafL2}";
      if (fUseOOBEarlyStopping)
          result += ", OOB=true";
      if (fUserProvidedSeed)
          result += $", seed={fRandomSeed}";
      result += ")";
      return result;
    } //ToString

    //public func Name(): System.String
    ///<summary>Name() – returns model name.<br></br>Name() – возвращает имя модели.
    ///<returns>Name of the model. Имя модели.</returns>
    ///</summary>
    public string Name()
    { //Name
      string result = "";
      result = this.GetType().Name;
      return result;
    } //Name

  }
} 
