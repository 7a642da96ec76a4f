/*
 * Stores an int array field alongside constant one-based index bounds 1 to 100, which span 100
 * positions (100 - 1 + 1).
 */
namespace App.Arrays;

public sealed partial class OneBasedArray
{
    public int[] NullBasedArray;
    public const int UpperIndex = 100;
    public const int LowerIndex = 1;
}
