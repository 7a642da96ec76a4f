// Stand-in for the IDE's IntelliSense windows: a list for completion, tool tips for hover and
// parameter hints.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using ICSharpCode.TextEditor.Gui.InsightWindow;
using VisualPascalABCPlugins;

namespace VisualPascalABC
{
    /// <summary>
    /// Shows completion as a plain list box on the form. ShowCompletion records the provider, the
    /// text area and the offset where the typed prefix begins, then fills the list and picks its
    /// selection. ProcessCompletionKey or a double-click then removes that prefix and lets the
    /// provider insert the chosen item. Hover and parameter texts go to tool tips and stay in their
    /// properties until Hide clears them.
    /// </summary>
    public sealed class IntelliSenseSession : IExternalIntelliSenseSession
    {
        readonly Form form;
        readonly ListBox list = new ListBox { Visible = false, Width = 260, Height = 140, Name = "completionList" };
        readonly ToolTip hover = new ToolTip(), parameters = new ToolTip();
        ICompletionDataProvider provider;
        TextArea area;
        int start;

        public IntelliSenseSession(Form form)
        {
            this.form = form;
            form.Controls.Add(list);
            list.BringToFront();
            list.DoubleClick += (s, e) => Insert('\0');
        }

        public ImageList CompletionImages { get; } = new ImageList();
        public int GetImageIndex(CompletionItemKind kind) => (int)kind;
        public ListBox CompletionList => list;
        public string HoverText { get; private set; }
        public string ParameterText { get; private set; }
        public IInsightDataProvider ParameterProvider { get; private set; }
        public bool ParameterHelpContainsFocus => false;
        public event Action<IntelliSenseHint> Closed;

        public void ShowCompletion(ICodeFileDocument document, ICompletionDataProvider value, bool preselect)
        {
            provider = value;
            area = document.TextEditor.ActiveTextAreaControl.TextArea;
            start = area.Caret.Offset - (value.PreSelection ?? "").Length; // the item replaces the typed prefix
            list.Items.Clear();
            foreach (var item in value.GenerateCompletionData(document.FileName, area, '\0'))
                list.Items.Add(item);
            if (list.Items.Count == 0) { list.Visible = false; return; }
            int index = value.DefaultIndex;
            if (value.PreSelection != null)
                index = list.Items.Cast<ICompletionData>().ToList().FindIndex(i => i.Text.StartsWith(value.PreSelection, StringComparison.OrdinalIgnoreCase));
            list.SelectedIndex = index >= 0 && index < list.Items.Count ? index : (preselect ? 0 : -1);
            var caret = form.PointToClient(area.PointToScreen(new Point(4 + (int)(area.Caret.Column * 8), (area.Caret.Line + 1) * area.Font.Height)));
            list.Location = caret;
            list.Visible = true;
            list.BringToFront();
        }

        /// <summary>
        /// Typed keys go to an open list: a name character narrows it, any other key inserts the
        /// selected item.
        /// </summary>
        public bool ProcessCompletionKey(char ch)
        {
            if (!list.Visible || provider == null) return false;
            if (provider.ProcessKey(ch) == CompletionDataProviderKeyResult.NormalKey) return false;
            return Insert(ch);
        }

        bool Insert(char ch)
        {
            var item = list.SelectedItem as ICompletionData;
            list.Visible = false;
            if (item == null) return false;
            int caret = area.Caret.Offset;
            if (caret > start) area.Document.Remove(start, caret - start);
            return provider.InsertAction(item, area, start, ch);
        }

        public void Hide(IntelliSenseHint hint)
        {
            if (hint == IntelliSenseHint.None) list.Visible = false;
            if (hint == IntelliSenseHint.ToolTip || hint == IntelliSenseHint.None) { hover.Hide(form); HoverText = null; }
            if (hint == IntelliSenseHint.ParameterInfo || hint == IntelliSenseHint.None) { parameters.Hide(form); ParameterProvider = null; ParameterText = null; }
            Closed?.Invoke(hint);
        }

        public void ShowHover(ICodeFileDocument document, TextLocation position, Point mouse, string text)
        {
            HoverText = text;
            var area = document.TextEditor.ActiveTextAreaControl.TextArea;
            hover.Show(text, form, form.PointToClient(area.PointToScreen(new Point(mouse.X, mouse.Y + 16))), 5000);
        }

        public void ShowParameters(ICodeFileDocument document, int openOffset, IInsightDataProvider value)
        {
            ParameterProvider = value;
            var area = document.TextEditor.ActiveTextAreaControl.TextArea;
            value.SetupDataProvider(document.FileName, area);
            ParameterText = value.InsightDataCount == 0 ? null : value.GetInsightData(value.DefaultIndex);
            if (ParameterText == null) return;
            var at = area.Document.OffsetToPosition(openOffset);
            parameters.Show(ParameterText, form, form.PointToClient(area.PointToScreen(new Point(4 + at.X * 8, (at.Y + 1) * area.Font.Height))));
        }
    }
}
