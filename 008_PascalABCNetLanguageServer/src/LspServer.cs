/*
 * RunAsync first subscribes to restore progress and then loops: it reads one framed body, parses
 * it and dispatches it by method. Messages without an id are notifications and get no answer.
 * Requests are answered in the order they arrive, except NuGet requests under the pascalabc/
 * prefix, which run on pool tasks so a long restore does not hold up later messages. Replies,
 * notifications and progress all go through Write, whose lock keeps frames from interleaving.
 * Document text lives in a concurrent dictionary filled by didOpen and didChange; each
 * code-intelligence request parses the whole stored text again with PascalDocument, and each text
 * update also starts a background package check.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using PascalABCNet.PackageServices;
using PascalCodeModel;

namespace PascalABCNet.LanguageServer
{
    /// <summary>
    /// JSON-RPC over Content-Length framed messages: reads the client's requests and
    /// notifications, answers each request, and pushes the NuGet notifications. It never sends a
    /// request to the client, since the client takes every message with an id for a reply.
    /// </summary>
    internal sealed class LspServer
    {
        private readonly Stream input, output;
        // The documentation language and the plug-ins are kept for the answers that use them;
        // the text-level stand-in writes its answers as the declarations are written.
        private readonly string language;
        private readonly PluginHost plugins;
        private readonly object writeLock = new object();
        /// <summary>
        /// Keyed by the URI string with ordinal comparison, so URIs that differ only in case or
        /// escaping are separate documents; it is written from the read loop and read from pool
        /// tasks.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> documents = new ConcurrentDictionary<string, string>(StringComparer.Ordinal);
        private readonly PackageDiscoveryService discovery = new PackageDiscoveryService();
        /// <summary>
        /// Both are set by requests in the read loop; manualNuGetRestore is also read by the
        /// background package checks.
        /// </summary>
        private bool manualNuGetRestore, shutdown;

        /// <summary>
        /// Matches {$package Id Version} in any letter case: group 1 is the id (letters, digits, _,
        /// . and -) and group 2 a version starting with a digit, so {$package My.Lib 1.2.0} gives
        /// My.Lib and 1.2.0.
        /// </summary>
        private static readonly Regex PackageDirective = new Regex(@"\{\$package\s+([A-Za-z0-9_.\-]+)\s+([0-9][^\s}]*)\s*\}", RegexOptions.IgnoreCase);

        public LspServer(Stream input, Stream output, string language, PluginHost plugins)
        {
            this.input = input;
            this.output = output;
            this.language = language;
            this.plugins = plugins;
        }

        public async Task<int> RunAsync()
        {
            // The handler goes on a static event, so progress from every restore in the process is
            // forwarded as a notification, from whatever thread raises it.
            PackageRestoreService.RestoreProgress += progress => Notify("pascalabc/nugetRestoreProgress", new JsonObject
            {
                ["operationId"] = progress.OperationId,
                ["stage"] = progress.Stage,
                ["packageId"] = progress.PackageId,
                ["installedCount"] = progress.InstalledCount,
                ["elapsedMilliseconds"] = progress.ElapsedMilliseconds,
                ["cancelled"] = progress.Cancelled
            });
            while (true)
            {
                string? text = await ReadMessageAsync(input).ConfigureAwait(false);
                // When input ends, as when exit arrives, the exit code is 0 only if shutdown was
                // requested first, and 1 otherwise.
                if (text == null) return shutdown ? 0 : 1;
                JsonObject message;
                // A body that does not parse is skipped with no reply; JSON that is not an object
                // becomes an empty object, which then counts as a notification with no method and
                // does nothing.
                try { message = JsonNode.Parse(text) as JsonObject ?? new JsonObject(); }
                catch (JsonException) { continue; }
                string method = (string?)message["method"] ?? "";
                // The id is cloned because a JsonNode can have only one parent, and it is later
                // put into the reply object.
                JsonNode? id = message["id"]?.DeepClone();
                JsonNode? parameters = message["params"];
                if (method == "exit") return shutdown ? 0 : 1;
                if (id == null)
                {
                    HandleNotification(method, parameters);
                    continue;
                }
                // For example, pascalabc/restoreNuGetPackages runs on its own task, so its reply
                // may be written after replies to requests read later.
                if (method.StartsWith("pascalabc/", StringComparison.Ordinal) && method.Contains("nuget", StringComparison.OrdinalIgnoreCase))
                    _ = Task.Run(() => ReplyAsync(id, method, parameters)); // restores run while other messages are read
                else
                    await ReplyAsync(id, method, parameters).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Each request gets exactly one reply, holding either the handler's result (null included)
        /// or an error object when the handler throws.
        /// </summary>
        private async Task ReplyAsync(JsonNode id, string method, JsonNode? parameters)
        {
            var reply = new JsonObject { ["jsonrpc"] = "2.0", ["id"] = id };
            try
            {
                reply["result"] = await HandleRequestAsync(method, parameters).ConfigureAwait(false);
            }
            catch (MissingMethodException)
            {
                // -32601 is JSON-RPC's method-not-found code, reached through the default case of
                // HandleRequestAsync.
                reply["error"] = new JsonObject { ["code"] = -32601, ["message"] = "Unknown method " + method };
            }
            catch (Exception error)
            {
                // -32603 is JSON-RPC's internal-error code; the exception's message is sent on to
                // the client.
                reply["error"] = new JsonObject { ["code"] = -32603, ["message"] = error.Message };
            }
            Write(reply);
        }

        private void HandleNotification(string method, JsonNode? parameters)
        {
            switch (method)
            {
                case "textDocument/didOpen":
                    Open((string)parameters!["textDocument"]!["uri"]!, (string?)parameters["textDocument"]!["text"] ?? "");
                    break;
                case "textDocument/didChange":
                    // The server announces full sync (textDocumentSync 1), so each change carries
                    // the whole text and only the last one matters; an empty change list leaves
                    // the stored text as it was.
                    var changes = parameters!["contentChanges"]!.AsArray();
                    if (changes.Count > 0)
                        Open((string)parameters["textDocument"]!["uri"]!, (string?)changes[changes.Count - 1]!["text"] ?? "");
                    break;
                case "textDocument/didClose":
                    // Later requests on this URI then see an empty document, and a package check
                    // still running for it will not notify.
                    documents.TryRemove((string)parameters!["textDocument"]!["uri"]!, out _);
                    break;
                case "pascalabc/cancelNuGetRestore":
                    PackageRestoreService.CancelPendingRestores();
                    break;
            }
        }

        private async Task<JsonNode?> HandleRequestAsync(string method, JsonNode? p)
        {
            switch (method)
            {
                case "initialize":
                    // Without the option, restore is automatic: a check that finds missing
                    // packages restores them at once.
                    manualNuGetRestore = (bool?)p?["initializationOptions"]?["manualNuGetRestore"] ?? false;
                    return new JsonObject
                    {
                        ["capabilities"] = new JsonObject
                        {
                            ["textDocumentSync"] = 1,
                            ["completionProvider"] = new JsonObject { ["triggerCharacters"] = new JsonArray(".", " ") },
                            ["hoverProvider"] = true,
                            ["signatureHelpProvider"] = new JsonObject { ["triggerCharacters"] = new JsonArray("(", ",") },
                            ["definitionProvider"] = true,
                            ["implementationProvider"] = true,
                            ["documentSymbolProvider"] = true
                        },
                        ["serverInfo"] = new JsonObject { ["name"] = "PascalABCNet.LanguageServer" }
                    };
                case "shutdown":
                    shutdown = true;
                    return null;
                case "textDocument/completion": return Completion(p!);
                case "textDocument/hover": return Hover(p!);
                case "textDocument/signatureHelp": return SignatureHelp(p!);
                case "textDocument/definition": return Definition(p!, false);
                case "textDocument/implementation": return Definition(p!, true);
                case "pascalabc/documentOutline":
                case "textDocument/documentSymbol":
                    // The outline request carries uri directly, while documentSymbol carries it
                    // inside textDocument.
                    string uri = (string?)p!["uri"] ?? (string)p["textDocument"]!["uri"]!;
                    return new JsonArray(Model(uri).Declarations.Select(Symbol).ToArray<JsonNode?>());
                case "pascalabc/metadata":
                    return null; // the stand-in reads source documents only and hands out no metadata locations
                case "pascalabc/searchNuGetPackages":
                    // PathOf converts the document URI into a local file path for the package
                    // services.
                    var found = await discovery.SearchAsync(PathOf(p!), (string?)p!["prefix"] ?? "").ConfigureAwait(false);
                    return new JsonArray(found.Select(s => (JsonNode?)new JsonObject
                    { ["Id"] = s.Id, ["Version"] = s.Version, ["Description"] = s.Description, ["Source"] = s.Source }).ToArray());
                case "pascalabc/nugetPackageVersions":
                    var versions = await discovery.GetVersionsAsync(PathOf(p!), (string)p!["packageId"]!, (string?)p["prefix"] ?? "").ConfigureAwait(false);
                    return new JsonArray(versions.Select(v => (JsonNode?)v).ToArray());
                case "pascalabc/restoreNuGetPackages":
                    return await RestoreAsync((string)p!["uri"]!, force: false).ConfigureAwait(false);
                case "pascalabc/refreshNuGetPackages":
                    return await RestoreAsync((string)p!["uri"]!, force: true).ConfigureAwait(false);
                default:
                    throw new MissingMethodException(method);
            }
        }

        // Documents and their packages

        private void Open(string uri, string text)
        {
            // Each open or change starts a new package check on a pool task; checks for one URI
            // can overlap, and only one whose text is still current sends a notice.
            documents[uri] = text;
            _ = Task.Run(() => CheckPackagesAsync(uri, text));
        }

        private static string PathOf(JsonNode p) => new Uri((string)p["uri"]!).LocalPath;

        /// <summary>
        /// Each directive becomes one requirement, in text order, with duplicates kept as written.
        /// </summary>
        private static List<PackageRequirement> Packages(string text) => PackageDirective.Matches(text)
            .Select(m => new PackageRequirement(m.Groups[1].Value, m.Groups[2].Value)).ToList();

        private PackageRestoreRequest Request(string uri, List<PackageRequirement> packages, bool localOnly, bool force) => new PackageRestoreRequest
        {
            Packages = packages,
            ProgramFilePath = new Uri(uri).LocalPath,
            RuntimeIdentifier = null, // the package services pick this machine's runtime
            LocalPackagesOnly = localOnly,
            ForceRestore = force
        };

        /// <summary>
        /// Tells the client whether the document's {$package} directives name packages that are
        /// not restored; without manual restore, restores them at once instead.
        /// </summary>
        private async Task CheckPackagesAsync(string uri, string text)
        {
            // A local-only, non-forced restore works as a probe: PackageRestoreRequiredException
            // marks packages as missing, while any other error is logged to stderr and counts as
            // not required.
            var packages = Packages(text);
            bool required = false;
            // Documents without directives and non-file URIs skip the probe and report not
            // required.
            if (packages.Count > 0 && new Uri(uri).IsFile)
            {
                try { await new PackageRestoreService().RestoreAsync(Request(uri, packages, true, false)).ConfigureAwait(false); }
                catch (PackageRestoreRequiredException) { required = true; }
                catch (Exception error) { Console.Error.WriteLine("NuGet check failed: " + error.Message); }
            }
            // With automatic restore, a successful restore returns early because RestoreAsync
            // itself reports required false; if it fails, the check falls through and reports
            // required true.
            if (required && !manualNuGetRestore)
            {
                try { await RestoreAsync(uri, force: false).ConfigureAwait(false); return; }
                catch (Exception error) { Console.Error.WriteLine("NuGet restore failed: " + error.Message); }
            }
            // The notice is dropped if the document changed or closed in the meantime, so a stale
            // check cannot override a newer one.
            if (documents.TryGetValue(uri, out string? current) && current == text)
                Notify("pascalabc/nugetRestoreRequired", new JsonObject { ["uri"] = uri, ["required"] = required });
        }

        /// <summary>
        /// Uses the text stored now, not the text a check saw, and an unknown URI restores an empty
        /// package list; errors go back to the caller, which sends an error reply or logs them.
        /// </summary>
        private async Task<JsonNode> RestoreAsync(string uri, bool force)
        {
            var packages = documents.TryGetValue(uri, out string? text) ? Packages(text) : new List<PackageRequirement>();
            var graph = await new PackageRestoreService().RestoreAsync(Request(uri, packages, false, force)).ConfigureAwait(false);
            // Sent only after the restore succeeds; a restore that throws skips this notice.
            Notify("pascalabc/nugetRestoreRequired", new JsonObject { ["uri"] = uri, ["required"] = false });
            return new JsonObject
            {
                ["installedCount"] = graph.InstalledPackageCount,
                ["packages"] = new JsonArray(graph.Packages.Select(x => (JsonNode?)(x.Id + " " + x.Version)).ToArray())
            };
        }

        // Code intelligence from the document's text

        private PascalDocument Model(string uri) => PascalDocument.Parse(documents.TryGetValue(uri, out string? text) ? text : "");

        /// <summary>
        /// Reads the LSP position, whose line and character are zero-based as the client sends
        /// them.
        /// </summary>
        private static (string uri, int line, int character) Where(JsonNode p) =>
            ((string)p["textDocument"]!["uri"]!, (int)p["position"]!["line"]!, (int)p["position"]!["character"]!);

        private JsonNode Completion(JsonNode p)
        {
            var (uri, line, character) = Where(p);
            var model = Model(uri);
            string trigger = (string?)p["context"]?["triggerCharacter"] ?? "";
            // The text before the cursor decides what is offered: members after a dot, types after
            // new, or every name visible at the line.
            int offset = model.Offset(line, character);
            string before = model.Text.Substring(0, offset);
            IEnumerable<Declaration> items;
            // Either the client reported a dot trigger or the text before the cursor ends in a
            // dot, as when completion is invoked by hand right after one.
            if (trigger == "." || before.EndsWith(".", StringComparison.Ordinal))
            {
                // In "obj." with the cursor at character 4 the dot sits at 3, and character - 2 =
                // 2 falls inside obj; at characters 0 and 1 there is no room for a name, so
                // nothing is offered.
                string? name = character >= 2 ? model.IdentifierAt(line, character - 2, out _) : null;
                items = name == null ? Enumerable.Empty<Declaration>() : model.MembersAfter(name, line);
            }
            else if (Regex.IsMatch(before, @"\bnew\s+$", RegexOptions.IgnoreCase))
                items = model.Types;
            else
                items = model.Visible(line);
            // Names are merged without regard to case, keeping the first declaration for each, so
            // Foo and foo give a single item.
            var list = items.GroupBy(d => d.Name.ToLowerInvariant()).Select(g => g.First())
                .Select(d => (JsonNode?)new JsonObject { ["label"] = d.Name, ["kind"] = CompletionKind(d), ["detail"] = d.Signature }).ToArray();
            return new JsonObject { ["isIncomplete"] = false, ["items"] = new JsonArray(list) };
        }

        private JsonNode? Hover(JsonNode p)
        {
            var (uri, line, character) = Where(p);
            var d = Model(uri).DeclarationAt(line, character);
            if (d == null) return null;
            return new JsonObject { ["contents"] = new JsonObject { ["kind"] = "plaintext", ["value"] = d.Signature } };
        }

        private JsonNode? SignatureHelp(JsonNode p)
        {
            var (uri, line, character) = Where(p);
            var model = Model(uri);
            // CallAt finds the call around the cursor and the index of the current argument, which
            // is passed on unchanged as activeParameter.
            if (!model.CallAt(line, character, out string name, out string qualifier, out int argument)) return null;
            var routine = model.Routine(name, qualifier, line);
            if (routine == null) return null;
            // When the callee is a type, its constructors become the signatures, and a type with
            // none gives null; a routine gives only itself, and activeSignature is always the
            // first.
            var routines = routine.IsType ? model.MembersOf(routine).Where(m => m.Kind == DeclarationKind.Constructor).ToList() : new List<Declaration> { routine };
            if (routines.Count == 0) return null;
            var signatures = routines.Select(r => (JsonNode?)new JsonObject
            {
                ["label"] = r.Signature,
                ["parameters"] = new JsonArray(r.Parameters.Select(x => (JsonNode?)new JsonObject { ["label"] = x.ToString() }).ToArray())
            }).ToArray();
            return new JsonObject { ["signatures"] = new JsonArray(signatures), ["activeSignature"] = 0, ["activeParameter"] = argument };
        }

        private JsonNode Definition(JsonNode p, bool implementation)
        {
            var (uri, line, character) = Where(p);
            var d = Model(uri).DeclarationAt(line, character);
            // Implementation follows the declaration's Implementation link; if either is null, the
            // result is an empty array.
            if (implementation) d = d?.Implementation;
            if (d == null) return new JsonArray();
            // The location is always in the same document and spans the declaration's name on its
            // line.
            return new JsonArray(new JsonObject
            {
                ["uri"] = uri,
                ["range"] = Range(d.Line, d.Column, d.Line, d.Column + d.Name.Length)
            });
        }

        private static JsonObject Range(int line, int character, int endLine, int endCharacter) => new JsonObject
        {
            ["start"] = new JsonObject { ["line"] = line, ["character"] = character },
            ["end"] = new JsonObject { ["line"] = endLine, ["character"] = endCharacter }
        };

        /// <summary>
        /// Variables appear as children only under types, so variables nested in routines or
        /// programs are left out of the outline.
        /// </summary>
        private static JsonNode Symbol(Declaration d) => new JsonObject
        {
            ["name"] = d.Name,
            ["detail"] = d.Signature,
            ["kind"] = SymbolKind(d),
            ["range"] = Range(d.Line, d.Column, d.EndLine, d.EndColumn),
            ["selectionRange"] = Range(d.Line, d.Column, d.Line, d.Column + d.Name.Length),
            ["children"] = new JsonArray(d.Members.Where(m => m.Kind != DeclarationKind.Variable || d.IsType).Select(Symbol).ToArray<JsonNode?>())
        };

        // LSP SymbolKind and CompletionItemKind numbers.
        private static int SymbolKind(Declaration d) => d.Kind switch
        {
            DeclarationKind.Program or DeclarationKind.Unit => 3,
            DeclarationKind.Class => 5,
            DeclarationKind.Record => 23,
            DeclarationKind.Interface => 11,
            DeclarationKind.Enum => 10,
            DeclarationKind.EnumMember => 22,
            DeclarationKind.Procedure or DeclarationKind.Function => d.Parent != null && d.Parent.IsType ? 6 : 12,
            DeclarationKind.Constructor => 6,
            DeclarationKind.Property => 7,
            DeclarationKind.Field => 8,
            DeclarationKind.Constant => 14,
            DeclarationKind.Type => 26,
            _ => 13
        };

        /// <summary>
        /// Follows the same cases as SymbolKind but uses CompletionItemKind numbers: routines
        /// inside a type are methods (2), others functions (3), and any other kind falls back to
        /// variable (6).
        /// </summary>
        private static int CompletionKind(Declaration d) => d.Kind switch
        {
            DeclarationKind.Program or DeclarationKind.Unit => 9,
            DeclarationKind.Class => 7,
            DeclarationKind.Record => 22,
            DeclarationKind.Interface => 8,
            DeclarationKind.Enum => 13,
            DeclarationKind.EnumMember => 20,
            DeclarationKind.Procedure or DeclarationKind.Function => d.Parent != null && d.Parent.IsType ? 2 : 3,
            DeclarationKind.Constructor => 4,
            DeclarationKind.Property => 10,
            DeclarationKind.Field => 5,
            DeclarationKind.Constant => 21,
            DeclarationKind.Type => 7,
            _ => 6
        };

        // Framing

        private void Notify(string method, JsonNode parameters) =>
            Write(new JsonObject { ["jsonrpc"] = "2.0", ["method"] = method, ["params"] = parameters });

        /// <summary>
        /// The whole message is serialized first so that Content-Length is the UTF-8 byte count,
        /// not the character count, where "é" counts as 2. The lock keeps each header, body and
        /// flush together when replies and notifications come from several threads.
        /// </summary>
        private void Write(JsonObject message)
        {
            byte[] body = Encoding.UTF8.GetBytes(message.ToJsonString());
            byte[] header = Encoding.ASCII.GetBytes("Content-Length: " + body.Length.ToString(CultureInfo.InvariantCulture) + "\r\n\r\n");
            lock (writeLock)
            {
                output.Write(header, 0, header.Length);
                output.Write(body, 0, body.Length);
                output.Flush();
            }
        }

        /// <summary>
        /// One message's body, or null at the end of the input.
        /// </summary>
        internal static async Task<string?> ReadMessageAsync(Stream stream)
        {
            var header = new List<byte>();
            var one = new byte[1];
            // Reads one byte at a time until the header ends in CR LF CR LF, so no body byte is
            // consumed; a header longer than 8192 bytes is an error.
            while (header.Count < 4 || header[^4] != 13 || header[^3] != 10 || header[^2] != 13 || header[^1] != 10)
            {
                if (await stream.ReadAsync(one, 0, 1).ConfigureAwait(false) == 0) return null;
                header.Add(one[0]);
                if (header.Count > 8192) throw new IOException("LSP header too long");
            }
            int length = -1;
            // Only Content-Length is used and other header fields are ignored; if it appears more
            // than once, the last one wins.
            foreach (string line in Encoding.ASCII.GetString(header.ToArray()).Split("\r\n", StringSplitOptions.RemoveEmptyEntries))
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    length = int.Parse(line.Substring(15).Trim(), CultureInfo.InvariantCulture);
            if (length < 0) throw new IOException("LSP message without Content-Length");
            var body = new byte[length];
            // ReadAsync may return fewer bytes than asked, so the loop keeps reading; a stream
            // that ends partway through a body counts as end of input.
            for (int read = 0; read < length;)
            {
                int n = await stream.ReadAsync(body, read, length - read).ConfigureAwait(false);
                if (n == 0) return null;
                read += n;
            }
            return Encoding.UTF8.GetString(body);
        }
    }
}
