/*
 * Provides a one-based view over UpperIndex ints: reads and writes go through the shifted indexer,
 * Clone duplicates the storage, and the operators compare contents slot by slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RobotField
{
    public sealed partial class OneBasedIntVector : IEnumerable, IEnumerable<int>
    {
        public OneBasedIntVector()
        {
            NullBasedArray = new int[UpperIndex];
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public int this[int param]
        {
            // Subtracts one from the index: this[1] maps to slot 0, and an index of 0 or above
            // UpperIndex is out of range.
            get => NullBasedArray[param - 1];
            set => NullBasedArray[param - 1] = value;
        }

        public OneBasedIntVector Clone()
        {
            var arr = new OneBasedIntVector();
            // Copying the element values means the returned vector shares no storage with this
            // one.
            Array.Copy(NullBasedArray, arr.NullBasedArray, UpperIndex);
            return arr;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }
        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            return ((IEnumerable<int>)NullBasedArray).GetEnumerator();
        }

        public static bool operator ==(OneBasedIntVector a, OneBasedIntVector b)
        {
            // Stops at the first unequal slot; a vector equals its own Clone until either one is
            // changed.
            for (var i = 0; i < UpperIndex; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                {
                    return false;
                }
            }
            return true;
        }
        public static bool operator !=(OneBasedIntVector a, OneBasedIntVector b)
        {
            for (var i = 0; i < UpperIndex; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                {
                    return true;
                }
            }
            return false;
        }
    }
}
