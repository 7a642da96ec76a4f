/*
 * Declares the backing arrays of five fixed-size array classes and the index bounds of the three
 * one-based ones.
 */
namespace RobotField
{
    // Storage of the fixed arrays: slot 0 of NullBasedArray holds the lowest index.

    public sealed partial class BoolArray101
    {
        public bool[] NullBasedArray;
    }

    public sealed partial class OneBasedFlags
    {
        public bool[] NullBasedArray;
    }

    public sealed partial class OneBasedBoolArray
    {
        public bool[] NullBasedArray;
        public const int UpperIndex = 100;
        public const int LowerIndex = 1;
    }

    public sealed partial class OneBasedFlagArray
    {
        public bool[] NullBasedArray;
        /// <summary>
        /// OneBasedFlagArray uses this value to size its storage, to clone and to compare, so
        /// changing it changes all three.
        /// </summary>
        public const int UpperIndex = 100;
        public const int LowerIndex = 1;
    }

    public sealed partial class OneBasedIntVector
    {
        public int[] NullBasedArray;
        public const int UpperIndex = 10;
        public const int LowerIndex = 1;
    }
}
