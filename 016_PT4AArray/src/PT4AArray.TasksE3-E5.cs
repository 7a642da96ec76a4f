/*
 * Defines three array-transformation tasks that share one scheme. Each builds its heading from
 * byte-code tables turned into text by Ansi, joining the lines with "\r". Each then draws a length
 * N with Random(5, 20), fills an integer array, and passes N and the array to pt.Data as input.
 * Finally it passes the element-wise transformed array to pt.Res as the expected answer and sets
 * five test runs.
 */
using PT4MakerNetX;
using PT4;
using System;
using System.Linq;
using System.Collections.Generic;
 
using PABCSystem; 
 
using io = System.IO;
using static PABCSystem.PABCSystem;


namespace PT4AArray 
{ 
    public partial class PT4AArray
    {
        /// <summary>
        /// Byte codes for the heading line that all three tasks put first, before their own lines.
        /// </summary>
        private static readonly byte[] TitleCodes =
        {
            176, 172, 175, 182, 135, 241, 234, 170, 176, 167, 230, 171, 164, 181, 183, 173, 41, 234, 232, 43,
            35, 126, 38, 171, 41, 175, 84, 165, 234, 233, 167, 135, 177, 178, 171, 235, 50, 236, 181
        };

        /// <summary>
        /// Maps each byte through ChrAnsi to one character, so the string has as many characters as
        /// there are codes.
        /// </summary>
        private static string Ansi(params byte[] codes)
        {
             return new string(codes.Select(c => ChrAnsi(c)).ToArray());
        }

        public static void TaskE3()
        {
             pt.NewTask(46, "Преобразование массива", Ansi(TitleCodes) + "\r" +
                 Ansi(35, 238, 175, 184, 179, 47, 244, 36, 169, 183, 36, 181, 35, 176, 237, 166, 232, 246, 174, 168,
                      243, 236, 170, 233, 168, 165, 175, 179, 42, 56, 172, 35, 168, 43, 233, 172, 43, 171, 229, 182,
                      169, 183, 175, 175, 245, 238, 56, 238, 170, 172, 168, 234, 35, 39, 246, 42, 237, 171, 174, 133,
                      243, 178, 230, 169, 168, 52, 237, 184));
             var N = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
             var A = ArrRandomInteger(N, 12, 99);

             pt.Data("N = ", N);
             pt.Data(A);

             // Odd elements drop by 2 and even ones rise by 1, so 13 becomes 11 and 12 becomes 13.
             pt.Res(A.Select(a => (Odd(a) ? a - 2 : a + 1)));

             pt.SetTestCount(5);
        }

        public static void TaskE4()
        {
             pt.NewTask(46, "Преобразование массива", Ansi(TitleCodes) + "\r" +
                 Ansi(35, 175, 50, 174, 174, 133, 243, 236, 53, 168, 246, 232, 190, 247, 41, 168, 183, 175, 175, 41,
                      171, 184, 233, 43, 168, 176, 183, 181, 168, 205, 175, 166, 39, 35, 234, 168, 172, 240, 177, 244,
                      36, 169, 183, 169, 174, 237, 184) + "\r" +
                 Ansi(175, 182, 234, 171, 163, 174, 35, 176, 230, 39, 182, 239, 175, 177, 183, 247, 230, 176, 229, 176,
                      39, 178, 174, 238, 137, 168, 168, 182, 39, 234, 238, 163, 172, 184, 171, 177, 235, 49, 236, 236));
             var N = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
             var A = ArrRandomInteger(N, 12, 99);

             pt.Data("N = ", N);
             pt.Data(A);

             // Odd elements stay as they are, and even ones are halved with integer division, so
             // 15 stays 15 and 14 becomes 7.
             pt.Res(A.Select(a => (Odd(a) ? a : a / 2)));

             pt.SetTestCount(5);
        }

        public static void TaskE5()
        {
             pt.NewTask(46, "Преобразование массива", Ansi(TitleCodes) + "\r" +
                 Ansi(176, 172, 175, 35, 41, 172, 175, 170, 177, 182, 43, 174, 245, 168, 47, 228, 233, 50, 171, 174,
                      239, 179, 243, 169, 58, 43, 42, 174, 183, 165, 178, 180, 236, 174, 169, 160, 237, 182, 175, 177,
                      55, 118, 178, 181, 230, 163, 170, 180, 163, 161, 35, 245, 246, 51, 174, 179, 236) + "\r" +
                 Ansi(168, 231, 241, 229, 69, 238, 181, 53, 35, 176, 229, 242, 172, 164, 180, 163, 178, 170, 165, 176,
                      236, 172, 234, 239, 174, 240, 166, 42, 164, 177, 248, 39, 238, 178, 183, 169, 184, 42, 169, 229,
                      184, 181));
             var N = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
             // Any draw from 2 to 9 is multiplied by 10, so the data also holds multiples of ten,
             // and 7 becomes 70.
             IEnumerable<int> A = ArrRandomInteger(N, 2, 60)
                                                        .Select(a => (Between(a, 2, 9) ? a * 10 : a));

             pt.Data("N = ", N);
             pt.Data(A);

             // Multiples of ten are divided by 10 and all other values pass through, so 70 becomes
             // 7, 40 becomes 4 and 23 stays 23.
             pt.Res(A.Select(a => (a % 10 == 0 ? a / 10 : a)));

             pt.SetTestCount(5);
        }


    }
}
