/*
 * Defines task D08, whose expected answer is the first N terms of the progression 5, 10, 15, and
 * so on, and the AnsiText helper and HeadCodes header that tasks D09 and D10 also use.
 */
using System;
using System.Collections.Generic;
using xPT4MakerNetX;

namespace xPT4AExam {
    partial class xPT4AExam {

        /// <summary>
        /// Byte codes for the header text shared by all three tasks; AnsiText turns them into
        /// characters.
        /// </summary>
        static readonly byte[] HeadCodes = {
            181, 180, 154, 173, 35, 133, 181, 241, 175, 177, 132, 178, 241, 182, 174, 174, 166, 37, 175,
            229, 182, 167, 48, 238, 177, 174, 38, 180, 142, 228, 183, 168, 34, 183, 81, 202, 177
        };

        /// <summary>
        /// Maps each byte through ChrAnsi and joins the characters in order, so an empty argument
        /// gives an empty string.
        /// </summary>
        static string AnsiText(params byte[] codes) {
            var s = new System.Text.StringBuilder();
            foreach (byte c in codes)
                s.Append(PABCSystem.PABCSystem.ChrAnsi(c));
            return s.ToString();
        }
        
        public static void TaskD08() {
            pt.NewTask(28, "Арифметическая прогрессия", AnsiText(HeadCodes) + "\r" + AnsiText(
                59, 125, 177, 235, 170, 178, 175, 136, 234, 40, 173, 176, 171, 237, 51, 228, 46, 230, 228, 230,
                170, 171, 40, 49, 140, 59, 226, 233, 171, 34, 174, 178, 98, 170, 47, 234, 235, 179, 42, 58,
                174, 56, 167, 231, 171, 178, 226, 168, 41, 241, 35, 84, 180, 239, 179, 37, 210, 49, 42, 62,
                168, 167, 38, 128, 50, 167, 53, 244, 175, 238)
                );
            int H = xPT4MakerNetX.xPT4MakerNetX.Random(4, 18);
            pt.Data("N = ", H);
            // ArrGen starts at 5 and applies fx to each previous term, so N = 4 gives 5, 10, 15,
            // 20; the cast picks the sequence overload of Res.
            pt.Res((IEnumerable<int>)PABCSystem.PABCSystem.ArrGen(H, 5, new Func<int, int>(fx)) );
            pt.SetTestCount(9);
        }
        
        public static int fx(int a) {
            int b1 = a;
            return 5 + b1;
        }
    }
}
