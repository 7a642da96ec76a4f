using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace Compilers.Tests.Packages
{
    /// <summary>
    /// A folder with a program, a NuGet.Config that names only a local feed, the feed with tiny
    /// packages packed here, and an empty global packages folder: nothing reaches the network.
    /// </summary>
    public sealed class TestFeed
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "feed-" + Guid.NewGuid().ToString("N"));
        public string Feed => Path.Combine(Root, "feed");
        public string Packages => Path.Combine(Root, "packages");
        public string Program => Path.Combine(Root, "program.pas");

        public TestFeed()
        {
            Directory.CreateDirectory(Feed);
            File.WriteAllText(Program, "{$package Tiny.Lib 1.2.0}\nbegin end.");
            File.WriteAllText(Path.Combine(Root, "NuGet.Config"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n" +
                "  <packageSources><clear /><add key=\"local\" value=\"feed\" /></packageSources>\n" +
                "  <config><add key=\"globalPackagesFolder\" value=\"packages\" /></config>\n</configuration>\n");
            // Tiny.Lib's library is a small managed assembly; 1.2.0 also carries a copy of a
            // framework assembly, which a .NET 10 program gets from the runtime instead.
            string lib = typeof(GOLDParserEngine.Symbol).Assembly.Location;
            string framework = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "System.Text.Json.dll");
            Pack("Tiny.Lib", "1.0.0", ("lib/net10.0/Tiny.Lib.dll", lib));
            Pack("Tiny.Lib", "1.2.0", ("lib/net10.0/Tiny.Lib.dll", lib), ("lib/net10.0/System.Text.Json.dll", framework));
            Pack("Tinker.Tools", "2.0.0", ("lib/net10.0/Tinker.Tools.dll", lib));
        }

        public void Pack(string id, string version, params (string entry, string file)[] files)
        {
            using var zip = ZipFile.Open(Path.Combine(Feed, $"{id}.{version}.nupkg"), ZipArchiveMode.Create);
            using (var w = new StreamWriter(zip.CreateEntry(id + ".nuspec").Open()))
                w.Write("<?xml version=\"1.0\"?><package xmlns=\"http://schemas.microsoft.com/packaging/2013/05/nuspec.xsd\"><metadata>" +
                        $"<id>{id}</id><version>{version}</version><authors>tests</authors><description>{id} for tests</description>" +
                        "</metadata></package>");
            foreach (var (entry, file) in files)
                zip.CreateEntryFromFile(file, entry);
        }
    }
}
