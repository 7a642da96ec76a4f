// Stand-in for the IDE host's side of its plug-in contract: the documents, the IntelliSense
// windows, the outline panel and the workbench that a plug-in is given. The IDE itself is not in
// this repo; stubs/VisualPascalABC implements these types in one plain main form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using ICSharpCode.TextEditor.Gui.InsightWindow;
using PascalABCCompiler.Errors;

namespace VisualPascalABCPlugins
{
    /// <summary>
    /// An open document of the IDE.
    /// </summary>
    public interface ICodeFileDocument
    {
        string FileName { get; }
        /// <summary>
        /// True for a view of metadata rather than a source file.
        /// </summary>
        bool FromMetadata { get; }
        TextEditorControl TextEditor { get; }
    }

    public class WorkbenchDocumentEventArgs : EventArgs
    {
        public WorkbenchDocumentEventArgs(ICodeFileDocument document) { Document = document; }
        public ICodeFileDocument Document { get; private set; }
    }

    public interface IWorkbenchDocumentEvents
    {
        event EventHandler<WorkbenchDocumentEventArgs> DocumentOpened;
        event EventHandler<WorkbenchDocumentEventArgs> DocumentClosed;
        event EventHandler<WorkbenchDocumentEventArgs> DocumentRenamed;
        IEnumerable<ICodeFileDocument> GetOpenDocuments();
    }

    public interface IWorkbenchDocumentService
    {
        ICodeFileDocument CurrentCodeFileDocument { get; }
    }

    public enum IntelliSenseHint { None, ToolTip, ParameterInfo }

    public enum CompletionItemKind { Method, Function, Field, Variable, Type, Property, Constructor, TemplateField, Event, Operator, Constant, Unit, Library, Namespace }

    /// <summary>
    /// The IDE's IntelliSense windows: the completion list, hover tips and parameter hints.
    /// </summary>
    public interface IExternalIntelliSenseSession
    {
        ImageList CompletionImages { get; }
        int GetImageIndex(CompletionItemKind kind);
        void ShowCompletion(ICodeFileDocument document, ICompletionDataProvider provider, bool preselect);
        /// <summary>
        /// Passes a typed key to an open completion list; true when the list used it.
        /// </summary>
        bool ProcessCompletionKey(char ch);
        void Hide(IntelliSenseHint hint);
        void ShowHover(ICodeFileDocument document, TextLocation position, Point mouse, string text);
        void ShowParameters(ICodeFileDocument document, int openOffset, IInsightDataProvider provider);
        IInsightDataProvider ParameterProvider { get; }
        bool ParameterHelpContainsFocus { get; }
        event Action<IntelliSenseHint> Closed;
    }

    /// <summary>
    /// What the IDE gives a plug-in: its main form and menu, documents, IntelliSense windows,
    /// the .NET 10 runtime it may use, its texts, and the places it can open and report to.
    /// </summary>
    public interface IWorkbench
    {
        Form MainForm { get; }
        MenuStrip MainMenu { get; }
        IWorkbenchDocumentEvents DocumentEvents { get; }
        IWorkbenchDocumentService DocumentService { get; }
        IExternalIntelliSenseSession IntelliSense { get; }
        string DotnetPath { get; }
        string RuntimeDirectory { get; }
        string Language { get; }
        string Resource(string key);
        /// <summary>
        /// Opens a file at a line and column (from 1), or a read-only text.
        /// </summary>
        void OpenFile(string fileName, int line, int column);
        void ShowText(string title, string text);
        /// <summary>
        /// Fills the error list; switchTab brings it to the front.
        /// </summary>
        void ShowErrors(List<Error> errors, bool switchTab);
        void AddMessage(string text);
        /// <summary>
        /// The Compile and Run commands; a plug-in that compiles the program sets Handled.
        /// </summary>
        event EventHandler<CompileRequestEventArgs> CompileRequested;
        /// <summary>
        /// The options to delete the built exe and pdb after a run.
        /// </summary>
        bool DeleteExe { get; }
        bool DeletePdb { get; }
    }

    public class CompileRequestEventArgs : EventArgs
    {
        public CompileRequestEventArgs(bool run) { Run = run; }
        public bool Run { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// A plug-in class that the IDE creates from the plug-in assemblies beside it.
    /// </summary>
    public interface IWorkbenchPlugin
    {
        void Initialize(IWorkbench workbench);
    }
}

namespace VisualPascalABCPlugins.Common.AutocompleteWindow
{
    /// <summary>
    /// Parameter hints that can say which part of a signature the current parameter is.
    /// </summary>
    public interface IExternalParameterInfo
    {
        int CurrentParameter { get; }
        bool GetParameterHighlight(int signature, out int start, out int length);
    }
}
