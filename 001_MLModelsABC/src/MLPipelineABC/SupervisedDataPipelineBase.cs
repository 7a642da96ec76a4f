/*
 * Trains and applies a supervised pipeline that runs DataFrame preprocessing steps, then matrix
 * transformer steps, then one model. Add sorts each step into one of the three stages and enforces
 * that order. Fitting goes from CaptureTargetSnapshot through PrepareMatrix and
 * EnsureTargetUnchanged to target extraction, FitTransformMatrix and the model's own Fit. A failed
 * fit puts the saved state back. PredictCore and GetTransformedFeatures reuse the fitted steps,
 * and Clone copies the configuration and steps into an unfitted pipeline of the same concrete
 * kind.
 */
using System;
using System.Linq;
using MLCoreABC;
using LinearAlgebraML;
using DataFrameABC;
using DataFrameABCCore;
using PreprocessorABC;
using static MLExceptions.MLExceptions;
using static PABCSystem.PABCSystem;
using static PABCSystem_implementation______.PABCSystem_implementation______;
using static DataAdapters_implementation______.DataAdapters_implementation______;

namespace MLPipelineABC
{
    public class SupervisedDataPipelineBase : PipelineBase, IModel
    {
        /// <summary>
        /// Holds the model as passed to Add before fitting; after a successful FitCore it holds the
        /// object returned by the model's Fit.
        /// </summary>
        protected internal IModel fModel;
        // Целевой признак
        protected internal string fTarget;
        /// <summary>
        /// Column type and column recorded from the input frame by CaptureTargetSnapshot.
        /// EnsureTargetUnchanged compares the preprocessed frame against them.
        /// </summary>
        protected internal ColumnType fTargetSnapshotType;
        /// <summary>
        /// Stays null when no target name is set or the input lacks the target.
        /// EnsureTargetUnchanged then skips all comparisons.
        /// </summary>
        protected internal Column fTargetSnapshotColumn;

        // Тип задачи (для валидации)
        protected internal TaskKind fTask;

        public void NormalizeTarget()
        {
            // Treats a null name like an empty one, so later code only needs to compare against
            // "".
            if (string.IsNullOrEmpty(fTarget))
            {
                fTarget = "";
            }
        }

        // Конструктор
        public SupervisedDataPipelineBase()
        {
            NormalizeTarget();
            fModel = null;
            fTarget = "";
            fTargetSnapshotColumn = null;
        }

        // Проверка схемы данных
        protected internal override void ValidateSchema(DataFrame df)
        {
            // The checks run in order: target name set, feature list valid, target not listed as a
            // feature, target present, target type suits the task, then every feature present. The
            // first failure raises its error.
            if (fTarget == "")
            {
                ArgumentError("Имя целевой переменной не задано!!Target column name is not specified");
            }

            ValidateFeatureList(fFeatures);

            for (int i = 0; i <= fFeatures.Length - 1; i++)
            {
                // Uses exact string comparison, so a feature differing from the target only in
                // letter case passes this check.
                if (fFeatures[i] == fTarget)
                {
                    ArgumentError(
                        "Целевая переменная \"{0}\" не должна входить в список признаков!!Target variable \"{0}\" must not appear in feature list",
                        fTarget);
                }
            }

            if (!df.Schema.HasColumn(fTarget))
            {
                var available = JoinToString(df.Schema.ColumnNames, ", ");
                ArgumentError(
                    "Целевой столбец \"{0}\" не найден. Доступные столбцы: {1}!!Target column \"{0}\" not found. Available columns: {1}",
                    fTarget, available);
            }

            // Task kinds other than classification and regression skip the type check entirely.
            switch (fTask)
            {
                case TaskKind.tkClassification:
                    // Floating-point targets are rejected for classification, and string or
                    // boolean targets for regression.
                    var classificationTypes = new[] { ColumnType.ctStr, ColumnType.ctInt, ColumnType.ctBool };
                    if (!classificationTypes.Contains(df.GetColumnType(fTarget)))
                    {
                        ArgumentError(
                            "Целевой столбец \"{0}\" должен быть строковым, целочисленным или логическим для задач классификации!!Target column \"{0}\" must be a string, integer, or boolean column for classification tasks",
                            fTarget);
                    }
                    break;

                case TaskKind.tkRegression:
                    var regressionTypes = new[] { ColumnType.ctInt, ColumnType.ctFloat };
                    if (!regressionTypes.Contains(df.GetColumnType(fTarget)))
                    {
                        ArgumentError(
                            "Целевой столбец \"{0}\" должен быть числовым для задач регрессии!!Target column \"{0}\" must be numeric for regression tasks",
                            fTarget);
                    }
                    break;
            }

            for (int i = 0; i <= fFeatures.Length - 1; i++)
            {
                string feature = fFeatures[i];
                if (!df.Schema.HasColumn(feature))
                {
                    var available = JoinToString(df.Schema.ColumnNames, ", ");
                    ArgumentError(
                        "Признак \"{0}\" не найден в DataFrame. Доступные столбцы: {1}!!Feature \"{0}\" not found in DataFrame. Available columns: {1}",
                        feature, available);
                }
            }
        }

        /// <summary>
        /// Records the target column of the raw input so a later check can prove preprocessing left
        /// it untouched. Runs at the start of FitCore, before any step sees the data.
        /// </summary>
        protected internal void CaptureTargetSnapshot(DataFrame df)
        {
            if (df == null)
            {
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "df");
            }

            // Cleared first so a snapshot left by an earlier Fit is never compared against a
            // different frame.
            fTargetSnapshotColumn = null;
            if (string.IsNullOrEmpty(fTarget))
            {
                return;
            }
            if (!df.HasColumn(fTarget))
            {
                return;
            }

            fTargetSnapshotType = df.GetColumnType(fTarget);
            fTargetSnapshotColumn = df[fTarget];
        }


        /// <summary>
        /// Raises the "target transformation not allowed" error if the target column is missing,
        /// changed type, changed row count, changed validity at any row, or changed a valid value.
        /// Example: snapshot int [5, null, 7] against current [5, 0, 7] with row 1 now valid fails
        /// on the validity test at row 1.
        /// </summary>
        protected internal void EnsureTargetUnchanged(DataFrame df)
        {
            const bool nullsMatchAsEqual = true;

            if (df == null)
            {
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "df");
            }

            // No snapshot means there is nothing to compare. A missing target is then caught by
            // FitCore's own presence check.
            if (fTargetSnapshotColumn == null)
            {
                return;
            }
            if (!df.HasColumn(fTarget))
            {
                ArgumentError(
                    "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                    fTarget);
            }


            if (df.GetColumnType(fTarget) != fTargetSnapshotType)
            {
                ArgumentError(
                    "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                    fTarget);
            }

            Column currentColumn = df[fTarget];

            // Row counts must match before the per-row loops, because they index the current
            // column up to the snapshot's row count.
            if (currentColumn.RowCount() != fTargetSnapshotColumn.RowCount())
            {
                ArgumentError(
                    "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                    fTarget);
            }

            // The snapshot type decides which concrete column class both columns are cast to. The
            // earlier type-equality check makes the cast of the current column match.
            switch (fTargetSnapshotType)
            {
                case ColumnType.ctInt:
                    IntColumn beforeInt = (IntColumn)fTargetSnapshotColumn;
                    IntColumn afterInt = (IntColumn)currentColumn;

                    for (int i = 0; i <= beforeInt.RowCount() - 1; i++)
                    {
                        if (beforeInt.IsValid[i] != afterInt.IsValid[i])
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }

                        // Values are compared only where the row is valid. Data stored under an
                        // invalid (missing) row may differ freely.
                        if (beforeInt.IsValid[i] && !(beforeInt.Data[i] == afterInt.Data[i]))
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }
                    }
                    break;

                case ColumnType.ctFloat:
                    FloatColumn beforeFloat = (FloatColumn)fTargetSnapshotColumn;
                    FloatColumn afterFloat = (FloatColumn)currentColumn;

                    for (int i = 0; i <= beforeFloat.RowCount() - 1; i++)
                    {
                        if (beforeFloat.IsValid[i] != afterFloat.IsValid[i])
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }

                        // Exact == on floats, so any rounding introduced by a step counts as a
                        // change.
                        if (beforeFloat.IsValid[i] && !(beforeFloat.Data[i] == afterFloat.Data[i]))
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }
                    }
                    break;

                case ColumnType.ctStr:
                    StrColumn beforeStr = (StrColumn)fTargetSnapshotColumn;
                    StrColumn afterStr = (StrColumn)currentColumn;

                    for (int i = 0; i <= beforeStr.RowCount() - 1; i++)
                    {
                        if (beforeStr.IsValid[i] != afterStr.IsValid[i])
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }

                        // nullsMatchAsEqual is always true, so this reduces to "valid and
                        // different". C# string != compares contents ordinally, not references.
                        if (beforeStr.IsValid[i] && nullsMatchAsEqual && beforeStr.Data[i] != afterStr.Data[i])
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }
                    }
                    break;

                case ColumnType.ctBool:
                    BoolColumn beforeBool = (BoolColumn)fTargetSnapshotColumn;
                    BoolColumn afterBool = (BoolColumn)currentColumn;

                    for (int i = 0; i <= beforeBool.RowCount() - 1; i++)
                    {
                        if (beforeBool.IsValid[i] != afterBool.IsValid[i])
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }

                        if (beforeBool.IsValid[i] && !(beforeBool.Data[i] == afterBool.Data[i]))
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }
                    }
                    break;

                // DateTime targets pass ValidateSchema for neither task kind, but they are still
                // compared here because CaptureTargetSnapshot records any target type.
                case ColumnType.ctDateTime:
                    DateTimeColumn beforeDate = (DateTimeColumn)fTargetSnapshotColumn;
                    DateTimeColumn afterDate = (DateTimeColumn)currentColumn;

                    for (int i = 0; i <= beforeDate.RowCount() - 1; i++)
                    {
                        if (beforeDate.IsValid[i] != afterDate.IsValid[i])
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }

                        if (beforeDate.IsValid[i] && !(beforeDate.Data[i] == afterDate.Data[i]))
                        {
                            ArgumentError(
                                "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                                fTarget);
                        }
                    }
                    break;

                default:
                    // A target of any other column type fails as soon as a snapshot exists.
                    ArgumentError(
                        "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                        fTarget);
                    break;
            }
        }

        // Копия конвейера с добавленной моделью
        protected internal SupervisedDataPipelineBase WithModelCore(IModel model)
        {
            if (model == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }

            var pipeline = Clone() as SupervisedDataPipelineBase;
            if (pipeline == null)
            {
                Error("Clone модели вернул неподдерживаемый тип!!Model Clone returned unsupported type");
            }
            // Checks this pipeline's fitted flag; the clone itself is always unfitted because
            // Clone resets it.
            if (fFitted)
            {
                Error("Нельзя добавлять шаг после вызова Fit()!!Cannot add step after Fit");
            }
            if (pipeline.fModel != null)
            {
                ArgumentError("В конвейере разрешена только одна модель!!Only one model is allowed in the pipeline");
            }

            pipeline.Add(model as IPipelineStep);
            return pipeline;
        }

        // Добавление шага в конвейер
        public SupervisedDataPipelineBase Add(IPipelineStep step)
        {
            if (step == null)
            {
                ArgumentError("Шаг конвейера не может быть nil!!Pipeline step cannot be nil");
            }
            if (fFitted)
            {
                Error("Нельзя добавлять шаг после вызова Fit()!!Cannot add step after Fit");
            }

            // Steps bound to one column or to a column list are rejected if they name the target.
            // This keeps preprocessing from rewriting the labels.
            if (step is IColumnBoundStep columnStep)
            {
                if (columnStep.ColumnName == fTarget)
                {
                    ArgumentError(
                        "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                        fTarget);
                }
            }

            if (step is IColumnsBoundStep columnsStep)
            {
                if (columnsStep.Columns.Contains(fTarget))
                {
                    ArgumentError(
                        "Преобразование целевой переменной \"{0}\" запрещено в DataPipeline!!Transformation of target variable \"{0}\" is not allowed in DataPipeline",
                        fTarget);
                }
            }

            // Type tests run in this order, so a step implementing both IPreprocessor and
            // ITransformer is filed as a DataFrame step.
            if (step is IPreprocessor)
            {
                // DataFrame steps are accepted only while no matrix step and no model exist.
                // Example: Add(scaler matrix step) followed by Add(DataFrame step) raises the
                // ordering error.
                if (fMatrixSteps.Count() > 0 || fModel != null)
                {
                    ArgumentError("Шаг DataFrame не может идти после матричных шагов!!DataFrame step cannot appear after matrix steps");
                }
                fDataSteps.Add(step as IPreprocessor);
            }
            else if (step is ITransformer)
            {
                if (fModel != null)
                {
                    ArgumentError("Матричный шаг не может идти после модели!!Matrix step cannot appear after the model");
                }
                fMatrixSteps.Add(step as ITransformer);
            }
            else if (step is IModel)
            {
                if (fModel != null)
                {
                    ArgumentError("В конвейере разрешена только одна модель!!Only one model is allowed in the pipeline");
                }
                fModel = step as IModel;
            }
            else
            {
                ArgumentError("Неизвестный тип шага конвейера: {0}!!Unknown pipeline step type: {0}", step.ToString());
            }

            return this;
        }

        // Обучение на данных
        protected internal SupervisedDataPipelineBase FitCore(DataFrame df)
        {
            if (df == null)
            {
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "df");
            }

            // Values the catch block restores. fFinalFeatures is not assigned in this method, but
            // the helpers called inside the try may change it.
            string[] savedFeatures = fFinalFeatures;
            IModel savedModel = fModel;
            string[] savedClassLabels = (string[])null;
            if (this is ClassificationDataPipeline classificationPipeline)
            {
                savedClassLabels = Copy(classificationPipeline.fClassLabels);
            }

            // Cleared up front so the pipeline never reports fitted while a fit is in progress or
            // after a failure.
            fFitted = false;
            string[] actualClassLabels = null;
            int[] encodedLabels = null;
            try
            {
                // Must precede PrepareMatrix so the snapshot reflects the raw input rather than
                // preprocessed data.
                CaptureTargetSnapshot(df);

                // Шаг 1: Предобработка данных
                var currentDF = (DataFrame)null;
                // PrepareMatrix returns the feature matrix and, through the ref argument, the
                // preprocessed frame that the target is read from.
                var X = PrepareMatrix(df, ref currentDF);

                EnsureTargetUnchanged(currentDF);

                if (!currentDF.HasColumn(fTarget))
                {
                    ArgumentError(
                        "Целевая переменная \"{0}\" была удалена на этапе предобработки конвейера!!Target column \"{0}\" was removed during pipeline preprocessing",
                        fTarget);
                }

                // Шаг 2: Извлечение целевой переменной
                Vector y = null;
                // Regression reads the target as numbers. Classification turns it into integer
                // codes and fills actualClassLabels with the label names later bound to the model.
                // Task kinds other than these two leave y null.
                switch (fTask)
                {
                    case TaskKind.tkRegression:
                        y = ToVector(currentDF, fTarget);
                        break;

                    case TaskKind.tkClassification:
                        encodedLabels = EncodeLabels(currentDF, fTarget, ref actualClassLabels);
                        y = new Vector(encodedLabels);
                        break;
                }

                // Guards against preprocessing steps that drop or add rows relative to the target.
                if (X.RowCount != y.Length)
                {
                    DimensionError("Размеры X и y не совпадают: X={0}, y={1}!!X and y size mismatch: X={0}, y={1}", X.RowCount, y.Length);
                }

                // Matrix steps are fitted with y available, after the size check, so they never
                // see mismatched X and y.
                X = FitTransformMatrix(ref X, y);

                var estimatorToTrain = fModel;
                if (estimatorToTrain != null)
                {
                    IModel trainedEstimator = estimatorToTrain;

                    // The stored model is replaced by the result of its Fit, not mutated in place
                    // by this method.
                    switch (fTask)
                    {
                        case TaskKind.tkRegression:
                            if (!(estimatorToTrain is IRegressor))
                            {
                                ArgumentError("Модель (тип: {0}) не поддерживает Fit(X, y)!!Model (type: {0}) does not support Fit(X, y)", estimatorToTrain.GetType().Name);
                            }
                            trainedEstimator = ((IRegressor)estimatorToTrain).Fit(X, y);
                            break;

                        case TaskKind.tkClassification:
                            if (!(estimatorToTrain is IClassifier))
                            {
                                ArgumentError("Модель не является классификатором!!Model is not a classifier");
                            }
                            // Classifiers are fitted on the integer codes directly rather than on
                            // the Vector y.
                            trainedEstimator = ((IClassifier)estimatorToTrain).Fit(X, encodedLabels);
                            break;
                    }
                    if (fTask == TaskKind.tkClassification)
                    {
                        bool classLabelsBound = false;
                        // A classifier must also accept the label names. Otherwise the fit fails
                        // and the catch restores the previous state.
                        if (trainedEstimator is IClassifierInternal multiClassEstimator)
                        {
                            multiClassEstimator.SetClassLabels(actualClassLabels);
                            classLabelsBound = true;
                        }

                        if (!classLabelsBound)
                        {
                            Error("Модель не является классификатором!!Model is not a classifier");
                        }
                    }

                    fModel = trainedEstimator;
                }
                // The labels are stored only after training succeeds, so a failure never leaves
                // half-updated labels.
                if (this is ClassificationDataPipeline classificationPipelineResult)
                {
                    classificationPipelineResult.fClassLabels = Copy(actualClassLabels);
                }

                fFitted = true;
                return this;
            }
            catch (Exception)
            {
                fFinalFeatures = savedFeatures;
                fModel = savedModel;
                if (this is ClassificationDataPipeline restoredPipeline)
                {
                    restoredPipeline.fClassLabels = Copy(savedClassLabels);
                }
                fFitted = false;
                throw;
            }
        }
        // Прогнозирование новых данных
        protected internal Vector PredictCore(DataFrame df)
        {
            // Requires a successful Fit and a model exposing IRegressor.Predict. Features pass
            // through the fitted steps via GetTransformedFeatures before prediction.
            if (df == null)
            {
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "df");
            }

            if (!fFitted)
            {
                NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }

            if (fModel == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }

            // Classification pipelines reach Predict through the same interface, so their model
            // must implement IRegressor as well.
            if (!(fModel is IRegressor))
            {
                Error("Модель не поддерживает операцию Predict!!Model does not support Predict operation");
            }

            var X = GetTransformedFeatures(df);
            return ((IRegressor)fModel).Predict(X);
        }

        // Преобразование данных (Transform)

        public DataFrame Transform(DataFrame df)
        {
            // Runs only the DataFrame stage through TransformDataFrame. The result is a frame, not
            // a matrix.
            return TransformDataFrame(df);
        }
        // Получить матрицу после всех шагов (кроме модели)
        public Matrix GetTransformedFeatures(DataFrame df)
        {
            return BuildFeatureMatrix(df);
        }

        // Клонирование

        public IModel Clone()
        {
            SupervisedDataPipelineBase clone;
            // Создаем правильный тип клона
            if (this is ClassificationDataPipeline)
            {
                clone = new ClassificationDataPipeline();
            }
            else if (this is RegressionDataPipeline)
            {
                clone = new RegressionDataPipeline();
            }
            else
            {
                clone = new SupervisedDataPipelineBase();
            }

            clone.fFeatures = Copy(fFeatures);
            clone.fTarget = fTarget;
            clone.fTask = fTask;

            // Копируем шаги
            clone.fDataSteps = fDataSteps.Select(dataStep => dataStep.Clone()).ToList();
            clone.fMatrixSteps = fMatrixSteps.Select(matrixStep => matrixStep.Clone()).ToList();

            // Клонируем модель, если она есть
            if (fModel != null)
            {
                var modelClone = fModel.Clone();
                // The result of Clone is rejected unless it is an IModel before it is stored.
                if (!(modelClone is IModel))
                {
                    Error("Clone модели вернул неподдерживаемый тип!!Model Clone returned unsupported type");
                }

                clone.fModel = modelClone as IModel;
            }

            clone.fFinalFeatures = null;
            clone.fFitted = false;
            return clone;
        }
        public string Name()
        {
            var name = "";
            name = GetType().Name;
            return name;
        }
        /// <summary>
        /// Reads the fitted flag kept by the base pipeline, which FitCore sets and clears.
        /// </summary>
        public bool IsFitted => base.IsFitted;

        public string TargetColumn
        {
            get { return fTarget; }
            // Assigns without validation. Steps added earlier were checked against the previous
            // target name, and ValidateSchema catches only a target listed among the features.
            set { fTarget = value; }
        }

        public TaskKind Task
        {
            get { return fTask; }
            set { fTask = value; }
        }

        public IModel Model
        {
            get { return fModel; }
            // Replaces the model directly, skipping the ordering and single-model checks that Add
            // applies.
            set { fModel = value; }
        }

        public IPreprocessor CloneDataStep(IPreprocessor step)
        {
            return step.Clone();
        }

        public ITransformer CloneMatrixStep(ITransformer step)
        {
            return step.Clone();
        }

        // Строковое представление
        public override string ToString()
        {
            var result = "";
            var res = "SupervisedDataPipelineBase (" + (fFitted ? "trained" : "not trained") + "):" + Environment.NewLine;
            res += "  Target: " + fTarget + Environment.NewLine;
            res += "  Features: " + JoinToString(fFeatures, ", ") + Environment.NewLine;

            // Используем сквозную нумерацию для всех шагов
            var stepNumber = 1;

            // Шаги DataFrame
            foreach (var step in fDataSteps)
            {
                res += "  [" + stepNumber + "] " + step.ToString() + Environment.NewLine;
                stepNumber++;
            }

            // Матричные шаги
            foreach (var step in fMatrixSteps)
            {
                res += "  [" + stepNumber + "] " + step.ToString() + Environment.NewLine;
                stepNumber++;
            }

            // Модель
            if (fModel != null)
            {
                // The model line is the last one and has no trailing newline.
                res += "  [" + stepNumber + "] " + fModel.ToString();
            }

            result = res;
            return result;
        }
    }
}
