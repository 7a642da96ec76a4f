/*
 * Creates temporary publish directories and deletes them, or net10-output build directories, but
 * only when a path has exactly the shape these methods produce. A publish directory is the fixed
 * prefix plus a 32-digit hex GUID placed directly in the system temp folder, and deletion
 * re-parses both the name and the parent. Both delete methods first walk the whole tree and refuse
 * when any entry is a reparse point, so the recursive delete never passes through a link. Expected
 * I/O, permission and path exceptions turn into a false result rather than escaping.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VisualPascalABCPlugins
{
    static class Net10OutputCleanup
    {
        const string PublishPrefix = "PascalABC.NET-publish-";

        public static string CreatePublishDirectory()
        {
            // The "N" format gives 32 hex digits without hyphens, which TryDeletePublishDirectory
            // parses back exactly.
            string path = Path.Combine(Path.GetTempPath(), PublishPrefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static bool TryDeletePublishDirectory(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return false;
            try
            {
                // A name without the prefix leaves guidText empty, and the parse below then fails.
                string fullDirectory = Path.GetFullPath(path), name = Path.GetFileName(fullDirectory), guidText = name.StartsWith(PublishPrefix, StringComparison.Ordinal)
                    ? name.Substring(PublishPrefix.Length) : "";
                Guid ignored;
                // The parent must equal the temp path with its trailing separator trimmed, so
                // nested or relocated folders are rejected.
                if (!Guid.TryParseExact(guidText, "N", out ignored) ||
                    !string.Equals(Path.GetDirectoryName(fullDirectory), Path.GetFullPath(Path.GetTempPath()).TrimEnd(Path.DirectorySeparatorChar),
                        StringComparison.OrdinalIgnoreCase) || !Directory.Exists(fullDirectory)) return false;
                // Depth-first scan with an explicit stack; each popped directory's own attributes
                // are checked at the next step, and those of every entry in it are checked in the
                // loop.
                Stack<string> directories = new Stack<string>(); directories.Push(fullDirectory);
                while (directories.Count != 0)
                {
                    string directory = directories.Pop();
                    if ((File.GetAttributes(directory) & FileAttributes.ReparsePoint) != 0) return false;
                    foreach (string entry in Directory.EnumerateFileSystemEntries(directory))
                    {
                        FileAttributes attributes = File.GetAttributes(entry);
                        if ((attributes & FileAttributes.ReparsePoint) != 0) return false;
                        if ((attributes & FileAttributes.Directory) != 0) directories.Push(entry);
                    }
                }
                // Reached only after every entry in the tree passed the reparse-point check.
                Directory.Delete(fullDirectory, true);
                return true;
            }
            catch (IOException) { return false; } catch (UnauthorizedAccessException) { return false; } catch (System.Security.SecurityException) { return false; }
            catch (ArgumentException) { return false; } catch (NotSupportedException) { return false; }
        }

        /// <summary>
        /// Example: source C:\p\a.pas with no configured directory gives C:\p\net10-output; with
        /// D:\out configured it gives D:\out\net10-output. A relative path throws
        /// ArgumentException.
        /// </summary>
        public static string GetDirectory(string sourceFile, string configuredOutputDirectory = null)
        {
            if (!Path.IsPathRooted(sourceFile)) throw new ArgumentException("Source path must be absolute.", "sourceFile");
            if (configuredOutputDirectory != null && !Path.IsPathRooted(configuredOutputDirectory))
                throw new ArgumentException("Output path must be absolute.", "configuredOutputDirectory");
            string sourceDirectory = Path.GetDirectoryName(Path.GetFullPath(sourceFile));
            return Path.GetFullPath(Path.Combine(configuredOutputDirectory ?? sourceDirectory, "net10-output"));
        }

        public static bool TryDelete(string sourceFile, string outputFile, bool deleteExe, bool deletePdb,
            string configuredOutputDirectory = null)
        {
            // Nothing is deleted unless both deleteExe and deletePdb are set.
            if (!deleteExe || !deletePdb || string.IsNullOrWhiteSpace(sourceFile) || string.IsNullOrWhiteSpace(outputFile)) return false;
            try
            {
                // Relative paths return false here instead of reaching GetDirectory; a relative
                // configured directory still throws there, and that ArgumentException is caught
                // below.
                if (!Path.IsPathRooted(sourceFile) || !Path.IsPathRooted(outputFile)) return false;
                string fullSource = Path.GetFullPath(sourceFile), fullOutput = Path.GetFullPath(outputFile);
                string directory = GetDirectory(fullSource, configuredOutputDirectory);
                // Refuses when the source sits inside the output directory, the output file is not
                // directly in it, the output is not an .exe, or the directory does not exist; e.g.
                // C:\p\net10-output\a.exe for C:\p\a.pas passes.
                if (fullSource.StartsWith(directory + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(Path.GetDirectoryName(fullOutput), directory, StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(Path.GetExtension(fullOutput), ".exe", StringComparison.OrdinalIgnoreCase) ||
                    !Directory.Exists(directory)) return false;
                // Each ancestor up to the root must also be free of reparse points, not only the
                // directory itself.
                for (DirectoryInfo d = new DirectoryInfo(directory); d != null; d = d.Parent)
                    if ((d.Attributes & FileAttributes.ReparsePoint) != 0) return false;
                // Same depth-first scan as for publish directories; one reparse point anywhere
                // below stops the delete.
                Stack<string> directories = new Stack<string>(); directories.Push(directory);
                while (directories.Count != 0)
                {
                    string current = directories.Pop();
                    foreach (string entry in Directory.EnumerateFileSystemEntries(current))
                    {
                        FileAttributes attributes = File.GetAttributes(entry);
                        if ((attributes & FileAttributes.ReparsePoint) != 0) return false;
                        if ((attributes & FileAttributes.Directory) != 0) directories.Push(entry);
                    }
                }
                Directory.Delete(directory, true); return true;
            }
            catch (IOException) { return false; } catch (UnauthorizedAccessException) { return false; } catch (System.Security.SecurityException) { return false; }
            catch (ArgumentException) { return false; } catch (NotSupportedException) { return false; }
        }
    }
}
