/*
 * Plain data holder pairing a uri string with a required flag.
 */
namespace VisualPascalABCPlugins {
	sealed class Net10PackageRestoreRequired {
		public string uri { get; set; }
		public bool required { get; set; }
	}
}
