/*
 * Builds three generated exercises on the decimal digits of a number. Each method registers its
 * task, draws a random N with three to seven digits and shows it as input. It then computes the
 * expected answer from N's digits: the sum of the even digits, the smallest digit or the largest
 * digit. The three methods share no fields of their own. Each drives the shared pt object in the
 * same order: NewTask, then Data, then Res, then SetWidth and SetTestCount.
 */
using System;
using System.Linq;
using xPT4MakerNetX;
using static xPT4MakerNetX.xPT4MakerNetX;
using PABC = PABCSystem.PABCSystem;

namespace xPT4AExam
{
    public partial class xPT4AExam
    {
        /// <summary>
        /// Generates the task whose expected answer is the sum of the even digits of N.
        /// </summary>
        public static void TaskK13()
        {
            // Registers the task under the group title; the description argument is assembled from
            // ChrAnsi character codes and is passed on without further processing.
            xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 3", "" + PABC.ChrAnsi(163)+PABC.ChrAnsi(179)+PABC.ChrAnsi(180)+PABC.ChrAnsi(34)+PABC.ChrAnsi(54)+PABC.ChrAnsi(173)+PABC.ChrAnsi(183)+PABC.ChrAnsi(41)+PABC.ChrAnsi(147)+PABC.ChrAnsi(142)+PABC.ChrAnsi(179)+PABC.ChrAnsi(169)+PABC.ChrAnsi(38)+PABC.ChrAnsi(241)+PABC.ChrAnsi(227)+PABC.ChrAnsi(177)+
			  PABC.ChrAnsi(174)+PABC.ChrAnsi(234)+PABC.ChrAnsi(42)+PABC.ChrAnsi(166)+PABC.ChrAnsi(232)+PABC.ChrAnsi(175)+PABC.ChrAnsi(175)+PABC.ChrAnsi(174)+PABC.ChrAnsi(237)+PABC.ChrAnsi(182)+PABC.ChrAnsi(182)+PABC.ChrAnsi(173)+PABC.ChrAnsi(48)+PABC.ChrAnsi(178)+PABC.ChrAnsi(173)+PABC.ChrAnsi(35)+PABC.ChrAnsi(177)+PABC.ChrAnsi(228)+
			  PABC.ChrAnsi(173)+PABC.ChrAnsi(241)+PABC.ChrAnsi(168)+PABC.ChrAnsi(228)+PABC.ChrAnsi(133)+PABC.ChrAnsi(183)+PABC.ChrAnsi(41)+PABC.ChrAnsi(233)+PABC.ChrAnsi(106)+PABC.ChrAnsi(181)+PABC.ChrAnsi(236)+PABC.ChrAnsi(177)+PABC.ChrAnsi(90)+PABC.ChrAnsi(183)+PABC.ChrAnsi(81)+PABC.ChrAnsi(35)+PABC.ChrAnsi(228)+
			  PABC.ChrAnsi(182)+PABC.ChrAnsi(181)+PABC.ChrAnsi(180)+PABC.ChrAnsi(42)+PABC.ChrAnsi(175)+PABC.ChrAnsi(174)+PABC.ChrAnsi(241)+PABC.ChrAnsi(132)+PABC.ChrAnsi(238)+PABC.ChrAnsi(235)+PABC.ChrAnsi(174)+PABC.ChrAnsi(167)+PABC.ChrAnsi(37)+PABC.ChrAnsi(232)+PABC.ChrAnsi(229)+"\r"+PABC.ChrAnsi(175)+PABC.ChrAnsi(37)+
			  PABC.ChrAnsi(82)+PABC.ChrAnsi(182)+PABC.ChrAnsi(35)+PABC.ChrAnsi(56)+PABC.ChrAnsi(236)+PABC.ChrAnsi(49)+PABC.ChrAnsi(175)+PABC.ChrAnsi(176)+PABC.ChrAnsi(177)+PABC.ChrAnsi(176)+PABC.ChrAnsi(172)+PABC.ChrAnsi(236)+PABC.ChrAnsi(171)+PABC.ChrAnsi(241)+PABC.ChrAnsi(231)+PABC.ChrAnsi(231)+PABC.ChrAnsi(245)+
			  PABC.ChrAnsi(176)+PABC.ChrAnsi(41)+PABC.ChrAnsi(167)+PABC.ChrAnsi(48)+PABC.ChrAnsi(239)+PABC.ChrAnsi(229)+PABC.ChrAnsi(38)+PABC.ChrAnsi(235)+PABC.ChrAnsi(231)+PABC.ChrAnsi(143)+PABC.ChrAnsi(165)+PABC.ChrAnsi(239)+PABC.ChrAnsi(226)+PABC.ChrAnsi(34)+PABC.ChrAnsi(177)+PABC.ChrAnsi(35)+PABC.ChrAnsi(90)+
			  PABC.ChrAnsi(232));
            // This first draw spans three to seven digits; the switch below may replace it with a
            // fixed-length range.
            var num = Random(100, 9999999);
            // Only cases 1 to 4 replace the first draw, giving exactly three, four, five or six
            // digits; any other value keeps the wide-range draw.
            switch(Random(1, 8))
            {
            	case 1: {
            	num = Random(100, 999);
            	break; }
            	case 2: {
            	num = Random(1000, 9999);
            	break; }
            	case 3: {
            	num = Random(10000, 99999);
            	break; }
            	case 4: {
            	num = Random(100000, 999999);
            	break; }
            }
            // For a positive int, converting to text and parsing back with StrToInt returns the
            // same value, so N is unchanged.
            var regex = num.ToString();
            num = PABC.StrToInt(regex);
            pt.Data("N = ", num);
            // Ord(a) - 48 turns each digit character into its value, since '0' has code 48; the
            // Odd filter keeps only even digits, including 0. For example, N = 4071 gives digits
            // 4, 0, 7, 1, and the filter keeps 4 and 0.
            var digits = num.ToString().Select(a => PABC.Ord(a) - 48).Where(a => !PABC.Odd(a));
            // An empty sequence sums to 0, so an N with no even digits, such as 1357, expects 0;
            // 4071 expects 4 + 0 = 4.
            var regex1 = digits.Sum();
            pt.SetWidth(0);
            // The expected result is the single integer computed from N, registered after the
            // input data.
            pt.Res("", regex1);
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Generates the task whose expected answer is the smallest digit of N, using the same
        /// number generation as TaskK13.
        /// </summary>
        public static void TaskK14()
        {
            xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 3", "" + PABC.ChrAnsi(181)+PABC.ChrAnsi(180)+PABC.ChrAnsi(154)+PABC.ChrAnsi(173)+PABC.ChrAnsi(35)+PABC.ChrAnsi(133)+PABC.ChrAnsi(181)+PABC.ChrAnsi(241)+PABC.ChrAnsi(175)+PABC.ChrAnsi(177)+PABC.ChrAnsi(132)+PABC.ChrAnsi(178)+PABC.ChrAnsi(241)+PABC.ChrAnsi(182)+PABC.ChrAnsi(174)+PABC.ChrAnsi(174)+
			  PABC.ChrAnsi(166)+PABC.ChrAnsi(37)+PABC.ChrAnsi(175)+PABC.ChrAnsi(229)+PABC.ChrAnsi(182)+PABC.ChrAnsi(167)+PABC.ChrAnsi(48)+PABC.ChrAnsi(238)+PABC.ChrAnsi(177)+PABC.ChrAnsi(174)+PABC.ChrAnsi(38)+PABC.ChrAnsi(180)+PABC.ChrAnsi(142)+PABC.ChrAnsi(228)+PABC.ChrAnsi(183)+PABC.ChrAnsi(168)+PABC.ChrAnsi(34)+PABC.ChrAnsi(183)+PABC.ChrAnsi(81)+PABC.ChrAnsi(202)+PABC.ChrAnsi(177)+"\r"+PABC.ChrAnsi(165)+PABC.ChrAnsi(40)+PABC.ChrAnsi(52)+PABC.ChrAnsi(164)+
			  PABC.ChrAnsi(180)+PABC.ChrAnsi(151)+PABC.ChrAnsi(178)+PABC.ChrAnsi(230)+PABC.ChrAnsi(178)+PABC.ChrAnsi(42)+PABC.ChrAnsi(239)+PABC.ChrAnsi(166)+PABC.ChrAnsi(178)+PABC.ChrAnsi(233)+PABC.ChrAnsi(227)+PABC.ChrAnsi(171)+PABC.ChrAnsi(181)+PABC.ChrAnsi(174)+PABC.ChrAnsi(176)+PABC.ChrAnsi(233)+PABC.ChrAnsi(176)+PABC.ChrAnsi(166)+PABC.ChrAnsi(229)+PABC.ChrAnsi(235)+PABC.ChrAnsi(86)+PABC.ChrAnsi(174)+PABC.ChrAnsi(178)+PABC.ChrAnsi(184)+PABC.ChrAnsi(58)+PABC.ChrAnsi(171)+PABC.ChrAnsi(178)+
			  PABC.ChrAnsi(240)+PABC.ChrAnsi(169)+PABC.ChrAnsi(38)+PABC.ChrAnsi(244)+PABC.ChrAnsi(40)+PABC.ChrAnsi(174)+PABC.ChrAnsi(35)+PABC.ChrAnsi(172));
            // N is always at least 100, so the digit sequence built below is never empty.
            var num = Random(100, 9999999);
            switch(Random(1, 8))
            {
            	case 1: {
            	num = Random(100, 999);
            	break; }
            	case 2: {
            	num = Random(1000, 9999);
            	break; }
            	case 3: {
            	num = Random(10000, 99999);
            	break; }
            	case 4: {
            	num = Random(100000, 999999);
            	break; }
            }
            var regex = num.ToString();
            num = PABC.StrToInt(regex);
            pt.Data("N = ", num);
            // No filter is applied here, so every digit of N takes part, zeros included.
            var digits = num.ToString().Select(a => PABC.Ord(a) - 48);
            // Min cannot fail on an empty sequence because N has at least three digits; for N =
            // 4071 the answer is 0, and for N = 5829 it is 2.
            var regex1 = digits.Min();
            pt.SetWidth(0);
            pt.Res("", regex1);
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Generates the task whose expected answer is the largest digit of N, using the same
        /// number generation as the two tasks above.
        /// </summary>
        public static void TaskK15()
        {
            xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 3", "" + PABC.ChrAnsi(181)+PABC.ChrAnsi(180)+PABC.ChrAnsi(154)+PABC.ChrAnsi(173)+PABC.ChrAnsi(35)+PABC.ChrAnsi(133)+PABC.ChrAnsi(181)+PABC.ChrAnsi(241)+PABC.ChrAnsi(175)+PABC.ChrAnsi(177)+PABC.ChrAnsi(132)+PABC.ChrAnsi(178)+PABC.ChrAnsi(241)+PABC.ChrAnsi(182)+PABC.ChrAnsi(174)+PABC.ChrAnsi(174)+
			  PABC.ChrAnsi(166)+PABC.ChrAnsi(37)+PABC.ChrAnsi(175)+PABC.ChrAnsi(229)+PABC.ChrAnsi(182)+PABC.ChrAnsi(167)+PABC.ChrAnsi(48)+PABC.ChrAnsi(238)+PABC.ChrAnsi(177)+PABC.ChrAnsi(174)+PABC.ChrAnsi(38)+PABC.ChrAnsi(180)+PABC.ChrAnsi(142)+PABC.ChrAnsi(228)+PABC.ChrAnsi(183)+PABC.ChrAnsi(168)+PABC.ChrAnsi(34)+PABC.ChrAnsi(183)+PABC.ChrAnsi(81)+PABC.ChrAnsi(202)+PABC.ChrAnsi(177)+"\r"+PABC.ChrAnsi(166)+PABC.ChrAnsi(235)+PABC.ChrAnsi(40)+
			  PABC.ChrAnsi(170)+PABC.ChrAnsi(173)+PABC.ChrAnsi(174)+PABC.ChrAnsi(169)+PABC.ChrAnsi(244)+PABC.ChrAnsi(234)+PABC.ChrAnsi(241)+PABC.ChrAnsi(236)+PABC.ChrAnsi(237)+PABC.ChrAnsi(235)+PABC.ChrAnsi(172)+PABC.ChrAnsi(168)+PABC.ChrAnsi(180)+PABC.ChrAnsi(176)+PABC.ChrAnsi(183)+PABC.ChrAnsi(235)+PABC.ChrAnsi(49)+PABC.ChrAnsi(174)+PABC.ChrAnsi(170)+PABC.ChrAnsi(163)+PABC.ChrAnsi(37)+PABC.ChrAnsi(173)+
			  PABC.ChrAnsi(38)+PABC.ChrAnsi(34)+PABC.ChrAnsi(227)+PABC.ChrAnsi(173)+PABC.ChrAnsi(42)+PABC.ChrAnsi(233)+PABC.ChrAnsi(175)+PABC.ChrAnsi(174)+PABC.ChrAnsi(177)+PABC.ChrAnsi(235)+PABC.ChrAnsi(190)+PABC.ChrAnsi(174)+PABC.ChrAnsi(171)+PABC.ChrAnsi(174)+PABC.ChrAnsi(151));
            // As in the other tasks, N stays within 100 to 9999999, so it has three to seven
            // digits.
            var num = Random(100, 9999999);
            switch(Random(1, 8))
            {
            	case 1: {
            	num = Random(100, 999);
            	break; }
            	case 2: {
            	num = Random(1000, 9999);
            	break; }
            	case 3: {
            	num = Random(10000, 99999);
            	break; }
            	case 4: {
            	num = Random(100000, 999999);
            	break; }
            }
            var regex = num.ToString();
            num = PABC.StrToInt(regex);
            pt.Data("N = ", num);
            // Each character of N's text becomes its digit value through Ord(a) - 48.
            var digits = num.ToString().Select(a => PABC.Ord(a) - 48);
            // The maximum is taken over all digits; for N = 4071 the answer is 7, and for N = 100
            // it is 1.
            var regex1 = digits.Max();
            pt.SetWidth(0);
            pt.Res("", regex1);
            pt.SetTestCount(9);
        }
    }
}
