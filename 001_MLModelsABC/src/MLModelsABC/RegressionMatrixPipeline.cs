/*
 * Adapts the general matrix pipeline to the regressor interface. Fit and Predict delegate to the
 * base pipeline, and Fit returns the pipeline itself so calls can be chained.
 */
using LinearAlgebraML;
using MLCoreABC;
using MLExceptions;
using static MLModelsABC_implementation______.MLModelsABC_implementation______;

namespace MLModelsABC;

public class RegressionMatrixPipeline : MatrixPipeline, IRegressor
{
    public IRegressor Fit(Matrix X, Vector y)
    {
        base.Fit(X, y);
        return this;
    }
    public Vector Predict(Matrix X) => base.Predict(X);
    /// <summary>
    /// The vector is wrapped as a one-row matrix and its single prediction is returned.
    /// </summary>
    public double PredictOne(Vector X) => Predict(SingleRowMatrix(X))[0];

    /// <summary>
    /// Plain constructor. After construction call Add and Fit.
    /// </summary>
    public RegressionMatrixPipeline(IModel model) : base(model)
    {
    }

    public RegressionMatrixPipeline()
    {
    }

    /// <summary>Clone with a fresh model and (recommended) fresh transformers.</summary>
    public new IModel Clone()
    {
        // Cloning needs a model; the copy receives a cloned model plus a clone of each
        // transformer, added in the order held in fTransformers.
        if (fModel == null)
            MLExceptions.MLExceptions.ArgumentError("Модель не может быть nil!!Model cannot be nil");
        var p = new RegressionMatrixPipeline((IModel)(fModel.Clone() as object as IRegressor));
        var lst = fTransformers;
        foreach (var t in lst)
            p.Add(t.Clone());
        return p;
    }

    public string Name() => base.Name();

    public new bool IsFitted => base.IsFitted;
}
