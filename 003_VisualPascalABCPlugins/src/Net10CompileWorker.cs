/*
 * Starts the worker as a separate dotnet process for each request on a thread-pool task, writes
 * the serialized request to its standard input, then reads its UTF-8 output line by line until the
 * output ends. Lines that carry an "event" key go to the callback as they arrive, on the worker
 * task's thread rather than the UI thread. Every other line replaces the response, so the last
 * such line wins. If no response line came at all, a failure response with a fixed message is
 * returned instead of null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace VisualPascalABCPlugins
{
    /// <summary>
    /// Runs the .NET 10 compile worker (PascalABCNet.CompileWorker.dll in the runtime folder) for
    /// one request: the request goes to it as one JSON line, and each line it answers is a
    /// Net10CompilerEvent or, last, the Net10CompileResponse.
    /// </summary>
    internal sealed class Net10CompileWorker
    {
        private readonly string dotnetPath, runtimeDirectory;

        internal Net10CompileWorker(string dotnetPath, string runtimeDirectory)
        {
            this.dotnetPath = dotnetPath;
            this.runtimeDirectory = runtimeDirectory;
        }

        internal Task<Net10CompileResponse> RunAsync(object request, Action<Net10CompilerEvent> onEvent, string workingDirectory = null)
        {
            return Task.Run(() =>
            {
                string worker = Path.Combine(runtimeDirectory, "PascalABCNet.CompileWorker.dll");
                var start = new ProcessStartInfo(dotnetPath, "\"" + worker + "\"")
                {
                    WorkingDirectory = workingDirectory ?? runtimeDirectory, UseShellExecute = false, CreateNoWindow = true,
                    RedirectStandardInput = true, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8
                };
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                using (var process = Process.Start(start))
                {
                    // The writer is disposed before any reading, so the worker's stdin is closed
                    // once the single line is sent; UTF8Encoding(false) writes no byte-order mark
                    // ahead of the JSON.
                    using (var input = new StreamWriter(process.StandardInput.BaseStream, new UTF8Encoding(false)))
                        input.WriteLine(json.Serialize(request));
                    Net10CompileResponse response = null;
                    string line;
                    while ((line = process.StandardOutput.ReadLine()) != null)
                    {
                        if (line.Trim().Length == 0) continue;
                        // Each line is parsed twice: once into a dictionary to look for the event
                        // key, then again into the matching type.
                        if (json.Deserialize<Dictionary<string, object>>(line).ContainsKey("event")) onEvent(json.Deserialize<Net10CompilerEvent>(line));
                        else response = json.Deserialize<Net10CompileResponse>(line);
                    }
                    process.WaitForExit();
                    return response ?? new Net10CompileResponse { success = false, message = "Компилятор .NET 10 завершился без ответа." };
                }
            });
        }
    }
}
