/*
 * Enumerates three task kinds: Classification, Regression and Clustering.
 */
namespace MLDatasets
{
    public enum TaskType { Classification, Regression, Clustering }
}
