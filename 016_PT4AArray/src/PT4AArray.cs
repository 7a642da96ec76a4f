/*
 * Builds a group of array exercises. inittaskgroup registers the group and activate forwards a
 * string. Each Task method builds one exercise in a fixed order: NewTask with a number, a title
 * and a text assembled from ChrAnsi codes, then random array data passed to Data, the expected
 * answer computed from that same array and passed to Res, and finally SetTestCount(5). The task
 * methods share no fields, so each depends only on its own calls. Random2x is a separate helper
 * that returns a pair of doubles rounded to hundredths plus a tiny random offset.
 */
using System;
using g = PABCSystem;
using System.Collections.Generic;
using System.Linq;
namespace PT4AArray
{
	using PABCSystem = PABCSystem.PABCSystem;
	using PABCSystem_implementation______ = PABCSystem_implementation______.PABCSystem_implementation______;
	public partial class PT4AArray
	{
		
		/// <summary>
		/// Registers the group through NewGroup with a title, an author string and the literal 0.
		/// All three are passed as given, and this method adds no logic of its own.
		/// </summary>
		public static void inittaskgroup()
		{
			PT4MakerNetX.pt.NewGroup("Знакомство с массивами","И. П. Сидоров, 2021",0);
		}
		/// <summary>
		/// Passes S straight to ActivateNET with no checks. A null or empty S reaches ActivateNET
		/// unchanged.
		/// </summary>
		public static void activate (string S)
		{
			PT4MakerNetX.pt.ActivateNET(S);
		}
		/// <summary>
		/// Returns two independently drawn doubles. Each value comes from separate Random calls, so
		/// the pair is usually not equal. A and B are scaled by 100 and rounded before drawing, so
		/// the bounds only matter to two decimal places.
		/// </summary>
		public static System.Tuple<double,double >Random2x (double A, double B)
		{
			// Each element is an integer drawn between Round(A*100) and Round(B*100), divided by
			// 100.0, plus PABCSystem.Random()*1e-7. For A=1.5 and B=2.5 the draw is taken between
			// 150 and 250. A draw of 187 gives 1.87, and the offset adds less than 0.0000001,
			// giving something like 1.87000004. The offset keeps the value from being exactly a
			// two-decimal number while leaving its first two decimals unchanged.
			return System.Tuple.Create(PT4MakerNetX.PT4MakerNetX.Random(g.PABCSystem.Round(A*100),g.PABCSystem.Round(B*100))/100.0+g.PABCSystem.Random()*1e-7,PT4MakerNetX.PT4MakerNetX.Random(g.PABCSystem.Round(A*100),g.PABCSystem.Round(B*100))/100.0+g.PABCSystem.Random()*1e-7);
		}
		/// <summary>
		/// Builds the exercise whose answer is the first and last element of a ten-element real
		/// array, with each label string paired with its value in Res.
		/// </summary>
		public static void TaskA1()
		{
			// The task text is concatenated one character at a time from ChrAnsi codes, and the
			// embedded "\r" splits it into two parts. The first term calls ToString() so that the
			// following + operations build a string instead of adding character codes as numbers.
			// The order of the codes is significant, since each one contributes exactly one
			// character.
			PT4MakerNetX.pt.NewTask(46,"Вывод элементов массива",g.PABCSystem.ChrAnsi(168).ToString()+g.PABCSystem.ChrAnsi(39)+System.Convert.ToChar(g.PABCSystem.ChrAnsi(164))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(183))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(166))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(229))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(238))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(52))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(168))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(167))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(214))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(168))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(73))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(165))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(237))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(56))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(39))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(43))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(165))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(230))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(183))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(229))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(55))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(35))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(180))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(231))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(135))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(242))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(174))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(35))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(246))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(235))+"\r"+System.Convert.ToChar(g.PABCSystem.ChrAnsi(227))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(180))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(239))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(42))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(168))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(168))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(49))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(183))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(36))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(232))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(42))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(177))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(181))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(168))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(174))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(133))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(168))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(42))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(248))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(54))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(242))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(186))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(35))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(133))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(166))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(177))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(229))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(186))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178)));
			// Ten random reals between 0 and 10. Because the length is fixed at 10, both a[0] and
			// the last element always exist, so neither lookup below can fail on an empty array.
			var a=PABCSystem.ArrRandomReal(10,0,10);
			// The same array object is handed to Data and then read for the expected answer. The
			// answer is computed after Data from unchanged values.
			PT4MakerNetX.pt.Data(a);
			// The cast to IEnumerable<double> selects the LINQ Last() extension, which for this
			// array is the same element as a[9]. Each label precedes its value, so the first label
			// describes a[0] and the second describes the last element.
			PT4MakerNetX.pt.Res("Первый элемент: ",a[0],"Последний элемент: ",((IEnumerable<double>)a).Last());
			// Requests five test runs for this exercise. The random data above is drawn again each
			// time the method runs.
			PT4MakerNetX.pt.SetTestCount(5);
		}
		/// <summary>
		/// Builds the exercise whose answer is every odd element of a ten-element integer array, in
		/// original order.
		/// </summary>
		public static void TaskA2()
		{
			// Assembled the same way as the text in TaskA1: characters from ChrAnsi codes joined
			// by +, with a "\r" between two parts. Only the code sequence differs, and it must
			// stay in order.
			PT4MakerNetX.pt.NewTask(46,"Вывод элементов массива",g.PABCSystem.ChrAnsi(176).ToString()+g.PABCSystem.ChrAnsi(172)+System.Convert.ToChar(g.PABCSystem.ChrAnsi(164))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(181))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(183))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(173))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(41))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(165))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(233))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(167))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(56))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(235))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(177))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(52))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(35))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(43))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(232))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(241))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(135))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(182))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(170))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(167))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(94))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(38))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(85))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(54))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(236))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(181))+"\r"+System.Convert.ToChar(g.PABCSystem.ChrAnsi(167))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(180))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(177))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(229))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(232))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(36))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(177))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(168))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(167))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(236))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(242))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(110))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(185))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(42))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(163))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(189))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(38))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(50))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(43))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(169))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(35))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(238))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(181))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(42))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(36))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(182))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(170))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(169))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(242))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(165))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(240))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(170))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(242))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(230))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(183))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(133))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(183))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(163))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(237))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178)));
			// Ten random integers drawn with bounds 0 and 100.
			var a=PABCSystem.ArrRandomInteger(10,0,100);
			// Redraws the whole array while it contains no odd element, so the Res sequence below
			// is never empty. For example, if all ten values are even, Count returns 0 and a fresh
			// array replaces the old one. The loop ends as soon as any draw has at least one odd
			// value.
			while (a.Count(x=>PABCSystem.Odd(x))==0)
				a=PABCSystem.ArrRandomInteger(10,0,100);
			// The array passed to Data is the one that passed the check above, so the learner's
			// input and the expected output come from the same values.
			PT4MakerNetX.pt.Data(a);
			// Where keeps the odd elements in their original order. For 12, 7, 40, 33, the
			// expected output is 7, 33. The filter uses the same Odd test as the loop, so the
			// result has at least one item.
			PT4MakerNetX.pt.Res(a.Where(x=>PABCSystem.Odd(x)));
			// Five test runs, each of which repeats the draw-and-check loop.
			PT4MakerNetX.pt.SetTestCount(5);
		}
		/// <summary>
		/// Builds the exercise whose answer is the elements of a ten-element integer array that
		/// pass Between(x,10,20), in original order.
		/// </summary>
		public static void TaskA3()
		{
			// Same character-by-character construction as the other task texts, with a "\r"
			// splitting the text. The code sequence is specific to this exercise and must be kept
			// as is.
			PT4MakerNetX.pt.NewTask(46,"Вывод элементов массива",g.PABCSystem.ChrAnsi(176).ToString()+g.PABCSystem.ChrAnsi(172)+System.Convert.ToChar(g.PABCSystem.ChrAnsi(164))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(181))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(183))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(173))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(41))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(165))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(233))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(167))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(56))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(235))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(177))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(52))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(35))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(43))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(232))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(241))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(135))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(182))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(170))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(167))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(94))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(38))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(85))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(54))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(236))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(181))+"\r"+System.Convert.ToChar(g.PABCSystem.ChrAnsi(167))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(180))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(181))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(237))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(168))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(174))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(163))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(85))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(38))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(175))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(57))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(177))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(169))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(242))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(165))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(240))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(170))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(179))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(177))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(184))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(231))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(163))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(183))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(133))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(183))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(164))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(41))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(42))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(39))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(35))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(169))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(43))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(58))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(166))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(234))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(36))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(232))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(229))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(169))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(35))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(39))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(171))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(167))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(236))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(242))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(158))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(185))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(35))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(52))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(54))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(165))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(181))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(172))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(42))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(36))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(240))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(168))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(57))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(228))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(176))+System.Convert.ToChar(g.PABCSystem.ChrAnsi(178)));
			// Initial draw of ten integers with bounds 0 and 100. It may be replaced several times
			// by the loop below.
			var a=PABCSystem.ArrRandomInteger(10,0,100);
			// k is drawn with bounds 2 and 5 and sets the minimum number of elements that must
			// fall between 10 and 20. It is drawn once, before the loop, so every redraw is held
			// to the same k.
			var k=PT4MakerNetX.PT4MakerNetX.Random(2,5);
			// Redraws the entire array until at least k elements pass Between(x,10,20). Because
			// only about a tenth of the 0 to 100 range qualifies, larger k values can take many
			// redraws. The loop stops on the first array that reaches k, so the final count may
			// exceed k. With k=3, for example, an array holding 15, 11 and 20 among its ten values
			// would end the loop if all three pass Between.
			while (a.Count(x=>PABCSystem_implementation______.Between(x,10,20))<k)
				a=PABCSystem.ArrRandomInteger(10,0,100);
			// Only the accepted array is passed to Data. Earlier rejected draws leave no trace.
			PT4MakerNetX.pt.Data(a);
			// Uses the same Between bounds as the loop, so the output holds at least k elements,
			// in the order they appear in a. If the bounds here and in the loop are changed, they
			// must stay equal, or the guaranteed count no longer holds.
			PT4MakerNetX.pt.Res(a.Where(x=>PABCSystem_implementation______.Between(x,10,20)));
			// Five test runs. Each one draws its own k and array.
			PT4MakerNetX.pt.SetTestCount(5);
		}
	}
}
