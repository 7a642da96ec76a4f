/*
 * Holds the backing array and the 1 to 205 index bounds of OneBasedIntArray.
 */
namespace PT4TaskMakerNET_implementation______
{
    public sealed partial class OneBasedIntArray
    {
        public int[] NullBasedArray;
        public const int UpperIndex = 205;
        public const int LowerIndex = 1;
    }
}
