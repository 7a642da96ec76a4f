/*
 * Declares a clustering pipeline that only forwards its model to the unsupervised pipeline base.
 */
using LinearAlgebraML;
using MLCoreABC;
using MLExceptions;

namespace MLModelsABC;

public class ClusteringMatrixPipeline : UnsupervisedMatrixPipelineBase
{
    public ClusteringMatrixPipeline()
    {
    }

    public ClusteringMatrixPipeline(IModel model) : base(model)
    {
    }
}
