/*
 * Three generators for exercises on logical expressions. Each one calls NewTask with a topic and a
 * description text, draws random integers, and passes them to Data under labels such as "X = ". It
 * then passes the expected Boolean answer, computed from those same integers, to Res, and finally
 * calls SetTestCount with 9. All three methods make these calls in the same order: NewTask, Data,
 * Res, SetTestCount. The methods share no fields; each one reads only its own local values.
 */
using System;
using System.Threading.Tasks;
using j = PABCSystem;
using xPT4MakerNetX;
using k = PABCSystem_implementation______;

namespace xPT4AExam
{
	public partial class xPT4AExam
	{
		/// <summary>
		/// Builds an exercise whose answer is true only when X is both odd and a multiple of 5.
		/// </summary>
		public static void TaskA04()
		{
			// The description is concatenated from single ChrAnsi character codes, with a "\r"
			// inserted between segments. The same leading codes open TaskA05's description, so
			// edits to shared wording must be made in every copy.
			pt.NewTask(0, @"Логические выражения и условные операторы", "" + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(46) + j.PABCSystem.ChrAnsi(39) + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(34) + j.PABCSystem.ChrAnsi(43) + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(185) + j.PABCSystem.ChrAnsi(37) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(54) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(70) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(67) + j.PABCSystem.ChrAnsi(44) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(114) + j.PABCSystem.ChrAnsi(231) + j.PABCSystem.ChrAnsi(74) + j.PABCSystem.ChrAnsi(47) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(141) + j.PABCSystem.ChrAnsi(147) + j.PABCSystem.ChrAnsi(71) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(98) + j.PABCSystem.ChrAnsi(68) + j.PABCSystem.ChrAnsi(43) + j.PABCSystem.ChrAnsi(168) + "\r" + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(129) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(98) + j.PABCSystem.ChrAnsi(167) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(96) + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(241) + j.PABCSystem.ChrAnsi(43) + j.PABCSystem.ChrAnsi(238) + j.PABCSystem.ChrAnsi(63) + j.PABCSystem.ChrAnsi(245) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(247) + j.PABCSystem.ChrAnsi(230) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(60) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(94) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(66) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(129) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(67) + j.PABCSystem.ChrAnsi(43) + j.PABCSystem.ChrAnsi(39) + j.PABCSystem.ChrAnsi(163) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(37) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(183) + j.PABCSystem.ChrAnsi(171) + j.PABCSystem.ChrAnsi(153) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(241) + j.PABCSystem.ChrAnsi(235) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(72) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(227) + j.PABCSystem.ChrAnsi(152) + j.PABCSystem.ChrAnsi(233) + j.PABCSystem.ChrAnsi(246) + j.PABCSystem.ChrAnsi(93) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(50) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(129) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(233) + j.PABCSystem.ChrAnsi(232) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(245) + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(230) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(231) + j.PABCSystem.ChrAnsi(179) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(171));
			// The first draw is a plain integer from the range passed to Random; case 1 below may
			// replace it.
			int xX = xPT4MakerNetX.xPT4MakerNetX.Random(1, 500);
			// This is a coin-style branch. A draw of 1 replaces X, and any other result keeps the
			// first draw. Since there is no default case, the switch does nothing in that case.
			switch (xPT4MakerNetX.xPT4MakerNetX.Random(1, 2))
			{
				case 1:
				{
					// Multiplying by 5 makes X a multiple of 5, so the divisibility half of the
					// condition holds and the answer turns on parity alone. For example, a draw of
					// 3 gives X = 15, which is odd, so Res gets true. A draw of 4 gives X = 20,
					// which is even, so Res gets false.
					xX = xPT4MakerNetX.xPT4MakerNetX.Random(1, 100) * 5;
					break;
				}
			}
			pt.Data("X = ", xX);
			// Both tests must pass for true. For example, X = 25 gives Odd true and 25 % 5 == 0,
			// so the result is true. X = 35 is also true, but X = 7 is false and X = 10 is false.
			pt.Res("", (j.PABCSystem.Odd(xX)) && (xX % 5 == 0));
			// This appears once per generator, after Data and Res, with the same count of 9 as the
			// other two methods.
			pt.SetTestCount(TestCount: 9);
		}

		/// <summary>
		/// Builds an exercise whose answer says whether X lies between 15 and 25, using the
		/// library's Between helper.
		/// </summary>
		public static void TaskA05()
		{
			pt.NewTask(0,
@"Логические выражения и условные операторы", "" + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(46) + j.PABCSystem.ChrAnsi(39) + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(34) + j.PABCSystem.ChrAnsi(43) + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(185) + j.PABCSystem.ChrAnsi(37) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(54) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(70) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(67) + j.PABCSystem.ChrAnsi(44) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(114) + j.PABCSystem.ChrAnsi(231) + j.PABCSystem.ChrAnsi(74) + j.PABCSystem.ChrAnsi(47) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(141) + j.PABCSystem.ChrAnsi(147) + j.PABCSystem.ChrAnsi(71) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(98) + j.PABCSystem.ChrAnsi(68) + j.PABCSystem.ChrAnsi(43) + j.PABCSystem.ChrAnsi(168) + "\r" + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(233) + j.PABCSystem.ChrAnsi(232) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(245) + j.PABCSystem.ChrAnsi(230) + j.PABCSystem.ChrAnsi(247) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(245) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(241) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(163) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(126) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(246) + j.PABCSystem.ChrAnsi(233) + j.PABCSystem.ChrAnsi(152) + j.PABCSystem.ChrAnsi(99) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(68) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(171) + "\r" + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(54) + j.PABCSystem.ChrAnsi(57) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(206) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(164) + j.PABCSystem.ChrAnsi(71) + j.PABCSystem.ChrAnsi(55) + j.PABCSystem.ChrAnsi(186) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(101) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(102) + j.PABCSystem.ChrAnsi(38) + j.PABCSystem.ChrAnsi(162) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(68) + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(171) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(185) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(171) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(158) + j.PABCSystem.ChrAnsi(179) + j.PABCSystem.ChrAnsi(37) + j.PABCSystem.ChrAnsi(247) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(98) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(37) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(230) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(229) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(63) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(34) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(247) + j.PABCSystem.ChrAnsi(34) + j.PABCSystem.ChrAnsi(232) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(60) + j.PABCSystem.ChrAnsi(39) + j.PABCSystem.ChrAnsi(177));

			// The draw range 10 to 30 reaches past both bounds of the tested interval, so values
			// below, inside and above it can all come up.
			int xX = xPT4MakerNetX.xPT4MakerNetX.Random(10, 30);
			pt.Data("X = ", xX);
			// Whether the bounds 15 and 25 themselves count as inside is decided by Between, not
			// here. For example, X = 20 lies strictly inside, while X = 12 and X = 28 lie outside.
			pt.Res("", k.PABCSystem_implementation______.Between(xX, 15, 25));
			pt.SetTestCount(TestCount: 9);
		}

		/// <summary>
		/// Builds an exercise whose answer is true when one of two integers divides the other.
		/// </summary>
		public static void TaskA06()
		{
			pt.NewTask(0,
@"Логические выражения и условные операторы", "" + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(45) + j.PABCSystem.ChrAnsi(129) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(241) + j.PABCSystem.ChrAnsi(98) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(37) + j.PABCSystem.ChrAnsi(246) + j.PABCSystem.ChrAnsi(94) + j.PABCSystem.ChrAnsi(72) + j.PABCSystem.ChrAnsi(164) + j.PABCSystem.ChrAnsi(222) + j.PABCSystem.ChrAnsi(231) + j.PABCSystem.ChrAnsi(47) + j.PABCSystem.ChrAnsi(49) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(69) + j.PABCSystem.ChrAnsi(52) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(129) + j.PABCSystem.ChrAnsi(44) + j.PABCSystem.ChrAnsi(99) + j.PABCSystem.ChrAnsi(141) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(75) + j.PABCSystem.ChrAnsi(38) + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(34) + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(39) + j.PABCSystem.ChrAnsi(168) + "\r" + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(233) + j.PABCSystem.ChrAnsi(232) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(245) + j.PABCSystem.ChrAnsi(230) + j.PABCSystem.ChrAnsi(247) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(245) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(241) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(163) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(126) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(246) + j.PABCSystem.ChrAnsi(233) + j.PABCSystem.ChrAnsi(152) + j.PABCSystem.ChrAnsi(99) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(68) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(171) + "\r" + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(163) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(230) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(34) + j.PABCSystem.ChrAnsi(37) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(101) + j.PABCSystem.ChrAnsi(91) + j.PABCSystem.ChrAnsi(39) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(245) + j.PABCSystem.ChrAnsi(34) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(68) + j.PABCSystem.ChrAnsi(227) + j.PABCSystem.ChrAnsi(129) + j.PABCSystem.ChrAnsi(98) + j.PABCSystem.ChrAnsi(232) + j.PABCSystem.ChrAnsi(47) + j.PABCSystem.ChrAnsi(41) + j.PABCSystem.ChrAnsi(146) + j.PABCSystem.ChrAnsi(250) + j.PABCSystem.ChrAnsi(94) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(129) + j.PABCSystem.ChrAnsi(135) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(129) + j.PABCSystem.ChrAnsi(100) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(94) + j.PABCSystem.ChrAnsi(99) + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(69) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(129) + j.PABCSystem.ChrAnsi(125) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(52) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(39) + j.PABCSystem.ChrAnsi(35));
			// Random2 returns a pair of values as a Tuple, and its fields are unpacked right
			// below. The lower argument of 3 is what keeps both operands of the % checks away from
			// zero, as long as Random2 draws within its arguments.
			System.Tuple<int, int> _Item = j.PABCSystem.Random2(3, 40);
			int xX = _Item.Item1;
			int xY = _Item.Item2;
			// A draw of 1 forces a pair in which one number divides the other. Any other draw
			// keeps the first pair as it is, so the answer may be either true or false.
			switch (xPT4MakerNetX.xPT4MakerNetX.Random(1, 2))
			{
				case 1:
				{
					// The loop keeps redrawing while neither remainder is zero. For example, X =
					// 7, Y = 9 gives 7 % 9 = 7 and 9 % 7 = 2, so a new pair is drawn. X = 6, Y =
					// 12 gives 12 % 6 = 0, so the loop stops. Equal values such as 8 and 8 also
					// stop it.
					while (((xX % xY == 0) == false) && ((xY % xX == 0) == false))
					{
						// Both values are refreshed together from the same pair, so X and Y never
						// mix fields from different draws.
						_Item = j.PABCSystem.Random2(3, 40);
						xX = _Item.Item1;
						xY = _Item.Item2;
					}
					break;
				}
			}
			// Both inputs go through one Data call, each with its own label. Their order here, X
			// then Y, is the order in which they appear.
			pt.Data("X = ", xX, "Y = ", xY);
			// This uses the same divisibility test as the loop condition in case 1, negated. That
			// match guarantees the forced branch always yields true. For example, X = 5, Y = 15
			// gives 15 % 5 = 0, so true. X = 9, Y = 14 gives remainders 9 and 5, so false.
			pt.Res("", (xX % xY == 0) || (xY % xX == 0));
			// This matches the test count used by TaskA04 and TaskA05.
			pt.SetTestCount(TestCount: 9);
		}
	}
}
