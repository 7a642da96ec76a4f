/*
 * Each of the two exercises draws a real start A, shows it, and builds a falling sequence from A
 * with ArrGen and a fixed step function. It then filters that sequence with a positivity test.
 * TaskH07 pairs hf with hg and keeps the last term that passes, while TaskH08 pairs hh with hi and
 * counts the terms that pass. Both end by setting nine tests.
 */
using xPT4MakerNetX;
using System;
using System.Linq;
using System.Text;

namespace xPT4AExam
{
    public partial class xPT4AExam
    {
        public static void TaskH07()
        {
            pt.NewTask(28, "Циклы с условиями",
                FromAnsi(169, 180, 174, 235, 176, 175, 178, 180, 71, 176, 243, 170, 183, 170, 171, 55, 35, 35, 239, 41, 90, 181, 133, 176, 166, 228, 227, 232, 167, 181, 176, 142, 183, 35, 176, 168, 234, 177, 183, 185, 130, 234, 167, 180)
                + "\r" +
                FromAnsi(42, 49, 238, 152, 237, 183, 234, 232, 163, 178, 163, 37, 235, 172, 176, 183, 232, 184, 170, 229, 173, 175, 230, 232, 41, 173, 236, 167, 227, 184, 177, 177, 168, 164, 38, 222, 169, 40, 182, 173, 182, 177, 167, 170, 171, 235, 172, 38, 227, 242, 230, 169, 170, 38, 170, 180, 38, 170, 37, 171, 58, 173, 131, 181, 55, 180, 75, 237, 55, 185, 126, 178, 52, 34, 38)
                + "\r" +
                FromAnsi(166, 47, 165, 148, 50, 66, 242, 166, 228, 44, 171, 175, 233, 40, 174, 183, 177, 73, 234, 165, 41, 41, 242, 168, 165, 69, 40, 34, 179, 178, 233, 174, 178, 229, 170, 118, 174, 231));
            // A is at least 10, so the first term always passes hg and Last finds a match instead
            // of throwing.
            double A = xPT4MakerNetX.xPT4MakerNetX.Random(10d, 90d);
            pt.Data("A = ", A);
            // The sequence starts at A and subtracts 5.4 per term; it falls, so the last positive
            // term is the answer. Example: A = 20 gives 20, 14.6, 9.2, 3.8, -1.6, so 3.8. With A
            // up to 90 it turns non-positive within about 17 terms, well inside the 100 generated.
            pt.Res("", Enumerable.Last<double>(PABCSystem.PABCSystem.ArrGen<double>(100, A, hf), hg));
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Step function for TaskH07: each term is 5.4 below the previous one, so 20 becomes 14.6.
        /// </summary>
        public static double hf(double A)
        {
            double X = A;
            return X - 5.4;
        }

        /// <summary>
        /// Keeps strictly positive terms; a term of exactly 0 is rejected.
        /// </summary>
        public static bool hg(double Y)
        {
            double X = Y;
            return X > 0;
        }

        public static void TaskH08()
        {
            pt.NewTask(28, "Циклы с условиями",
                FromAnsi(169, 180, 174, 235, 176, 175, 178, 180, 71, 176, 243, 170, 183, 170, 171, 55, 35, 35, 239, 41, 90, 181, 133, 176, 166, 228, 227, 232, 167, 181, 176, 142, 183, 35, 176, 168, 234, 177, 183, 185, 130, 234, 167, 180)
                + "\r" +
                FromAnsi(42, 49, 238, 152, 237, 183, 234, 232, 163, 178, 163, 37, 235, 172, 176, 183, 232, 184, 170, 229, 173, 175, 230, 232, 41, 173, 236, 167, 227, 184, 177, 177, 168, 164, 38, 150, 169, 40, 182, 173, 182, 177, 167, 170, 171, 235, 172, 38, 227, 242, 230, 169, 170, 38, 170, 180, 38, 170, 37, 171, 62, 173, 131, 181, 55, 180, 75, 237, 53, 185, 126, 210, 52, 34, 38)
                + "\r" +
                FromAnsi(181, 167, 176, 184, 175, 176, 241, 178, 181, 229, 182, 60, 37, 174, 177, 182, 176, 176, 38, 239, 166, 38, 230, 179, 35, 38, 69, 42, 65, 177, 236, 230, 234, 180, 229, 170, 179, 163, 181, 177, 184, 48, 164, 246, 167, 244, 229, 170, 245, 170, 178, 182, 173, 155, 35, 174, 42, 178, 38, 173, 174, 174));
            // Same range as TaskH07. With steps of 9.2, A = 90 gives 7.2 as its tenth term and -2
            // as its eleventh, far inside the 100 generated, so the count is never cut short.
            double A = xPT4MakerNetX.xPT4MakerNetX.Random(10d, 90d);
            pt.Data("A = ", A);
            // A itself is positive and is counted, so one is taken off to count only subtractions.
            // Example: A = 20 gives 20, 10.8, 1.6, -7.6, three positive terms, answer 2.
            pt.Res("", Enumerable.Count<double>(System.Linq.Enumerable.Where<double>(PABCSystem.PABCSystem.ArrGen<double>(100, A, hh), hi)) - 1);
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Step function for TaskH08, 9.2 per term, so 10.8 becomes 1.6.
        /// </summary>
        public static double hh(double A)
        {
            double X = A;
            return X - 9.2;
        }

        /// <summary>
        /// Same test as hg, strictly above zero. Where keeps every passing term, and because the
        /// terms only fall they form the leading run.
        /// </summary>
        public static bool hi(double A)
        {
            double X = A;
            return X > 0;
        }
    }
}
