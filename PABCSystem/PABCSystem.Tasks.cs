using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PABCSystem
{
    // The runtime functions that the problem book's task groups call.
    public static partial class PABCSystem
    {
        static Encoding ansi;

        /// <summary>
        /// The character of an ANSI (windows-1251) code.
        /// </summary>
        public static char ChrAnsi(int code)
        {
            if (ansi == null)
            {
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                ansi = Encoding.GetEncoding(1251);
            }
            return ansi.GetChars(new[] { (byte)code })[0];
        }

        public static bool Odd(int x) => x % 2 != 0;

        /// <summary>
        /// a &lt;= x &lt;= b.
        /// </summary>
        public static bool Between(int x, int a, int b) => a <= x && x <= b;

        public static bool Between(double x, double a, double b) => a <= x && x <= b;

        public static int StrToInt(string s) => int.Parse(s, System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// A random real in [0, 1).
        /// </summary>
        public static double Random() => rnd.NextDouble();

        /// <summary>
        /// Two random integers in a..b.
        /// </summary>
        public static Tuple<int, int> Random2(int a, int b) => Tuple.Create(rnd.Next(a, b + 1), rnd.Next(a, b + 1));

        /// <summary>
        /// n random integers in a..b, both ends included.
        /// </summary>
        public static int[] ArrRandomInteger(int n, int a, int b) => ArrGen(n, i => rnd.Next(a, b + 1));

        public static int[] ArrRandom(int n, int a, int b) => ArrRandomInteger(n, a, b);

        /// <summary>
        /// n random reals in [a, b).
        /// </summary>
        public static double[] ArrRandomReal(int n, double a, double b) => ArrGen(n, i => a + rnd.NextDouble() * (b - a));

        /// <summary>
        /// n elements: first, then each made from the one before it.
        /// </summary>
        public static T[] ArrGen<T>(int n, T first, Func<T, T> next)
        {
            var r = new T[n];
            for (int i = 0; i < n; i++)
                r[i] = i == 0 ? first : next(r[i - 1]);
            return r;
        }

        /// <summary>
        /// n elements: a0, a1, then each made from the two before it.
        /// </summary>
        public static T[] ArrGen<T>(int n, T a0, T a1, Func<T, T, T> next)
        {
            var r = new T[n];
            for (int i = 0; i < n; i++)
                r[i] = i == 0 ? a0 : i == 1 ? a1 : next(r[i - 2], r[i - 1]);
            return r;
        }

        /// <summary>
        /// Start of a task group's unit.
        /// </summary>
        public static void gh()
        {
        }

        public static char Chr(ushort code) => (char)code;

        public static void Sleep(int milliseconds) => System.Threading.Thread.Sleep(milliseconds);

        /// <summary>
        /// Ends the program.
        /// </summary>
        public static void Halt() => Environment.Exit(0);

        public static int Ord(char c) => c;

        /// <summary>
        /// Three random integers in a..b.
        /// </summary>
        public static Tuple<int, int, int> Random3(int a, int b) => Tuple.Create(rnd.Next(a, b + 1), rnd.Next(a, b + 1), rnd.Next(a, b + 1));

        /// <summary>
        /// Three random reals in [a, b).
        /// </summary>
        public static Tuple<double, double, double> Random3(double a, double b)
        {
            Func<double> r = () => a + rnd.NextDouble() * (b - a);
            return Tuple.Create(r(), r(), r());
        }

        public static double Min(double a, double b, double c) => Math.Min(a, Math.Min(b, c));

        public static double Max(double a, double b, double c) => Math.Max(a, Math.Max(b, c));

        public static int Min(int[] a) => a.Min();

        public static int Max(int[] a) => a.Max();

        public static long Product(int[] a) => Product((IEnumerable<int>)a);

        public static long Product(this IEnumerable<int> s) => s.Aggregate(1L, (p, x) => p * x);

        /// <summary>
        /// s[index] := c, index from 0.
        /// </summary>
        public static void StringDefaultPropertySet(ref string s, int index, char c)
        {
            var chars = s.ToCharArray();
            chars[index] = c;
            s = new string(chars);
        }

        /// <summary>
        /// The integers a..b, both ends included.
        /// </summary>
        public static IEnumerable<int> Range(int a, int b) => Enumerable.Range(a, Math.Max(0, b - a + 1));

        public static void Each<T>(this IEnumerable<T> s, Action<T> action)
        {
            foreach (var x in s)
                action(x);
        }

        /// <summary>
        /// Index of the first element that fits; -1 if none.
        /// </summary>
        public static int FindIndex<T>(this T[] a, Func<T, bool> f) => Array.FindIndex(a, x => f(x));

        /// <summary>
        /// The set element a..b.
        /// </summary>
        public static object CreateDiapason(int a, int b) => Range(a, b).ToArray();

        /// <summary>
        /// A set of the given elements; a range made by CreateDiapason adds all its integers.
        /// </summary>
        public static HashSet<object> CreateSet(params object[] items)
        {
            var set = new HashSet<object>();
            foreach (var item in items)
                if (item is int[] range)
                    set.UnionWith(range.Cast<object>());
                else
                    set.Add(item);
            return set;
        }

        public static bool InSet(object x, HashSet<object> set) => set.Contains(x);

        public static int IndexOf<T>(this T[] a, T x) => Array.IndexOf(a, x);

        /// <summary>
        /// The first x at start or after it; -1 if none.
        /// </summary>
        public static int IndexOf<T>(this T[] a, T x, int start) => start >= a.Length ? -1 : Array.IndexOf(a, x, start);

        public static int LastIndexOf<T>(this T[] a, T x) => Array.LastIndexOf(a, x);

        /// <summary>
        /// The last x at start or before it; -1 if none (also for a start below 0).
        /// </summary>
        public static int LastIndexOf<T>(this T[] a, T x, int start) => start < 0 ? -1 : Array.LastIndexOf(a, x, Math.Min(start, a.Length - 1));

        public static double Product(this IEnumerable<double> s) => s.Aggregate(1.0, (p, x) => p * x);
    }

    /// <summary>
    /// The runtime functions that are also called as extensions (x.Odd(), x.Between(a, b)).
    /// </summary>
    public static class Extensions
    {
        public static bool Odd(this int x) => PABCSystem.Odd(x);

        public static bool Even(this int x) => !PABCSystem.Odd(x);

        public static T[] ArrGen<T>(this int n, Func<int, T> f) => PABCSystem.ArrGen(n, f);

        public static bool Between(this int x, int a, int b) => PABCSystem.Between(x, a, b);

        public static bool Between(this double x, double a, double b) => PABCSystem.Between(x, a, b);
    }
}
