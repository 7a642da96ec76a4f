/*
 * Declares the data passed into and out of a NuGet package restore: the packages to fetch, with
 * the sources, directories and target settings to use; an exception signalling that restore must
 * be run explicitly; and diagnostics that may name a package.
 */
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using NuGet.Commands;
using NuGet.Common;
using NuGet.Configuration;
using NuGet.Frameworks;
using NuGet.LibraryModel;
using NuGet.Packaging.Core;
using NuGet.ProjectModel;
using NuGet.Protocol.Core.Types;
using NuGet.Versioning;

namespace PascalABCNet.PackageServices;

public sealed record PackageRequirement(string Id, string Version);

public sealed record PackageRestoreRequest
{
    /// <summary>
    /// Required, so every object initializer must set it, while Sources defaults to an empty list
    /// rather than null.
    /// </summary>
    public required IReadOnlyList<PackageRequirement> Packages { get; init; }
    public IReadOnlyList<string> Sources { get; init; } = [];
    public string? PackagesDirectory { get; init; }
    public string? RestoreDirectory { get; init; }
    public string? ProgramFilePath { get; init; }
    public string? ConfigurationDirectory { get; init; }
    public string? NuGetConfigFile { get; init; }
    /// <summary>
    /// Unless overridden, requests target .NET 10 on 64-bit Windows.
    /// </summary>
    public string TargetFramework { get; init; } = "net10.0";
    public string RuntimeIdentifier { get; init; } = "win-x64";
    public bool ForceRestore { get; init; }
    public bool LocalPackagesOnly { get; init; }
}

public sealed class PackageRestoreRequiredException : Exception
{
    public PackageRestoreRequiredException()
        : base("Packages must be restored explicitly.") { }
}

/// <summary>
/// Severity and Code are free-form strings, and PackageId stays null unless an initializer sets it.
/// </summary>
public sealed record PackageDiagnostic(
    string Severity, string Code, string Message)
{
    public string? PackageId { get; init; }
}
