// Stand-in for the problem book's task maker: the part of the native engine that task groups
// call to register themselves and to describe a task's text, data and expected results.
// Book records all of it for the engine stand-in (stubs/PT4Host); nothing is checked or
// decoded, and hidden texts pass through untouched.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace PT4Engine
{
    /// <summary>
    /// One data item or expected result as it was given: its comment, a copy of its value taken
    /// at call time, and the width and precision in force.
    /// </summary>
    public class Item
    {
        public string Comment;
        public object Value;
        public int Width;
        public int Precision;
        public int X, Y;
        /// <summary>
        /// For a file item: the file's name; Value then holds its content.
        /// </summary>
        public string FileName;

        public override string ToString()
        {
            if (FileName != null)
                return "file \"" + FileName + "\":" + Environment.NewLine + Value;
            return (Comment ?? "") + Book.Format(Value, Width, Precision);
        }
    }

    /// <summary>
    /// What one run of a task (one test) produced.
    /// </summary>
    public class TaskRun
    {
        public string Name;
        public int Code;
        public string Topic;
        public string Text = "";
        public int Test;
        public int TestCount;
        public int RequiredDataCount;
        public List<Item> Data = new List<Item>();
        public List<Item> Results = new List<Item>();
    }

    /// <summary>
    /// The task group the engine has loaded and the task that is running.
    /// </summary>
    public static class Book
    {
        /// <summary>
        /// Tests per task when a task sets none.
        /// </summary>
        public const int DefaultTestCount = 5;

        public static string LibName;
        public static string Title;
        public static string Subtitle;
        public static string Author;
        public static object Key;
        public static Type GroupType;
        /// <summary>
        /// Notes of the group and of its subgroups, keyed by subgroup ("" for the group).
        /// </summary>
        public static Dictionary<string, string> Notes = new Dictionary<string, string>();
        static string noteTarget = "";

        static List<string> taskNames = new List<string>();
        static Action<int> dispatcher;

        internal static TaskRun current;
        internal static Random random = new Random(0);
        internal static int width;
        internal static int precision = 2;

        public static IReadOnlyList<string> Tasks => taskNames;

        /// <summary>
        /// Forgets the loaded group.
        /// </summary>
        public static void Reset()
        {
            LibName = Title = Subtitle = Author = null;
            Key = null;
            GroupType = null;
            Notes = new Dictionary<string, string>();
            noteTarget = "";
            taskNames = new List<string>();
            dispatcher = null;
            current = null;
        }

        /// <summary>
        /// A group whose tasks are its public static parameterless Task* methods, in name order.
        /// </summary>
        internal static void RegisterByReflection(Type group, string title, string subtitle, string author, object key)
        {
            GroupType = group;
            Title = title;
            Subtitle = subtitle;
            Author = author;
            Key = key;
            taskNames = group.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.Name.StartsWith("Task", StringComparison.Ordinal) && m.GetParameters().Length == 0)
                .Select(m => m.Name.Substring(4)).OrderBy(n => n, StringComparer.Ordinal).ToList();
            dispatcher = null;
        }

        /// <summary>
        /// A group whose tasks 1..count are started through its dispatcher.
        /// </summary>
        internal static void RegisterByNumber(string name, string title, string author, object key, int count, Action<int> initTask)
        {
            GroupType = initTask.Method.DeclaringType;
            LibName = LibName ?? name;
            Title = title;
            Author = author;
            Key = key;
            taskNames = Enumerable.Range(1, count).Select(i => i.ToString(CultureInfo.InvariantCulture)).ToList();
            dispatcher = initTask;
        }

        internal static void AddNote(string text)
        {
            Notes[noteTarget] = Notes.TryGetValue(noteTarget, out var old) ? old + Environment.NewLine + text : text;
        }

        internal static void StartSubgroup(string name)
        {
            noteTarget = name ?? "";
        }

        /// <summary>
        /// Runs a task for one test (1-based): the maker's and the runtime's random numbers are
        /// seeded from the test number, so a test always shows the same data.
        /// </summary>
        public static TaskRun Run(string task, int test)
        {
            int index = taskNames.IndexOf(task);
            if (index < 0)
                throw new ArgumentException("No task " + task + " in group " + LibName);
            current = new TaskRun { Name = task, Test = test };
            width = 0;
            precision = 2;
            int seed = test * 7919 + index;
            random = new Random(seed);
            PABCSystem.PABCSystem.Randomize(seed);
            try
            {
                if (dispatcher != null)
                    dispatcher(int.Parse(task, CultureInfo.InvariantCulture));
                else
                    GroupType.GetMethod("Task" + task, Type.EmptyTypes).Invoke(null, null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            if (current.TestCount == 0)
                current.TestCount = DefaultTestCount;
            return current;
        }

        internal static TaskRun Current
        {
            get
            {
                if (current == null)
                    throw new InvalidOperationException("No task is running");
                return current;
            }
        }

        internal static int CurrentTest => current == null ? 1 : current.Test;

        /// <summary>
        /// A copy of a value as it is now: sequences are read into an array.
        /// </summary>
        internal static object Snapshot(object v)
        {
            if (v is string || v == null || !(v is IEnumerable e))
                return v;
            return e.Cast<object>().ToArray();
        }

        internal static Item NewItem(string comment, object value)
        {
            return new Item { Comment = comment, Value = Snapshot(value), Width = width, Precision = precision };
        }

        /// <summary>
        /// A value as the engine shows it: reals with the precision, every value padded to the width.
        /// </summary>
        public static string Format(object v, int w, int p)
        {
            string s;
            switch (v)
            {
                case object[] a:
                    return string.Join(" ", a.Select(x => Format(x, w, p)));
                case double d: s = d.ToString("F" + p, CultureInfo.InvariantCulture); break;
                case float f: s = f.ToString("F" + p, CultureInfo.InvariantCulture); break;
                case bool b: s = b ? "True" : "False"; break;
                case string str: s = "\"" + str + "\""; break;
                case char c: s = "'" + c + "'"; break;
                case null: s = "nil"; break;
                default: s = Convert.ToString(v, CultureInfo.InvariantCulture); break;
            }
            return s.PadLeft(w);
        }

        internal static int NextInt(int a, int b)
        {
            return random.Next(a, b + 1);
        }

        internal static double NextReal(double a, double b)
        {
            return a + random.NextDouble() * (b - a);
        }
    }
}
