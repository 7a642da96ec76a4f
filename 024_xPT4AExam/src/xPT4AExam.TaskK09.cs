/*
 * Generates one test case for a digit-range task: it draws a positive integer N of three to seven
 * digits and, in about half the runs, replaces each digit outside 2..7 with one inside it. N is
 * shown as the input data. The expected result is true exactly when every decimal digit of N lies
 * between 2 and 7 inclusive. DigitOfCharK09 converts characters to digits, and IsDigitFrom2To7K09
 * checks each digit against a set built from the range 2..7.
 */
using System;
using System.Linq;
using Object = System.Object;

namespace xPT4AExam {
    using j = global::PABCSystem;
public partial class xPT4AExam {
public static void TaskK09() {
// Registers the task under group 28. Its text is assembled from ChrAnsi conversions of fixed
// codes, with "\r" line breaks, and passed unchanged.
xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 3",
"" + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(180) + char.ToString(j.PABCSystem.ChrAnsi(154)) + char.ToString(j.PABCSystem.ChrAnsi(173)) + char.ToString(j.PABCSystem.ChrAnsi(35)) + char.ToString(j.PABCSystem.ChrAnsi(133)) + char.ToString(j.PABCSystem.ChrAnsi(181)) + char.ToString(j.PABCSystem.ChrAnsi(241)) + char.ToString(j.PABCSystem.ChrAnsi(175)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(132)) + char.ToString(j.PABCSystem.ChrAnsi(178)) + 
char.ToString(j.PABCSystem.ChrAnsi(241)) + char.ToString(j.PABCSystem.ChrAnsi(182)) + char.ToString(j.PABCSystem.ChrAnsi(174)) + char.ToString(j.PABCSystem.ChrAnsi(174)) + char.ToString(j.PABCSystem.ChrAnsi(166)) + char.ToString(j.PABCSystem.ChrAnsi(37)) + char.ToString(j.PABCSystem.ChrAnsi(175)) + char.ToString(j.PABCSystem.ChrAnsi(229)) + char.ToString(j.PABCSystem.ChrAnsi(182)) + char.ToString(j.PABCSystem.ChrAnsi(167)) + 
char.ToString(j.PABCSystem.ChrAnsi(48)) + char.ToString(j.PABCSystem.ChrAnsi(238)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(174)) + char.ToString(j.PABCSystem.ChrAnsi(38)) + char.ToString(j.PABCSystem.ChrAnsi(180)) + char.ToString(j.PABCSystem.ChrAnsi(142)) + char.ToString(j.PABCSystem.ChrAnsi(228)) + char.ToString(j.PABCSystem.ChrAnsi(183)) + char.ToString(j.PABCSystem.ChrAnsi(168)) + 
char.ToString(j.PABCSystem.ChrAnsi(34)) + char.ToString(j.PABCSystem.ChrAnsi(183)) + char.ToString(j.PABCSystem.ChrAnsi(81)) + char.ToString(j.PABCSystem.ChrAnsi(202)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + "\r" + char.ToString(j.PABCSystem.ChrAnsi(40)) + char.ToString(j.PABCSystem.ChrAnsi(166)) + char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(37)) + char.ToString(j.PABCSystem.ChrAnsi(34)) + 
char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(174)) + char.ToString(j.PABCSystem.ChrAnsi(238)) + char.ToString(j.PABCSystem.ChrAnsi(170)) + char.ToString(j.PABCSystem.ChrAnsi(180)) + char.ToString(j.PABCSystem.ChrAnsi(73)) + char.ToString(j.PABCSystem.ChrAnsi(166)) + char.ToString(j.PABCSystem.ChrAnsi(233)) + char.ToString(j.PABCSystem.ChrAnsi(171)) + char.ToString(j.PABCSystem.ChrAnsi(176)) + 
char.ToString(j.PABCSystem.ChrAnsi(173)) + char.ToString(j.PABCSystem.ChrAnsi(172)) + char.ToString(j.PABCSystem.ChrAnsi(173)) + char.ToString(j.PABCSystem.ChrAnsi(175)) + char.ToString(j.PABCSystem.ChrAnsi(185)) + char.ToString(j.PABCSystem.ChrAnsi(165)) + char.ToString(j.PABCSystem.ChrAnsi(140)) + char.ToString(j.PABCSystem.ChrAnsi(167)) + char.ToString(j.PABCSystem.ChrAnsi(169)) + char.ToString(j.PABCSystem.ChrAnsi(180)) + 
char.ToString(j.PABCSystem.ChrAnsi(56)) + char.ToString(j.PABCSystem.ChrAnsi(234)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(41)) + char.ToString(j.PABCSystem.ChrAnsi(230)) + char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(169)) + char.ToString(j.PABCSystem.ChrAnsi(57)) + char.ToString(j.PABCSystem.ChrAnsi(178)) + char.ToString(j.PABCSystem.ChrAnsi(171)) + 
char.ToString(j.PABCSystem.ChrAnsi(126)) + char.ToString(j.PABCSystem.ChrAnsi(34)) + char.ToString(j.PABCSystem.ChrAnsi(165)) + char.ToString(j.PABCSystem.ChrAnsi(38)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(182)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(41)) + char.ToString(j.PABCSystem.ChrAnsi(231)) + char.ToString(j.PABCSystem.ChrAnsi(194)) + 
char.ToString(j.PABCSystem.ChrAnsi(169)) + char.ToString(j.PABCSystem.ChrAnsi(229)) + char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(241)) + char.ToString(j.PABCSystem.ChrAnsi(169)) + char.ToString(j.PABCSystem.ChrAnsi(170)) + char.ToString(j.PABCSystem.ChrAnsi(240)) + char.ToString(j.PABCSystem.ChrAnsi(181)) + char.ToString(j.PABCSystem.ChrAnsi(170)) + char.ToString(j.PABCSystem.ChrAnsi(40)) + 
char.ToString(j.PABCSystem.ChrAnsi(167)) + char.ToString(j.PABCSystem.ChrAnsi(184)) + char.ToString(j.PABCSystem.ChrAnsi(240)) + "\r" + char.ToString(j.PABCSystem.ChrAnsi(119)) + char.ToString(j.PABCSystem.ChrAnsi(232)) + char.ToString(j.PABCSystem.ChrAnsi(41)) + char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(170)) + char.ToString(j.PABCSystem.ChrAnsi(178)) + char.ToString(j.PABCSystem.ChrAnsi(176)) + 
char.ToString(j.PABCSystem.ChrAnsi(174)) + char.ToString(j.PABCSystem.ChrAnsi(98)) + char.ToString(j.PABCSystem.ChrAnsi(164)) + char.ToString(j.PABCSystem.ChrAnsi(175)) + char.ToString(j.PABCSystem.ChrAnsi(37)) + char.ToString(j.PABCSystem.ChrAnsi(241)) + char.ToString(j.PABCSystem.ChrAnsi(170)) + char.ToString(j.PABCSystem.ChrAnsi(171)) + char.ToString(j.PABCSystem.ChrAnsi(55)) + 
char.ToString(j.PABCSystem.ChrAnsi(228)) + char.ToString(j.PABCSystem.ChrAnsi(35)) + char.ToString(j.PABCSystem.ChrAnsi(163)) + char.ToString(j.PABCSystem.ChrAnsi(171)) + char.ToString(j.PABCSystem.ChrAnsi(126)) + char.ToString(j.PABCSystem.ChrAnsi(243)) + char.ToString(j.PABCSystem.ChrAnsi(42)) + char.ToString(j.PABCSystem.ChrAnsi(37)) + char.ToString(j.PABCSystem.ChrAnsi(231)) + char.ToString(j.PABCSystem.ChrAnsi(34)) + 
char.ToString(j.PABCSystem.ChrAnsi(167)) + char.ToString(j.PABCSystem.ChrAnsi(232)) + char.ToString(j.PABCSystem.ChrAnsi(179)) + char.ToString(j.PABCSystem.ChrAnsi(235)) + char.ToString(j.PABCSystem.ChrAnsi(52)) + char.ToString(j.PABCSystem.ChrAnsi(143)) + char.ToString(j.PABCSystem.ChrAnsi(101)) + char.ToString(j.PABCSystem.ChrAnsi(171)) + char.ToString(j.PABCSystem.ChrAnsi(165)) + char.ToString(j.PABCSystem.ChrAnsi(47)) + 
char.ToString(j.PABCSystem.ChrAnsi(238)) + char.ToString(j.PABCSystem.ChrAnsi(179)) + char.ToString(j.PABCSystem.ChrAnsi(177)) + char.ToString(j.PABCSystem.ChrAnsi(236)) + char.ToString(j.PABCSystem.ChrAnsi(107)) + char.ToString(j.PABCSystem.ChrAnsi(98)) + char.ToString(j.PABCSystem.ChrAnsi(227)) + char.ToString(j.PABCSystem.ChrAnsi(171)));
// The wide first draw survives only if the switch value is not 1 to 4, which lets N reach seven
// digits.
int N = xPT4MakerNetX.xPT4MakerNetX.Random(100,9999999);
// Values 1 to 4 force 3, 4, 5 or 6 digits respectively. Other values keep the first draw.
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
// This branch turns N into a number whose answer is true by remapping only the four digits that
// fall outside the range. Without it, most draws contain a 0, 1, 8 or 9 and give false.
if (xPT4MakerNetX.xPT4MakerNetX.Random(1,2) == 1){
int _d = s1.Length;
for (int i = 1; i <= _d; i++){
// The character code is compared with 48, 49, 56 and 57, the codes of '0', '1', '8' and '9'.
// Digits 2 to 7 match no branch and stay as they are.
int digitCode =(int)s1[i -1];
if (digitCode==48) 
{
// The replacements 7, 4, 3 and 6 all lie inside 2..7, so after the loop every digit is in range.
// For example, 1908 becomes 4673. A leading '1' becomes '4' and no '0' is introduced, so StrToInt
// keeps the same digit count.
j.PABCSystem.StringDefaultPropertySet(ref s1, i -1, '7');
}
else if (digitCode==49) 
{
j.PABCSystem.StringDefaultPropertySet(ref s1, i -1, '4');
}
else if (digitCode==56) 
{
j.PABCSystem.StringDefaultPropertySet(ref s1, i -1, '3');
}
else if (digitCode==57) 
{
j.PABCSystem.StringDefaultPropertySet(ref s1, i -1, '6');
}
}
}
// N now holds either the raw draw or its remapped form, which is what the task shows and checks.
N = j.PABCSystem.StrToInt(s1);
xPT4MakerNetX.pt.Data("N = ", N);
// N is at least 100, so its text contains only digits and no minus sign, which DigitOfCharK09
// needs.
var r1 = N.ToString().Select<char, int>(DigitOfCharK09);
// All stops at the first digit outside the range. For example, 4673 gives true, while 4683 fails
// at the 8.
bool c1=r1.All(IsDigitFrom2To7K09);
xPT4MakerNetX.pt.SetWidth(0);
// The recorded answer is c1, written with an empty label and zero width.
xPT4MakerNetX.pt.Res("", c1);
xPT4MakerNetX.pt.SetTestCount(9);
}

/// <summary>
/// Subtracts 48, the code of '0', from the character code; '4' is 52, which gives 4. This holds
/// only for '0' to '9'.
/// </summary>
public static int DigitOfCharK09(char c) {
char a = c;
return j.PABCSystem.Ord(a)-48;
}

/// <summary>
/// Builds a set whose single item is the range 2..7 and tests membership. Both ends are included,
/// so 2 and 7 pass while 1 and 8 fail. The digit is boxed into Object because InSet and CreateSet
/// work with Object values, and the set is rebuilt on every call.
/// </summary>
public static bool IsDigitFrom2To7K09(int d) {
int b = d;
Object e = b;
Object[] items = new Object[1];
items[0] = j.PABCSystem.CreateDiapason(2, 7);
return j.PABCSystem.InSet(e, j.PABCSystem.CreateSet(items));
}
}
}
