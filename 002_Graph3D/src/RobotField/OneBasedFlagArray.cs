/*
 * Wraps a bool array so that flags are read and written with indices from 1 up to UpperIndex, each
 * stored one position lower. Clone copies every flag into a new instance, enumeration yields the
 * flags in index order, and the equality operators compare two instances flag by flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RobotField
{
    public sealed partial class OneBasedFlagArray : IEnumerable, IEnumerable<bool>
    {
        public OneBasedFlagArray()
        {
            NullBasedArray = new bool[UpperIndex];
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public bool this[int param]
        {
            // Index 1 maps to element 0 and index UpperIndex to the last element. Index 0 gives
            // position -1, which lies outside the array.
            get => NullBasedArray[param - 1];
            set => NullBasedArray[param - 1] = value;
        }

        public OneBasedFlagArray Clone()
        {
            var arr = new OneBasedFlagArray();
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

        public static bool operator ==(OneBasedFlagArray a, OneBasedFlagArray b)
        {
            // Two instances are equal only if all UpperIndex flags match.
            for (var i = 0; i < UpperIndex; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                {
                    return false;
                }
            }
            return true;
        }
        public static bool operator !=(OneBasedFlagArray a, OneBasedFlagArray b)
        {
            // The exact negation of ==: returns true at the first flag that differs.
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
