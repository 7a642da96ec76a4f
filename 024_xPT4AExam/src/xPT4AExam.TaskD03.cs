/*
 * Registers an exam task that takes a random count N as input and expects the first N odd numbers,
 * starting at 1, as its answer. TaskD03 sets the description, sends N out as data and builds the
 * expected array with ArrGen, which gets each element after the first by calling AddTwoD03 on the
 * one before it.
 */
using System;
using System.Linq;
using xPT4MakerNetX;

namespace xPT4AExam
{
    public partial class xPT4AExam
    {
        public static void TaskD03()
        {
            // ChrAnsi turns each value in this array into a character, and string.Concat joins
            // them into the description text.
            pt.NewTask(28, "Арифметическая прогрессия", string.Concat(new int[] {
181, 180, 154, 173, 35, 133, 181, 241, 175, 177, 132, 178, 241, 182, 174, 174, 166, 37, 175, 229,
182, 167, 48, 238, 177, 174, 38, 180, 142, 228, 183, 168, 34, 183, 81, 202, 177, 13,
168, 171, 177, 56, 38, 226, 178, 125, 241, 167, 170, 180, 54, 53, 231, 235, 84, 174, 175, 179, 179, 40,
100, 178, 239, 42, 234, 138, 234, 176, 58, 54, 37, 235, 173, 42, 170, 237, 167, 174, 48, 47,
171, 168, 178, 228, 128, 171, 228, 129, 53, 38, 34, 230, 167, 58, 170, 175, 60, 38, 233, 230,
244, 140, 40, 238, 171, 54, 13,
111, 173, 186, 176, 174, 72, 237, 37, 118, 242, 55, 180, 124, 40, 174, 107, 231, 121, 42, 108,
177, 169, 39, 244, 174, 110, 236, 103, 178, 115, 179, 121, 34, 183, 39, 50, 107
}.Select(c => PABCSystem.PABCSystem.ChrAnsi(c))));

            int n = xPT4MakerNetX.xPT4MakerNetX.Random(4, 20);
            pt.Data("N = ", n);
            // The first element is 1 and AddTwoD03 gives each later one, so N = 5 gives 1, 3, 5,
            // 7, 9.
            pt.Res(PABCSystem.PABCSystem.ArrGen<int>(n, 1, AddTwoD03));

            pt.SetTestCount(9);
        }

        /// <summary>
        /// Adds 2 to the previous element, so successive answer values are 2 apart.
        /// </summary>
        public static int AddTwoD03(int value)
        {
            return value + 2;
        }
    }
}
