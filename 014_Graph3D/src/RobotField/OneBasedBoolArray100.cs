/*
 * Holds four fixed-size array wrappers: three over 100 slots indexed 1 to 100, and one over 101
 * bool slots indexed 0 to 100. Each keeps its values in a private zero-based array that only its
 * indexer translates into. Each also has a copy method that returns an independent instance,
 * enumerates values in storage order and defines == and != as a slot-by-slot value comparison. The
 * classes share no state and never refer to each other; they differ only in element type, length
 * and index base.
 */
namespace RobotField;

public sealed class OneBasedBoolArray100 : System.Collections.Generic.IEnumerable<bool>
    {
        /// <summary>
        /// Every slot starts false, so reading any valid position before it has been written
        /// returns false.
        /// </summary>
        private readonly bool[] NullBasedArray = new bool[100];

        public OneBasedBoolArray100() { }

        public OneBasedBoolArray100 Clone()
        {
            OneBasedBoolArray100 result = new OneBasedBoolArray100();
            // Copies all 100 slots into the new instance's own array; bool values hold no
            // references, so later writes to either object leave the other unchanged.
            System.Array.Copy(this.NullBasedArray, result.NullBasedArray, 100);
            return result;
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public bool this[int param]
        {
           // The caller's position is reduced by one: position 1 reads slot 0 and position 100
           // reads slot 99. Position 0 or 101 falls outside the array and throws
           // IndexOutOfRangeException.
           get => this.NullBasedArray[param - 1];
           set => this.NullBasedArray[param - 1] = value;
        }

        /// <summary>
        /// A foreach over a variable of this class type binds to this public method and yields
        /// boxed values, which the loop variable unboxes. Code holding the object as
        /// IEnumerable&lt;bool&gt; gets the typed enumerator below instead. Either way, the first
        /// value produced is the one at position 1.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.NullBasedArray.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<bool> System.Collections.Generic.IEnumerable<bool>.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<bool>)this.NullBasedArray).GetEnumerator();
        }

        public static bool operator == (OneBasedBoolArray100 a, OneBasedBoolArray100 b)
        {
            for (int index = 0; index < 100; index++)
            {
                // Returns false at the first mismatching slot; only when all 100 pairs match does
                // the loop finish and report equality.
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator != (OneBasedBoolArray100 a, OneBasedBoolArray100 b)
        {
            // Same scan as == with the results swapped, so != always gives the opposite answer for
            // the same pair.
            for (int index = 0; index < 100; index++)
            {
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return true;
                }
            }

            return false;
        }
    }

    public sealed class OneBasedIntArray100 : System.Collections.Generic.IEnumerable<int>
    {
        private readonly int[] NullBasedArray = new int[100];

        public OneBasedIntArray100() { }

        public OneBasedIntArray100 Clone()
        {
            OneBasedIntArray100 result = new OneBasedIntArray100();
            System.Array.Copy(this.NullBasedArray, result.NullBasedArray, 100);
            return result;
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public int this[int param]
        {
           // Position p lives in slot p - 1; for example, writing 7 to position 3 stores it in
           // slot 2.
           get => this.NullBasedArray[param - 1];
           set => this.NullBasedArray[param - 1] = value;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.NullBasedArray.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<int> System.Collections.Generic.IEnumerable<int>.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<int>)this.NullBasedArray).GetEnumerator();
        }

        public static bool operator == (OneBasedIntArray100 a, OneBasedIntArray100 b)
        {
            for (int index = 0; index < 100; index++)
            {
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator != (OneBasedIntArray100 a, OneBasedIntArray100 b)
        {
            for (int index = 0; index < 100; index++)
            {
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return true;
                }
            }

            return false;
        }
    }
        
    /// <summary>
    /// Unlike the other classes here, this one has one extra slot and does not shift the position,
    /// so valid positions are 0 through 100.
    /// </summary>
    public sealed class ZeroBasedBoolArray101 : System.Collections.Generic.IEnumerable<bool>
    {
        private readonly bool[] NullBasedArray = new bool[101];

        public ZeroBasedBoolArray101() { }

        public ZeroBasedBoolArray101 Clone()
        {
            ZeroBasedBoolArray101 result = new ZeroBasedBoolArray101();
            System.Array.Copy(this.NullBasedArray, result.NullBasedArray, 101);
            return result;
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public bool this[int param]
        {
           // Subtracting zero leaves the position unchanged: position 0 reads slot 0 and position
           // 100 reads slot 100, the last. Position 101 or -1 throws IndexOutOfRangeException.
           get => this.NullBasedArray[param - 0];
           set => this.NullBasedArray[param - 0] = value;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.NullBasedArray.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<bool> System.Collections.Generic.IEnumerable<bool>.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<bool>)this.NullBasedArray).GetEnumerator();
        }

        public static bool operator == (ZeroBasedBoolArray101 a, ZeroBasedBoolArray101 b)
        {
            // Covers all 101 slots, including position 0.
            for (int index = 0; index < 101; index++)
            {
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator != (ZeroBasedBoolArray101 a, ZeroBasedBoolArray101 b)
        {
            for (int index = 0; index < 101; index++)
            {
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return true;
                }
            }

            return false;
        }
    }

        /// <summary>
        /// Same layout and behaviour as OneBasedBoolArray100: 100 bool slots addressed 1 to 100,
        /// all false at construction.
        /// </summary>
        public sealed class BoolFlagArray100 : System.Collections.Generic.IEnumerable<bool>
    {
        private readonly bool[] NullBasedArray = new bool[100];

        public BoolFlagArray100() { }

        public BoolFlagArray100 Clone()
        {
            BoolFlagArray100 result = new BoolFlagArray100();
            System.Array.Copy(this.NullBasedArray, result.NullBasedArray, 100);
            return result;
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public bool this[int param]
        {
           get => this.NullBasedArray[param - 1];
           set => this.NullBasedArray[param - 1] = value;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.NullBasedArray.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<bool> System.Collections.Generic.IEnumerable<bool>.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<bool>)this.NullBasedArray).GetEnumerator();
        }

        public static bool operator == (BoolFlagArray100 a, BoolFlagArray100 b)
        {
            for (int index = 0; index < 100; index++)
            {
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator != (BoolFlagArray100 a, BoolFlagArray100 b)
        {
            // Reports a difference at the first mismatching slot; two instances that were never
            // written compare equal because every slot is still false.
            for (int index = 0; index < 100; index++)
            {
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return true;
                }
            }

            return false;
        }
    }
