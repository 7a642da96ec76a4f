/*
 * Builds a .deps.json for a compiled executable from a resolved package graph and adds the
 * packages directory to the probing paths in its runtimeconfig.json. For each package the manifest
 * lists its runtime and native assets relative to the package folder, the graph versions of its
 * direct dependencies, and library metadata. A marker object is added to the manifest.
 * WriteForExecutable needs the EXE and its runtimeconfig to exist, and it replaces both JSON files
 * through a temporary file and a move. RemoveGeneratedManifest deletes the deps file only when
 * that marker is present, so any other deps file is left in place.
 */
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace PascalABCNet.PackageServices;

/// <summary>
/// Writes the dependency manifest of a compiled executable from a resolved NuGet package graph
/// and adds the packages folder to the probing paths of its runtimeconfig.
/// </summary>
public static class PackageRuntimeManifestWriter
{
    /// <summary>
    /// Key of the single target section; with a runtime identifier it becomes for example
    /// ".NETCoreApp,Version=v10.0/win-x64".
    /// </summary>
    private const string Target = ".NETCoreApp,Version=v10.0";
    /// <summary>
    /// RemoveGeneratedManifest looks for this property to tell this class's output apart from other
    /// deps files.
    /// </summary>
    private const string Marker = "pascalABCNET";

    public static void WriteForExecutable(ResolvedPackageGraph graph, string executablePath)
    {
        ArgumentNullException.ThrowIfNull(graph);
        ArgumentException.ThrowIfNullOrWhiteSpace(executablePath);
        // Only these two monikers are accepted, compared case-insensitively, because Target is
        // fixed to v10.0.
        if (!string.Equals(graph.TargetFramework, "net10.0", StringComparison.OrdinalIgnoreCase) &&
            !string.Equals(graph.TargetFramework, "net10.0-windows10.0.19041.0", StringComparison.OrdinalIgnoreCase))
            throw new ArgumentException("Only .NET 10 runtime manifests are supported.", nameof(graph));

        string executable = Path.GetFullPath(executablePath);
        // ChangeExtension replaces the last extension, so "app.exe" becomes
        // "app.runtimeconfig.json" next to the EXE.
        string runtimeConfig = Path.ChangeExtension(executable, ".runtimeconfig.json");
        string dependencies = Path.ChangeExtension(executable, ".deps.json");
        if (!File.Exists(executable) || !File.Exists(runtimeConfig))
            throw new FileNotFoundException("The compiled EXE and its runtimeconfig.json must exist before writing NuGet runtime assets.");

        // Lookup for dependency versions, keyed by id case-insensitively; ToDictionary throws if
        // two packages share an id that differs only in case.
        var versions = graph.Packages.ToDictionary(
            package => package.Id,
            package => package.Version,
            StringComparer.OrdinalIgnoreCase);
        var libraries = new JsonObject();
        var targetLibraries = new JsonObject();
        string targetName = graph.RuntimeIdentifier == null ? Target : Target + "/" + graph.RuntimeIdentifier;
        // Sorting by id gives a stable order in the output across runs.
        foreach (ResolvedPackage package in graph.Packages.OrderBy(package => package.Id, StringComparer.OrdinalIgnoreCase))
        {
            string library = package.Id + "/" + package.Version;
            var runtime = new JsonObject();
            foreach (string assemblyPath in package.RuntimeAssemblies)
            {
                // A path inside the package folder maps to a relative path, for example
                // "/p/foo/1.0/lib/net10.0/Foo.dll" becomes "lib/net10.0/Foo.dll". A path outside
                // it yields ".." segments, or a rooted path on another drive, and is rejected.
                string relative = Path.GetRelativePath(package.Directory, assemblyPath);
                if (Path.IsPathRooted(relative) || relative == ".." || relative.StartsWith(".." + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                    throw new InvalidDataException("NuGet runtime asset escapes its package: " + assemblyPath);
                // deps.json keys use forward slashes whatever the host separator, and each asset
                // maps to an empty object.
                runtime[relative.Replace('\\', '/')] = new JsonObject();
            }
            var entry = new JsonObject
            {
                ["runtime"] = runtime
            };
            // The native section is omitted entirely when a package has no native libraries.
            if (package.NativeLibraries.Count != 0)
            {
                var native = new JsonObject();
                foreach (string libraryPath in package.NativeLibraries)
                {
                    string relative = Path.GetRelativePath(package.Directory, libraryPath);
                    if (Path.IsPathRooted(relative) || relative == ".." || relative.StartsWith(".." + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                        throw new InvalidDataException("NuGet native asset escapes its package: " + libraryPath);
                    native[relative.Replace('\\', '/')] = new JsonObject();
                }
                entry["native"] = native;
            }
            if (package.Dependencies.Count != 0)
            {
                var directDependencies = new JsonObject();
                foreach (ResolvedPackageDependency dependency in package.Dependencies)
                {
                    // The version comes from the graph, not from the dependency record. A
                    // dependency missing from the graph aborts before either file is written.
                    if (!versions.TryGetValue(dependency.Id, out string? version))
                        throw new InvalidDataException("NuGet runtime dependency is absent: " + dependency.Id);
                    directDependencies[dependency.Id] = version;
                }
                entry["dependencies"] = directDependencies;
            }
            targetLibraries[library] = entry;

            string lowerId = package.Id.ToLowerInvariant();
            string lowerVersion = package.Version.ToLowerInvariant();
            string hashPath = lowerId + "." + lowerVersion + ".nupkg.sha512";
            string hashFile = Path.Combine(package.Directory, hashPath);
            // The hash file name is all lower case, for example "Foo.Bar" 1.2.0 gives
            // "foo.bar.1.2.0.nupkg.sha512". If the file is missing, the sha512 value is an empty
            // string.
            string hash = File.Exists(hashFile) ? "sha512-" + File.ReadAllText(hashFile).Trim() : "";
            libraries[library] = new JsonObject
            {
                ["type"] = "package",
                ["serviceable"] = true,
                ["sha512"] = hash,
                ["path"] = lowerId + "/" + lowerVersion,
                ["hashPath"] = hashPath
            };
        }

        var generated = new JsonObject
        {
            ["runtimeTarget"] = new JsonObject { ["name"] = targetName, ["signature"] = "" },
            ["compilationOptions"] = new JsonObject(),
            ["targets"] = new JsonObject { [targetName] = targetLibraries },
            ["libraries"] = libraries,
            [Marker] = new JsonObject { ["generatedNuGetManifest"] = true }
        };

        // Parsing and both shape checks happen before any write, so a malformed runtimeconfig
        // leaves both files untouched.
        JsonNode? configNode = JsonNode.Parse(File.ReadAllText(runtimeConfig));
        if (configNode is not JsonObject configRoot)
            throw new InvalidDataException("Invalid runtimeconfig.json: " + runtimeConfig);
        if (configRoot["runtimeOptions"] is not JsonObject runtimeOptions)
            throw new InvalidDataException("runtimeOptions is missing: " + runtimeConfig);
        // A missing additionalProbingPaths entry, or one that is not an array, is replaced by a
        // new empty array.
        if (runtimeOptions["additionalProbingPaths"] is not JsonArray probingPaths)
        {
            probingPaths = new JsonArray();
            runtimeOptions["additionalProbingPaths"] = probingPaths;
        }
        string packagesDirectory = Path.GetFullPath(graph.Configuration.PackagesDirectory);
        // The duplicate check ignores case on Windows, so repeated calls add the packages
        // directory only once.
        if (!probingPaths.Any(path => string.Equals((string?)path, packagesDirectory,
            OperatingSystem.IsWindows() ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)))
            probingPaths.Add(packagesDirectory);

        // The deps file is written first, so if the runtimeconfig write fails, the new deps file
        // stays on disk.
        WriteAtomically(dependencies, generated.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        WriteAtomically(runtimeConfig, configRoot.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
    }

    public static void RemoveGeneratedManifest(string executablePath)
    {
        // The path is derived the same way as in WriteForExecutable, so it finds the file that
        // method wrote.
        string dependencies = Path.ChangeExtension(Path.GetFullPath(executablePath), ".deps.json");
        if (!File.Exists(dependencies))
            return;

        try
        {
            using JsonDocument document = JsonDocument.Parse(File.ReadAllText(dependencies));
            // A non-object root, a missing marker, or a flag that is not literally true keeps the
            // file.
            if (document.RootElement.ValueKind != JsonValueKind.Object ||
                !document.RootElement.TryGetProperty(Marker, out JsonElement marker) ||
                marker.ValueKind != JsonValueKind.Object ||
                !marker.TryGetProperty("generatedNuGetManifest", out JsonElement generated) ||
                generated.ValueKind != JsonValueKind.True)
                return;
        }
        catch (JsonException)
        {
            // A deps file that is not valid JSON is treated as not generated and kept.
            return;
        }
        File.Delete(dependencies);
    }

    private static void WriteAtomically(string path, string content)
    {
        // The temporary file sits in the same directory under a unique name. The move then
        // replaces the target in one step, and finally deletes the leftover temporary file if the
        // write or the move threw.
        string temporary = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
        try
        {
            File.WriteAllText(temporary, content);
            File.Move(temporary, path, overwrite: true);
        }
        finally
        {
            if (File.Exists(temporary))
                File.Delete(temporary);
        }
    }
}
