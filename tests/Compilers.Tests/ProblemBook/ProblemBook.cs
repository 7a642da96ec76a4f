using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PT4Engine;

namespace Compilers.Tests.ProblemBook
{
    /// <summary>
    /// Loads task groups from the test's folder the way the engine stand-in does.
    /// </summary>
    public static class Groups
    {
        public static string Folder => AppContext.BaseDirectory;

        public static void Load(string name)
        {
            Directory.SetCurrentDirectory(Folder);
            if (PT4Host.Program.Load(name) != 0)
                throw new InvalidOperationException("group " + name + " did not load");
        }

        /// <summary>
        /// Every task of the loaded group, for each of the given tests.
        /// </summary>
        public static void RunAll(params int[] tests)
        {
            foreach (var task in Book.Tasks)
                foreach (var test in tests)
                {
                    var run = Book.Run(task, test);
                    if (run.Data.Count == 0 && run.Results.Count == 0)
                        throw new InvalidOperationException("task " + task + " shows nothing");
                }
        }

        /// <summary>
        /// Runs a program of the test's folder with dotnet and returns what it printed.
        /// </summary>
        public static string RunProgram(string dll, params (string, string)[] env)
        {
            var psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(Folder, dll) + "\"")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Folder
            };
            foreach (var (k, v) in env)
                psi.Environment[k] = v;
            using var p = Process.Start(psi);
            string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }
}
