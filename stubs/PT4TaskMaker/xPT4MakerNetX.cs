// Stand-in for the problem book's task maker, family xPT4MakerNetX (group 024): the same calls
// as PT4MakerNetX under this namespace (handed on to it), plus the four-argument NewGroup.
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using PT4Engine;
using Maker = PT4MakerNetX.pt;

namespace xPT4MakerNetX
{
    public class xPT4MakerNetX
    {
        public static int Random(int a, int b) => Book.NextInt(a, b);

        public static double Random(double a, double b) => Book.NextReal(a, b);
    }

    public class pt : xPT4MakerNetX
    {
        public static void ActivateNET(string S) => Maker.ActivateNET(S);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NewGroup(string title, string author, int key)
        {
            Book.RegisterByReflection(new StackFrame(1).GetMethod().DeclaringType, title, null, author, key);
        }

        /// <summary>
        /// Registers the calling group with a subtitle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NewGroup(string title, string subtitle, string author, int key)
        {
            Book.RegisterByReflection(new StackFrame(1).GetMethod().DeclaringType, title, subtitle, author, key);
        }

        public static void NewTask(int code, string topic, string text) => Maker.NewTask(code, topic, text);
        public static void NewTask(int code, string text) => Maker.NewTask(code, text);
        public static void Data(string c, object v) => Maker.Data(c, v);
        public static void Data(string c1, object v1, string c2, object v2) => Maker.Data(c1, v1, c2, v2);
        public static void Data(string c1, object v1, string c2, object v2, string c3, object v3) => Maker.Data(c1, v1, c2, v2, c3, v3);
        public static void Data<T>(IEnumerable<T> seq) => Maker.Data(seq);
        public static void Res(string c, object v) => Maker.Res(c, v);
        public static void Res(string c1, object v1, string c2, object v2) => Maker.Res(c1, v1, c2, v2);
        public static void Res(string c1, object v1, string c2, object v2, string c3, object v3) => Maker.Res(c1, v1, c2, v2, c3, v3);
        public static void Res<T>(IEnumerable<T> seq) => Maker.Res(seq);
        public static void SetTestCount(int TestCount) => Maker.SetTestCount(TestCount);
        public static void SetRequiredDataCount(int n) => Maker.SetRequiredDataCount(n);
        public static void SetWidth(int w) => Maker.SetWidth(w);
        public static void SetPrecision(int p) => Maker.SetPrecision(p);
        public static int CurrentTest() => Maker.CurrentTest();
    }

    public class PT : pt
    {
    }
}
