/*
 * Checks the group loader's return codes, then the command-line host's load, demo and res modes,
 * both in process and through launcher programs that take the group, task and test from
 * environment variables.
 */
using System.IO;
using System.Linq;
using PT4Engine;
using Xunit;

namespace Compilers.Tests.ProblemBook
{
    [Collection("Console")]
    public class EngineTests
    {
        [Fact]
        public void LoaderLoadsAGroupAndReportsItsErrors()
        {
            // The loader is given bare group names, so the groups folder becomes the current
            // directory first.
            Directory.SetCurrentDirectory(Groups.Folder);
            var load = PT4nld.PT4NETLibLoader.GetNETLibLoader();
            // Resetting the book makes the library name checked below come from these loads only.
            Book.Reset();
            Assert.Equal(0, load("PT4ArrFind", 1));
            Assert.Equal(0, load("PT4ArrFind", 2));
            Assert.Equal("PT4ArrFind", Book.LibName);
            Assert.Equal(1, load("RobotField", 1));      // no type RobotField.RobotField
            Assert.Equal(3, load("DMCollect", 1));       // DMCollect.DMCollect has neither entry
            Assert.Equal(4, load("NoSuchGroup", 1));
            Assert.Equal(1, load("NoSuchGroup", 2));     // step 2 without a good step 1
        }

        [Fact]
        public void EngineStandInListsShowsAndLogs()
        {
            string group = Path.Combine(Groups.Folder, "PT4ArrFind");
            // Deleting the log first keeps the res output compared below from coming from an
            // earlier run.
            File.Delete(Path.Combine(Groups.Folder, PT4Host.Program.LogFile));
            string list = ConsoleCapture.Run(() => PT4Host.Program.Main(new[] { "load", group }));
            Assert.Contains("10 tasks", list);
            Assert.Contains("1 2 3 4 4a 5 6 7 8 9", list);
            string demo = ConsoleCapture.Run(() => PT4Host.Program.Main(new[] { "demo", group, "5", "2" }));
            Assert.Contains("PT4ArrFind 5, test 2 of 9", demo);
            Assert.Contains("Data:", demo);
            Assert.Contains("Expected results:", demo);
            Assert.Equal(demo, ConsoleCapture.Run(() => PT4Host.Program.Main(new[] { "res", group })));
        }

        [Fact]
        public void LaunchersReachTheStandInsModes()
        {
            // The launchers read the group, task and test from these variables rather than from
            // arguments.
            var env = new[] { ("PT4_GROUP", Path.Combine(Groups.Folder, "PT4ArrObj")), ("PT4_TASK", "21"), ("PT4_TEST", "1") };
            Assert.Contains("PT4ArrObj: Массивы объектов", Groups.RunProgram("PT4Load1.dll", env));
            string demo = Groups.RunProgram("PT4Demo2.dll", env);
            Assert.Contains("PT4ArrObj 21, test 1 of 5", demo);
            // Trimming the demo output lets it match inside the res output regardless of
            // surrounding whitespace.
            Assert.Contains(demo.Trim(), Groups.RunProgram("PT4Res1.dll", env));
        }
    }
}
