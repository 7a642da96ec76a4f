/*
 * Defines two static methods of the partial class. Each method calls pt.NewTask with a group name
 * and a description built code by code with ChrAnsi, then draws a random real number n and passes
 * it to pt.Data with the label "A = ". It then repeatedly halves n in a while loop and passes a
 * result to pt.Res before calling pt.SetTestCount(9). In both methods n is handed to pt.Data
 * before the loop because the loop overwrites n. The two methods share no state.
 */
using System;
using xPT4MakerNetX;
using static PABCSystem.PABCSystem;
using static xPT4MakerNetX.xPT4MakerNetX;
namespace xPT4AExam
{
    public partial class xPT4AExam
    {




        /// <summary>
        /// Counts how many halvings it takes for the drawn number to fall below 1, and passes that
        /// count as the result.
        /// </summary>
        public static void TaskH11()
        {
            // The description is assembled from ChrAnsi codes plus literal "G" and "\r" pieces, so
            // its text can only be changed by editing this chain of codes.
            pt.NewTask(28,
                 "Циклы с условиями",
                 "" + ChrAnsi(169) + ChrAnsi(180) + ChrAnsi(174) + ChrAnsi(235) + ChrAnsi(176) + ChrAnsi(175) + ChrAnsi(178) + ChrAnsi(180) + "G"
                 + ChrAnsi(176) + ChrAnsi(243) + ChrAnsi(170) + ChrAnsi(183) + ChrAnsi(170) + ChrAnsi(171) + ChrAnsi(55) + ChrAnsi(35) + ChrAnsi(35) + ChrAnsi(239) + ChrAnsi(41)
                 + ChrAnsi(90) + ChrAnsi(181) + ChrAnsi(133) + ChrAnsi(176) + ChrAnsi(166) + ChrAnsi(228) + ChrAnsi(227)
                 + ChrAnsi(232) + ChrAnsi(167) + ChrAnsi(181) + ChrAnsi(176) + ChrAnsi(142) + ChrAnsi(183) + ChrAnsi(35) + ChrAnsi(176) + ChrAnsi(168) + ChrAnsi(234) + ChrAnsi(177) + ChrAnsi(183)
                 + ChrAnsi(185) + ChrAnsi(130) + ChrAnsi(234) + ChrAnsi(167) + ChrAnsi(180) + "\r" + ChrAnsi(131) + ChrAnsi(242) + ChrAnsi(175) + ChrAnsi(182) + ChrAnsi(170) + ChrAnsi(34) + ChrAnsi(54)
                 + ChrAnsi(175) + ChrAnsi(62) + ChrAnsi(172) + ChrAnsi(169) + ChrAnsi(166) + ChrAnsi(176) + ChrAnsi(246) + ChrAnsi(234) + ChrAnsi(177) + ChrAnsi(184) + ChrAnsi(138)
                 + ChrAnsi(232) + ChrAnsi(244) + ChrAnsi(171) + ChrAnsi(168) + ChrAnsi(232) + ChrAnsi(52) + ChrAnsi(171) + ChrAnsi(180) + ChrAnsi(166) + ChrAnsi(181) + ChrAnsi(170) + ChrAnsi(171)
                 + ChrAnsi(176) + ChrAnsi(176) + ChrAnsi(171) + ChrAnsi(182) + ChrAnsi(170) + ChrAnsi(183) + ChrAnsi(35) + ChrAnsi(174) + ChrAnsi(174) + ChrAnsi(175) + ChrAnsi(183) + ChrAnsi(35) + ChrAnsi(54)
                 + ChrAnsi(235) + ChrAnsi(173) + ChrAnsi(177) + ChrAnsi(178) + ChrAnsi(229) + ChrAnsi(131) + ChrAnsi(177) + ChrAnsi(42) + ChrAnsi(34) + ChrAnsi(176) + ChrAnsi(177) + ChrAnsi(181) + ChrAnsi(233)
                 + ChrAnsi(182) + ChrAnsi(167) + ChrAnsi(40) + ChrAnsi(38) + ChrAnsi(183) + ChrAnsi(41) + ChrAnsi(165) + ChrAnsi(34) + ChrAnsi(236) + ChrAnsi(35) + ChrAnsi(152) + ChrAnsi(67)
                 + ChrAnsi(37) + ChrAnsi(169) + ChrAnsi(168) + ChrAnsi(238) + ChrAnsi(168) + ChrAnsi(175) + ChrAnsi(174) + ChrAnsi(42) + "\r" + ChrAnsi(73) + ChrAnsi(170) + ChrAnsi(218) + ChrAnsi(232)
                 + ChrAnsi(239) + ChrAnsi(72) + ChrAnsi(42) + ChrAnsi(179) + ChrAnsi(42) + ChrAnsi(167) + ChrAnsi(46) + ChrAnsi(179) + ChrAnsi(178) + ChrAnsi(177) + ChrAnsi(171) + ChrAnsi(177) + ChrAnsi(176) + ChrAnsi(69)
                 + ChrAnsi(175) + ChrAnsi(238) + ChrAnsi(171) + ChrAnsi(176) + ChrAnsi(39) + ChrAnsi(178) + ChrAnsi(168) + ChrAnsi(178) + ChrAnsi(177) + ChrAnsi(42) + ChrAnsi(155) + ChrAnsi(171) + ChrAnsi(182) + ChrAnsi(34) + ChrAnsi(234)
                 + ChrAnsi(180) + ChrAnsi(39) + ChrAnsi(222) + ChrAnsi(231)

                 );

            // The default range 100 to 1000 is kept when the switch value matches neither case 1
            // nor case 3.
            double n = Random(100d, 1000d);
            // This picks one of three magnitude bands for n, so the result varies across runs
            // rather than staying near one value.
            switch (Random(1, 3))
            {
                // With n between 1000 and 10000, the loop below runs about 10 to 14 times.
                case 1: n = Random(1000d, 10000d); break;
                // With n between 10 and 100, the loop below runs about 4 to 7 times.
                case 3: n = Random(10d, 100d); break;
            }
            pt.Data("A = ", n);

            // r counts the halvings; it stays 0 only if n starts below 1, which none of the ranges
            // above allow.
            int r = 0;
            // For n ≥ 1 the loop yields r = floor(log2 n) + 1. For example, n = 10 gives 5, 2.5,
            // 1.25 and then 0.625, so r = 4.
            while (n >= 1)
            {
                n /= 2;
                r++;
            }

            pt.Res("", r);
            pt.SetTestCount(9);
        }



        /// <summary>
        /// Halves the drawn number until it drops below 20 and passes the final value, not a count,
        /// as the result.
        /// </summary>
        public static void TaskH12()
        {
            pt.NewTask(28,
                 "Циклы с условиями",
                 "" + ChrAnsi(169) + ChrAnsi(180) + ChrAnsi(174) + ChrAnsi(235) + ChrAnsi(176) + ChrAnsi(175) + ChrAnsi(178) + ChrAnsi(180) + "G"
                    + ChrAnsi(176) + ChrAnsi(243) + ChrAnsi(170) + ChrAnsi(183) + ChrAnsi(170) + ChrAnsi(171) + ChrAnsi(55) + ChrAnsi(35) + ChrAnsi(35) + ChrAnsi(239) + ChrAnsi(41)
                    + ChrAnsi(90) + ChrAnsi(181) + ChrAnsi(133) + ChrAnsi(176) + ChrAnsi(166) + ChrAnsi(228) + ChrAnsi(227)
                    + ChrAnsi(232) + ChrAnsi(167) + ChrAnsi(181) + ChrAnsi(176) + ChrAnsi(142) + ChrAnsi(183) + ChrAnsi(35) + ChrAnsi(176) + ChrAnsi(168) + ChrAnsi(234) + ChrAnsi(177) + ChrAnsi(183)
                    + ChrAnsi(185) + ChrAnsi(130) + ChrAnsi(234) + ChrAnsi(167) + ChrAnsi(180) + "\r" + ChrAnsi(177) + ChrAnsi(34) + ChrAnsi(172) + ChrAnsi(235) + ChrAnsi(175) + ChrAnsi(244) + ChrAnsi(182) + ChrAnsi(37)
                    + ChrAnsi(171) + ChrAnsi(53) + ChrAnsi(40) + ChrAnsi(175) + ChrAnsi(170) + ChrAnsi(131) + ChrAnsi(177) + ChrAnsi(234) + ChrAnsi(174) + ChrAnsi(38) + ChrAnsi(171) + ChrAnsi(170) + ChrAnsi(169) + ChrAnsi(170) + ChrAnsi(232) + ChrAnsi(168) + ChrAnsi(173) + ChrAnsi(98)
                    + ChrAnsi(165) + ChrAnsi(181) + ChrAnsi(131) + ChrAnsi(176) + ChrAnsi(236) + ChrAnsi(169) + ChrAnsi(48) + ChrAnsi(174) + ChrAnsi(171) + ChrAnsi(246) + ChrAnsi(67) + ChrAnsi(176) + ChrAnsi(182) + ChrAnsi(167) + ChrAnsi(183) + ChrAnsi(34) + ChrAnsi(229) + ChrAnsi(42) + ChrAnsi(177) + ChrAnsi(174) + ChrAnsi(183) + ChrAnsi(180)
                    + ChrAnsi(181) + ChrAnsi(168) + ChrAnsi(183) + ChrAnsi(122) + ChrAnsi(238) + ChrAnsi(177) + ChrAnsi(175) + ChrAnsi(56) + ChrAnsi(233) + ChrAnsi(242) + ChrAnsi(171) + ChrAnsi(35) + ChrAnsi(166) + ChrAnsi(232) + ChrAnsi(42) + ChrAnsi(168) + ChrAnsi(176) + ChrAnsi(152) + ChrAnsi(176) + ChrAnsi(175) + ChrAnsi(182) + ChrAnsi(35) + ChrAnsi(54) + ChrAnsi(178) + ChrAnsi(34) + ChrAnsi(184) + ChrAnsi(35) + ChrAnsi(41) + ChrAnsi(166) + "\r" + ChrAnsi(233) + ChrAnsi(47) + ChrAnsi(241) + ChrAnsi(140) + ChrAnsi(42)
                    + ChrAnsi(66) + ChrAnsi(42) + ChrAnsi(241) + ChrAnsi(175) + ChrAnsi(44) + ChrAnsi(170) + ChrAnsi(167) + ChrAnsi(181) + ChrAnsi(49) + ChrAnsi(176) + ChrAnsi(174) + ChrAnsi(168) + ChrAnsi(169) + ChrAnsi(177) + ChrAnsi(228) + ChrAnsi(240) + ChrAnsi(175) + ChrAnsi(176) + ChrAnsi(234) + ChrAnsi(232) + ChrAnsi(173) + ChrAnsi(235) + ChrAnsi(170) + ChrAnsi(177) + ChrAnsi(175) + ChrAnsi(34) + ChrAnsi(42) + ChrAnsi(184) + ChrAnsi(227) + ChrAnsi(184) + ChrAnsi(50) + ChrAnsi(178) + ChrAnsi(232)

                    );

            // Since n starts at 100 or more, at least three halvings occur before the loop ends.
            double n = Random(100d, 1000d);
            pt.Data("A = ", n);
            // The loop stops at the first value below 20. A value of at least 20 halves to at
            // least 10, so the result always lies in [10, 20). For example, n = 100 goes to 50,
            // then 25, then 12.5.
            while (n >= 20)
            {
                n /= 2;
            }

            // The result is the real value that n holds after the loop ends.
            pt.Res("", n);
            pt.SetTestCount(9);
        }



    }
}
