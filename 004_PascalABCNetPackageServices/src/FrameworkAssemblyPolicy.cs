/*
 * Removes from a list of assembly file paths each one whose same-named file in the runtime
 * directory is a strong-named assembly with the same name, culture and public key token and an
 * equal or newer version. Assembly versions are compared first, and file versions decide a tie.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PascalABCNet.PackageServices;

internal static class FrameworkAssemblyPolicy
{
    private static readonly string RuntimeDirectory = RuntimeEnvironment.GetRuntimeDirectory();

    // Drop assemblies already supplied by the runtime.
    internal static IReadOnlyList<string> ExcludeProvidedAssemblies(IReadOnlyList<string> assets)
        => Array.AsReadOnly(assets.Where(path => !IsProvided(path)).ToArray());

    private static bool IsProvided(string path)
    {
        var runtimePath = Path.Combine(RuntimeDirectory, Path.GetFileName(path));
        // Only a same-named file in the runtime directory can count as provided; without one the
        // asset is kept.
        if (!File.Exists(runtimePath)) return false;
        try
        {
            // Reading either name throws BadImageFormatException for a file that is not a managed
            // assembly, and that keeps the asset.
            var candidate = AssemblyName.GetAssemblyName(path);
            var provided = AssemblyName.GetAssemblyName(runtimePath);
            var providedToken = provided.GetPublicKeyToken() ?? Array.Empty<byte>();
            // An unsigned runtime assembly never replaces a candidate, and every identity part
            // must match.
            if (providedToken.Length == 0 ||
                !string.Equals(candidate.Name, provided.Name, StringComparison.OrdinalIgnoreCase) ||
                !string.Equals(candidate.CultureName ?? "", provided.CultureName ?? "",
                               StringComparison.OrdinalIgnoreCase) ||
                !providedToken.SequenceEqual(candidate.GetPublicKeyToken() ?? Array.Empty<byte>()) ||
                candidate.Version is null || provided.Version is null) return false;
            if (provided.Version > candidate.Version) return true;
            return provided.Version == candidate.Version && GetFileVersion(runtimePath) >= GetFileVersion(path);
        }
        catch (BadImageFormatException) { return false; }
    }

    private static Version GetFileVersion(string path)
    {
        var info = FileVersionInfo.GetVersionInfo(path);
        return new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
    }
}
