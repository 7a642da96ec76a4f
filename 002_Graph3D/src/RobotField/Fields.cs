/*
 * Holds exactly 101 bools addressed by index 0 to 100, with copying, enumeration in index order
 * and slot-by-slot equality, all over the one NullBasedArray buffer sized in the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RobotField
{
    public sealed partial class ZeroBasedBoolArray101 : IEnumerable, IEnumerable<bool>
    {
        public ZeroBasedBoolArray101()
        {
            NullBasedArray = new bool[101];
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public bool this[int param]
        {
            // The offset is zero, so the index is the slot: this[100] is the last value and
            // this[101] is out of range.
            get => NullBasedArray[param - 0];
            set => NullBasedArray[param - 0] = value;
        }

        public ZeroBasedBoolArray101 Clone()
        {
            var arr = new ZeroBasedBoolArray101();
            // The length 101 matches the constructor's allocation, so every slot is copied into
            // the new buffer.
            Array.Copy(NullBasedArray, arr.NullBasedArray, 101);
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

        public static bool operator ==(ZeroBasedBoolArray101 a, ZeroBasedBoolArray101 b)
        {
            // Equal only if all 101 slots match; the first mismatch returns false.
            for (var i = 0; i < 101; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                {
                    return false;
                }
            }
            return true;
        }
        public static bool operator !=(ZeroBasedBoolArray101 a, ZeroBasedBoolArray101 b)
        {
            for (var i = 0; i < 101; i++)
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
