/*
 * Turns Ctrl+click, or a caret command, in .pas editors into an asynchronous go-to request, and
 * underlines the identifier under the mouse while Ctrl alone is held. SetActive hooks handlers
 * into each open editor's text area, and the workbench open, close and rename events keep that set
 * current. A request captures a hover context, records the caret offset and starts RequestAsync
 * with the current generation as its ticket and a fresh cancellation token. The reply is
 * marshalled back to the UI thread and passed to the navigate callback only if the ticket still
 * matches and the caret, focus and document are unchanged. Cancel increments the generation, so
 * any reply that arrives after it is dropped, and it also removes the underline.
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
    // A click navigates only when the Ctrl-derived link is active and the active document is current.
    sealed class Net10Navigation : IDisposable
    {
        readonly IWorkbenchDocumentEvents events;
        readonly Net10LanguageDocuments documents;
        /// <summary>
        /// Checked on click, on hover and again when the reply arrives, so turning it off
        /// mid-request discards the result.
        /// </summary>
        readonly Func<bool> enabled;
        readonly Action<List<Net10NavigationTarget>> navigate;
        /// <summary>
        /// Compared for exact equality with Keys.Control, so Ctrl+Shift or Ctrl+Alt neither
        /// underlines nor navigates.
        /// </summary>
        readonly Func<Keys> modifiers;
        /// <summary>
        /// One entry per hooked document; Attach also uses it to refuse a second subscription to
        /// the same document.
        /// </summary>
        readonly Dictionary<ICodeFileDocument, Subscription> subscriptions
            = new Dictionary<ICodeFileDocument, Subscription>();
        /// <summary>
        /// Belongs to the single outstanding request; Cancel cancels and disposes it before a new
        /// one is created.
        /// </summary>
        CancellationTokenSource cancellation;
        /// <summary>
        /// Context of the outstanding request; the Caret handler uses its Document to decide
        /// whether caret movement should cancel.
        /// </summary>
        Net10HoverContext pending;
        /// <summary>
        /// Caret offset when the request started; the reply is discarded if the caret has moved
        /// since.
        /// </summary>
        int caretOffset;
        /// <summary>
        /// Every Cancel increments this; each request keeps the value it started with as a ticket,
        /// and a mismatch on completion means it was superseded.
        /// </summary>
        long generation;
        bool active;
        bool disposed;
        /// <summary>
        /// At most one underline exists across all documents; these two fields locate it for
        /// ClearMark.
        /// </summary>
        ICodeFileDocument markedDocument;
        TextMarker marker;

        /// <summary>
        /// Holds the exact delegate instances that were added, because removing newly created
        /// lambdas in Detach would not unsubscribe anything.
        /// </summary>
        sealed class Subscription
        {
            internal MouseEventHandler Click, Move;
            internal EventHandler Cancel, Caret;
            internal KeyEventHandler Key, KeyUp;
            internal DocumentEventHandler Changed;
            internal EventHandler Leave;
        }

        internal Net10Navigation(
            IWorkbenchDocumentEvents events,
            Net10LanguageDocuments documents,
            Func<bool> enabled,
            Action<List<Net10NavigationTarget>> navigate,
            Func<Keys> modifiers = null)
        {
            this.events = events;
            this.documents = documents;
            this.enabled = enabled;
            this.navigate = navigate;
            this.modifiers = modifiers ?? (() => Control.ModifierKeys);
            events.DocumentOpened += Opened;
            events.DocumentClosed += Closed;
            events.DocumentRenamed += Renamed;
        }

        /// <summary>
        /// Does nothing when the state is unchanged or after Dispose; turning off cancels the
        /// pending request and unhooks every document.
        /// </summary>
        internal void SetActive(bool value)
        {
            if (disposed || active == value) return;
            active = value;
            if (active)
                foreach (ICodeFileDocument document in events.GetOpenDocuments())
                    Attach(document);
            else
            {
                Cancel();
                // Iterates a copy of the keys because Detach removes entries from the dictionary
                // inside the loop.
                foreach (ICodeFileDocument document in new List<ICodeFileDocument>(subscriptions.Keys))
                    Detach(document);
            }
        }

        void Attach(ICodeFileDocument document)
        {
            // Skipped when inactive, opened from metadata, without an editor, already hooked, or
            // not a .pas file; the extension test ignores case, so ".PAS" passes.
            if (!active || document.FromMetadata || document.TextEditor == null ||
                subscriptions.ContainsKey(document) ||
                !string.Equals(Path.GetExtension(document.FileName), ".pas", StringComparison.OrdinalIgnoreCase)) return;
            ICSharpCode.TextEditor.TextArea area = document.TextEditor.ActiveTextAreaControl.TextArea;
            var value = new Subscription
            {
                Click = (sender, e) => Click(document, e),
                Move = (sender, e) => Mark(document, e),
                Cancel = (sender, e) => Cancel(),
                Leave = (sender, e) => ClearMark(),
                Key = (sender, e) => {
                    // Escape cancels the request; any key other than Ctrl removes the underline,
                    // while Ctrl itself keeps it.
                    if (e.KeyCode == Keys.Escape) Cancel();
                    else if (e.KeyCode != Keys.ControlKey) ClearMark();
                },
                KeyUp = (sender, e) => ClearMark(),
                Caret = (sender, e) => {
                    // Only the document with a pending request reacts, and only when the caret has
                    // left the recorded offset.
                    if (ReferenceEquals(pending?.Document, document) && area.Caret.Offset != caretOffset) Cancel();
                },
                Changed = (sender, e) => Cancel()
            };
            subscriptions.Add(document, value);
            area.MouseClick += value.Click;
            area.MouseMove += value.Move;
            area.MouseLeave += value.Leave;
            area.LostFocus += value.Cancel;
            area.KeyDown += value.Key;
            area.KeyUp += value.KeyUp;
            area.Caret.PositionChanged += value.Caret;
            document.TextEditor.Document.DocumentChanged += value.Changed;
        }

        void Detach(ICodeFileDocument document)
        {
            Subscription value;
            if (!subscriptions.TryGetValue(document, out value)) return;
            var area = document.TextEditor.ActiveTextAreaControl.TextArea;
            area.MouseClick -= value.Click;
            area.MouseMove -= value.Move;
            area.MouseLeave -= value.Leave;
            area.LostFocus -= value.Cancel;
            area.KeyDown -= value.Key;
            area.KeyUp -= value.KeyUp;
            area.Caret.PositionChanged -= value.Caret;
            document.TextEditor.Document.DocumentChanged -= value.Changed;
            subscriptions.Remove(document);
        }

        void Opened(object sender, WorkbenchDocumentEventArgs e) { Cancel(); Attach(e.Document); }
        void Closed(object sender, WorkbenchDocumentEventArgs e) { Cancel(); Detach(e.Document); }
        /// <summary>
        /// Unhooking and rehooking re-runs the .pas check against the new name, so a rename away
        /// from .pas leaves the editor unhooked.
        /// </summary>
        void Renamed(object sender, WorkbenchDocumentEventArgs e) { Cancel(); Detach(e.Document); Attach(e.Document); }

        /// <summary>
        /// Returns null when the pointer lies outside the text drawing area; coordinates are made
        /// relative to that area before being converted to a line and column.
        /// </summary>
        static Net10HoverContext AtMouse(ICodeFileDocument document, MouseEventArgs e)
        {
            ICSharpCode.TextEditor.TextArea area = document.TextEditor.ActiveTextAreaControl.TextArea;
            if (!area.TextView.DrawingPosition.Contains(e.Location)) return null;
            TextLocation position = area.TextView.GetLogicalPosition(e.X - area.TextView.DrawingPosition.X,
                e.Y - area.TextView.DrawingPosition.Y);
            return Net10HoverContext.Capture(document, position);
        }

        void Click(ICodeFileDocument document, MouseEventArgs e)
        {
            // Cancels first, so every click, even an ignored one, abandons the previous request
            // and the underline.
            Cancel();
            if (!active || !enabled() || e.Button != MouseButtons.Left || modifiers() != Keys.Control) return;
            ICSharpCode.TextEditor.TextArea area = document.TextEditor.ActiveTextAreaControl.TextArea;
            // A click that ends with a selection does not navigate.
            if (area.SelectionManager.HasSomethingSelected) return;
            pending = AtMouse(document, e);
            if (pending == null) return;
            caretOffset = area.Caret.Offset;
            cancellation = new CancellationTokenSource();
            // Mouse navigation always asks for the implementation and requires the text area to
            // keep focus until the reply arrives.
            RequestAsync(pending, generation, cancellation.Token, true, true);
        }

        /// <summary>
        /// Keyboard entry point; implementation chooses NavigationAsync over DefinitionAsync, and
        /// focus is not required on completion.
        /// </summary>
        internal void NavigateAtCaret(ICodeFileDocument document, bool implementation)
        {
            Cancel();
            if (!active || !enabled() || document == null || document.TextEditor == null || document.FromMetadata) return;
            ICSharpCode.TextEditor.TextArea area = document.TextEditor.ActiveTextAreaControl.TextArea;
            pending = Net10HoverContext.Capture(document, area.Caret.Position);
            // When nothing is found at the caret, the column to its left is tried, e.g. caret at
            // column 5 just after "Print" retries column 4 inside the word.
            if (pending == null && area.Caret.Column > 0)
                pending = Net10HoverContext.Capture(document, new TextLocation(area.Caret.Column - 1, area.Caret.Line));
            if (pending == null) return;
            caretOffset = area.Caret.Offset;
            cancellation = new CancellationTokenSource();
            RequestAsync(pending, generation, cancellation.Token, implementation, false);
        }

        /// <summary>
        /// ticket is the generation when the request began; Position.Y is passed as the line and
        /// Position.X as the column.
        /// </summary>
        async System.Threading.Tasks.Task RequestAsync(Net10HoverContext context, long ticket,
            CancellationToken token, bool implementation = true, bool requireFocus = true)
        {
            ICSharpCode.TextEditor.TextArea area = context.Document.TextEditor.ActiveTextAreaControl.TextArea;
            List<Net10NavigationTarget> targets = new List<Net10NavigationTarget>();
            try
            {
                // ConfigureAwait(false) lets the continuation run off the UI thread, which is why
                // the result is delivered through BeginInvoke.
                object response = await (implementation
                    ? documents.NavigationAsync(context.Document, context.Position.Y, context.Position.X, token)
                    : documents.DefinitionAsync(context.Document, context.Position.Y, context.Position.X, token))
                    .ConfigureAwait(false);
                // On cancellation or any other error targets stays empty, so nothing navigates,
                // but the finally block still runs to clear the state.
                targets = Net10NavigationTarget.Read(response);
            }
            catch (OperationCanceledException) { }
            catch (Exception error) { System.Diagnostics.Trace.TraceWarning("LSP navigation: {0}", error); }
            finally
            {
                try
                {
                    // BeginInvoke needs a live window handle; an area disposed after this check
                    // throws InvalidOperationException, which is caught below.
                    if (!area.IsDisposed && area.IsHandleCreated)
                        area.BeginInvoke(new Action(() => {
                    // A newer Cancel has already reset the state, which may now belong to a newer
                    // request, so this reply leaves it untouched.
                    if (ticket != generation) return;
                    try
                    {
                        // The reply is used only if nothing changed while it was in flight: not
                        // cancelled, still enabled and active, context still current, focus kept
                        // when required, caret at the recorded offset, and at least one target.
                        if (!token.IsCancellationRequested && active && enabled() && context.IsCurrent &&
                            (!requireFocus || area.Focused) && area.Caret.Offset == caretOffset && targets.Count > 0)
                            navigate(targets);
                    }
                    finally { if (ticket == generation) Cancel(); }
                }));
                }
                catch (InvalidOperationException) { } // target disposed while the server call was in flight
            }
        }

        /// <summary>
        /// Extends outward from the character under the mouse while Identifier holds, e.g. in "x :=
        /// foo_bar;" with the mouse on 'b' the span grows back to 'f' and forward past 'r'.
        /// </summary>
        void Mark(ICodeFileDocument document, MouseEventArgs e)
        {
            if (!active || !enabled() || modifiers() != Keys.Control) { ClearMark(); return; }
            Net10HoverContext context = AtMouse(document, e);
            ICSharpCode.TextEditor.TextArea area = document.TextEditor.ActiveTextAreaControl.TextArea;
            if (context == null || area.SelectionManager.HasSomethingSelected) { ClearMark(); return; }
            // A document offset used to index context.Text, so that text is read with document
            // offsets.
            int start = document.TextEditor.Document.PositionToOffset(context.Position);
            string text = context.Text; int end = start;
            while (start > 0 && Identifier(text[start - 1])) start--;
            while (end < text.Length && Identifier(text[end])) end++;
            // An empty span means the pointer is not on an identifier character.
            if (start == end) { ClearMark(); return; }
            // Same span in the same document: returning early avoids removing and re-adding the
            // marker on every mouse move.
            if (ReferenceEquals(markedDocument, document) && marker != null &&
                marker.Offset == start && marker.Length == end - start) return;
            ClearMark();
            marker = new TextMarker(start, end - start, TextMarkerType.Underlined, Color.Blue);
            markedDocument = document;
            area.Document.MarkerStrategy.AddMarker(marker);
            area.TextView.Cursor = Cursors.Hand;
            area.Invalidate();
        }

        /// <summary>
        /// '&amp;' counts as an identifier character, so a leading '&amp;' is included in the
        /// underline.
        /// </summary>
        static bool Identifier(char ch) { return char.IsLetterOrDigit(ch) || ch == '_' || ch == '&'; }

        void ClearMark()
        {
            // Skips editor calls when the editor is already disposed, but always clears the
            // fields.
            if (markedDocument != null && !markedDocument.TextEditor.IsDisposed)
            {
                ICSharpCode.TextEditor.TextArea area = markedDocument.TextEditor.ActiveTextAreaControl.TextArea;
                area.Document.MarkerStrategy.RemoveMarker(marker);
                area.TextView.Cursor = Cursors.IBeam;
                area.Invalidate();
            }
            markedDocument = null; marker = null;
        }

        void Cancel()
        {
            generation++; pending = null;
            // Cancels before disposing so an awaiting call observes cancellation; setting the
            // field to null makes a second Cancel harmless.
            cancellation?.Cancel(); cancellation?.Dispose(); cancellation = null;
            ClearMark();
        }

        /// <summary>
        /// Calls SetActive(false) before setting disposed, since SetActive returns at once once
        /// disposed is true.
        /// </summary>
        public void Dispose()
        {
            if (disposed) return;
            SetActive(false); disposed = true;
            events.DocumentOpened -= Opened; events.DocumentClosed -= Closed; events.DocumentRenamed -= Renamed;
        }
    }
}
