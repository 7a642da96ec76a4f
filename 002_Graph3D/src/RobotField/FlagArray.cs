/*
 * Stores 100 boolean flags addressed by positions 1 to 100, and supports copying, in-order
 * enumeration and element-wise comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RobotField
{
    public sealed partial class FlagArray : IEnumerable, IEnumerable<bool>
    {
        public FlagArray() => NullBasedArray = new bool[100];

        public FlagArray Clone()
        {
            var copy = new FlagArray();
            // Copies all 100 flags, so the clone shares no storage with this instance.
            Array.Copy(NullBasedArray, copy.NullBasedArray, 100);
            return copy;
        }

        [IndexerName("index")]
        public bool this[int param]
        {
            // One-based: index 1 reads element 0, index 100 reads element 99.
            get => NullBasedArray[param - 1];
            set => NullBasedArray[param - 1] = value;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)NullBasedArray).GetEnumerator();
        }

        public IEnumerator<bool> GetEnumerator()
        {
            // Yields flags in storage order, starting with position 1.
            return ((IEnumerable<bool>)NullBasedArray).GetEnumerator();
        }

        public static bool operator ==(FlagArray a, FlagArray b)
        {
            int i = 0;
            // Equal only when all 100 flags match; the first mismatch ends the scan.
            while (i < 100)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i]) return false;
                i++;
            }
            return true;
        }

        public static bool operator !=(FlagArray a, FlagArray b)
        {
            int i = 0;
            while (i < 100)
            {
                // Mirrors ==, returning true at the first differing flag.
                if (a.NullBasedArray[i] != b.NullBasedArray[i]) return true;
                i++;
            }
            return false;
        }
    }
}
