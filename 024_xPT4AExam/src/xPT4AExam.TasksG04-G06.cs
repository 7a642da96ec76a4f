/*
 * Defines three generators for the same kind of task: each draws a random count N and records, as
 * the expected answer, the sum of N integers built by PABCSystem.ArrGen from a start value and a
 * step method. TaskG04 and TaskG05 pair with NextG04 and NextG05, which step by one. TaskG06 pairs
 * with NextG06, which steps by two. Every generator makes its calls on the shared pt object in one
 * order: NewTask, then Data, then Res, then SetTestCount.
 */
using xPT4MakerNetX;
using System;
using System.Linq;

namespace xPT4AExam 
{
    using PABCSystem = global::PABCSystem.PABCSystem;
	public partial class xPT4AExam
	{
		/// <summary>
		/// Expected answer is the sum of 10, 11, …, N+9, which equals 10·N + N·(N−1)/2. For N = 4
		/// this is 10+11+12+13 = 46.
		/// </summary>
		public static void TaskG04()
		{
			// The statement text is a run of ChrAnsi character codes joined by "\r" into two
			// lines. It is shown under the group label "Суммы", and TaskG06 reuses most of the
			// same codes.
			pt.NewTask(28, @"Суммы",
				$"{PABCSystem.ChrAnsi(177)}{PABCSystem.ChrAnsi(52)}{PABCSystem.ChrAnsi(182)}{PABCSystem.ChrAnsi(142)}{PABCSystem.ChrAnsi(173)}{PABCSystem.ChrAnsi(58)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(166)}{PABCSystem.ChrAnsi(34)}{PABCSystem.ChrAnsi(59)}" +
				$"{PABCSystem.ChrAnsi(177)}{PABCSystem.ChrAnsi(178)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(40)}{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(229)}{PABCSystem.ChrAnsi(35)}" +
				$"{PABCSystem.ChrAnsi(228)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(238)}{PABCSystem.ChrAnsi(181)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(218)}{PABCSystem.ChrAnsi(167)}{PABCSystem.ChrAnsi(180)}{PABCSystem.ChrAnsi(242)}" +
				$"{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(181)}{PABCSystem.ChrAnsi(37)}{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(182)}{PABCSystem.ChrAnsi(126)}{PABCSystem.ChrAnsi(132)}{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(177)}" +
				$"{PABCSystem.ChrAnsi(81)}{PABCSystem.ChrAnsi(178)}{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(133)}{PABCSystem.ChrAnsi(42)}{PABCSystem.ChrAnsi(180)}{PABCSystem.ChrAnsi(38)}{PABCSystem.ChrAnsi(46)}\r" +
				$"{PABCSystem.ChrAnsi(232)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(233)}{PABCSystem.ChrAnsi(42)}{PABCSystem.ChrAnsi(171)}{PABCSystem.ChrAnsi(182)}{PABCSystem.ChrAnsi(164)}{PABCSystem.ChrAnsi(52)}{PABCSystem.ChrAnsi(172)}{PABCSystem.ChrAnsi(175)}" +
				$"{PABCSystem.ChrAnsi(40)}{PABCSystem.ChrAnsi(129)}{PABCSystem.ChrAnsi(178)}{PABCSystem.ChrAnsi(170)}{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(151)}{PABCSystem.ChrAnsi(164)}{PABCSystem.ChrAnsi(178)}{PABCSystem.ChrAnsi(40)}{PABCSystem.ChrAnsi(232)}" +
				$"{PABCSystem.ChrAnsi(235)}{PABCSystem.ChrAnsi(233)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(181)}{PABCSystem.ChrAnsi(35)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(227)}{PABCSystem.ChrAnsi(83)}{PABCSystem.ChrAnsi(231)}{PABCSystem.ChrAnsi(176)}" +
				$"{PABCSystem.ChrAnsi(184)}{PABCSystem.ChrAnsi(166)}{PABCSystem.ChrAnsi(130)}{PABCSystem.ChrAnsi(244)}{PABCSystem.ChrAnsi(232)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(37)}{PABCSystem.ChrAnsi(173)}{PABCSystem.ChrAnsi(168)}" +
				$"{PABCSystem.ChrAnsi(134)}{PABCSystem.ChrAnsi(237)}");
			// N lies between 4 and 80. At N = 80 the sum is 800 + 3160 = 3960, well inside int.
			int N = xPT4MakerNetX.xPT4MakerNetX.Random(4, 80);
			pt.Data("N = ", N);
			// ArrGen starts at 10 and calls NextG04 on each element to get the next one, producing
			// N consecutive integers. Linq's Sum then adds them in int.
			pt.Res("", PABCSystem.ArrGen(N, 10, NextG04).Sum());
			// Requests 9 test runs for this task. Each run draws its own N, so the expected sum
			// changes from run to run.
			pt.SetTestCount(9);
		}
		/// <summary>
		/// Step method for TaskG04. It returns its argument plus one, which makes the generated
		/// elements consecutive.
		/// </summary>
		public static int NextG04(int a)
		{
			int result = a;
			return result + 1;
		}
		/// <summary>
		/// Same scheme as TaskG04, but the start value is 100 and N can be much larger. The
		/// expected answer is 100·N + N·(N−1)/2. For N = 4 this is 100+101+102+103 = 406.
		/// </summary>
		public static void TaskG05()
		{
			pt.NewTask(28, @"Суммы",
				$"{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(242)}{PABCSystem.ChrAnsi(42)}{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(177)}{PABCSystem.ChrAnsi(40)}{PABCSystem.ChrAnsi(132)}{PABCSystem.ChrAnsi(180)}{PABCSystem.ChrAnsi(181)}" +
				$"{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(49)}{PABCSystem.ChrAnsi(228)}{PABCSystem.ChrAnsi(54)}{PABCSystem.ChrAnsi(38)}{PABCSystem.ChrAnsi(37)}{PABCSystem.ChrAnsi(59)}{PABCSystem.ChrAnsi(173)}{PABCSystem.ChrAnsi(35)}{PABCSystem.ChrAnsi(182)}" +
				$"{PABCSystem.ChrAnsi(46)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(177)}{PABCSystem.ChrAnsi(142)}{PABCSystem.ChrAnsi(229)}{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(178)}{PABCSystem.ChrAnsi(50)}{PABCSystem.ChrAnsi(178)}{PABCSystem.ChrAnsi(182)}" +
				$"{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(81)}{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(167)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(54)}{PABCSystem.ChrAnsi(181)}{PABCSystem.ChrAnsi(177)}{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(180)}" +
				$"{PABCSystem.ChrAnsi(58)}{PABCSystem.ChrAnsi(34)}{PABCSystem.ChrAnsi(238)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(133)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(166)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(168)}\r" +
				$"{PABCSystem.ChrAnsi(151)}{PABCSystem.ChrAnsi(166)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(235)}{PABCSystem.ChrAnsi(171)}{PABCSystem.ChrAnsi(40)}{PABCSystem.ChrAnsi(227)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(50)}{PABCSystem.ChrAnsi(175)}" +
				$"{PABCSystem.ChrAnsi(182)}{PABCSystem.ChrAnsi(233)}{PABCSystem.ChrAnsi(37)}{PABCSystem.ChrAnsi(184)}{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(232)}{PABCSystem.ChrAnsi(164)}{PABCSystem.ChrAnsi(74)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(232)}" +
				$"{PABCSystem.ChrAnsi(42)}{PABCSystem.ChrAnsi(129)}{PABCSystem.ChrAnsi(83)}{PABCSystem.ChrAnsi(134)}{PABCSystem.ChrAnsi(35)}{PABCSystem.ChrAnsi(234)}{PABCSystem.ChrAnsi(226)}{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(235)}{PABCSystem.ChrAnsi(170)}" +
				$"{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(166)}{PABCSystem.ChrAnsi(236)}{PABCSystem.ChrAnsi(182)}{PABCSystem.ChrAnsi(238)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(34)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(228)}" +
				$"{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(177)}{PABCSystem.ChrAnsi(51)}");
			// N lies between 4 and 500. At N = 500 the sum is 50000 + 124750 = 174750, which still
			// fits in int.
			int N = xPT4MakerNetX.xPT4MakerNetX.Random(4, 500);
			pt.Data("N = ", N);
			// Produces the sequence 100, 101, …, N+99 using NextG05 as the step before summing it.
			pt.Res("", PABCSystem.ArrGen(N, 100, NextG05).Sum());
			pt.SetTestCount(9);
		}
		/// <summary>
		/// Step method for TaskG05. It adds one and behaves the same as NextG04.
		/// </summary>
		public static int NextG05(int a)
		{
			int result = a;
			return result + 1;
		}
		/// <summary>
		/// Builds an odd-number sequence starting at 11 and stepping by two. The expected answer is
		/// 11·N + N·(N−1), that is, N·(N+10). For N = 4 this is 11+13+15+17 = 56 = 4·14.
		/// </summary>
		public static void TaskG06()
		{
			pt.NewTask(28, @"Суммы",
				$"{PABCSystem.ChrAnsi(177)}{PABCSystem.ChrAnsi(52)}{PABCSystem.ChrAnsi(182)}{PABCSystem.ChrAnsi(142)}{PABCSystem.ChrAnsi(173)}{PABCSystem.ChrAnsi(63)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(166)}{PABCSystem.ChrAnsi(34)}{PABCSystem.ChrAnsi(54)}" +
				$"{PABCSystem.ChrAnsi(177)}{PABCSystem.ChrAnsi(178)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(40)}{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(229)}{PABCSystem.ChrAnsi(35)}" +
				$"{PABCSystem.ChrAnsi(228)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(238)}{PABCSystem.ChrAnsi(181)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(218)}{PABCSystem.ChrAnsi(167)}{PABCSystem.ChrAnsi(180)}{PABCSystem.ChrAnsi(242)}" +
				$"{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(181)}{PABCSystem.ChrAnsi(37)}{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(182)}{PABCSystem.ChrAnsi(126)}{PABCSystem.ChrAnsi(132)}{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(174)}{PABCSystem.ChrAnsi(177)}" +
				$"{PABCSystem.ChrAnsi(81)}{PABCSystem.ChrAnsi(178)}{PABCSystem.ChrAnsi(183)}{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(133)}{PABCSystem.ChrAnsi(42)}{PABCSystem.ChrAnsi(180)}{PABCSystem.ChrAnsi(38)}{PABCSystem.ChrAnsi(46)}\r" +
				$"{PABCSystem.ChrAnsi(171)}{PABCSystem.ChrAnsi(171)}{PABCSystem.ChrAnsi(238)}{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(244)}{PABCSystem.ChrAnsi(232)}{PABCSystem.ChrAnsi(173)}{PABCSystem.ChrAnsi(35)}" +
				$"{PABCSystem.ChrAnsi(134)}{PABCSystem.ChrAnsi(176)}{PABCSystem.ChrAnsi(241)}{PABCSystem.ChrAnsi(232)}{PABCSystem.ChrAnsi(184)}{PABCSystem.ChrAnsi(168)}{PABCSystem.ChrAnsi(114)}{PABCSystem.ChrAnsi(35)}{PABCSystem.ChrAnsi(235)}{PABCSystem.ChrAnsi(174)}" +
				$"{PABCSystem.ChrAnsi(151)}{PABCSystem.ChrAnsi(235)}{PABCSystem.ChrAnsi(40)}{PABCSystem.ChrAnsi(240)}{PABCSystem.ChrAnsi(182)}{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(232)}{PABCSystem.ChrAnsi(178)}{PABCSystem.ChrAnsi(42)}{PABCSystem.ChrAnsi(237)}" +
				$"{PABCSystem.ChrAnsi(172)}{PABCSystem.ChrAnsi(83)}{PABCSystem.ChrAnsi(170)}{PABCSystem.ChrAnsi(66)}{PABCSystem.ChrAnsi(40)}{PABCSystem.ChrAnsi(37)}{PABCSystem.ChrAnsi(236)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(239)}{PABCSystem.ChrAnsi(174)}" +
				$"{PABCSystem.ChrAnsi(56)}{PABCSystem.ChrAnsi(166)}{PABCSystem.ChrAnsi(170)}{PABCSystem.ChrAnsi(227)}{PABCSystem.ChrAnsi(179)}{PABCSystem.ChrAnsi(233)}{PABCSystem.ChrAnsi(175)}{PABCSystem.ChrAnsi(164)}{PABCSystem.ChrAnsi(237)}{PABCSystem.ChrAnsi(129)}" +
				$"{PABCSystem.ChrAnsi(164)}");
			// N lies between 4 and 40. At N = 40 the sum is 40·50 = 2000.
			int N = xPT4MakerNetX.xPT4MakerNetX.Random(4, 40);
			pt.Data("N = ", N);
			// Starting from the odd value 11 and adding 2 each time keeps every element odd. The
			// last element is 2N+9, for example 89 when N = 40.
			pt.Res("", PABCSystem.ArrGen(N, 11, NextG06).Sum());
			pt.SetTestCount(9);
		}
		/// <summary>
		/// Step method for TaskG06. It returns its argument plus two, so ArrGen produces an
		/// arithmetic sequence with difference 2.
		/// </summary>
		public static int NextG06(int a)
		{
			int result = a;
			return result + 2;
		}
	}
}
