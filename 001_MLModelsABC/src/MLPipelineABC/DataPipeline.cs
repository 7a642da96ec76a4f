/*
 * Builds ready-to-use pipelines for classification, regression and clustering from a feature list,
 * an optional target name and an ordered set of steps. Each static builder validates its input
 * through PipelineBase.ValidateFeatureList and MLExceptions.ArgumentError, creates the
 * task-specific pipeline, fills its target, feature and task fields directly and then calls Add
 * once per step in argument order. The Preprocessing variants also scan every step before creating
 * the pipeline and reject null steps or any step that is an IModel.
 */
using MLCoreABC;

namespace MLPipelineABC
{
    /// <summary>
    /// DataPipeline keeps no state of its own; its static builders never create a DataPipeline and
    /// instead return the task-specific pipeline types.
    /// </summary>
    public class DataPipeline
    {
        /// <summary>
        /// The instance constructor only calls Initialize, whose body is empty.
        /// </summary>
        public DataPipeline()
        {
            Initialize();
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Validates features first and the target second, then creates the pipeline and adds the
        /// steps.
        /// </summary>
        public static ClassificationDataPipeline BuildClassification(string target, string[] features, params IPipelineStep[] steps)
        {
            PipelineBase.ValidateFeatureList(features);

            // Rejects both null and the empty string, but a name made only of spaces, such as " ",
            // passes this check.
            if (target == null || target == "")
                MLExceptions.MLExceptions.ArgumentError("Имя целевой переменной не задано!!Target column name is not specified");

            // Uses case-sensitive string equality, so target "Price" with features
            // ["Area","Price"] is reported, while target "price" with the same features is not.
            foreach (var f in features)
                if (f == target)
                    MLExceptions.MLExceptions.ArgumentError("Целевая переменная \"{0}\" не должна входить в список признаков!!Target variable \"{0}\" must not appear in feature list", target);

            var result = new ClassificationDataPipeline();
            result.fTarget = target;
            result.fFeatures = PABCSystem.PABCSystem.Copy(features);
            result.fTask = TaskKind.tkClassification;

            // With no steps given, params passes an empty array and the loop adds nothing; steps
            // is null only when the caller passes null explicitly, and that case is skipped as
            // well.
            if (steps != null)
                for (var i = 0; i < steps.Length; i++)
                    result.Add(steps[i]);

            return result;
        }

        /// <summary>
        /// Runs the same checks in the same order as BuildClassification, but returns a
        /// RegressionDataPipeline with fTask set to tkRegression.
        /// </summary>
        public static RegressionDataPipeline BuildRegression(string target, string[] features, params IPipelineStep[] steps)
        {
            PipelineBase.ValidateFeatureList(features);

            if (target == null || target == "")
                MLExceptions.MLExceptions.ArgumentError("Имя целевой переменной не задано!!Target column name is not specified");

            foreach (var f in features)
                if (f == target)
                    MLExceptions.MLExceptions.ArgumentError("Целевая переменная \"{0}\" не должна входить в список признаков!!Target variable \"{0}\" must not appear in feature list", target);

            var result = new RegressionDataPipeline();
            result.fTarget = target;
            result.fFeatures = PABCSystem.PABCSystem.Copy(features);
            result.fTask = TaskKind.tkRegression;

            if (steps != null)
                for (var i = 0; i < steps.Length; i++)
                    result.Add(steps[i]);

            return result;
        }

        /// <summary>
        /// Clustering has no target, so only the feature list is validated, and no fTask value is
        /// assigned here.
        /// </summary>
        public static ClusteringDataPipeline BuildClustering(string[] features, params IPipelineStep[] steps)
        {
            PipelineBase.ValidateFeatureList(features);

            var result = new ClusteringDataPipeline();
            result.fFeatures = PABCSystem.PABCSystem.Copy(features);

            if (steps != null)
                for (var i = 0; i < steps.Length; i++)
                    result.Add(steps[i]);

            return result;
        }

        /// <summary>
        /// Unlike BuildClassification, this variant checks the target before the feature list.
        /// </summary>
        public static ClassificationDataPipeline BuildClassificationPreprocessing(string target, string[] features, params IPipelineStep[] steps)
        {
            if (target == null || target == "")
                MLExceptions.MLExceptions.ArgumentError("Имя целевой переменной не задано!!Target column name is not specified");

            PipelineBase.ValidateFeatureList(features);

            foreach (var f in features)
                if (f == target)
                    MLExceptions.MLExceptions.ArgumentError("Целевая переменная \"{0}\" не должна входить в список признаков!!Target variable \"{0}\" must not appear in feature list", target);

            // The whole step array is checked before the pipeline object exists, so every step has
            // been inspected before the first Add call is reached.
            if (steps != null)
                for (var i = 0; i < steps.Length; i++)
                {
                    var s = steps[i];
                    if (s == null)
                        MLExceptions.MLExceptions.ArgumentError("Шаг конвейера не может быть nil!!Pipeline step cannot be nil", i);
                    // The test checks the runtime type, so a step that implements both
                    // IPipelineStep and IModel is rejected here, even though the plain builders
                    // would accept it.
                    if (s is IModel)
                        MLExceptions.MLExceptions.ArgumentError("В BuildPreprocessing нельзя передавать модель: разрешены только шаги предобработки!!BuildPreprocessing does not allow a model: only preprocessing steps are permitted");
                }

            var result = new ClassificationDataPipeline();
            result.fTarget = target;
            result.fFeatures = PABCSystem.PABCSystem.Copy(features);
            result.fTask = TaskKind.tkClassification;

            if (steps != null)
                for (var i = 0; i < steps.Length; i++)
                    result.Add(steps[i]);

            return result;
        }

        /// <summary>
        /// Mirrors BuildClassificationPreprocessing, with the same order of checks and the same
        /// step scan, but builds a regression pipeline.
        /// </summary>
        public static RegressionDataPipeline BuildRegressionPreprocessing(string target, string[] features, params IPipelineStep[] steps)
        {
            if (target == null || target == "")
                MLExceptions.MLExceptions.ArgumentError("Имя целевой переменной не задано!!Target column name is not specified");

            PipelineBase.ValidateFeatureList(features);

            foreach (var f in features)
                if (f == target)
                    MLExceptions.MLExceptions.ArgumentError("Целевая переменная \"{0}\" не должна входить в список признаков!!Target variable \"{0}\" must not appear in feature list", target);

            if (steps != null)
                for (var i = 0; i < steps.Length; i++)
                {
                    var s = steps[i];
                    if (s == null)
                        MLExceptions.MLExceptions.ArgumentError("Шаг конвейера не может быть nil!!Pipeline step cannot be nil", i);
                    if (s is IModel)
                        MLExceptions.MLExceptions.ArgumentError("В BuildPreprocessing нельзя передавать модель: разрешены только шаги предобработки!!BuildPreprocessing does not allow a model: only preprocessing steps are permitted");
                }

            var result = new RegressionDataPipeline();
            result.fTarget = target;
            result.fFeatures = PABCSystem.PABCSystem.Copy(features);
            result.fTask = TaskKind.tkRegression;

            if (steps != null)
                for (var i = 0; i < steps.Length; i++)
                    result.Add(steps[i]);

            return result;
        }

        /// <summary>
        /// Validates the features and scans the steps, but has no target to check.
        /// </summary>
        public static ClusteringDataPipeline BuildClusteringPreprocessing(string[] features, params IPipelineStep[] steps)
        {
            PipelineBase.ValidateFeatureList(features);

            if (steps != null)
                for (var i = 0; i < steps.Length; i++)
                {
                    var s = steps[i];
                    if (s == null)
                        MLExceptions.MLExceptions.ArgumentError("Шаг конвейера не может быть nil!!Pipeline step cannot be nil", i);
                    if (s is IModel)
                        MLExceptions.MLExceptions.ArgumentError("В BuildPreprocessing нельзя передавать модель: разрешены только шаги предобработки!!BuildPreprocessing does not allow a model: only preprocessing steps are permitted");
                }

            // Like BuildClustering, this builder sets only fFeatures; unlike the other two task
            // kinds, no fTask value is assigned.
            var result = new ClusteringDataPipeline();
            result.fFeatures = PABCSystem.PABCSystem.Copy(features);

            if (steps != null)
                for (var i = 0; i < steps.Length; i++)
                    result.Add(steps[i]);

            return result;
        }
    }
}
