/*
 * Holds a fixed set of 101 booleans addressed by indexes 0 through 100, with deep copying, indexed
 * access, enumeration in index order and element-by-element equality. The constructor allocates
 * the array with every element false. Clone, the indexer, both enumerators and the operators all
 * work on that one array.
 */
using System;
using System.Numerics;
using System.Collections;
using System.Collections.Generic;
namespace RobotField
{
    public sealed partial class BoolArray101 : System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<bool>
    {
        /// <summary>
        /// Создает пустой вектор
        /// </summary>
        public BoolArray101()
        {
            NullBasedArray = new bool[101];
        }
        /// <summary>
        /// Глубокое копирование вектора
        /// </summary>
        public BoolArray101 Clone()
        {
            var newvect = new BoolArray101();
            // Copies all 101 elements, so the clone shares no storage and later writes to either
            // vector leave the other unchanged.
            Array.Copy(NullBasedArray, newvect.NullBasedArray, 101);
            return newvect;
        }

        /// <summary>
        /// Индексатор
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("index")]
        public bool this[int param]
        {
            get
            {
                // The index is used unchanged, so valid values run from 0 to 100 and anything else
                // throws IndexOutOfRangeException.
                return NullBasedArray[param-0];
            }
            set
            {
                NullBasedArray[param-0] = value;
            }
        }
        public IEnumerator GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }
        IEnumerator<bool> IEnumerable<bool>.GetEnumerator()
        {
            // The cast gives a typed enumerator, so a foreach over bool gets elements in index
            // order without casting each one.
            return ((IEnumerable<bool>)NullBasedArray).GetEnumerator();
        }
		public static bool operator == (BoolArray101 a, BoolArray101 b)
		{
			// Stops at the first differing index, so two vectors are equal only when all 101
			// elements match.
			for (int i = 0; i < 101; i++)
				if (a.NullBasedArray[i] != b.NullBasedArray[i])
					return false;
			return true;
		}
        public static bool operator != (BoolArray101 a, BoolArray101 b)
        {
            // Gives the opposite of ==, returning true as soon as any element differs.
            for (int i = 0; i < 101; i++)
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return true;
            return false;
        }
    }
}
