// Stand-in for the IDE (the host that loads the .NET 10 integration plug-in): one main form with
// a menu, an editor tab per open .pas file with its outline panel, a status bar, an error list
// and plain IntelliSense windows. It creates the plug-in classes found in *Plugins.dll beside it
// and hands them its workbench. Nothing else of the IDE is rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using PascalABCCompiler;
using PascalABCCompiler.Errors;
using VisualPascalABCPlugins;

namespace VisualPascalABC
{
    /// <summary>
    /// Keeps open documents as editor tabs: each CodeDocument holds its file name, a from-metadata
    /// flag and an editor, and is tied to its TabPage, which is how the current document is found
    /// from the selected tab. OpenFile reuses a document with exactly the same path or reads the
    /// file from disk, then sets the caret from a 1-based line and column. Open and CloseDocument
    /// raise the document events that plug-ins listen to, and LoadPlugins creates and initializes
    /// each non-abstract IWorkbenchPlugin type it finds.
    /// </summary>
    public sealed class CodeDocument : ICodeFileDocument
    {
        public CodeDocument(string fileName, bool fromMetadata, string text)
        {
            FileName = fileName;
            FromMetadata = fromMetadata;
            TextEditor = new CodeFileDocumentTextEditorControl { Dock = DockStyle.Fill };
            TextEditor.Document.TextContent = text;
        }
        public string FileName { get; private set; }
        public bool FromMetadata { get; private set; }
        public TextEditorControl TextEditor { get; private set; }
        internal TabPage Page;
    }

    public sealed class WorkbenchForm : Form, IWorkbench, IWorkbenchDocumentEvents, IWorkbenchDocumentService
    {
        readonly MenuStrip menu = new MenuStrip { Name = "menuStrip1" };
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        readonly TabControl views = new TabControl { Dock = DockStyle.Bottom, Height = 150, Name = "views" };
        readonly TabPage errorsPage = new TabPage("Список ошибок"), messagesPage = new TabPage("Вывод");
        readonly ListView errors = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "errorList" };
        readonly ListBox messages = new ListBox { Dock = DockStyle.Fill, Name = "messages" };
        readonly StatusStrip status = new StatusStrip { Name = "statusStrip1" };
        readonly List<CodeDocument> documents = new List<CodeDocument>();
        public readonly List<object> Plugins = new List<object>();

        public event EventHandler<WorkbenchDocumentEventArgs> DocumentOpened, DocumentClosed, DocumentRenamed;

        public WorkbenchForm(string dotnetPath, string runtimeDirectory)
        {
            Text = "PascalABC.NET";
            Width = 900;
            Height = 650;
            DotnetPath = dotnetPath;
            RuntimeDirectory = runtimeDirectory;
            IntelliSense = new IntelliSenseSession(this);
            var file = new ToolStripMenuItem("Файл") { Name = "FileMenu" };
            file.DropDownItems.Add(new ToolStripMenuItem("Открыть…", null, (s, e) => OpenDialog()) { ShortcutKeys = Keys.Control | Keys.O });
            file.DropDownItems.Add(new ToolStripMenuItem("Выход", null, (s, e) => Close()));
            menu.Items.Add(file);
            var program = new ToolStripMenuItem("Программа") { Name = "ProgramMenu" };
            program.DropDownItems.Add(new ToolStripMenuItem("Компилировать", null, (s, e) => Compile(false)) { Name = "CompileItem", ShortcutKeys = Keys.Control | Keys.F9 });
            program.DropDownItems.Add(new ToolStripMenuItem("Выполнить", null, (s, e) => Compile(true)) { Name = "RunItem", ShortcutKeys = Keys.F9 });
            menu.Items.Add(program);
            errors.Columns.Add("Файл", 200);
            errors.Columns.Add("Строка", 60);
            errors.Columns.Add("Сообщение", 500);
            status.Items.Add(new ToolStripStatusLabel("Готово") { Name = "toolStripStatusLabel5", Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
            status.Items.Add(new ToolStripStatusLabel("PascalABC.NET") { Name = "toolStripStatusLabel1" });
            errorsPage.Controls.Add(errors);
            messagesPage.Controls.Add(messages);
            views.TabPages.Add(messagesPage);
            views.TabPages.Add(errorsPage);
            Controls.Add(tabs);
            Controls.Add(views);
            Controls.Add(status);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        // IWorkbench
        public Form MainForm => this;
        public MenuStrip MainMenu => menu;
        public IWorkbenchDocumentEvents DocumentEvents => this;
        public IWorkbenchDocumentService DocumentService => this;
        public IExternalIntelliSenseSession IntelliSense { get; private set; }
        public string DotnetPath { get; private set; }
        public string RuntimeDirectory { get; private set; }
        public string Language => "ru";
        public string Resource(string key) => StringResources.Get(key);
        public ListView ErrorList => errors;
        public ListBox Messages => messages;
        public bool ErrorListShown => views.SelectedTab == errorsPage;

        public void OpenFile(string fileName, int line, int column)
        {
            var document = documents.FirstOrDefault(d => string.Equals(d.FileName, fileName, StringComparison.Ordinal))
                ?? Open(fileName, File.ReadAllText(fileName), false);
            tabs.SelectedTab = document.Page;
            document.TextEditor.ActiveTextAreaControl.Caret.Position = new TextLocation(column - 1, line - 1);
        }

        public void ShowText(string title, string text) => Open(title, text, true);

        public void ShowErrors(List<Error> list, bool switchTab)
        {
            errors.Items.Clear();
            foreach (var error in list)
            {
                var located = error as CommonCompilerError;
                errors.Items.Add(new ListViewItem(new[] { located?.FileName ?? "", located == null ? "" : located.Line.ToString(), error.Message }) { Tag = error });
            }
            views.SelectedTab = switchTab ? errorsPage : messagesPage;
        }

        public void AddMessage(string text) => messages.Items.Add(text);

        public event EventHandler<CompileRequestEventArgs> CompileRequested;
        public bool DeleteExe { get; set; }
        public bool DeletePdb { get; set; }

        /// <summary>
        /// Compile or Run: a plug-in of the chosen platform takes it.
        /// </summary>
        public void Compile(bool run)
        {
            var request = new CompileRequestEventArgs(run);
            CompileRequested?.Invoke(this, request);
            // When no plug-in takes the request, this stub only writes a message and builds
            // nothing, unlike the IDE, which compiles with its own .NET Framework compiler.
            if (!request.Handled) AddMessage("Компилятор .NET Framework не входит в этот репозиторий.");
        }

        // Documents
        public ICodeFileDocument CurrentCodeFileDocument
        {
            get
            {
                int index = tabs.SelectedIndex;
                if (index < 0 || index >= tabs.TabPages.Count) return null;
                var page = tabs.TabPages[index];
                return documents.FirstOrDefault(d => d.Page == page);
            }
        }
        public IEnumerable<ICodeFileDocument> GetOpenDocuments() => documents.ToArray();

        public CodeDocument Open(string fileName, string text, bool fromMetadata)
        {
            var document = new CodeDocument(fileName, fromMetadata, text);
            document.Page = new TabPage(Path.GetFileName(fileName));
            document.Page.Controls.Add(document.TextEditor);
            tabs.TabPages.Add(document.Page);
            tabs.SelectedTab = document.Page;
            documents.Add(document);
            DocumentOpened?.Invoke(this, new WorkbenchDocumentEventArgs(document));
            return document;
        }

        public void CloseDocument(CodeDocument document)
        {
            documents.Remove(document);
            // The focus leaves the page first: Mono's tab control fails when focus moves to it with no page left.
            if (document.Page.ContainsFocus) ActiveControl = errors;
            tabs.TabPages.Remove(document.Page);
            DocumentClosed?.Invoke(this, new WorkbenchDocumentEventArgs(document));
        }

        void OpenDialog()
        {
            using (var dialog = new OpenFileDialog { Filter = "Pascal (*.pas)|*.pas" })
                if (dialog.ShowDialog(this) == DialogResult.OK) Open(dialog.FileName, File.ReadAllText(dialog.FileName), false);
        }

        /// <summary>
        /// Creates the plug-in classes of the *Plugins.dll files in a folder and hands them the workbench.
        /// </summary>
        public void LoadPlugins(string directory)
        {
            foreach (var dll in Directory.GetFiles(directory, "*Plugins.dll"))
                foreach (var type in Assembly.LoadFrom(dll).GetTypes())
                    if (!type.IsAbstract && typeof(IWorkbenchPlugin).IsAssignableFrom(type))
                    {
                        var plugin = (IWorkbenchPlugin)Activator.CreateInstance(type);
                        plugin.Initialize(this);
                        Plugins.Add(plugin);
                    }
        }

        /// <summary>
        /// Ctrl+Space in an editor: the package completion when a plug-in takes it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var document = CurrentCodeFileDocument;
            if (keyData == (Keys.Control | Keys.Space) && document != null
                && CodeCompletionAllNamesAction.Execute(document.TextEditor.ActiveTextAreaControl.TextArea))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
