/*
 * Looks up NuGet package ids and versions for a program file, using the sources and packages
 * folder that RestoreEnvironment resolves for it. SearchAsync queries each source's search
 * resource when the prefix has three or more characters, and scans the local packages folder when
 * it is shorter. GetVersionsAsync collects stable versions of one id across the sources. Both
 * methods query sources one after another and keep the last failure. They throw an IOException
 * only when nothing was found and some source failed. Rank merges the hits from several sources
 * into one entry per id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NuGet.Common;
using NuGet.Configuration;
using NuGet.Protocol;
using NuGet.Protocol.Core.Types;
using NuGet.Versioning;

namespace PascalABCNet.PackageServices;

/// <summary>
/// Version is a normalized stable version string. Downloads is 0 when unknown, and Source is the
/// source name, or empty for local results.
/// </summary>
public sealed record PackageSuggestion(
    string Id,
    string Version,
    string? Description,
    long Downloads,
    string Source);

public sealed class PackageDiscoveryService
{
    public async Task<IReadOnlyList<PackageSuggestion>> SearchAsync(
        string programFilePath,
        string prefix,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(programFilePath);
        prefix = (prefix ?? string.Empty).Trim();
        // Short prefixes skip the network and only match folder names in the local packages
        // directory, so "js" lists local folders whose names start with js.
        if (prefix.Length < 3)
            return SearchLocal(programFilePath, prefix);
        // An empty package list is passed because only the resolved sources are used here.
        var environment = RestoreEnvironment.Resolve(
            new PackageRestoreRequest { Packages = [], ProgramFilePath = programFilePath });
        var candidates = new List<PackageSuggestion>();
        Exception? failure = null;
        foreach (var source in environment.Sources)
        {
            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                var provider = Repository.Factory.GetCoreV3(source);
                var search = await provider.GetResourceAsync<PackageSearchResource>(cancellationToken)
                    .ConfigureAwait(false);
                if (search is null) continue;
                // Each source is asked for at most 100 hits from offset 0, and prerelease
                // identities are filtered out again below.
                var results = await search.SearchAsync(prefix, new SearchFilter(includePrerelease: false),
                    0, 100, NullLogger.Instance, cancellationToken).ConfigureAwait(false);
                foreach (var result in results)
                {
                    var version = result.Identity?.Version;
                    if (version is not null && !version.IsPrerelease)
                        candidates.Add(new PackageSuggestion(result.Identity!.Id,
                            version.ToNormalizedString(), result.Description,
                            result.DownloadCount ?? 0, source.Name));
                }
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) { throw; }
            catch (Exception ex) { failure = ex; }
        }
        // A failing source is tolerated as long as another source produced results, and the
        // exception kept is the last one seen.
        if (candidates.Count == 0 && failure is not null)
            throw new IOException("NuGet package search failed for all configured sources.", failure);
        return Rank(candidates, prefix);
    }

    public async Task<IReadOnlyList<string>> GetVersionsAsync(
        string programFilePath,
        string packageId,
        string prefix = "",
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(programFilePath);
        ArgumentException.ThrowIfNullOrWhiteSpace(packageId);
        var environment = RestoreEnvironment.Resolve(
            new PackageRestoreRequest { Packages = [], ProgramFilePath = programFilePath });
        // The set drops versions that more than one source reports.
        var versions = new HashSet<NuGetVersion>();
        Exception? failure = null;
        using var cache = new SourceCacheContext();
        foreach (var source in environment.Sources)
        {
            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                var resource = await Repository.Factory.GetCoreV3(source)
                    .GetResourceAsync<FindPackageByIdResource>(cancellationToken).ConfigureAwait(false);
                if (resource is null) continue;
                foreach (var version in await resource.GetAllVersionsAsync(
                             packageId, cache, NullLogger.Instance, cancellationToken).ConfigureAwait(false))
                {
                    // The prefix is matched against the normalized string, so "1.2" matches both
                    // 1.2.0 and 1.20.3.
                    if (!version.IsPrerelease &&
                        version.ToNormalizedString().StartsWith(prefix ?? "", StringComparison.OrdinalIgnoreCase))
                        versions.Add(version);
                }
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) { throw; }
            catch (Exception ex) { failure = ex; }
        }
        if (versions.Count == 0 && failure is not null)
            throw new IOException("NuGet version lookup failed for all configured sources.", failure);
        // Versions are ordered newest first and capped at 30.
        return versions.OrderDescending().Take(30).Select(v => v.ToNormalizedString()).ToArray();
    }

    /// <summary>
    /// Keeps the highest version per id, compared without case, then puts an exact id match first,
    /// prefix matches next and others last. Ties are broken by downloads, highest first, then by
    /// id, and at most 20 entries are returned. For prefix "json", an id equal to Json ranks above
    /// Json.Net even with fewer downloads. Each Version must parse as a NuGet version, or Parse
    /// throws.
    /// </summary>
    public static IReadOnlyList<PackageSuggestion> Rank(
        IEnumerable<PackageSuggestion> suggestions,
        string prefix)
        => suggestions
            .GroupBy(s => s.Id, StringComparer.OrdinalIgnoreCase)
            .Select(group => group.OrderByDescending(s => NuGetVersion.Parse(s.Version)).First())
            .OrderBy(s => s.Id.Equals(prefix, StringComparison.OrdinalIgnoreCase) ? 0 :
                          s.Id.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? 1 : 2)
            .ThenByDescending(s => s.Downloads)
            .ThenBy(s => s.Id, StringComparer.OrdinalIgnoreCase)
            .Take(20)
            .ToArray();

    private static IReadOnlyList<PackageSuggestion> SearchLocal(string programFilePath, string prefix)
    {
        // Only the resolved packages directory is used: each subfolder name is taken as a package
        // id, and its own subfolders as versions.
        var directory = RestoreEnvironment.Resolve(
            new PackageRestoreRequest { Packages = [], ProgramFilePath = programFilePath,
                LocalPackagesOnly = true }).Configuration.PackagesDirectory;
        if (!Directory.Exists(directory)) return [];
        // Ids with no stable, parsable version folder are dropped. At most 10 ids are returned in
        // alphabetical order, each with its highest version, no description, zero downloads and an
        // empty source.
        return Directory.EnumerateDirectories(directory)
            .Where(path => Path.GetFileName(path).StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            .Select(path => new
            {
                Id = Path.GetFileName(path),
                Versions = Directory.EnumerateDirectories(path)
                    .Select(Path.GetFileName)
                    .Select(name => NuGetVersion.TryParse(name!, out var version) ? version : null)
                    .Where(version => version is not null && !version.IsPrerelease)
                    .Cast<NuGetVersion>()
                    .ToArray()
            })
            .Where(item => item.Versions.Length > 0)
            .OrderBy(item => item.Id, StringComparer.OrdinalIgnoreCase)
            .Take(10)
            .Select(item => new PackageSuggestion(item.Id,
                item.Versions.Max()!.ToNormalizedString(), null, 0, string.Empty))
            .ToArray();
    }
}
