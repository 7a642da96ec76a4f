/*
 * Holds 101 boolean flags, indexed 0 through 100, with copying, enumeration and slot-by-slot
 * comparison.
 */
namespace RobotField
{
    using System.Collections.Generic;
    using System;

    public sealed partial class FlagArray : System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<bool>
    {
        private void chg()
        {
        }

        /// <summary>
        /// Always 101 slots, so index 100 is the last valid one.
        /// </summary>
        bool[] NullBasedArray;

        public FlagArray()
        {
            NullBasedArray = new bool[101];
        }

        public FlagArray Clone()
        {
            var res = new FlagArray();
            // Copies all 101 flags into the new instance's own array, so later writes to one don't
            // show in the other.
            System.Array.Copy(NullBasedArray, res.NullBasedArray, 101);
            return res;
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public bool this[int param]
        {
            get
            {
                // Subtracting zero maps an index straight to its slot: this[100] reads slot 100,
                // while 101 or -1 throws IndexOutOfRangeException.
                return NullBasedArray[param - 0];
            }
            set
            {
                NullBasedArray[param - 0] = value;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Yields all 101 flags in index order, unset ones as false.
            return ((System.Collections.IEnumerable)NullBasedArray).GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<bool> System.Collections.Generic.IEnumerable<bool>.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<bool>)NullBasedArray).GetEnumerator();
        }

        public static bool operator ==(FlagArray a, FlagArray b)
        {
            // Returns false at the first differing slot.
            for (int i = 0; i < 101; i++)
                if (a.NullBasedArray[i] != b.NullBasedArray[i]) return false;
            return true;
        }

        public static bool operator !=(FlagArray a, FlagArray b)
        {
            for (int i = 0; i < 101; i++)
                if (a.NullBasedArray[i] != b.NullBasedArray[i]) return true;
            return false;
        }
    }
}
