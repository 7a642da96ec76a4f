/*
 * Restores a set of exact-version NuGet packages for one of two supported target frameworks and
 * reports where each package's files are. It builds an in-memory PackageReference project, runs
 * NuGet's restore runner under a file lock, then reads the assets file to list each package's
 * folder, dependencies, compile and runtime assemblies, and native files. RestoreAsync wraps the
 * work in a RestoreOperation. The operation registers itself in a static dictionary, so
 * CancelPendingRestores can reach it, and in an AsyncLocal, so the logger can report installs. The
 * operation raises begin, heartbeat, installed and end events to RestoreProgress subscribers. In
 * local-only mode, restore failures and missing assets become PackageRestoreRequiredException.
 */
using System;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using NuGet.Common;
using NuGet.Configuration;
using NuGet.Frameworks;
using NuGet.Packaging;
using NuGet.Versioning;
using NuGet.LibraryModel;
using NuGet.Commands;
using NuGet.ProjectModel;
using NuGet.RuntimeModel;
using NuGet.Protocol.Core.Types;

namespace PascalABCNet.PackageServices;

/// <summary>
/// Shared NuGet graph resolution and restore service.
/// </summary>
public sealed class PackageRestoreService
{
    /// <summary>
    /// Resolves the restore environment and returns its configuration without restoring anything or
    /// validating the framework.
    /// </summary>
    public PackageRestoreConfiguration GetConfiguration(PackageRestoreRequest request)
    {
        ArgumentNullException.ThrowIfNull(request);
        return RestoreEnvironment.Resolve(request).Configuration;
    }

    /// <summary>Builds an exact-version NuGet dependency graph and resolves its assemblies and native files.</summary>
    public async Task<ResolvedPackageGraph> RestoreAsync(
        PackageRestoreRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        cancellationToken.ThrowIfCancellationRequested();
        ArgumentNullException.ThrowIfNull(request.Packages);
        // The framework strings are compared whole and case-insensitively, so "NET10.0" passes but
        // "net8.0" or "net10.0-windows" is rejected.
        if (!string.Equals(request.TargetFramework, "net10.0", StringComparison.OrdinalIgnoreCase)
            && !string.Equals(request.TargetFramework, "net10.0-windows10.0.19041.0", StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException(
                "Only net10.0 and net10.0-windows10.0.19041.0 are supported.",
                nameof(request));
        }

        var environment = RestoreEnvironment.Resolve(request);
        // In local-only mode the packages directory becomes the only source, so a package that is
        // not already there makes the restore fail. A missing directory fails before any lock is
        // taken.
        if (request.LocalPackagesOnly)
        {
            if (!Directory.Exists(environment.Configuration.PackagesDirectory))
                throw new PackageRestoreRequiredException();
            // Produces a copy of the environment with only Sources replaced, so the shared
            // configuration is left as it was.
            environment = environment with
            {
                Sources = [new PackageSource(environment.Configuration.PackagesDirectory)]
            };
        }

        // The operation's token source is linked to the caller's token, so either the caller or
        // CancelPendingRestores can cancel the restore.
        using var operation = new RestoreOperation(request, cancellationToken);
        try
        {
            // The lock file sits in the restore directory, so restores sharing that directory run
            // one at a time instead of overwriting each other's project and assets files.
            return await operation.RunAsync(async token => await NuGet.Common.ConcurrencyUtilities.ExecuteWithFileLockedAsync(
                Path.Combine(environment.Configuration.RestoreDirectory, "PascalABCNET.restore"),
                lockedToken => RestoreCoreAsync(request, environment, lockedToken),
                token)
            ).ConfigureAwait(false);
        }
        catch (PackageRestoreException) when (request.LocalPackagesOnly)
        {
            // In local-only mode a failed restore only means the local folder lacks something, so
            // the caller is told a full restore is required instead.
            throw new PackageRestoreRequiredException();
        }
        catch (FileNotFoundException) when (request.LocalPackagesOnly)
        {
            // GetAssets throws FileNotFoundException when a selected asset is absent from disk,
            // which in local-only mode is also treated as a restore being required.
            throw new PackageRestoreRequiredException();
        }
    }

    /// <summary>Subscribe for restore lifecycle and package extraction events.</summary>
    public static event Action<PackageRestoreProgress>? RestoreProgress;
    /// <summary>
    /// Keyed by each operation's own id. An entry exists only while RunAsync is executing.
    /// </summary>
    private static readonly ConcurrentDictionary<string, RestoreOperation> ActiveRestores = new();
    /// <summary>
    /// Flows through NuGet's async calls, so the shared logger code can find the operation whose
    /// restore produced a message.
    /// </summary>
    private static readonly AsyncLocal<RestoreOperation?> CurrentRestore = new();
    /// <summary>Cancels all restores currently using this API.</summary>
    public static void CancelPendingRestores()
    {
        foreach (var operation in ActiveRestores.Values)
        {
            // An operation may be disposed between enumeration and this call; that case is
            // ignored.
            try { operation.Cancellation.Cancel(); } catch (ObjectDisposedException) { }
        }
    }

    private sealed class DiagnosticLogger : LoggerBase
    {
        internal ConcurrentQueue<PackageDiagnostic> Messages { get; } = new();
        internal ConcurrentQueue<string> InstalledPackageIds { get; } = new();
        public override void Log(ILogMessage message)
        {
            // Example: "Installed Foo 1.2.3 from src" gives installed "Foo 1.2.3 from src" and end
            // 3, so "Foo" is queued. The next space is at 9, so "Foo 1.2.3" goes to progress. With
            // no second space only "Foo" is sent. With no space at all the message is ignored.
            if (message.Level == NuGet.Common.LogLevel.Information && message.Message.StartsWith("Installed ", StringComparison.Ordinal))
            {
                var installed = message.Message["Installed ".Length..];
                var end = installed.IndexOf(' ');
                if (end > 0)
                {
                    InstalledPackageIds.Enqueue(installed[..end]);
                    var version = installed.IndexOf(' ', end + 1);
                    CurrentRestore.Value?.Installed(version > end ? installed[..version] : installed[..end]);
                }
            }
            // Only warnings and errors become diagnostics. The package ID is filled in when NuGet
            // supplies a restore log message.
            if (message.Level is NuGet.Common.LogLevel.Warning or NuGet.Common.LogLevel.Error)
                Messages.Enqueue(new(message.Level.ToString(), message.Code.ToString(), message.Message)
                {
                    PackageId = (message as IRestoreLogMessage)?.LibraryId
                });
        }
        /// <summary>
        /// Logging is synchronous, so the async form just delegates.
        /// </summary>
        public override Task LogAsync(ILogMessage message) { Log(message); return Task.CompletedTask; }
    }

    private sealed class RestoreOperation : IDisposable
    {
        internal readonly CancellationTokenSource Cancellation;
        /// <summary>
        /// Starts as the comma-joined requested IDs and is then replaced by the most recently
        /// installed package for later reports.
        /// </summary>
        private string package;
        /// <summary>
        /// Incremented with Interlocked and read with Volatile, because heartbeats run on a
        /// different task from installs.
        /// </summary>
        private int installed;
        private readonly string id = Guid.NewGuid().ToString("N");
        private readonly Stopwatch clock = Stopwatch.StartNew();
        /// <summary>
        /// Separate from Cancellation, so the heartbeat loop stops when the work finishes and not
        /// only when the restore is cancelled.
        /// </summary>
        private readonly CancellationTokenSource heartbeat = new();
        internal RestoreOperation(PackageRestoreRequest request, CancellationToken token)
        {
            Cancellation = CancellationTokenSource.CreateLinkedTokenSource(token);
            package = string.Join(", ", request.Packages.Where(p => p is not null).Select(p => p.Id));
        }
        internal async Task<ResolvedPackageGraph> RunAsync(
            Func<CancellationToken, Task<ResolvedPackageGraph>> action)
        {
            // The previous value is put back in finally, so a nested or following restore on the
            // same flow sees the right operation.
            var previous = CurrentRestore.Value;
            CurrentRestore.Value = this;
            ActiveRestores[id] = this;
            Report("begin");
            var pulse = PulseAsync();
            try { return await action(Cancellation.Token).ConfigureAwait(false); }
            finally
            {
                // The heartbeat is stopped and awaited before "end" is reported, so no heartbeat
                // event can arrive after the end event.
                heartbeat.Cancel();
                await pulse.ConfigureAwait(false);
                // Removed before reporting "end", so CancelPendingRestores no longer reaches a
                // finished operation.
                ActiveRestores.TryRemove(id, out _);
                Report("end");
                CurrentRestore.Value = previous;
            }
        }
        private async Task PulseAsync()
        {
            try
            {
                while (true)
                {
                    // Emits one heartbeat roughly every second. Cancelling the heartbeat ends the
                    // delay with an exception, which the filter below swallows only for that
                    // token.
                    await Task.Delay(1000, heartbeat.Token).ConfigureAwait(false);
                    Report("heartbeat");
                }
            }
            catch (OperationCanceledException) when (heartbeat.IsCancellationRequested) { }
        }
        /// <summary>
        /// Called from the logger through CurrentRestore for each install message.
        /// </summary>
        internal void Installed(string packageId)
        {
            package = packageId;
            Interlocked.Increment(ref installed);
            Report("installed");
        }
        private void Report(string stage)
        {
            // The snapshot records elapsed milliseconds since the operation was created and
            // whether cancellation has been requested.
            var progress = new PackageRestoreProgress(
                id, stage, package, Volatile.Read(ref installed),
                clock.ElapsedMilliseconds, Cancellation.IsCancellationRequested);
            // Copying the delegate first keeps a concurrent unsubscribe from changing the list
            // mid-loop.
            var handlers = RestoreProgress;
            if (handlers is null)
                return;
            foreach (var handler in handlers.GetInvocationList().Cast<Action<PackageRestoreProgress>>())
            {
                // Each subscriber is called separately, so a throwing handler is traced and
                // neither stops the others nor the restore.
                try { handler(progress); } catch (Exception ex) { Trace.TraceWarning("NuGet progress: {0}", ex.Message); }
            }
        }
        /// <summary>
        /// Cancellation is disposed here, which is why CancelPendingRestores tolerates
        /// ObjectDisposedException.
        /// </summary>
        public void Dispose() { Cancellation.Dispose(); heartbeat.Dispose(); }
    }

    private static async Task<ResolvedPackageGraph> RestoreCoreAsync(
        PackageRestoreRequest request, RestoreEnvironment environment, CancellationToken cancellationToken)
    {
        var framework = NuGetFramework.ParseFolder(request.TargetFramework);
        // An explicit RuntimeIdentifier wins. Otherwise x64 Windows gives "win-x64", a linux-x64
        // runtime gives "linux-x64", and anything else, such as Windows on Arm64, gives null,
        // meaning portable assets only.
        var rid = request.RuntimeIdentifier ?? (OperatingSystem.IsWindows()
            && RuntimeInformation.ProcessArchitecture == Architecture.X64
            ? "win-x64" : OperatingSystem.IsLinux()
            && RuntimeInformation.RuntimeIdentifier == "linux-x64" ? "linux-x64" : null);
        // Only an explicitly requested identifier can reach this check with an unsupported value.
        if (rid is not ("win-x64" or "linux-x64" or null))
            throw new ArgumentException("Native NuGet assets currently support win-x64 and linux-x64.", nameof(request));

        // IDs are compared case-insensitively, so "Foo" and "foo" repeated with equal versions
        // collapse into one entry, while different versions are rejected.
        var packageVersions = new Dictionary<string, NuGetVersion>(StringComparer.OrdinalIgnoreCase);
        foreach (var package in request.Packages)
        {
            ArgumentNullException.ThrowIfNull(package);
            ArgumentException.ThrowIfNullOrWhiteSpace(package.Id);
            if (!PackageIdValidator.IsValidPackageId(package.Id))
                throw new ArgumentException("Invalid package ID: " + package.Id, nameof(request));
            // Only a single version parses, so a range such as "[1.0,2.0)" is refused.
            if (!NuGetVersion.TryParse(package.Version, out var parsedVersion))
                throw new ArgumentException("An exact package version is required: " + package.Version, nameof(request));
            if (packageVersions.TryGetValue(package.Id, out var existingVersion) && existingVersion != parsedVersion)
                throw new ArgumentException("Conflicting requested versions of " + package.Id, nameof(request));
            packageVersions[package.Id] = parsedVersion;
        }
        var packagesDirectory = environment.Configuration.PackagesDirectory;
        var restoreDirectory = environment.Configuration.RestoreDirectory;
        Directory.CreateDirectory(restoreDirectory);
        var projectPath = Path.Combine(restoreDirectory, "PascalPackageRestore.csproj");
        // Sorting by ID keeps the spec the same for the same request. Both inclusive bounds pin
        // exactly one version, e.g. [1.2.3, 1.2.3]. Only runtime, compile and native assets are
        // included.
        var dependencies = packageVersions
            .OrderBy(p => p.Key, StringComparer.OrdinalIgnoreCase)
            .Select(p => new LibraryDependency
            {
                LibraryRange = new LibraryRange(
                    p.Key,
                    new VersionRange(p.Value, true, p.Value, true, null, null),
                    LibraryDependencyTarget.Package),
                IncludeType = LibraryIncludeFlags.Runtime | LibraryIncludeFlags.Compile | LibraryIncludeFlags.Native,
                SuppressParent = LibraryIncludeFlags.None
            })
            .ToImmutableArray();
        // One framework entry is created. A runtime graph file is only supplied when a runtime
        // identifier is in use.
        var packageSpec = new PackageSpec(new[]
        {
            new TargetFrameworkInformation
            {
                FrameworkName = framework,
                TargetAlias = request.TargetFramework,
                RuntimeIdentifierGraphPath = rid is null ? null : PrepareRuntimeGraphFile(restoreDirectory),
                Dependencies = dependencies
            }
        })
        {
            // Declaring the identifier in RuntimeGraph makes NuGet add a runtime-specific target
            // beside the portable one. Auditing and writing the dependency graph spec are switched
            // off.
            Name = "PascalPackageRestore",
            FilePath = projectPath,
            RuntimeGraph = rid is null ? RuntimeGraph.Empty : new RuntimeGraph([new RuntimeDescription(rid)]),
            RestoreMetadata = new ProjectRestoreMetadata
            {
                ProjectStyle = ProjectStyle.PackageReference,
                ProjectName = "PascalPackageRestore",
                ProjectPath = projectPath,
                ProjectUniqueName = projectPath,
                OutputPath = restoreDirectory,
                PackagesPath = packagesDirectory,
                Sources = environment.Sources.ToList(),
                ConfigFilePaths = environment.Configuration.ConfigurationFiles.ToList(),
                FallbackFolders = NuGet.Configuration.SettingsUtility.GetFallbackPackageFolders(environment.Settings).ToList(),
                TargetFrameworks = new[]
                {
                    new ProjectRestoreMetadataFrameworkInfo(framework) { TargetAlias = request.TargetFramework }
                },
                OriginalTargetFrameworks = [request.TargetFramework],
                RestoreAuditProperties = new RestoreAuditProperties { EnableAudit = "false" },
                RestoreDoNotWriteDependencyGraphSpec = true
            }
        };
        // The spec holds this single project and marks it for restore.
        var dependencyGraph = new DependencyGraphSpec();
        dependencyGraph.AddProject(packageSpec);
        dependencyGraph.AddRestore(projectPath);

        var logger = new DiagnosticLogger();
        using var cache = new SourceCacheContext();
        // Exactly one summary is expected because only one project is restored. A no-op restore is
        // allowed unless ForceRestore is set, and parallel restore is disabled.
        var summary = (await RestoreRunner.RunAsync(new RestoreArgs
        {
            Log = logger,
            CacheContext = cache,
            GlobalPackagesFolder = packagesDirectory,
            Sources = environment.Sources.Select(source => source.Source).ToList(),
            AllowNoOp = !request.ForceRestore,
            DisableParallel = true,
            PreLoadedRequestProviders = { new DependencyGraphSpecRequestProvider(new RestoreCommandProvidersCache(), dependencyGraph, environment.Settings) }
        }, cancellationToken).ConfigureAwait(false)).Single();
        // Diagnostics are captured whether or not the restore succeeded, so a failure carries them
        // in the exception.
        var diagnostics = logger.Messages.ToArray();
        if (!summary.Success)
            throw new PackageRestoreException(diagnostics);

        var assetsPath = Path.Combine(restoreDirectory, LockFileFormat.AssetsFileName);
        var lockFile = new LockFileFormat().Read(assetsPath, logger) ?? throw new InvalidDataException("NuGet did not produce a valid assets file.");
        // Picks the runtime-specific target when an identifier is used, otherwise the target with
        // no identifier. Single throws if there is not exactly one.
        var target = lockFile.Targets.Single(t => t.TargetFramework.Equals(framework)
            && (rid is null ? string.IsNullOrEmpty(t.RuntimeIdentifier) : t.RuntimeIdentifier == rid));
        // Only package libraries are reported, sorted by ID.
        var resolvedPackages = target.Libraries
            .Where(library => library.Type == "package")
            .OrderBy(library => library.Name, StringComparer.OrdinalIgnoreCase)
            .Select(library =>
            {
                var id = library.Name ?? throw new InvalidDataException("A restored package has no ID.");
                var version = library.Version ?? throw new InvalidDataException("A restored package has no version.");
                var entry = lockFile.Libraries.Single(l => l.Name == library.Name && l.Version == library.Version && l.Type == "package");
                // The first package folder that holds the package's relative path is used, so the
                // global packages folder is checked before fallback folders in whatever order the
                // assets file lists them.
                var path = lockFile.PackageFolders.Select(folder => GetPackagePath(folder.Path, entry.Path)).FirstOrDefault(Directory.Exists)
                    ?? throw new DirectoryNotFoundException("Restored package directory is missing: " + id);
                return new ResolvedPackage(id, version.ToNormalizedString(), path,
                    Array.AsReadOnly(library.Dependencies
                        .Select(d => new ResolvedPackageDependency(d.Id, d.VersionRange.ToNormalizedString())).ToArray()),
                    FrameworkAssemblyPolicy.ExcludeProvidedAssemblies(GetAssemblies(path, library.CompileTimeAssemblies)),
                    FrameworkAssemblyPolicy.ExcludeProvidedAssemblies(GetAssemblies(path, library.RuntimeAssemblies)))
                {
                    NativeLibraries = GetAssets(path, library.NativeLibraries)
                };
            }).ToArray();
        // Only packages the logger saw installed in this run are listed, so a no-op restore yields
        // an empty list.
        var installedIds = logger.InstalledPackageIds.ToHashSet(StringComparer.OrdinalIgnoreCase);
        var installedPackages = resolvedPackages
            .Where(package => installedIds.Contains(package.Id))
            .Select(package => new PackageRequirement(package.Id, package.Version))
            .ToArray();

        // The portable target always exists in the assets file, so the runtime target can be
        // compared against it.
        var portable = lockFile.Targets.Single(t => t.TargetFramework.Equals(framework)
            && string.IsNullOrEmpty(t.RuntimeIdentifier));
        // Runtime assets matter if the targets list different library counts, or a library is
        // absent from portable, or it has native files, or its runtime assembly paths differ.
        // Without a runtime identifier both targets are the same, so this is false.
        var hasNativeAssets = target.Libraries.Count != portable.Libraries.Count
            || target.Libraries.Any(library =>
            {
                var parent = portable.Libraries.FirstOrDefault(p => p.Name == library.Name && p.Version == library.Version);
                return parent is null || library.NativeLibraries.Count != 0
                    || !library.RuntimeAssemblies.Select(a => a.Path).SequenceEqual(parent.RuntimeAssemblies.Select(a => a.Path));
            });
        // An explicit identifier is always returned. An inferred one is returned only when it
        // changed the selected assets, otherwise null signals that the portable layout is enough.
        return new ResolvedPackageGraph(request.TargetFramework, assetsPath, Array.AsReadOnly(resolvedPackages),
            summary.NoOpRestore, summary.InstallCount, Array.AsReadOnly(diagnostics))
        {
            Configuration = environment.Configuration,
            RuntimeIdentifier = request.RuntimeIdentifier ?? (hasNativeAssets ? rid : null),
            InstalledPackages = Array.AsReadOnly(installedPackages)
        };
    }

    /// <summary>
    /// Only .dll items count as assemblies. Other files in those groups are dropped.
    /// </summary>
    private static IReadOnlyList<string> GetAssemblies(
        string directory, IEnumerable<LockFileItem> items) =>
        GetAssets(directory, items.Where(item => item.Path.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)));

    private static IReadOnlyList<string> GetAssets(
        string directory, IEnumerable<LockFileItem> items)
    {
        var assets = items
            .Where(item => Path.GetFileName(item.Path) != "_._")
            .Select(item => GetPackagePath(directory, item.Path))
            .ToArray();
        foreach (var asset in assets)
        {
            // Each listed asset must exist. The FileNotFoundException is what local-only mode
            // turns into PackageRestoreRequiredException.
            if (!File.Exists(asset))
                throw new FileNotFoundException("A selected NuGet assembly is missing.", asset);
        }
        return Array.AsReadOnly(assets);
    }

    private static string PrepareRuntimeGraphFile(string restoreDirectory)
    {
        using var stream = typeof(PackageRestoreService).Assembly.GetManifestResourceStream(
            "PascalABCNet.PackageServices.PortableRuntimeIdentifierGraph.json")!;
        using var reader = new StreamReader(stream);
        var content = reader.ReadToEnd();
        var path = Path.Combine(restoreDirectory, "PortableRuntimeIdentifierGraph.json");
        // The embedded graph is rewritten only when the file is missing or its text differs,
        // leaving an identical file untouched.
        if (!File.Exists(path) || File.ReadAllText(path) != content)
            File.WriteAllText(path, content);
        return path;
    }

    private static string GetPackagePath(string directory, string relativePath)
    {
        // The trailing separator stops a sibling such as "/pkgs/foo2" from passing as being inside
        // "/pkgs/foo".
        var root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(directory)) + Path.DirectorySeparatorChar;
        var path = Path.GetFullPath(Path.Combine(root,
            relativePath.Replace('/', Path.DirectorySeparatorChar)));
        // Example: an item path of "../other/x.dll" resolves outside the root and throws. The
        // comparison ignores case only on Windows.
        if (!path.StartsWith(root, OperatingSystem.IsWindows()
            ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
        {
            throw new InvalidDataException("NuGet asset path escapes its package directory: " + relativePath);
        }
        return path;
    }
}
