/*
 * Initialize builds every editor feature around one shared Net10LanguageDocuments and hands each
 * the same enabled check, which reads the modern flag that Select sets. Compile requests from the
 * workbench are taken over only while modern is true and go to CompileAsync. CompileAsync and
 * PublishAsync both send a request to a Net10CompileWorker, whose events come back off the UI
 * thread and are marshalled by OnUi. A half-second timer keeps the manual restore button in step
 * with the restoring flag, and Dispose runs when the main form closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VisualPascalABCPlugins
{
    /// <summary>
    /// The IDE's .NET 10 integration: the class the IDE creates with its workbench. It adds the
    /// platform menu and, while ".NET 10" is chosen, keeps the open documents in sync with the
    /// language server and runs completion, hover, parameter hints, navigation, the outline and
    /// the NuGet restore controls of the status bar.
    /// </summary>
    public sealed class Net10Integration : IWorkbenchPlugin, IDisposable
    {
        private IWorkbench workbench;
        private Net10StatusDisplay status;
        private Net10LanguageDocuments documents;
        private Net10Completion completion;
        private Net10Hover hover;
        private Net10Signature signature;
        private Net10Navigation navigation;
        private Net10DocumentSymbols symbols;
        private Net10PlatformMenu platform;
        private Net10CompileWorker worker;
        private Net10CompilerDisplay display;
        private ToolStripMenuItem publish;
        /// <summary>
        /// Incremented before each compile or publish request, so the first request sent has id 1.
        /// </summary>
        private int nextRequest;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can set the status controls
        /// without OnUi.
        /// </summary>
        private readonly Timer restoreButton = new Timer { Interval = 500 };
        /// <summary>
        /// modern is true only while .NET 10 is chosen and available; restoring keeps a second
        /// manual restore from starting while one runs.
        /// </summary>
        private bool modern, available, restoring;

        internal bool Modern => modern;
        internal Net10PlatformMenu Platform => platform;
        internal Net10LanguageDocuments Documents => documents;
        internal Net10Navigation Navigation => navigation;
        internal ToolStripMenuItem PublishItem => publish;

        public void Initialize(IWorkbench workbench)
        {
            this.workbench = workbench;
            Form form = workbench.MainForm;
            status = new Net10StatusDisplay(form, workbench.Resource);
            // The client is built through the factory rather than here, and its status text also
            // goes through OnUi before reaching the status bar.
            documents = new Net10LanguageDocuments(workbench.DocumentEvents,
                () => new Net10LanguageClient(workbench.RuntimeDirectory, workbench.DotnetPath, workbench.Language, true),
                text => OnUi(() => status.ShowLanguageStatus(text)));
            // The client reports restore progress from its reader thread; the display works on controls.
            documents.RestoreProgressChanged += progress => OnUi(() =>
                status.ShowRestoreProgress("language", progress, () => documents.CancelPackageRestoreAsync()));
            // The first delegate tells the status bar whether the current document needs a
            // restore; the second is the action its restore control runs.
            status.SetPackageRestoreRequired(
                () => documents.NeedsPackageRestore(workbench.DocumentService.CurrentCodeFileDocument),
                RestoreCurrentPackages);
            // A lambda, so it reads modern at each call and Select can switch every feature by
            // changing that one field.
            Func<bool> enabled = () => modern;
            completion = new Net10Completion(form, workbench.DocumentEvents, documents, enabled, workbench.IntelliSense);
            hover = new Net10Hover(form, workbench.DocumentEvents, documents, enabled, workbench.IntelliSense);
            signature = new Net10Signature(form, workbench.DocumentEvents, documents, enabled, workbench.IntelliSense);
            navigation = new Net10Navigation(workbench.DocumentEvents, documents, enabled, Navigate);
            symbols = new Net10DocumentSymbols(workbench.DocumentEvents, workbench.DocumentService, documents);
            platform = new Net10PlatformMenu(new ToolStripMenuItem(".NET 10") { Name = "CompileNet10Platform" }, Select);
            // Checked only once at startup; if the runtime is missing, Select can never turn
            // modern on.
            available = Net10RuntimeAvailability.IsAvailable(workbench.DotnetPath);
            platform.SetAvailable(true, available);
            workbench.MainMenu.Items.Add(platform.Root);
            worker = new Net10CompileWorker(workbench.DotnetPath, workbench.RuntimeDirectory);
            display = new Net10CompilerDisplay(workbench.Resource);
            // Only in .NET 10 mode is the request marked Handled, leaving other compiles to the
            // IDE; CompileAsync is started without being awaited.
            workbench.CompileRequested += (sender, e) =>
            {
                if (!modern) return;
                e.Handled = true;
                CompileAsync(e.Run);
            };
            publish = Net10MenuItems.CreatePublishItem();
            publish.Enabled = false;
            publish.Click += delegate { PublishAsync(); };
            (workbench.MainMenu.Items["ProgramMenu"] as ToolStripMenuItem)?.DropDownItems.Add(publish);
            // A restore-required notice changes no control by itself: the button is brought up to date here.
            restoreButton.Tick += delegate { status.SetManualRestoreActive(restoring); };
            restoreButton.Start();
            status.StartReady(false, workbench.Resource("READY"));
            // Closing the main form disposes the integration, which stops the timer and shuts down
            // the language documents.
            form.FormClosing += delegate { Dispose(); };
        }

        /// <summary>
        /// ".NET 10" (true) or ".NET Framework" (false) from the platform menu.
        /// </summary>
        internal void Select(bool value)
        {
            // Choosing .NET 10 without the runtime leaves modern false, and every feature is then
            // switched to that same value.
            modern = value && available;
            platform.SetSelected(modern);
            documents.SetActive(modern);
            completion.SetActive(modern);
            hover.SetActive(modern);
            signature.SetActive(modern);
            navigation.SetActive(modern);
            symbols.SetActive(modern, modern);
            status.SetLanguageRestoreVisible(modern);
            publish.Enabled = modern;
            status.StartReady(modern, workbench.Resource("READY"));
        }

        /// <summary>
        /// Runs as the status bar's restore action; the finally resets the flag and the button even
        /// when the restore throws.
        /// </summary>
        internal async void RestoreCurrentPackages()
        {
            var document = workbench.DocumentService.CurrentCodeFileDocument;
            if (document == null || restoring) return;
            restoring = true;
            status.SetManualRestoreActive(true);
            try { await documents.RestorePackagesAsync(document); }
            finally
            {
                restoring = false;
                status.SetManualRestoreActive(false);
            }
        }

        /// <summary>
        /// Changed is true when the file does not exist yet or its disk text differs from the
        /// editor text, for example an unsaved new file; metadata documents never count as changed.
        /// </summary>
        private Net10EditorSource Source(ICodeFileDocument document)
        {
            string text = document.TextEditor.Document.TextContent;
            return new Net10EditorSource
            {
                FileName = document.FileName, Text = text, FromMetadata = document.FromMetadata,
                Changed = !document.FromMetadata && (!File.Exists(document.FileName) || File.ReadAllText(document.FileName) != text)
            };
        }

        /// <summary>
        /// Compile (or Run): the sources go to the compile worker, its events to the messages and
        /// the status bar, its response to the error list; after a run the output is cleaned up
        /// as the IDE's options say.
        /// </summary>
        internal async Task<Net10CompileResponse> CompileAsync(bool run)
        {
            var main = workbench.DocumentService.CurrentCodeFileDocument;
            if (main == null) return null;
            List<Net10SourceFile> files;
            // The current document and every open one are captured; an InvalidOperationException
            // becomes a message and ends the compile before any worker starts.
            try { files = Net10SourceSnapshot.Capture(Source(main), workbench.DocumentEvents.GetOpenDocuments().Select(Source)); }
            catch (InvalidOperationException error) { workbench.AddMessage(error.Message); return null; }
            status.SetCompilationActive(true);
            status.BeginOperation();
            var request = new
            {
                id = ++nextRequest, command = "compile", run, mainFile = main.FileName, files,
                outputDirectory = Net10OutputCleanup.GetDirectory(main.FileName)
            };
            Net10CompileResponse response;
            try
            {
                // Worker events arrive on a background thread, so each one is queued to the UI
                // thread before the display handles it.
                response = await worker.RunAsync(request, value => OnUi(() => display.Handle(value, workbench.AddMessage, status.Update)));
            }
            finally { status.SetCompilationActive(false); }
            workbench.ShowErrors(Net10Diagnostics.Create(response, main.FileName), Net10Diagnostics.ChangeViewTab(response, run));
            // Only a successful run with an output file is executed; the program is started
            // through dotnet and its exit is awaited on a pool thread, so the UI stays responsive.
            if (run && response.success && !string.IsNullOrEmpty(response.outputFile))
            {
                using (var process = Process.Start(new ProcessStartInfo(workbench.DotnetPath, "\"" + response.outputFile + "\"") { UseShellExecute = false }))
                    await Task.Run(() => process.WaitForExit());
                Net10OutputCleanup.TryDelete(main.FileName, response.outputFile, workbench.DeleteExe, workbench.DeletePdb);
            }
            return response;
        }

        /// <summary>
        /// Publish: the worker hands the built program (net10-output/name.exe beside the source)
        /// to the package services' publisher.
        /// </summary>
        internal async Task<Net10CompileResponse> PublishAsync()
        {
            var main = workbench.DocumentService.CurrentCodeFileDocument;
            // Metadata documents have no source file to publish, so they give null just as a
            // missing document does.
            if (main == null || main.FromMetadata) return null;
            // For example, prog.pas expects its built program as prog.exe in the directory that
            // GetDirectory returns for it.
            string output = Path.Combine(Net10OutputCleanup.GetDirectory(main.FileName), Path.GetFileNameWithoutExtension(main.FileName) + ".exe");
            // The worker runs in a fresh temporary directory, which the finally removes whether
            // publish succeeds or throws.
            string temporary = Net10OutputCleanup.CreatePublishDirectory();
            try
            {
                var request = new { id = ++nextRequest, command = "publish", mainFile = main.FileName, outputFile = output, runtimeDirectory = workbench.RuntimeDirectory };
                var response = await worker.RunAsync(request, value => OnUi(() => display.Handle(value, workbench.AddMessage, status.Update)), temporary);
                // Success only adds the worker's message; a failure goes to the error list,
                // passing true where CompileAsync passes ChangeViewTab.
                if (response.success) workbench.AddMessage("[.NET 10] " + response.message);
                else workbench.ShowErrors(Net10Diagnostics.Create(response, main.FileName), true);
                return response;
            }
            finally { Net10OutputCleanup.TryDeletePublishDirectory(temporary); }
        }

        private void Navigate(List<Net10NavigationTarget> targets)
        {
            // Only the first target is used; a target with no file name is shown as metadata text
            // instead of being opened.
            if (targets.Count == 0) return;
            var target = targets[0];
            if (target.FileName != null) workbench.OpenFile(target.FileName, target.Line, target.Column);
            else workbench.ShowText(target.MetadataTitle, target.MetadataText);
        }

        /// <summary>
        /// Runs the callback at once on the UI thread, otherwise queues it; nothing runs after the
        /// form is disposed, and an InvalidOperationException from BeginInvoke is swallowed.
        /// </summary>
        private void OnUi(Action action)
        {
            Form form = workbench.MainForm;
            if (form.IsDisposed) return;
            if (form.InvokeRequired)
            {
                try { form.BeginInvoke(action); } catch (InvalidOperationException) { }
            }
            else action();
        }

        /// <summary>
        /// The null checks let Dispose run even if Initialize never built the helpers;
        /// ShutdownAsync is started but not awaited.
        /// </summary>
        public void Dispose()
        {
            restoreButton.Stop();
            completion?.Dispose();
            hover?.Dispose();
            signature?.Dispose();
            navigation?.Dispose();
            symbols?.Dispose();
            documents?.ShutdownAsync();
            status?.Dispose();
        }
    }
}
