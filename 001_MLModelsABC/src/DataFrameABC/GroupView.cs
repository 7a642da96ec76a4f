/*
 * Holds a data frame and a list of integer indices exactly as passed to the constructor.
 */
namespace DataFrameABC;

using System.Collections.Generic;

public class GroupView
{
    internal DataFrame source;
    internal List<int> indices;

    public GroupView(DataFrame df, List<int> idxs) { source = df; indices = idxs; }
}
