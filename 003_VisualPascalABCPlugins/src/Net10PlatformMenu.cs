/*
 * Builds a platform submenu with the caller-supplied modern item and a built-in ".NET Framework"
 * item, which starts checked. A click only reports the choice through the select callback. The
 * caller then has to call SetSelected to move the check marks, which stay mutually exclusive, and
 * SetAvailable to enable or disable the items.
 */
using System;
using System.Windows.Forms;

namespace VisualPascalABCPlugins {
	sealed class Net10PlatformMenu : IDisposable {
		readonly ToolStripMenuItem modern;
		internal ToolStripMenuItem Root { get; } = new ToolStripMenuItem("Платформа") { Name="CompilePlatformMenu" };
		internal ToolStripMenuItem Legacy { get; } = new ToolStripMenuItem(".NET Framework") { Name="CompileFrameworkPlatform", Checked=true };
		internal Net10PlatformMenu(ToolStripMenuItem modern,Action<bool> select) {
			this.modern=modern;
			Root.DropDownItems.Add(modern);
			Root.DropDownItems.Add(Legacy);
			modern.Click+=delegate { select(true); };
			Legacy.Click+=delegate { select(false); };
		}
		internal void SetSelected(bool value) {
			modern.Checked=value;
			Legacy.Checked=!value;
		}
		/// <summary>
		/// The modern item needs both an idle state and an available runtime; Root and Legacy
		/// depend on idle alone, so the legacy choice stays reachable without the runtime.
		/// </summary>
		internal void SetAvailable(bool idle,bool runtimeAvailable) {
			Root.Enabled=idle;
			modern.Enabled=idle && runtimeAvailable;
			Legacy.Enabled=idle;
		}
		public void Dispose() { Root.Dispose(); }
	}
}
