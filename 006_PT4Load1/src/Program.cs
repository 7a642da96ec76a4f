/*
 * Starts the program by calling one native export from the PT4pabc library, ignoring the
 * command-line arguments.
 */
using System.Runtime;
using System.Runtime.InteropServices;

namespace PT4Load1
{
    class Program
    {
        /// <summary>
        /// EntryPoint binds this C# name to the export pt4loadpas; the library is looked up only at
        /// the first call.
        /// </summary>
        [DllImport("PT4pabc", EntryPoint = "pt4loadpas", CharSet = CharSet.Ansi)]
        public static extern void pt4loadpas_();

        static void Main(string[] args)
        {
            pt4loadpas_();
        }
    }
}
