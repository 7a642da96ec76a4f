/*
 * Four static generators each open a task under one topic with pt.NewTask, pass an input to
 * pt.Data and an expected result to pt.Res, and end with pt.SetTestCount(9). TaskB12 and TaskB13
 * draw a number with xPT4MakerNetX.Random(1000, 9000) and report it. They then shrink it by
 * repeated integer division in a counted do-while loop. The result equals one truncating division
 * by a power of the divisor. TaskB14 and TaskB15 have identical bodies that report a separately
 * drawn number as the result.
 */
using System;
using System.Numerics;
using System.Diagnostics.CodeAnalysis;
using xPT4MakerNetX;
namespace xPT4AExam
{
    using PABCSystem = global::PABCSystem.PABCSystem;
	public partial class xPT4AExam
	{
		/// <summary>
		/// Dividing by 3 four times equals one truncating division by 81; for example 1000 becomes
		/// 333, 111, 37 and then 12, and 1000 / 81 = 12.3 also truncates to 12.
		/// </summary>
		public static void TaskB12()
		{
			pt.NewTask(0, "Операции div и mod", ""+PABCSystem.ChrAnsi(179)+PABCSystem.ChrAnsi(183)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(173)+PABCSystem.ChrAnsi(234)+PABCSystem.ChrAnsi(244)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(211)+PABCSystem.ChrAnsi(141)+PABCSystem.ChrAnsi(181)+PABCSystem.ChrAnsi(236)+PABCSystem.ChrAnsi(36)+PABCSystem.ChrAnsi(175)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(175)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(237)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(234)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(183)+PABCSystem.ChrAnsi(168)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(70)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(37)+PABCSystem.ChrAnsi(185)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(181)+PABCSystem.ChrAnsi(177)+PABCSystem.ChrAnsi(210)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(54)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(168)+"\r"+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(169)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(181)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(52)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(178)+PABCSystem.ChrAnsi(57)+PABCSystem.ChrAnsi(169)+PABCSystem.ChrAnsi(40)+PABCSystem.ChrAnsi(175)+PABCSystem.ChrAnsi(36)+PABCSystem.ChrAnsi(162)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(181)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(174)+PABCSystem.ChrAnsi(40)+PABCSystem.ChrAnsi(175)+PABCSystem.ChrAnsi(158)+PABCSystem.ChrAnsi(236)+PABCSystem.ChrAnsi(183)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(167)+PABCSystem.ChrAnsi(142)+PABCSystem.ChrAnsi(99)+PABCSystem.ChrAnsi(58)+PABCSystem.ChrAnsi(172)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(38)+PABCSystem.ChrAnsi(234)+PABCSystem.ChrAnsi(68)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(227)+"\r"+PABCSystem.ChrAnsi(178)+PABCSystem.ChrAnsi(73)+PABCSystem.ChrAnsi(177)+PABCSystem.ChrAnsi(34)+PABCSystem.ChrAnsi(230)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(195)+PABCSystem.ChrAnsi(139)+PABCSystem.ChrAnsi(238)+PABCSystem.ChrAnsi(48)+PABCSystem.ChrAnsi(50)+PABCSystem.ChrAnsi(184)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(169)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(39)+PABCSystem.ChrAnsi(66)+PABCSystem.ChrAnsi(235)+PABCSystem.ChrAnsi(243)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(70)+PABCSystem.ChrAnsi(240)+PABCSystem.ChrAnsi(230)+PABCSystem.ChrAnsi(186)+PABCSystem.ChrAnsi(179)+PABCSystem.ChrAnsi(46)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(174)+PABCSystem.ChrAnsi(177)+PABCSystem.ChrAnsi(45)+PABCSystem.ChrAnsi(232)+PABCSystem.ChrAnsi(171));
			int num1 = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9000);
			// The drawn value goes to pt.Data before the loop because the loop overwrites num1 in
			// place; calling it afterwards would pass the quotient instead of the original number.
			pt.Data("", num1);
			// num2 counts divisions already done and num3 is how many to do; the body runs before
			// any check, so even a num3 of 0 or less still yields one division.
			int num2 = 1;
			int num3 = 4;
			do
			{
				// Integer division on these positive values drops the remainder each pass, and
				// since the check follows the division, the break comes right after the fourth
				// pass, when num2 reaches 4.
				num1 /= 3;
				if (num2 >= num3)
					break;
				++num2;
			}
			while (true);
			// For inputs from 1000 to 9000 the reported quotient lies between 12 and 111 (9000 /
			// 81 = 111.1).
			pt.Res("", num1);
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// Same pattern as TaskB12, but it divides by 4 three times, the same as one truncating
		/// division by 64; for example 9000 gives 2250, 562 and then 140, matching 9000 / 64 =
		/// 140.6 truncated.
		/// </summary>
		public static void TaskB13()
		{
			pt.NewTask(0, "Операции div и mod", ""+PABCSystem.ChrAnsi(179)+PABCSystem.ChrAnsi(183)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(173)+PABCSystem.ChrAnsi(234)+PABCSystem.ChrAnsi(244)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(211)+PABCSystem.ChrAnsi(141)+PABCSystem.ChrAnsi(181)+PABCSystem.ChrAnsi(236)+PABCSystem.ChrAnsi(36)+PABCSystem.ChrAnsi(175)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(175)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(237)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(234)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(183)+PABCSystem.ChrAnsi(168)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(70)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(37)+PABCSystem.ChrAnsi(185)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(181)+PABCSystem.ChrAnsi(177)+PABCSystem.ChrAnsi(210)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(54)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(168)+"\r"+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(169)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(181)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(52)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(178)+PABCSystem.ChrAnsi(56)+PABCSystem.ChrAnsi(169)+PABCSystem.ChrAnsi(40)+PABCSystem.ChrAnsi(175)+PABCSystem.ChrAnsi(36)+PABCSystem.ChrAnsi(162)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(181)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(174)+PABCSystem.ChrAnsi(40)+PABCSystem.ChrAnsi(175)+PABCSystem.ChrAnsi(158)+PABCSystem.ChrAnsi(236)+PABCSystem.ChrAnsi(183)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(167)+PABCSystem.ChrAnsi(142)+PABCSystem.ChrAnsi(99)+PABCSystem.ChrAnsi(59)+PABCSystem.ChrAnsi(172)+PABCSystem.ChrAnsi(170)+PABCSystem.ChrAnsi(38)+PABCSystem.ChrAnsi(234)+PABCSystem.ChrAnsi(68)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(227)+"\r"+PABCSystem.ChrAnsi(178)+PABCSystem.ChrAnsi(73)+PABCSystem.ChrAnsi(177)+PABCSystem.ChrAnsi(34)+PABCSystem.ChrAnsi(230)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(195)+PABCSystem.ChrAnsi(139)+PABCSystem.ChrAnsi(238)+PABCSystem.ChrAnsi(48)+PABCSystem.ChrAnsi(50)+PABCSystem.ChrAnsi(184)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(169)+PABCSystem.ChrAnsi(180)+PABCSystem.ChrAnsi(39)+PABCSystem.ChrAnsi(66)+PABCSystem.ChrAnsi(235)+PABCSystem.ChrAnsi(243)+PABCSystem.ChrAnsi(176)+PABCSystem.ChrAnsi(70)+PABCSystem.ChrAnsi(240)+PABCSystem.ChrAnsi(230)+PABCSystem.ChrAnsi(186)+PABCSystem.ChrAnsi(179)+PABCSystem.ChrAnsi(46)+PABCSystem.ChrAnsi(171)+PABCSystem.ChrAnsi(174)+PABCSystem.ChrAnsi(177)+PABCSystem.ChrAnsi(45)+PABCSystem.ChrAnsi(232)+PABCSystem.ChrAnsi(171));
			int num1 = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9000);
			pt.Data("", num1);
			int num2 = 1;
			// With num3 at 3 the break fires after the third division; each increase adds one more
			// division by 4.
			int num3 = 3;
			do
			{
				num1 /= 4;
				if (num2 >= num3)
					break;
				++num2;
			}
			while (true);
			// For inputs from 1000 to 9000 the result falls between 15 (1000 / 64 = 15.6) and 140.
			pt.Res("", num1);
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// TaskB14 and TaskB15 share the same body, including the same character codes in the task
		/// text, so a change meant for both must be made in each.
		/// </summary>
		public static void TaskB14()
		{
			pt.NewTask(0, "Операции div и mod", ""+PABCSystem.ChrAnsi(69)+PABCSystem.ChrAnsi(73)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(38)+PABCSystem.ChrAnsi(68)+PABCSystem.ChrAnsi(72)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(107)+PABCSystem.ChrAnsi(135)+PABCSystem.ChrAnsi(44)+PABCSystem.ChrAnsi(48)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(47)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(47)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(75)+PABCSystem.ChrAnsi(71)+PABCSystem.ChrAnsi(45)+PABCSystem.ChrAnsi(39)+PABCSystem.ChrAnsi(66)+PABCSystem.ChrAnsi(72)+PABCSystem.ChrAnsi(44)+PABCSystem.ChrAnsi(38)+PABCSystem.ChrAnsi(70)+PABCSystem.ChrAnsi(45)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(75)+PABCSystem.ChrAnsi(69)+PABCSystem.ChrAnsi(46)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(126)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(45)+PABCSystem.ChrAnsi(44)+PABCSystem.ChrAnsi(40)+"");
			// Only empty strings are passed as input here, and nothing from them feeds the result.
			pt.Data("", "");
			// The result comes straight from xPT4MakerNetX.Random with bounds 10000 and 99999, so
			// every possible value has five digits. In TaskB12 and TaskB13, by contrast, the
			// result is derived from the reported input.
			pt.Res("", xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999));
			pt.SetTestCount(9);
		}
		
		public static void TaskB15()
		{
			// The task text is the same character sequence used in TaskB14, built from
			// PABCSystem.ChrAnsi codes.
			pt.NewTask(0, "Операции div и mod", ""+PABCSystem.ChrAnsi(69)+PABCSystem.ChrAnsi(73)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(38)+PABCSystem.ChrAnsi(68)+PABCSystem.ChrAnsi(72)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(107)+PABCSystem.ChrAnsi(135)+PABCSystem.ChrAnsi(44)+PABCSystem.ChrAnsi(48)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(47)+PABCSystem.ChrAnsi(43)+PABCSystem.ChrAnsi(47)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(75)+PABCSystem.ChrAnsi(71)+PABCSystem.ChrAnsi(45)+PABCSystem.ChrAnsi(39)+PABCSystem.ChrAnsi(66)+PABCSystem.ChrAnsi(72)+PABCSystem.ChrAnsi(44)+PABCSystem.ChrAnsi(38)+PABCSystem.ChrAnsi(70)+PABCSystem.ChrAnsi(45)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(75)+PABCSystem.ChrAnsi(69)+PABCSystem.ChrAnsi(46)+PABCSystem.ChrAnsi(42)+PABCSystem.ChrAnsi(126)+PABCSystem.ChrAnsi(41)+PABCSystem.ChrAnsi(45)+PABCSystem.ChrAnsi(44)+PABCSystem.ChrAnsi(40)+"");
			pt.Data("", "");
			// This draw is independent of the one in TaskB14; each call makes its own.
			pt.Res("", xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999));
			pt.SetTestCount(9);
		}
	}
}
