/*
 * Gives a fixed buffer of UpperIndex ints one-based access, copying and content comparison; the
 * indexer, Clone and both operators all work on the same NullBasedArray storage, and enumeration
 * yields values in slot order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PT4TaskMakerNET_implementation______
{
    public sealed partial class OneBasedIntArray : IEnumerable, IEnumerable<int>
    {
        public OneBasedIntArray()
        {
            NullBasedArray = new int[UpperIndex];
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public int this[int param]
        {
            // Shifts by one: this[1] reads slot 0 and this[UpperIndex] the last slot, while index
            // 0 falls outside the array.
            get => NullBasedArray[param - 1];
            set => NullBasedArray[param - 1] = value;
        }

        public OneBasedIntArray Clone()
        {
            var arr = new OneBasedIntArray();
            // The new instance gets its own buffer, so later writes to either copy don't affect
            // the other.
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

        public static bool operator ==(OneBasedIntArray a, OneBasedIntArray b)
        {
            // Content equality, not reference equality, stopping at the first differing slot.
            for (var i = 0; i < UpperIndex; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                {
                    return false;
                }
            }
            return true;
        }
        public static bool operator !=(OneBasedIntArray a, OneBasedIntArray b)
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
