using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using VisualPascalABC;
using VisualPascalABCPlugins;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Compilers.Net48.Tests
{
    public class PluginTests
    {
        const string Demo =
"program Demo;\n" +
"type\n" +
"  Point = class\n" +
"    X, Y: real;\n" +
"    function Distance(other: Point): real;\n" +
"  end;\n" +
"\n" +
"var origin: Point;\n" +
"\n" +
"function Point.Distance(other: Point): real;\n" +
"begin\n" +
"  Result := Sqrt(Sqr(X - other.X) + Sqr(Y - other.Y));\n" +
"end;\n" +
"\n" +
"procedure Show(p: Point; title: string);\n" +
"begin\n" +
"end;\n" +
"\n" +
"begin\n" +
"  origin := new Point;\n" +
"  \n" +
"end.\n";

        static List<string> Outline(Ide ide, ICodeFileDocument document)
        {
            // The raw outline reply is parsed into symbols, and only their names are compared.
            var result = Ide.Wait(ide.Plugin.Documents.SymbolsAsync(document, CancellationToken.None));
            return Net10DocumentSymbols.Parse(result).Select(s => s.Name).ToList();
        }

        static List<string> Completion(IntelliSenseSession ui) =>
            ui.CompletionList.Items.Cast<ICompletionData>().Select(i => i.Text).ToList();

        [Fact]
        public void DocumentsAreOpenedEditedAndClosedOnTheServer()
        {
            // There is no using here: the Ide is disposed by hand below so the server process can
            // be checked afterwards.
            var ide = new Ide();
            var document = ide.Open("a.pas", "var x: integer;\nbegin end.");
            ide.Plugin.Select(true);
            Assert.Contains("x", Outline(ide, document));
            // An edit made straight on the editor's document must reach the server, since the next
            // outline contains y.
            document.TextEditor.Document.Insert(0, "var y: real;\n");
            Assert.Contains("y", Outline(ide, document));
            var client = ide.Client;
            string uri = new Uri(document.FileName).AbsoluteUri;
            ide.Form.CloseDocument((CodeDocument)document);
            // Flush and then WhenIdleAsync make the close reach the server before the raw query.
            // ContinueWith turns the wait into a Task<bool> for Ide.Wait, however it ended.
            ide.Plugin.Documents.Flush();
            Ide.Wait(ide.Plugin.Documents.WhenIdleAsync().ContinueWith(t => true));
            // Asked directly, the server has no outline left for the closed document's URI.
            var after = Ide.Wait(client.RequestAsync("pascalabc/documentOutline", new { uri }));
            Assert.Empty((ICollection)after);
            // The server process is found from the client's process id; disposing the Ide must
            // make it exit within 10 s.
            var process = Process.GetProcessById(((Net10LanguageClient)client).ProcessId);
            ide.Dispose();
            Assert.True(process.WaitForExit(10000));
        }

        [Fact]
        public void CompletionAfterDotNewAndInsidePackageDirectives()
        {
            using (var ide = new Ide())
            {
                ide.UseLocalFeed();
                // An empty package directive after the program line lets package completion be
                // tried in the same document.
                var document = ide.Open("demo.pas", Demo.Replace("program Demo;", "program Demo;\n{$package }"));
                var ui = (IntelliSenseSession)ide.Form.IntelliSense;
                ide.Plugin.Select(true);
                Ide.CaretAfter(document, "origin := new Point;\n  ");
                Ide.Type(document, "origin.");
                Ide.Pump(() => ui.CompletionList.Visible);
                // Completion after origin. lists Point's members, sorted before comparing, so
                // their order is free.
                Assert.Equal(new[] { "Distance", "X", "Y" }, Completion(ui).OrderBy(s => s));
                ui.Hide(IntelliSenseHint.None);
                Ide.CaretAfter(document, "origin := new");
                // A space after new asks for types, and Point is the only class in Demo.
                Ide.Type(document, " ");
                Ide.Pump(() => ui.CompletionList.Visible);
                Assert.Equal(new[] { "Point" }, Completion(ui));
                ui.Hide(IntelliSenseHint.None);
                Ide.CaretAfter(document, "{$package ");
                Ide.Type(document, "Tin");
                // Ctrl+Space goes to the text area's key-down handler, not through the form's
                // command-key path.
                Ide.Key(document, Keys.Control | Keys.Space);
                Ide.Pump(() => ui.CompletionList.Visible);
                // A package name comes with its newest version from the local feed.
                Assert.Equal(new[] { "Tiny.Lib    1.2.0" }, Completion(ui));
                ui.Hide(IntelliSenseHint.None);
                // The directive now reads {$package Tiny.Lib }, and the versions are listed newest
                // first.
                Ide.Type(document, "y.Lib ");
                Ide.Key(document, Keys.Control | Keys.Space);
                Ide.Pump(() => ui.CompletionList.Visible);
                Assert.Equal(new[] { "1.2.0", "1.0.0" }, Completion(ui));
                // the chosen item replaces the typed prefix
                ui.Hide(IntelliSenseHint.None);
                // With {$package Tiny.Lib 1} typed, Tab makes ProcessCompletionKey insert the
                // selected item. The 1 is gone afterwards and the existing closing brace stays.
                Ide.Type(document, "1");
                Ide.Key(document, Keys.Control | Keys.Space);
                Ide.Pump(() => ui.CompletionList.Visible);
                ui.ProcessCompletionKey('\t');
                Assert.Contains("{$package Tiny.Lib 1.2.0}", document.TextEditor.Document.TextContent);
            }
        }

        [Fact]
        public void HoverParameterHintsAndGoToDefinition()
        {
            using (var ide = new Ide())
            {
                var document = ide.Open("demo.pas", Demo);
                var ui = (IntelliSenseSession)ide.Form.IntelliSense;
                ide.Plugin.Select(true);
                var area = Ide.Area(document);
                area.Focus();
                // the pointer over "Show" in its declaration line
                var at = new TextLocation(12, 14);
                var point = new Point(TextViewX(area, at.X), at.Y * area.Font.Height + 2);
                Cursor.Position = area.PointToScreen(point);
                // The delegate behind ToolTipRequest is read by reflection and called directly,
                // which raises the hover request without real mouse movement. The field is
                // non-null only once a handler is subscribed.
                var raise = (ToolTipRequestEventHandler)typeof(TextArea).GetField("ToolTipRequest", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(area);
                raise(area, new ToolTipRequestEventArgs(point, at, true));
                Ide.Pump(() => ui.HoverText != null);
                Assert.Equal("procedure Show(p: Point; title: string)", ui.HoverText);
                Ide.CaretAfter(document, "origin := new Point;\n  ");
                Ide.Type(document, "Show(");
                Ide.Pump(() => ui.ParameterText != null);
                Assert.Contains("procedure Show(p: Point; title: string)", ui.ParameterText);
                // go to the declaration of origin from its use
                Ide.CaretAfter(document, "  origin :");
                Ide.Area(document).Caret.Position = new TextLocation(3, 19);
                ide.Plugin.Navigation.NavigateAtCaret(document, false);
                Ide.Pump(() => Ide.Area(document).Caret.Line == 7);
                Assert.Equal(4, Ide.Area(document).Caret.Column);
            }
        }

        static int TextViewX(TextArea area, int column)
        {
            var view = area.TextView;
            // Scans x from 0 to 399 on row 0 for the first pixel whose logical column reaches the
            // wanted one, and First throws if none does. Adding 1 puts the point inside that
            // character rather than on its edge.
            var logical = Enumerable.Range(0, 400).First(x => view.GetLogicalPosition(x, 0).X >= column);
            return logical + 1;
        }

        [Fact]
        public void OutlinePanelIsFilledFromTheServer()
        {
            using (var ide = new Ide())
            {
                var document = ide.Open("demo.pas", Demo);
                ide.Plugin.Select(true);
                var panel = ((CodeFileDocumentTextEditorControl)document.TextEditor).NavigationPanel;
                Ide.Pump(() => panel.Symbols.Count > 0);
                Assert.True(panel.ModernMode);
                // Top-level names are compared with every Distance removed, so a method-body entry
                // may appear there or not. Point's children keep the order X, Y, Distance.
                Assert.Equal(new[] { "Demo", "Point", "origin", "Show" }, panel.Symbols.Select(s => s.Name).Where(n => n != "Distance"));
                Assert.Equal(new[] { "X", "Y", "Distance" }, panel.Symbols[1].Children.Select(s => s.Name));
            }
        }

        static ToolStripItem StatusItem(Ide ide, string name) =>
            ((StatusStrip)ide.Form.Controls.Find("statusStrip1", true)[0]).Items[name];

        [Fact]
        public void RestoreButtonRestoresAndShowsTheInstalledPackages()
        {
            using (var ide = new Ide())
            {
                ide.UseLocalFeed();
                var document = ide.Open("pkg.pas", "{$package Tiny.Lib 1.2.0}\nbegin end.");
                var progress = new List<Net10RestoreProgress>();
                // The list is locked on every add and read, as both the handler and the pumping
                // test thread touch it.
                ide.Plugin.Documents.RestoreProgressChanged += p => { lock (progress) progress.Add(p); };
                ide.Plugin.Select(true);
                Ide.Pump(() => StatusItem(ide, "Net10NuGetRestore")?.Visible == true);
                StatusItem(ide, "Net10NuGetRestore").PerformClick();
                Ide.Pump(() => { lock (progress) return progress.Any(p => p.stage == "end" && p.installedCount == 1); });
                Ide.Pump(() => !StatusItem(ide, "Net10NuGetRestore").Visible);
                var installed = progress.Last(p => p.stage == "installed");
                Assert.Equal(1, installed.installedCount);
                // Format fills the template from the key callback; with {0} {1}, the text starts
                // with the count and then the package name.
                Assert.StartsWith("1 Tiny.Lib", installed.Format(k => "{0} {1}"));
            }
        }

        [Fact]
        public void ALongRestoreShowsProgressAndCanBeCancelled()
        {
            // A feed that takes connections and never answers keeps the restore running.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var held = new List<TcpClient>();
            // Accepted clients are kept in held and never answered, so each request to the feed
            // hangs until the restore is cancelled.
            listener.BeginAcceptTcpClient(Accept, Tuple.Create(listener, held));
            using (var ide = new Ide())
            {
                // The feed URL uses the port the system chose for the listener.
                // allowInsecureConnections permits the plain http source, and globalPackagesFolder
                // keeps packages inside the test folder.
                File.WriteAllText(Path.Combine(ide.Folder, "NuGet.Config"),
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><packageSources><clear /><add key=\"slow\" value=\"http://127.0.0.1:" +
                    ((IPEndPoint)listener.LocalEndpoint).Port + "/v3/index.json\" allowInsecureConnections=\"true\" /></packageSources><config><add key=\"globalPackagesFolder\" value=\"packages\" /></config></configuration>");
                var document = ide.Open("slow.pas", "{$package Tiny.Lib 1.2.0}\nbegin end.");
                var stages = new List<Net10RestoreProgress>();
                ide.Plugin.Documents.RestoreProgressChanged += p => { lock (stages) stages.Add(p); };
                ide.Plugin.Select(true);
                Ide.Pump(() => StatusItem(ide, "Net10NuGetRestore")?.Visible == true);
                StatusItem(ide, "Net10NuGetRestore").PerformClick();
                // The begin report, the progress item and the cancel button must all appear while
                // the feed hangs, each within 20 s.
                Ide.Pump(() => { lock (stages) return stages.Any(p => p.stage == "begin"); }, 20);
                Ide.Pump(() => StatusItem(ide, "Net10NuGetProgress") != null, 20);
                Ide.Pump(() => StatusItem(ide, "Net10NuGetCancel")?.Visible == true, 20);
                Assert.StartsWith("NUGET_RESOLVING", StatusItem(ide, "toolStripStatusLabel5").ToolTipText);
                StatusItem(ide, "Net10NuGetCancel").PerformClick();
                Ide.Pump(() => { lock (stages) return stages.Any(p => p.stage == "end"); }, 20);
                // The last report is the end one and is marked cancelled; afterwards the progress
                // item leaves the status bar.
                Assert.True(stages.Last().cancelled);
                Ide.Pump(() => StatusItem(ide, "Net10NuGetProgress") == null);
            }
            listener.Stop();
        }

        static void Accept(IAsyncResult result)
        {
            // Each accept re-arms the next one. After Stop, the pending accept ends with one of
            // the two exceptions caught here, which ends the loop.
            var state = (Tuple<TcpListener, List<TcpClient>>)result.AsyncState;
            try
            {
                lock (state.Item2) state.Item2.Add(state.Item1.EndAcceptTcpClient(result));
                state.Item1.BeginAcceptTcpClient(Accept, state);
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        [Fact]
        public void PlatformMenuFollowsTheRuntimeCheckAndTheStatusBarTheChoice()
        {
            // The first dotnet on PATH serves as the launcher, with PATH split on ':' as on Unix.
            // First throws if there is none.
            string dotnet = Environment.GetEnvironmentVariable("PATH").Split(':').Select(d => Path.Combine(d, "dotnet")).First(File.Exists);
            using (var plain = new Ide(dotnet))
            {
                var modern = plain.Plugin.Platform.Root.DropDownItems[0];
                // With that launcher the runtime check leaves the .NET 10 item disabled, while the
                // default launcher beside the tests enables it.
                Assert.False(modern.Enabled);
                Assert.True(plain.Plugin.Platform.Legacy.Enabled);
            }
            using (var ide = new Ide())
            {
                var modern = ide.Plugin.Platform.Root.DropDownItems[0];
                Assert.True(modern.Enabled);
                Assert.Equal(".NET Framework", StatusItem(ide, "Net10PlatformStatus").Text);
                modern.PerformClick();
                Assert.True(ide.Plugin.Modern);
                Assert.Equal(".NET 10", StatusItem(ide, "Net10PlatformStatus").Text);
                Assert.True(((ToolStripMenuItem)modern).Checked);
                var status = ide.Private<Net10StatusDisplay>(ide.Plugin, "status");
                status.ShowLanguageStatus("LSP: 1 файлов");
                // A file-count report shows as READY, while an error report is shown word for
                // word.
                Assert.Equal("READY", StatusItem(ide, "toolStripStatusLabel5").Text);
                status.ShowLanguageStatus("LSP: ошибка — нет ответа");
                Assert.Equal("LSP: ошибка — нет ответа", StatusItem(ide, "toolStripStatusLabel5").Text);
                ide.Plugin.Platform.Legacy.PerformClick();
                Assert.False(ide.Plugin.Modern);
                Assert.Equal(".NET Framework", StatusItem(ide, "Net10PlatformStatus").Text);
            }
        }
    }
}
