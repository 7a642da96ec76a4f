// Stand-in for the .NET 10 compile worker of the IDE's .NET 10 integration: the program's Pascal
// compiler is not in this repo, so this worker compiles nothing. It takes one request line
// (JSON) on stdin and answers in the shapes of the plug-in's DTOs, one JSON line each:
// - "compile": the compile states for each file it gets (Net10CompilerEvent), then a response
//   (Net10CompileResponse) saying that no output was made, with one error that says why;
// - "publish": hands the program's built exe, its source folder and the runtime folder to the
//   package services' PackagePublisher.Publish, and answers with the published folder.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using PascalABCNet.PackageServices;

namespace PascalABCNet.CompileWorker
{
    public static class Program
    {
        public static int Main()
        {
            string? line = Console.In.ReadLine();
            if (line == null) return 1;
            var request = JsonNode.Parse(line)!.AsObject();
            int id = (int?)request["id"] ?? 0;
            string command = (string?)request["command"] ?? "compile";
            string mainFile = (string?)request["mainFile"] ?? "";
            var watch = Stopwatch.StartNew();
            var response = new JsonObject { ["id"] = id, ["workerPid"] = Environment.ProcessId, ["diagnostics"] = new JsonArray() };
            try
            {
                if (command == "publish")
                {
                    string published = PackagePublisher.Publish((string)request["outputFile"]!, mainFile, (string)request["runtimeDirectory"]!);
                    response["success"] = true;
                    response["result"] = published;
                    response["message"] = "Published to " + published;
                }
                else
                {
                    var files = request["files"]?.AsArray().Select(f => (string)f!["fileName"]!).ToList() ?? new System.Collections.Generic.List<string>();
                    int lines = request["files"]?.AsArray().Sum(f => ((string?)f!["text"] ?? "").Split('\n').Length) ?? 0;
                    State(id, "CompilationStarting", mainFile);
                    foreach (var file in files)
                    {
                        State(id, "BeginCompileFile", file);
                        State(id, "CompileInterface", file);
                        State(id, "CompileImplementation", file);
                        State(id, "EndCompileFile", file);
                    }
                    const string reason = "Компилятор .NET 10 не входит в этот репозиторий: программа не скомпилирована.";
                    Write(new JsonObject { ["id"] = id, ["event"] = "compilerMessage", ["message"] = reason });
                    State(id, "CompilationFinished", mainFile, 1, watch.Elapsed.TotalMilliseconds);
                    State(id, "Ready", mainFile, 1, watch.Elapsed.TotalMilliseconds, (uint)lines);
                    response["success"] = false;
                    response["message"] = reason;
                    response["diagnostics"] = new JsonArray(new JsonObject { ["severity"] = "error", ["fileName"] = mainFile, ["line"] = 0, ["column"] = 0, ["message"] = reason });
                }
            }
            catch (Exception error)
            {
                response["success"] = false;
                response["message"] = error.Message;
            }
            Write(response);
            return 0;
        }

        static void State(int id, string state, string fileName, int errors = 0, double elapsed = 0, uint lines = 0) =>
            Write(new JsonObject
            {
                ["id"] = id, ["event"] = "compilerState", ["state"] = state, ["fileName"] = fileName,
                ["errorCount"] = errors, ["warningCount"] = 0, ["elapsedMilliseconds"] = elapsed, ["linesCompiled"] = lines
            });

        static void Write(JsonObject message)
        {
            Console.Out.WriteLine(message.ToJsonString());
            Console.Out.Flush();
        }
    }
}
