using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using System.Threading;

namespace PABCSystem_implementation______
{
    /// <summary>
    /// The runtime's start and end calls and the helpers that compiled code calls by this name.
    /// </summary>
    public static partial class PABCSystem_implementation______
    {
        static bool started;

        /// <summary>
        /// Runtime start: numbers are written and read with "." whatever the machine's culture.
        /// </summary>
        public static void fv()
        {
            if (started)
                return;
            started = true;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            if (PABCSystem.PABCSystem.IsConsoleApplication && !Console.IsOutputRedirected)
                Console.OutputEncoding = Encoding.UTF8;
        }

        /// <summary>
        /// Runtime end: flushes the output.
        /// </summary>
        public static void fw()
        {
            Console.Out.Flush();
        }

        /// <summary>
        /// Splits s into the words between the delimiters; empty words are dropped.
        /// </summary>
        public static string[] ToWords(string s, char[] delims)
        {
            return s.Split(delims, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Prints a matrix row by row, each cell right-aligned to width w.
        /// </summary>
        public static void Println<T>(T[,] m, int w)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < m.GetLength(0); i++)
            {
                for (int j = 0; j < m.GetLength(1); j++)
                    sb.Append(Convert.ToString(m[i, j], CultureInfo.InvariantCulture).PadLeft(w));
                Console.WriteLine(sb.ToString());
                sb.Clear();
            }
        }

        /// <summary>
        /// Runtime start under the name that the ML program calls.
        /// </summary>
        public static void qp()
        {
            fv();
        }

        /// <summary>
        /// Runtime end under the name that the ML program calls.
        /// </summary>
        public static void qq()
        {
            fw();
        }

        /// <summary>
        /// Shuffles a in place (Fisher-Yates) with the given generator.
        /// </summary>
        public static void Shuffle<T>(T[] a, Random rnd)
        {
            for (int i = a.Length - 1; i > 0; i--)
            {
                int j = rnd.Next(i + 1);
                T t = a[i];
                a[i] = a[j];
                a[j] = t;
            }
        }

        public static int Clamp(int x, int lo, int hi)
        {
            return x < lo ? lo : x > hi ? hi : x;
        }

        public static U[] ConvertAll<T, U>(T[] a, Func<T, U> f)
        {
            return Array.ConvertAll(a, x => f(x));
        }

        public static int RowCount<T>(T[,] m) => m.GetLength(0);

        public static int ColCount<T>(T[,] m) => m.GetLength(1);

        /// <summary>
        /// The rows of a matrix as arrays.
        /// </summary>
        public static T[][] Rows<T>(T[,] m)
        {
            var r = new T[m.GetLength(0)][];
            for (int i = 0; i < r.Length; i++)
            {
                r[i] = new T[m.GetLength(1)];
                for (int j = 0; j < r[i].Length; j++)
                    r[i][j] = m[i, j];
            }
            return r;
        }

        /// <summary>
        /// The columns of a matrix as arrays.
        /// </summary>
        public static T[][] Cols<T>(T[,] m)
        {
            var r = new T[m.GetLength(1)][];
            for (int j = 0; j < r.Length; j++)
            {
                r[j] = new T[m.GetLength(0)];
                for (int i = 0; i < r[j].Length; i++)
                    r[j][i] = m[i, j];
            }
            return r;
        }

        public static string JoinToString<T>(IEnumerable<T> s, string sep)
        {
            return string.Join(sep, s.Select(x => PABCSystem.PABCSystem.__ApplyO2S(x)));
        }

        public static bool @in<T>(T x, T[] a)
        {
            return Array.IndexOf(a, x) >= 0;
        }

        /// <summary>
        /// Sorts a in place by key; equal keys keep their order.
        /// </summary>
        public static void Sort<T, K>(T[] a, Func<T, K> key)
        {
            var sorted = a.OrderBy(key).ToArray();
            Array.Copy(sorted, a, a.Length);
        }

        /// <summary>
        /// a &lt;= x &lt;= b.
        /// </summary>
        public static bool Between<T>(T x, T a, T b) where T : IComparable<T> => a.CompareTo(x) <= 0 && x.CompareTo(b) <= 0;

        /// <summary>
        /// b to the power n.
        /// </summary>
        public static double exp(float b, int n) => Math.Pow(b, n);

        public static double ec(int b, int n) => Math.Pow(b, n);

        /// <summary>
        /// Index of the first element that fits; -1 if none.
        /// </summary>
        public static int FindIndex<T>(T[] a, Func<T, bool> f) => Array.FindIndex(a, x => f(x));

        public static int FindLastIndex<T>(T[] a, Func<T, bool> f) => Array.FindLastIndex(a, x => f(x));

        public static int LastIndexOf<T>(T[] a, T x) => Array.LastIndexOf(a, x);
    }
}
