/*
 * Mirrors the workbench's open Pascal editors into a language server client and forwards editor
 * queries to it. Document events and text edits produce full-text snapshot batches. Edits are
 * first debounced by a 200 ms timer. Enqueue keeps only the newest pending batch for one
 * background drain. Position requests capture and apply their own batch before sending. Both paths
 * hold the single-slot operations semaphore, so synchronization and requests run one at a time,
 * and sequence numbers keep an older batch from undoing a newer one. The client is created on the
 * first non-empty batch and dropped on connection failure. Net10NavigationTarget turns navigation
 * responses into file or metadata destinations.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace VisualPascalABCPlugins
{
    /// <summary>
    /// One navigation destination: either a .pas file path or a metadata title and text, with a
    /// 1-based line and column.
    /// </summary>
    internal sealed class Net10NavigationTarget
    {
        internal string FileName;
        internal string MetadataTitle;
        internal string MetadataText;
        internal int Line, Column;

        /// <summary>
        /// Accepts either one location dictionary or an enumerable of them; elements that are not
        /// dictionaries are skipped, and null yields nothing.
        /// </summary>
        internal static IEnumerable<IDictionary<string, object>> ReadLocations(object response)
        {
            if (response is IDictionary<string, object> item) yield return item;
            else if (response is System.Collections.IEnumerable values)
                foreach (object value in values)
                    if (value is IDictionary<string, object> location) yield return location;
        }

        internal static List<Net10NavigationTarget> Read(object response)
        {
            var result = new List<Net10NavigationTarget>();
            foreach (var item in ReadLocations(response))
            {
                // A location link carries targetUri and targetSelectionRange, while a plain
                // location carries uri and range.
                bool link = item.ContainsKey("targetUri");
                // Any missing key, wrong value type, non-absolute URI or out-of-range coordinate
                // skips the entry; excluding int.MaxValue keeps the +1 below from overflowing.
                if (!item.TryGetValue(link ? "targetUri" : "uri", out object uri)
                    || !(uri is string text) || !Uri.TryCreate(text, UriKind.Absolute, out Uri parsed)
                    || !item.TryGetValue(link ? "targetSelectionRange" : "range", out object range)
                    || !(range is IDictionary<string, object> target)
                    || !target.TryGetValue("start", out object start)
                    || !(start is IDictionary<string, object> position)
                    || !position.TryGetValue("line", out object rawLine) || !(rawLine is int line)
                    || !position.TryGetValue("character", out object rawColumn) || !(rawColumn is int column)
                    || line < 0 || column < 0 || line == int.MaxValue || column == int.MaxValue) continue;
                var value = new Net10NavigationTarget { Line = line + 1, Column = column + 1 };
                // Only .pas file URIs and metadata URIs that carry the metadata dictionary
                // attached in RequestPositionAsync survive; every other URI is dropped.
                if (parsed.IsFile && string.Equals(System.IO.Path.GetExtension(parsed.LocalPath), ".pas", StringComparison.OrdinalIgnoreCase))
                    value.FileName = parsed.LocalPath;
                else if (parsed.Scheme == "pascalabc-metadata"
                    && item.TryGetValue("metadata", out object meta) && meta is IDictionary<string, object> data)
                {
                    value.MetadataTitle = Value(data, "title", "Title");
                    value.MetadataText = Value(data, "text", "Text");
                    // A metadata target without both a title and a text cannot be shown, so it is
                    // skipped.
                    if (string.IsNullOrEmpty(value.MetadataTitle) || string.IsNullOrEmpty(value.MetadataText)) continue;
                }
                else
                    continue;
                result.Add(value);
            }
            return result;
        }

        /// <summary>
        /// The first key wins whenever it is present, so a non-string value under it yields null
        /// without trying the alternative key.
        /// </summary>
        private static string Value(IDictionary<string, object> data, string key, string alternative)
        {
            if (data.TryGetValue(key, out object value)) return value as string;
            return data.TryGetValue(alternative, out value) ? value as string : null;
        }
    }

    internal sealed class Net10LanguageDocuments : IDisposable
    {
        /// <summary>
        /// Version stays 0 until ApplyAsync sends the snapshot.
        /// </summary>
        private sealed class Snapshot { public string Uri, Text; public int Version; }
        /// <summary>
        /// Sequence comes from nextSequence, so a larger value always means a later capture.
        /// </summary>
        private sealed class Batch
        {
            public Snapshot[] Items;
            public long Sequence;
        }

        private readonly IWorkbenchDocumentEvents events;
        private readonly Func<INet10LanguageClient> createClient;
        private readonly Action<string> report;
        private readonly Func<DateTime> utcNow;
        /// <summary>
        /// Times of recent connection failures, pruned to a 30-second window in ConnectionFailed.
        /// </summary>
        private readonly Queue<DateTime> connectionFailures = new Queue<DateTime>();
        /// <summary>
        /// ApplyAsync will not create a new client before this time.
        /// </summary>
        private DateTime retryAfter;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so Flush reads editor text there.
        /// </summary>
        private readonly System.Windows.Forms.Timer debounce = new System.Windows.Forms.Timer { Interval = 200 };
        /// <summary>
        /// Documents currently tracked, mapped to the editor buffer whose DocumentChanged is
        /// subscribed; Capture snapshots exactly these.
        /// </summary>
        private readonly Dictionary<ICodeFileDocument, IDocument> editors = new Dictionary<ICodeFileDocument, IDocument>();
        /// <summary>
        /// Last snapshot sent per URI, compared case-insensitively; it decides between didOpen,
        /// didChange and didClose, and clearing it on failure makes the next client reopen
        /// everything.
        /// </summary>
        private readonly Dictionary<string, Snapshot> sent = new Dictionary<string, Snapshot>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Guards desired, nextSequence, working and work.
        /// </summary>
        private readonly object queueLock = new object();
        /// <summary>
        /// Allows one ApplyAsync or request at a time, so notifications and requests never
        /// interleave on the client.
        /// </summary>
        private readonly SemaphoreSlim operations = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Cancelled at shutdown to abort requests that are waiting or in flight.
        /// </summary>
        private readonly CancellationTokenSource lifetime = new CancellationTokenSource();
        /// <summary>
        /// Newest batch not yet taken by the drain; a newer Enqueue overwrites it.
        /// </summary>
        private Batch desired;
        /// <summary>
        /// appliedSequence is the sequence of the last batch applied completely; lower batches are
        /// ignored.
        /// </summary>
        private long nextSequence, appliedSequence;
        private bool working;
        private Task work = Task.CompletedTask;
        /// <summary>
        /// These flags are read from background tasks as well as the UI thread.
        /// </summary>
        private volatile bool active, disposed;
        private bool cleanupStarted;
        private INet10LanguageClient client;

        /// <summary>
        /// True while the server's last report for this file's URI said a package restore is
        /// required.
        /// </summary>
        internal bool NeedsPackageRestore(ICodeFileDocument document)
            => document != null && !document.FromMetadata
            && packageRequests.ContainsKey(new Uri(System.IO.Path.GetFullPath(document.FileName)).AbsoluteUri);

        /// <summary>
        /// Package methods go through RequestPositionAsync, so the text is synchronized first and
        /// only the uri is sent; only shutdown can cancel them.
        /// </summary>
        internal Task<object> RestorePackagesAsync(ICodeFileDocument document)
            => RequestPositionAsync(document, 0, 0, "pascalabc/restoreNuGetPackages", CancellationToken.None);

        internal Task<object> RefreshPackagesAsync(ICodeFileDocument document)
            => RequestPositionAsync(document, 0, 0, "pascalabc/refreshNuGetPackages", CancellationToken.None);

        internal event Action<Net10RestoreProgress> RestoreProgressChanged;

        internal bool IsRestoringPackages => client?.IsRestoringPackages ?? false;

        internal Task CancelPackageRestoreAsync()
            => client?.CancelPackageRestoreAsync() ?? Task.CompletedTask;

        /// <summary>
        /// URIs the server flagged as needing a package restore; cleared for a new client, on
        /// connection failure and when a file is closed.
        /// </summary>
        readonly ConcurrentDictionary<string, bool> packageRequests =
            new ConcurrentDictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Subscribes to document events at once, but nothing is tracked or sent until
        /// SetActive(true); utcNow can be replaced to control the failure window.
        /// </summary>
        public Net10LanguageDocuments(IWorkbenchDocumentEvents events, Func<INet10LanguageClient> createClient,
            Action<string> report, Func<DateTime> utcNow = null)
        {
            this.events = events; this.createClient = createClient; this.report = report;
            this.utcNow = utcNow ?? (() => DateTime.UtcNow);
            events.DocumentOpened += Opened; events.DocumentClosed += Closed; events.DocumentRenamed += Renamed;
            debounce.Tick += delegate { Flush(); };
        }

        /// <summary>
        /// Activating attaches every open document and flushes immediately. Deactivating drops all
        /// editors and enqueues an empty batch, which closes every sent document without creating a
        /// client.
        /// </summary>
        public void SetActive(bool value)
        {
            if (disposed || active == value) return;
            active = value; debounce.Stop();
            if (active)
            {
                foreach (var document in events.GetOpenDocuments()) Attach(document);
                Flush();
            }
            else
            {
                foreach (var document in editors.Values) document.DocumentChanged -= Changed;
                editors.Clear(); Enqueue(Array.Empty<Snapshot>());
            }
        }

        private static bool IsPascal(ICodeFileDocument document)
            => !document.FromMetadata && string.Equals(System.IO.Path.GetExtension(document.FileName), ".pas", StringComparison.OrdinalIgnoreCase);

        private void Attach(ICodeFileDocument document)
        {
            // Ignored when inactive, for non-.pas or metadata documents, for documents already
            // tracked, and when there is no editor buffer.
            if (!active || !IsPascal(document) || editors.ContainsKey(document)) return;
            var editor = document.TextEditor?.Document; if (editor == null) return;
            editors.Add(document, editor); editor.DocumentChanged += Changed;
        }

        private void Detach(ICodeFileDocument document)
        {
            if (!editors.TryGetValue(document, out IDocument editor)) return;
            editor.DocumentChanged -= Changed; editors.Remove(document);
        }

        private void Opened(object sender, WorkbenchDocumentEventArgs e) { Attach(e.Document); if (active) Flush(); }
        private void Closed(object sender, WorkbenchDocumentEventArgs e) { Detach(e.Document); if (active) Flush(); }
        /// <summary>
        /// Renaming re-runs Attach, so a file renamed away from .pas stops being tracked and its
        /// old URI gets closed by the flush.
        /// </summary>
        private void Renamed(object sender, WorkbenchDocumentEventArgs e) { Detach(e.Document); Attach(e.Document); if (active) Flush(); }

        /// <summary>
        /// Each edit restarts the timer, so a flush happens only after 200 ms without edits.
        /// </summary>
        private void Changed(object sender, DocumentEventArgs e)
        {
            debounce.Stop(); if (active && !disposed) debounce.Start();
        }

        internal void Flush()
        {
            debounce.Stop(); if (disposed || !active) return;
            Enqueue(Capture());
        }

        /// <summary>
        /// Each file path becomes an absolute file URI from its full path, matching the URIs used
        /// in requests.
        /// </summary>
        private Snapshot[] Capture() => editors.Select(pair => new Snapshot
        { Uri = new Uri(System.IO.Path.GetFullPath(pair.Key.FileName)).AbsoluteUri, Text = pair.Value.TextContent }).ToArray();

        /// <summary>
        /// If three flushes arrive while the drain is busy, they get sequences 5, 6 and 7, and only
        /// batch 7 is applied next.
        /// </summary>
        private void Enqueue(Snapshot[] snapshots)
        {
            lock (queueLock)
            {
                desired = new Batch { Items = snapshots, Sequence = ++nextSequence };
                if (working) return;
                working = true; work = Task.Run(DrainAsync);
            }
        }

        /// <summary>
        /// Returns the current drain task; a batch enqueued after it finishes starts a new task.
        /// </summary>
        internal Task WhenIdleAsync()
        { lock (queueLock) return work; }

        private async Task DrainAsync()
        {
            while (true)
            {
                Batch batch;
                lock (queueLock)
                {
                    batch = desired; desired = null;
                    if (batch == null) { working = false; return; }
                }
                // After shutdown, batches are still taken and discarded so the loop can reach the
                // exit that clears working.
                if (disposed) continue;
                await operations.WaitAsync().ConfigureAwait(false);
                // Any failure while applying a batch is treated as a lost connection.
                try { await ApplyAsync(batch).ConfigureAwait(false); }
                catch (Exception error) { ConnectionFailed(error); }
                finally { operations.Release(); }
            }
        }

        internal Task<object> CompleteAsync(ICodeFileDocument document, int line, int character,
            CancellationToken cancellation, char trigger = '.')
            => RequestPositionAsync(document, line, character, "textDocument/completion", cancellation, trigger);

        /// <summary>
        /// Uses the current client directly without synchronizing text; a null packageId searches
        /// packages, otherwise versions of that package are requested.
        /// </summary>
        internal Task<object> DiscoverPackagesAsync(ICodeFileDocument document,
            string prefix, string packageId, CancellationToken cancellation)
        {
            var connection = client;
            if (!active || disposed || !editors.ContainsKey(document) || connection == null)
                return Task.FromResult<object>(null);
            string uri = new Uri(System.IO.Path.GetFullPath(document.FileName)).AbsoluteUri;
            string method = packageId == null ? "pascalabc/searchNuGetPackages"
                : "pascalabc/nugetPackageVersions";
            return connection.RequestAsync(method, new
            {
                uri,
                prefix,
                packageId
            }, cancellation);
        }

        internal Task<object> HoverAsync(ICodeFileDocument document, int line, int character, CancellationToken cancellation) =>
            RequestPositionAsync(document, line, character, "textDocument/hover", cancellation);

        internal Task<object> SignatureAsync(ICodeFileDocument document, int line, int character, CancellationToken cancellation) =>
            RequestPositionAsync(document, line, character, "textDocument/signatureHelp", cancellation);

        internal Task<object> NavigationAsync(ICodeFileDocument document, int line, int character, CancellationToken cancellation) =>
            RequestPositionAsync(document, line, character, "textDocument/implementation", cancellation);

        internal Task<object> DefinitionAsync(ICodeFileDocument document, int line, int character, CancellationToken cancellation) =>
            RequestPositionAsync(document, line, character, "textDocument/definition", cancellation);

        internal Task<object> SymbolsAsync(ICodeFileDocument document, CancellationToken cancellation) =>
            RequestPositionAsync(document, 0, 0, "pascalabc/documentOutline", cancellation);

        private Task<object> RequestPositionAsync(ICodeFileDocument document, int line, int character,
            string method, CancellationToken cancellation, char completionTrigger = '.')
        {
            // Metadata documents are never tracked; for hover only, a still-open one is sent under
            // a pascalabc-metadata-view URI so the server can see its text.
            bool metadata = document.FromMetadata && method == "textDocument/hover"
                && events.GetOpenDocuments().Contains(document);
            if (!active || disposed || (!editors.ContainsKey(document) && !metadata)) return Task.FromResult<object>(null);
            // The captured batch already contains the current text, so a pending debounced flush
            // is unnecessary.
            debounce.Stop();
            string uri = metadata ? "pascalabc-metadata-view:///" + Uri.EscapeDataString(document.FileName)
                : new Uri(System.IO.Path.GetFullPath(document.FileName)).AbsoluteUri;
            Snapshot[] captured = Capture();
            if (metadata)
                captured = captured.Concat(new[] { new Snapshot { Uri = uri, Text = document.TextEditor.Document.TextContent } }).ToArray();
            var batch = new Batch { Items = captured };
            // Numbering under the lock orders this batch against Enqueue, so a drain batch
            // captured earlier is skipped once this one is applied.
            lock (queueLock) batch.Sequence = ++nextSequence;
            return Task.Run(async () =>
            {
                using (CancellationTokenSource linked = CancellationTokenSource.CreateLinkedTokenSource(cancellation, lifetime.Token))
                {
                    // If cancelled while waiting, the throw happens before the try, so the
                    // semaphore is not released without having been acquired.
                    await operations.WaitAsync(linked.Token).ConfigureAwait(false);
                    bool synchronized = false;
                    try
                    {
                        linked.Token.ThrowIfCancellationRequested();
                        if (!active || disposed) return null;
                        await ApplyAsync(batch).ConfigureAwait(false);
                        synchronized = true;
                        linked.Token.ThrowIfCancellationRequested();
                        if (!active || disposed || client == null) return null;
                        // Custom pascalabc/ methods take a bare uri; standard methods take a
                        // textDocument identifier.
                        var parameters = method.StartsWith("pascalabc/", StringComparison.Ordinal)
                            ? new Dictionary<string, object>
                            {
                                ["uri"] = uri
                            }
                            : new Dictionary<string, object>
                            {
                                ["textDocument"] = new { uri }
                            };
                        if (method != "textDocument/documentSymbol" && !method.StartsWith("pascalabc/", StringComparison.Ordinal))
                            parameters["position"] = new { line, character };
                        // Trigger kind 2 is the protocol's trigger-character kind, so the
                        // character that opened completion is passed along.
                        if (method == "textDocument/completion")
                            parameters["context"] = new { triggerKind = 2, triggerCharacter = completionTrigger.ToString() };
                        object response = await client.RequestAsync(method, parameters, linked.Token).ConfigureAwait(false);
                        // An empty implementation result falls back to a definition request with
                        // the same parameters.
                        if (method == "textDocument/implementation" &&
                            (response == null || (response is System.Collections.ICollection collection && collection.Count == 0)))
                            response = await client.RequestAsync("textDocument/definition", parameters, linked.Token).ConfigureAwait(false);
                        // Metadata locations get their content fetched and stored under metadata
                        // in the location dictionary itself, where Net10NavigationTarget.Read
                        // looks for it.
                        if (method == "textDocument/definition" || method == "textDocument/implementation")
                            foreach (var location in Net10NavigationTarget.ReadLocations(response))
                                if ((location.TryGetValue("uri", out object rawUri) || location.TryGetValue("targetUri", out rawUri)) && rawUri is string uriText
                                    && Uri.TryCreate(uriText, UriKind.Absolute, out Uri parsed) && parsed.Scheme == "pascalabc-metadata")
                                    location["metadata"] = await client.RequestAsync("pascalabc/metadata", new { uri = uriText }, linked.Token).ConfigureAwait(false);
                        connectionFailures.Clear();
                        return response;
                    }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception error)
                    {
                        // After synchronization on a live connection, an error is only reported;
                        // otherwise the client is treated as broken and dropped.
                        if (synchronized && client?.IsConnected == true) Report("LSP: ошибка запроса — " + error.Message);
                        else ConnectionFailed(error);
                        return null;
                    }
                    finally { operations.Release(); }
                }
            });
        }

        /// <summary>
        /// With failures at 0 s, 12 s and 25 s, the third fills the window and sets retryAfter to
        /// 35 s. With failures at 0 s and 40 s, the first is pruned and the count stays at 1.
        /// </summary>
        private void ConnectionFailed(Exception error)
        {
            client?.Dispose(); client = null; sent.Clear(); packageRequests.Clear();
            DateTime now = utcNow();
            while (connectionFailures.Count > 0 && now - connectionFailures.Peek() > TimeSpan.FromSeconds(30))
                connectionFailures.Dequeue();
            connectionFailures.Enqueue(now);
            if (connectionFailures.Count >= 3) retryAfter = now.AddSeconds(10);
            if (!disposed) Report("LSP: ошибка — " + error.Message + (retryAfter > now ? "; повтор через 10 с при следующем запросе" : ""));
        }

        private async Task ApplyAsync(Batch batch)
        {
            // Callers hold the operations semaphore.
            if (disposed || batch.Sequence < appliedSequence) return;
            Snapshot[] snapshots = batch.Items;
            // A closed connection is discovered here and reset, so the code below can reconnect.
            if (client != null && !client.IsConnected)
                ConnectionFailed(new System.IO.IOException("соединение закрыто"));
            if (client == null && snapshots.Length > 0)
            {
                // During back-off the batch is left unapplied and appliedSequence does not
                // advance.
                if (utcNow() < retryAfter) return;
                Report("LSP: подключение…");
                client = createClient(); if (disposed) { client.Dispose(); return; }
                var connection = client;
                packageRequests.Clear();
                // Each handler checks client == connection, so events from a replaced client are
                // ignored.
                connection.PackageRestoreRequiredChanged += value =>
                {
                    if (disposed || client != connection || string.IsNullOrEmpty(value.uri)) return;
                    if (value.required) packageRequests[value.uri] = true;
                    else packageRequests.TryRemove(value.uri, out bool _);
                };
                connection.RestoreProgressChanged += value =>
                {
                    if (active && !disposed && client == connection) RestoreProgressChanged?.Invoke(value);
                };
                connection.ConnectionLost += error => { if (active && !disposed && client == connection) Report("LSP: связь потеряна — " + error.Message); };
                await client.StartAsync().ConfigureAwait(false);
            }
            if (disposed || client == null) return;
            // URIs sent earlier but missing from this batch are closed first; new ones are then
            // opened, changed ones replaced in full, and unchanged ones skipped.
            var names = new HashSet<string>(snapshots.Select(item => item.Uri), StringComparer.OrdinalIgnoreCase);
            foreach (string uri in sent.Keys.Where(uri => !names.Contains(uri)).ToArray())
            {
                if (disposed) break;
                await client.NotifyAsync("textDocument/didClose", new { textDocument = new { uri } }).ConfigureAwait(false);
                sent.Remove(uri); packageRequests.TryRemove(uri, out bool _);
            }
            foreach (Snapshot snapshot in snapshots)
            {
                if (disposed) break;
                if (!sent.TryGetValue(snapshot.Uri, out Snapshot previous))
                {
                    snapshot.Version = 1;
                    await client.NotifyAsync("textDocument/didOpen", new { textDocument = new {
                        uri = snapshot.Uri, languageId = "pascal", version = snapshot.Version, text = snapshot.Text } }).ConfigureAwait(false);
                }
                else if (snapshot.Text != previous.Text)
                {
                    // Versions start at 1 on open and grow by one per change; overflow throws,
                    // which callers treat as a failure.
                    snapshot.Version = checked(previous.Version + 1);
                    await client.NotifyAsync("textDocument/didChange", new {
                        textDocument = new { uri = snapshot.Uri, version = snapshot.Version }, contentChanges = new[] { new { text = snapshot.Text } } }).ConfigureAwait(false);
                }
                else
                    continue;
                // Recorded only after the notification succeeded, so a failed send is retried by a
                // later batch.
                sent[snapshot.Uri] = snapshot;
            }
            // Metadata views are excluded from the reported file count.
            Report("LSP: " + sent.Keys.Count(uri => !uri.StartsWith("pascalabc-metadata-view:", StringComparison.Ordinal)) + " файлов");
            appliedSequence = batch.Sequence;
        }

        /// <summary>
        /// Nothing is reported after shutdown, and exceptions from the callback are traced instead
        /// of propagated.
        /// </summary>
        private void Report(string text)
        {
            if (disposed) return;
            try { report(text); } catch (Exception error)
            { System.Diagnostics.Trace.TraceWarning("LSP status: {0}", error.Message); }
        }

        /// <summary>
        /// Runs once. It marks the object disposed, cancels requests and unsubscribes. It then
        /// waits for the drain and client stop, disposing the client after 2 seconds to unblock
        /// them, and still awaits completion.
        /// </summary>
        internal async Task ShutdownAsync()
        {
            if (cleanupStarted) return;
            cleanupStarted = true;
            disposed = true; lifetime.Cancel(); debounce.Stop(); debounce.Dispose();
            events.DocumentOpened -= Opened; events.DocumentClosed -= Closed; events.DocumentRenamed -= Renamed;
            foreach (var document in editors.Values) document.DocumentChanged -= Changed;
            editors.Clear();
            Task queued = WhenIdleAsync();
            Task finish = FinishAsync(queued);
            if (await Task.WhenAny(finish, Task.Delay(2000)).ConfigureAwait(false) != finish)
                client?.Dispose();
            await finish.ConfigureAwait(false);
        }

        /// <summary>
        /// The client is disposed in every outcome, even if the drain or stop fails.
        /// </summary>
        private async Task FinishAsync(Task queued)
        {
            try
            {
                await queued.ConfigureAwait(false);
                if (client != null) await client.StopAsync().ConfigureAwait(false);
            }
            catch (Exception error) { System.Diagnostics.Trace.TraceWarning("LSP shutdown: {0}", error.Message); }
            finally { client?.Dispose(); }
        }
        /// <summary>
        /// Starts the shutdown without waiting for it.
        /// </summary>
        public void Dispose() => ShutdownAsync();

        /// <summary>
        /// Cancels and disposes the client without closing documents, stopping the client or
        /// waiting for the drain.
        /// </summary>
        internal void AbortOnApplicationExit()
        {
            disposed = true; lifetime.Cancel(); client?.Dispose();
        }
    }
}
