/*
 * Drives the built language server end to end through LspSession: each test starts its own server
 * process, initializes it, opens documents by URI with their full text, then checks the JSON
 * replies to standard and custom requests. Positions are zero-based line and character pairs, so
 * the expected lines and columns in the assertions depend on the exact layout of Source. The NuGet
 * tests build on a TestFeed, opening its Program file and, in one test, writing a NuGet.Config
 * into its Root folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Compilers.Tests.Packages;
using Xunit;

namespace Compilers.Tests.LanguageServer
{
    /// <summary>
    /// xUnit runs tests that share the "NuGet" collection one at a time rather than in parallel.
    /// </summary>
    [Collection("NuGet")]
    public class LanguageServerTests
    {
        /// <summary>
        /// Zero-based line numbers used below: 5 is the Distance header, 8 declares origin, 15 is
        /// the Distance body, 27 is the Show call and 28 ends with a dangling "origin." for member
        /// completion.
        /// </summary>
        const string Source =
@"program Shapes;
type
  Point = class
    X, Y: real;
    constructor Create(ax, ay: real);
    function Distance(other: Point): real;
  end;

var origin: Point;

constructor Point.Create(ax, ay: real);
begin
  X := ax; Y := ay;
end;

function Point.Distance(other: Point): real;
begin
  Result := Sqrt(Sqr(X - other.X) + Sqr(Y - other.Y));
end;

procedure Show(p: Point; title: string);
begin
  writeln(title, p.X);
end;

begin
  origin := new Point(0, 0);
  Show(origin, 'o');
  origin.
end.";

        /// <summary>
        /// Builds the textDocument/position parameters shared by hover, signature help, definition
        /// and implementation.
        /// </summary>
        static JsonObject Position(string uri, int line, int character) => new JsonObject
        {
            ["textDocument"] = new JsonObject { ["uri"] = uri },
            ["position"] = new JsonObject { ["line"] = line, ["character"] = character }
        };

        [Fact]
        public void SessionStartsSyncsAndShutsDown()
        {
            using var lsp = new LspSession();
            lsp.Initialize();
            lsp.Open("file:///tmp/a.pas", "begin end.");
            // A change with no range replaces the whole text, and version 2 follows the version 1
            // that Open sends.
            lsp.Notify("textDocument/didChange", new JsonObject
            {
                ["textDocument"] = new JsonObject { ["uri"] = "file:///tmp/a.pas", ["version"] = 2 },
                ["contentChanges"] = new JsonArray(new JsonObject { ["text"] = "var x: integer;\nbegin end." })
            });
            // The outline must come from the changed text, since only that text declares x.
            Assert.Equal("x", (string)lsp.Result("pascalabc/documentOutline", new JsonObject { ["uri"] = "file:///tmp/a.pas" })[0]["name"]);
            // Shutdown has to be answered without an error before exit is sent, as LSP orders it.
            Assert.Null(lsp.Request("shutdown", null)["error"]);
            lsp.Notify("exit", null);
            // LSP expects exit code 0 when exit follows a successful shutdown.
            Assert.True(lsp.Process.WaitForExit(5000));
            Assert.Equal(0, lsp.Process.ExitCode);
        }

        [Fact]
        public void NuGetPackagesAreFoundAndRestoredFromTheFeed()
        {
            var feed = new TestFeed();
            string uri = new Uri(feed.Program).AbsoluteUri;
            using var lsp = new LspSession();
            // Passes the same value that Initialize uses by default, so restoring waits for the
            // explicit request below.
            lsp.Initialize(manualNuGetRestore: true);
            lsp.Open(uri, File.ReadAllText(feed.Program));
            // WaitFor scans every notification received so far, so this also matches a notice that
            // arrived before the call.
            var notice = lsp.WaitFor(n => (string)n["method"] == "pascalabc/nugetRestoreRequired");
            Assert.True((bool)notice["params"]["required"]);
            var found = lsp.Result("pascalabc/searchNuGetPackages", new JsonObject { ["uri"] = uri, ["prefix"] = "Tiny" }).AsArray();
            Assert.Equal("Tiny.Lib", (string)found.Single()["Id"]);
            var versions = lsp.Result("pascalabc/nugetPackageVersions", new JsonObject { ["uri"] = uri, ["prefix"] = "", ["packageId"] = "Tiny.Lib" });
            // Versions are expected newest first: 1.2.0 before 1.0.0.
            Assert.Equal(new[] { "1.2.0", "1.0.0" }, versions.AsArray().Select(v => (string)v));
            var restored = lsp.Result("pascalabc/restoreNuGetPackages", new JsonObject { ["uri"] = uri });
            Assert.Equal(1, (int)restored["installedCount"]);
            // Stages are kept in arrival order, so the last one must be "end".
            var stages = lsp.Notifications.Where(n => (string)n["method"] == "pascalabc/nugetRestoreProgress").Select(n => (string)n["params"]["stage"]).ToList();
            Assert.Contains("installed", stages);
            Assert.Equal("end", stages.Last());
            // A second notice with required false must follow the restore; WaitFor throws after 30
            // seconds otherwise.
            lsp.WaitFor(n => (string)n["method"] == "pascalabc/nugetRestoreRequired" && !(bool)n["params"]["required"]);
        }

        [Fact]
        public void CodeIntelligenceReadsTheOpenDocument()
        {
            string uri = "file:///tmp/shapes.pas";
            using var lsp = new LspSession();
            lsp.Initialize();
            lsp.Open(uri, Source);
            var outline = lsp.Result("pascalabc/documentOutline", new JsonObject { ["uri"] = uri }).AsArray();
            var program = outline.Single(s => (string)s["name"] == "Shapes");
            var point = outline.Single(s => (string)s["name"] == "Point");
            // In LSP's SymbolKind numbering, 3 is Namespace, 5 is Class, 6 is Method and 12 is
            // Function.
            Assert.Equal(3, (int)program["kind"]);
            Assert.Equal(5, (int)point["kind"]);
            // Children keep declaration order: the fields, then the constructor, then the method.
            Assert.Equal(new[] { "X", "Y", "Create", "Distance" }, point["children"].AsArray().Select(c => (string)c["name"]));
            // Children[2] is Create, which is expected as a Method (6) rather than a Constructor.
            Assert.Equal(6, (int)point["children"][2]["kind"]);
            Assert.Contains(outline, s => (string)s["name"] == "Show" && (int)s["kind"] == 12);
            // origin. -> the members of Point
            var items = lsp.Result("textDocument/completion", new JsonObject
            {
                ["textDocument"] = new JsonObject { ["uri"] = uri },
                ["position"] = new JsonObject { ["line"] = 28, ["character"] = 9 },
                ["context"] = new JsonObject { ["triggerKind"] = 2, ["triggerCharacter"] = "." }
            })["items"].AsArray();
            // triggerKind 2 means the request came from a trigger character, and the labels come
            // back in the same order as the outline children.
            Assert.Equal(new[] { "X", "Y", "Create", "Distance" }, items.Select(i => (string)i["label"]));
            // hover over Show in the main block
            var hover = lsp.Result("textDocument/hover", Position(uri, 27, 3));
            Assert.Equal("procedure Show(p: Point; title: string)", (string)hover["contents"]["value"]);
            // Show(origin, | -> the second parameter
            var help = lsp.Result("textDocument/signatureHelp", Position(uri, 27, 15));
            // Character 15 is just past "origin, ", so the cursor sits in the second parameter,
            // index 1.
            Assert.Equal(1, (int)help["activeParameter"]);
            Assert.Equal("title: string", (string)help["signatures"][0]["parameters"][1]["label"]);
            // go to the declaration of origin, and to the body of Distance
            var definition = lsp.Result("textDocument/definition", Position(uri, 26, 4)).AsArray().Single();
            Assert.Equal(8, (int)definition["range"]["start"]["line"]);
            var body = lsp.Result("textDocument/implementation", Position(uri, 5, 14)).AsArray().Single();
            Assert.Equal(15, (int)body["range"]["start"]["line"]);
            // a unit: interface headers have no body, and each leads to its implementation
            lsp.Open("file:///tmp/geo.pas", "unit Geo;\ninterface\nfunction Dist(a, b: real): real;\nprocedure Swap(var a, b: real);\n" +
                "implementation\nfunction Dist(a, b: real): real;\nbegin\n  Result := Abs(a - b);\nend;\nprocedure Swap(var a, b: real);\nbegin\nend;\nend.");
            var unit = lsp.Result("pascalabc/documentOutline", new JsonObject { ["uri"] = "file:///tmp/geo.pas" }).AsArray();
            // The interface headers come first, then the implementation bodies, so each name
            // appears twice.
            Assert.Equal(new[] { "Geo", "Dist", "Swap", "Dist", "Swap" }, unit.Select(s => (string)s["name"]));
            Assert.Equal(3, (int)unit[0]["kind"]);
            // unit[1] is the Dist header from the interface part, which has no body and so no
            // children.
            Assert.Empty(unit[1]["children"].AsArray());
            var distBody = lsp.Result("textDocument/implementation", Position("file:///tmp/geo.pas", 2, 10)).AsArray().Single();
            Assert.Equal(5, (int)distBody["range"]["start"]["line"]);
        }

        [Fact]
        public void ANuGetRequestLeavesTheReadingLoop()
        {
            // A feed that takes the connection and never answers.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint.
            silent.Start();
            var feed = new TestFeed();
            // The clear element removes every inherited source, so the silent listener is the only
            // feed the server can ask.
            File.WriteAllText(Path.Combine(feed.Root, "NuGet.Config"), "<configuration><packageSources><clear /><add key=\"silent\" value=\"http://localhost:" +
                ((IPEndPoint)silent.LocalEndpoint).Port + "/v3/index.json\" /></packageSources></configuration>");
            string uri = new Uri(feed.Program).AbsoluteUri;
            using var lsp = new LspSession();
            lsp.Initialize();
            lsp.Open(uri, Source);
            // Runs on a pool thread with a 300 second timeout, so this request stays pending for
            // the rest of the test.
            _ = Task.Run(() => lsp.Request("pascalabc/nugetPackageVersions", new JsonObject { ["uri"] = uri, ["prefix"] = "", ["packageId"] = "Tiny.Lib" }, 300));
            // Polls for up to 500 × 20 ms = 10 seconds until the server has connected to the
            // silent feed.
            for (int i = 0; i < 500 && !silent.Pending(); i++) Thread.Sleep(20);
            Assert.True(silent.Pending());
            // The hover has to be answered within 10 seconds while the NuGet request still hangs,
            // which shows the server keeps reading messages.
            var hover = lsp.Request("textDocument/hover", Position(uri, 27, 3), 10)["result"];
            Assert.Equal("procedure Show(p: Point; title: string)", (string)hover["contents"]["value"]);
            silent.Stop();
        }

        [Fact]
        public void PluginsBesideTheServerAreLoaded()
        {
            using var lsp = new LspSession();
            lsp.Initialize();
            // The plugin message is read from the server's standard error, which LspSession
            // gathers into Errors.
            Assert.Contains("Loaded LSP plugin 'Sample'", lsp.Errors);
        }
    }
}
