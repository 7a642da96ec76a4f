/*
 * Defines two exercises in the "Циклы с условиями" group that share one pattern and differ only in
 * the range of X, the lambda's step and the sign filter. Each method passes a group number and a
 * text built from ChrAnsi codes to NewTask, draws a random X, hands it to Data, builds a sequence
 * with ArrGen from 50, X and a lambda, filters it with LINQ Where, passes the filtered sequence to
 * Res and finally sets a test count of 9.
 */
using System.Linq;
using xPT4MakerNetX;
using static PABCSystem.PABCSystem;

namespace xPT4AExam
{
    public partial class xPT4AExam
    {
        #region Циклы с условиями. КР

        /// <summary>
        /// The X range here is positive, the lambda subtracts 2.8 and only strictly positive values
        /// are kept.
        /// </summary>
        public static void TaskH05()
        {
            // The description is three interpolated segments joined with carriage returns, each
            // character produced by a ChrAnsi call or written as a literal.
            pt.NewTask(28, $"Циклы с условиями",
                $"{ChrAnsi(169)}{ChrAnsi(180)}{ChrAnsi(174)}{ChrAnsi(235)}{ChrAnsi(176)}{ChrAnsi(175)}{ChrAnsi(178)}{ChrAnsi(180)}^{ChrAnsi(176)}{ChrAnsi(243)}{ChrAnsi(170)}{ChrAnsi(183)}{ChrAnsi(170)}{ChrAnsi(171)}7##{ChrAnsi(239)}){ChrAnsi(118)}{ChrAnsi(181)}{ChrAnsi(133)}{ChrAnsi(176)}{ChrAnsi(166)}{ChrAnsi(228)}{ChrAnsi(227)}{ChrAnsi(232)}{ChrAnsi(167)}{ChrAnsi(181)}{ChrAnsi(176)}{ChrAnsi(142)}{ChrAnsi(183)}#{ChrAnsi(176)}{ChrAnsi(168)}{ChrAnsi(234)}{ChrAnsi(177)}{ChrAnsi(183)}{ChrAnsi(185)}{ChrAnsi(130)}B{ChrAnsi(167)}{ChrAnsi(180)}\r" +
                $"{ChrAnsi(182)}{ChrAnsi(179)}*{ChrAnsi(236)}:{ChrAnsi(175)}{ChrAnsi(168)}{ChrAnsi(236)}\"{ChrAnsi(179)}6{ChrAnsi(168)}{ChrAnsi(247)}{ChrAnsi(163)}{ChrAnsi(172)}{ChrAnsi(179)}6{ChrAnsi(177)}{ChrAnsi(238)}*{ChrAnsi(176)}{ChrAnsi(153)}\"{ChrAnsi(165)}{ChrAnsi(243)}&6{ChrAnsi(175)}{ChrAnsi(180)}{ChrAnsi(171)}{ChrAnsi(175)}{ChrAnsi(173)}{ChrAnsi(176)}{ChrAnsi(245)}{ChrAnsi(163)}r{ChrAnsi(176)}{ChrAnsi(241)}&{ChrAnsi(228)}{ChrAnsi(234)}{ChrAnsi(177)}{ChrAnsi(245)}{ChrAnsi(180)}r){ChrAnsi(229)}{ChrAnsi(184)}5{ChrAnsi(233)}{ChrAnsi(230)}{ChrAnsi(176)}{ChrAnsi(169)}{ChrAnsi(171)}{ChrAnsi(179)}{ChrAnsi(165)}{ChrAnsi(241)}{ChrAnsi(172)}\r" +
                $"{ChrAnsi(40)}{ChrAnsi(180)}{ChrAnsi(173)}{ChrAnsi(170)}#{ChrAnsi(171)}{ChrAnsi(241)}4{ChrAnsi(233)}#{ChrAnsi(182)}{ChrAnsi(168)}{ChrAnsi(246)}{ChrAnsi(181)}{ChrAnsi(229)}{ChrAnsi(185)}{ChrAnsi(176)}{ChrAnsi(171)}{ChrAnsi(173)}{ChrAnsi(229)}{ChrAnsi(169)}{ChrAnsi(233)}*{ChrAnsi(182)}{ChrAnsi(239)}{ChrAnsi(150)}{ChrAnsi(175)}{ChrAnsi(165)}{ChrAnsi(179)}{ChrAnsi(177)}{ChrAnsi(174)}{ChrAnsi(180)}J{ChrAnsi(177)}{ChrAnsi(229)}{ChrAnsi(231)}{ChrAnsi(175)}{ChrAnsi(169)}{ChrAnsi(181)}{ChrAnsi(238)}{ChrAnsi(235)}{ChrAnsi(184)}"
            );
            // Both bounds are doubles and both are positive, so X is positive.
            var X = xPT4MakerNetX.xPT4MakerNetX.Random(4d, 30d);
            pt.Data("X = ", X);
            // The lambda maps x to x - 2.8; for example, 10 gives 7.2. Where then drops every
            // element of ArrGen's result that is zero or below, so an element equal to 0 is
            // excluded as well.
            pt.Res(ArrGen(50, X, x => x - 2.8).Where(x => x > 0));
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Mirrors TaskH05 with a negative X range, a lambda that adds 3.7 and a filter that keeps
        /// only values strictly below zero.
        /// </summary>
        public static void TaskH06()
        {
            pt.NewTask(28, $"Циклы с условиями",
                $"{ChrAnsi(233)}{ChrAnsi(180)}{ChrAnsi(174)}{ChrAnsi(235)}{ChrAnsi(176)}{ChrAnsi(175)}{ChrAnsi(178)}{ChrAnsi(232)}^{ChrAnsi(176)}{ChrAnsi(243)}{ChrAnsi(170)}{ChrAnsi(183)}{ChrAnsi(170)}{ChrAnsi(171)}7##{ChrAnsi(239)}){ChrAnsi(62)}{ChrAnsi(181)}{ChrAnsi(133)}{ChrAnsi(229)}{ChrAnsi(166)}{ChrAnsi(228)}{ChrAnsi(227)}{ChrAnsi(232)}{ChrAnsi(167)}{ChrAnsi(181)}{ChrAnsi(168)}{ChrAnsi(142)}{ChrAnsi(177)}#{ChrAnsi(176)}{ChrAnsi(168)}{ChrAnsi(234)}{ChrAnsi(177)}{ChrAnsi(183)}{ChrAnsi(184)}{ChrAnsi(130)}{ChrAnsi(202)}{ChrAnsi(167)}{ChrAnsi(180)}\r" +
                $"{ChrAnsi(233)}8{ChrAnsi(227)}{ChrAnsi(177)}{ChrAnsi(170)}{ChrAnsi(176)}{ChrAnsi(171)}{ChrAnsi(173)}#{ChrAnsi(232)}%{ChrAnsi(245)}{ChrAnsi(168)}{ChrAnsi(240)}{ChrAnsi(240)}{ChrAnsi(180)}/{ChrAnsi(175)}{ChrAnsi(180)}\"({ChrAnsi(234)}{ChrAnsi(170)}{ChrAnsi(249)}{ChrAnsi(198)}{ChrAnsi(163)}&{ChrAnsi(236)}){ChrAnsi(163)}{ChrAnsi(182)}{ChrAnsi(230)}{ChrAnsi(177)}*/{ChrAnsi(168)}{ChrAnsi(173)}{ChrAnsi(180)}{ChrAnsi(176)}{ChrAnsi(182)}{ChrAnsi(179)}{ChrAnsi(242)}{ChrAnsi(168)}{ChrAnsi(236)}{ChrAnsi(172)}{ChrAnsi(162)}{ChrAnsi(172)}{ChrAnsi(176)}5b{ChrAnsi(153)}{ChrAnsi(165)}={ChrAnsi(181)}{ChrAnsi(171)}{ChrAnsi(171)}{ChrAnsi(172)}{ChrAnsi(176)}{ChrAnsi(180)}{ChrAnsi(247)}\r" +
                $"{ChrAnsi(40)}{ChrAnsi(174)}{ChrAnsi(173)}{ChrAnsi(170)}#{ChrAnsi(171)}{ChrAnsi(241)}4{ChrAnsi(233)}#{ChrAnsi(182)}{ChrAnsi(168)}{ChrAnsi(246)}{ChrAnsi(234)}{ChrAnsi(229)}{ChrAnsi(185)}{ChrAnsi(176)}{ChrAnsi(235)}{ChrAnsi(173)}{ChrAnsi(229)}{ChrAnsi(169)}{ChrAnsi(233)}*{ChrAnsi(182)}{ChrAnsi(239)}^{ChrAnsi(175)}{ChrAnsi(165)}{ChrAnsi(179)}{ChrAnsi(229)}{ChrAnsi(174)}{ChrAnsi(180)}{ChrAnsi(210)}{ChrAnsi(169)}{ChrAnsi(229)}{ChrAnsi(231)}{ChrAnsi(175)}{ChrAnsi(169)}{ChrAnsi(180)}{ChrAnsi(238)}{ChrAnsi(235)}{ChrAnsi(184)}"
            );
            // Both bounds are negative, so X is negative.
            var X = xPT4MakerNetX.xPT4MakerNetX.Random(-40d, -4d);
            pt.Data("X = ", X);
            // The lambda maps x to x + 3.7; for example, -10 gives -6.3. Where keeps only elements
            // strictly below zero, so an element equal to 0 is dropped.
            pt.Res(ArrGen(50, X, x => x + 3.7).Where(x => x < 0));
            // Uses the same test count as TaskH05.
            pt.SetTestCount(9);
        }

        #endregion
    }
}
