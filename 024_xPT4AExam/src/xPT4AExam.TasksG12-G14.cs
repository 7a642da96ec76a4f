/*
 * Builds three tasks filed under "Суммы". Each one calls pt.NewTask with a text assembled from
 * ChrAnsi codes, then pt.Data, pt.Res and pt.SetTestCount(9), in that order. TaskG12 draws two
 * bounds and adds up the cubes between them in a loop. TaskG13 draws a count N and sums the
 * sequence ArrGen returns for N and gw, where gw maps an index to the square root of index plus
 * one. TaskG14 passes empty data and a result taken straight from Random, and no values are shared
 * between the methods.
 */
using System;
using System.Linq;

using xPT4MakerNetX;

using static PABCSystem.PABCSystem;

namespace xPT4AExam
{
	public partial class xPT4AExam
	{

		/// <summary>
		/// The expected answer is the sum of i³ for every integer i from A to B inclusive, with A
		/// strictly below B.
		/// </summary>
		public static void TaskG12()
		{
			pt.NewTask(28, "Суммы", "" + ChrAnsi(168) + ChrAnsi(173) + ChrAnsi(176) + ChrAnsi(133) + ChrAnsi(35) + ChrAnsi(179) + ChrAnsi(173) + ChrAnsi(178) + ChrAnsi(71) + ChrAnsi(174) + ChrAnsi(40) + ChrAnsi(37) + ChrAnsi(164) + ChrAnsi(241) + ChrAnsi(232) + ChrAnsi(172) + ChrAnsi(174) + ChrAnsi(177) + ChrAnsi(180) + ChrAnsi(128) + ChrAnsi(244) + ChrAnsi(237) + ChrAnsi(238) + ChrAnsi(98) + ChrAnsi(69) + ChrAnsi(244) + ChrAnsi(172) + ChrAnsi(34) + ChrAnsi(142) + ChrAnsi(174) + ChrAnsi(235) + ChrAnsi(171) + ChrAnsi(48) + ChrAnsi(240) + ChrAnsi(168) + ChrAnsi(234) + ChrAnsi(166) + ChrAnsi(133) + ChrAnsi(184) + ChrAnsi(232) + ChrAnsi(132) + ChrAnsi(170) + ChrAnsi(183) + ChrAnsi(42) + ChrAnsi(35) + ChrAnsi(42) + ChrAnsi(186) + "\r" + ChrAnsi(146) + ChrAnsi(173) + ChrAnsi(167) + ChrAnsi(174) + ChrAnsi(228) + ChrAnsi(234) + ChrAnsi(175) + ChrAnsi(184) + ChrAnsi(178) + ChrAnsi(47) + ChrAnsi(42) + ChrAnsi(237) + ChrAnsi(231) + ChrAnsi(183) + ChrAnsi(35) + ChrAnsi(239) + ChrAnsi(170) + ChrAnsi(210) + ChrAnsi(231) + ChrAnsi(174) + ChrAnsi(184) + ChrAnsi(38) + ChrAnsi(128) + ChrAnsi(74) + ChrAnsi(128) + ChrAnsi(40) + ChrAnsi(174) + ChrAnsi(175) + ChrAnsi(179) + ChrAnsi(239) + ChrAnsi(242) + ChrAnsi(171) + ChrAnsi(37) + ChrAnsi(240) + ChrAnsi(171) + ChrAnsi(233) + ChrAnsi(173) + ChrAnsi(170) + ChrAnsi(38) + ChrAnsi(126) + ChrAnsi(76) + ChrAnsi(131) + ChrAnsi(51) + "\r" + ChrAnsi(166) + ChrAnsi(235) + ChrAnsi(40) + ChrAnsi(237) + ChrAnsi(175) + ChrAnsi(233) + ChrAnsi(179) + ChrAnsi(169) + ChrAnsi(154) + ChrAnsi(35) + ChrAnsi(174) + ChrAnsi(174) + ChrAnsi(40) + ChrAnsi(236) + ChrAnsi(126) + ChrAnsi(131) + ChrAnsi(173) + ChrAnsi(40) + ChrAnsi(76) + ChrAnsi(49) + ChrAnsi(131) + ChrAnsi(125) + ChrAnsi(177) + ChrAnsi(37) + ChrAnsi(75) + ChrAnsi(38) + ChrAnsi(176) + ChrAnsi(174) + ChrAnsi(230) + ChrAnsi(241) + ChrAnsi(168) + ChrAnsi(176) + ChrAnsi(230) + ChrAnsi(37) + ChrAnsi(182) + ChrAnsi(102) + ChrAnsi(227) + ChrAnsi(171) + ChrAnsi(174) + ChrAnsi(151));

			// Both bounds come from one draw. A bad pair is redrawn below rather than swapped, so
			// the bounds keep whatever distribution Random2 produces.
			var pair = Random2(10, 50);
			var A = pair.Item1;
			var B = pair.Item2;
			// Equal pairs are rejected as well as descending ones, so the range always holds at
			// least two integers. For example, a draw of (30, 30) or (40, 12) is thrown away.
			while (A >= B)
			{
				pair = Random2(10, 50);
				A = pair.Item1;
				B = pair.Item2;
			}

			pt.Data("A = ", A, "B = ", B);

			// Worked example: A = 10 and B = 12 give 1000 + 1331 + 1728 = 4059.
			var sum = 0;
			// i * i * i is int arithmetic. For B up to 50 the total stays below (50·51/2)² =
			// 1,625,625, well inside int range.
			for (int i = A; i <= B; i++)
				sum += i * i * i;

			// Only the sum is reported, under an empty label.
			pt.Res("", sum);
			pt.SetTestCount(9);
		}
		/// <summary>
		/// The expected answer is the sum of the sequence that ArrGen builds from N and gw.
		/// </summary>
		public static void TaskG13()
		{
			pt.NewTask(28, "Суммы", "" + ChrAnsi(181) + ChrAnsi(180) + ChrAnsi(154) + ChrAnsi(173) + ChrAnsi(35) + ChrAnsi(133) + ChrAnsi(181) + ChrAnsi(241) + ChrAnsi(175) + ChrAnsi(177) + ChrAnsi(132) + ChrAnsi(178) + ChrAnsi(241) + ChrAnsi(182) + ChrAnsi(174) + ChrAnsi(174) + ChrAnsi(166) + ChrAnsi(37) + ChrAnsi(175) + ChrAnsi(229) + ChrAnsi(182) + ChrAnsi(167) + ChrAnsi(48) + ChrAnsi(238) + ChrAnsi(177) + ChrAnsi(174) + ChrAnsi(38) + ChrAnsi(180) + ChrAnsi(142) + ChrAnsi(228) + ChrAnsi(183) + ChrAnsi(168) + ChrAnsi(34) + ChrAnsi(183) + ChrAnsi(81) + ChrAnsi(202) + ChrAnsi(177) + "\r" + ChrAnsi(174) + ChrAnsi(40) + ChrAnsi(38) + ChrAnsi(233) + ChrAnsi(165) + ChrAnsi(82) + ChrAnsi(236) + ChrAnsi(238) + ChrAnsi(176) + ChrAnsi(168) + ChrAnsi(236) + ChrAnsi(173) + ChrAnsi(180) + ChrAnsi(55) + ChrAnsi(177) + ChrAnsi(88) + ChrAnsi(50) + ChrAnsi(242) + ChrAnsi(228) + ChrAnsi(176) + ChrAnsi(170) + ChrAnsi(176) + ChrAnsi(180) + ChrAnsi(56) + ChrAnsi(181) + ChrAnsi(234) + ChrAnsi(180) + ChrAnsi(171) + ChrAnsi(233) + ChrAnsi(170) + ChrAnsi(35) + ChrAnsi(125) + ChrAnsi(173) + ChrAnsi(42) + ChrAnsi(42) + ChrAnsi(228) + ChrAnsi(38) + ChrAnsi(179) + ChrAnsi(178) + ChrAnsi(240) + ChrAnsi(163) + ChrAnsi(166) + ChrAnsi(179) + ChrAnsi(182) + ChrAnsi(237) + ChrAnsi(171) + ChrAnsi(166) + ChrAnsi(151) + ChrAnsi(235) + ChrAnsi(227) + ChrAnsi(175) + ChrAnsi(37) + ChrAnsi(168) + ChrAnsi(230) + ChrAnsi(179) + ChrAnsi(35) + ChrAnsi(234) + ChrAnsi(179) + ChrAnsi(177) + ChrAnsi(173) + ChrAnsi(229) + ChrAnsi(37) + ChrAnsi(40) + ChrAnsi(131) + ChrAnsi(168) + ChrAnsi(168) + ChrAnsi(172) + ChrAnsi(183) + ChrAnsi(41) + ChrAnsi(227) + ChrAnsi(44) + "\r" + ChrAnsi(184) + ChrAnsi(176) + ChrAnsi(162) + ChrAnsi(170) + ChrAnsi(229) + ChrAnsi(101) + ChrAnsi(180) + ChrAnsi(37) + ChrAnsi(249) + ChrAnsi(117) + ChrAnsi(182) + ChrAnsi(174) + ChrAnsi(120) + ChrAnsi(138) + ChrAnsi(165) + ChrAnsi(235) + ChrAnsi(174) + ChrAnsi(180) + ChrAnsi(180) + ChrAnsi(150) + ChrAnsi(179) + ChrAnsi(174) + ChrAnsi(86) + ChrAnsi(179) + ChrAnsi(35) + ChrAnsi(66) + ChrAnsi(241) + ChrAnsi(234) + ChrAnsi(54) + ChrAnsi(171) + ChrAnsi(178) + ChrAnsi(178) + ChrAnsi(48) + ChrAnsi(169) + ChrAnsi(176) + ChrAnsi(248) + ChrAnsi(34) + ChrAnsi(166) + ChrAnsi(41) + ChrAnsi(163) + ChrAnsi(183) + ChrAnsi(238) + ChrAnsi(97) + ChrAnsi(42) + ChrAnsi(242) + ChrAnsi(92) + ChrAnsi(177) + ChrAnsi(168) + ChrAnsi(183) + ChrAnsi(231) + ChrAnsi(168) + ChrAnsi(74) + ChrAnsi(38) + ChrAnsi(171) + ChrAnsi(232) + ChrAnsi(124) + ChrAnsi(38) + ChrAnsi(245) + ChrAnsi(236) + ChrAnsi(118) + ChrAnsi(166) + ChrAnsi(232) + ChrAnsi(177) + ChrAnsi(178) + ChrAnsi(177) + ChrAnsi(102) + ChrAnsi(230) + ChrAnsi(234) + ChrAnsi(178) + ChrAnsi(165) + ChrAnsi(183) + ChrAnsi(170) + ChrAnsi(175) + ChrAnsi(179) + ChrAnsi(174) + ChrAnsi(122) + ChrAnsi(168));

			// N is the only input value and is passed to pt.Data before the answer is computed.
			var N = xPT4MakerNetX.xPT4MakerNetX.Random(4, 20);
			pt.Data("N = ", N);
			// Sum comes from System.Linq and adds up the sequence ArrGen returns for N and gw.
			pt.Res("", ArrGen(N, gw).Sum());
			pt.SetTestCount(9);
		}
		/// <summary>
		/// Maps index i to the square root of i + 1, so gw(0) = 1, gw(3) = 2 and gw(8) = 3.
		/// </summary>
		public static double gw(int i) => Sqrt(i + 1);
		/// <summary>
		/// Registers a task with no input values. Its result comes from Random(10000, 99999) rather
		/// than from any computation on inputs.
		/// </summary>
		public static void TaskG14()
		{
			pt.NewTask(28, "Суммы", "" + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(46) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(138) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(46) + ChrAnsi(40) + ChrAnsi(70) + ChrAnsi(45) + ChrAnsi(45) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(70) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(47) + ChrAnsi(42) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(47) + ChrAnsi(42) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(136));

			// Both the label and the value passed are empty strings.
			pt.Data("", "");
			// The answer does not depend on the data, since nothing here is computed from inputs.
			pt.Res("", xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999));
			pt.SetTestCount(9);
		}
	}
}
