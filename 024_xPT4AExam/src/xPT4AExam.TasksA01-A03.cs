/*
 * Builds the first three exam tasks of a task group through the shared xPT4MakerNetX.pt object.
 * inittaskgroup registers the group, and activate passes a string to ActivateNET. Each TaskA0x
 * method calls NewTask with a task statement, draws one integer X, hands it over with Data, and
 * registers the expected Boolean answer with Res. X comes from a default range unless a second
 * random selector picks a different draw, which yields values that give other answers. Random2x
 * draws a pair of doubles with two decimal places.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks; using System.Diagnostics; using System.IO;
using static PABCSystem.PABCSystem;
namespace xPT4AExam {
    using k = global::PABCSystem_implementation______;
public partial class xPT4AExam {
public static void fn() {}

public static void inittaskgroup() { 
// The group title wraps the course name in double-quote characters added as separate chars.
xPT4MakerNetX.pt.NewGroup("Экзаменационные задания для курса " +'"' + "Основы алгоритмизации" +'"', "Exam tasks", " Учебный центр «Пример», 2020", 0);

}



public static void activate(string S) {
  xPT4MakerNetX.pt.ActivateNET(S);
}






/// <summary>
/// Scales both bounds by 100 and rounds them to integer limits, then divides the draw by 100 to get
/// two decimals. For example, A = 1.5 and B = 2.5 give limits 150 and 250, and a draw of 173 gives
/// 1.73. Random() times 0.0000001 is then added, and each element uses its own independent draws.
/// </summary>
public static Tuple<double, double> Random2x(double A, double B) {
 
 return Tuple.Create(xPT4MakerNetX.xPT4MakerNetX.Random(Round(A * 100), Round(B * 100)) / Convert.ToDouble(100) + Random() * 0.0000001,
             xPT4MakerNetX.xPT4MakerNetX.Random(Round(A * 100), Round(B * 100))/ Convert.ToDouble(100) + Random() * 0.0000001);

}


public static void TaskA01() {

bool f;

// f is set only here, so it never changes the answer in the Res call below.
f = true;
xPT4MakerNetX.pt.NewTask(0, "Логические выражения и условные операторы", "" +
ChrAnsi(176) + '.' + '\'' + ChrAnsi(239) + ChrAnsi(168) + "\x22" + '+' + '*' + ChrAnsi(185) + '%' + ChrAnsi(134) +
'\x28' + '\x36' + ChrAnsi(234) + ChrAnsi(173) + 'F' + '\x29' + ChrAnsi(134) + ChrAnsi(180) + '\x29' + 'C' + ',' +
ChrAnsi(178) + 'r' + ChrAnsi(231) + 'J' + '\x2F' + ChrAnsi(175) + ChrAnsi(141) + ChrAnsi(147) + 'G' + '\x28' + ChrAnsi(175) +
ChrAnsi(180) + 'b' + 'D' + '+' + ChrAnsi(168) + "\r" + ChrAnsi(178) + ChrAnsi(169) + ChrAnsi(129) + ChrAnsi(174) + ChrAnsi(235) +
'*' + ChrAnsi(245) + ChrAnsi(176) + ChrAnsi(232) + ChrAnsi(233) + ChrAnsi(169) + ChrAnsi(129) + ChrAnsi(174) + ChrAnsi(176) + ChrAnsi(238) +
'?' + ChrAnsi(245) + ChrAnsi(170) + ChrAnsi(247) + ChrAnsi(230) + ChrAnsi(180) + ChrAnsi(177) + '6' + ChrAnsi(177) + ChrAnsi(235) +
ChrAnsi(241) + ChrAnsi(228) + ChrAnsi(228) + '\x28' + ChrAnsi(153) + ChrAnsi(171) + 'f' + '+' + '\'' + ChrAnsi(163) + ChrAnsi(177) +
ChrAnsi(181) + ChrAnsi(236) + '%' + ChrAnsi(182) + ChrAnsi(176) + ChrAnsi(235) + ChrAnsi(129) + ChrAnsi(172) + ChrAnsi(174) + 'b' +
ChrAnsi(177) + ChrAnsi(181) + '^' + ChrAnsi(179) + ChrAnsi(165) + 'H' + ChrAnsi(175) + '#' + ChrAnsi(152) + ChrAnsi(233) + ChrAnsi(246) +
']' + ChrAnsi(171) + ChrAnsi(176) + ChrAnsi(173) + '`' + ChrAnsi(236) + ChrAnsi(168) + '*' + ChrAnsi(174) + ChrAnsi(182) + ChrAnsi(167) +
'G' + ChrAnsi(231) + ChrAnsi(179) + ChrAnsi(169) + ChrAnsi(171));
int a = xPT4MakerNetX.xPT4MakerNetX.Random(10, 99);
// Selector values 1 and 3 replace the default two-digit X with a one-digit or a longer number,
// which falls outside the 10..99 check. Any other selector value keeps the default.
switch (xPT4MakerNetX.xPT4MakerNetX.Random(1,6)) {
case 1:
a = xPT4MakerNetX.xPT4MakerNetX.Random(1,9);
break;
case 3:
a = xPT4MakerNetX.xPT4MakerNetX.Random(100,9999);
break;
}
xPT4MakerNetX.pt.Data("X = ", a);


// Non-short-circuit & evaluates every operand. For example, X = 37 is inside 10..99 and odd, so
// the answer is true. X = 42 fails Odd, and X = 5 fails the range.
xPT4MakerNetX.pt.Res("", (k.PABCSystem_implementation______.Between(a, 10, 99) & f & Odd(a)));
xPT4MakerNetX.pt.SetTestCount(9);

}


public static void TaskA02() {

xPT4MakerNetX.pt.NewTask(0, "Логические выражения и условные операторы", "" +
ChrAnsi(176) + '.' + '\'' + ChrAnsi(239) + ChrAnsi(168) + "\x22" + '+' + '*' + ChrAnsi(185) + '%' + ChrAnsi(134) +
'\x28' + '\x36' + ChrAnsi(234) + ChrAnsi(173) + 'F' + '\x29' + ChrAnsi(134) + ChrAnsi(180) + '\x29' + 'C' + ',' +
ChrAnsi(178) + 'r' + ChrAnsi(231) + 'J' + '\x2F' + ChrAnsi(175) + ChrAnsi(141) + ChrAnsi(147) + 'G' + '\x28' + ChrAnsi(175) +
ChrAnsi(180) + 'b' + 'D' + '+' + ChrAnsi(168) + "\r" + ChrAnsi(178) + ChrAnsi(169) + ChrAnsi(129) + ChrAnsi(180) + ChrAnsi(166) +
'^' + ChrAnsi(181) + ChrAnsi(177) + ChrAnsi(190) + ChrAnsi(174) + ChrAnsi(172) + ChrAnsi(129) + ChrAnsi(175) + ChrAnsi(236) + 'H' +
ChrAnsi(175) + 'S' + ChrAnsi(152) + ChrAnsi(233) + ChrAnsi(246) + ']' + ChrAnsi(238) + ChrAnsi(177) + '*' + ChrAnsi(245) +
ChrAnsi(176) + ChrAnsi(232) + ChrAnsi(233) + ChrAnsi(169) + ChrAnsi(129) + ChrAnsi(175) + ChrAnsi(177) + ChrAnsi(240) + '%' + ChrAnsi(236) +
ChrAnsi(181) + ChrAnsi(177) + ChrAnsi(163) + '\'' + ChrAnsi(235) + ChrAnsi(167) + ChrAnsi(173) + '`' + ChrAnsi(236) + ChrAnsi(168) + '*' +
ChrAnsi(174) + ChrAnsi(182) + ChrAnsi(228) + 'g' + ChrAnsi(233) + '?' + ChrAnsi(245) + ChrAnsi(170) + ChrAnsi(247) + ChrAnsi(230) +
ChrAnsi(180) + '#' + 'H' + ChrAnsi(179) + ChrAnsi(153) + '\x28' + ChrAnsi(228) + ChrAnsi(228) + ChrAnsi(241) + ChrAnsi(235) +
ChrAnsi(169) + '7' + ChrAnsi(179) + ChrAnsi(179) + ChrAnsi(169) + ChrAnsi(171));
int a = xPT4MakerNetX.xPT4MakerNetX.Random(100, 999);
// Value 1 gives X below 100 and value 3 gives X of at least 1000. Both lie outside the three-digit
// range the answer tests.
switch (xPT4MakerNetX.xPT4MakerNetX.Random(1, 6)) {
case 1:
a = xPT4MakerNetX.xPT4MakerNetX.Random(1, 99);
break;
case 3:
a = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9999);
break;
}
xPT4MakerNetX.pt.Data("X = ", a);


// True only for a value in the 100..999 range that is even. For example, 256 is true, 257 fails
// the parity test, and 64 fails the range.
xPT4MakerNetX.pt.Res("", (k.PABCSystem_implementation______.Between( a, 100, 999) & (!Odd(a))));
xPT4MakerNetX.pt.SetTestCount(9);

}




public static void TaskA03() {

xPT4MakerNetX.pt.NewTask(0, "Логические выражения и условные операторы", "" +
ChrAnsi(176) + '.' + '\'' + ChrAnsi(239) + ChrAnsi(168) + "\x22" + '+' + '*' + ChrAnsi(185) + '%' + ChrAnsi(134) +
'\x28' + '\x36' + ChrAnsi(234) + ChrAnsi(173) + 'F' + '\x29' + ChrAnsi(134) + ChrAnsi(180) + '\x29' + 'C' + ',' +
ChrAnsi(178) + 'r' + ChrAnsi(231) + 'J' + '\x2F' + ChrAnsi(175) + ChrAnsi(141) + ChrAnsi(147) + 'G' + '\x28' + ChrAnsi(175) +
ChrAnsi(180) + 'b' + 'D' + '+' + ChrAnsi(168) + "\r" + ChrAnsi(178) + ChrAnsi(169) + ChrAnsi(129) + ChrAnsi(171) + 'B' + ChrAnsi(183) +
ChrAnsi(129) + ChrAnsi(169) + ChrAnsi(233) + ChrAnsi(232) + ChrAnsi(176) + ChrAnsi(245) + '*' + ChrAnsi(172) + '\'' + '#' + ChrAnsi(180) +
ChrAnsi(230) + ChrAnsi(247) + ChrAnsi(170) + ChrAnsi(245) + '?' + ChrAnsi(233) + ChrAnsi(250) + '*' + ChrAnsi(179) + ChrAnsi(153) + '\x28' +
ChrAnsi(228) + ChrAnsi(228) + ChrAnsi(241) + ChrAnsi(235) + ChrAnsi(169) + ChrAnsi(168) + ChrAnsi(229) + ChrAnsi(240) + '%' + ChrAnsi(236) +
ChrAnsi(181) + ChrAnsi(177) + ChrAnsi(163) + '\'' + '+' + 'a' + ChrAnsi(171) + '^' + ChrAnsi(181) + ChrAnsi(177) + ChrAnsi(186) + ChrAnsi(174) +
ChrAnsi(172) + ChrAnsi(129) + '\x28' + '1' + ChrAnsi(174) + ']' + ChrAnsi(246) + ChrAnsi(233) + ChrAnsi(152) + 'k' + ChrAnsi(175) +
'H' + ChrAnsi(176) + '9' + ChrAnsi(170) + ChrAnsi(182) + ChrAnsi(174) + '*' + ChrAnsi(168) + ChrAnsi(236) + '`' + ChrAnsi(173) +
ChrAnsi(227) + ChrAnsi(182) + ChrAnsi(179) + ChrAnsi(179) + ChrAnsi(169) + ChrAnsi(171));
int a = xPT4MakerNetX.xPT4MakerNetX.Random(1, 600);
// Case 2 keeps the default 1..600 draw. Cases 1 and 3 give 3k+1 or 3k+2, which are never divisible
// by 3. Cases 4 and 5 give 6k, which is an even multiple of 3, so its answer is always false. With
// k = 10, these cases give 31, 32 and 60.
switch (xPT4MakerNetX.xPT4MakerNetX.Random(1,5)) {
case 1:
a = xPT4MakerNetX.xPT4MakerNetX.Random(1, 300) * 3 + 1;
break;
case 3:
a = xPT4MakerNetX.xPT4MakerNetX.Random(1, 300) * 3 + 2;
break;
case 4:
case 5:
a = xPT4MakerNetX.xPT4MakerNetX.Random(1, 300) * 6;
break;
}
xPT4MakerNetX.pt.Data("X = ", a);

// Even and not divisible by 3. For example, 32 gives true, 31 fails the parity test, and 60 fails
// the modulo test.
xPT4MakerNetX.pt.Res("", ((!Odd(a)) & (a % 3 != 0)));
xPT4MakerNetX.pt.SetTestCount(9);

}

}
}
