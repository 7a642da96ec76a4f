/*
 * Defines five column kinds, ctInt through ctDateTime, for tagging columns.
 */
namespace DataFrameABCCore
{
    public enum ColumnType { ctInt, ctFloat, ctStr, ctBool, ctDateTime }
}
