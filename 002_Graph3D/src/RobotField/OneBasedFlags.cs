/*
 * Holds 100 boolean flags addressed by indices 1 to 100, stored in a zero-based array. The indexer
 * shifts each index down by one. Enumeration walks the raw array from slot 0, so flag 1 comes
 * first. Clone and both equality operators work over all 100 slots.
 */
using System;
using System.Runtime.CompilerServices;

namespace RobotField;
    public sealed partial class OneBasedFlags : System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<bool>
    {
        /// <summary>
        /// Every instance starts with 100 false flags; Clone and the operators rely on exactly this
        /// length.
        /// </summary>
        public OneBasedFlags() => NullBasedArray = new bool[100];
        /// <summary>
        /// Существует только для копирования множеств
        /// </summary>
        public OneBasedFlags Clone()
        {
            var res = new OneBasedFlags();
            Array.Copy(NullBasedArray, res.NullBasedArray, 100);
            return res;
        }

        [IndexerName("index")]
        public bool this[int param]
        {
            // Index 1 maps to slot 0 and index 100 to slot 99; index 0 or 101 falls outside the
            // array and throws.
            get => NullBasedArray[param-1];
            set => NullBasedArray[param-1] = value;
        }

        /// <summary>
        /// Стандартный итератор
        /// </summary>

        public System.Collections.IEnumerator GetEnumerator() => NullBasedArray.GetEnumerator();

        System.Collections.Generic.IEnumerator<bool> System.Collections.Generic.IEnumerable<bool>.GetEnumerator() => ((System.Collections.Generic.IEnumerable<bool>)NullBasedArray).GetEnumerator();

        public static bool operator ==(OneBasedFlags a, OneBasedFlags b)
        {
            for (var i = 0; i < 100; i++)
            {
                // Compares contents, not references, so two separate sets holding the same flags
                // are equal.
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return false;
            }
            return true;
        }
        public static bool operator !=(OneBasedFlags a, OneBasedFlags b)
        {
            for (var i = 0; i < 100; i++)
            {
                // Returns true at the first differing slot, giving the exact negation of the ==
                // operator.
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return true;
            }
            return false;
        }
    }
