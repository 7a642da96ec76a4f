/*
 * Wraps a chain of DataFrame preprocessors, matrix transformers and an optional unsupervised model
 * into one pipeline object. During fitting, PrepareMatrix fits and applies each DataFrame step in
 * order. ResolveFinalFeatures then fixes the surviving column list in fFinalFeatures, the frame
 * becomes a Matrix, FitTransformMatrix fits and applies each matrix step, and the model is fitted
 * last. Transform and Predict replay the already-fitted steps without refitting and rebuild the
 * matrix from the stored fFinalFeatures, so a fit must run first. Add keeps the order DataFrame
 * steps, then matrix steps, then one model.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DataFrameABC;
using LinearAlgebraML;
using MLCoreABC;
using PreprocessorABC;
using MLExceptions;
using DataAdapters_implementation______;

namespace MLPipelineABC
{
    /// <summary>
    /// Holds the step lists, feature names and fitted flag, plus the shared fit/transform plumbing.
    /// Subclasses supply ValidateSchema, which PrepareMatrix calls before any step runs.
    /// </summary>
    public abstract class PipelineBase
    {
        /// <summary>
        /// Список шагов всегда работающих на уровне DataFrame
        /// </summary>
        protected internal List<IPreprocessor> fDataSteps;

        /// <summary>
        /// Список шагов всегда работающих на уровне матриц (последовательность должна быть линейной а все матрицы совместимыми)
        /// </summary>
        protected internal List<ITransformer> fMatrixSteps;

        /// <summary>
        /// Список признаков на входе модели
        /// </summary>
        protected internal string[] fFeatures;

        /// <summary>
        /// Итоговый список признаков после предобработки pipeline.
        /// Фиксируется на этапе Fit и используется при сборке матриц для Transform/Predict.
        /// Если pipeline не обучен — значение может быть null.
        /// </summary>
        protected internal string[] fFinalFeatures;

        /// <summary>
        /// Выполнен ли Fit
        /// </summary>
        protected internal bool fFitted;

        /// <summary>
        /// Called by PrepareMatrix on the untransformed frame, so it checks the columns the caller
        /// passed in, not columns produced by the steps.
        /// </summary>
        protected internal abstract void ValidateSchema(DataFrame df);

        /// <summary>
        /// Rejects a null or empty list, null or empty names, and repeated names. The HashSet finds
        /// duplicates in one pass: for {"a","b","a"} the check fails on the third entry.
        /// </summary>
        protected internal static void ValidateFeatureList(string[] features)
        {
            if (features == null || features.Length == 0)
                MLExceptions.MLExceptions.ArgumentError(
                    "Список признаков пуст!!Feature list must not be empty");

            var seen = new HashSet<string>();
            foreach (var f in features)
            {
                if (f == null || f == "")
                    MLExceptions.MLExceptions.ArgumentError(
                        "Имя признака не может быть пустым!!Feature name cannot be empty");
                if (seen.Contains(f))
                    MLExceptions.MLExceptions.ArgumentError(
                        "Повторяющийся признак: {0}!!Duplicate feature: {0}", f);
                seen.Add(f);
            }
        }

        /// <summary>
        /// Maps each requested feature to the columns that actually exist after preprocessing,
        /// keeping the order of fFeatures. For example, features {"city","age"} with an expander
        /// turning city into city_A and city_B give {"city_A","city_B","age"}, provided all three
        /// columns are present in current.
        /// </summary>
        protected internal string[] ResolveFinalFeatures(DataFrame current)
        {
            if (current == null)
                MLExceptions.MLExceptions.ArgumentNullError(
                    "Аргумент {0} равен nil!!Argument {0} is null", "current");
            var list = new List<string>();
            foreach (var requestedFeature in fFeatures)
            {
                var expanded = false;
                // Only the first expander with a non-empty answer is used (see the break below);
                // later expanders are not asked about this feature.
                for (var i = 0; i <= fDataSteps.Count - 1; i += 1)
                {
                    var expanderStep = fDataSteps[i] as IColumnExpander;
                    if (expanderStep == null) continue;
                    var cols = expanderStep.GetExpandedColumns(requestedFeature);
                    if (cols != null && cols.Length > 0)
                    {
                        foreach (var col in cols)
                        {
                            // Expanded columns that a later step removed are skipped silently. The
                            // Contains check keeps the result free of repeats across features.
                            if (current.HasColumn(col) && !list.Contains(col))
                                list.Add(col);
                        }
                        expanded = true;
                        break;
                    }
                }
                // An expanded feature is not also added under its own name, even if that column
                // still exists.
                if (expanded) continue;
                if (current.HasColumn(requestedFeature) && !list.Contains(requestedFeature))
                    list.Add(requestedFeature);
            }
            // An empty result means every requested feature was dropped, or renamed with no
            // expander mapping, so no matrix can be built.
            if (list.Count == 0)
                MLExceptions.MLExceptions.ArgumentError(
                    "После предобработки конвейера не осталось признаков для обучения модели!!No features remain after pipeline preprocessing");
            return list.ToArray();
        }

        /// <summary>
        /// Fit-time path for DataFrame steps. It validates the raw frame, then fits each step on
        /// the previous step's output and transforms with it. It then fixes fFinalFeatures and
        /// converts the frame to a Matrix; the ref parameter hands the final transformed frame back
        /// to the caller.
        /// </summary>
        protected internal Matrix PrepareMatrix(DataFrame df, ref DataFrame current)
        {
            if (df == null)
                MLExceptions.MLExceptions.ArgumentNullError(
                    "Аргумент {0} равен nil!!Argument {0} is null", "df");
            current = df;
            ValidateSchema(current);
            for (var i = 0; i <= fDataSteps.Count - 1; i += 1)
            {
                var existingCount = current.RowCount();
                // Fit returns the step instance to keep, so the list slot is replaced, and
                // Transform on the next line uses that returned instance.
                fDataSteps[i] = fDataSteps[i].Fit(current);
                current = fDataSteps[i].Transform(current);
                // The row count must not change, so that rows of the resulting matrix stay aligned
                // with the rows of the input frame.
                if (current.RowCount() != existingCount)
                    MLExceptions.MLExceptions.Error(
                        "DataFrame-преобразователь не должен изменять число строк!!DataFrame preprocessor must preserve RowCount");
            }
            // Features are resolved after all steps have run, so the list reflects columns created
            // or removed by them. It is stored for later Transform and Predict calls.
            fFinalFeatures = ResolveFinalFeatures(current);
            var res = DataAdapters_implementation______.DataAdapters_implementation______.ToMatrix(current, fFinalFeatures);
            return res;
        }

        /// <summary>
        /// Replays the fitted DataFrame steps without refitting them, with the same row-count check
        /// used at fit time.
        /// </summary>
        protected internal DataFrame TransformDataFrame(DataFrame df)
        {
            if (df == null)
                MLExceptions.MLExceptions.ArgumentNullError(
                    "Аргумент {0} равен nil!!Argument {0} is null", "df");
            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError(
                    "Метод Fit() не вызван!!Fit() must be called first");
            var current = df;
            foreach (var step in fDataSteps)
            {
                var existingCount = current.RowCount();
                current = step.Transform(current);
                if (current.RowCount() != existingCount)
                    MLExceptions.MLExceptions.Error(
                        "DataFrame-преобразователь не должен изменять число строк!!DataFrame preprocessor must preserve RowCount");
            }
            return current;
        }

        /// <summary>
        /// Transform/predict-time path. It runs df through the fitted DataFrame steps and checks
        /// that each stored final feature is present. It then builds the matrix in fFinalFeatures
        /// order, so columns match the fit-time layout, and applies the fitted matrix steps.
        /// </summary>
        protected internal Matrix BuildFeatureMatrix(DataFrame df)
        {
            Matrix result;
            if (df == null)
                MLExceptions.MLExceptions.ArgumentNullError(
                    "Аргумент {0} равен nil!!Argument {0} is null", "df");
            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError(
                    "Метод Fit() не вызван!!Fit() must be called first");
            var current = TransformDataFrame(df);
            // Guards against a fitted flag with no stored feature list, which ToMatrix below needs
            // to set its column order.
            if (fFinalFeatures == null)
                MLExceptions.MLExceptions.Error(
                    "Внутренняя ошибка pipeline: итоговый набор признаков не определён. Возможно, Fit не был выполнен корректно!!Pipeline internal error: final feature set is not defined. Fit may not have been executed correctly");
            // A missing column is reported by name here, before the matrix conversion runs.
            for (var i = 0; i <= fFinalFeatures.Length - 1; i += 1)
            {
                if (!current.HasColumn(fFinalFeatures[i]))
                    MLExceptions.MLExceptions.ArgumentError(
                        "Признак \"{0}\" отсутствует во входных данных!!Feature \"{0}\" not found in input data",
                        fFinalFeatures[i]);
            }
            var X =
                DataAdapters_implementation______.DataAdapters_implementation______.ToMatrix(current, fFinalFeatures);
            result = TransformMatrix(X);
            return result;
        }

        /// <summary>
        /// Fits each matrix step on the current matrix and feeds its output to the next step. With
        /// a target y, supervised transformers get (X, y) and other steps fall back to unsupervised
        /// Fit. Without y, only unsupervised transformers can be fitted and any other step is
        /// rejected. X is updated through ref as well as returned.
        /// </summary>
        protected internal Matrix FitTransformMatrix(ref Matrix X, Vector y = null)
        {
            for (var i = 0; i <= fMatrixSteps.Count - 1; i += 1)
            {
                var step = fMatrixSteps[i];
                if (y != null)
                {
                    var sup = step as ISupervisedTransformer;
                    if (sup != null)
                    {
                        // The object returned by Fit replaces the step, cast back to ITransformer,
                        // so the Transform below uses the fitted instance.
                        fMatrixSteps[i] = (ITransformer)sup.Fit(X, y);
                    }
                    else
                    {
                        var unsup = step as IUnsupervisedTransformer;
                        if (unsup != null)
                        {
                            fMatrixSteps[i] = (ITransformer)unsup.Fit(X);
                        }
                        else
                        {
                            MLExceptions.MLExceptions.ArgumentError(
                                "Шаг матричного конвейера #{0} не поддерживает Fit!!Matrix step #{0} does not support Fit",
                                i);
                        }
                    }
                }
                else
                {
                    var unsup = step as IUnsupervisedTransformer;
                    if (unsup != null)
                    {
                        fMatrixSteps[i] = (ITransformer)unsup.Fit(X);
                    }
                    else
                    {
                        MLExceptions.MLExceptions.ArgumentError(
                            "Шаг матричного конвейера #{0} не поддерживает Fit!!Matrix step #{0} does not support Fit",
                            i);
                    }
                }
                // Each step is fitted on output already transformed by the earlier steps, which is
                // the same sequence TransformMatrix replays later.
                X = fMatrixSteps[i].Transform(X);
            }
            return X;
        }

        /// <summary>
        /// Applies the already-fitted matrix steps in order and refits nothing, so it gives
        /// meaningful output only after FitTransformMatrix.
        /// </summary>
        protected internal Matrix TransformMatrix(Matrix X)
        {
            foreach (var step in fMatrixSteps)
                X = step.Transform(X);
            return X;
        }

        /// <summary>
        /// fFeatures starts null, and ValidateFeatureList rejects it at fit time if it is still
        /// null.
        /// </summary>
        public PipelineBase()
        {
            fDataSteps = new List<IPreprocessor>();
            fMatrixSteps = new List<ITransformer>();
            fFeatures = null;
            fFitted = false;
        }

        // IModel

        /// <summary>
        /// Флаг обучен или нет
        /// </summary>
        public bool IsFitted
        {
            get
            {
                return fFitted;
            }
        }

    }


    /// <summary>
    /// Pipeline ending in an optional IUnsupervisedModel. Extra clustering checks apply when the
    /// instance is a ClusteringDataPipeline.
    /// </summary>
    public class UnsupervisedDataPipelineBase : PipelineBase, IModel, IMatrixStep, IPipelineStep
    {

        /// <summary>
        /// Неуправляемая модель
        /// </summary>
        protected internal IUnsupervisedModel fModel;

        /// <summary>
        /// Requires each final feature to exist in df's schema as an int or float column. It reads
        /// fFinalFeatures, so it can only be used once those are fixed.
        /// </summary>
        protected internal void ValidateNumericFeatures(DataFrame df)
        {
            if (fFinalFeatures == null)
                MLExceptions.MLExceptions.Error(
                    "Внутренняя ошибка pipeline: итоговый набор признаков не определён. Возможно, Fit не был выполнен корректно!!Pipeline internal error: final feature set is not defined. Fit may not have been executed correctly");
            var schema = df.Schema;
            foreach (var f in fFinalFeatures)
            {
                var index = schema.IndexOf(f);
                if (index < 0)
                    MLExceptions.MLExceptions.ArgumentError(
                        "Признак \"{0}\" отсутствует во входных данных!!Feature \"{0}\" not found in input data",
                        f);
                var t = schema.ColumnTypeAt(index);
                if (t != DataFrameABCCore.ColumnType.ctInt && t != DataFrameABCCore.ColumnType.ctFloat)
                    MLExceptions.MLExceptions.ArgumentError(
                        "Признак \"{0}\" имеет тип {1} и должен быть числовым!!Feature \"{0}\" has type {1} but must be numeric",
                        f, t.ToString());
            }
        }

        /// <summary>
        /// Thin wrapper over GetTransformedFeatures, so PredictCore gets exactly the matrix that
        /// public callers get.
        /// </summary>
        protected internal Matrix TransformToMatrix(DataFrame df)
        {
            var result = GetTransformedFeatures(df);
            return result;
        }

        /// <summary>
        /// Validates fFeatures itself first, then checks that each name is a column of the raw
        /// frame. The error lists the available columns.
        /// </summary>
        protected internal override void ValidateSchema(DataFrame df)
        {
            PipelineBase.ValidateFeatureList(fFeatures);
            for (var i = 0; i <= fFeatures.Length - 1; i += 1)
            {
                var name = fFeatures[i];
                if (!df.Schema.HasColumn(name))
                {
                    var available = string.Join(", ", df.Schema.ColumnNames);
                    MLExceptions.MLExceptions.ArgumentError(
                        "Признак \"{0}\" не найден в DataFrame. Доступные столбцы: {1}!!Feature \"{0}\" not found in DataFrame. Available columns: {1}",
                        name, available);
                }
            }
        }


        /// <summary>
        /// Внутренняя имплементация With
        /// </summary>
        protected internal UnsupervisedDataPipelineBase WithModelCore(IUnsupervisedModel model)
        {
            // Returns a copy with the model added and leaves this pipeline unchanged. The model's
            // type is checked before cloning, and the clone's Add applies the step-order rules.
            UnsupervisedDataPipelineBase result;
            if (model == null)
                MLExceptions.MLExceptions.ArgumentError(
                    "Модель не может быть nil!!Model cannot be nil");
            // Clustering pipelines accept only IClusterer models.
            if (this is ClusteringDataPipeline && !(model is IClusterer))
                MLExceptions.MLExceptions.ArgumentError(
                    "Модель \"{0}\" не является алгоритмом кластеризации!!Model \"{0}\" is not a clustering algorithm",
                    model.GetType().Name);
            var clone = Clone() as UnsupervisedDataPipelineBase;
            if (clone == null)
                MLExceptions.MLExceptions.Error(
                    "Clone модели вернул неподдерживаемый тип (ожидается {0})!!Model Clone returned unsupported type (expected {0})",
                    "UnsupervisedDataPipelineBase");
            // The fitted check reads this pipeline, not the clone; Clone always resets fFitted on
            // the copy.
            if (fFitted)
                MLExceptions.MLExceptions.Error(
                    "Нельзя добавлять шаг после вызова Fit()!!Cannot add step after Fit");
            // Clone carries over the existing model, so a pipeline that already has one cannot
            // take a second.
            if (clone.fModel != null)
                MLExceptions.MLExceptions.ArgumentError(
                    "В конвейере разрешена только одна модель!!Only one model is allowed in the pipeline");
            clone.Add(model as IPipelineStep);
            result = clone;
            return result;
        }


        /// <summary>
        /// Внутренняя имплементация Fit
        /// </summary>
        protected internal UnsupervisedDataPipelineBase FitCore(DataFrame df)
        {
            // Fits in place and returns this. The previous fFinalFeatures and fModel are saved so
            // that a failure restores them, while the fitted flag stays false.
            UnsupervisedDataPipelineBase result;
            if (df == null)
                MLExceptions.MLExceptions.ArgumentNullError(
                    "Аргумент {0} равен nil!!Argument {0} is null", "df");
            var oldFeatures = fFinalFeatures;
            var oldModel = fModel;
            // The flag is cleared first so that IsFitted never reports true for a half-finished
            // fit.
            fFitted = false;
            try
            {
                DataFrame cur = null;
                var X = PrepareMatrix(df, ref cur);
                // No target is passed, so only unsupervised matrix transformers can be fitted
                // here.
                X = FitTransformMatrix(ref X, null);
                var model = fModel;
                // A pipeline with no model still becomes fitted and then acts purely as a
                // preprocessing chain.
                if (model != null)
                    model = model.Fit(X);
                fModel = model;
                fFitted = true;
                result = this;
            }
            catch (Exception)
            {
                // Only the feature list and the model are restored; the data and matrix step lists
                // keep whatever instances were already replaced.
                fFinalFeatures = oldFeatures;
                fModel = oldModel;
                fFitted = false;
                throw;
            }

            return result;
        }


        /// <summary>
        /// Внутренняя имплементация  FitPredict
        /// </summary>
        protected internal int[] FitPredictCore(DataFrame df)
        {
            // Fits all steps and the clusterer in one pass and returns the clusterer's labels,
            // repeating PrepareMatrix's steps inline. The model must implement IClusterer, which
            // is checked before any state changes.
            int[] result;
            if (df == null)
                MLExceptions.MLExceptions.ArgumentNullError(
                    "Аргумент {0} равен nil!!Argument {0} is null", "df");
            if (fModel == null)
                MLExceptions.MLExceptions.ArgumentError(
                    "Модель не может быть nil!!Model cannot be nil");
            if (!(fModel is IClusterer))
                MLExceptions.MLExceptions.ArgumentError(
                    "Модель \"{0}\" не является алгоритмом кластеризации!!Model \"{0}\" is not a clustering algorithm",
                    fModel.GetType().Name);
            var oldFeatures = fFinalFeatures;
            var oldModel = fModel;
            fFitted = false;
            try
            {
                var cur = df;
                ValidateSchema(cur);
                for (var i = 0; i <= fDataSteps.Count - 1; i += 1)
                {
                    var existingCount = cur.RowCount();
                    fDataSteps[i] = fDataSteps[i].Fit(cur);
                    cur = fDataSteps[i].Transform(cur);
                    if (cur.RowCount() != existingCount)
                        MLExceptions.MLExceptions.Error(
                            "DataFrame-преобразователь не должен изменять число строк!!DataFrame preprocessor must preserve RowCount");
                }
                fFinalFeatures = ResolveFinalFeatures(cur);
                var X = DataAdapters_implementation______.DataAdapters_implementation______.ToMatrix(cur, fFinalFeatures);
                X = FitTransformMatrix(ref X, null);
                // Unlike FitCore, fModel is not replaced by a returned instance; FitPredict is
                // called on the existing model object.
                var clusterer = fModel as IClusterer;
                var labels =
                    clusterer.FitPredict(X);
                // The flag is set only after the labels are obtained, so Predict sees a fitted
                // pipeline only when this whole pass succeeded.
                fFitted = true;
                result = labels;
            }
            catch (Exception)
            {
                fFinalFeatures = oldFeatures;
                fModel = oldModel;
                fFitted = false;
                throw;
            }


            return result;
        }


        /// <summary>
        /// Внутренняя имплементация Predict
        /// </summary>
        protected internal int[] PredictCore(DataFrame df)
        {
            // Needs a prior fit and a model implementing IPredictiveClusterer. It builds the
            // matrix the same way GetTransformedFeatures does and returns the labels from the
            // model's Predict.
            int[] result;
            if (df == null)
                MLExceptions.MLExceptions.ArgumentNullError(
                    "Аргумент {0} равен nil!!Argument {0} is null", "df");
            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError(
                    "Метод Fit() не вызван!!Fit() must be called first");
            if (fModel == null)
                MLExceptions.MLExceptions.ArgumentError(
                    "Модель не может быть nil!!Model cannot be nil");
            var Xm = TransformToMatrix(df);
            // The capability check runs after the matrix is built, so input errors are reported
            // before an unsupported Predict is.
            if (!(fModel is IPredictiveClusterer))
                MLExceptions.MLExceptions.Error(
                    "Модель не поддерживает операцию Predict!!Model does not support Predict operation");
            var clusterer = fModel as IPredictiveClusterer;
            result = clusterer.Predict(Xm);
            return result;
        }


        public UnsupervisedDataPipelineBase()
        {
            fModel = null;
        }


        /// <summary>
        /// Добавить шаг в конец конвейера
        /// </summary>
        public UnsupervisedDataPipelineBase Add(IPipelineStep step)
        {
            // Routes a step by interface: IPreprocessor goes to fDataSteps, ITransformer to
            // fMatrixSteps and IUnsupervisedModel to fModel. Checks run in that order, so a step
            // implementing several of these interfaces takes the first match. Adding a
            // preprocessor after a matrix step or a model is rejected.
            UnsupervisedDataPipelineBase result;
            if (step == null)
                MLExceptions.MLExceptions.ArgumentError(
                    "Шаг конвейера не может быть nil!!Pipeline step cannot be nil");
            // No step can be added once the pipeline is fitted.
            if (fFitted)
                MLExceptions.MLExceptions.Error(
                    "Нельзя добавлять шаг после вызова Fit()!!Cannot add step after Fit");
            if (step is IPreprocessor)
            {
                if (fMatrixSteps.Count > 0 || fModel != null)
                    MLExceptions.MLExceptions.ArgumentError(
                        "Шаг DataFrame не может идти после матричных шагов!!DataFrame step cannot appear after matrix steps");
                fDataSteps.Add(step as IPreprocessor);
                result = this;
            }
            else if (step is ITransformer)
            {
                if (fModel != null)
                    MLExceptions.MLExceptions.ArgumentError(
                        "Матричный шаг не может идти после модели!!Matrix step cannot appear after the model");
                fMatrixSteps.Add(step as ITransformer);
                result = this;
            }
            else if (step is IUnsupervisedModel)
            {
                if (this is ClusteringDataPipeline && !(step is IClusterer))
                    MLExceptions.MLExceptions.ArgumentError(
                        "Модель \"{0}\" не является алгоритмом кластеризации!!Model \"{0}\" is not a clustering algorithm",
                        step.GetType().Name);
                if (fModel != null)
                    MLExceptions.MLExceptions.ArgumentError(
                        "В конвейере разрешена только одна модель!!Only one model is allowed in the pipeline");
                fModel = step as IUnsupervisedModel;
                result = this;
            }
            else
            {
                // An IModel that is not an IUnsupervisedModel gets the clustering message rather
                // than the unknown-type one.
                if (step is IModel)
                    MLExceptions.MLExceptions.ArgumentError(
                        "Модель \"{0}\" не является алгоритмом кластеризации!!Model \"{0}\" is not a clustering algorithm",
                        step.GetType().Name);
                MLExceptions.MLExceptions.ArgumentError(
                    "Неизвестный тип шага конвейера: {0}!!Unknown pipeline step type: {0}",
                    step.ToString());
                result = this;
            }

            return result;
        }


        /// <summary>
        /// Transform для NonML DataFrame Машины
        /// </summary>
        public DataFrame Transform(DataFrame df)
        {
            // Runs only the DataFrame steps; the matrix steps and the model are skipped.
            var result = TransformDataFrame(df);
            return result;
        }


        /// <summary>
        /// Трансформирует исходный DataFrame (проходит через все fDataSteps)
        /// и собирает конечную матрицу выбранных признаков.
        /// df — лист типа DataFrame
        /// </summary>
        public Matrix GetTransformedFeatures(DataFrame df)
        {
            var result = BuildFeatureMatrix(df);
            return result;
        }


        public string Name()
        {
            // Uses the runtime type, so a subclass reports its own name.
            string result = "";
            result = GetType().Name;
            return result;
        }


        /// <summary>
        /// Numbers steps continuously across data steps, matrix steps and the model. For example,
        /// two preprocessors and a model give [1], [2] and [3].
        /// </summary>
        public override string ToString()
        {
            string result = "";
            var sb = "UnsupervisedDataPipelineBase (" + (fFitted ? "trained" : "not trained") + "):" +
                Environment.NewLine;
            var idx = 1;
            foreach (var step in fDataSteps)
            {
                sb = sb + "  [" + idx.ToString() + "] " + step.ToString() + Environment.NewLine;
                idx += 1;
            }
            foreach (var step in fMatrixSteps)
            {
                sb = sb + "  [" + idx.ToString() + "] " + step.ToString() + Environment.NewLine;
                idx += 1;
            }
            if (fModel != null)
                sb = sb + "  [" + idx.ToString() + "] " + fModel.ToString();
            result = sb;
            return result;
        }


        /// <summary>
        /// Copies the step lists and the model through each one's Clone and returns an unfitted
        /// copy with fFinalFeatures cleared, so the copy must be fitted again. A
        /// ClusteringDataPipeline yields a ClusteringDataPipeline.
        /// </summary>
        public IModel Clone()
        {
            IModel result;
            UnsupervisedDataPipelineBase c;
            if (this is ClusteringDataPipeline)
                c = new ClusteringDataPipeline();
            else
                c = new UnsupervisedDataPipelineBase();
            // The feature array is copied, so replacing entries in one pipeline's list does not
            // change the other's.
            c.fFeatures = fFeatures == null ? null : (string[])fFeatures.Clone();
            c.fDataSteps = fDataSteps.Select<IPreprocessor, IPreprocessor>(a => a.Clone()).ToList();
            c.fMatrixSteps = fMatrixSteps.Select<ITransformer, ITransformer>(a => a.Clone()).ToList();
            if (fModel != null)
            {
                var clonedModel = fModel.Clone();
                // The cloned model must still be an IUnsupervisedModel to fit in the fModel field.
                if (!(clonedModel is IUnsupervisedModel))
                    MLExceptions.MLExceptions.Error(
                        "Clone модели вернул неподдерживаемый тип (ожидается {0})!!Model Clone returned unsupported type (expected {0})",
                        "IUnsupervisedModel");
                c.fModel = clonedModel as IUnsupervisedModel;
            }
            c.fFinalFeatures = null;
            c.fFitted = false;
            result = c;
            return result;
        }


        /// <summary>
        /// The setter bypasses Add's checks, including the clustering-type rule and the
        /// single-model rule.
        /// </summary>
        public IUnsupervisedModel Model { get { return fModel; } set { fModel = value; } }

        /// <summary>
        /// Returns whatever the preprocessor's own Clone produces.
        /// </summary>
        public PreprocessorABC.IPreprocessor ClonePreprocessor(PreprocessorABC.IPreprocessor other)
        {
            PreprocessorABC.IPreprocessor result;
            var clone = other.Clone();
            result = clone;
            return result;
        }


        /// <summary>
        /// Returns whatever the transformer's own Clone produces.
        /// </summary>
        public ITransformer CloneTransformer(ITransformer other)
        {
            ITransformer result;
            var clone = other.Clone();
            result = clone;
            return result;
        }


    }


}
