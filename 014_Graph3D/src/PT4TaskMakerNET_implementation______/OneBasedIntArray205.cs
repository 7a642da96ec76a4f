/*
 * Wraps a fixed 205-element int array so callers index it from 1 to 205, with a copy method that
 * duplicates every element, enumeration in storage order and element-by-element equality
 * operators. All reads and writes go through the indexer, which shifts each position down by one
 * before touching the backing array.
 */
namespace PT4TaskMakerNET_implementation______;

public sealed class OneBasedIntArray205 : System.Collections.Generic.IEnumerable<int>
    {
        private readonly int[] NullBasedArray = new int[205];

        public OneBasedIntArray205() { }

        public OneBasedIntArray205 Clone()
        {
            OneBasedIntArray205 result = new OneBasedIntArray205();
            System.Array.Copy(this.NullBasedArray, result.NullBasedArray, 205);
            return result;
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public int this[int param]
        {
           // Position 1 maps to slot 0 and position 205 to slot 204; position 0 or 206 becomes -1
           // or 205, which the backing array rejects with IndexOutOfRangeException.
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

        public static bool operator == (OneBasedIntArray205 a, OneBasedIntArray205 b)
        {
            // Stops at the first differing slot, so two distinct instances are equal only when all
            // 205 values match.
            for (int index = 0; index < 205; index++)
            {
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator != (OneBasedIntArray205 a, OneBasedIntArray205 b)
        {
            for (int index = 0; index < 205; index++)
            {
                if (a.NullBasedArray[index] != b.NullBasedArray[index])
                {
                    return true;
                }
            }

            return false;
        }
    }
