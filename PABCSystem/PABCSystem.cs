using System;
using System.Collections.Generic;

namespace PABCSystem
{
    /// <summary>
    /// The runtime unit that the compiled programs and libraries share: program settings and
    /// the standard functions they call.
    /// </summary>
    public static partial class PABCSystem
    {
        /// <summary>
        /// Set by a console program's start before the runtime starts.
        /// </summary>
        public static bool IsConsoleApplication;

        /// <summary>
        /// Program settings; the program's start adds "locale" and "full_locale" itself.
        /// </summary>
        public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();
    }
}
