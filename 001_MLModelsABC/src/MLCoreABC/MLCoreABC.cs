using LinearAlgebraML;

namespace MLCoreABC
{
    /// <summary>
    /// Any step that a pipeline can hold.
    /// </summary>
    public interface IPipelineStep
    {
    }

    /// <summary>
    /// A step that works on a feature matrix.
    /// </summary>
    public interface IMatrixStep : IPipelineStep
    {
    }

    public interface IModel : IMatrixStep
    {
        IModel Clone();
        string Name();
    }

    public interface IRegressor : IModel
    {
        IRegressor Fit(Matrix X, Vector y);
        Vector Predict(Matrix X);
    }

    public interface IClassifier : IModel
    {
        IClassifier Fit(Matrix X, int[] y);
        int[] Predict(Matrix X);
        string[] PredictLabels(Matrix X);
        string[] GetClassLabels();
    }

    public interface IProbabilisticClassifier : IClassifier
    {
        Matrix PredictProba(Matrix X);
    }

    /// <summary>
    /// Lets a pipeline hand its class names to the classifier it trains.
    /// </summary>
    public interface IClassifierInternal
    {
        void SetClassLabels(string[] labels);
    }

    public interface IUnsupervisedModel : IModel
    {
        IUnsupervisedModel Fit(Matrix X);
    }

    public interface IClusterer : IUnsupervisedModel
    {
        int[] FitPredict(Matrix X);
    }

    public interface IPredictiveClusterer : IClusterer
    {
        int[] Predict(Matrix X);
    }

    public interface ITransformer : IMatrixStep
    {
        Matrix Transform(Matrix X);
        ITransformer Clone();
    }

    public interface IUnsupervisedTransformer : ITransformer
    {
        IUnsupervisedTransformer Fit(Matrix X);
    }

    public interface ISupervisedTransformer : ITransformer
    {
        ISupervisedTransformer Fit(Matrix X, Vector y);
    }

    /// <summary>
    /// A DataFrame step that turns one column into several: the names of the columns it makes.
    /// </summary>
    public interface IColumnExpander
    {
        string[] GetExpandedColumns(string column);
    }

    public interface ITreeModel : IModel
    {
    }
}
