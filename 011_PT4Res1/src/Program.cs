/*
 * The program only calls the native function pt4respas from the PT4pabc library, then exits.
 */
using System.Runtime.InteropServices;

namespace PT4Res1
{
    internal  class Program
    {
        /// <summary>
        /// The runtime loads PT4pabc at the first call, and that call throws if the library or
        /// entry point can't be found.
        /// </summary>
        [DllImport("PT4pabc", EntryPoint = "pt4respas", CharSet = CharSet.Ansi)]
        public static extern void pt4respas_();

        private static void Main(string[] args)
        {
            pt4respas_();
        }
    }
}
