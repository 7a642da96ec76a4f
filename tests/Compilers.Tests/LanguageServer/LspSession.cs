/*
 * Runs the language server as a child process and exchanges JSON-RPC messages with it over
 * standard input and output, each framed by a Content-Length header. Request assigns a new id,
 * registers a TaskCompletionSource under it in pending, sends the message and blocks until
 * ReadLoop, running on a pool thread, delivers the reply with that id. Every incoming message that
 * carries a method is added to Notifications instead, where WaitFor polls for it. Standard error
 * is gathered line by line into Errors and appended to timeout messages. Initialize must come
 * first, as LSP requires, and Dispose kills the process if it is still running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace Compilers.Tests.LanguageServer
{
    /// <summary>
    /// Starts the built language server as the IDE does and speaks LSP to it.
    /// </summary>
    public sealed class LspSession : IDisposable
    {
        public readonly Process Process;
        /// <summary>
        /// Maps a request id to the waiter for its reply; it is read and written under its own
        /// lock, and ReadLoop removes an entry when the reply arrives.
        /// </summary>
        readonly Dictionary<int, TaskCompletionSource<JsonObject>> pending = new Dictionary<int, TaskCompletionSource<JsonObject>>();
        /// <summary>
        /// Also receives requests that the server sends, since anything with a method lands here.
        /// </summary>
        public readonly List<JsonObject> Notifications = new List<JsonObject>();
        readonly StringBuilder errors = new StringBuilder();
        /// <summary>
        /// Incremented before use, so the first id is 1.
        /// </summary>
        int nextId;

        public LspSession()
        {
            // The server assembly is expected next to the test assemblies in the output folder.
            string server = Path.Combine(AppContext.BaseDirectory, "PascalABCNet.LanguageServer.dll");
            var psi = new ProcessStartInfo("dotnet", "\"" + server + "\" --stdio --documentation-language ru")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = AppContext.BaseDirectory
            };
            Process = Process.Start(psi);
            // At the end of the stream e.Data is null, and AppendLine(null) adds only a line
            // break.
            Process.ErrorDataReceived += (s, e) => { lock (errors) errors.AppendLine(e.Data); };
            // ErrorDataReceived fires only after asynchronous reading of standard error has begun.
            Process.BeginErrorReadLine();
            Task.Run(ReadLoop);
        }

        public string Errors { get { lock (errors) return errors.ToString(); } }

        async Task ReadLoop()
        {
            var stream = Process.StandardOutput.BaseStream;
            while (true)
            {
                var header = new List<byte>();
                var one = new byte[1];
                // Reads one byte at a time until the header ends with CR LF CR LF (13 10 13 10),
                // so no byte of the body is consumed early; a read of 0 means standard output
                // closed and the loop ends.
                while (header.Count < 4 || header[^1] != 10 || header[^2] != 13 || header[^3] != 10 || header[^4] != 13)
                {
                    if (await stream.ReadAsync(one, 0, 1) == 0) return;
                    header.Add(one[0]);
                }
                string h = Encoding.ASCII.GetString(header.ToArray());
                // Parses whatever follows the first colon, so "Content-Length: 52" gives 52; the
                // header block is expected to hold just that one field.
                int length = int.Parse(h.Substring(h.IndexOf(':') + 1).Trim(), CultureInfo.InvariantCulture);
                var body = new byte[length];
                // ReadAsync may return fewer bytes than asked, so it repeats until the whole body
                // is read.
                for (int read = 0; read < length;) read += await stream.ReadAsync(body, read, length - read);
                var message = (JsonObject)JsonNode.Parse(Encoding.UTF8.GetString(body));
                // A reply has an id and no method; a server request has both and is stored with
                // the notifications.
                if (message["id"] != null && message["method"] == null)
                {
                    TaskCompletionSource<JsonObject> waiter;
                    // For an unknown or repeated id, Remove finds no entry, waiter stays null and
                    // the message is dropped.
                    lock (pending) { pending.Remove((int)message["id"], out waiter); }
                    waiter?.TrySetResult(message);
                }
                else
                    lock (Notifications) Notifications.Add(message);
            }
        }

        void Send(JsonObject message)
        {
            // Content-Length counts UTF-8 bytes, not characters, so the length is taken from the
            // encoded body.
            byte[] body = Encoding.UTF8.GetBytes(message.ToJsonString());
            var stdin = Process.StandardInput.BaseStream;
            byte[] header = Encoding.ASCII.GetBytes("Content-Length: " + body.Length + "\r\n\r\n");
            // Keeps the header and body of one message together when several threads send at once.
            lock (this)
            {
                stdin.Write(header, 0, header.Length);
                stdin.Write(body, 0, body.Length);
                stdin.Flush();
            }
        }

        public JsonObject Request(string method, JsonNode parameters, int timeoutSeconds = 30)
        {
            int id = Interlocked.Increment(ref nextId);
            var waiter = new TaskCompletionSource<JsonObject>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The waiter is registered before sending, so a fast reply always finds it.
            lock (pending) pending[id] = waiter;
            Send(new JsonObject { ["jsonrpc"] = "2.0", ["id"] = id, ["method"] = method, ["params"] = parameters });
            // On timeout the pending entry is left in place, and the exception carries everything
            // the server has written to standard error.
            if (!waiter.Task.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
                throw new TimeoutException(method + " got no reply; server said: " + Errors);
            return waiter.Task.Result;
        }

        /// <summary>
        /// Yields null when the reply has no "result", for example when it holds an error.
        /// </summary>
        public JsonNode Result(string method, JsonNode parameters) => Request(method, parameters)["result"];

        public void Notify(string method, JsonNode parameters) =>
            Send(new JsonObject { ["jsonrpc"] = "2.0", ["method"] = method, ["params"] = parameters });

        public void Initialize(bool manualNuGetRestore = true)
        {
            // The test output folder serves as the workspace root, and the initialization options
            // pass manualNuGetRestore to the server.
            Request("initialize", new JsonObject
            {
                ["processId"] = Environment.ProcessId, ["rootUri"] = new Uri(AppContext.BaseDirectory).AbsoluteUri,
                ["capabilities"] = new JsonObject(), ["initializationOptions"] = new JsonObject { ["manualNuGetRestore"] = manualNuGetRestore }
            }, 10);
            // LSP requires the initialized notification after the initialize reply and before
            // other traffic.
            Notify("initialized", new JsonObject());
        }

        public void Open(string uri, string text) => Notify("textDocument/didOpen", new JsonObject
        { ["textDocument"] = new JsonObject { ["uri"] = uri, ["languageId"] = "pascal", ["version"] = 1, ["text"] = text } });

        /// <summary>
        /// Waits for a notification that fits.
        /// </summary>
        public JsonObject WaitFor(Func<JsonObject, bool> fits, int timeoutSeconds = 30)
        {
            // Polls every 20 ms and returns the first matching notification without removing it,
            // so repeated calls can return the same one.
            var until = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (DateTime.UtcNow < until)
            {
                lock (Notifications)
                    foreach (var n in Notifications)
                        if (fits(n)) return n;
                Thread.Sleep(20);
            }
            throw new TimeoutException("no such notification; server said: " + Errors);
        }

        public void Dispose()
        {
            // The process can exit between the check and Kill, which then throws
            // InvalidOperationException; that case is ignored.
            try { if (!Process.HasExited) Process.Kill(); } catch (InvalidOperationException) { }
            Process.Dispose();
        }
    }
}
