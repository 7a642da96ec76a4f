/*
 * Three generators of number exercises, each a static method on the partial class. Each one
 * registers a task with pt.NewTask, draws a random integer, and edits its decimal digits in a
 * string copy with StringDefaultPropertySet. It then reparses that copy with StrToInt, so the
 * number passed to pt.Data matches the digits the answer is computed from, and passes the expected
 * answer to pt.Res. TaskK05 answers with a count of trailing zeros. TaskK06 and TaskK07 answer
 * with a boolean about which digits occur.
 */
using xPT4MakerNetX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace xPT4AExam
{
    using PABCSystem = global::PABCSystem.PABCSystem;
	public partial class xPT4AExam
	{
		/// <summary>
		/// Builds a number whose decimal form ends in a random run of zeros and expects the length
		/// of that run.
		/// </summary>
		public static void TaskK05()
		{
			pt.NewTask(28, "Последовательности. Часть 3", "" +(char)PABCSystem.ChrAnsi(181) +(char)PABCSystem.ChrAnsi(180) +(char)PABCSystem.ChrAnsi(154) +(char)PABCSystem.ChrAnsi(173) +(char)PABCSystem.ChrAnsi(35) +(char)PABCSystem.ChrAnsi(133) +(char)PABCSystem.ChrAnsi(181) +(char)PABCSystem.ChrAnsi(241) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(132) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(241) +(char)PABCSystem.ChrAnsi(182) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(166) +(char)PABCSystem.ChrAnsi(37) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(229) +(char)PABCSystem.ChrAnsi(182) +(char)PABCSystem.ChrAnsi(167) +(char)PABCSystem.ChrAnsi(48) +(char)PABCSystem.ChrAnsi(238) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(180) +(char)PABCSystem.ChrAnsi(142) +(char)PABCSystem.ChrAnsi(228) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(168) +(char)PABCSystem.ChrAnsi(34) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(81) +(char)PABCSystem.ChrAnsi(202) +(char)PABCSystem.ChrAnsi(177) +"\r" +(char)PABCSystem.ChrAnsi(181) +(char)PABCSystem.ChrAnsi(73) +(char)PABCSystem.ChrAnsi(171) +(char)PABCSystem.ChrAnsi(155) +(char)PABCSystem.ChrAnsi(218) +(char)PABCSystem.ChrAnsi(167) +(char)PABCSystem.ChrAnsi(235) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(162) +(char)PABCSystem.ChrAnsi(238) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(179) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(37) +(char)PABCSystem.ChrAnsi(180) +(char)PABCSystem.ChrAnsi(35) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(182) +(char)PABCSystem.ChrAnsi(239) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(230) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(168) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(179) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(171) +(char)PABCSystem.ChrAnsi(170) +(char)PABCSystem.ChrAnsi(167) +(char)PABCSystem.ChrAnsi(42) +(char)PABCSystem.ChrAnsi(42) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(179) +(char)PABCSystem.ChrAnsi(46) +(char)PABCSystem.ChrAnsi(165) +(char)PABCSystem.ChrAnsi(38));
			// The default draw spans 3 to 7 digits. The switch below replaces it only for selector
			// values 1 to 4, with a fixed length of 3, 4, 5 or 6 digits. Any other selector value
			// keeps the wide range, which is the only way a 7-digit number appears.
			var n=xPT4MakerNetX.xPT4MakerNetX.Random(100,9999999);
			switch (xPT4MakerNetX.xPT4MakerNetX.Random(1,8)) {
				case 1:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(100,999);
				break;
				case 2:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(1000,9999);
				break;
				case 3:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999);
				break;
				case 4:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(100000,999999);
				break;
			}
			
			// ns is the working copy: every digit edit below happens on it, and n is rebuilt from
			// it afterwards.
			var ns = n.ToString();
			
			// Scatters up to Length/2 zeros at random positions. Positions come from Random(2,
			// Length) - 1, so index 0 is never chosen and the leading digit stays nonzero. Hitting
			// the same index twice just writes a zero over a zero. For a 3-digit number Length/2
			// is 1, so at most one zero is placed.
			for (int i = 1, _to = xPT4MakerNetX.xPT4MakerNetX.Random(0,ns.Length/2); i <= _to; i++)
				PABCSystem.StringDefaultPropertySet(ref ns, xPT4MakerNetX.xPT4MakerNetX.Random(2,ns.Length)-1, '0');
			
			// Forces a trailing block of zeros: pass i writes index Length - i, so _to passes zero
			// the last _to characters. The bound Length - 2 leaves the first two characters
			// untouched here. For example, "4053" with _to = 2 becomes "4000".
			for (int i = 1, _to = xPT4MakerNetX.xPT4MakerNetX.Random(0,ns.Length-2); i <= _to; i++)
				PABCSystem.StringDefaultPropertySet(ref ns, ns.Length-i+1-1, '0');
			
			// Since index 0 is never zeroed, ns has no leading zero and the parsed value prints
			// back as the same string. The largest value, 9999999, fits in int.
			n=PABCSystem.StrToInt(ns);
			pt.Data("N = ",n);
			var res=0;
			// Counts zeros from the right and breaks at the first nonzero digit. Because the
			// leading digit is nonzero, the break always happens before the index runs out. Zeros
			// scattered earlier count only if they join the trailing run. For example, "4000"
			// gives 3, while "4053" gives 0.
			for (int i = ns.Length, _to = 1; i >= _to; i--)
			{
				if (ns[i-1] == '0')
					res++;
				else
					break;
				
			}
			
			pt.SetWidth(0);
			// The count ranges from 0 to Length - 1, since only the first digit is guaranteed
			// nonzero.
			pt.Res("",res);
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// Expects true when N has at least one even digit. When the Random(1,2) selector returns
		/// 1, every digit is rewritten as odd, which makes the answer false.
		/// </summary>
		public static void TaskK06()
		{
			pt.NewTask(28, "Последовательности. Часть 3", "" + (char)PABCSystem.ChrAnsi(142) +(char)PABCSystem.ChrAnsi(166) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(35) +(char)PABCSystem.ChrAnsi(238) +(char)PABCSystem.ChrAnsi(167) +(char)PABCSystem.ChrAnsi(181) +(char)PABCSystem.ChrAnsi(206) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(180) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(182) +(char)PABCSystem.ChrAnsi(168) +(char)PABCSystem.ChrAnsi(74) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(229) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(241) +(char)PABCSystem.ChrAnsi(182) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(173) +(char)PABCSystem.ChrAnsi(34) +(char)PABCSystem.ChrAnsi(241) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(228) +(char)PABCSystem.ChrAnsi(181) +(char)PABCSystem.ChrAnsi(180) +(char)PABCSystem.ChrAnsi(37) +(char)PABCSystem.ChrAnsi(132) +(char)PABCSystem.ChrAnsi(81) +(char)PABCSystem.ChrAnsi(133) +(char)PABCSystem.ChrAnsi(48) +(char)PABCSystem.ChrAnsi(42) +(char)PABCSystem.ChrAnsi(139) +(char)PABCSystem.ChrAnsi(228) +(char)PABCSystem.ChrAnsi(236) +(char)PABCSystem.ChrAnsi(242) +(char)PABCSystem.ChrAnsi(37) +(char)PABCSystem.ChrAnsi(180) +(char)PABCSystem.ChrAnsi(171) +(char)PABCSystem.ChrAnsi(40) +(char)PABCSystem.ChrAnsi(164) +(char)PABCSystem.ChrAnsi(42) +(char)PABCSystem.ChrAnsi(171) +(char)PABCSystem.ChrAnsi(166) +(char)PABCSystem.ChrAnsi(184) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(172) +(char)PABCSystem.ChrAnsi(169) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(227) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(234) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(232) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(244) +(char)PABCSystem.ChrAnsi(168) +(char)PABCSystem.ChrAnsi(40) +(char)PABCSystem.ChrAnsi(232) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(234) +(char)PABCSystem.ChrAnsi(227) +(char)PABCSystem.ChrAnsi(245) +(char)PABCSystem.ChrAnsi(69) +"\r" +(char)PABCSystem.ChrAnsi(170) +(char)PABCSystem.ChrAnsi(237) +(char)PABCSystem.ChrAnsi(97) +(char)PABCSystem.ChrAnsi(46) +(char)PABCSystem.ChrAnsi(54) +(char)PABCSystem.ChrAnsi(35) +(char)PABCSystem.ChrAnsi(235) +(char)PABCSystem.ChrAnsi(164) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(232) +(char)PABCSystem.ChrAnsi(173) +(char)PABCSystem.ChrAnsi(239) +(char)PABCSystem.ChrAnsi(124) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(170) +(char)PABCSystem.ChrAnsi(237) +(char)PABCSystem.ChrAnsi(143) +(char)PABCSystem.ChrAnsi(35) +(char)PABCSystem.ChrAnsi(170) +(char)PABCSystem.ChrAnsi(111) +(char)PABCSystem.ChrAnsi(42) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(168) +(char)PABCSystem.ChrAnsi(243) +(char)PABCSystem.ChrAnsi(231) +(char)PABCSystem.ChrAnsi(173) +(char)PABCSystem.ChrAnsi(227) +(char)PABCSystem.ChrAnsi(46) +(char)PABCSystem.ChrAnsi(95) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(41) +(char)PABCSystem.ChrAnsi(98) +(char)PABCSystem.ChrAnsi(231) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(49) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(231) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(168) +(char)PABCSystem.ChrAnsi(165) +(char)PABCSystem.ChrAnsi(229) +(char)PABCSystem.ChrAnsi(41) +(char)PABCSystem.ChrAnsi(236));
			var n=xPT4MakerNetX.xPT4MakerNetX.Random(100,9999999);
			switch (xPT4MakerNetX.xPT4MakerNetX.Random(1,8)) {
				case 1:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(100,999);
				break;
				case 2:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(1000,9999);
				break;
				case 3:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999);
				break;
				case 4:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(100000,999999);
				break;
			}
			
			var ns = n.ToString();
			
			// For values 1 to 4, Random(1,4)*2+47 yields codes 49, 51, 53 or 55, that is '1', '3',
			// '5' or '7'. Every digit, the first included, becomes odd and nonzero, so the reparse
			// keeps the length and the answer is false. The digit 9 never appears in this branch.
			if (xPT4MakerNetX.xPT4MakerNetX.Random(1,2)==1) {
	for (int i = 1, _to = ns.Length; i <= _to; i++)
		PABCSystem.StringDefaultPropertySet(ref ns, i-1, (char)(xPT4MakerNetX.xPT4MakerNetX.Random(1,4)*2+47));
			}
			
			
			
			// Without the rewrite, ns is just n.ToString(), so this leaves n unchanged.
			n=PABCSystem.StrToInt(ns);
			pt.Data("N = ",n);
			// Ord(ch) - 48 turns a digit character into its value, since '0' has code 48. Any
			// stops at the first digit that is not odd, and 0 counts as even. For example, 3715
			// gives false and 3725 gives true because of the 2.
			var res=n.ToString().Select(ch => PABCSystem.Ord(ch)-48).Any(digit => !PABCSystem.Odd(digit));
			
			pt.SetWidth(0);
			// Res receives a bool here, unlike the int count in TaskK05.
			pt.Res("",res);
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// Expects true when N contains the digit 3 or 5. When the Random(1,3) selector returns 1,
		/// those digits are replaced first, which makes the answer false.
		/// </summary>
		public static void TaskK07()
		{
			pt.NewTask(28, "Последовательности. Часть 3", "" +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(227) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(40) +(char)PABCSystem.ChrAnsi(37) +(char)PABCSystem.ChrAnsi(81) +(char)PABCSystem.ChrAnsi(180) +(char)PABCSystem.ChrAnsi(182) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(180) +(char)PABCSystem.ChrAnsi(59) +(char)PABCSystem.ChrAnsi(166) +(char)PABCSystem.ChrAnsi(171) +(char)PABCSystem.ChrAnsi(150) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(229) +(char)PABCSystem.ChrAnsi(42) +(char)PABCSystem.ChrAnsi(181) +(char)PABCSystem.ChrAnsi(48) +(char)PABCSystem.ChrAnsi(242) +(char)PABCSystem.ChrAnsi(173) +(char)PABCSystem.ChrAnsi(172) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(244) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(59) +(char)PABCSystem.ChrAnsi(167) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(154) +(char)PABCSystem.ChrAnsi(166) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(139) +(char)PABCSystem.ChrAnsi(228) +(char)PABCSystem.ChrAnsi(241) +(char)PABCSystem.ChrAnsi(184) +(char)PABCSystem.ChrAnsi(168) +(char)PABCSystem.ChrAnsi(234) +(char)PABCSystem.ChrAnsi(238) +(char)PABCSystem.ChrAnsi(68) +(char)PABCSystem.ChrAnsi(35) +(char)PABCSystem.ChrAnsi(229) +(char)PABCSystem.ChrAnsi(182) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(34) +(char)PABCSystem.ChrAnsi(236) +(char)PABCSystem.ChrAnsi(42) +(char)PABCSystem.ChrAnsi(228) +(char)PABCSystem.ChrAnsi(171) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(233) +(char)PABCSystem.ChrAnsi(181) +(char)PABCSystem.ChrAnsi(42) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(35) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(169) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(37) +(char)PABCSystem.ChrAnsi(133) +(char)PABCSystem.ChrAnsi(180) +(char)PABCSystem.ChrAnsi(164) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(142) +(char)PABCSystem.ChrAnsi(34) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(241) +(char)PABCSystem.ChrAnsi(171) +(char)PABCSystem.ChrAnsi(132) +"\r" +(char)PABCSystem.ChrAnsi(170) +(char)PABCSystem.ChrAnsi(237) +(char)PABCSystem.ChrAnsi(97) +(char)PABCSystem.ChrAnsi(46) +(char)PABCSystem.ChrAnsi(54) +(char)PABCSystem.ChrAnsi(35) +(char)PABCSystem.ChrAnsi(235) +(char)PABCSystem.ChrAnsi(164) +(char)PABCSystem.ChrAnsi(175) +(char)PABCSystem.ChrAnsi(232) +(char)PABCSystem.ChrAnsi(173) +(char)PABCSystem.ChrAnsi(239) +(char)PABCSystem.ChrAnsi(124) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(170) +(char)PABCSystem.ChrAnsi(237) +(char)PABCSystem.ChrAnsi(143) +(char)PABCSystem.ChrAnsi(35) +(char)PABCSystem.ChrAnsi(170) +(char)PABCSystem.ChrAnsi(111) +(char)PABCSystem.ChrAnsi(42) +(char)PABCSystem.ChrAnsi(38) +(char)PABCSystem.ChrAnsi(177) +(char)PABCSystem.ChrAnsi(168) +(char)PABCSystem.ChrAnsi(243) +(char)PABCSystem.ChrAnsi(231) +(char)PABCSystem.ChrAnsi(173) +(char)PABCSystem.ChrAnsi(227) +(char)PABCSystem.ChrAnsi(46) +(char)PABCSystem.ChrAnsi(95) +(char)PABCSystem.ChrAnsi(178) +(char)PABCSystem.ChrAnsi(41) +(char)PABCSystem.ChrAnsi(98) +(char)PABCSystem.ChrAnsi(231) +(char)PABCSystem.ChrAnsi(183) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(49) +(char)PABCSystem.ChrAnsi(174) +(char)PABCSystem.ChrAnsi(231) +(char)PABCSystem.ChrAnsi(176) +(char)PABCSystem.ChrAnsi(168) +(char)PABCSystem.ChrAnsi(165) +(char)PABCSystem.ChrAnsi(229) +(char)PABCSystem.ChrAnsi(41) +(char)PABCSystem.ChrAnsi(236));
			var n=xPT4MakerNetX.xPT4MakerNetX.Random(100,9999999);
			switch (xPT4MakerNetX.xPT4MakerNetX.Random(1,8)) {
				case 1:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(100,999);
				break;
				case 2:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(1000,9999);
				break;
				case 3:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999);
				break;
				case 4:
				n=xPT4MakerNetX.xPT4MakerNetX.Random(100000,999999);
				break;
			}
			
			var ns = n.ToString();
			
			// Maps 3 to 7 and 5 to 2 and leaves other digits as they are. Neither replacement is
			// 0, so a leading 3 or 5 keeps the number's length. Neither replacement is 3 or 5, so
			// one pass removes them all. For example, 35190 becomes 72190.
			if (xPT4MakerNetX.xPT4MakerNetX.Random(1,3)==1) {
	for (int i = 1, _to = ns.Length; i <= _to; i++)
		switch (ns[i-1]) {
			case '3':
			PABCSystem.StringDefaultPropertySet(ref ns, i-1, '7');
			break;
			case '5':
			PABCSystem.StringDefaultPropertySet(ref ns, i-1, '2');
			break;
		}
			}
			
			
			// Without the rewrite, ns equals n.ToString() and n is unchanged.
			n=PABCSystem.StrToInt(ns);
			pt.Data("N = ",n);
			// Converts each character to its digit value and tests it against the set {3, 5}:
			// 72190 gives false, 35190 gives true. Outside the rewrite branch a random number can
			// still lack both digits, so false occurs there as well.
			var res=n.ToString().Select(ch => PABCSystem.Ord(ch)-48).Any(digit => new HashSet<int>{3,5}.Contains(digit));
			pt.SetWidth(0);
			// The answer is a bool, as in TaskK06.
			pt.Res("",res);
			pt.SetTestCount(9);
		}
	}
}
