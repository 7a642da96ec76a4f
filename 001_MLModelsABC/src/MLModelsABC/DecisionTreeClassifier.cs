using System;
using LinearAlgebraML;
using MLCoreABC;
using MLExceptions;

namespace MLModelsABC
{
    /// <summary>
    /// Классификатор решающего дерева, построенный на основе алгоритма CART. <para />
    /// Decision tree classifier built on the CART algorithm.
    /// </summary>
    /// <code>
    /// xdata := new Matrix(new real[,]{{1.0,2.0},{3.0,4.0}});
    /// var ydata := new int[]{1,2};
    /// var model := new DecisionTreeClassifier.Create();
    /// model.Fit(xdata, ydata);
    /// Write(Helpers.JoinArr(model.Predict(xdata), ','));
    /// // 1,2
    /// </code>
    public class DecisionTreeClassifier : IClassifier, IModel, IMatrixStep, IPipelineStep, IClassifierInternal
    {
        internal int fMaxDepth;
        internal int fMinSamplesSplit;
        internal int fMinSamplesLeaf;
        internal bool fFitted;
        internal ISplitCriterion fCriterion;
        private bool fDefaultCriterion;
        internal Vector fFeatureImportances;
        internal int fRandomSeed;
        internal int fMaxFeatures;
        internal bool fUserProvidedSeed;
        internal Random fRng;
        internal DecisionTreeCore fCore;
        internal int[] fIndexToClass;
        internal ClassifierLabelHelper fLabels;

        public void InitializeClassifierDefaults()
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

        public override string ToString()
        {
            var __Result__ = "";
            __Result__ = "DecisionTreeClassifier(" + $"maxDepth={fMaxDepth}, " + $"minSamplesSplit={fMinSamplesSplit}, " + $"minSamplesLeaf={fMinSamplesLeaf}" + ")";
            return __Result__;

        }

        /// <summary>
        /// Инициализирует классификатор решающего дерева на основе алгоритма CART. <para />
        /// Initializes a decision tree classifier based on the CART algorithm.
        /// </summary>
        /// <param "maxDepth">Максимальная глубина дерева. Если maxDepth=-1, узлы расширяются до тех пор, пока все листья не станут чистыми или пока все листья не будут содержать меньше, чем MinSamplesSplit выборок. Устанавливается в 10 по умолчанию. <para />Maximum depth of the tree. If maxDepth=-1, nodes keep increasing until all leaves are pure or until all leaves contain less than minSamplesSplit samples. Defaults to 10.</param>
        /// <param "minSamplesSplit">Минимальное количество выборок, необходимое для разделения внутреннего узла. Устанавливается в 2 по умолчанию. <para />Minimum number of samples required to split an internal node. Defaults to 2.</param>
        /// <param "minSamplesLeaf">Минимальное количество выборок, необходимое в листовом узле. Устанавливается в 1 по умолчанию. <para />Minimum number of samples required at a leaf node. Defaults to 1.</param>
        /// <param "criterion">Критерий оценки разделения (Джини или энтропийный), если None, то по умолчанию устанавливается в GiniCriterion. <para />Split quality criterion (Gini or Entropy), if None,defaults to GiniCriterion.</param>
        /// <param "maxFeatures">Количество признаков, возвращаемых в случайном порядке из пула признаков. Устанавливается в 0 (без принудительной привязки) по умолчанию. <para />Number of features returned in a random order from a pool of features. Defaults to 0 (no binding by force).</param>
        /// <returns>Объект класса DecisionTreeClassifier. <para />An object of class DecisionTreeClassifier.</returns>
        /// <code>
        /// xdata := new Matrix(new real[,]{{1.0,2.0},{3.0,4.0}});
        /// var ydata := new int[]{1,2};
        /// // Creating an instance
        /// var model := new DecisionTreeClassifier.Create();
        /// // Teach the model
        /// model.Fit(xdata, ydata);
        /// // Creating a dataset for prediction
        /// var dataset := new Matrix(new real[,]{{1,2}});
        /// // Prediction
        /// Write(Helpers.JoinArr(model.Predict(dataset), ','));
        /// // 1
        /// </code>
        public DecisionTreeClassifier(int maxDepth = 10,
                                      int minSamplesSplit = 2,
                                      int minSamplesLeaf = 1,
                                      ISplitCriterion criterion = null,
                                      int maxFeatures = 0,
                                      int seed = -1)
        {
            InitializeClassifierDefaults();
            if (maxDepth == 0)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("maxDepth должен быть > 0!!maxDepth must be > 0", maxDepth);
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

            if (maxFeatures < 0)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("maxFeatures должен быть >= 0!!maxFeatures must be >= 0");
            }

            fMaxFeatures = maxFeatures;
            fMaxDepth = maxDepth;
            fMinSamplesSplit = minSamplesSplit;
            fMinSamplesLeaf = minSamplesLeaf;
            fCriterion = criterion;
            fRandomSeed = MLUtilsABC.MLUtilsABC.ResolveRandomSeed(seed, ref fUserProvidedSeed);
            fRng = new Random(fRandomSeed);
        }

        /// <summary>
        /// Обучите классификационную модель дерева решений.
        /// </summary>
        /// <param "X">Обучающие данные</param>
        /// <param "y">Целевые значения (метки классов, числа >= 0)</param>
        /// <returns>Обученная модель решающего дерева.</returns>
        /// <code>
        /// xdata := new Matrix(new real[,]{{1.0,2.0},{3.0,4.0}});
        /// var ydata := new int[]{1,2};
        /// var model := new DecisionTreeClassifier.Create();
        /// model.Fit(xdata, ydata);
        /// Write(Helpers.JoinArr(model.Predict(xdata), ','));
        /// // 1,2
        /// </code>
        public IClassifier Fit(Matrix X, int[] y)
        {
            var __Result__ = default(IClassifier);
            Vector yd;
            int[] classes = default;
            if (X == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
            }

            if (y == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil");
            }

            if (MLConfig.ValidateFiniteInputs)
            {
                { MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForFit(X); }
            }

            if (X.RowCount == 0)
            {
                MLExceptions.MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty");
            }

            if (X.RowCount != y.Length)
            {
                MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", X.RowCount, y.Length);
            }

            this.fFeatureImportances = new Vector(X.ColCount);
            // Encode labels to internal indices 0..K-1 and store mapping
            var encoded = MLUtilsABC.MLUtilsABC.EncodeLabelsInt(y, ref classes);
            if (classes.Length < 2)
            {
                MLExceptions.MLExceptions.ArgumentError("Необходимо как минимум два различных класса!!At least two distinct classes are required");
            }

            // Create default criterion if not provided
            if (this.fCriterion == null || this.fDefaultCriterion)
            {
                this.fCriterion = new GiniCriterion(classes.Length);
                this.fDefaultCriterion = true;
            }

            this.fIndexToClass = classes;
            if (fLabels == null)
            {
                fLabels = new ClassifierLabelHelper();
            }

            this.fLabels.SetClassValues(this.fIndexToClass);
            this.fLabels.BuildDefaultClassLabels();
            // Prepare target vector of encoded indices
            yd = new Vector(encoded);
            // Create core and perform induction greedy allocation on encoded targets
            this.fCore = new DecisionTreeCore(fMaxDepth, fMinSamplesSplit, fMinSamplesLeaf, fCriterion, classes.Length, fMaxFeatures, fRandomSeed);
            this.fCore.Fit(X, yd);
            this.fFitted = true;
            __Result__ = this;
            return __Result__;

        }

        /// <summary>
        /// Перформирует прогноз используя обученную модель DecisionTreeClassifier. <para />
        /// Performs a prediction using a trained DecisionTreeClassifier model.
        /// </summary>
        /// <param "X">Массив 2D выборки для прогнозирования. <para />2D-sample array for prediction.</param>
        /// <returns>Предсказанные метки классов.</returns>
        /// <code>
        /// xdata := new Matrix(new real[,]{{1.0,2.0},{3.0,4.0}});
        /// var ydata := new int[]{1,2};
        /// var model := new DecisionTreeClassifier.Create();
        /// model.Fit(xdata, ydata);
        /// Write(Helpers.JoinArr(model.Predict(xdata), ','));
        /// // 1,2
        /// var dataset := new Matrix(new real[,]{{1,2}});
        /// Write(model.Predict(dataset)[0]);
        /// // 1
        /// </code>
        public int[] Predict(Matrix X)
        {
            var __Result__ = default(int[]);
            object[] _params;
            int[] codes;
            if (!this.fFitted)
            {
                _params = new object[] { };
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first", _params);
            }

            if (X == null)
            {
                _params = new object[] { };
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil", _params);
            }

            if (MLConfig.ValidateFiniteInputs)
            {
                { MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForPredict(X); }
            }

            if (X.ColCount != this.fFeatureImportances.Length)
            {
                MLExceptions.MLExceptions.DimensionError("Число признаков не совпадает: {0} и {1}!!Feature count mismatch: {0}, {1}", X.ColCount, this.fFeatureImportances.Length);
            }

            if (fLabels == null)
            {
                _params = new object[] { };
                MLExceptions.MLExceptions.ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set", _params);
            }

            codes = fCore.Predict(X);
            __Result__ = fLabels.DecodePredictions(codes);
            return __Result__;

        }

        /// <summary>
        /// Обученная модель получает один объект Vector, возвращает предсказанный класс для него. <para />
        /// The trained model receives one Vector object and returns the predicted class for it.
        /// </summary>
        /// <param "X">Предмет прогноза.</param>
        /// <returns>Предсказанный класс.</returns>
        /// <code>
        /// Vector xdata, ydata;
        /// InitiateData(xdata, ydata);
        /// var model := new MLModelsABC.DecisionTreeClassifier();
        /// model.Fit(xdata, ydata);
        /// // PredictOne : 2 => False
        /// Print("PredictOne : 2 =>", model.PredictOne(new Vector(new real[] {2})));
        /// </code>
        public int PredictOne(Vector X)
        {
            var __Result__ = default(int);
            var singleRowMatrix = MLModelsABC_implementation______.MLModelsABC_implementation______.SingleRowMatrix(X);
            __Result__ = this.Predict(singleRowMatrix)[0];
            return __Result__;

        }

        /// <summary>
        /// Возвращает текстовые метки классов, предсказанные для нескольких выборок. <para />
        /// Returns the text class labels predicted for multiple samples.
        /// </summary>
        /// <param name="X">2D-выборка для предсказания. <para />2D sample for prediction.</param>
        /// <returns>Метки предсказанных классов. <para />Labels of the predicted classes.</returns>
        /// <code>
        /// Vector xdata, ydata;
        /// InitiateData(xdata, ydata);
        /// var model := new MLModelsABC.DecisionTreeClassifier();
        /// model.Fit(xdata, ydata);
        /// model.SetClassLabels(new string[] {"A", "B"});
        /// Print("Labels", Helpers.JoinArr(model.PredictLabels(new Matrix(new real[,] {{-1},{2},{3}}))));
        /// </code>
        public string[] PredictLabels(Matrix X)
        {
            string[] labels = default;
            int[] codes;
            {
                object[] _params;
                if (fLabels == null)
                {
                    _params = new object[] { };
                    MLExceptions.MLExceptions.ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set", _params);
                }

                codes = this.Predict(X);
                var oldCount = 0;
                if (labels != null) oldCount = labels.Length;
                var newCount = codes.Length;
                System.Array.Resize(ref labels, newCount);
                for (var i = oldCount; i <= newCount - 1; i++)
                {
                    if (labels[i] == null || labels[i] == "")
                    {
                        labels[i] = "";
                    }
                }

                for (var i = 0; i <= codes.Length - 1; i++)
                {
                    labels[i] = fLabels.ClassLabelOfValue(codes[i]);
                }

                return labels;
            }

        }

        /// <summary>
        /// Returns the name of the model.<para />
        /// Возвращает название модели.
        /// </summary>
        public string Name()
        {
            var __Result__ = "";
            __Result__ = this.GetType().Name;
            return __Result__;

        }

        /// <summary>
        /// Sets custom class labels for label output. <para />
        /// Устанавливает пользовательские метки классов для их вывода.
        /// </summary>
        /// <code>
        /// Vector xdata, ydata;
        /// InitiateData(xdata, ydata);
        /// var model := new MLModelsABC.DecisionTreeClassifier();
        /// model.Fit(xdata, ydata);
        /// model.SetClassLabels(new string[] {"A", "B"});
        /// Print("Labels", Helpers.JoinArr(model.PredictLabels(new Matrix(new real[,] {{-1},{2},{3}}))));
        /// // Labels : A,B,B
        /// </code>
        public void SetClassLabels(string[] classes)
        {
            if (fLabels == null)
            {
                fLabels = new ClassifierLabelHelper();
            }

            fLabels.SetClassLabels(classes);
        }

        /// <summary>
        /// Gets class labels.<para />
        /// Получает метки классов.
        /// </summary>
        /// <returns>Метки (строки), явно определяющие классы модели. <para />A labels (strings) that explicitly define model classes.</returns>
        /// <code>
        /// Vector xdata, ydata;
        /// InitiateData(xdata, ydata);
        /// var model := new MLModelsABC.DecisionTreeClassifier();
        /// model.Fit(xdata, ydata);
        /// var labels := model.GetClassLabels();
        /// Print(labels.Length);
        /// // 2
        /// foreach (var c in labels) begin {Print(c);} 
        /// // Printed : True, False
        /// end;
        /// </code>
        public string[] GetClassLabels()
        {
            var __Result__ = default(string[]);
            {
                object[] _params;
                if (fLabels == null)
                {
                    _params = new object[] { };
                    MLExceptions.MLExceptions.ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set", _params);
                }

                __Result__ = fLabels.GetClassLabels();
                return __Result__;

            }

        }

        /// <summary>
        /// Создаёт необученную копию модели с теми же параметрами. <para />
        /// Creates an unfitted copy of the model with the same parameters.
        /// </summary>
        /// <returns>Объект модели. <para />The model object.</returns>
        public IModel Clone()
        {
            var __Result__ = default(IModel);
            __Result__ = new DecisionTreeClassifier(fMaxDepth, fMinSamplesSplit, fMinSamplesLeaf, fDefaultCriterion ? null : fCriterion, fMaxFeatures, fRandomSeed);
            return __Result__;

        }
    }

}
