/*
 * Runs a language server as a child dotnet process and speaks JSON-RPC 2.0 to it over standard
 * input and output, each message framed by a Content-Length header. StartAsync launches the
 * process, starts a background read loop, and performs the initialize and initialized handshake.
 * RequestAsync assigns an increasing id, parks a completion source in the pending table and waits;
 * the read loop matches replies by id and routes the two restore notifications to events. When the
 * read loop ends for any reason, the client is marked broken and every pending request fails.
 * Writes pass through a one-slot semaphore, and Dispose cancels the shared lifetime token and
 * kills the process.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace VisualPascalABCPlugins {
    internal sealed class Net10LanguageClient:INet10LanguageClient,IDisposable
    {
        /// <summary>
        /// Upper bound in bytes (16 × 1024 × 1024 = 16,777,216) for outgoing and incoming bodies
        /// and for the serializer's JSON length.
        /// </summary>
        private const int MaximumMessageBytes=16*1024*1024;
        private readonly string runtimeDirectory,dotnetPath,language;
        private readonly bool manualNuGetRestore;
        private readonly CancellationTokenSource lifetime=new CancellationTokenSource();
        /// <summary>
        /// One permit, so the header and body of one message are never interleaved with bytes from
        /// another writer.
        /// </summary>
        private readonly SemaphoreSlim writes=new SemaphoreSlim(1,1);
        /// <summary>
        /// Requests awaiting a reply, keyed by JSON-RPC id; the read loop removes an entry when its
        /// reply arrives, and RequestAsync removes it in any case when it finishes.
        /// </summary>
        private readonly ConcurrentDictionary<int,TaskCompletionSource<object>> pending=new ConcurrentDictionary<int,TaskCompletionSource<object>>();
        private readonly JavaScriptSerializer json=new JavaScriptSerializer{MaxJsonLength=MaximumMessageBytes};
        private Process process;
        private int nextId;
        /// <summary>
        /// volatile because the read loop sets broken on a background thread while other threads
        /// read IsConnected.
        /// </summary>
        private volatile bool disposed,broken;
        private readonly object processLock=new object();
        /// <summary>
        /// Supplies the per-request deadline in RequestAsync and receives progress stages from the
        /// read loop.
        /// </summary>
        private readonly PascalABCNet.Protocol.RestoreActivity restore=new PascalABCNet.Protocol.RestoreActivity(null);
        public bool IsConnected{get{return !disposed&&!broken;}}
        public event Action<Exception> ConnectionLost;
        public event Action<Net10RestoreProgress> RestoreProgressChanged;
        public event Action<Net10PackageRestoreRequired> PackageRestoreRequiredChanged;
        public bool IsRestoringPackages{get{return restore.IsActive;}}
        public int ProcessId{get{return process==null?0:process.Id;}}
        public Net10LanguageClient(string runtimeDirectory,string dotnetPath,string language,bool manualNuGetRestore=false)
        {
            this.manualNuGetRestore=manualNuGetRestore;
            this.runtimeDirectory=Path.GetFullPath(runtimeDirectory);
            this.dotnetPath=dotnetPath;
            // Any value other than "ru" becomes "en"; for example "de" or null both give "en".
            this.language=language=="ru"?"ru":"en";
        }

        public async Task StartAsync()
        {
            string server=Path.Combine(runtimeDirectory,"PascalABCNet.LanguageServer.dll");
            if(!File.Exists(server)) throw new FileNotFoundException("Не найден LanguageServer .NET 10",server);
            // Holding processLock orders process creation against Dispose, so a client already
            // disposed never starts a process.
            lock(processLock)
            {
                if(disposed) throw new ObjectDisposedException("Net10LanguageClient");
                // The server path is quoted so a runtime directory containing spaces still passes
                // as one argument.
                process=new Process{StartInfo=new ProcessStartInfo(dotnetPath,"\""+server+"\" --stdio --documentation-language "+language){
                    WorkingDirectory=runtimeDirectory,UseShellExecute=false,CreateNoWindow=true,
                    RedirectStandardInput=true,RedirectStandardOutput=true,RedirectStandardError=true,
                    StandardErrorEncoding=Encoding.UTF8}};
                process.ErrorDataReceived+=delegate(object sender,DataReceivedEventArgs e) {
                    if(e.Data!=null)Trace.TraceWarning("LanguageServer: {0}",e.Data);
                };
                if(!process.Start()) throw new IOException("Не удалось запустить LanguageServer");
                // stderr is read continuously in the background, each non-null line going to a
                // trace warning.
                process.BeginErrorReadLine();
            }
            // Started without await; the loop must already be running before initialize is sent,
            // because that reply is delivered only through the loop.
            ReadResponsesAsync();
            await RequestAsync("initialize",new {
                processId=Process.GetCurrentProcess().Id,
                rootUri=new Uri(runtimeDirectory+Path.DirectorySeparatorChar).AbsoluteUri,
                capabilities=new{},initializationOptions=new{manualNuGetRestore}
            }).ConfigureAwait(false);
            await NotifyAsync("initialized",new{}).ConfigureAwait(false);
        }

        public async Task<object> RequestAsync(string method,object parameters,CancellationToken cancellation=default(CancellationToken))
        {
            cancellation.ThrowIfCancellationRequested();
            // Interlocked increment gives unique ids across concurrent callers; the first id is 1.
            int id=Interlocked.Increment(ref nextId);
            // RunContinuationsAsynchronously keeps awaiting code from running inline on the read
            // loop's thread when the loop completes this source.
            TaskCompletionSource<object> completion=new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Registered before sending so a reply that arrives immediately still finds its entry.
            pending[id]=completion;
            // The entry is removed however the call ends (result, timeout, cancellation or fault),
            // so a reply that comes later finds nothing in the read loop.
            try
            {
                using (cancellation.Register(delegate{completion.TrySetCanceled();}))
                {
                await SendAsync(new{jsonrpc="2.0",id,method,@params=parameters}).ConfigureAwait(false);
                // The 10000 ms deadline is taken only after the message is written, so write time
                // does not count against it.
                var deadline=restore.BeginRequest(10000);
                while(!completion.Task.IsCompleted)
                {
                    // Wakes every 250 ms to check the deadline; the delay is tied to lifetime, so
                    // Dispose ends the wait and the next line then throws.
                    await Task.WhenAny(completion.Task,Task.Delay(250,lifetime.Token)).ConfigureAwait(false);
                    lifetime.Token.ThrowIfCancellationRequested();
                    if(!completion.Task.IsCompleted&&deadline.Expired)
                        throw new TimeoutException("LanguageServer не ответил за 10 секунд");
                }
                return await completion.Task.ConfigureAwait(false);
                }
            }
            finally { TaskCompletionSource<object> removed; pending.TryRemove(id,out removed); }
        }

        public Task NotifyAsync(string method,object parameters)
        {
            // Notifications carry no id, so no reply is expected or tracked.
            return SendAsync(new{jsonrpc="2.0",method,@params=parameters});
        }
        public async Task CancelPackageRestoreAsync(){
            if(!IsRestoringPackages)return;
            // Cancels every pending request, not only restore-related ones, before asking the
            // server to stop restoring.
            foreach(var pendingRequest in pending.Values) pendingRequest.TrySetCanceled();
            await NotifyAsync("pascalabc/cancelNuGetRestore",null).ConfigureAwait(false);
        }

        private async Task SendAsync(object message)
        {
            Task sending=SendCoreAsync(message);
            // A write that has not finished within 10 s counts as a stuck server; the client
            // disposes itself, which cancels lifetime and kills the process.
            if(await Task.WhenAny(sending,Task.Delay(10000,lifetime.Token)).ConfigureAwait(false)!=sending)
            {
                Dispose();
                // Observing the abandoned write's exception keeps it from being reported as an
                // unobserved task exception.
                sending.ContinueWith(delegate(Task task){GC.KeepAlive(task.Exception);},TaskContinuationOptions.OnlyOnFaulted);
                throw new TimeoutException("LanguageServer не принимает сообщения");
            }
            await sending.ConfigureAwait(false);
        }
        private async Task SendCoreAsync(object message)
        {
            await writes.WaitAsync(lifetime.Token).ConfigureAwait(false);
            try
            {
                // Checked after taking the semaphore so nothing is written once the connection is
                // marked lost or the process has exited.
                if(!IsConnected||process==null||process.HasExited) throw new IOException("LanguageServer завершился");
                byte[] body=Encoding.UTF8.GetBytes(json.Serialize(message));
                if(body.Length>MaximumMessageBytes) throw new IOException("Слишком большое сообщение LanguageServer");
                // The length counts the body's UTF-8 bytes, not characters; for example, a
                // 12-character ASCII body gives "Content-Length: 12" followed by a blank line.
                byte[] header=Encoding.ASCII.GetBytes("Content-Length: "+body.Length.ToString(CultureInfo.InvariantCulture)+"\r\n\r\n");
                Stream input=process.StandardInput.BaseStream;
                await input.WriteAsync(header,0,header.Length,lifetime.Token).ConfigureAwait(false);
                await input.WriteAsync(body,0,body.Length,lifetime.Token).ConfigureAwait(false);
                await input.FlushAsync(lifetime.Token).ConfigureAwait(false);
            }
            finally { writes.Release(); }
        }

        /// <summary>
        /// Reads one frame: the header one byte at a time up to the first CRLF CRLF, then exactly
        /// the declared number of body bytes, decoded as strict UTF-8.
        /// </summary>
        internal static async Task<string> ReadMessageAsync(Stream stream,CancellationToken cancellation)
        {
            var header=new System.Collections.Generic.List<byte>();
            byte[] single=new byte[1];
            int count;
            // The loop ends once the last four header bytes are 13, 10, 13, 10.
            do
            {
                // Zero bytes read means the server closed its output.
                if(await stream.ReadAsync(single,0,1,cancellation).ConfigureAwait(false)==0)
                    throw new EndOfStreamException("LanguageServer закрыл stdout");
                header.Add(single[0]); count=header.Count;
                // Caps the header at 8192 bytes so a stream that never sends the terminator cannot
                // grow it without bound.
                if(count>8192) throw new IOException("Слишком большой заголовок LSP");
            } while(count<4||header[count-4]!=13||header[count-3]!=10||header[count-2]!=13||header[count-1]!=10);
            int length=-1;
            foreach(string line in Encoding.ASCII.GetString(header.ToArray()).Split(new[]{"\r\n"},StringSplitOptions.RemoveEmptyEntries))
                if(line.StartsWith("Content-Length:",StringComparison.OrdinalIgnoreCase)){
                    // Substring(15) skips the 15 characters of "Content-Length:"; after Trim,
                    // NumberStyles.None accepts digits only, so signs or inner spaces fail, as
                    // does a second Content-Length line. Other header lines are ignored.
                    if(length!=-1||!int.TryParse(line.Substring(15).Trim(),NumberStyles.None,CultureInfo.InvariantCulture,out length))
                        throw new IOException("Некорректный Content-Length LSP");
                }
            // A header without Content-Length leaves length at -1 and fails here.
            if(length<0||length>MaximumMessageBytes) throw new IOException("Некорректный размер сообщения LSP");
            byte[] body=new byte[length];
            // A read may return fewer bytes than requested, so this loops until the whole body has
            // arrived.
            for(int offset=0;offset<length;)
            {
                int read=await stream.ReadAsync(body,offset,length-offset,cancellation).ConfigureAwait(false);
                if(read==0) throw new EndOfStreamException("Неполное сообщение LSP");
                offset+=read;
            }
            // With throwOnInvalidBytes set, malformed UTF-8 throws, which ends the read loop.
            return new UTF8Encoding(false,true).GetString(body);
        }

        /// <summary>
        /// Runs for the client's lifetime; any exception, including one from a malformed message,
        /// ends the loop and marks the connection broken.
        /// </summary>
        private async Task ReadResponsesAsync()
        {
            Exception exception;
            try
            {
                while(!lifetime.IsCancellationRequested)
                {
                    string text=await ReadMessageAsync(process.StandardOutput.BaseStream,lifetime.Token).ConfigureAwait(false);
                    var serializer=new JavaScriptSerializer{MaxJsonLength=MaximumMessageBytes};
                    var response=serializer.Deserialize<System.Collections.Generic.Dictionary<string,object>>(text);
                    object method;
                    object parameters;
                    if(response.TryGetValue("method",out method)&&(string)method=="pascalabc/nugetRestoreRequired"&&response.TryGetValue("params",out parameters))
                    {
                        var payloadSerializer=new JavaScriptSerializer();
                        // params arrive as a loose dictionary, so they are serialized back to JSON
                        // and deserialized into the typed payload.
                        var reason=payloadSerializer.Deserialize<Net10PackageRestoreRequired>(payloadSerializer.Serialize(parameters));
                        // Subscriber exceptions are traced and swallowed so a handler cannot stop
                        // the read loop.
                        try{var handler=PackageRestoreRequiredChanged;if(handler!=null)handler(reason);}
                        catch(Exception subscriberException){Trace.TraceWarning("NuGet state subscriber: {0}",subscriberException.Message);}
                        continue;
                    }
                    object progressMethod;
                    if(response.TryGetValue("method",out progressMethod)&&(string)progressMethod=="pascalabc/nugetRestoreProgress"&&response.TryGetValue("params",out parameters))
                    {
                        var progressSerializer=new JavaScriptSerializer();
                        var progress=progressSerializer.Deserialize<Net10RestoreProgress>(progressSerializer.Serialize(parameters));
                        // Progress reaches restore before subscribers see it.
                        restore.Observe(progress.operationId,progress.stage);
                        try{var handler=RestoreProgressChanged;if(handler!=null)handler(progress);}
                        catch(Exception subscriberException){Trace.TraceWarning("NuGet progress subscriber: {0}",subscriberException.Message);}
                        continue;
                    }
                    object idObject;
                    // Messages without an id, such as other notifications, are skipped.
                    if(!response.TryGetValue("id",out idObject)||idObject==null) continue;
                    int id=Convert.ToInt32(idObject,CultureInfo.InvariantCulture);
                    TaskCompletionSource<object> completion;
                    // A reply whose id is no longer pending, for example because its request timed
                    // out or was canceled, is dropped.
                    if(!pending.TryRemove(id,out completion)) continue;
                    // An error member fails the request, with the serialized error as the inner
                    // message; otherwise a missing result yields null.
                    if(response.ContainsKey("error"))
                        completion.TrySetException(new IOException("Ошибка запроса LanguageServer",
                            new IOException(new JavaScriptSerializer().Serialize(response["error"]))));
                    else { object result; response.TryGetValue("result",out result); completion.TrySetResult(result); }
                }
                // Reached only when lifetime is canceled between two messages.
                exception=new ObjectDisposedException("Net10LanguageClient");
            }
            catch(Exception error) { exception=error; }
            // Set before pending requests fail, so IsConnected is already false when their
            // awaiters resume and SendCoreAsync refuses new writes.
            broken=true;
            foreach(var item in pending)
            { TaskCompletionSource<object> removed; if(pending.TryRemove(item.Key,out removed)) removed.TrySetException(exception); }
            // ConnectionLost is raised only when the client was not disposed; after Dispose,
            // losing the connection is expected.
            if(!disposed) { try { var handler=ConnectionLost; if(handler!=null) handler(exception); } catch(Exception subscriberException) { Trace.TraceWarning("LSP connection subscriber: {0}",subscriberException.Message); } }
        }

        public async Task StopAsync()
        {
            try
            {
                // Sends the shutdown request, then the exit notification, then waits up to 1500 ms
                // on a pool thread so the caller's thread is not blocked.
                if(process==null||process.HasExited) return;
                await RequestAsync("shutdown",null).ConfigureAwait(false);
                await NotifyAsync("exit",null).ConfigureAwait(false);
                await Task.Run(delegate{return process.WaitForExit(1500);}).ConfigureAwait(false);
            }
            finally { Dispose(); }
        }

        /// <summary>
        /// Runs its body only once, under processLock; errors from killing a process that has
        /// already exited are ignored, and the process object is disposed in any case.
        /// </summary>
        public void Dispose()
        {
            lock(processLock)
            {
                if(disposed) return;
                disposed=true;
                lifetime.Cancel();
                try { if(process!=null&&!process.HasExited) process.Kill(); }
                catch(InvalidOperationException) {} catch(System.ComponentModel.Win32Exception) {}
                finally { if(process!=null) process.Dispose(); }
            }
        }
    }
}
