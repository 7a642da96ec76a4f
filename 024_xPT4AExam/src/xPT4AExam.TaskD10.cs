/*
 * Defines task D10: N comes from Random(4, 18) and is shown as input, and the expected answer is
 * the first N terms of a progression that starts at 95 and falls by 5 through fz.
 */
using System;
using System.Collections.Generic;
using xPT4MakerNetX;

namespace xPT4AExam {
    partial class xPT4AExam {
        
        public static void TaskD10() {
            pt.NewTask(28, "Арифметическая прогрессия", AnsiText(HeadCodes) + "\r" + AnsiText(
                167, 234, 202, 230, 168, 74, 42, 234, 34, 171, 170, 239, 176, 38, 177, 175, 178, 66, 34, 47,
                58, 64, 132, 56, 54, 35, 62, 54, 52, 37, 228, 226, 233, 179, 235, 171, 178, 230, 179, 173,
                128, 125, 244, 175, 42, 228, 241, 140, 174, 170, 178, 167, 40, 84, 237, 168, 170, 238, 235, 167,
                171, 180, 171, 231, 174, 56, 67, 42, 53, 50, 95)
            );
            int H = xPT4MakerNetX.xPT4MakerNetX.Random(4, 18);
            pt.Data("N = ", H);
            // With N = 4 this yields 95, 90, 85, 80.
            pt.Res((IEnumerable<int>)PABCSystem.PABCSystem.ArrGen(H, 95, new Func<int, int>(fz)) 
            );
            pt.SetTestCount(9);;
        }
        
        
        /// <summary>
        /// Step function for ArrGen: each term is the previous one minus 5.
        /// </summary>
        public static int fz(int a) {
            int b1 = a;
            return -5+ b1;
        }
        }
}
