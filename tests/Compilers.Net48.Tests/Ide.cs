using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using VisualPascalABC;
using VisualPascalABCPlugins;

namespace Compilers.Net48.Tests
{
    /// <summary>
    /// The IDE stand-in with the plug-in loaded from the test's folder, shown on the display,
    /// with a folder of its own for the documents.
    /// </summary>
    public sealed class Ide : IDisposable
    {
        public readonly WorkbenchForm Form;
        public readonly Net10Integration Plugin;
        /// <summary>
        /// Documents, NuGet.Config and the local feed are written here, one folder per Ide.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ide-" + Guid.NewGuid().ToString("N"));

        public Ide(string dotnetPath = null)
        {
            Directory.CreateDirectory(Folder);
            // The variable only steers Program.Create. Null removes it, so the launcher beside the
            // exe is used, and the finally clears it again for later Ide instances.
            Environment.SetEnvironmentVariable("PASCALABC_DOTNET", dotnetPath);
            try { Form = VisualPascalABC.Program.Create(Path.GetDirectoryName(typeof(Ide).Assembly.Location)); }
            finally { Environment.SetEnvironmentVariable("PASCALABC_DOTNET", null); }
            // Single throws unless exactly one Net10Integration was loaded.
            Plugin = Form.Plugins.OfType<Net10Integration>().Single();
            Form.Show();
            Form.Activate();
            Pump(() => Form.IsHandleCreated, 5);
        }

        public CodeDocument Open(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            var document = Form.Open(path, text, false);
            // Focus needs a created handle, so the editor's handle is awaited first, for up to 5
            // s.
            Pump(() => document.TextEditor.IsHandleCreated, 5);
            Area(document).Focus();
            return document;
        }

        public static TextArea Area(ICodeFileDocument document) => document.TextEditor.ActiveTextAreaControl.TextArea;

        /// <summary>
        /// Puts the caret after the first occurrence of a text.
        /// </summary>
        public static void CaretAfter(ICodeFileDocument document, string text)
        {
            var d = document.TextEditor.Document;
            // The text must occur, since IndexOf gives -1 otherwise and the caret would land at
            // text.Length - 1. Example: "ab" in "xxab" gives 2 + 2 = 4, just past b.
            Area(document).Caret.Position = d.OffsetToPosition(d.TextContent.IndexOf(text, StringComparison.Ordinal) + text.Length);
        }

        /// <summary>
        /// A typed character, as the editor gets it from the keyboard.
        /// </summary>
        public static void Type(ICodeFileDocument document, string text)
        {
            var area = Area(document);
            // OnKeyPress is protected on Control. Invoking it by reflection dispatches to the
            // TextArea override, so each character takes the editor's own typing path.
            var method = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char ch in text)
                method.Invoke(area, new object[] { new KeyPressEventArgs(ch) });
        }

        public static void Key(ICodeFileDocument document, Keys keys)
        {
            // The same applies to OnKeyDown, with one KeyEventArgs that carries the modifiers, as
            // in Keys.Control | Keys.Space.
            var method = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            method.Invoke(Area(document), new object[] { new KeyEventArgs(keys) });
        }

        /// <summary>
        /// Runs the message loop until the condition holds.
        /// </summary>
        public static void Pump(Func<bool> until, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            // A condition that already holds returns at once. Otherwise it is polled every 10 ms
            // until the limit throws TimeoutException.
            while (!until())
            {
                if (watch.Elapsed.TotalSeconds > seconds) throw new TimeoutException("condition not met in " + seconds + " s");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Wait<T>(Task<T> task, int seconds = 30)
        {
            // Pumps rather than blocks, so the UI thread keeps handling messages; a faulted task's
            // Result throws AggregateException.
            Pump(() => task.IsCompleted, seconds);
            return task.Result;
        }

        public T Private<T>(object target, string field) =>
            (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        /// <summary>
        /// The language client that the plug-in's documents talk through.
        /// </summary>
        internal INet10LanguageClient Client => Private<INet10LanguageClient>(Plugin.Documents, "client");

        /// <summary>
        /// A NuGet.Config beside the documents that names only a local feed with one tiny
        /// package, Tiny.Lib 1.0.0 and 1.2.0, and a global packages folder of its own.
        /// </summary>
        public void UseLocalFeed()
        {
            string feed = Path.Combine(Folder, "feed");
            Directory.CreateDirectory(feed);
            // The clear element drops every other package source, and the relative feed and
            // packages paths are taken beside this config file, so restores stay inside Folder.
            File.WriteAllText(Path.Combine(Folder, "NuGet.Config"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><packageSources><clear /><add key=\"local\" value=\"feed\" /></packageSources>" +
                "<config><add key=\"globalPackagesFolder\" value=\"packages\" /></config></configuration>");
            foreach (var version in new[] { "1.0.0", "1.2.0" })
                using (var zip = ZipFile.Open(Path.Combine(feed, "Tiny.Lib." + version + ".nupkg"), ZipArchiveMode.Create))
                {
                    using (var w = new StreamWriter(zip.CreateEntry("Tiny.Lib.nuspec").Open()))
                        w.Write("<?xml version=\"1.0\"?><package xmlns=\"http://schemas.microsoft.com/packaging/2013/05/nuspec.xsd\"><metadata><id>Tiny.Lib</id><version>" +
                                version + "</version><authors>tests</authors><description>Tiny.Lib for tests</description></metadata></package>");
                    // Any managed assembly serves as the package's lib content.
                    zip.CreateEntryFromFile(typeof(PascalABCNet.Protocol.RestoreActivity).Assembly.Location, "lib/net10.0/Tiny.Lib.dll");
                }
        }

        public void Dispose()
        {
            if (!Form.IsDisposed) Form.Close();
            Form.Dispose();
            // Lets the messages raised by closing run before the next test.
            Application.DoEvents();
        }
    }
}
