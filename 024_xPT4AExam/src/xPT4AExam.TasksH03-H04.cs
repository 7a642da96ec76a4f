/*
 * Builds two generated exercises on conditional loops. Each task registers its text with NewTask
 * and draws a random length n. It then emits an input K whose bounds come from ec at exponents n-1
 * and n, using base 2 or 3. Finally it sets the expected result from ArrGen with a multiplier
 * callback, Doubled or Tripled. AnsiString assembles the task text from byte codes through
 * ChrAnsi.
 */
using System;
using System.Collections; //стеки, очереди
using System.Collections.Generic; //Списки
using System.IO; //файлы, папки
using System.Numerics; //для длинной арифметики, комплексные числа
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;
using static xPT4MakerNetX.xPT4MakerNetX;
using static xPT4MakerNetX.pt;
using static PABCSystem.PABCSystem;
using PABCSystem;

namespace xPT4AExam
{
    using PABCSystem_implementation______ = global::PABCSystem_implementation______.PABCSystem_implementation______;
    public partial class xPT4AExam
    {
        public static void TaskH03()
        {
            // The task text is three AnsiString parts joined by carriage returns; TaskH04 reuses
            // the first and third parts unchanged.
            NewTask(28, "Циклы с условиями",

       AnsiString(181, 180, 202, 173, 35, 133, 181, 241, 175, 177, 132, 178, 241, 182, 174, 174, 166, 37, 175, 229,
                  182, 167, 48, 238, 177, 174, 38, 180, 142, 228, 183, 168, 34, 183, 78, 110, 177) + "\r" +
       AnsiString(165, 35, 168, 227, 53, 49, 57, 230, 179, 179, 37, 167, 170, 175, 226, 226, 51, 46, 64, 40,
                  183, 234, 173, 234, 174, 240, 181, 178, 177, 53, 98, 38, 169, 237, 241, 162, 140, 235, 173, 235,
                  175, 54, 54, 38, 231, 176, 171, 171, 241, 42, 178, 178, 184, 54, 136, 35, 171, 35, 168, 174,
                  228) + "\r" +
       AnsiString(131, 47, 49, 182, 50, 66, 46, 171, 77, 44, 70, 178, 131, 40, 42, 245, 35, 73, 45, 235,
                  169, 41, 67, 176, 176, 43, 45, 167, 231, 74, 38, 42, 178, 39, 74, 178, 234, 43));

            int n; // случайное: номер последнего изменчивого оператора
            n = xPT4MakerNetX.xPT4MakerNetX.Random(4,13);
            // K's lower bound is Round(ec(2, n-1)) + 1 and its upper bound is Round(ec(2, n)), so
            // both bounds depend on the same n drawn just above.
            Data("K = ",xPT4MakerNetX.xPT4MakerNetX.Random((int)Round(PABCSystem_implementation______.ec(2,(n-1))+1),(int)Round(PABCSystem_implementation______.ec(2,n))));
            // ArrGen receives that same n, a start value of 1 and Doubled, which keeps the
            // expected answer consistent with the range K was drawn from.
            Res(ArrGen(n, 1, Doubled));
            SetTestCount(9); //количество случайных тестов
        }
        /// <summary>
        /// Multiplies in unchecked int arithmetic, so 5 gives 10.
        /// </summary>
        public static int Doubled(int a)
        {
            int i = a;
            return 2 * i;
        }
        public static void TaskH04()
        {
            NewTask(28, "Циклы с условиями",

       AnsiString(181, 180, 202, 173, 35, 133, 181, 241, 175, 177, 132, 178, 241, 182, 174, 174, 166, 37, 175, 229,
                  182, 167, 48, 238, 177, 174, 38, 180, 142, 228, 183, 168, 34, 183, 78, 110, 177) + "\r" +
       AnsiString(177, 226, 170, 54, 168, 240, 54, 179, 173, 95, 173, 178, 62, 142, 35, 40, 241, 231, 169, 228,
                  38, 176, 171, 58, 168, 241, 50, 98, 234, 35, 235, 179, 54, 174, 227, 175, 167, 51, 178, 165,
                  53, 226, 175, 56, 35, 181, 57, 37, 235, 54, 234, 184, 230, 140, 171, 183, 42, 38, 237, 174,
                  132, 171) + "\r" +
       AnsiString(131, 47, 49, 182, 50, 66, 46, 171, 77, 44, 70, 178, 131, 40, 42, 245, 35, 73, 45, 235,
                  169, 41, 67, 176, 176, 43, 45, 167, 231, 74, 38, 42, 178, 39, 74, 178, 234, 43));

            int n; // случайное: индекс последнего изменчивого оператора
            n = xPT4MakerNetX.xPT4MakerNetX.Random(4,10);
            // Uses the same bound scheme as TaskH03 but with base 3, and n comes from the narrower
            // range drawn above.
            Data("K = ",xPT4MakerNetX.xPT4MakerNetX.Random((int)Round(PABCSystem_implementation______.ec(3,(n-1))+1),(int)Round(PABCSystem_implementation______.ec(3,n))));
            Res(ArrGen(n, 1, Tripled));
            SetTestCount(9); //количество случайных тестов
        }
        /// <summary>
        /// Used as the ArrGen callback for TaskH04; 5 gives 15.
        /// </summary>
        public static int Tripled(int a)
        {
            int i = a;
            return 3 * i;
        }
        /// <summary>
        /// Appends ChrAnsi of each code in order, and returns an empty string when no codes are
        /// passed.
        /// </summary>
        private static string AnsiString(params byte[] codes)
        {
            string s = "";
            foreach (byte c in codes)
                s += ChrAnsi(c);
            return s;
        }
    }
}
