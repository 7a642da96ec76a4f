using System;
using System.IO;
using Xunit;

namespace Compilers.Tests
{
    /// <summary>
    /// Tests that replace the process's console output run one at a time.
    /// </summary>
    [CollectionDefinition("Console", DisableParallelization = true)]
    public class ConsoleCollection { }

    public static class ConsoleCapture
    {
        public static string Run(Action action)
        {
            var old = Console.Out;
            var sw = new StringWriter();
            Console.SetOut(sw);
            try { action(); }
            finally { Console.SetOut(old); }
            return sw.ToString();
        }
    }
}
