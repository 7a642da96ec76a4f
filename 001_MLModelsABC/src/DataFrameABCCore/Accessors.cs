using System;

namespace DataFrameABCCore
{
    // Typed readers of one column's cell in a row, as the cursor hands them out.
    public delegate int IntAccessor(int row);
    public delegate double FloatAccessor(int row);
    public delegate string StrAccessor(int row);
    public delegate bool BoolAccessor(int row);
    public delegate DateTime DateTimeAccessor(int row);
    public delegate bool ValidAccessor(int row);
}
