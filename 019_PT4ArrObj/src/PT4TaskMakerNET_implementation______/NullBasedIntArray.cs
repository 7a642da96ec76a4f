/*
 * Wraps a fixed 205-element int array behind a one-based indexer. It adds a deep copy, enumeration
 * over every slot, and equality operators that compare the stored values element by element.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PT4TaskMakerNET_implementation______
{
    public sealed partial class NullBasedIntArray : IEnumerable<int>
    {
        public NullBasedIntArray() => NullBasedArray = new int[205];

        public NullBasedIntArray Clone()
        {
            NullBasedIntArray барр = new NullBasedIntArray();
            // Copies all 205 values into the clone's own array, so later writes to either instance
            // do not affect the other.
            Array.Copy(NullBasedArray, барр.NullBasedArray, 205);        	
            return барр;
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public int this[int param]
        {
            // Index 1 maps to element 0, so valid indexes run from 1 to 205; 0 or 206 makes the
            // array throw IndexOutOfRangeException.
            get { return NullBasedArray[param - 1]; }
            set { NullBasedArray[param - 1] = value; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Yields all 205 slots in storage order, including slots never assigned, which read as
            // 0.
            return NullBasedArray.GetEnumerator();
        }

        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<int>)NullBasedArray).GetEnumerator();
        }

        public static bool operator ==(NullBasedIntArray a, NullBasedIntArray b)
        {
            // Two null references compare equal, while a single null compares unequal without
            // reading the other array.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return ReferenceEquals(a, b);
            // Stops at the first differing slot, and only equal values in all 205 slots give true.
            for (var i = 0; i < 205; i++)
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return false;
            return true;
        }

        public static bool operator !=(NullBasedIntArray a, NullBasedIntArray b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return !ReferenceEquals(a, b);
        	for (var i = 0; i < 205; i++)
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return true;
            return false;
        }
    }
}
