/*
 * Generates two summation exercises that differ only in the term they add. Each method opens a
 * task through pt.NewTask with a description assembled from character codes. It then draws two
 * integers until the first is strictly less than the second, passes them to pt.Data, and passes
 * the total over the closed range A..B to pt.Res. TaskG10 adds the integers themselves and TaskG11
 * adds their squares. Both methods call pt in the same order: NewTask, Data, Res, then
 * SetTestCount.
 */
using static PABCSystem.PABCSystem;
using xPT4MakerNetX;

namespace xPT4AExam
{
	public partial class xPT4AExam
	{
		/// <summary>
		/// Builds the plain-sum task: for a drawn pair A &lt; B the answer is A + (A+1) + ... + B.
		/// </summary>
		public static void TaskG10()
		{
			// The description is concatenated one character at a time from ChrAnsi codes, with
			// "\r" between its lines, so editing the text means editing the code list rather than
			// a literal string.
			pt.NewTask(28, "Суммы", ChrAnsi(168).ToString()+ ChrAnsi(173).ToString()+ ChrAnsi(176).ToString()+ ChrAnsi(133).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(179).ToString()+ ChrAnsi(173).ToString()+ ChrAnsi(178).ToString()+ ChrAnsi(71).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(40).ToString()+ ChrAnsi(37).ToString()+ ChrAnsi(164).ToString()+ ChrAnsi(241).ToString()+ ChrAnsi(232).ToString()+ ChrAnsi(172).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(177).ToString()+ ChrAnsi(180).ToString()+ ChrAnsi(128).ToString()+ ChrAnsi(244).ToString()+ ChrAnsi(237).ToString()+ ChrAnsi(238).ToString()+ ChrAnsi(98).ToString()+ ChrAnsi(69).ToString()+ ChrAnsi(244).ToString()+ ChrAnsi(172).ToString()+ ChrAnsi(34).ToString()+ ChrAnsi(142).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(235).ToString()+ ChrAnsi(171).ToString()+ ChrAnsi(48).ToString()+ ChrAnsi(240).ToString()+ ChrAnsi(168).ToString()+ ChrAnsi(234).ToString()+ ChrAnsi(166).ToString()+ ChrAnsi(133).ToString()+ ChrAnsi(184).ToString()+ ChrAnsi(232).ToString()+ ChrAnsi(132).ToString()+ ChrAnsi(170).ToString()+ ChrAnsi(183).ToString()+ ChrAnsi(42).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(42).ToString()+ ChrAnsi(186).ToString()+ "\r"+ ChrAnsi(146).ToString()+ ChrAnsi(173).ToString()+ ChrAnsi(167).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(228).ToString()+ ChrAnsi(234).ToString()+ ChrAnsi(175).ToString()+ ChrAnsi(184).ToString()+ ChrAnsi(178).ToString()+ ChrAnsi(47).ToString()+ ChrAnsi(42).ToString()+ ChrAnsi(237).ToString()+ ChrAnsi(231).ToString()+ ChrAnsi(183).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(239).ToString()+ ChrAnsi(170).ToString()+ ChrAnsi(210).ToString()+ ChrAnsi(231).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(184).ToString()+ ChrAnsi(38).ToString()+ ChrAnsi(128).ToString()+ ChrAnsi(74).ToString()+ ChrAnsi(128).ToString()+ ChrAnsi(40).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(175).ToString()+ ChrAnsi(179).ToString()+ ChrAnsi(239).ToString()+ ChrAnsi(242).ToString()+ ChrAnsi(171).ToString()+ ChrAnsi(37).ToString()+ ChrAnsi(240).ToString()+ ChrAnsi(171).ToString()+ ChrAnsi(233).ToString()+ ChrAnsi(173).ToString()+ ChrAnsi(170).ToString()+ ChrAnsi(38).ToString()+ ChrAnsi(126).ToString()+ ChrAnsi(76).ToString()+ ChrAnsi(131).ToString()+ ChrAnsi(51).ToString()+ "\r"+ ChrAnsi(133).ToString()+ ChrAnsi(37).ToString()+ ChrAnsi(106).ToString()+ ChrAnsi(133).ToString()+ ChrAnsi(171).ToString()+ ChrAnsi(72).ToString()+ ChrAnsi(237).ToString()+ ChrAnsi(37).ToString()+ ChrAnsi(184).ToString()+ ChrAnsi(175).ToString()+ ChrAnsi(55).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(233).ToString()+ ChrAnsi(171).ToString()+ ChrAnsi(180).ToString()+ ChrAnsi(166).ToString()+ ChrAnsi(130).ToString()+ ChrAnsi(182).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(132).ToString()+ ChrAnsi(227).ToString()+ ChrAnsi(39).ToString()+ ChrAnsi(40).ToString()+ ChrAnsi(68).ToString()+ ChrAnsi(177).ToString()+ ChrAnsi(233).ToString()+ ChrAnsi(72).ToString()+ ChrAnsi(151).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(240).ToString()+ ChrAnsi(167).ToString()+ ChrAnsi(34).ToString()+ ChrAnsi(235).ToString()+ ChrAnsi(39).ToString()+ ChrAnsi(170).ToString()+ ChrAnsi(232).ToString());
			
			// Random2 returns a pair whose two items become the bounds; the first draw may already
			// satisfy A < B, in which case the loop below never runs.
			var R = Random2(10, 50);
			int A = R.Item1, B = R.Item2;
			// Redraws both values until A is strictly below B, so the range always holds at least
			// two integers and never runs backwards; equal draws such as 20 and 20 are rejected as
			// well.
			while(A >= B) 
			{
				R = Random2(10, 50);
				A = R.Item1;
				B = R.Item2;
			}
			
			// The labelled bounds are handed to pt before the answer is computed, matching the
			// Data-then-Res order used in both methods.
			pt.Data("A = ", A, "B = ", B);
			
			var S = 0;
			// The upper bound is inclusive. For example, A = 10 and B = 12 gives S = 10 + 11 + 12
			// = 33.
			for(var I = A; I <= B; ++I)
				S += I;
			
			// The expected answer is reported as a single integer with no label text of its own.
			pt.Res("", S);
			
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// Builds the sum-of-squares task. Its bound drawing and reporting steps are identical to
		/// TaskG10, so a change to one method's range or redraw rule likely belongs in both.
		/// </summary>
		public static void TaskG11()
		{
			// The first two lines of this description use the same character codes as TaskG10;
			// only the third line, after the second "\r", differs.
			pt.NewTask(28, "Суммы", ChrAnsi(168).ToString()+ ChrAnsi(173).ToString()+ ChrAnsi(176).ToString()+ ChrAnsi(133).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(179).ToString()+ ChrAnsi(173).ToString()+ ChrAnsi(178).ToString()+ ChrAnsi(71).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(40).ToString()+ ChrAnsi(37).ToString()+ ChrAnsi(164).ToString()+ ChrAnsi(241).ToString()+ ChrAnsi(232).ToString()+ ChrAnsi(172).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(177).ToString()+ ChrAnsi(180).ToString()+ ChrAnsi(128).ToString()+ ChrAnsi(244).ToString()+ ChrAnsi(237).ToString()+ ChrAnsi(238).ToString()+ ChrAnsi(98).ToString()+ ChrAnsi(69).ToString()+ ChrAnsi(244).ToString()+ ChrAnsi(172).ToString()+ ChrAnsi(34).ToString()+ ChrAnsi(142).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(235).ToString()+ ChrAnsi(171).ToString()+ ChrAnsi(48).ToString()+ ChrAnsi(240).ToString()+ ChrAnsi(168).ToString()+ ChrAnsi(234).ToString()+ ChrAnsi(166).ToString()+ ChrAnsi(133).ToString()+ ChrAnsi(184).ToString()+ ChrAnsi(232).ToString()+ ChrAnsi(132).ToString()+ ChrAnsi(170).ToString()+ ChrAnsi(183).ToString()+ ChrAnsi(42).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(42).ToString()+ ChrAnsi(186).ToString()+ "\r"+ ChrAnsi(146).ToString()+ ChrAnsi(173).ToString()+ ChrAnsi(167).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(228).ToString()+ ChrAnsi(234).ToString()+ ChrAnsi(175).ToString()+ ChrAnsi(184).ToString()+ ChrAnsi(178).ToString()+ ChrAnsi(47).ToString()+ ChrAnsi(42).ToString()+ ChrAnsi(237).ToString()+ ChrAnsi(231).ToString()+ ChrAnsi(183).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(239).ToString()+ ChrAnsi(170).ToString()+ ChrAnsi(210).ToString()+ ChrAnsi(231).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(184).ToString()+ ChrAnsi(38).ToString()+ ChrAnsi(128).ToString()+ ChrAnsi(74).ToString()+ ChrAnsi(128).ToString()+ ChrAnsi(40).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(175).ToString()+ ChrAnsi(179).ToString()+ ChrAnsi(239).ToString()+ ChrAnsi(242).ToString()+ ChrAnsi(171).ToString()+ ChrAnsi(37).ToString()+ ChrAnsi(240).ToString()+ ChrAnsi(171).ToString()+ ChrAnsi(233).ToString()+ ChrAnsi(173).ToString()+ ChrAnsi(170).ToString()+ ChrAnsi(38).ToString()+ ChrAnsi(126).ToString()+ ChrAnsi(76).ToString()+ ChrAnsi(131).ToString()+ ChrAnsi(51).ToString()+ "\r"+ ChrAnsi(234).ToString()+ ChrAnsi(180).ToString()+ ChrAnsi(179).ToString()+ ChrAnsi(182).ToString()+ ChrAnsi(133).ToString()+ ChrAnsi(175).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(180).ToString()+ ChrAnsi(72).ToString()+ ChrAnsi(166).ToString()+ ChrAnsi(237).ToString()+ ChrAnsi(37).ToString()+ ChrAnsi(184).ToString()+ ChrAnsi(40).ToString()+ ChrAnsi(230).ToString()+ ChrAnsi(55).ToString()+ ChrAnsi(163).ToString()+ ChrAnsi(171).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(132).ToString()+ ChrAnsi(158).ToString()+ ChrAnsi(168).ToString()+ ChrAnsi(133).ToString()+ ChrAnsi(167).ToString()+ ChrAnsi(166).ToString()+ ChrAnsi(227).ToString()+ ChrAnsi(34).ToString()+ ChrAnsi(233).ToString()+ ChrAnsi(37).ToString()+ ChrAnsi(174).ToString()+ ChrAnsi(176).ToString()+ ChrAnsi(151).ToString()+ ChrAnsi(41).ToString()+ ChrAnsi(35).ToString()+ ChrAnsi(165).ToString()+ ChrAnsi(175).ToString()+ ChrAnsi(68).ToString()+ ChrAnsi(177).ToString()+ ChrAnsi(235).ToString()+ ChrAnsi(236).ToString()+ ChrAnsi(130).ToString()+ ChrAnsi(226).ToString()+ ChrAnsi(227).ToString()+ ChrAnsi(232).ToString());
			
			var R = Random2(10, 50);
			int A = R.Item1, B = R.Item2;
			// The same strict A < B redraw rule applies here, so the squared range also never runs
			// backwards or collapses to one value.
			while(A >= B) 
			{
				R = Random2(10, 50);
				A = R.Item1;
				B = R.Item2;
			}
			
			pt.Data("A = ", A, "B = ", B);
			
			// An int is enough for this total. If both bounds stay at or below 50, the largest
			// possible total is the sum of squares from 10 to 50, which is 42640.
			var S = 0;
			// Each term is squared before it is added. For example, A = 10 and B = 12 gives 100 +
			// 121 + 144 = 365.
			for(var I = A; I <= B; ++I)
				S += I * I;
			
			pt.Res("", S);
			
			// The count passed here is the same as in TaskG10, so the two tasks are configured
			// alike apart from the summed term and the description.
			pt.SetTestCount(9);
		}
	}
}
