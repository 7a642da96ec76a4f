using LinearAlgebraML;

namespace MLModelsABC
{
    /// <summary>
    /// Impurity of the targets y at the rows idx of a tree node.
    /// </summary>
    public interface ISplitCriterion
    {
        double Impurity(Vector y, int[] idx);
    }

    public enum KNNWeighting { Uniform, Distance }

    /// <summary>
    /// How many features a forest tree looks at in each split.
    /// </summary>
    public enum TMaxFeaturesMode { All, Sqrt, Log2, Half, SqrtFeatures = Sqrt, HalfFeatures = Half }

    public enum TGBLoss { SquaredError, Huber, Quantile }
}
