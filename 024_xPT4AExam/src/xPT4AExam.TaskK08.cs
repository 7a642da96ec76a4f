/*
 * Generates one test case for a digit-parity task: it draws a positive integer N of three to seven
 * digits and, in about half the runs, rewrites every digit as 2, 4, 6 or 8 so that a true answer
 * also shows up. N is shown as the input data. The expected result is true exactly when every
 * decimal digit of N is even. The two helper methods below supply the Select and All steps:
 * DigitOfCharK08 turns each character into a digit, and IsEvenDigitK08 tests that digit.
 */
using System;
using System.Linq;
using Object = System.Object;

namespace xPT4AExam {
    using j = global::PABCSystem;
public partial class xPT4AExam {
public static void TaskK08() {
// Registers the task under group 28. Its text argument is built by concatenating ChrAnsi
// conversions of fixed codes, with "\r" between lines, and is passed as is.
xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 3",
"" + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(238) + char.ToString(j.PABCSystem.ChrAnsi(70)) + char.ToString(j.PABCSystem.ChrAnsi(38)) + char.ToString(j.PABCSystem.ChrAnsi(174)) + char.ToString(j.PABCSystem.ChrAnsi(74)) + char.ToString(j.PABCSystem.ChrAnsi(175)) + char.ToString(j.PABCSystem.ChrAnsi(182)) + char.ToString(j.PABCSystem.ChrAnsi(34)) + 
char.ToString(j.PABCSystem.ChrAnsi(228)) + char.ToString(j.PABCSystem.ChrAnsi(37)) + char.ToString(j.PABCSystem.ChrAnsi(133)) + char.ToString(j.PABCSystem.ChrAnsi(136)) + char.ToString(j.PABCSystem.ChrAnsi(38)) + char.ToString(j.PABCSystem.ChrAnsi(35)) + char.ToString(j.PABCSystem.ChrAnsi(238)) + char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(174)) + 
char.ToString(j.PABCSystem.ChrAnsi(34)) + char.ToString(j.PABCSystem.ChrAnsi(178)) + char.ToString(j.PABCSystem.ChrAnsi(173)) + char.ToString(j.PABCSystem.ChrAnsi(173)) + char.ToString(j.PABCSystem.ChrAnsi(241)) + char.ToString(j.PABCSystem.ChrAnsi(73)) + char.ToString(j.PABCSystem.ChrAnsi(183)) + char.ToString(j.PABCSystem.ChrAnsi(234)) + char.ToString(j.PABCSystem.ChrAnsi(231)) + 
char.ToString(j.PABCSystem.ChrAnsi(166)) + char.ToString(j.PABCSystem.ChrAnsi(182)) + char.ToString(j.PABCSystem.ChrAnsi(37)) + char.ToString(j.PABCSystem.ChrAnsi(238)) + char.ToString(j.PABCSystem.ChrAnsi(170)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(175)) + char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(81)) + char.ToString(j.PABCSystem.ChrAnsi(180)) + 
char.ToString(j.PABCSystem.ChrAnsi(174)) + char.ToString(j.PABCSystem.ChrAnsi(173)) + char.ToString(j.PABCSystem.ChrAnsi(241)) + char.ToString(j.PABCSystem.ChrAnsi(229)) + char.ToString(j.PABCSystem.ChrAnsi(168)) + char.ToString(j.PABCSystem.ChrAnsi(183)) + char.ToString(j.PABCSystem.ChrAnsi(175)) + char.ToString(j.PABCSystem.ChrAnsi(181)) + char.ToString(j.PABCSystem.ChrAnsi(35)) + char.ToString(j.PABCSystem.ChrAnsi(166)) + 
char.ToString(j.PABCSystem.ChrAnsi(142)) + char.ToString(j.PABCSystem.ChrAnsi(183)) + char.ToString(j.PABCSystem.ChrAnsi(167)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(180)) + char.ToString(j.PABCSystem.ChrAnsi(182)) + char.ToString(j.PABCSystem.ChrAnsi(174)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(241)) + 
char.ToString(j.PABCSystem.ChrAnsi(181)) + char.ToString(j.PABCSystem.ChrAnsi(132)) + char.ToString(j.PABCSystem.ChrAnsi(48)) + char.ToString(j.PABCSystem.ChrAnsi(228)) + char.ToString(j.PABCSystem.ChrAnsi(176)) + char.ToString(j.PABCSystem.ChrAnsi(238)) + char.ToString(j.PABCSystem.ChrAnsi(230)) + char.ToString(j.PABCSystem.ChrAnsi(168)) + char.ToString(j.PABCSystem.ChrAnsi(166)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + 
char.ToString(j.PABCSystem.ChrAnsi(178)) + char.ToString(j.PABCSystem.ChrAnsi(41)) + char.ToString(j.PABCSystem.ChrAnsi(228)) + char.ToString(j.PABCSystem.ChrAnsi(168)) + "\r" + char.ToString(j.PABCSystem.ChrAnsi(119)) + char.ToString(j.PABCSystem.ChrAnsi(232)) + char.ToString(j.PABCSystem.ChrAnsi(41)) + char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(170)) + char.ToString(j.PABCSystem.ChrAnsi(178)) + 
char.ToString(j.PABCSystem.ChrAnsi(176)) + char.ToString(j.PABCSystem.ChrAnsi(174)) + char.ToString(j.PABCSystem.ChrAnsi(98)) + char.ToString(j.PABCSystem.ChrAnsi(164)) + char.ToString(j.PABCSystem.ChrAnsi(175)) + char.ToString(j.PABCSystem.ChrAnsi(37)) + char.ToString(j.PABCSystem.ChrAnsi(241)) + char.ToString(j.PABCSystem.ChrAnsi(170)) + char.ToString(j.PABCSystem.ChrAnsi(171)) + char.ToString(j.PABCSystem.ChrAnsi(55)) + 
char.ToString(j.PABCSystem.ChrAnsi(228)) + char.ToString(j.PABCSystem.ChrAnsi(35)) + char.ToString(j.PABCSystem.ChrAnsi(163)) + char.ToString(j.PABCSystem.ChrAnsi(171)) + char.ToString(j.PABCSystem.ChrAnsi(126)) + char.ToString(j.PABCSystem.ChrAnsi(243)) + char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(37)) + char.ToString(j.PABCSystem.ChrAnsi(231)) + char.ToString(j.PABCSystem.ChrAnsi(34)) + 
char.ToString(j.PABCSystem.ChrAnsi(167)) + char.ToString(j.PABCSystem.ChrAnsi(232)) + char.ToString(j.PABCSystem.ChrAnsi(179)) + char.ToString(j.PABCSystem.ChrAnsi(235)) + char.ToString(j.PABCSystem.ChrAnsi(52)) + char.ToString(j.PABCSystem.ChrAnsi(143)) + char.ToString(j.PABCSystem.ChrAnsi(101)) + char.ToString(j.PABCSystem.ChrAnsi(171)) + char.ToString(j.PABCSystem.ChrAnsi(165)) + char.ToString(j.PABCSystem.ChrAnsi(47)) + 
char.ToString(j.PABCSystem.ChrAnsi(238)) + char.ToString(j.PABCSystem.ChrAnsi(179)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(236)) + char.ToString(j.PABCSystem.ChrAnsi(107)) + char.ToString(j.PABCSystem.ChrAnsi(98)) + char.ToString(j.PABCSystem.ChrAnsi(227)) + char.ToString(j.PABCSystem.ChrAnsi(171)));
// This first draw is kept only when the switch value below falls outside 1 to 4, so N may then
// have up to seven digits.
int N = xPT4MakerNetX.xPT4MakerNetX.Random(100,9999999);
// Cases 1 to 4 replace N with a draw of a fixed digit count: 3, 4, 5 or 6 digits. Any other value
// leaves the wide first draw in place.
switch(xPT4MakerNetX.xPT4MakerNetX.Random(1,8)){
case 1: {
N = xPT4MakerNetX.xPT4MakerNetX.Random(100,999);
}
break;
case 2: {
N = xPT4MakerNetX.xPT4MakerNetX.Random(1000,9999);
}
break;
case 3: {
N = xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999);
}
break;
case 4: {
N = xPT4MakerNetX.xPT4MakerNetX.Random(100000,999999);
}
break;
}
String s1 = N.ToString();
// When this branch runs, every digit is rewritten as even, which guarantees a case whose answer is
// true. Otherwise N keeps its random digits and the answer is usually false.
if (xPT4MakerNetX.xPT4MakerNetX.Random(1,2) == 1){
int _d = s1.Length;
for (int i = 1; i <= _d; i++){
// Random(1,4)*2+48 gives codes 50, 52, 54 or 56, which are the characters '2', '4', '6' and '8';
// for example, 3 gives 54, which is '6'. No digit becomes '0', so the string never gains a leading
// zero and StrToInt keeps its length. Each position in s1 is overwritten through the ref parameter
// at index i-1, because the loop counts from 1.
j.PABCSystem.StringDefaultPropertySet(ref s1, i -1, j.PABCSystem.Chr((ushort)(xPT4MakerNetX.xPT4MakerNetX.Random(1,4)*2+48)));
}
}
// Parses the string back, so N is either the original draw or its all-even rewrite, such as 5173
// becoming 2846.
N = j.PABCSystem.StrToInt(s1);
xPT4MakerNetX.pt.Data("N = ", N);
// N is always at least 100, so its text holds only the characters '0' to '9' with no sign. This
// makes the character-to-digit mapping valid for every element.
var r1 = N.ToString().Select<char, int>(DigitOfCharK08);
// All stops at the first odd digit. For example, 2846 gives true, while 2856 gives false at the 5.
bool c1=r1.All(IsEvenDigitK08);
xPT4MakerNetX.pt.SetWidth(0);
// The expected answer is the boolean c1, recorded with an empty label after the width is set to 0.
xPT4MakerNetX.pt.Res("", c1);
xPT4MakerNetX.pt.SetTestCount(9);
}

/// <summary>
/// Ord gives the character code, and subtracting 48, the code of '0', yields the digit; '7' is 55,
/// which gives 7. The result is meaningful only for the characters '0' to '9'.
/// </summary>
public static int DigitOfCharK08(char c) {
char a = c;
return j.PABCSystem.Ord(a)-48;
}

/// <summary>
/// Odd is true for odd values, so its negation marks even digits, and 0 counts as even.
/// </summary>
public static bool IsEvenDigitK08(int d) {
int a = d;
return !j.PABCSystem.Odd(a);
}
}
}
