/*
 * Builds two exercises on integer division and remainder for a task generator. Each method
 * registers a task with a header and a formulation string assembled from character codes through
 * ChrAnsi. It then draws a random positive integer, passes it as input data and records the
 * expected results. Both methods share the pt object and follow the same order: NewTask, then
 * Data, then Res, then SetTestCount.
 */
using static PABCSystem.PABCSystem;
using static xPT4MakerNetX.xPT4MakerNetX;

using System.Runtime.CompilerServices;

using xPT4MakerNetX;

namespace xPT4AExam
{
	//Класс для генерации задачника ---begin
	public partial class xPT4AExam
	{
		/// <summary>
		/// Registers a task whose input is a three-digit number x and whose answers are the
		/// quotient and the remainder of x divided by 24.
		/// </summary>
		public static void TaskB07()
		{
			pt.NewTask(0, "Операции div и mod", 
				ChrAnsi(165).ToString() + ChrAnsi(180) + "#" + ChrAnsi(176) + ChrAnsi(147) + "*" + ChrAnsi(180) + ChrAnsi(249) + ChrAnsi(169) + ChrAnsi(233) + ChrAnsi(238) + ChrAnsi(174) + ChrAnsi(179) + ChrAnsi(183) + "%1" + ChrAnsi(168) + "4" + ChrAnsi(166) + ChrAnsi(235) + ChrAnsi(237) + ChrAnsi(234) + ChrAnsi(229) + ChrAnsi(182) + ChrAnsi(227) + ChrAnsi(179) + "%" + ChrAnsi(240) + ChrAnsi(180) + ")" + "#" +
				ChrAnsi(233) + ChrAnsi(229) + ChrAnsi(172) + ChrAnsi(177) + ChrAnsi(167) + ChrAnsi(166) + ChrAnsi(238) + ChrAnsi(226) + ChrAnsi(237) + "%" + ChrAnsi(179) + "'" + ChrAnsi(141) + "C0" + ChrAnsi(238) + ChrAnsi(236) + "4" + ChrAnsi(162) + ChrAnsi(168) + ChrAnsi(170) + ChrAnsi(233) + ChrAnsi(174) + ChrAnsi(165) + ChrAnsi(176) + ChrAnsi(172) + ChrAnsi(227) + "\r" +
				ChrAnsi(165) + ChrAnsi(238) + "#" + ChrAnsi(246) + ChrAnsi(233) + ChrAnsi(176) + ChrAnsi(245) + ChrAnsi(237) + ChrAnsi(194) + ChrAnsi(175) + "(" + ChrAnsi(233) + "&" + ChrAnsi(238) + ChrAnsi(170) + ChrAnsi(184) + ChrAnsi(167) + ChrAnsi(177) + ";" + ChrAnsi(232) + ChrAnsi(179) + ChrAnsi(236) + ChrAnsi(178) + ChrAnsi(232) + ChrAnsi(173) + ChrAnsi(181) + "(" + ChrAnsi(167) + ChrAnsi(233) + ChrAnsi(235) + ChrAnsi(164) + ChrAnsi(243) + ChrAnsi(167) + ChrAnsi(177) + ChrAnsi(171) + ChrAnsi(169) + "+" + ChrAnsi(231) + ChrAnsi(180) + ChrAnsi(228) + ChrAnsi(164) + ChrAnsi(175) + ChrAnsi(179) + "*" + ChrAnsi(241) + ChrAnsi(241) + ChrAnsi(178) + ChrAnsi(182) + ChrAnsi(176) + ChrAnsi(163) + ")" + "%" + ChrAnsi(179) + ChrAnsi(167) + ChrAnsi(177) + ChrAnsi(173) + "'" + ChrAnsi(173) + ChrAnsi(230) + ChrAnsi(170) + ChrAnsi(180) + ChrAnsi(228) + ChrAnsi(169) + ChrAnsi(233) + "." + ChrAnsi(180) + "8" + ChrAnsi(230) + "+" + ChrAnsi(178) + ChrAnsi(228));

			// The bounds keep x positive, so C# truncating / and % give the same results as
			// floor-based div and mod.
			int x = Random(100, 999);
			pt.Data("", x);
			// Example: x = 257 gives 257 / 24 = 10 and 257 % 24 = 17, and the remainder always
			// lies in 0..23.
			pt.Res("", (int)(x / 24), "", (int)(x % 24));

			pt.SetTestCount(9);
		}

		/// <summary>
		/// Registers a task whose input has two, three or four digits and whose answers are the
		/// last digit and the number with that digit removed.
		/// </summary>
		public static void TaskB08()
		{
			pt.NewTask(0, "Операции div и mod", 
				ChrAnsi(179).ToString() + ChrAnsi(183) + ChrAnsi(180) + ChrAnsi(173) + ChrAnsi(234) + ChrAnsi(244) + ChrAnsi(43) + ChrAnsi(211) + ChrAnsi(141) + ChrAnsi(181) + ChrAnsi(236) + ChrAnsi(36) + ChrAnsi(175) + ChrAnsi(180) + ChrAnsi(175) + ChrAnsi(42) + ChrAnsi(237) + ChrAnsi(180) + ChrAnsi(41) + ChrAnsi(234) + ChrAnsi(170) + ChrAnsi(183) + ChrAnsi(168) + ChrAnsi(170) + ChrAnsi(70) + ChrAnsi(180) + ChrAnsi(37) + ChrAnsi(185) + ChrAnsi(170) + ChrAnsi(181) + ChrAnsi(177) + ChrAnsi(210) + ChrAnsi(170) + ChrAnsi(54) + ChrAnsi(180) + ChrAnsi(168) + "\r" +
				ChrAnsi(230) + ChrAnsi(41) + ChrAnsi(164) + ChrAnsi(235) + ChrAnsi(177) + ChrAnsi(176) + ChrAnsi(246) + ChrAnsi(230) + ChrAnsi(34) + ChrAnsi(236) + ChrAnsi(42) + ChrAnsi(168) + ChrAnsi(239) + ChrAnsi(179) + ChrAnsi(43) + ChrAnsi(182) + ChrAnsi(139) + ChrAnsi(67) + ChrAnsi(232) + ChrAnsi(178) + ChrAnsi(240) + ChrAnsi(182) + ChrAnsi(168) + ChrAnsi(183) + ChrAnsi(171) + ChrAnsi(173) + ChrAnsi(232) + ChrAnsi(176) + ChrAnsi(167) + ChrAnsi(180) + ChrAnsi(232) + ChrAnsi(227) + ChrAnsi(183) + ChrAnsi(169) + ChrAnsi(175) + ChrAnsi(179) + ChrAnsi(184) + ChrAnsi(50) + ChrAnsi(42) + ChrAnsi(235) + ChrAnsi(167) + ChrAnsi(243) + "(" + ChrAnsi(229) + ChrAnsi(177) + "*" + ChrAnsi(176) + ChrAnsi(240) + ChrAnsi(173) + ChrAnsi(176) + ChrAnsi(230) + ChrAnsi(247) + ChrAnsi(176) + ChrAnsi(232) + ChrAnsi(230) + ChrAnsi(167) + ChrAnsi(176) + ChrAnsi(175) + ChrAnsi(158) + ChrAnsi(180) + ChrAnsi(178) + ChrAnsi(36) + ChrAnsi(176) + ChrAnsi(170) + ChrAnsi(176) + "'" + ChrAnsi(171));

			int x = Random(10, 99);
			// A draw of 1 replaces x with a three-digit value and a draw of 3 with a four-digit
			// value, while any other draw keeps the two-digit value drawn above.
			switch (Random(1, 3))
			{
				case 1:
					x = Random(100, 999);
					break;
				case 3:
					x = Random(1000, 9999);
					break;
			}
			pt.Data("", x);
			// Example: x = 4731 gives 4731 % 10 = 1 and 4731 / 10 = 473, and a two-digit x = 58
			// gives 8 and 5.
			pt.Res("", (int)(x % 10), "", (int)(x / 10));

			// Same test count as TaskB07, set after the data and results are recorded.
			pt.SetTestCount(9);
		}
	}
	//Класс для генерации задачника ---end
}
