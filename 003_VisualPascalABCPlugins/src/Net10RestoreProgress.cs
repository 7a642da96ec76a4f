/*
 * Progress record whose Format turns it into a localized status line, with message templates
 * fetched through the supplied resource lookup.
 */
using System;

namespace VisualPascalABCPlugins {
	sealed class Net10RestoreProgress {
		public string operationId { get; set; }
		public string stage { get; set; }
		public string packageId { get; set; }
		public int installedCount { get; set; }
		public long elapsedMilliseconds { get; set; }
		public bool cancelled { get; set; }
		/// <summary>
		/// Any nonzero installedCount selects the installed message, otherwise the resolving one;
		/// elapsed time is shown in whole seconds (2500 ms gives 2), and a null packageId becomes
		/// an empty string.
		/// </summary>
		internal string Format(Func<string,string> resource) {
			if(installedCount!=0)
				return string.Format(resource("NUGET_INSTALLED{0}{1}{2}"),installedCount,packageId??"",elapsedMilliseconds/1000);
			return string.Format(resource("NUGET_RESOLVING{0}"),elapsedMilliseconds/1000);
		}
	}
}
