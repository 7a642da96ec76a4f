using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace PABCSystem_implementation______
{
    /// <summary>
    /// The runtime's start and end calls and the helpers that compiled code calls by this name.
    /// </summary>
    public static partial class PABCSystem_implementation______
    {
        static bool started;

        /// <summary>
        /// Runtime start: numbers are written and read with "." whatever the machine's culture.
        /// </summary>
        public static void fv()
        {
            if (started)
                return;
            started = true;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            if (PABCSystem.PABCSystem.IsConsoleApplication && !Console.IsOutputRedirected)
                Console.OutputEncoding = Encoding.UTF8;
        }

        /// <summary>
        /// Runtime end: flushes the output.
        /// </summary>
        public static void fw()
        {
            Console.Out.Flush();
        }

        /// <summary>
        /// Splits s into the words between the delimiters; empty words are dropped.
        /// </summary>
        public static string[] ToWords(string s, char[] delims)
        {
            return s.Split(delims, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Prints a matrix row by row, each cell right-aligned to width w.
        /// </summary>
        public static void Println<T>(T[,] m, int w)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < m.GetLength(0); i++)
            {
                for (int j = 0; j < m.GetLength(1); j++)
                    sb.Append(Convert.ToString(m[i, j], CultureInfo.InvariantCulture).PadLeft(w));
                Console.WriteLine(sb.ToString());
                sb.Clear();
            }
        }
    }
}
