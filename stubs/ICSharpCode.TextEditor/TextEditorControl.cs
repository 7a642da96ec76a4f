// Stand-in for the ICSharpCode.TextEditor library's editor control (not served on NuGet): a
// WinForms control that shows and edits a DefaultDocument with a caret, markers, the key and
// dialog-key hooks and tool-tip requests, with only the members the IDE plug-in uses.
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    /// <summary>
    /// Called with each typed character before it is inserted; true means it was handled.
    /// </summary>
    public delegate bool TextAreaKeyEventHandler(char ch);

    /// <summary>
    /// Called with each key before the editor handles it; true means it was handled.
    /// </summary>
    public delegate bool DialogKeyProcessor(Keys keyData);

    public class ToolTipRequestEventArgs : EventArgs
    {
        public ToolTipRequestEventArgs(Point mousePosition, TextLocation logicalPosition, bool inDocument)
        { MousePosition = mousePosition; LogicalPosition = logicalPosition; InDocument = inDocument; }
        public Point MousePosition { get; private set; }
        public TextLocation LogicalPosition { get; private set; }
        public bool InDocument { get; private set; }
        public bool ToolTipShown { get; private set; }
        /// <summary>
        /// The text is dropped and no tip is shown in this stub; the library keeps the text and the
        /// editor displays it as a tool tip.
        /// </summary>
        public void ShowToolTip(string text) { ToolTipShown = true; }
    }

    public delegate void ToolTipRequestEventHandler(object sender, ToolTipRequestEventArgs e);

    public sealed class Caret
    {
        readonly TextArea area;
        TextLocation position;
        internal Caret(TextArea area) { this.area = area; }
        public event EventHandler PositionChanged;

        public TextLocation Position
        {
            get { return position; }
            set
            {
                var clamped = area.Document.OffsetToPosition(area.Document.PositionToOffset(value));
                if (clamped == position) return;
                position = clamped;
                area.Invalidate();
                PositionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int Offset { get { return area.Document.PositionToOffset(position); } }
        public int Line { get { return position.Y; } }
        public int Column { get { return position.X; } }
    }

    public sealed class TextView
    {
        readonly TextArea area;
        internal TextView(TextArea area) { this.area = area; }
        internal const int Margin = 4;
        public Rectangle DrawingPosition { get { return area.ClientRectangle; } }
        internal int LineHeight { get { return area.Font.Height; } }
        internal float CharWidth { get { return area.CharWidth; } }

        public Cursor Cursor { get { return area.Cursor; } set { area.Cursor = value; } }

        /// <summary>
        /// The document position under a point of the drawing area.
        /// </summary>
        public TextLocation GetLogicalPosition(int x, int y)
        {
            int line = Math.Max(0, y / LineHeight);
            int column = Math.Max(0, (int)Math.Round((x - Margin) / CharWidth));
            return new TextLocation(column, line);
        }

        internal Point PointOf(TextLocation p)
        {
            return new Point(Margin + (int)(p.X * CharWidth), p.Y * LineHeight);
        }
    }

    public sealed class SelectionManager
    {
        /// <summary>
        /// Always false in this stub, which keeps no selection; the library reports whether the
        /// user has selected text.
        /// </summary>
        public bool HasSomethingSelected { get { return false; } }
    }

    public class TextArea : Control
    {
        readonly TextEditorControl owner;
        internal float CharWidth = 8;

        public event TextAreaKeyEventHandler KeyEventHandler;
        public event DialogKeyProcessor DoProcessDialogKey;
        public event ToolTipRequestEventHandler ToolTipRequest;

        internal TextArea(TextEditorControl owner)
        {
            this.owner = owner;
            Caret = new Caret(this);
            TextView = new TextView(this);
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Font = new Font(FontFamily.GenericMonospace, 10f);
            BackColor = Color.White;
            Cursor = Cursors.IBeam;
            owner.Document.DocumentChanged += (s, e) => Invalidate();
            owner.Document.MarkerStrategy.Changed += (s, e) => Invalidate();
        }

        public IDocument Document { get { return owner.Document; } }
        public Caret Caret { get; private set; }
        public TextView TextView { get; private set; }
        public SelectionManager SelectionManager { get; } = new SelectionManager();
        public TextEditorControl MotherTextEditorControl { get { return owner; } }

        /// <summary>
        /// Inserts text at the caret and moves the caret after it.
        /// </summary>
        public void InsertString(string text)
        {
            int offset = Caret.Offset;
            Document.Insert(offset, text);
            Caret.Position = Document.OffsetToPosition(offset + text.Length);
        }

        protected override bool IsInputKey(Keys keyData) { return true; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            var handler = DoProcessDialogKey;
            if (handler != null)
                foreach (DialogKeyProcessor one in handler.GetInvocationList())
                    if (one(e.KeyData)) { e.Handled = true; e.SuppressKeyPress = true; return; }
            int offset = Caret.Offset;
            var p = Caret.Position;
            switch (e.KeyCode)
            {
                case Keys.Left: Caret.Position = Document.OffsetToPosition(Math.Max(0, offset - 1)); break;
                case Keys.Right: Caret.Position = Document.OffsetToPosition(Math.Min(Document.TextLength, offset + 1)); break;
                case Keys.Up: Caret.Position = new TextLocation(p.X, Math.Max(0, p.Y - 1)); break;
                case Keys.Down: Caret.Position = new TextLocation(p.X, Math.Min(Document.TotalNumberOfLines - 1, p.Y + 1)); break;
                case Keys.Home: Caret.Position = new TextLocation(0, p.Y); break;
                case Keys.End: Caret.Position = new TextLocation(int.MaxValue / 2, p.Y); break;
                case Keys.Back:
                    if (offset > 0) { Caret.Position = Document.OffsetToPosition(offset - 1); Document.Remove(offset - 1, 1); }
                    break;
                case Keys.Delete:
                    if (offset < Document.TextLength) Document.Remove(offset, 1);
                    break;
                case Keys.Enter: InsertString(Environment.NewLine); break;
                case Keys.Tab: InsertString("  "); break;
                default: return;
            }
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            var handler = KeyEventHandler;
            if (handler != null)
                foreach (TextAreaKeyEventHandler one in handler.GetInvocationList())
                    if (one(e.KeyChar)) { e.Handled = true; return; }
            InsertString(e.KeyChar.ToString());
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            Caret.Position = TextView.GetLogicalPosition(e.X, e.Y);
            base.OnMouseDown(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            Point mouse = PointToClient(MousePosition);
            var position = TextView.GetLogicalPosition(mouse.X, mouse.Y);
            bool inDocument = position.Y < Document.TotalNumberOfLines && position.X <= Document.GetLineSegment(position.Y).Length;
            ToolTipRequest?.Invoke(this, new ToolTipRequestEventArgs(mouse, position, inDocument));
            ResetMouseEventArgs();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor);
            CharWidth = Math.Max(1, TextRenderer.MeasureText(g, "MMMMMMMMMM", Font, Size.Empty, TextFormatFlags.NoPadding).Width / 10f);
            foreach (var marker in Document.MarkerStrategy.TextMarker)
            {
                var start = Document.OffsetToPosition(marker.Offset);
                var end = Document.OffsetToPosition(marker.Offset + marker.Length);
                // A marker that runs past its first line is drawn only to the end of that line in
                // this stub, unlike the library, which draws it over every line it covers.
                if (start.Y != end.Y) end = new TextLocation(Document.GetLineSegment(start.Y).Length, start.Y);
                var a = TextView.PointOf(start);
                var b = TextView.PointOf(end);
                using (var brush = new SolidBrush(marker.Color))
                {
                    // WaveLine is drawn as the same straight underline as Underlined in this stub;
                    // the library draws a wavy line for it.
                    if (marker.TextMarkerType == TextMarkerType.SolidBlock)
                        g.FillRectangle(brush, a.X, a.Y, b.X - a.X, TextView.LineHeight);
                    else
                        g.FillRectangle(brush, a.X, a.Y + TextView.LineHeight - 2, b.X - a.X, 1);
                }
            }
            for (int i = 0; i < Document.TotalNumberOfLines; i++)
            {
                var line = Document.GetLineSegment(i);
                int y = i * TextView.LineHeight;
                if (y > ClientSize.Height) break;
                // Text is drawn in one colour with no syntax highlighting in this stub, unlike the
                // library, and tabs are shown as two spaces.
                TextRenderer.DrawText(g, Document.GetText(line.Offset, line.Length).Replace("\t", "  "), Font,
                    new Point(TextView.Margin, y), ForeColor, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
            }
            if (Focused)
            {
                var c = TextView.PointOf(Caret.Position);
                g.DrawLine(Pens.Black, c.X, c.Y, c.X, c.Y + TextView.LineHeight);
            }
        }
    }

    public class TextAreaControl : Panel
    {
        internal TextAreaControl(TextEditorControl owner)
        {
            TextArea = new TextArea(owner) { Dock = DockStyle.Fill };
            Controls.Add(TextArea);
        }
        public TextArea TextArea { get; private set; }
        public Caret Caret { get { return TextArea.Caret; } }
    }

    public class TextEditorControl : UserControl
    {
        public TextEditorControl()
        {
            Document = new DefaultDocument();
            ActiveTextAreaControl = new TextAreaControl(this) { Dock = DockStyle.Fill };
            Controls.Add(ActiveTextAreaControl);
        }

        public IDocument Document { get; private set; }
        public TextAreaControl ActiveTextAreaControl { get; private set; }

        public override string Text
        {
            get { return Document.TextContent; }
            set { Document.TextContent = value; }
        }
    }
}
