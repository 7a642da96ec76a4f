// Stand-in for the IDE host's editor-side classes that the plug-in uses: the editor control of a
// code document with its outline panel, and the completion action's package hooks.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.TextEditor;

namespace VisualPascalABC
{
    /// <summary>
    /// Ctrl+Space: when a plug-in says the caret stands in a package directive, it completes
    /// that directive instead of names.
    /// </summary>
    public static class CodeCompletionAllNamesAction
    {
        public static Func<TextArea, bool> PackageDirectiveAtCaret { get; set; }
        public static Func<TextArea, bool> PackageCompletion { get; set; }

        /// <summary>
        /// Runs the package completion when it applies; false when the names completion should run.
        /// </summary>
        public static bool Execute(TextArea area)
        {
            var at = PackageDirectiveAtCaret;
            var complete = PackageCompletion;
            return at != null && complete != null && at(area) && complete(area);
        }
    }

    /// <summary>
    /// The outline of a document: a drop-down of its symbols that moves the caret to one.
    /// </summary>
    public class QuickClassBrowserPanel : Panel
    {
        public sealed class ModernBrowserSymbol
        {
            public string Name, Detail, Kind;
            public int StartLine, StartCharacter, EndLine, EndCharacter;
            public List<ModernBrowserSymbol> Children = new List<ModernBrowserSymbol>();
        }

        readonly ComboBox symbols = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly TextEditorControl editor;
        public bool ModernMode { get; private set; }
        public List<ModernBrowserSymbol> Symbols { get; private set; } = new List<ModernBrowserSymbol>();

        public QuickClassBrowserPanel(TextEditorControl editor)
        {
            this.editor = editor;
            Height = 24;
            Controls.Add(symbols);
            symbols.SelectedIndexChanged += (s, e) =>
            {
                var item = symbols.SelectedItem as Entry;
                if (item != null)
                    editor.ActiveTextAreaControl.Caret.Position = new TextLocation(item.Symbol.StartCharacter, item.Symbol.StartLine);
            };
        }

        sealed class Entry
        {
            public ModernBrowserSymbol Symbol;
            public string Text;
            public override string ToString() { return Text; }
        }

        public void SetModernMode(bool value) { ModernMode = value; }

        public void SetModernSymbols(List<ModernBrowserSymbol> value)
        {
            Symbols = value ?? new List<ModernBrowserSymbol>();
            symbols.Items.Clear();
            Add(Symbols, "");
        }

        void Add(List<ModernBrowserSymbol> list, string indent)
        {
            foreach (var s in list)
            {
                symbols.Items.Add(new Entry { Symbol = s, Text = indent + s.Name + " (" + s.Kind + ")" });
                Add(s.Children, indent + "  ");
            }
        }
    }

    /// <summary>
    /// The editor of a code document, with its outline panel above the text.
    /// </summary>
    public class CodeFileDocumentTextEditorControl : TextEditorControl
    {
        public CodeFileDocumentTextEditorControl()
        {
            NavigationPanel = new QuickClassBrowserPanel(this) { Dock = DockStyle.Top };
            Controls.Add(NavigationPanel);
        }

        public QuickClassBrowserPanel NavigationPanel { get; private set; }
    }
}
