// Stand-in for the problem book's task maker, family PT4.TaskMaker (group 020): the group class
// derives from TaskMaker and calls its static members; PT4Engine.Book records the calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PT4Engine;

namespace PT4
{
    public class TaskMaker
    {
        /// <summary>
        /// Language flag of the .NET languages; the engine stand-in runs only those.
        /// </summary>
        public const int lgNET = 0x0800;

        /// <summary>
        /// Width of the engine's window in characters, for Center.
        /// </summary>
        const int ScreenWidth = 78;

        public static int CurrentLanguage() => lgNET;

        public static void ActivateNET(string s)
        {
            Book.LibName = s;
        }

        /// <summary>
        /// Registers the group: its tasks 1..taskCount are started through initTask. The key is
        /// recorded as given.
        /// </summary>
        public static void CreateGroup(string name, string title, string author, string key, int taskCount, Action<int> initTask)
        {
            Book.RegisterByNumber(name, title, author, key, taskCount, initTask);
        }

        /// <summary>
        /// A note of the group, or of the subgroup last started.
        /// </summary>
        public static void CommentText(string text) => Book.AddNote(text);

        public static void Subgroup(string name) => Book.StartSubgroup(name);

        public static void CreateTask(string topic)
        {
            var t = Book.Current;
            t.Topic = topic;
            t.Text = "";
        }

        public static void TaskText(string text)
        {
            var t = Book.Current;
            t.Text = t.Text == "" ? text : t.Text + Environment.NewLine + text;
        }

        static Item At(string c, object v, int x, int y)
        {
            var item = Book.NewItem(c, v);
            item.X = x;
            item.Y = y;
            return item;
        }

        public static void DataS(string c, string v, int x = 0, int y = 0) => Book.Current.Data.Add(At(c, v, x, y));

        public static void ResultS(string c, string v, int x = 0, int y = 0) => Book.Current.Results.Add(At(c, v, x, y));

        /// <summary>
        /// A string result with no comment at column x of line y.
        /// </summary>
        public static void ResultS(string v, int x, int y) => ResultS("", v, x, y);

        public static void ResultN(string c, int v, int x, int y, int width)
        {
            var item = At(c, v, x, y);
            item.Width = width;
            Book.Current.Results.Add(item);
        }

        public static void ResultComment(string c, int x, int y) => Book.Current.Results.Add(At(c, null, x, y));

        static Item FileItem(string file, int y1, int y2)
        {
            return new Item { FileName = file, Value = ReadText(file), X = y1, Y = y2 };
        }

        /// <summary>
        /// A file's text: UTF-8 when its bytes are UTF-8, else windows-1251, the engine's code page.
        /// </summary>
        static string ReadText(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            try
            {
                return new UTF8Encoding(false, true).GetString(b).TrimStart('\uFEFF');
            }
            catch (DecoderFallbackException)
            {
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                return Encoding.GetEncoding(1251).GetString(b);
            }
        }

        /// <summary>
        /// The data file as it is now (lines y1..y2 of the window show it).
        /// </summary>
        public static void DataFileT(string file, int y1 = 0, int y2 = 0) => Book.Current.Data.Add(FileItem(file, y1, y2));

        /// <summary>
        /// The expected result file as it is now.
        /// </summary>
        public static void ResultFileT(string file, int y1 = 0, int y2 = 0) => Book.Current.Results.Add(FileItem(file, y1, y2));

        /// <summary>
        /// Column of item i (from 1) of count items of the given width and gap, centred in the window.
        /// </summary>
        public static int Center(int i, int count, int width, int gap)
        {
            int total = count * width + (count - 1) * gap;
            return (ScreenWidth - total) / 2 + 1 + (i - 1) * (width + gap);
        }

        public static int RandomN(int a, int b) => Book.NextInt(a, b);

        public static double RandomR(double a, double b) => Book.NextReal(a, b);

        public static int CurrentTest() => Book.CurrentTest;

        /// <summary>
        /// The integers a..b, both ends included.
        /// </summary>
        public static IEnumerable<int> Range(int a, int b) => Enumerable.Range(a, Math.Max(0, b - a + 1));

        static readonly string[] ruWords =
        {
            "Время", "Город", "Дорога", "Жизнь", "Задача", "Книга", "Лето", "Мир", "Море", "Небо",
            "Окно", "Память", "Песня", "Работа", "Река", "Рука", "Слово", "Солнце", "Страна", "Утро",
            "Учитель", "Школа", "Ветер", "Голос", "Дерево", "Зима", "История", "Лес", "Огонь", "Поле"
        };

        static readonly string[] enWords =
        {
            "Time", "City", "Road", "Life", "Task", "Book", "Summer", "World", "Sea", "Sky",
            "Window", "Memory", "Song", "Work", "River", "Hand", "Word", "Sun", "Country", "Morning",
            "Teacher", "School", "Wind", "Voice", "Tree", "Winter", "Story", "Forest", "Fire", "Field"
        };

        public static string WordSample(int i) => ruWords[i];

        public static int WordCount() => ruWords.Length;

        public static string EnWordSample(int i) => enWords[i];

        public static int EnWordCount() => enWords.Length;
    }
}
