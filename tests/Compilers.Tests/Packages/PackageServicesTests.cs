/*
 * Drives package restore, discovery, runtime manifests and publishing against a throwaway local
 * feed, with each test building its own TestFeed. A restore yields a ResolvedPackageGraph, which
 * the manifest and publish tests hand to PackageRuntimeManifestWriter and PackagePublisher
 * together with a program binary written beside the source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using PascalABCNet.PackageServices;
using Xunit;

namespace Compilers.Tests.Packages
{
    /// <summary>
    /// Restore progress and cancellation go through static members of PackageRestoreService, so
    /// these tests must not run in parallel or they would see each other's events.
    /// </summary>
    [CollectionDefinition("NuGet", DisableParallelization = true)]
    public class NuGetCollection { }

    [Collection("NuGet")]
    public class PackageServicesTests
    {
        /// <summary>
        /// Asks for exactly Tiny.Lib 1.2.0 for the feed's program, restoring under the feed root;
        /// localOnly forbids reaching the feed.
        /// </summary>
        static PackageRestoreRequest Request(TestFeed feed, bool localOnly = false) => new PackageRestoreRequest
        {
            Packages = new[] { new PackageRequirement("Tiny.Lib", "1.2.0") },
            ProgramFilePath = feed.Program,
            RestoreDirectory = Path.Combine(feed.Root, "restore"),
            RuntimeIdentifier = "linux-x64",
            LocalPackagesOnly = localOnly
        };

        /// <summary>
        /// Subscribes to the static progress event only for this one restore and unsubscribes in
        /// finally, so a failing restore leaves no handler behind; the lock guards the list against
        /// events raised on other threads.
        /// </summary>
        static async Task<(ResolvedPackageGraph, List<PackageRestoreProgress>)> Restore(PackageRestoreRequest request)
        {
            var progress = new List<PackageRestoreProgress>();
            Action<PackageRestoreProgress> handler = p => { lock (progress) progress.Add(p); };
            PackageRestoreService.RestoreProgress += handler;
            try { return (await new PackageRestoreService().RestoreAsync(request), progress); }
            finally { PackageRestoreService.RestoreProgress -= handler; }
        }

        [Fact]
        public async Task RestoreTakesTheExactVersionAndReportsProgress()
        {
            var feed = new TestFeed();
            // On a fresh feed nothing is local yet, so a local-only restore must ask for a restore
            // instead.
            await Assert.ThrowsAsync<PackageRestoreRequiredException>(() => new PackageRestoreService().RestoreAsync(Request(feed, localOnly: true)));
            var (graph, progress) = await Restore(Request(feed));
            var package = Assert.Single(graph.Packages);
            Assert.Equal(("Tiny.Lib", "1.2.0"), (package.Id, package.Version));
            Assert.StartsWith(feed.Packages, package.Directory);
            // Heartbeat entries are dropped so only the order of the begin, installed and end
            // stages is compared.
            Assert.Equal(new[] { "begin", "installed", "end" }, progress.Select(p => p.Stage).Where(s => s != "heartbeat"));
            Assert.Equal(1, progress.Last().InstalledCount);
            // Restored once, the package is local now.
            var (again, _) = await Restore(Request(feed, localOnly: true));
            Assert.Equal("1.2.0", again.Packages.Single().Version);
        }

        [Fact]
        public async Task PendingRestoresCanBeCancelled()
        {
            var feed = new TestFeed();
            var stages = new List<PackageRestoreProgress>();
            Action<PackageRestoreProgress> handler = p =>
            {
                lock (stages) stages.Add(p);
                // Cancelling from inside the begin event stops the restore that has just started.
                if (p.Stage == "begin")
                    PackageRestoreService.CancelPendingRestores();
            };
            PackageRestoreService.RestoreProgress += handler;
            try
            {
                // ThrowsAny also accepts derived exceptions such as TaskCanceledException.
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => new PackageRestoreService().RestoreAsync(Request(feed)));
            }
            finally { PackageRestoreService.RestoreProgress -= handler; }
            Assert.True(stages.Last().Cancelled);
            // The cancelled restore must leave no package folder behind.
            Assert.False(Directory.Exists(Path.Combine(feed.Packages, "tiny.lib")));
        }

        [Fact]
        public async Task DiscoveryFindsPackagesAndVersionsInTheConfiguredFeedAndTheCache()
        {
            var feed = new TestFeed();
            var discovery = new PackageDiscoveryService();
            var found = await discovery.SearchAsync(feed.Program, "Tiny");
            // Tinker.Tools does not start with "Tiny", and only the latest Tiny.Lib version is
            // listed.
            Assert.Equal(new[] { ("Tiny.Lib", "1.2.0") }, found.Select(s => (s.Id, s.Version)));
            // Versions come newest first; the third argument keeps only those matching "1.2".
            Assert.Equal(new[] { "1.2.0", "1.0.0" }, await discovery.GetVersionsAsync(feed.Program, "Tiny.Lib"));
            Assert.Equal(new[] { "1.2.0" }, await discovery.GetVersionsAsync(feed.Program, "Tiny.Lib", "1.2"));
            // Short prefixes are looked up in the local packages folder only.
            Assert.Empty(await discovery.SearchAsync(feed.Program, "Ti"));
            // After a restore, the same two-letter prefix finds the restored package in the local
            // folder.
            await Restore(Request(feed));
            Assert.Equal("tiny.lib", (await discovery.SearchAsync(feed.Program, "Ti")).Single().Id, ignoreCase: true);
            // An exact id ranks before ids that only start with the prefix.
            var ranked = PackageDiscoveryService.Rank(new[]
            {
                new PackageSuggestion("Tinker.Tools", "2.0.0", null, 900, "local"),
                new PackageSuggestion("Tin", "1.0.0", null, 1, "local"),
                new PackageSuggestion("Tin", "1.5.0", null, 1, "local")
            }, "tin");
            // The exact id "Tin" ranks first despite Tinker.Tools' larger number, and its two
            // entries collapse into the higher version 1.5.0.
            Assert.Equal(new[] { ("Tin", "1.5.0"), ("Tinker.Tools", "2.0.0") }, ranked.Select(s => (s.Id, s.Version)));
        }

        [Fact]
        public async Task ManifestPointsTheProgramAtThePackagesAndIsRemoved()
        {
            var feed = new TestFeed();
            var (graph, _) = await Restore(Request(feed));
            string exe = WriteProgram(feed);
            // Writes a .deps.json and .runtimeconfig.json beside the program, the latter probing
            // the local packages folder.
            PackageRuntimeManifestWriter.WriteForExecutable(graph, exe);
            var deps = JsonNode.Parse(File.ReadAllText(Path.ChangeExtension(exe, ".deps.json")));
            Assert.NotNull(deps["libraries"]["Tiny.Lib/1.2.0"]);
            var config = JsonNode.Parse(File.ReadAllText(Path.ChangeExtension(exe, ".runtimeconfig.json")));
            Assert.Contains(feed.Packages, config["runtimeOptions"]["additionalProbingPaths"].AsArray().Select(p => (string)p));
            // Removing the generated manifest deletes the .deps.json file.
            PackageRuntimeManifestWriter.RemoveGeneratedManifest(exe);
            Assert.False(File.Exists(Path.ChangeExtension(exe, ".deps.json")));
        }

        [Fact]
        public async Task PublishCollectsTheProgramItsConfigAndItsPackages()
        {
            var feed = new TestFeed();
            var (graph, _) = await Restore(Request(feed));
            string exe = WriteProgram(feed);
            PackageRuntimeManifestWriter.WriteForExecutable(graph, exe);
            // The third argument is the folder of the running runtime's core assembly; the result
            // is publish/program under the feed root.
            string published = PackagePublisher.Publish(exe, feed.Program, Path.GetDirectoryName(typeof(object).Assembly.Location));
            Assert.Equal(Path.Combine(feed.Root, "publish", "program"), published);
            var files = Directory.GetFiles(published).Select(Path.GetFileName).ToArray();
            Assert.Contains("program.dll", files);
            Assert.Contains("program.runtimeconfig.json", files);
            Assert.Contains("Tiny.Lib.dll", files);
            // The published config no longer probes the local packages folder.
            Assert.DoesNotContain("additionalProbingPaths", File.ReadAllText(Path.Combine(published, "program.runtimeconfig.json")));
        }

        [Fact]
        public async Task PackageAssembliesThatTheRuntimeProvidesAreDropped()
        {
            var feed = new TestFeed();
            var (graph, _) = await Restore(Request(feed));
            var names = graph.Packages.Single().RuntimeAssemblies.Select(Path.GetFileName).ToArray();
            // Of the two assemblies packed in 1.2.0 only Tiny.Lib.dll stays, because the runtime
            // already provides System.Text.Json.dll.
            Assert.Equal(new[] { "Tiny.Lib.dll" }, names);
        }

        /// <summary>
        /// A built program beside the source: a managed exe and its runtimeconfig.
        /// </summary>
        static string WriteProgram(TestFeed feed)
        {
            string exe = Path.Combine(feed.Root, "program.dll");
            // Any real managed assembly serves as the program binary.
            File.Copy(typeof(GOLDParserEngine.Token).Assembly.Location, exe);
            File.WriteAllText(Path.ChangeExtension(exe, ".runtimeconfig.json"),
                "{ \"runtimeOptions\": { \"tfm\": \"net10.0\", \"framework\": { \"name\": \"Microsoft.NETCore.App\", \"version\": \"10.0.0\" } } }");
            return exe;
        }
    }
}
