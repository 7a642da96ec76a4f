/*
 * Turns a restore request into loaded NuGet settings, a list of package sources and a
 * PackageRestoreConfiguration with absolute paths. Resolve first fixes the configuration directory
 * and loads settings from it, then chooses the sources. It then resolves the packages and restore
 * directories. Without an explicit restore directory, it uses a per-program cache folder named by
 * a SHA-256 of the program's full path.
 */
using NuGet.Configuration;

namespace PascalABCNet.PackageServices;

public sealed record PackageRestoreProgress(string OperationId, string Stage, string PackageId, int InstalledCount, long ElapsedMilliseconds, bool Cancelled);

internal sealed record RestoreEnvironment(ISettings Settings, IReadOnlyList<PackageSource> Sources, PackageRestoreConfiguration Configuration)
{
    internal static RestoreEnvironment Resolve(PackageRestoreRequest request)
    {
        // The configuration directory is the explicit one if given, else the program file's
        // directory, else the current directory.
        string configurationDirectory = Path.GetFullPath(request.ConfigurationDirectory ?? (
            request.ProgramFilePath == null ? Environment.CurrentDirectory : Path.GetDirectoryName(Path.GetFullPath(request.ProgramFilePath))!));
        ISettings settings;
        if (request.NuGetConfigFile != null)
        {
            string configFile = Path.GetFullPath(request.NuGetConfigFile);
            if (!File.Exists(configFile))
                throw new FileNotFoundException("NuGet configuration file is missing.", configFile);
            // An explicit config file loads only that file. Otherwise the default hierarchy is
            // read upward from the configuration directory, plus the machine-wide settings.
            settings = NuGet.Configuration.Settings.LoadSpecificSettings(Path.GetDirectoryName(configFile), Path.GetFileName(configFile));
        }
        else
        {
            settings = NuGet.Configuration.Settings.LoadDefaultSettings(configurationDirectory, configFileName: null, new XPlatMachineWideSetting());
        }

        var sourceProvider = new PackageSourceProvider(settings);
        PackageSource[] configuredSources = sourceProvider.LoadPackageSources().ToArray();
        // nuget.org v3 is added only when nothing is configured, no packageSources section exists,
        // and nuget.org is not disabled.
        if (configuredSources.Length == 0 && settings.GetSection("packageSources") == null &&
            sourceProvider.IsPackageSourceEnabled("nuget.org"))
            configuredSources = new[] { new PackageSource("https://api.nuget.org/v3/index.json", "nuget.org") };

        // Sources given in the request replace the configured list. An absolute non-file URI is
        // kept as is, and anything else is resolved against the configuration directory. Each
        // entry then reuses a matching enabled configured source, or becomes a new source.
        // Duplicates by source string are dropped.
        PackageSource[] sources = request.Sources == null || request.Sources.Count == 0
            ? configuredSources.Where(static source => source.IsEnabled).ToArray()
            : request.Sources.Select(source =>
            {
                ArgumentException.ThrowIfNullOrWhiteSpace(source);
                bool remote = Uri.TryCreate(source, UriKind.Absolute, out Uri? uri) && !uri.IsFile;
                string normalized = remote
                    ? source
                    : Path.GetFullPath(source, configurationDirectory);
                return configuredSources.FirstOrDefault(configured => configured.IsEnabled &&
                    string.Equals(configured.Source, normalized, StringComparison.Ordinal)) ?? new PackageSource(normalized);
            }).DistinctBy(static source => source.Source, StringComparer.Ordinal).ToArray();
        // An empty source list is allowed only for local-only restores.
        if (sources.Length == 0 && !request.LocalPackagesOnly)
            throw new ArgumentException("No enabled NuGet package sources. Configure NuGet.Config or provide Sources.", nameof(request));

        // Without an explicit folder, the NuGet global packages folder from the loaded settings is
        // used.
        string packagesDirectory = Path.GetFullPath(request.PackagesDirectory ?? SettingsUtility.GetGlobalPackagesFolder(settings));
        string restoreDirectory = request.RestoreDirectory == null
            ? GetProgramRestoreDirectory(request.ProgramFilePath)
            : Path.GetFullPath(request.RestoreDirectory);
        var configuration = new PackageRestoreConfiguration(
            packagesDirectory,
            restoreDirectory,
            Array.AsReadOnly(sources.Select(static source => new PackageSourceInfo(source.Name, source.Source)).ToArray()),
            Array.AsReadOnly(settings.GetConfigFilePaths().ToArray()));
        return new RestoreEnvironment(settings, sources, configuration);
    }

    private static string GetProgramRestoreDirectory(string? programFilePath)
    {
        // Without RestoreDirectory a program path is required, since the cache folder is derived
        // from it.
        ArgumentException.ThrowIfNullOrWhiteSpace(programFilePath);
        string identity = Path.GetFullPath(programFilePath);
        // On Windows the path is upper-cased so that paths differing only in case share one
        // folder.
        if (OperatingSystem.IsWindows())
            identity = identity.ToUpperInvariant();
        // The folder name is 64 lower-case hex characters.
        string hash = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(identity))).ToLowerInvariant();
        // On Windows the cache root is LocalApplicationData; elsewhere it is XDG_CACHE_HOME,
        // falling back to ~/.cache. This gives for example
        // ~/.cache/PascalABC.NET/NuGet/Restore/<hash>.
        string cacheRoot = OperatingSystem.IsWindows()
            ? Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
            : Environment.GetEnvironmentVariable("XDG_CACHE_HOME") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cache");
        return Path.Combine(cacheRoot, "PascalABC.NET", "NuGet", "Restore", hash);
    }
}
