/*
 * Four task generators share one pattern. Each draws a count n from Random with bounds 8 and 20
 * and builds an array of n random integers with ArrGen. It redraws the whole array until at least
 * one element passes that task's predicate. It then passes n and the array to pt.Data, passes the
 * matching elements to pt.Res, and finally calls pt.SetTestCount(9). The predicates are evenness
 * (TaskJ01), oddness (TaskJ02), divisibility by 3 (TaskJ03) and Between with bounds 5 and 15
 * (TaskJ04).
 */
using System;
using System.Linq;
using xPT4MakerNetX;
using static PABCSystem.PABCSystem;
using static PABCSystem_implementation______.PABCSystem_implementation______;

namespace xPT4AExam
{
	public partial class xPT4AExam
	{
		/// <summary>
		/// TaskJ01 keeps the even elements, meaning the values for which Odd is false. For example,
		/// a drawn array 3, 8, 15, 22 gives 8, 22 as the result.
		/// </summary>
		public static void TaskJ01()
		{
			pt.NewTask(28,"Последовательности. Часть 2",("" + ChrAnsi(229)+ChrAnsi(178)) + ChrAnsi(174) + ChrAnsi(176) + ChrAnsi(171) + ChrAnsi(184) + ChrAnsi(178) + ChrAnsi(80) + ChrAnsi(177) + ChrAnsi(41) + ChrAnsi(243) + ChrAnsi(168) + ChrAnsi(35) + ChrAnsi(168) + ChrAnsi(244) + ChrAnsi(244) + ChrAnsi(50) + ChrAnsi(233) + ChrAnsi(231) + ChrAnsi(172) + ChrAnsi(166) + ChrAnsi(178) + ChrAnsi(231) + ChrAnsi(175) + ChrAnsi(242) + ChrAnsi(35) + ChrAnsi(234) + ChrAnsi(175) + ChrAnsi(130) + ChrAnsi(230) + ChrAnsi(177) + ChrAnsi(175) + ChrAnsi(37) + ChrAnsi(178) + ChrAnsi(42) + ChrAnsi(183) + ChrAnsi(40) + ChrAnsi(49) + ChrAnsi(232) + ChrAnsi(174) + ChrAnsi(40) + ChrAnsi(183) + ChrAnsi(175) + ChrAnsi(164) + ChrAnsi(51) + ChrAnsi(184) + ChrAnsi(135) + ChrAnsi(232) + ChrAnsi(38) + ChrAnsi(240) + ChrAnsi(174) + ChrAnsi(228) + ChrAnsi(229) + ChrAnsi(184) + ChrAnsi(142) + ChrAnsi(38) + ChrAnsi(38) + ChrAnsi(106) + ChrAnsi(170) + ChrAnsi(176) + ChrAnsi(172) + ChrAnsi(244) + ChrAnsi(131) + ChrAnsi(40) + ChrAnsi(133));
			// The same n is reported as data and used as the array length, so the two always
			// agree.
			int n = xPT4MakerNetX.xPT4MakerNetX.Random(8,20);
			
			pt.Data("N = ",n);
			
			var a = ArrGen(n, i =>(xPT4MakerNetX.xPT4MakerNetX.Random(1,99)));
// The loop redraws the whole array instead of patching one element, and exits only once the count
// of even values is nonzero, so the result sequence is never empty. The length n stays the same
// across retries.
while(a.Count(i =>(!Odd(i)))==0)
{a = ArrGen(n, i =>(xPT4MakerNetX.xPT4MakerNetX.Random(1,99)));}
			
			pt.Data(a);
			
			// Where keeps the original order and any duplicates, so 8, 3, 8 yields 8, 8.
			pt.Res(a.Where(i =>(!Odd(i))));
			
			pt.SetTestCount(9);
			
			}
		/// <summary>
		/// TaskJ02 mirrors TaskJ01 but tests Odd directly instead of its negation.
		/// </summary>
		public static void TaskJ02()
		{
			pt.NewTask(28,"Последовательности. Часть 2",("" + ChrAnsi(231)+ChrAnsi(42)) + ChrAnsi(42) + ChrAnsi(174) + ChrAnsi(35) + ChrAnsi(38) + ChrAnsi(48) + ChrAnsi(184) + ChrAnsi(210) + ChrAnsi(228) + ChrAnsi(46) + ChrAnsi(167) + ChrAnsi(175) + ChrAnsi(142) + ChrAnsi(229) + ChrAnsi(181) + ChrAnsi(167) + ChrAnsi(114) + ChrAnsi(240) + ChrAnsi(176) + ChrAnsi(49) + ChrAnsi(172) + ChrAnsi(135) + ChrAnsi(175) + ChrAnsi(165) + ChrAnsi(174) + ChrAnsi(164) + ChrAnsi(166) + ChrAnsi(178) + ChrAnsi(177) + ChrAnsi(243) + ChrAnsi(233) + ChrAnsi(171) + ChrAnsi(175) + ChrAnsi(168) + ChrAnsi(244) + ChrAnsi(80) + ChrAnsi(177) + ChrAnsi(42) + ChrAnsi(35) + ChrAnsi(243) + ChrAnsi(178) + ChrAnsi(38) + ChrAnsi(234) + ChrAnsi(176) + ChrAnsi(40) + ChrAnsi(176) + ChrAnsi(237) + ChrAnsi(179) + ChrAnsi(174) + ChrAnsi(131) + ChrAnsi(51) + ChrAnsi(232) + ChrAnsi(181) + ChrAnsi(133) + ChrAnsi(183) + ChrAnsi(231) + ChrAnsi(245) + ChrAnsi(235) + ChrAnsi(232) + ChrAnsi(244) + ChrAnsi(170) + ChrAnsi(169) + ChrAnsi(183) + ChrAnsi(35) + ChrAnsi(41) + ChrAnsi(179));
			int n = xPT4MakerNetX.xPT4MakerNetX.Random(8,20);
			
			pt.Data("N = ",n);
			
			var a = ArrGen(n, i =>(xPT4MakerNetX.xPT4MakerNetX.Random(1,99)));
// An array made only of even values, such as 2, 4, 6, fails this check and is drawn again.
while(a.Count(i =>(Odd(i)))==0)
{a = ArrGen(n, i =>(xPT4MakerNetX.xPT4MakerNetX.Random(1,99)));}
			
			pt.Data(a);
			
			pt.Res(a.Where(i =>(Odd(i))));
			
			pt.SetTestCount(9);
			
			}
		/// <summary>
		/// TaskJ03 selects multiples of 3 through i % 3 == 0; for 4, 9, 12, 20 the result is 9, 12.
		/// </summary>
		public static void TaskJ03()
		{
			pt.NewTask(28,"Последовательности. Часть 2",("" + ChrAnsi(234)+ChrAnsi(170)) + ChrAnsi(176) + ChrAnsi(164) + ChrAnsi(59) + ChrAnsi(243) + ChrAnsi(244) + ChrAnsi(41) + ChrAnsi(38) + ChrAnsi(142) + ChrAnsi(178) + ChrAnsi(241) + ChrAnsi(171) + ChrAnsi(175) + ChrAnsi(35) + ChrAnsi(133) + ChrAnsi(232) + ChrAnsi(167) + ChrAnsi(184) + ChrAnsi(166) + ChrAnsi(231) + ChrAnsi(234) + ChrAnsi(240) + ChrAnsi(231) + ChrAnsi(169) + ChrAnsi(41) + ChrAnsi(40) + ChrAnsi(173) + ChrAnsi(172) + ChrAnsi(178) + ChrAnsi(176) + ChrAnsi(177) + ChrAnsi(35) + ChrAnsi(229) + ChrAnsi(178) + ChrAnsi(51) + ChrAnsi(233) + ChrAnsi(173) + ChrAnsi(244) + ChrAnsi(183) + ChrAnsi(169) + ChrAnsi(232) + ChrAnsi(194) + ChrAnsi(178) + ChrAnsi(38) + ChrAnsi(177) + ChrAnsi(218) + ChrAnsi(249) + ChrAnsi(174) + ChrAnsi(35) + ChrAnsi(47) + ChrAnsi(184) + ChrAnsi(135) + ChrAnsi(38) + ChrAnsi(249) + ChrAnsi(175) + ChrAnsi(174) + ChrAnsi(232) + ChrAnsi(183) + ChrAnsi(131) + ChrAnsi(40) + ChrAnsi(172) + ChrAnsi(80) + ChrAnsi(231) + ChrAnsi(228) + ChrAnsi(228) + "\r" + ChrAnsi(168) + ChrAnsi(235) + ChrAnsi(180) + ChrAnsi(176) + ChrAnsi(168) + ChrAnsi(181) + ChrAnsi(233) + ChrAnsi(172) + ChrAnsi(58) + ChrAnsi(44) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(46) + ChrAnsi(40) + ChrAnsi(70) + ChrAnsi(45) + ChrAnsi(45) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(70) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(56) + ChrAnsi(171) + ChrAnsi(172) + ChrAnsi(242) + ChrAnsi(179) + ChrAnsi(42) + ChrAnsi(166) + ChrAnsi(34) + ChrAnsi(177) + ChrAnsi(37) + ChrAnsi(50));
			int n = xPT4MakerNetX.xPT4MakerNetX.Random(8,20);
			
			pt.Data("N = ",n);
			
			var a = ArrGen(n, i =>(xPT4MakerNetX.xPT4MakerNetX.Random(1,99)));
// This gives the same guarantee as the other tasks: at least one multiple of 3 must be present
// before the array is accepted.
while(a.Count(i =>(i % 3==0))==0)
{a = ArrGen(n, i =>(xPT4MakerNetX.xPT4MakerNetX.Random(1,99)));}
			
			pt.Data(a);
			
			pt.Res(a.Where(i =>(i % 3==0)));
			
			pt.SetTestCount(9);
			
			}
		/// <summary>
		/// TaskJ04 draws values with the narrower bounds 1 and 50 and keeps the ones Between
		/// accepts for bounds 5 and 15; for 3, 7, 12, 40 the result is 7, 12.
		/// </summary>
		public static void TaskJ04()
		{
			pt.NewTask(28,"Последовательности. Часть 2",("" + ChrAnsi(133)+ChrAnsi(38)) + ChrAnsi(244) + ChrAnsi(240) + ChrAnsi(244) + ChrAnsi(175) + ChrAnsi(178) + ChrAnsi(177) + ChrAnsi(231) + ChrAnsi(233) + ChrAnsi(135) + ChrAnsi(231) + ChrAnsi(178) + ChrAnsi(131) + ChrAnsi(174) + ChrAnsi(169) + ChrAnsi(228) + ChrAnsi(35) + ChrAnsi(229) + ChrAnsi(183) + ChrAnsi(94) + ChrAnsi(40) + ChrAnsi(178) + ChrAnsi(51) + ChrAnsi(166) + ChrAnsi(164) + ChrAnsi(172) + ChrAnsi(171) + ChrAnsi(176) + ChrAnsi(184) + ChrAnsi(243) + ChrAnsi(142) + ChrAnsi(41) + ChrAnsi(234) + ChrAnsi(232) + ChrAnsi(35) + ChrAnsi(174) + ChrAnsi(231) + ChrAnsi(183) + ChrAnsi(175) + ChrAnsi(176) + ChrAnsi(210) + ChrAnsi(80) + ChrAnsi(38) + "\r" + ChrAnsi(42) + ChrAnsi(170) + ChrAnsi(177) + ChrAnsi(181) + ChrAnsi(35) + ChrAnsi(40) + ChrAnsi(48) + ChrAnsi(55) + ChrAnsi(62) + ChrAnsi(177) + ChrAnsi(58) + ChrAnsi(232) + ChrAnsi(232) + ChrAnsi(172) + ChrAnsi(165) + ChrAnsi(180) + ChrAnsi(162) + ChrAnsi(42) + ChrAnsi(170) + ChrAnsi(229) + ChrAnsi(49) + ChrAnsi(66) + ChrAnsi(54) + ChrAnsi(234) + ChrAnsi(177) + ChrAnsi(178) + ChrAnsi(179) + ChrAnsi(38) + ChrAnsi(46) + ChrAnsi(239) + ChrAnsi(183) + ChrAnsi(167) + ChrAnsi(172) + ChrAnsi(183) + ChrAnsi(168) + ChrAnsi(38) + ChrAnsi(38) + ChrAnsi(245) + ChrAnsi(183) + ChrAnsi(234) + ChrAnsi(181) + ChrAnsi(169) + ChrAnsi(42) + ChrAnsi(181) + ChrAnsi(163) + ChrAnsi(174) + ChrAnsi(181) + ChrAnsi(37) + ChrAnsi(179) + ChrAnsi(167) + ChrAnsi(184) + ChrAnsi(169) + ChrAnsi(171) + ChrAnsi(244) + ChrAnsi(35) + ChrAnsi(177) + ChrAnsi(176));
			int n = xPT4MakerNetX.xPT4MakerNetX.Random(8,20);
			
			pt.Data("N = ",n);
			
			var a = ArrGen(n, i =>(xPT4MakerNetX.xPT4MakerNetX.Random(1,50)));
// The retry condition and the filter passed to pt.Res must use the same predicate. If only one of
// them changed, the loop could accept arrays whose result is empty.
while(a.Count(i =>(Between(i,5,15)))==0)
{a = ArrGen(n, i =>(xPT4MakerNetX.xPT4MakerNetX.Random(1,50)));}
			
			pt.Data(a);
			
			// Only matching values are passed on, and they keep the order in which they appear in
			// the array.
			pt.Res(a.Where(i =>(Between(i,5,15))));
			
			// Each generator ends with SetTestCount(9), after its pt.Data and pt.Res calls.
			pt.SetTestCount(9);
			
			}
}
}
