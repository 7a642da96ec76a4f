/*
 * Loads a task-group assembly through reflection in two calls. Step 1 loads LibName.dll, finds the
 * type named after the stripped base name, and caches its inittaskgroup and activate methods in
 * static fields. Any other step invokes both cached methods. Step 1 must have succeeded before
 * that. GetNETLibLoader wraps LoadNETLib in a LoadNETLibFunc delegate.
 */
using System.Reflection;
using System;

namespace PT4nld {
	public class PT4NETLibLoader {
		private static MethodInfo activate = null;
		private static MethodInfo inittaskgroup = null;

		public static int LoadNETLib(string LibName, int Step) {
			if (Step == 1) {
				Assembly asmTaskGroups = null;
				Type       TaskGroups  = null;
				// Cleared first so that a failed step 1 makes later steps return 1.
				activate       = null;
				inittaskgroup  = null;

				try {
					asmTaskGroups = Assembly.LoadFrom(LibName + ".dll");
					// Example: "C:\x\Abc_1" becomes "Abc_1", then "Abc", so the lookup is for
					// "Abc.Abc".
					int v = LibName.LastIndexOf('\\');
					if(v > -1) LibName = LibName.Substring(v + 1);
					v = LibName.LastIndexOf('_');
					if(v > -1) LibName = LibName.Substring(0, v);
					TaskGroups = asmTaskGroups.GetType(LibName + "."  + LibName);
					if(TaskGroups == null) {
						LibName = LibName.ToUpper();
						foreach(Type t in asmTaskGroups.GetTypes()) {
							if((t.FullName.ToUpper()) == (LibName + "." + LibName)) {
								TaskGroups = t;
								break;
							} // unterschiedliche Gross-/Kleinschreibung tolerieren
						} // for jeden Typ im Asm
					} // kein typ gefunden
					if(TaskGroups == null) return 1;
					
					inittaskgroup = TaskGroups.GetMethod("inittaskgroup");
					activate      = TaskGroups.GetMethod("activate");
					if((inittaskgroup != null) && (activate == null)) return 2;
					if((inittaskgroup == null) || (activate == null)) return 3;
				} catch {
					return 4;
				}
			} else {
				if((activate != null) && (inittaskgroup != null)) {
					try {
						// Both are invoked as static methods, and an exception from either returns
						// 2.
						activate.Invoke(null, new object[] {LibName});
						inittaskgroup.Invoke(null, null);
						return 0;
					} catch {
						return 2;
					}
				} else {
					return 1;
				}
			}
			return 0;
		}

		public static LoadNETLibFunc GetNETLibLoader() {
			return new LoadNETLibFunc(LoadNETLib);
		}	
	}
}
