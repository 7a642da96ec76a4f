// Stand-in for the problem book's native engine: loads a .NET task group through the program's
// loader (021_PT4nld) the way the engine does, then lists its tasks (mode load), shows a task's
// text, data and expected results for a test (mode demo), or prints the log of what it has
// shown (mode res). It checks no solutions.
using System;
using System.IO;
using System.Linq;
using System.Text;
using PT4Engine;

namespace PT4Host
{
    public static class Program
    {
        /// <summary>
        /// The log of shown tasks, kept beside the group.
        /// </summary>
        public const string LogFile = "PT4Host.log";

        public static int Main(string[] args)
        {
            if (args.Length < 2 || !new[] { "load", "demo", "res" }.Contains(args[0]))
            {
                Console.Error.WriteLine("usage: PT4Host load|demo|res <group> [task] [test]");
                return 2;
            }
            // The engine ran where windows-1251 is the default code page; groups read and write it.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            string group = Path.GetFullPath(args[1].EndsWith(".dll", StringComparison.OrdinalIgnoreCase) ? args[1].Substring(0, args[1].Length - 4) : args[1]);
            // The loader splits paths only on '\': it gets the bare name from the group's folder.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(group));
            string name = Path.GetFileName(group);
            if (args[0] == "res")
            {
                Console.Write(File.Exists(LogFile) ? File.ReadAllText(LogFile) : "No task has been shown yet." + Environment.NewLine);
                return 0;
            }
            int code = Load(name);
            if (code != 0)
                return code;
            if (args[0] == "load")
            {
                Console.WriteLine("{0}: {1}{2} ({3}), {4} tasks", name, Book.Title,
                    Book.Subtitle == null ? "" : ". " + Book.Subtitle, Book.Author, Book.Tasks.Count);
                Console.WriteLine(string.Join(" ", Book.Tasks));
                return 0;
            }
            string task = args.Length > 2 ? args[2] : Book.Tasks.FirstOrDefault();
            int test = args.Length > 3 ? int.Parse(args[3]) : 1;
            string shown = Show(Book.Run(task, test));
            Console.Write(shown);
            File.AppendAllText(LogFile, shown);
            return 0;
        }

        /// <summary>
        /// Step 1 and step 2 of the loader; a non-zero code is reported and returned.
        /// </summary>
        public static int Load(string name)
        {
            Book.Reset();
            var loader = PT4nld.PT4NETLibLoader.GetNETLibLoader();
            int code = loader(name, 1);
            if (code == 0)
            {
                int step2 = loader(name, 2);
                if (step2 != 0)
                    code = 10 + step2;
            }
            if (code != 0)
                Console.Error.WriteLine("Group {0} was not loaded: loader code {1}", name, code);
            else if (Book.Tasks.Count == 0)
            {
                Console.Error.WriteLine("Group {0} registered no tasks", name);
                code = 20;
            }
            return code;
        }

        /// <summary>
        /// A task run as the engine shows it.
        /// </summary>
        public static string Show(TaskRun run)
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Format("{0} {1}, test {2} of {3}", Book.LibName, run.Name, run.Test, run.TestCount));
            if (!string.IsNullOrEmpty(run.Topic))
                sb.AppendLine(run.Topic);
            // "\r" breaks a line of the task's text.
            sb.AppendLine(run.Text.Replace("\r", Environment.NewLine));
            sb.AppendLine("Data:");
            foreach (var item in run.Data)
                sb.AppendLine("  " + item);
            sb.AppendLine("Expected results:");
            foreach (var item in run.Results)
                sb.AppendLine("  " + item);
            return sb.ToString();
        }
    }
}
