/*
 * Shows hover tooltips in Pascal source editors by asking a language service for hover text at the
 * mouse position. Workbench open, close and rename events attach or detach handlers on each
 * document's text area, but only while the component is active and only for files with a .pas
 * extension. A tooltip request captures a context for the hovered position and starts an
 * asynchronous lookup. Mouse clicks, wheel, keys, caret moves, edits, focus loss and window
 * deactivation all call Invalidate. Invalidate bumps a generation counter and cancels the pending
 * lookup, so a result that arrives later is dropped unless its ticket still matches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

namespace VisualPascalABCPlugins
{
    internal sealed class Net10Hover : IDisposable
    {
        private readonly Form parent;
        private readonly IExternalIntelliSenseSession ui;
        private readonly IWorkbenchDocumentEvents events;
        private readonly Net10LanguageDocuments documents;
        private readonly Func<bool> enabled;
        /// <summary>
        /// Holds the exact delegate instances per attached document so Detach can unsubscribe them;
        /// a key being present is what marks a document as attached.
        /// </summary>
        private readonly Dictionary<ICodeFileDocument, Subscription> subscriptions = new Dictionary<ICodeFileDocument, Subscription>();
        /// <summary>
        /// Context of the lookup in flight or the tooltip shown; null after every Invalidate.
        /// </summary>
        private Net10HoverContext context;
        private CancellationTokenSource cancellation;
        /// <summary>
        /// Incremented by every Invalidate; a lookup records the value when it starts, and its
        /// result is used only if the value has not changed.
        /// </summary>
        private long generation;
        private bool active;
        /// <summary>
        /// shown becomes true once a tooltip has been handed to ui, so Invalidate hides it at most
        /// once per display.
        /// </summary>
        private bool disposed, shown;

        /// <summary>
        /// Only ui is null-checked; the workbench and form subscriptions made here last until
        /// Dispose, whatever SetActive does.
        /// </summary>
        public Net10Hover(Form parent, IWorkbenchDocumentEvents events, Net10LanguageDocuments documents, Func<bool> enabled, IExternalIntelliSenseSession ui)
        {
            if (ui == null) throw new ArgumentNullException("ui");
            this.ui = ui;
            this.parent = parent;
            this.events = events;
            this.documents = documents;
            this.enabled = enabled;
            events.DocumentOpened += Opened;
            events.DocumentClosed += Closed;
            events.DocumentRenamed += Renamed;
            parent.Deactivate += Cancel;
        }

        /// <summary>
        /// Activating attaches every open document; deactivating first invalidates any pending
        /// lookup and then detaches every attached document.
        /// </summary>
        public void SetActive(bool value)
        {
            if (disposed || active == value) return;
            active = value;
            if (active)
                foreach (ICodeFileDocument document in events.GetOpenDocuments())
                    Attach(document);
            else
            {
                Invalidate();
                // Iterates a copy of the keys because Detach removes entries from the dictionary
                // during the loop.
                foreach (ICodeFileDocument document in new List<ICodeFileDocument>(subscriptions.Keys))
                    Detach(document);
            }
        }

        private void Attach(ICodeFileDocument document)
        {
            // Skips documents without an editor, ones already attached (so a repeated Attach never
            // subscribes twice), and any file whose extension is not .pas, compared
            // case-insensitively.
            if (!active || document.TextEditor == null || subscriptions.ContainsKey(document) ||
                !string.Equals(Path.GetExtension(document.FileName), ".pas", StringComparison.OrdinalIgnoreCase)) return;
            TextArea area = document.TextEditor.ActiveTextAreaControl.TextArea;
            Subscription value = new Subscription();
            value.Request = delegate(object sender, ToolTipRequestEventArgs e) { Requested(document, e); };
            value.Move = delegate(object sender, MouseEventArgs e)
            {
                // Movement matters only over the document that owns the current context; it
                // cancels when hover is switched off or the pointer leaves the captured range.
                if (ReferenceEquals(context?.Document, document) && (!enabled() || !ContainsMouse(context, e.Location))) Invalidate();
            };
            value.MouseCancel = delegate(object sender, MouseEventArgs e) { Invalidate(); };
            value.Cancel = Cancel;
            value.Key = delegate(object sender, KeyEventArgs e)
            {
                // A Ctrl press is ignored only when there is neither a context nor a shown
                // tooltip; any other key, or Ctrl while a lookup is pending or a tooltip is up,
                // invalidates.
                if (e.KeyCode != Keys.ControlKey || context != null || shown) Invalidate();
            };
            value.Changed = delegate(object sender, DocumentEventArgs e) { Invalidate(); };
            subscriptions.Add(document, value);
            area.ToolTipRequest += value.Request;
            area.MouseMove += value.Move;
            area.MouseDown += value.MouseCancel;
            area.MouseWheel += value.MouseCancel;
            area.MouseLeave += value.Cancel;
            area.LostFocus += value.Cancel;
            area.Caret.PositionChanged += value.Cancel;
            area.KeyDown += value.Key;
            document.TextEditor.Document.DocumentChanged += value.Changed;
        }

        private void Detach(ICodeFileDocument document)
        {
            Subscription value;
            if (!subscriptions.TryGetValue(document, out value)) return;
            TextArea area = document.TextEditor.ActiveTextAreaControl.TextArea;
            area.ToolTipRequest -= value.Request;
            area.MouseMove -= value.Move;
            area.MouseDown -= value.MouseCancel;
            area.MouseWheel -= value.MouseCancel;
            area.MouseLeave -= value.Cancel;
            area.LostFocus -= value.Cancel;
            area.Caret.PositionChanged -= value.Cancel;
            area.KeyDown -= value.Key;
            document.TextEditor.Document.DocumentChanged -= value.Changed;
            subscriptions.Remove(document);
        }

        private void Opened(object sender, WorkbenchDocumentEventArgs e) { Invalidate(); Attach(e.Document); }
        private void Closed(object sender, WorkbenchDocumentEventArgs e) { Invalidate(); Detach(e.Document); }
        /// <summary>
        /// Rename re-runs the extension check, so a document renamed away from .pas stays detached
        /// and one renamed to .pas becomes attached.
        /// </summary>
        private void Renamed(object sender, WorkbenchDocumentEventArgs e) { Invalidate(); Detach(e.Document); Attach(e.Document); }
        private void Cancel(object sender, EventArgs e) { Invalidate(); }

        private void Requested(ICodeFileDocument document, ToolTipRequestEventArgs e)
        {
            // Holding Ctrl, an editor tooltip already shown, or a position outside the text
            // suppresses hover and clears any pending lookup.
            if (!active || !enabled() || !e.InDocument || e.ToolTipShown || Control.ModifierKeys == Keys.Control)
            {
                Invalidate();
                return;
            }
            // While the pointer stays inside the current context's range on the same document,
            // repeated requests keep the lookup already running instead of starting another.
            if (!ReferenceEquals(context?.Document, document) || !context.Contains(e.LogicalPosition))
            {
                Invalidate();
                context = Net10HoverContext.Capture(document, e.LogicalPosition);
                // When Capture returns null no lookup starts and context stays null, so the next
                // request captures again.
                if (context == null) return;
                cancellation = new CancellationTokenSource();
                // Not awaited; the current generation goes in as the ticket so a later Invalidate
                // makes this result stale.
                RequestAsync(context, generation, cancellation.Token);
            }
        }

        /// <summary>
        /// Converts a client point to a logical text position by subtracting the text view's
        /// drawing origin, and requires both that the point lies inside the view and that the
        /// position falls in the context's range.
        /// </summary>
        private static bool ContainsMouse(Net10HoverContext value, Point mouse)
        {
            TextArea area = value.Document.TextEditor.ActiveTextAreaControl.TextArea;
            Rectangle rectangle = area.TextView.DrawingPosition;
            return rectangle.Contains(mouse) && value.Contains(area.TextView.GetLogicalPosition(mouse.X - rectangle.X, mouse.Y - rectangle.Y));
        }

        private async System.Threading.Tasks.Task RequestAsync(Net10HoverContext value, long ticket, CancellationToken token)
        {
            try
            {
                object result = await documents.HoverAsync(value.Document, value.Position.Y, value.Position.X, token);
                // The await can resume after many UI events, so every condition that allowed the
                // request is checked again, including an unchanged generation and focus still
                // inside the form.
                if (token.IsCancellationRequested || ticket != generation || disposed || !active || !enabled() ||
                    !value.IsCurrent || !subscriptions.ContainsKey(value.Document) || !parent.ContainsFocus) return;
                TextArea area = value.Document.TextEditor.ActiveTextAreaControl.TextArea;
                // Uses the live cursor position, not the one from request time, so the tooltip
                // appears only if the pointer is still over the captured range.
                Point mouse = area.PointToClient(Control.MousePosition);
                if (!area.Visible || !ContainsMouse(value, mouse)) return;
                string description = Net10HoverContext.Description(result);
                if (!string.IsNullOrWhiteSpace(description))
                {
                    ui.ShowHover(value.Document, value.Position, mouse, description);
                    shown = true;
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceWarning("LSP hover: {0}", e);
            }
            finally
            {
                // Only a still-current lookup disposes the shared source; after an Invalidate the
                // field may already hold a newer lookup's source.
                if (ticket == generation)
                {
                    cancellation?.Dispose();
                    cancellation = null;
                }
            }
        }

        private void Invalidate()
        {
            // Incrementing first makes the ticket of any in-flight lookup stale even if that
            // lookup ignores cancellation.
            generation++;
            context = null;
            cancellation?.Cancel();
            cancellation?.Dispose();
            cancellation = null;
            if (shown)
            {
                shown = false;
                ui.Hide(IntelliSenseHint.ToolTip);
            }
        }

        public void Dispose()
        {
            if (disposed) return;
            // SetActive runs before disposed is set because it returns at once when disposed is
            // true.
            SetActive(false);
            disposed = true;
            events.DocumentOpened -= Opened;
            events.DocumentClosed -= Closed;
            events.DocumentRenamed -= Renamed;
            parent.Deactivate -= Cancel;
        }

        private sealed class Subscription
        {
            public ToolTipRequestEventHandler Request;
            public MouseEventHandler Move, MouseCancel;
            public EventHandler Cancel;
            public KeyEventHandler Key;
            public DocumentEventHandler Changed;
        }
    }
}
