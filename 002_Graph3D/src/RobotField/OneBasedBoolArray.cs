/*
 * Gives a buffer of UpperIndex bools one-based indexing, an independent copy and content
 * comparison, with enumeration returning values from slot 0 upward.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RobotField
{
    public sealed partial class OneBasedBoolArray : IEnumerable, IEnumerable<bool>
    {
        public OneBasedBoolArray()
        {
            NullBasedArray = new bool[UpperIndex];
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public bool this[int param]
        {
            // Index i lives in slot i - 1, so with UpperIndex of 3 the valid indices are 1 to 3.
            get => NullBasedArray[param - 1];
            set => NullBasedArray[param - 1] = value;
        }

        public OneBasedBoolArray Clone()
        {
            var arr = new OneBasedBoolArray();
            // Copies all UpperIndex values, leaving the clone with storage separate from the
            // source.
            Array.Copy(NullBasedArray, arr.NullBasedArray, UpperIndex);
            return arr;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }
        IEnumerator<bool> IEnumerable<bool>.GetEnumerator()
        {
            return ((IEnumerable<bool>)NullBasedArray).GetEnumerator();
        }

        public static bool operator ==(OneBasedBoolArray a, OneBasedBoolArray b)
        {
            // Compares by contents over all UpperIndex slots, so separate instances holding the
            // same values are equal.
            for (var i = 0; i < UpperIndex; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                {
                    return false;
                }
            }
            return true;
        }
        public static bool operator !=(OneBasedBoolArray a, OneBasedBoolArray b)
        {
            // Returns true at the first differing slot, so it always gives the opposite of ==.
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
