/*
 * Defines immutable records for a NuGet restore's inputs and results: a configuration naming
 * package and restore folders, sources and config files, and a resolved graph of packages with
 * dependency ranges and assembly lists, plus an exception that carries restore diagnostics.
 */
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using NuGet.Common;
using NuGet.Configuration;
using NuGet.ProjectModel;
using NuGet.Protocol;
using NuGet.Protocol.Core.Types;
using NuGet.Versioning;

namespace PascalABCNet.PackageServices;

public sealed record PackageSourceInfo(string Name, string Source);

public sealed record PackageRestoreConfiguration(
    string PackagesDirectory,
    string RestoreDirectory,
    IReadOnlyList<PackageSourceInfo> Sources,
    IReadOnlyList<string> ConfigurationFiles);

public sealed record ResolvedPackageDependency(string Id, string VersionRange);

public sealed record ResolvedPackage(
    string Id,
    string Version,
    string Directory,
    IReadOnlyList<ResolvedPackageDependency> Dependencies,
    IReadOnlyList<string> CompileAssemblies,
    IReadOnlyList<string> RuntimeAssemblies)
{
    /// <summary>
    /// Defaults to an empty array, so it is not null when an initializer leaves it unset.
    /// </summary>
    public IReadOnlyList<string> NativeLibraries { get; init; } = Array.Empty<string>();
}

public sealed record ResolvedPackageGraph(
    string TargetFramework,
    string AssetsFilePath,
    IReadOnlyList<ResolvedPackage> Packages,
    bool UsedCachedRestore,
    int InstalledPackageCount,
    IReadOnlyList<PackageDiagnostic> Diagnostics)
{
    /// <summary>
    /// Required, so every graph must be built with a configuration in its initializer.
    /// </summary>
    public required PackageRestoreConfiguration Configuration { get; init; }

    public string RuntimeIdentifier { get; init; } = "";

    public IReadOnlyList<PackageRequirement> InstalledPackages { get; init; } = Array.Empty<PackageRequirement>();
}

public sealed class PackageRestoreException : Exception
{
    public IReadOnlyList<PackageDiagnostic> Diagnostics { get; }

    /// <summary>
    /// The message joins only Error-severity diagnostics, one per line as "Code: Message", while
    /// the property keeps the full list of every severity.
    /// </summary>
    public PackageRestoreException(IReadOnlyList<PackageDiagnostic> diagnostics)
        : base("NuGet restore failed: " + string.Join(Environment.NewLine, diagnostics.Where(d => d.Severity == "Error").Select(d => d.Code + ": " + d.Message)))
    {
        Diagnostics = diagnostics;
    }
}
