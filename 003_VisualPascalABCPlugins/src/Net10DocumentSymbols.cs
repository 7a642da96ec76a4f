/*
 * Keeps the navigation panel's symbol list for the active Pascal document in step with a symbol
 * service while modern mode is on. Open .pas editors are hooked so that any text change marks the
 * state dirty and cancels the pending request. A 450 ms UI timer then starts a fresh fetch on its
 * next tick if symbols are enabled and the panel is visible. Each request carries a generation
 * ticket, and its result is applied on the panel's thread only if the ticket, document and text
 * still match, so late replies are dropped. Parse turns the reply's nested string-keyed
 * dictionaries into panel symbols.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;
using VisualPascalABC;
using ControlControl = System.Windows.Forms.Control;

namespace VisualPascalABCPlugins
{
    internal sealed class Net10DocumentSymbols : IDisposable
    {
        private readonly IWorkbenchDocumentEvents events;
        private readonly IWorkbenchDocumentService documentService;
        private readonly Net10LanguageDocuments documents;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 450 };
        /// <summary>
        /// Remembers the exact editor document that was subscribed, so Detach unhooks that same
        /// instance and no document is subscribed twice.
        /// </summary>
        private readonly Dictionary<ICodeFileDocument, IDocument> attached = new Dictionary<ICodeFileDocument, IDocument>();
        private ICodeFileDocument current;
        private CancellationTokenSource request;
        /// <summary>
        /// Bumped by every Cancel and by each new fetch; a reply is applied only while its ticket
        /// still equals this value.
        /// </summary>
        private long generation;
        private bool modern;
        private bool enabled;
        /// <summary>
        /// Set by edits, document switches and mode changes; cleared only when a fetch actually
        /// starts.
        /// </summary>
        private bool dirty;
        private bool disposed;

        internal Net10DocumentSymbols(
            IWorkbenchDocumentEvents events,
            IWorkbenchDocumentService documentService,
            Net10LanguageDocuments documents)
        {
            this.events = events;
            this.documentService = documentService;
            this.documents = documents;
            events.DocumentOpened += Opened;
            events.DocumentClosed += Closed;
            events.DocumentRenamed += Renamed;
            timer.Tick += Tick;
            // The timer runs from construction, but Tick returns at once until modern mode is
            // switched on.
            timer.Start();
        }

        /// <summary>
        /// Switching mode attaches every open document and updates each panel. Either change
        /// cancels the in-flight request and forces a refetch on the next tick.
        /// </summary>
        internal void SetActive(bool modernMode, bool showSymbols)
        {
            if (disposed) return;
            if (modern != modernMode)
            {
                modern = modernMode;
                foreach (var document in events.GetOpenDocuments())
                {
                    Attach(document);
                    Panel(document)?.SetModernMode(modern);
                }
                Cancel();
                // Clearing current makes the next Tick treat the active document as newly
                // selected.
                current = null;
                dirty = true;
            }
            if (enabled != showSymbols)
            {
                enabled = showSymbols;
                Cancel();
                dirty = true;
            }
        }

        private static QuickClassBrowserPanel Panel(ICodeFileDocument document)
        {
            // Null when there is no document or its editor is not the code-file control, and every
            // caller checks for that.
            return (document?.TextEditor as CodeFileDocumentTextEditorControl)?.NavigationPanel;
        }

        private static bool IsPascal(ICodeFileDocument document)
        {
            // Documents opened from metadata and files without a .pas extension are never tracked.
            return document != null && !document.FromMetadata &&
                string.Equals(System.IO.Path.GetExtension(document.FileName), ".pas", StringComparison.OrdinalIgnoreCase);
        }

        private void Attach(ICodeFileDocument document)
        {
            // Repeated calls from Open, Rename or SetActive are ignored, so Changed is subscribed
            // at most once per document.
            if (!IsPascal(document) || attached.ContainsKey(document)) return;
            var doc = document.TextEditor?.Document;
            if (doc == null) return;
            attached.Add(document, doc);
            doc.DocumentChanged += Changed;
        }

        private void Detach(ICodeFileDocument document)
        {
            IDocument doc;
            if (!attached.TryGetValue(document, out doc)) return;
            doc.DocumentChanged -= Changed;
            attached.Remove(document);
        }

        private void Opened(object sender, WorkbenchDocumentEventArgs e)
        {
            Attach(e.Document);
            Panel(e.Document)?.SetModernMode(modern);
            dirty = true;
        }

        private void Closed(object sender, WorkbenchDocumentEventArgs e)
        {
            Detach(e.Document);
            if (ReferenceEquals(current, e.Document))
            {
                Cancel();
                current = null;
            }
        }

        private void Renamed(object sender, WorkbenchDocumentEventArgs e)
        {
            // A rename can give a file the .pas extension, so attaching is retried; a document
            // that was already attached stays attached.
            Attach(e.Document);
            Cancel();
            if (ReferenceEquals(current, e.Document)) current = null;
            dirty = true;
        }

        private void Changed(object sender, DocumentEventArgs e)
        {
            dirty = true;
            // Cancelling at once keeps a reply computed for the old text from being shown.
            Cancel();
        }

        private void Tick(object sender, EventArgs e)
        {
            // Nothing happens outside modern mode, or when the active document is not a tracked
            // Pascal file.
            if (disposed || !modern) return;
            var document = documentService.CurrentCodeFileDocument;
            if (!IsPascal(document) || !attached.ContainsKey(document)) return;
            if (!ReferenceEquals(current, document))
            {
                Cancel();
                current = document;
                dirty = true;
            }
            // While the panel is hidden or symbols are disabled, dirty stays set, so a fetch
            // starts on the first tick after the panel becomes visible.
            if (!enabled || !dirty || Panel(document)?.Visible != true) return;
            dirty = false;
            // Cancel bumps the generation and the ticket takes the next value: with generation 4,
            // Cancel makes it 5 and the ticket becomes 6.
            Cancel();
            var source = new CancellationTokenSource();
            request = source;
            long ticket = ++generation;
            // The text snapshot is compared again before the symbols are applied, to detect edits
            // made while the request ran.
            string text = document.TextEditor.Document.TextContent;
            // Not awaited; FetchAsync catches its own exceptions, so a failure never reaches the
            // timer.
            FetchAsync(document, text, ticket, source.Token);
        }

        private async Task FetchAsync(ICodeFileDocument document, string text, long ticket, CancellationToken token)
        {
            try
            {
                // ConfigureAwait(false) lets the rest run off the UI thread, which is why the
                // panel update goes through BeginInvoke.
                object response = await documents.SymbolsAsync(document, token).ConfigureAwait(false);
                var symbols = Parse(response);
                var panel = Panel(document);
                if (panel == null || panel.IsDisposed || !panel.IsHandleCreated) return;
                panel.BeginInvoke(new Action(() =>
                {
                    // The state can change while the request is in flight, so every condition is
                    // checked again on the UI thread before the panel is touched.
                    if (disposed || !enabled || !modern || ticket != generation || token.IsCancellationRequested ||
                        !ReferenceEquals(current, document) || document.TextEditor.Document.TextContent != text) return;
                    panel.SetModernSymbols(symbols);
                }));
            }
            catch (OperationCanceledException) { }
            catch (Exception ex) { Trace.TraceWarning("LSP document symbols: {0}", ex); }
        }

        /// <summary>
        /// A reply that is not enumerable gives an empty list. Items that are not string-keyed
        /// dictionaries, or that fail TryParse, are skipped without error.
        /// </summary>
        internal static List<QuickClassBrowserPanel.ModernBrowserSymbol> Parse(object response)
        {
            var result = new List<QuickClassBrowserPanel.ModernBrowserSymbol>();
            var array = response as IEnumerable;
            if (array == null) return result;
            foreach (var item in array)
            {
                var data = item as System.Collections.Generic.IDictionary<string, object>;
                QuickClassBrowserPanel.ModernBrowserSymbol symbol;
                if (data != null && TryParse(data, out symbol)) result.Add(symbol);
            }
            return result;
        }

        private static bool TryParse(System.Collections.Generic.IDictionary<string, object> data, out QuickClassBrowserPanel.ModernBrowserSymbol symbol)
        {
            symbol = null;
            object nameValue;
            object kindValue;
            object rangeValue;
            // The name must be a string, the kind a boxed int (a long or double fails), and the
            // range must hold valid start and end points. Otherwise the symbol and all its
            // children are dropped.
            if (!data.TryGetValue("name", out nameValue) ||
                !(nameValue is string name) ||
                !data.TryGetValue("kind", out kindValue) ||
                !(kindValue is int kind) ||
                !data.TryGetValue("range", out rangeValue) ||
                !(rangeValue is System.Collections.Generic.IDictionary<string, object> range) ||
                !TryPoint(range, "start", out int line, out int character) ||
                !TryPoint(range, "end", out int endLine, out int endCharacter))
                return false;

            string clsKind;
            // Kinds 6 and 12 both show as Method, and any kind not listed falls back to Variable.
            switch (kind)
            {
                case 3: clsKind = "Section"; break;
                case 5: clsKind = "Class"; break;
                case 6:
                case 12: clsKind = "Method"; break;
                case 7: clsKind = "Property"; break;
                case 8: clsKind = "Field"; break;
                case 10: clsKind = "Enum"; break;
                case 11: clsKind = "Interface"; break;
                case 14: clsKind = "Constant"; break;
                case 23: clsKind = "Struct"; break;
                case 24: clsKind = "Event"; break;
                default: clsKind = "Variable"; break;
            }
            object detailValue;
            object childrenValue;
            // Detail is null when it is missing or not a string. Children are parsed recursively
            // and default to an empty list, so Children is never null.
            symbol = new QuickClassBrowserPanel.ModernBrowserSymbol
            {
                Name = name,
                Detail = data.TryGetValue("detail", out detailValue) ? detailValue as string : null,
                Kind = clsKind,
                StartLine = line,
                StartCharacter = character,
                EndLine = endLine,
                EndCharacter = endCharacter,
                Children = data.TryGetValue("children", out childrenValue) ? Parse(childrenValue)
                    : new List<QuickClassBrowserPanel.ModernBrowserSymbol>()
            };
            return true;
        }

        private static bool TryPoint(System.Collections.Generic.IDictionary<string, object> range, string key, out int line, out int character)
        {
            line = character = 0;
            object pointValue;
            // Any missing or negative coordinate rejects the point, which rejects the whole
            // symbol.
            if (!range.TryGetValue(key, out pointValue) || !(pointValue is System.Collections.Generic.IDictionary<string, object> point))
                return false;
            object lineValue;
            object characterValue;
            if (!point.TryGetValue("line", out lineValue) ||
                !(lineValue is int resultLine) ||
                resultLine < 0 ||
                !point.TryGetValue("character", out characterValue) ||
                !(characterValue is int resultCharacter) ||
                resultCharacter < 0)
                return false;
            line = resultLine;
            character = resultCharacter;
            return true;
        }

        private void Cancel()
        {
            // The generation is bumped even when no request is pending, which invalidates any
            // panel update already queued with BeginInvoke.
            generation++;
            request?.Cancel();
            request?.Dispose();
            request = null;
        }

        public void Dispose()
        {
            // Repeated calls do nothing. The keys are copied first because Detach removes entries
            // from the dictionary during the loop.
            if (disposed) return;
            disposed = true;
            timer.Stop();
            timer.Dispose();
            Cancel();
            foreach (var document in new List<ICodeFileDocument>(attached.Keys)) Detach(document);
            events.DocumentOpened -= Opened;
            events.DocumentClosed -= Closed;
            events.DocumentRenamed -= Renamed;
        }
    }
}
