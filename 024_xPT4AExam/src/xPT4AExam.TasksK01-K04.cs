/*
 * Builds four digit-counting exercises that share one flow. Each picks a random N, and K03 and K04
 * also plant chosen digits into it. N is shown through pt.Data, a LINQ query counts the matching
 * decimal digits of N, and that count goes to pt.Res. The BASIC loops in the task texts peel off N
 * MOD 10 until N reaches zero, so for positive N, counting the characters of N.ToString() gives
 * the same result.
 */
using System;
using System.Linq;
using xPT4MakerNetX;

namespace xPT4AExam
{
	public partial class xPT4AExam
	{
		public static void TaskK01() {
			pt.NewTask(28, "Последовательности. Часть 3", @"Ученику предлагается исполнить на Кумире алгоритм, записанный ниже на разных языках программирования. Было получено число 48. Какое число надо ввести в алгоритм, чтобы после выполнения программы вывелось 1?
Бейсик
DIM N, R, B, M AS INTEGER
INPUT N
B = 10
M = 0
DO WHILE N > 0
R = N MOD 10
IF R MOD 2 == 1 THEN
M = M + 1
END IF
N = N \ B
LOOP
PRINT M");
			int n = xPT4MakerNetX.xPT4MakerNetX.Random(100, 9999999);
			// Only draws 1 to 4 resize N to three to six digits; any other draw keeps the wider
			// range from the line above, so longer numbers also appear.
			switch (xPT4MakerNetX.xPT4MakerNetX.Random(1, 8)) { 
			case 1: n = xPT4MakerNetX.xPT4MakerNetX.Random(100, 999); break;
			case 2: n = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9999); break;
			case 3: n = xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999); break;
			case 4: n = xPT4MakerNetX.xPT4MakerNetX.Random(100000, 999999); break;			
			}
			pt.Data("N = ",n);
			
			// Subtracting 48, the character code of '0', turns each digit character into its
			// value; for example '7' (code 55) becomes 7.
			var a = from i in n.ToString()
				select PABCSystem.PABCSystem.Ord(i) - 48;
				
			// Counts odd digits: for N = 4817 the digits 4, 8, 1, 7 give 2.
			int otvet = a.Count(i => PABCSystem.PABCSystem.Odd(i));
			
			pt.SetWidth(0);
			
			// The digit count computed above is the value handed over as the result.
			pt.Res("",otvet);
			pt.SetTestCount(9);	
		}
		
		public static void TaskK02() {
			pt.NewTask(28, "Последовательности. Часть 3", @"Ученику предлагается исполнить на Кумире алгоритм, записанный ниже на разных языках программирования. Было получено число 48. Какое число надо ввести в алгоритм, чтобы после выполнения программы вывелось 2?
Бейсик
DIM N, R, B, M AS INTEGER
INPUT N
B = 10
M = 0
DO WHILE N > 0
R = N MOD 10
IF R MOD 2 == 0 THEN
M = M + 1
END IF
N = N \ B
LOOP
PRINT M");
			int n = xPT4MakerNetX.xPT4MakerNetX.Random(100, 9999999);
			switch (xPT4MakerNetX.xPT4MakerNetX.Random(1, 8)) { 
			case 1: n = xPT4MakerNetX.xPT4MakerNetX.Random(100, 999); break;
			case 2: n = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9999); break;
			case 3: n = xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999); break;
			case 4: n = xPT4MakerNetX.xPT4MakerNetX.Random(100000, 999999); break;			
			}
			pt.Data("N = ",n);
			
			var a = from i in n.ToString()
				select PABCSystem.PABCSystem.Ord(i) - 48;
				
			// Counts even digits, with zero counted as even: N = 4807 gives 4, 8 and 0, so 3.
			int otvet = a.Count(i => !PABCSystem.PABCSystem.Odd(i));
			
			pt.SetWidth(0);
			
			pt.Res("",otvet);
			pt.SetTestCount(9);	
		}
		
		public static void TaskK03() {
			pt.NewTask(28, "Последовательности. Часть 3", @"Ученику предлагается исполнить на Кумире алгоритм, записанный ниже на разных языках программирования. Было получено число 48. Какое число надо ввести в алгоритм, чтобы после выполнения программы вывелось 3?
Бейсик
DIM N, R, B AS INTEGER
INPUT N
B = 10
L = 0
DO WHILE N > 0
R = N MOD 10
IF R == 3 OR R == 5 THEN
L = L + 1
END IF
N = N \ B
LOOP
PRINT L");

			int n = xPT4MakerNetX.xPT4MakerNetX.Random(100, 9999999);
			switch (xPT4MakerNetX.xPT4MakerNetX.Random(1, 8)) { 
			case 1: n = xPT4MakerNetX.xPT4MakerNetX.Random(100, 999); break;
			case 2: n = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9999); break;
			case 3: n = xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999); break;
			case 4: n = xPT4MakerNetX.xPT4MakerNetX.Random(100000, 999999); break;			
			}
			
			var s = n.ToString();

			// At most half the digit count of positions get overwritten; for example, a
			// seven-digit N allows 0 to 3 writes. Two writes can hit the same position, so fewer
			// digits may actually change.
			var count = xPT4MakerNetX.xPT4MakerNetX.Random(0, s.Length / 2);
			// Each pass picks 3 or 5 at random and turns a 1-based position into a 0-based index.
			// Overwriting the first digit is harmless here, because 3 and 5 are never a leading
			// zero.
			for (var counter = 1; counter <= count;counter++) if (xPT4MakerNetX.xPT4MakerNetX.Random(1, 2) == 1) PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, xPT4MakerNetX.xPT4MakerNetX.Random(1, s.Length)-1, '3');
			else PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, xPT4MakerNetX.xPT4MakerNetX.Random(1, s.Length)-1, '5');
			
			// Parsing again makes N hold the edited digits, so the shown value and the count
			// agree.
			n = PABCSystem.PABCSystem.StrToInt(s);
			
			pt.Data("N = ",n);
			
			var a = from i in n.ToString()
				select PABCSystem.PABCSystem.Ord(i) - 48;
				
			// Counts every 3 and 5, including those already in the random N, not only the planted
			// ones.
			int otvet =  a.Count(i => new[] { 3, 5 }.Contains(i));
			
			pt.SetWidth(0);
			
			pt.Res("",otvet);
			pt.SetTestCount(9);	
		}
		
		
		public static void TaskK04() {
			pt.NewTask(28, "Последовательности. Часть 3", @"Ученику предлагается исполнить на Кумире алгоритм, записанный ниже на разных языках программирования. Было получено число 48. Какое число надо ввести в алгоритм, чтобы после выполнения программы вывелось 0?
Бейсик
DIM N, R, B, M AS INTEGER
INPUT N
B = 10
M = 0
DO WHILE N > 0
R = N MOD 10
IF R = 0 THEN
M = M + 1
END IF
N = N \ B
LOOP
PRINT M");

			int n = xPT4MakerNetX.xPT4MakerNetX.Random(100, 9999999);
			switch (xPT4MakerNetX.xPT4MakerNetX.Random(1, 8)) { 
			case 1: n = xPT4MakerNetX.xPT4MakerNetX.Random(100, 999); break;
			case 2: n = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9999); break;
			case 3: n = xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999); break;
			case 4: n = xPT4MakerNetX.xPT4MakerNetX.Random(100000, 999999); break;			
			}
			
			var s = n.ToString();

			var count = xPT4MakerNetX.xPT4MakerNetX.Random(0, s.Length / 2);
			// A lower bound of 2 keeps the index at 1 or more, so the first digit is never
			// replaced. A leading zero would be dropped by StrToInt, and N would lose a digit.
			for (var counter = 1; counter <= count;counter++) 
				PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, xPT4MakerNetX.xPT4MakerNetX.Random(2, s.Length)-1, '0');
			
			n = PABCSystem.PABCSystem.StrToInt(s);
			
			pt.Data("N = ",n);
			
			var a = from i in n.ToString()
				select PABCSystem.PABCSystem.Ord(i) - 48;
				
			// Counts zero digits, e.g. N = 70305 gives 2.
			int otvet =  a.Count(i => i == 0);
			
			pt.SetWidth(0);
			
			pt.Res("",otvet);
			pt.SetTestCount(9);	
		}
	}
}
