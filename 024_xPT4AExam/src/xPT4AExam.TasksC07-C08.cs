/*
 * Builds two exam tasks in the same order of steps: call pt.NewTask with a text assembled by
 * Chars, draw a random integer, pass it to pt.Data, pick the matching answer word for pt.Res, and
 * finish with pt.SetTestCount(9). Chars is the only shared helper, and neither task keeps any
 * state between calls.
 */
using System;
using j = PABCSystem;
using xPT4MakerNetX;


namespace xPT4AExam
{
    public partial class xPT4AExam
    {
        /// <summary>
        /// Converts each code through ChrAnsi and appends the resulting characters in argument
        /// order, so an empty argument list returns an empty string.
        /// </summary>
        private static string Chars(params byte[] codes)
        {
            string s = "";
            foreach (byte c in codes)
            {
                s += char.ToString(j.PABCSystem.ChrAnsi(c));
            }
            return s;
        }

        public static void TaskC07()
        {
            // The four Chars segments are joined with carriage returns, and the whole text goes to
            // NewTask as a single argument.
            pt.NewTask(28, "Оператор case, вложенные операторы if",
                Chars(235, 53, 181, 179, 178, 179, 241, 176, 169, 163, 178, 58, 177, 142, 136, 54, 167, 42, 168, 228,
                      233, 186, 173, 239, 177, 42, 173, 166, 38, 52, 238, 176, 169, 177, 229, 38, 170, 180, 175, 168,
                      41, 178, 56, 56, 35, 181, 184, 236, 177, 165, 42, 169, 38, 179, 177, 183, 50)
                + "\r"
                + Chars(98, 163, 174, 177, 233, 51, 234, 51, 171, 35, 183, 228, 59, 229, 61, 35, 66, 166, 177, 65,
                        172, 179, 183, 176, 183, 180, 100, 37, 54, 172, 170, 231, 236, 178, 232, 37, 102, 177, 178, 169,
                        54, 38, 170, 162, 66, 171, 176, 47, 174, 38, 237)
                + "\r"
                + Chars(234, 167, 174, 230, 51, 181, 46, 167, 64, 168, 118, 241, 180, 175, 229, 174, 34, 235, 52, 177,
                        70, 226, 50, 174, 171, 172, 175, 231, 231, 228, 170, 62, 34, 176, 95, 38, 98, 179, 170, 35,
                        236, 176, 42, 234, 35, 100, 236, 165, 178, 56, 59, 173, 181, 180, 35, 177, 170)
                + "\r"
                + Chars(165, 52, 244, 172, 173, 72, 167, 38, 227, 94, 38, 179, 236, 177, 239, 234, 174, 238, 242, 229,
                        35, 180, 166, 168, 235, 170, 50, 173, 232, 172, 233, 246, 229, 249, 235, 50, 183, 229, 174, 176,
                        173, 66, 234, 245, 235, 102, 37, 235, 34));
            // The random value is passed to Data before any Res call, so the input comes before
            // the answer.
            int conv = xPT4MakerNetX.xPT4MakerNetX.Random(40, 100);
            pt.Data("", conv);
            // Ranges are checked from low to high, for example 45 gives "легкий".
            if (conv >= 40 && conv <= 50)
            {
                pt.Res("", "легкий");
            }
            else
            {
                // A value that fails this check, such as 63 passing it or 85 failing it, chooses
                // between "средний" and "тяжелый".
                if (conv >= 51 && conv <= 70)
                {
                    pt.Res("", "средний");
                }
                else
                {
                    // Everything above 70 ends up here, and so would any value below 40, because
                    // the else branch has no lower bound.
                    pt.Res("", "тяжелый");
                }
            }
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Maps a number from 1 to 4 straight to one colour word through a switch, unlike TaskC07,
        /// which uses ranges.
        /// </summary>
        public static void TaskC08()
        {
            pt.NewTask(28, "Оператор case, вложенные операторы if",
                Chars(178, 52, 169, 142, 168, 170, 173, 166, 169, 228, 170, 178, 184, 173, 42, 183, 179, 165, 165, 35,
                      168, 239, 38, 238, 42, 37, 202, 167, 55, 230, 176, 181, 97, 175, 179, 62, 54, 175, 228, 177,
                      55, 180, 177, 175, 66, 183, 236, 38, 34)
                + "\r"
                + Chars(54, 65, 42, 66, 61, 176, 46, 167, 169, 228, 102, 98, 38, 140, 65, 170, 170, 102, 40, 176,
                        70, 162, 231, 175, 176, 42, 55, 241, 98, 168, 234, 34, 51, 169, 95, 38, 171, 230, 170, 48,
                        41, 167, 179, 179, 228, 53, 42, 167, 178, 233, 172, 240, 173, 98, 95, 174, 237)
                + "\r"
                + Chars(50, 47, 35, 61, 74, 66, 62, 38, 64, 44, 38, 97, 100, 49, 97, 54, 172, 71, 54, 35,
                        244, 97, 35, 100, 178, 175, 100, 62, 231, 178, 62, 180, 170, 176, 235, 74, 227, 174));
            int a = xPT4MakerNetX.xPT4MakerNetX.Random(1, 4);
            pt.Data("", a);
            // There is no default case, so a value outside 1–4 would reach SetTestCount without
            // any Res call. The Random bounds above match the case labels.
            switch (a)
            {
                case (1):
                    {
                        pt.Res("", "белый");
                        break;
                    }
                case (2):
                    {
                        pt.Res("", "серый");
                        break;
                    }
                case (3):
                    {
                        pt.Res("", "красный");
                        break;
                    }
                case (4):
                    {
                        pt.Res("", "синий");
                        break;
                    }
            }
            pt.SetTestCount(9);
        }

    }
}
