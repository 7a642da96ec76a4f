/*
 * Decides whether a .NET 10 runtime usable for desktop apps is present by running the given dotnet
 * executable with --list-runtimes and parsing what it prints. IsAvailable runs and bounds the
 * process, and turns a blank path, a failed start, a timeout or a nonzero exit code into false.
 * HasStableDesktopRuntime does the parsing and needs both the core and the Windows Desktop runtime
 * in release form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Threading.Tasks;

namespace VisualPascalABCPlugins {
	static class Net10RuntimeAvailability {
		internal static bool IsAvailable(string dotnetPath,int timeoutMilliseconds=2000) {
			if(string.IsNullOrWhiteSpace(dotnetPath))
				return false;
			try {
				using(Process process=new Process()) {
					process.StartInfo=new ProcessStartInfo(dotnetPath,"--list-runtimes") {
						UseShellExecute=false,
						CreateNoWindow=true,
						RedirectStandardOutput=true,
						RedirectStandardError=true
					};
					process.Start();
					// Both streams start draining before the wait, so a full stdout or stderr pipe
					// cannot block the child and stall WaitForExit.
					Task<string> output=process.StandardOutput.ReadToEndAsync();
					Task<string> error=process.StandardError.ReadToEndAsync();
					if(!process.WaitForExit(timeoutMilliseconds)) {
						// Kill can throw if the process ended in the meantime; the result is false
						// either way, so those errors are ignored.
						try { process.Kill(); } catch(Win32Exception) { } catch(InvalidOperationException) { }
						return false;
					}
					// The readers get their own full timeout, so the worst case is about twice
					// timeoutMilliseconds.
					if(!Task.WaitAll(new Task[]{ output,error },timeoutMilliseconds))
						return false;
					if(process.ExitCode!=0)
						return false;
					return HasStableDesktopRuntime(output.Result);
				}
			}
			catch(Win32Exception) { return false; }
			catch(IOException) { return false; }
			catch(InvalidOperationException) { return false; }
			catch(UnauthorizedAccessException) { return false; }
			catch(SecurityException) { return false; }
			catch(ArgumentException) { return false; }
			catch(AggregateException) { return false; }
		}
		internal static bool HasStableDesktopRuntime(string text) {
			bool core=false,desktop=false;
			foreach(string line in (text??"").Split(new[]{ '\r','\n' },StringSplitOptions.RemoveEmptyEntries)) {
				string[] fields=line.Split(new[]{ ' ','\t' },StringSplitOptions.RemoveEmptyEntries);
				Version version;
				// Matches lines like "Microsoft.NETCore.App 10.0.1 [path]": the version must be
				// exactly three parts with major 10 and minor 0, so "10.0" (Build -1) and a
				// preview such as "10.0.0-rc.1" (TryParse fails) are skipped.
				if(fields.Length>=3 && fields[2].StartsWith("[",StringComparison.Ordinal) && Version.TryParse(fields[1],out version) && version.Major==10 && version.Minor==0 && version.Build>=0 && version.Revision==-1) {
					core|=fields[0]=="Microsoft.NETCore.App";
					desktop|=fields[0]=="Microsoft.WindowsDesktop.App";
				}
			}
			return core && desktop;
		}
	}
}
