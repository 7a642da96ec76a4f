using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PascalABCCompiler;
using VisualPascalABCPlugins;
using Xunit;

namespace Compilers.Net48.Tests
{
    public class CompileTests
    {
        [Fact]
        public void CompileReachesTheWorkerTheMessagesTheStatusAndTheErrorList()
        {
            using (var ide = new Ide())
            {
                var document = ide.Open("prog.pas", "begin\n  writeln(1);\nend.");
                // Select(true) comes first; the publish test shows that the .NET 10 actions are
                // enabled only after it.
                ide.Plugin.Select(true);
                var compiled = ide.Plugin.CompileAsync(false);
                // Ide.Wait pumps the message loop while the task runs, so UI work queued during
                // the compile still runs.
                var response = Ide.Wait(compiled);
                // Messages are read only once seven have arrived. Only messages[0] is pinned to a
                // place; the rest are checked for presence in any order.
                Ide.Pump(() => ide.Form.Messages.Items.Count >= 7);
                var messages = ide.Form.Messages.Items.Cast<string>().ToList();
                Assert.Equal("[.NET 10]STATE_START_COMPILING_ASSEMBLYprog.pas", messages[0]);
                Assert.Contains("[.NET 10]STATE_BEGINCOMPILEFILEprog.pas", messages);
                Assert.Contains(messages, m => m.StartsWith("[.NET 10] Компилятор .NET 10 не входит"));
                Assert.Contains("CM_1_ERROS", messages);
                Assert.Equal("STATETEXT_1_ERROS", ((StatusStrip)ide.Form.Controls.Find("statusStrip1", true)[0]).Items["toolStripStatusLabel5"].Text);
                // The result is a failure. Its message fills the third column, the message column,
                // of the first error-list row, and the bottom panel switches to the error list.
                Assert.False(response.success);
                Assert.True(ide.Form.ErrorListShown);
                Assert.Equal(response.message, ide.Form.ErrorList.Items[0].SubItems[2].Text);
            }
            // The error list takes errors first, then warnings; a failed build or a plain compile switches to it.
            var mixed = new Net10CompileResponse
            {
                success = false,
                diagnostics = new List<Net10Diagnostic>
                {
                    new Net10Diagnostic { severity = "warning", fileName = "a.pas", line = 2, column = 3, message = "unused" },
                    new Net10Diagnostic { severity = "error", fileName = "/src/b.pas", line = 5, column = 1, message = "bad" },
                    new Net10Diagnostic { severity = "error", line = 0, message = "no place" }
                }
            };
            var list = Net10Diagnostics.Create(mixed, "/src/main.pas");
            Assert.Equal(new[] { "bad", "no place", "unused" }, list.Select(e => e.Message));
            Assert.IsType<CommonWarning>(list[2]);
            Assert.Equal("/src/a.pas", ((CommonWarning)list[2]).FileName);
            // ChangeViewTab is true for the failed build and for a success with false. It is false
            // only for a success with true.
            Assert.True(Net10Diagnostics.ChangeViewTab(mixed, true));
            Assert.False(Net10Diagnostics.ChangeViewTab(new Net10CompileResponse { success = true }, true));
            Assert.True(Net10Diagnostics.ChangeViewTab(new Net10CompileResponse { success = true }, false));
        }

        [Fact]
        public void OutputIsRemovedOnlyWithBothDeleteOptionsAndPublishFoldersAreTemporary()
        {
            string root = Path.Combine(Path.GetTempPath(), "out-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(root, "a.pas");
            // The output folder is net10-output beside the source. It is computed from the path
            // alone, before any file exists.
            string output = Net10OutputCleanup.GetDirectory(source);
            Assert.Equal(Path.Combine(root, "net10-output"), output);
            Directory.CreateDirectory(output);
            File.WriteAllText(source, "begin end.");
            string exe = Path.Combine(output, "a.exe");
            File.WriteAllText(exe, "");
            // Either delete option alone leaves the output in place. An exe outside net10-output
            // is refused even with both options, so the folder still exists after these three
            // calls.
            Assert.False(Net10OutputCleanup.TryDelete(source, exe, true, false));
            Assert.False(Net10OutputCleanup.TryDelete(source, exe, false, true));
            Assert.False(Net10OutputCleanup.TryDelete(source, Path.Combine(root, "a.exe"), true, true));
            Assert.True(Directory.Exists(output));
            // With both options and the exe inside net10-output, the whole folder is removed while
            // the source beside it stays.
            Assert.True(Net10OutputCleanup.TryDelete(source, exe, true, true));
            Assert.False(Directory.Exists(output));
            Assert.True(File.Exists(source));
            string publish = Net10OutputCleanup.CreatePublishDirectory();
            Assert.StartsWith("PascalABC.NET-publish-", Path.GetFileName(publish));
            // The test root, an existing folder that CreatePublishDirectory did not make, is
            // refused.
            Assert.False(Net10OutputCleanup.TryDeletePublishDirectory(root));
            Assert.True(Net10OutputCleanup.TryDeletePublishDirectory(publish));
            Assert.False(Directory.Exists(publish));
        }

        [Fact]
        public void PublishItemHandsTheBuiltProgramToThePublisher()
        {
            using (var ide = new Ide())
            {
                var document = ide.Open("hello.pas", "begin end.");
                string output = Net10OutputCleanup.GetDirectory(document.FileName);
                Directory.CreateDirectory(output);
                // A small built program where the compile output would be.
                string runtime = Path.Combine(Path.GetDirectoryName(typeof(Ide).Assembly.Location), "runtime");
                File.Copy(Path.Combine(runtime, "PascalABCNet.PackageServices.dll"), Path.Combine(output, "hello.exe"));
                File.WriteAllText(Path.Combine(output, "hello.runtimeconfig.json"),
                    "{ \"runtimeOptions\": { \"tfm\": \"net10.0\", \"framework\": { \"name\": \"Microsoft.NETCore.App\", \"version\": \"10.0.0\" } } }");
                // The final assertion expects this same count, so the publisher must remove the
                // temporary folder it made.
                var before = Directory.GetDirectories(Path.GetTempPath(), "PascalABC.NET-publish-*").Length;
                Assert.False(ide.Plugin.PublishItem.Enabled);
                ide.Plugin.Select(true);
                Assert.True(ide.Plugin.PublishItem.Enabled);
                ide.Plugin.PublishItem.PerformClick();
                // The copy is expected under publish/hello in the documents' folder. A message
                // naming that folder marks the end.
                string published = Path.Combine(ide.Folder, "publish", "hello");
                Ide.Pump(() => ide.Form.Messages.Items.Cast<string>().Any(m => m.Contains(published)));
                Assert.True(File.Exists(Path.Combine(published, "hello.exe")));
                Assert.True(File.Exists(Path.Combine(published, "hello.runtimeconfig.json")));
                Assert.Equal(before, Directory.GetDirectories(Path.GetTempPath(), "PascalABC.NET-publish-*").Length);
            }
        }
    }
}
