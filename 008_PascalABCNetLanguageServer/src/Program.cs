using System;
using System.IO;
using System.Linq;

namespace PascalABCNet.LanguageServer
{
    /// <summary>
    /// The language server that the IDE's .NET 10 integration starts:
    /// dotnet PascalABCNet.LanguageServer.dll --stdio --documentation-language ru|en
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int index = Array.IndexOf(args, "--documentation-language");
            string language = index >= 0 && index + 1 < args.Length && args[index + 1] == "ru" ? "ru" : "en";
            if (!args.Contains("--stdio"))
            {
                Console.Error.WriteLine("usage: PascalABCNet.LanguageServer --stdio [--documentation-language ru|en]");
                return 2;
            }
            // Standard output carries the protocol alone: anything else written to the console goes to stderr.
            Stream output = Console.OpenStandardOutput();
            Console.SetOut(Console.Error);
            string directory = AppContext.BaseDirectory;
            var plugins = PluginHost.Load(new[] { directory, Path.Combine(directory, "plugins") }, Console.Error);
            var server = new LspServer(Console.OpenStandardInput(), output, language, plugins);
            return server.RunAsync().GetAwaiter().GetResult();
        }
    }
}
