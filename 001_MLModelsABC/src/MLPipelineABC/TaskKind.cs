namespace MLPipelineABC
{
    public enum TaskKind { tkClassification, tkRegression }

    /// <summary>
    /// A step bound to one column of the DataFrame.
    /// </summary>
    public interface IColumnBoundStep
    {
        string ColumnName { get; }
    }

    /// <summary>
    /// A step bound to several columns of the DataFrame.
    /// </summary>
    public interface IColumnsBoundStep
    {
        string[] Columns { get; }
    }
}
