/*
 * Turns events and replies from a .NET 10 compiler service into editor output.
 * Net10CompilerDisplay maps each compiler event's state to localized message-window lines and
 * status-bar text, and keeps track across calls of whether a compile is running. Net10Completion
 * hooks the key, caret, focus and text-change events of open .pas editors. It starts a completion
 * request after '.', after a space that follows "new", or on Ctrl+Space inside a package
 * directive. It shows a reply only if the editor still matches the Net10CompletionContext snapshot
 * and no newer request has replaced it. Net10CompletionProvider filters the reply dictionaries
 * into completion items, and the remaining classes are plain data holders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using VisualPascalABC;

namespace VisualPascalABCPlugins
{
    /// <summary>
    /// Keeps state across calls: compiling is set by CompilationStarting and cleared by Reloading
    /// or by the Ready that ends a compile, so the result text is produced only for a compile this
    /// instance saw begin.
    /// </summary>
    internal sealed class Net10CompilerDisplay
    {
        /// <summary>
        /// Maps a resource key to its localized format string; keys ending in {0} receive a file
        /// name or a count through string.Format.
        /// </summary>
        private readonly Func<string, string> resource;
        /// <summary>
        /// True from CompilationStarting until the next Ready or Reloading.
        /// </summary>
        private bool compiling;

        /// <summary>
        /// Becomes true only when a Ready closes a compile; CompilationStarting and Reloading reset
        /// it.
        /// </summary>
        public bool HasResult { get; private set; }
        /// <summary>
        /// Reset at compile start or reload, then OR-ed for each file read or compiled, so one
        /// match keeps it true for the rest of the compile.
        /// </summary>
        public bool UsesPT4 { get; private set; }

        public Net10CompilerDisplay(Func<string, string> resource)
        {
            this.resource = resource;
        }

        /// <summary>
        /// message receives message-window lines and status receives status-bar text; one event can
        /// produce both, e.g. BeginCompileFile yields a message line and a status line.
        /// </summary>
        public void Handle(Net10CompilerEvent value, Action<string> message,
            Action<string> status)
        {
            // This tracking runs before any early return, so it sees every event whatever its
            // event kind.
            if (value.state == "CompilationStarting" || value.state == "Reloading")
                UsesPT4 = false;
            else if (value.state == "ReadPCUFile" || value.state == "BeginCompileFile")
                UsesPT4 |= string.Equals(Path.GetFileNameWithoutExtension(value.fileName),
                    "PT4", StringComparison.OrdinalIgnoreCase);

            // Compiler output messages pass through with a prefix and skip all state handling
            // below.
            if (value.@event == "compilerMessage")
            {
                message("[.NET 10] " + value.message);
                return;
            }

            // Restore progress events produce no output at all.
            if (value.state == "NuGetRestoreProgress" ||
                value.state == "NuGetRestoreStarting")
                return;

            if (value.state == "NuGetPackagesInstalled")
            {
                message("[.NET 10] " + string.Format(
                    resource("STATE_NUGETPACKAGESINSTALLED{0}"), value.fileName));
                return;
            }

            if (value.state == "NuGetPackageInstalled")
            {
                message("[.NET 10] " + string.Format(
                    resource("STATE_NUGETPACKAGEINSTALLED{0}"), value.fileName));
                return;
            }

            // key stays null for states not listed below, so those print no message line.
            string key = null;
            switch (value.state)
            {
                case "CompilationStarting":
                    compiling = true;
                    HasResult = false;
                    key = "STATE_START_COMPILING_ASSEMBLY{0}";
                    break;
                case "BeginCompileFile":
                    key = "STATE_BEGINCOMPILEFILE{0}";
                    break;
                case "CompileInterface":
                    key = "STATE_COMPILEINTERFACE{0}";
                    break;
                case "CompileImplementation":
                    key = "STATE_COMPILEIMPLEMENTATION{0}";
                    break;
                case "EndCompileFile":
                    key = "STATE_ENDCOMPILEFILE{0}";
                    break;
                case "CodeGeneration":
                    key = "STATE_CODEGENERATION{0}";
                    break;
                case "ReadDLL":
                    key = "STATE_READDLL{0}";
                    break;
                case "SavePCUFile":
                    key = "STATE_SAVEPCUFILE{0}";
                    break;
                case "ReadPCUFile":
                    key = "STATE_READPCUFILE{0}";
                    break;
                case "PCUReadingError":
                    key = "STATE_PCUREADINGERROR{0}";
                    break;
                case "PCUWritingError":
                    key = "STATE_PCUWRITINGERROR{0}";
                    break;
                case "SemanticTreeConversion":
                    key = "STATE_SEMANTICTREECONVERSION{0}";
                    break;
                case "SemanticTreeConverterConnected":
                    key = "STATE_SEMANTICTREECONVERTERCONNECTED{0}";
                    break;
                case "SyntaxTreeConversion":
                    key = "STATE_SYNTAXTREECONVERSION{0}";
                    break;
                case "SyntaxTreeConverterConnected":
                    key = "STATE_SYNTAXTREECONVERTERCONNECTED{0}";
                    break;
                case "Reloading":
                    compiling = false;
                    HasResult = false;
                    key = "STATE_RELOADING";
                    break;
                case "Ready":
                    key = "STATE_READY";
                    break;
                // Writes a summary first and then falls through to the finished-state line; e.g.
                // errorCount 0 and elapsedMilliseconds 350 formats CM_OK_{0}MS with 350, while
                // errorCount 3 formats the error-count text with 3.
                case "CompilationFinished":
                    message(value.errorCount == 0
                        ? string.Format(resource("CM_OK_{0}MS"), value.elapsedMilliseconds)
                        : string.Format(resource("CM_{0}_ERROS"), value.errorCount));
                    key = "STATE_COMPILATIONFINISHED{0}";
                    break;
            }
            // Only the name part of the path is shown; a null or empty name becomes "", and keys
            // without {0}, such as STATE_READY, simply ignore the extra argument.
            string fileName = string.IsNullOrEmpty(value.fileName)
                ? "" : Path.GetFileName(value.fileName);
            if (key != null)
                message("[.NET 10]" + string.Format(resource(key), fileName));

            // Only these states change the status bar; every other state leaves it as it was.
            switch (value.state)
            {
                case "BeginCompileFile":
                    status(".NET 10: " + string.Format(resource("STATETEXT_BEGINCOMPILEFILE{0}"), fileName));
                    break;
                case "CodeGeneration":
                    status(".NET 10: " + string.Format(resource("STATETEXT_CODEGENERATION{0}"), fileName));
                    break;
                case "Reloading":
                    status(".NET 10: " + resource("STATETEXT_RELOADING"));
                    break;
                case "Ready":
                    // A Ready outside a compile, e.g. after Reloading, changes nothing. Inside a
                    // compile, errors take priority over warnings: errorCount 0, warningCount 2
                    // and linesCompiled 120 give the success text with 120 lines and 2 warnings.
                    if (!compiling)
                        break;
                    var result = value.errorCount > 0
                        ? string.Format(resource("STATETEXT_{0}_ERROS"), value.errorCount)
                        : value.warningCount > 0
                        ? string.Format(resource("STATETEXT_COMPILATION_SUCCESS_{0}LINES_{1}WARNINGS"),
                            value.linesCompiled, value.warningCount)
                        : string.Format(resource("STATETEXT_COMPILATION_SUCCESS_{0}LINES"), value.linesCompiled);
                    status(".NET 10: " + result);
                    // compiling is known to be true here, so this marks a result and closes the
                    // compile.
                    HasResult = compiling;
                    compiling = false;
                    break;
            }
        }
    }


    /// <summary>
    /// Snapshot of the document, its file name, full text and caret offset at request time; later
    /// checks compare the live editor against it to decide whether a late reply still applies.
    /// </summary>
    internal sealed class Net10CompletionContext
    {
        internal readonly ICodeFileDocument Document;
        internal readonly string FileName;
        internal readonly string Text;
        internal readonly int Offset;

        internal Net10CompletionContext(ICodeFileDocument document)
        {
            Document = document;
            FileName = document.FileName;
            Text = document.TextEditor.Document.TextContent;
            Offset = document.TextEditor.ActiveTextAreaControl.Caret.Offset;
        }

        /// <summary>
        /// Succeeds only when text equals the snapshot with characters inserted exactly at the
        /// snapshot offset and nothing else changed, and those characters are letters, digits or
        /// underscores. Example: snapshot "a.b" with Offset 2 and text "a.Wrb" give added 2, "a."
        /// matches the start, "b" matches the end, and prefix "Wr". An unchanged text succeeds with
        /// an empty prefix.
        /// </summary>
        internal bool TryPrefix(string text, out string prefix)
        {
            prefix = null;
            var added = text.Length - Text.Length;
            // Deletions (negative added) fail at once; the bounds tests come before the Substring
            // calls so those calls stay within range.
            if (added < 0 || Offset > text.Length || Offset + added > text.Length ||
                !text.StartsWith(Text.Substring(0, Offset), StringComparison.Ordinal) ||
                !text.EndsWith(Text.Substring(Offset), StringComparison.Ordinal))
                return false;
            prefix = text.Substring(Offset, added);
            foreach (var ch in prefix)
                if (!char.IsLetterOrDigit(ch) && ch != '_') return false;
            return true;
        }

        /// <summary>
        /// Also requires the same file name and the caret sitting right after the typed prefix;
        /// with Offset 2 and prefix "Wr" the caret must be at 4.
        /// </summary>
        internal bool IsCurrent(out string prefix)
        {
            prefix = null;
            return string.Equals(FileName, Document.FileName, StringComparison.Ordinal) &&
                TryPrefix(Document.TextEditor.Document.TextContent, out prefix) &&
                Document.TextEditor.ActiveTextAreaControl.Caret.Offset ==
                    Offset + prefix.Length;
        }
    }

    /// <summary>
    /// Owns the per-editor subscriptions and at most one outstanding request. Invalidate bumps
    /// generation; each queued callback and each reply carries the generation it started with as a
    /// ticket and does nothing if that has changed, so a key, caret move, focus loss or edit that
    /// breaks the snapshot discards late results.
    /// </summary>
    internal sealed class Net10Completion : IDisposable
    {
        /// <summary>
        /// Holds the exact delegate instances added in Attach so that Detach can remove the same
        /// ones.
        /// </summary>
        private sealed class Subscription
        {
            public ICSharpCode.TextEditor.TextAreaKeyEventHandler Key;
            public DialogKeyProcessor Dialog;
            public EventHandler Caret;
            public EventHandler LostFocus;
            public ICSharpCode.TextEditor.Document.DocumentEventHandler Changed;
        }

        private readonly Form parent;
        private readonly IWorkbenchDocumentEvents events;
        private readonly Net10LanguageDocuments documents;
        private readonly Func<bool> enabled;
        /// <summary>
        /// Stored once so SetActive can compare the static hooks by reference and clear them only
        /// if they still belong to this instance.
        /// </summary>
        private readonly Func<TextArea, bool> packageDirectiveAtCaret;
        private readonly Func<TextArea, bool> packageCompletion;
        private readonly IExternalIntelliSenseSession ui;
        private readonly Dictionary<ICodeFileDocument, Subscription>
            subscriptions = new Dictionary<ICodeFileDocument, Subscription>();
        /// <summary>
        /// Snapshot of the request in flight or waiting to be shown; null when there is none.
        /// </summary>
        private Net10CompletionContext pending;
        /// <summary>
        /// Cancels the request in flight; it is disposed and cleared by Invalidate or once a
        /// current reply has been handled.
        /// </summary>
        private CancellationTokenSource cancellation;
        /// <summary>
        /// Document whose request is queued through BeginInvoke but not yet sent.
        /// </summary>
        private ICodeFileDocument scheduled;
        private long generation;
        private bool active;
        private bool disposed;

        /// <summary>
        /// Raised on the UI thread just before a non-empty completion list is shown.
        /// </summary>
        internal event Action Opening;

        public Net10Completion(Form parent, IWorkbenchDocumentEvents events,
            Net10LanguageDocuments documents, Func<bool> enabled,
            IExternalIntelliSenseSession ui)
        {
            // The workbench events are subscribed even while inactive; Attach ignores documents
            // until SetActive(true).
            this.ui = ui ?? throw new ArgumentNullException("ui");
            this.parent = parent;
            this.events = events;
            this.documents = documents;
            this.enabled = enabled;
            packageDirectiveAtCaret = IsPackageDirectiveAtCaret;
            packageCompletion = RequestPackageCompletion;
            events.DocumentOpened += Opened;
            events.DocumentClosed += Closed;
            events.DocumentRenamed += Renamed;
        }

        /// <summary>
        /// Activating installs the static package hooks and attaches every open document.
        /// Deactivating clears the hooks only if they still point to this instance's delegates,
        /// drops any request, hides the window and detaches all documents. A repeated call with the
        /// same value does nothing.
        /// </summary>
        public void SetActive(bool value)
        {
            if (disposed || active == value)
                return;
            active = value;
            if (active)
            {
                CodeCompletionAllNamesAction.PackageDirectiveAtCaret = packageDirectiveAtCaret;
                CodeCompletionAllNamesAction.PackageCompletion = packageCompletion;
                foreach (var document in events.GetOpenDocuments())
                    Attach(document);
            }
            else
            {
                if (CodeCompletionAllNamesAction.PackageDirectiveAtCaret == packageDirectiveAtCaret)
                    CodeCompletionAllNamesAction.PackageDirectiveAtCaret = null;
                if (CodeCompletionAllNamesAction.PackageCompletion == packageCompletion)
                    CodeCompletionAllNamesAction.PackageCompletion = null;
                Invalidate();
                CloseWindow();
                // Iterates over a copy because Detach removes entries from the dictionary.
                foreach (var document in new List<ICodeFileDocument>(subscriptions.Keys))
                    Detach(document);
            }
        }

        /// <summary>
        /// Only attached while active, and only for .pas files that have an editor, were not opened
        /// from metadata and are not already attached, so a second attach is a no-op.
        /// </summary>
        private void Attach(ICodeFileDocument document)
        {
            if (!active || document.FromMetadata || document.TextEditor == null ||
                subscriptions.ContainsKey(document) ||
                !string.Equals(Path.GetExtension(document.FileName), ".pas",
                    StringComparison.OrdinalIgnoreCase))
                return;

            var area = document.TextEditor.ActiveTextAreaControl.TextArea;
            var handlers = new Subscription
            {
                Key = ch => Key(document, ch),
                Dialog = key =>
                {
                    // Ctrl+Space is consumed only when a package request was actually started;
                    // otherwise Escape, or any dialog key while a request is queued, cancels it,
                    // and returning false leaves the key to the editor.
                    if (key == (Keys.Space | Keys.Control) &&
                        RequestPackageCompletion(document))
                        return true;
                    if (key == Keys.Escape || scheduled != null)
                        Invalidate();
                    return false;
                },
                Caret = (sender, e) =>
                {
                    string text;
                    // A caret move in this document that breaks the snapshot cancels the pending
                    // request; moves in other documents are ignored here.
                    if (pending?.Document == document && !pending.IsCurrent(out text))
                        Invalidate();
                },
                LostFocus = (sender, e) =>
                {
                    if (pending?.Document == document || scheduled == document)
                        Invalidate();
                },
                Changed = (sender, e) =>
                {
                    // An edit in another document, or an edit here that is not a pure identifier
                    // insertion at the snapshot offset, drops the pending request.
                    if (pending != null && (pending.Document != document ||
                        !pending.TryPrefix(document.TextEditor.Document.TextContent, out _)))
                        Invalidate();
                }
            };
            subscriptions.Add(document, handlers);
            area.KeyEventHandler += handlers.Key;
            area.DoProcessDialogKey += handlers.Dialog;
            area.Caret.PositionChanged += handlers.Caret;
            area.LostFocus += handlers.LostFocus;
            document.TextEditor.Document.DocumentChanged += handlers.Changed;
        }

        /// <summary>
        /// Removes the same delegate instances stored by Attach; documents that were never attached
        /// are ignored.
        /// </summary>
        private void Detach(ICodeFileDocument document)
        {
            Subscription handlers;
            if (!subscriptions.TryGetValue(document, out handlers))
                return;
            var area = document.TextEditor.ActiveTextAreaControl.TextArea;
            area.KeyEventHandler -= handlers.Key;
            area.DoProcessDialogKey -= handlers.Dialog;
            area.Caret.PositionChanged -= handlers.Caret;
            area.LostFocus -= handlers.LostFocus;
            document.TextEditor.Document.DocumentChanged -= handlers.Changed;
            subscriptions.Remove(document);
        }

        /// <summary>
        /// Attach itself rejects unsuitable documents; any request is dropped because the active
        /// editor may have changed.
        /// </summary>
        private void Opened(object sender, WorkbenchDocumentEventArgs e)
        {
            Attach(e.Document);
            Invalidate();
        }

        private void Closed(object sender, WorkbenchDocumentEventArgs e)
        {
            Invalidate();
            CloseWindow();
            Detach(e.Document);
        }

        private void Renamed(object sender, WorkbenchDocumentEventArgs e)
        {
            // Detaching and re-attaching reruns the extension check against the new name, so
            // renaming away from .pas leaves the document detached.
            Invalidate();
            CloseWindow();
            Detach(e.Document);
            Attach(e.Document);
        }

        /// <summary>
        /// Returns true only when the completion window consumed the key. A '.' or a space after
        /// "new" queues a request through BeginInvoke so it runs after the editor has inserted the
        /// character; text inside a package directive is left to package completion.
        /// </summary>
        private bool Key(ICodeFileDocument document, char ch)
        {
            if (scheduled != null)
                Invalidate();
            if (!active || !enabled())
            {
                Invalidate();
                CloseWindow();
                return false;
            }
            if (ui.ProcessCompletionKey(ch))
                return true;
            if (ch != '.' && ch != ' ')
                return false;

            var area = document.TextEditor.ActiveTextAreaControl.TextArea;
            // The space has not landed yet, so the caret must sit right after "new".
            if (ch == ' ' && !FollowsNew(area.Document, area.Caret.Offset))
                return false;
            var before = area.Document.TextContent;
            if (Net10PackageDirectiveContext.Parse(before, area.Caret.Offset) != null)
                return false;
            Invalidate();
            CloseWindow();
            // Captured after Invalidate, so only a later Invalidate makes this callback a no-op.
            var ticket = generation;
            scheduled = document;
            area.BeginInvoke(new Action(() =>
            {
                if (ticket != generation)
                    return;
                scheduled = null;
                var offset = area.Caret.Offset;
                // Confirms the character was really inserted: the text changed since it was
                // captured and the character left of the caret is the trigger.
                if (!CanShow(document) || offset < 1 ||
                    document.TextEditor.Document.TextContent == before ||
                    document.TextEditor.Document.GetCharAt(offset - 1) != ch)
                    return;

                pending = new Net10CompletionContext(document);
                cancellation = new CancellationTokenSource();
                RequestAsync(pending, ticket, cancellation.Token, ch);
            }));
            return false;
        }

        /// <summary>
        /// True when the three characters before offset spell "new" in any case and are not the
        /// tail of a longer word or preceded by '&amp;' or '.'. Example: "x := new" with offset 8
        /// gives start 5 and a space before it, so true; "renew" fails on 'e' and "&amp;new" on
        /// '&amp;'.
        /// </summary>
        internal static bool FollowsNew(ICSharpCode.TextEditor.Document.IDocument document, int offset)
        {
            var start = offset - 3;
            if (start < 0 || offset > document.TextLength ||
                !string.Equals(document.GetText(start, 3), "new",
                    StringComparison.OrdinalIgnoreCase))
                return false;
            if (start == 0)
                return true;
            var before = document.GetCharAt(start - 1);
            return !char.IsLetterOrDigit(before) && before != '_' &&
                before != '&' && before != '.';
        }

        /// <summary>
        /// The editor must still be attached, alive and focused, with completion enabled and this
        /// instance active.
        /// </summary>
        private bool CanShow(ICodeFileDocument document)
        {
            return !disposed && active && enabled() && subscriptions.ContainsKey(document) &&
                !document.TextEditor.IsDisposed &&
                document.TextEditor.ActiveTextAreaControl.TextArea.Focused;
        }
        /// <summary>
        /// Linear search over the attached editors; null for a text area that is not attached,
        /// which makes both static hooks return false.
        /// </summary>
        private ICodeFileDocument DocumentFor(TextArea area)
        {
            foreach (var document in subscriptions.Keys)
                if (document.TextEditor.ActiveTextAreaControl.TextArea == area)
                    return document;
            return null;
        }

        /// <summary>
        /// Installed as the static hook so the shared completion action can tell whether the caret
        /// is inside a package directive of an attached editor.
        /// </summary>
        private bool IsPackageDirectiveAtCaret(TextArea area)
        {
            if (!active || !enabled())
                return false;
            return DocumentFor(area) != null &&
                Net10PackageDirectiveContext.Parse(area.Document.TextContent, area.Caret.Offset) != null;
        }

        private bool RequestPackageCompletion(TextArea area)
        {
            var document = DocumentFor(area);
            return document != null && RequestPackageCompletion(document);
        }

        /// <summary>
        /// Returns true as soon as a request is started, even if no items come back later, so
        /// Ctrl+Space is consumed.
        /// </summary>
        private bool RequestPackageCompletion(ICodeFileDocument document)
        {
            if (!CanShow(document))
                return false;
            var text = document.TextEditor.Document.TextContent;
            var offset = document.TextEditor.ActiveTextAreaControl.Caret.Offset;
            var context = Net10PackageDirectiveContext.Parse(text, offset);
            if (context == null)
                return false;
            Invalidate();
            CloseWindow();
            pending = new Net10CompletionContext(document);
            cancellation = new CancellationTokenSource();
            RequestPackageAsync(pending, context, generation, cancellation.Token);
            return true;
        }

        /// <summary>
        /// Failures other than cancellation are traced and leave response null. Since the await
        /// does not return to the UI thread, all editor access after it goes through
        /// PostCompletion, and the list is shown only if text and caret are exactly as in the
        /// snapshot; unlike RequestAsync, no typed prefix is accepted.
        /// </summary>
        private async Task RequestPackageAsync(Net10CompletionContext context,
            Net10PackageDirectiveContext directive, long ticket, CancellationToken token)
        {
            var area = context.Document.TextEditor.ActiveTextAreaControl.TextArea;
            object response = null;
            try
            {
                response = await documents.DiscoverPackagesAsync(context.Document,
                    directive.Prefix, directive.PackageId, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("NuGet completion: {0}", ex);
            }

            PostCompletion(area, ticket, () =>
            {
                if (response == null || token.IsCancellationRequested ||
                    !CanShow(context.Document) ||
                    !string.Equals(context.Text, area.Document.TextContent, StringComparison.Ordinal) ||
                    area.Caret.Offset != context.Offset)
                    return;
                var provider = new Net10PackageCompletionProvider(response, ui, directive);
                // Cleared before the empty check so that an empty result also ends the request.
                pending = null;
                if (provider.Items.Length == 0)
                    return;
                var opening = Opening;
                opening?.Invoke();
                ui.ShowCompletion(context.Document, provider, true);
            });
        }

        /// <summary>
        /// The snapshot offset is turned into a line (Y) and column (X) for the service, along with
        /// the trigger character. A reply still applies if the user kept typing identifier
        /// characters, and that typed prefix becomes the provider's preselection.
        /// </summary>
        private async Task RequestAsync(Net10CompletionContext context, long ticket, CancellationToken token, char trigger)
        {
            var area = context.Document.TextEditor.ActiveTextAreaControl.TextArea;
            object response = null;
            try
            {
                var position = area.Document.OffsetToPosition(context.Offset);
                response = await documents.CompleteAsync(context.Document, position.Y, position.X, token, trigger).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("LSP completion: {0}", ex);
            }

            PostCompletion(area, ticket, () =>
            {
                string prefix;
                if (response == null || token.IsCancellationRequested ||
                    !CanShow(context.Document) || !context.IsCurrent(out prefix))
                    return;
                var provider = new Net10CompletionProvider(response, ui, prefix);
                pending = null;
                if (provider.Items.Length == 0)
                    return;
                var opening = Opening;
                opening?.Invoke();
                // The list gets a default selection only when the reply marked an item as
                // preselected.
                ui.ShowCompletion(context.Document, provider, provider.DefaultIndex >= 0);
            });
        }

        /// <summary>
        /// Runs show on the text area's UI thread only while the ticket is still current. If the
        /// handle goes away between the check and BeginInvoke, the InvalidOperationException is
        /// swallowed and the result is dropped. The finally clears the request state only if no
        /// Invalidate ran in the meantime, so a newer request's state is kept.
        /// </summary>
        private void PostCompletion(TextArea area, long ticket, Action show)
        {
            try
            {
                if (area.IsDisposed || !area.IsHandleCreated)
                    return;
                area.BeginInvoke(new Action(() =>
                {
                    if (ticket != generation)
                        return;
                    try
                    {
                        show();
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceWarning("Completion popup: {0}", ex);
                    }
                    finally
                    {
                        if (ticket == generation)
                        {
                            pending = null;
                            cancellation?.Dispose();
                            cancellation = null;
                        }
                    }
                }));
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Every queued callback and reply holding an older ticket becomes a no-op, and the request
        /// in flight is cancelled.
        /// </summary>
        private void Invalidate()
        {
            ++generation;
            pending = null;
            scheduled = null;
            cancellation?.Cancel();
            cancellation?.Dispose();
            cancellation = null;
        }

        private void CloseWindow()
        {
            ui.Hide(IntelliSenseHint.None);
        }

        /// <summary>
        /// SetActive(false) must run before disposed is set, because SetActive returns early once
        /// disposed is true.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
                return;
            SetActive(false);
            disposed = true;
            events.DocumentOpened -= Opened;
            events.DocumentClosed -= Closed;
            events.DocumentRenamed -= Renamed;
        }
    }

    /// <summary>
    /// Reads either a list or a dictionary with an "items" list. It skips non-dictionary entries,
    /// entries without a label, entries with textEdit or additionalTextEdits, and entries whose
    /// insertTextFormat is 2, so only plain insertions are offered. Items keep reply order unless
    /// one is preselected; then the array is sorted and DefaultIndex points to that item.
    /// </summary>
    internal sealed class Net10CompletionProvider : ICompletionDataProvider
    {
        private sealed class Item : DefaultCompletionData
        {
            private readonly string insertion;
            public Item(string label, string insertion, string description, int image)
                : base(label, description, image)
            {
                this.insertion = insertion;
            }

            /// <summary>
            /// Inserts the stored insertion text, which may differ from the displayed label, at the
            /// caret.
            /// </summary>
            public override bool InsertAction(TextArea area, char ch)
            {
                area.InsertString(insertion);
                return false;
            }
        }

        internal readonly ICompletionData[] Items;

        public ImageList ImageList { get; }
        public string PreSelection { get; }
        public int DefaultIndex { get; }

        public Net10CompletionProvider(object response, IExternalIntelliSenseSession ui, string prefix)
        {
            ImageList = ui.CompletionImages;
            PreSelection = string.IsNullOrEmpty(prefix) ? null : prefix;
            var items = response as IEnumerable;
            var message = response as Dictionary<string, object>;
            object list;
            if (message != null && message.TryGetValue("items", out list))
                items = list as IEnumerable;

            var result = new List<ICompletionData>();
            ICompletionData suggested = null;
            // A null or unrecognized reply gives an empty item list.
            foreach (var value in items ?? new object[0])
            {
                var item = value as Dictionary<string, object>;
                if (item == null)
                    continue;
                var label = Text(item, "label");
                if (string.IsNullOrEmpty(label) || item.ContainsKey("textEdit") ||
                    item.ContainsKey("additionalTextEdits"))
                    continue;
                object format;
                if (item.TryGetValue("insertTextFormat", out format) && Convert.ToInt32(format) == 2)
                    continue;
                // insertText falls back to the label; the description joins detail and
                // documentation with a newline, and either part may be missing.
                var insertion = Text(item, "insertText") ?? label;
                var description = Text(item, "detail") ?? "";
                var documentation = Text(item, "documentation");
                if (!string.IsNullOrEmpty(documentation))
                    description += (description.Length > 0 ? "\n" : "") + documentation;
                object rawKind;
                // A missing kind defaults to 1, which Icon maps to the Type image.
                var kind = item.TryGetValue("kind", out rawKind) ? Convert.ToInt32(rawKind) : 1;
                object rawData;
                var extension = false;
                if (item.TryGetValue("data", out rawData))
                {
                    var data = rawData as Dictionary<string, object>;
                    object flag;
                    extension = data != null && data.TryGetValue("isExtensionMethod", out flag) &&
                        flag is bool && (bool)flag;
                }
                // Extension methods of kind 2, 3 or 4 get the Method image instead of the Function
                // image Icon would give.
                var image = extension && (kind == 2 || kind == 3 || kind == 4)
                    ? ui.GetImageIndex(CompletionItemKind.Method) : Icon(ui, kind);
                var entry = new Item(label, insertion, description, image);
                result.Add(entry);
                object isPreselected;
                // Only the first preselected item counts.
                if (suggested == null && item.TryGetValue("preselect", out isPreselected) &&
                    isPreselected is bool && (bool)isPreselected)
                    suggested = entry;
            }

            Items = result.ToArray();
            if (suggested != null)
            {
                // Sorting uses the items' own comparison; the index is looked up after sorting so
                // it matches the suggested item's new place.
                Array.Sort(Items);
                DefaultIndex = Array.IndexOf(Items, suggested);
            }
            else
                DefaultIndex = -1;
        }

        /// <summary>
        /// A value is either a string or a nested dictionary whose "value" holds the text; any
        /// other type gives null.
        /// </summary>
        private static string Text(Dictionary<string, object> item, string key)
        {
            object value;
            if (!item.TryGetValue(key, out value))
                return null;
            var markup = value as Dictionary<string, object>;
            return markup != null ? Text(markup, "value") : value as string;
        }

        /// <summary>
        /// Unlisted kinds, including 1, fall to the Type image.
        /// </summary>
        private static int Icon(IExternalIntelliSenseSession ui, int kind)
        {
            switch (kind)
            {
                case 2: case 3: case 4: return ui.GetImageIndex(CompletionItemKind.Function);
                case 5: return ui.GetImageIndex(CompletionItemKind.Field);
                case 6: return ui.GetImageIndex(CompletionItemKind.Variable);
                case 7: return ui.GetImageIndex(CompletionItemKind.Type);
                case 9: return ui.GetImageIndex(CompletionItemKind.Unit);
                case 10: return ui.GetImageIndex(CompletionItemKind.Property);
                case 20: case 21: return ui.GetImageIndex(CompletionItemKind.Constant);
                case 23: return ui.GetImageIndex(CompletionItemKind.Event);
                case 24: return ui.GetImageIndex(CompletionItemKind.Operator);
                case 25: return ui.GetImageIndex(CompletionItemKind.TemplateField);
                default: return ui.GetImageIndex(CompletionItemKind.Type);
            }
        }

        /// <summary>
        /// Identifier characters keep filtering the list; any other character commits the selected
        /// item.
        /// </summary>
        public CompletionDataProviderKeyResult ProcessKey(char key)
        {
            return char.IsLetterOrDigit(key) || key == '_'
                ? CompletionDataProviderKeyResult.NormalKey
                : CompletionDataProviderKeyResult.InsertionKey;
        }

        /// <summary>
        /// Moves the caret to offset first so that the item's insertion happens there.
        /// </summary>
        public bool InsertAction(ICompletionData data, TextArea area, int offset, char key)
        {
            area.Caret.Position = area.Document.OffsetToPosition(offset);
            return data.InsertAction(area, key);
        }

        /// <summary>
        /// Returns the same prebuilt array whatever the file, area or typed character.
        /// </summary>
        public ICompletionData[] GenerateCompletionData(string filename, TextArea area, char typed)
        {
            return Items;
        }
    }

    /// <summary>
    /// Plain data holder for a compile reply, carrying a list of Net10Diagnostic entries.
    /// </summary>
    public sealed class Net10CompileResponse
    {
        public int id { get; set; }
        public bool success { get; set; }
        public string result { get; set; }
        public string message { get; set; }
        public string outputFile { get; set; }
        public int workerPid { get; set; }
        public List<Net10Diagnostic> diagnostics { get; set; }
    }

    public sealed class Net10Diagnostic
    {
        public string severity { get; set; }
        public string fileName { get; set; }
        public int line { get; set; }
        public int column { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// Net10CompilerDisplay.Handle reads event, state, fileName, message, linesCompiled,
    /// errorCount, warningCount and elapsedMilliseconds; the other properties are not used there.
    /// </summary>
    public sealed class Net10CompilerEvent
    {
        public int id { get; set; }
        public string @event { get; set; }
        public int attempt { get; set; }
        public string state { get; set; }
        public string fileName { get; set; }
        public string message { get; set; }
        public uint linesCompiled { get; set; }
        public int errorCount { get; set; }
        public int warningCount { get; set; }
        public double elapsedMilliseconds { get; set; }
        public string nuGetOperationId { get; set; }
        public string nuGetStage { get; set; }
        public int nuGetInstalledCount { get; set; }
    }

    /// <summary>
    /// Pairs a file name with its source text.
    /// </summary>
    public sealed class Net10SourceFile
    {
        public string fileName { get; set; }
        public string text { get; set; }
    }
}
