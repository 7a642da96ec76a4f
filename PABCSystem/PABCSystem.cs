using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace PABCSystem
{
    /// <summary>
    /// The runtime unit that the compiled programs and libraries share: program settings and
    /// the standard functions they call.
    /// </summary>
    public static partial class PABCSystem
    {
        /// <summary>
        /// Set by a console program's start before the runtime starts.
        /// </summary>
        public static bool IsConsoleApplication;

        /// <summary>
        /// Program settings; the program's start adds "locale" and "full_locale" itself.
        /// </summary>
        public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();

        // Output

        /// <summary>
        /// Writes the values separated by spaces, then a new line.
        /// </summary>
        public static void Println(params object[] args)
        {
            Console.WriteLine(string.Join(" ", args.Select(__ApplyO2S)));
        }

        /// <summary>
        /// Writes the values with no separator, then a new line.
        /// </summary>
        public static void Writeln(params object[] args)
        {
            Console.WriteLine(string.Concat(args.Select(__ApplyO2S)));
        }

        public static string IntToStr(int x)
        {
            return x.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text of a value as the runtime shows it: sequences and arrays in brackets, reals with ".".
        /// </summary>
        public static string __ApplyO2S(object o)
        {
            switch (o)
            {
                case null: return "nil";
                case string s: return s;
                case char c: return c.ToString();
                case bool b: return b ? "True" : "False";
                case double d: return d.ToString(CultureInfo.InvariantCulture);
                case float f: return f.ToString(CultureInfo.InvariantCulture);
                case decimal m: return m.ToString(CultureInfo.InvariantCulture);
                case Array a when a.Rank == 2:
                    {
                        var rows = new List<string>();
                        for (int i = 0; i < a.GetLength(0); i++)
                        {
                            var row = new List<string>();
                            for (int j = 0; j < a.GetLength(1); j++)
                                row.Add(__ApplyO2S(a.GetValue(i, j)));
                            rows.Add("[" + string.Join(",", row) + "]");
                        }
                        return "[" + string.Join(",", rows) + "]";
                    }
                case IEnumerable e:
                    {
                        var items = new List<string>();
                        foreach (var x in e)
                            items.Add(__ApplyO2S(x));
                        return "[" + string.Join(",", items) + "]";
                    }
                case IFormattable fm: return fm.ToString(null, CultureInfo.InvariantCulture);
                default: return o.ToString();
            }
        }

        /// <summary>
        /// s + the text of o.
        /// </summary>
        public static string qh(string s, object o)
        {
            return s + __ApplyO2S(o);
        }

        /// <summary>
        /// s += t.
        /// </summary>
        public static void qi(ref string s, string t)
        {
            s = s + t;
        }

        /// <summary>
        /// Picks the half of a "ru!!en" text for the program's locale; a text without "!!" is
        /// returned as is.
        /// </summary>
        public static string GetTranslation(string s)
        {
            if (s == null)
                return s;
            int p = s.IndexOf("!!", StringComparison.Ordinal);
            if (p < 0)
                return s;
            object loc;
            bool ru = __CONFIG__.TryGetValue("locale", out loc) && (loc as string ?? "").StartsWith("ru");
            return ru ? s.Substring(0, p) : s.Substring(p + 2);
        }

        // Arrays

        public static T[] Arr<T>(params T[] a)
        {
            return (T[])a.Clone();
        }

        public static T[] Arr<T>(IEnumerable<T> s)
        {
            return s.ToArray();
        }

        /// <summary>
        /// The integers a..b, both ends included.
        /// </summary>
        public static IEnumerable<int> InternalRange(int a, int b)
        {
            for (int i = a; i <= b; i++)
                yield return i;
        }

        public static T[] ArrFill<T>(int n, T v)
        {
            var a = new T[n];
            for (int i = 0; i < n; i++)
                a[i] = v;
            return a;
        }

        public static T[] ArrGen<T>(int n, Func<int, T> f)
        {
            var a = new T[n];
            for (int i = 0; i < n; i++)
                a[i] = f(i);
            return a;
        }

        public static T[] Copy<T>(T[] a)
        {
            return a == null ? null : (T[])a.Clone();
        }

        public static T[,] Copy<T>(T[,] a)
        {
            return a == null ? null : (T[,])a.Clone();
        }

        public static int Length(Array a)
        {
            return a == null ? 0 : a.Length;
        }

        /// <summary>
        /// A matrix from rows of equal length.
        /// </summary>
        public static T[,] Matr<T>(params T[][] rows)
        {
            int m = rows.Length, n = m == 0 ? 0 : rows[0].Length;
            var r = new T[m, n];
            for (int i = 0; i < m; i++)
                for (int j = 0; j < n; j++)
                    r[i, j] = rows[i][j];
            return r;
        }

        public static void Swap<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }

        // Random numbers

        internal static Random rnd = new Random();

        /// <summary>
        /// Restarts the random numbers from a seed, so that a run can be repeated.
        /// </summary>
        public static void Randomize(int seed)
        {
            rnd = new Random(seed);
        }

        // Maths

        /// <summary>
        /// Rounds half away from zero.
        /// </summary>
        public static int Round(double x)
        {
            return (int)Math.Round(x, MidpointRounding.AwayFromZero);
        }

        public static double Sqrt(double x) => Math.Sqrt(x);
        public static double Abs(double x) => Math.Abs(x);
        public static int Abs(int x) => Math.Abs(x);
        public static int Sign(double x) => Math.Sign(x);
        public static double Sin(double x) => Math.Sin(x);
        public static double Cos(double x) => Math.Cos(x);
        public static double Exp(double x) => Math.Exp(x);
        public static double Ln(double x) => Math.Log(x);
        public static double Log2(double x) => Math.Log2(x);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static double Max(double a, double b) => Math.Max(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static double Min(double a, double b) => Math.Min(a, b);

        // Text input

        public static IEnumerable<string> ReadLines(string fname, Encoding en)
        {
            return File.ReadLines(fname, en);
        }

        public static bool TryStrToInt(string s, ref int v)
        {
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v);
        }

        public static bool TryStrToReal(string s, ref double v)
        {
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        }
    }

    /// <summary>
    /// A set with value semantics: assignment copies the elements.
    /// </summary>
    public struct NewSet<T>
    {
        HashSet<T> items;

        /// <summary>
        /// Makes the set empty.
        /// </summary>
        public void dr()
        {
            items = new HashSet<T>();
        }

        public static void op_Assign(ref NewSet<T> a, NewSet<T> b)
        {
            a.items = b.items == null ? new HashSet<T>() : new HashSet<T>(b.items);
        }

        public static bool @in(T x, NewSet<T> s)
        {
            return s.items != null && s.items.Contains(x);
        }
    }
}
