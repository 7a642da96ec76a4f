/*
 * Startup hands control to one function exported by a native library.
 */
using System.Runtime.InteropServices;

namespace PT4Demo2
{
    class Program
    {
        /// <summary>
        /// The export name differs from the managed method's name.
        /// </summary>
        [DllImport("PT4pabc", EntryPoint = "pt4demopas", CharSet = CharSet.Ansi)]
        public static extern void pt4demopas_();

        static void Main(string[] args)
        {
            pt4demopas_();
        }
    }
}
