using System;
using System.Collections.Generic;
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
        private readonly Timer restoreButton = new Timer { Interval = 500 };
        private bool modern, available, restoring;

        internal bool Modern => modern;
        internal Net10PlatformMenu Platform => platform;
        internal Net10LanguageDocuments Documents => documents;
        internal Net10Navigation Navigation => navigation;

        public void Initialize(IWorkbench workbench)
        {
            this.workbench = workbench;
            Form form = workbench.MainForm;
            status = new Net10StatusDisplay(form, workbench.Resource);
            documents = new Net10LanguageDocuments(workbench.DocumentEvents,
                () => new Net10LanguageClient(workbench.RuntimeDirectory, workbench.DotnetPath, workbench.Language, true),
                text => OnUi(() => status.ShowLanguageStatus(text)));
            // The client reports restore progress from its reader thread; the display works on controls.
            documents.RestoreProgressChanged += progress => OnUi(() =>
                status.ShowRestoreProgress("language", progress, () => documents.CancelPackageRestoreAsync()));
            status.SetPackageRestoreRequired(
                () => documents.NeedsPackageRestore(workbench.DocumentService.CurrentCodeFileDocument),
                RestoreCurrentPackages);
            Func<bool> enabled = () => modern;
            completion = new Net10Completion(form, workbench.DocumentEvents, documents, enabled, workbench.IntelliSense);
            hover = new Net10Hover(form, workbench.DocumentEvents, documents, enabled, workbench.IntelliSense);
            signature = new Net10Signature(form, workbench.DocumentEvents, documents, enabled, workbench.IntelliSense);
            navigation = new Net10Navigation(workbench.DocumentEvents, documents, enabled, Navigate);
            symbols = new Net10DocumentSymbols(workbench.DocumentEvents, workbench.DocumentService, documents);
            platform = new Net10PlatformMenu(new ToolStripMenuItem(".NET 10") { Name = "CompileNet10Platform" }, Select);
            available = Net10RuntimeAvailability.IsAvailable(workbench.DotnetPath);
            platform.SetAvailable(true, available);
            workbench.MainMenu.Items.Add(platform.Root);
            // A restore-required notice changes no control by itself: the button is brought up to date here.
            restoreButton.Tick += delegate { status.SetManualRestoreActive(restoring); };
            restoreButton.Start();
            status.StartReady(false, workbench.Resource("READY"));
            form.FormClosing += delegate { Dispose(); };
        }

        /// <summary>
        /// ".NET 10" (true) or ".NET Framework" (false) from the platform menu.
        /// </summary>
        internal void Select(bool value)
        {
            modern = value && available;
            platform.SetSelected(modern);
            documents.SetActive(modern);
            completion.SetActive(modern);
            hover.SetActive(modern);
            signature.SetActive(modern);
            navigation.SetActive(modern);
            symbols.SetActive(modern, modern);
            status.SetLanguageRestoreVisible(modern);
            status.StartReady(modern, workbench.Resource("READY"));
        }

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

        private void Navigate(List<Net10NavigationTarget> targets)
        {
            if (targets.Count == 0) return;
            var target = targets[0];
            if (target.FileName != null) workbench.OpenFile(target.FileName, target.Line, target.Column);
            else workbench.ShowText(target.MetadataTitle, target.MetadataText);
        }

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
