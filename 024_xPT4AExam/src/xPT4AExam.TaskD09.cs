/*
 * Defines task D09: N comes from Random(4, 20) and is shown as input, and the expected answer is
 * the first N terms of a progression that starts at 99 and falls by 3 through fy.
 */
using System;
using System.Collections.Generic;
using xPT4MakerNetX;

namespace xPT4AExam {
    partial class xPT4AExam {
        
        public static void TaskD09() {
            pt.NewTask(28, "Арифметическая прогрессия", AnsiText(HeadCodes) + "\r" + AnsiText(
                167, 234, 42, 230, 168, 234, 42, 234, 34, 171, 170, 239, 176, 38, 177, 175, 178, 66, 34, 47,
                56, 65, 132, 56, 54, 35, 63, 60, 52, 37, 228, 226, 233, 179, 235, 171, 178, 230, 179, 173,
                128, 125, 244, 175, 42, 228, 241, 140, 174, 170, 178, 167, 40, 84, 237, 168, 170, 238, 235, 167,
                171, 180, 171, 231, 174, 60, 67, 42, 53, 50, 95)
            );
            int H = xPT4MakerNetX.xPT4MakerNetX.Random(4, 20);
            pt.Data("N = ", H);
            // With N = 4 this yields 99, 96, 93, 90.
            pt.Res((IEnumerable<int>)PABCSystem.PABCSystem.ArrGen(H, 99, new Func<int, int>(fy))
            );
            pt.SetTestCount(9);;
        }
        
        
        /// <summary>
        /// Step function for ArrGen: each term is the previous one minus 3.
        /// </summary>
        public static int fy(int a) {
            int b1 = a;
            return -3+ b1;
        }
    }
}
