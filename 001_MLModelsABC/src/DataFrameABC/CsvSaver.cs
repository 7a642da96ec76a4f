/*
 * Declares a public static class that has no members.
 */
namespace DataFrameABC;

public static class CsvSaver { }
