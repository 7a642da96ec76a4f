/*
 * Generates an exam task whose input is a random count N and whose expected answer is the first N
 * odd numbers, starting at 1. TaskD02 registers the task text, passes N as input data and builds
 * the answer with ArrGen, which calls AddTwoD02 again and again to get each next element.
 */
using System;
using System.Linq;
using xPT4MakerNetX;

namespace xPT4AExam
{
    public partial class xPT4AExam
    {
        public static void TaskD02()
        {
            // Each int in the array goes through ChrAnsi to become one character, and the
            // characters are joined into the task description string.
            pt.NewTask(28, "Арифметическая прогрессия", string.Concat(new int[] {
181, 180, 154, 173, 35, 133, 181, 241, 175, 177, 132, 178, 241, 182, 174, 174, 166, 37, 175, 229,
182, 167, 48, 238, 177, 174, 38, 180, 142, 228, 183, 168, 34, 183, 81, 202, 177, 13,
168, 171, 177, 56, 38, 226, 178, 125, 241, 167, 170, 180, 54, 53, 231, 235, 84, 174, 175, 179, 179, 40,
100, 178, 239, 42, 234, 138, 234, 176, 58, 54, 37, 235, 173, 42, 170, 237, 167, 174, 48, 47,
171, 168, 178, 228, 128, 171, 228, 129, 53, 38, 34, 230, 167, 58, 170, 175, 60, 38, 233, 230,
244, 140, 40, 238, 171, 54, 13,
231, 183, 244, 237, 242, 236, 179, 40, 202, 117, 42, 46, 72, 46, 40, 70, 45, 45, 67, 42,
46, 70, 39, 39, 69, 56, 117, 104, 174, 173, 42, 186, 169, 174, 180, 178
}.Select(c => PABCSystem.PABCSystem.ChrAnsi(c))));
            
            int n = xPT4MakerNetX.xPT4MakerNetX.Random(4, 20);
            pt.Data("N = ", n);
            // ArrGen starts at 1 and passes each element to AddTwoD02 to get the next one, so N =
            // 4 gives 1, 3, 5, 7.
            pt.Res(PABCSystem.PABCSystem.ArrGen<int>(n, 1, AddTwoD02));

            pt.SetTestCount(9);
        }

        /// <summary>
        /// This is the step function for ArrGen, and adding 2 sets the difference of the
        /// progression.
        /// </summary>
        public static int AddTwoD02(int value)
        {
            return value + 2;
        }
    }
}
