using System;
using System.Linq;

namespace MLUtilsABC
{
    /// <summary>
    /// Helpers that the models share.
    /// </summary>
    public static class MLUtilsABC
    {
        /// <summary>
        /// A seed of 0 or more is the user's and is used as is; a negative seed asks for one from
        /// the clock.
        /// </summary>
        public static int ResolveRandomSeed(int seed, ref bool userProvided)
        {
            userProvided = seed >= 0;
            return userProvided ? seed : Environment.TickCount & int.MaxValue;
        }

        /// <summary>
        /// Codes 0..K-1 of y's values; classes gets the sorted distinct values.
        /// </summary>
        public static int[] EncodeLabelsInt(int[] y, ref int[] classes)
        {
            classes = y.Distinct().OrderBy(v => v).ToArray();
            var cls = classes;
            return y.Select(v => Array.BinarySearch(cls, v)).ToArray();
        }
    }
}
