// Stand-in for the problem book's task maker, family PT4MakerNetX (groups 016, 018, 019):
// the calls are recorded by PT4Engine.Book for the engine stand-in.
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using PT4Engine;

namespace PT4MakerNetX
{
    public class PT4MakerNetX
    {
        /// <summary>
        /// A random integer in a..b, both ends included.
        /// </summary>
        public static int Random(int a, int b) => Book.NextInt(a, b);

        /// <summary>
        /// A random real in [a, b).
        /// </summary>
        public static double Random(double a, double b) => Book.NextReal(a, b);
    }

    public class pt : PT4MakerNetX
    {
        public static void ActivateNET(string S)
        {
            Book.LibName = S;
        }

        /// <summary>
        /// Registers the calling group (the class whose inittaskgroup calls this).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NewGroup(string title, string author, int key)
        {
            Book.RegisterByReflection(new StackFrame(1).GetMethod().DeclaringType, title, null, author, key);
        }

        public static void NewTask(int code, string topic, string text)
        {
            var t = Book.Current;
            t.Code = code;
            t.Topic = topic;
            t.Text = text;
        }

        public static void NewTask(int code, string text)
        {
            NewTask(code, null, text);
        }

        public static void Data(string c, object v) => Book.Current.Data.Add(Book.NewItem(c, v));

        public static void Data(string c1, object v1, string c2, object v2)
        {
            Data(c1, v1);
            Data(c2, v2);
        }

        public static void Data(string c1, object v1, string c2, object v2, string c3, object v3)
        {
            Data(c1, v1, c2, v2);
            Data(c3, v3);
        }

        public static void Data<T>(IEnumerable<T> seq) => Data("", seq);

        public static void Res(string c, object v) => Book.Current.Results.Add(Book.NewItem(c, v));

        public static void Res(string c1, object v1, string c2, object v2)
        {
            Res(c1, v1);
            Res(c2, v2);
        }

        public static void Res(string c1, object v1, string c2, object v2, string c3, object v3)
        {
            Res(c1, v1, c2, v2);
            Res(c3, v3);
        }

        public static void Res<T>(IEnumerable<T> seq) => Res("", seq);

        public static void SetTestCount(int TestCount) => Book.Current.TestCount = TestCount;

        public static void SetRequiredDataCount(int n) => Book.Current.RequiredDataCount = n;

        /// <summary>
        /// Width of the values that follow (0: as wide as they are).
        /// </summary>
        public static void SetWidth(int w) => Book.width = w;

        /// <summary>
        /// Digits after the point of the real values that follow.
        /// </summary>
        public static void SetPrecision(int p) => Book.precision = p;

        /// <summary>
        /// The test being run, from 1.
        /// </summary>
        public static int CurrentTest() => Book.CurrentTest;
    }
}
