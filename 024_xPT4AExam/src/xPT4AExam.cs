#pragma warning disable 0219
#pragma warning disable 0162
using System;
using System.Numerics;
using j = PABCSystem;
using xPT4MakerNetX;namespace xPT4AExam{public partial class xPT4AExam
{
/// <summary>
/// Task under the topic "case statement, nested if statements": the input is a two-digit number and
/// the answer says which of its two digits is larger, or that they are equal.
/// </summary>
public static void TaskC13()
{
// The text argument is concatenated one ChrAnsi character at a time, with "\r" between segments.
// The leading "" matters: ChrAnsi returns char, and in C# char + char is integer addition. Without
// the empty string, the first two terms would add up to a number instead of joining into text.
// Every later term is wrapped in char.ToString, so the chain stays string concatenation
// throughout.
xPT4MakerNetX.pt.NewTask(28,"Оператор case, вложенные операторы if",""+j.PABCSystem.ChrAnsi(180)+j.PABCSystem.ChrAnsi(56)+char.ToString(j.PABCSystem.ChrAnsi(168))+char.ToString(j.PABCSystem.ChrAnsi(142))+char.ToString(j.PABCSystem.ChrAnsi(226))+char.ToString(j.PABCSystem.ChrAnsi(176))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(166))+char.ToString(j.PABCSystem.ChrAnsi(175))+char.ToString(j.PABCSystem.ChrAnsi(179))+char.ToString(j.PABCSystem.ChrAnsi(170))+char.ToString(j.PABCSystem.ChrAnsi(178))+char.ToString(j.PABCSystem.ChrAnsi(244))+char.ToString(j.PABCSystem.ChrAnsi(228))+char.ToString(j.PABCSystem.ChrAnsi(167))+char.ToString(j.PABCSystem.ChrAnsi(183))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(177))+char.ToString(j.PABCSystem.ChrAnsi(236))+char.ToString(j.PABCSystem.ChrAnsi(35))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(236))+char.ToString(j.PABCSystem.ChrAnsi(170))+char.ToString(j.PABCSystem.ChrAnsi(183))+char.ToString(j.PABCSystem.ChrAnsi(231))+char.ToString(j.PABCSystem.ChrAnsi(38))+char.ToString(j.PABCSystem.ChrAnsi(181))+char.ToString(j.PABCSystem.ChrAnsi(176))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(175))+char.ToString(j.PABCSystem.ChrAnsi(162))+char.ToString(j.PABCSystem.ChrAnsi(181))+char.ToString(j.PABCSystem.ChrAnsi(176))+char.ToString(j.PABCSystem.ChrAnsi(177))+char.ToString(j.PABCSystem.ChrAnsi(241))+char.ToString(j.PABCSystem.ChrAnsi(214))+char.ToString(j.PABCSystem.ChrAnsi(177))+char.ToString(j.PABCSystem.ChrAnsi(179))+"\r"+char.ToString(j.PABCSystem.ChrAnsi(155))+char.ToString(j.PABCSystem.ChrAnsi(230))+char.ToString(j.PABCSystem.ChrAnsi(165))+char.ToString(j.PABCSystem.ChrAnsi(171))+char.ToString(j.PABCSystem.ChrAnsi(176))+char.ToString(j.PABCSystem.ChrAnsi(176))+char.ToString(j.PABCSystem.ChrAnsi(164))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(94))+char.ToString(j.PABCSystem.ChrAnsi(168))+char.ToString(j.PABCSystem.ChrAnsi(173))+char.ToString(j.PABCSystem.ChrAnsi(180))+char.ToString(j.PABCSystem.ChrAnsi(37))+char.ToString(j.PABCSystem.ChrAnsi(239))+char.ToString(j.PABCSystem.ChrAnsi(171))+char.ToString(j.PABCSystem.ChrAnsi(236))+char.ToString(j.PABCSystem.ChrAnsi(226))+char.ToString(j.PABCSystem.ChrAnsi(210))+char.ToString(j.PABCSystem.ChrAnsi(241))+char.ToString(j.PABCSystem.ChrAnsi(47))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(168))+char.ToString(j.PABCSystem.ChrAnsi(240))+char.ToString(j.PABCSystem.ChrAnsi(171))+char.ToString(j.PABCSystem.ChrAnsi(168))+char.ToString(j.PABCSystem.ChrAnsi(233))+char.ToString(j.PABCSystem.ChrAnsi(228))+char.ToString(j.PABCSystem.ChrAnsi(178))+char.ToString(j.PABCSystem.ChrAnsi(38))+char.ToString(j.PABCSystem.ChrAnsi(177))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(179))+char.ToString(j.PABCSystem.ChrAnsi(232))+char.ToString(j.PABCSystem.ChrAnsi(41))+char.ToString(j.PABCSystem.ChrAnsi(171))+char.ToString(j.PABCSystem.ChrAnsi(175))+char.ToString(j.PABCSystem.ChrAnsi(34))+char.ToString(j.PABCSystem.ChrAnsi(235))+char.ToString(j.PABCSystem.ChrAnsi(232))+char.ToString(j.PABCSystem.ChrAnsi(227))+char.ToString(j.PABCSystem.ChrAnsi(184))+char.ToString(j.PABCSystem.ChrAnsi(176))+char.ToString(j.PABCSystem.ChrAnsi(63))+"\r"+char.ToString(j.PABCSystem.ChrAnsi(163))+char.ToString(j.PABCSystem.ChrAnsi(165))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(35))+char.ToString(j.PABCSystem.ChrAnsi(166))+char.ToString(j.PABCSystem.ChrAnsi(234))+char.ToString(j.PABCSystem.ChrAnsi(180))+char.ToString(j.PABCSystem.ChrAnsi(163))+char.ToString(j.PABCSystem.ChrAnsi(66))+char.ToString(j.PABCSystem.ChrAnsi(233))+char.ToString(j.PABCSystem.ChrAnsi(102))+char.ToString(j.PABCSystem.ChrAnsi(166))+char.ToString(j.PABCSystem.ChrAnsi(234))+char.ToString(j.PABCSystem.ChrAnsi(182))+char.ToString(j.PABCSystem.ChrAnsi(98))+char.ToString(j.PABCSystem.ChrAnsi(169))+char.ToString(j.PABCSystem.ChrAnsi(180))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(240))+char.ToString(j.PABCSystem.ChrAnsi(52))+char.ToString(j.PABCSystem.ChrAnsi(170))+char.ToString(j.PABCSystem.ChrAnsi(176))+char.ToString(j.PABCSystem.ChrAnsi(100))+char.ToString(j.PABCSystem.ChrAnsi(54))+char.ToString(j.PABCSystem.ChrAnsi(40))+char.ToString(j.PABCSystem.ChrAnsi(246))+char.ToString(j.PABCSystem.ChrAnsi(170))+char.ToString(j.PABCSystem.ChrAnsi(154))+char.ToString(j.PABCSystem.ChrAnsi(101))+char.ToString(j.PABCSystem.ChrAnsi(234))+char.ToString(j.PABCSystem.ChrAnsi(69))+char.ToString(j.PABCSystem.ChrAnsi(56))+char.ToString(j.PABCSystem.ChrAnsi(97))+char.ToString(j.PABCSystem.ChrAnsi(178))+char.ToString(j.PABCSystem.ChrAnsi(170))+char.ToString(j.PABCSystem.ChrAnsi(249))+char.ToString(j.PABCSystem.ChrAnsi(162))+char.ToString(j.PABCSystem.ChrAnsi(238))+char.ToString(j.PABCSystem.ChrAnsi(232))+char.ToString(j.PABCSystem.ChrAnsi(38))+char.ToString(j.PABCSystem.ChrAnsi(64))+char.ToString(j.PABCSystem.ChrAnsi(233))+char.ToString(j.PABCSystem.ChrAnsi(227))+char.ToString(j.PABCSystem.ChrAnsi(65))+char.ToString(j.PABCSystem.ChrAnsi(35))+char.ToString(j.PABCSystem.ChrAnsi(227))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(242))+char.ToString(j.PABCSystem.ChrAnsi(65))+char.ToString(j.PABCSystem.ChrAnsi(238))+char.ToString(j.PABCSystem.ChrAnsi(230))+char.ToString(j.PABCSystem.ChrAnsi(38))+char.ToString(j.PABCSystem.ChrAnsi(34))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(180))+char.ToString(j.PABCSystem.ChrAnsi(178))+char.ToString(j.PABCSystem.ChrAnsi(229))+char.ToString(j.PABCSystem.ChrAnsi(175))+char.ToString(j.PABCSystem.ChrAnsi(167))+char.ToString(j.PABCSystem.ChrAnsi(241))+char.ToString(j.PABCSystem.ChrAnsi(183))+char.ToString(j.PABCSystem.ChrAnsi(66))+char.ToString(j.PABCSystem.ChrAnsi(233))+char.ToString(j.PABCSystem.ChrAnsi(102))+char.ToString(j.PABCSystem.ChrAnsi(40))+char.ToString(j.PABCSystem.ChrAnsi(236))+char.ToString(j.PABCSystem.ChrAnsi(244))+char.ToString(j.PABCSystem.ChrAnsi(234)));
// PascalABC.NET's Random2 returns a tuple of two random integers, here each from 1 to 9. Because
// the tens digit a1 is at least 1, the number built below always has two digits.
var t0=j.PABCSystem.Random2(1,9);int a1=t0.Item1;int b1=t0.Item2;
// Independent digits are equal in only 9 of the 81 possible pairs. Copying b1 into a1 whenever
// this Random call returns 1 makes the "digits equal" branch appear more often in tests. It only
// ever changes a1, so b1 keeps its drawn value.
if(xPT4MakerNetX.xPT4MakerNetX.Random(1,4)==1)a1=b1;

// Joins the digits into one number, with a1 as tens and b1 as units. For example, a1 = 7 and b1 =
// 3 give 73, and a1 = b1 = 5 gives 55. Values range from 11 to 99.
xPT4MakerNetX.pt.Data("",a1*10+b1);
// Nested if/else instead of a switch. The first test sends 73 to "first digit is greater", the
// second sends 37 to "second digit is greater", and only a number like 55, which fails both,
// reaches "digits are equal". Exactly one Res call runs per task.
if(a1>b1)xPT4MakerNetX.pt.Res("","первая цифра больше");else
if(a1<b1)xPT4MakerNetX.pt.Res("","вторая цифра больше");else
xPT4MakerNetX.pt.Res("","цифры равны");

// Called after Data and Res, as in every method here, with the same count of 9.
xPT4MakerNetX.pt.SetTestCount(9);
}
/// <summary>
/// Task under the same topic as TaskC13. It passes empty strings as data and a freshly drawn
/// five-digit number as the result, so nothing connects input to answer.
/// </summary>
public static void TaskC14()
{
// The topic and the ChrAnsi text are character-for-character the same as in TaskC15. This text
// uses no "\r", so it forms a single segment, and it starts with "" for the same char-addition
// reason as in TaskC13.
xPT4MakerNetX.pt.NewTask(28,"Оператор case, вложенные операторы if",""+j.PABCSystem.ChrAnsi(42)+j.PABCSystem.ChrAnsi(46)+char.ToString(j.PABCSystem.ChrAnsi(72))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(67))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(72))+char.ToString(j.PABCSystem.ChrAnsi(138))+char.ToString(j.PABCSystem.ChrAnsi(67))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(72))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(40))+char.ToString(j.PABCSystem.ChrAnsi(70))+char.ToString(j.PABCSystem.ChrAnsi(45))+char.ToString(j.PABCSystem.ChrAnsi(45))+char.ToString(j.PABCSystem.ChrAnsi(67))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(70))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(69))+char.ToString(j.PABCSystem.ChrAnsi(47))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(69))+char.ToString(j.PABCSystem.ChrAnsi(47))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(69))+char.ToString(j.PABCSystem.ChrAnsi(136)));
// Both the label and the value are empty strings, so the call carries no number to work from.
xPT4MakerNetX.pt.Data("","");
// The expected result is drawn directly between 10000 and 99999 rather than computed from data.
// Each run therefore yields a different five-digit answer.
xPT4MakerNetX.pt.Res("",xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999));

// Same closing call and count as the other tasks.
xPT4MakerNetX.pt.SetTestCount(9);
}
/// <summary>
/// Body matches TaskC14 call for call: same NewTask arguments, empty Data, a random five-digit Res
/// and SetTestCount(9). A change to one has to be repeated in the other to keep them alike.
/// </summary>
public static void TaskC15()
{
// Same argument string as TaskC14, starting with "" so the char terms concatenate instead of
// adding.
xPT4MakerNetX.pt.NewTask(28,"Оператор case, вложенные операторы if",""+j.PABCSystem.ChrAnsi(42)+j.PABCSystem.ChrAnsi(46)+char.ToString(j.PABCSystem.ChrAnsi(72))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(67))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(72))+char.ToString(j.PABCSystem.ChrAnsi(138))+char.ToString(j.PABCSystem.ChrAnsi(67))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(72))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(40))+char.ToString(j.PABCSystem.ChrAnsi(70))+char.ToString(j.PABCSystem.ChrAnsi(45))+char.ToString(j.PABCSystem.ChrAnsi(45))+char.ToString(j.PABCSystem.ChrAnsi(67))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(70))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(69))+char.ToString(j.PABCSystem.ChrAnsi(47))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(69))+char.ToString(j.PABCSystem.ChrAnsi(47))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(69))+char.ToString(j.PABCSystem.ChrAnsi(136)));
// No input value, as in TaskC14.
xPT4MakerNetX.pt.Data("","");
// Random five-digit answer, independent of the empty data above.
xPT4MakerNetX.pt.Res("",xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999));

// Closes the task with the shared test count.
xPT4MakerNetX.pt.SetTestCount(9);
}
/// <summary>
/// Task under the topic "arithmetic progression": given N, the expected answer is the first N terms
/// of the progression that starts at 1 with step 2.
/// </summary>
public static void TaskD01()
{
// Text built the same way as in TaskC13: a leading "", ChrAnsi characters, and "\r" between three
// segments.
xPT4MakerNetX.pt.NewTask(28,"Арифметическая прогрессия",""+j.PABCSystem.ChrAnsi(181)+j.PABCSystem.ChrAnsi(180)+char.ToString(j.PABCSystem.ChrAnsi(154))+char.ToString(j.PABCSystem.ChrAnsi(173))+char.ToString(j.PABCSystem.ChrAnsi(35))+char.ToString(j.PABCSystem.ChrAnsi(133))+char.ToString(j.PABCSystem.ChrAnsi(181))+char.ToString(j.PABCSystem.ChrAnsi(241))+char.ToString(j.PABCSystem.ChrAnsi(175))+char.ToString(j.PABCSystem.ChrAnsi(177))+char.ToString(j.PABCSystem.ChrAnsi(132))+char.ToString(j.PABCSystem.ChrAnsi(178))+char.ToString(j.PABCSystem.ChrAnsi(241))+char.ToString(j.PABCSystem.ChrAnsi(182))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(166))+char.ToString(j.PABCSystem.ChrAnsi(37))+char.ToString(j.PABCSystem.ChrAnsi(175))+char.ToString(j.PABCSystem.ChrAnsi(229))+char.ToString(j.PABCSystem.ChrAnsi(182))+char.ToString(j.PABCSystem.ChrAnsi(167))+char.ToString(j.PABCSystem.ChrAnsi(48))+char.ToString(j.PABCSystem.ChrAnsi(238))+char.ToString(j.PABCSystem.ChrAnsi(177))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(38))+char.ToString(j.PABCSystem.ChrAnsi(180))+char.ToString(j.PABCSystem.ChrAnsi(142))+char.ToString(j.PABCSystem.ChrAnsi(228))+char.ToString(j.PABCSystem.ChrAnsi(183))+char.ToString(j.PABCSystem.ChrAnsi(168))+char.ToString(j.PABCSystem.ChrAnsi(34))+char.ToString(j.PABCSystem.ChrAnsi(183))+char.ToString(j.PABCSystem.ChrAnsi(81))+char.ToString(j.PABCSystem.ChrAnsi(202))+char.ToString(j.PABCSystem.ChrAnsi(177))+"\r"+char.ToString(j.PABCSystem.ChrAnsi(168))+char.ToString(j.PABCSystem.ChrAnsi(171))+char.ToString(j.PABCSystem.ChrAnsi(177))+char.ToString(j.PABCSystem.ChrAnsi(56))+char.ToString(j.PABCSystem.ChrAnsi(38))+char.ToString(j.PABCSystem.ChrAnsi(226))+char.ToString(j.PABCSystem.ChrAnsi(178))+char.ToString(j.PABCSystem.ChrAnsi(125))+char.ToString(j.PABCSystem.ChrAnsi(241))+char.ToString(j.PABCSystem.ChrAnsi(167))+char.ToString(j.PABCSystem.ChrAnsi(170))+char.ToString(j.PABCSystem.ChrAnsi(180))+char.ToString(j.PABCSystem.ChrAnsi(54))+char.ToString(j.PABCSystem.ChrAnsi(53))+char.ToString(j.PABCSystem.ChrAnsi(231))+char.ToString(j.PABCSystem.ChrAnsi(235))+char.ToString(j.PABCSystem.ChrAnsi(84))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(175))+char.ToString(j.PABCSystem.ChrAnsi(179))+char.ToString(j.PABCSystem.ChrAnsi(179))+char.ToString(j.PABCSystem.ChrAnsi(40))+char.ToString(j.PABCSystem.ChrAnsi(100))+char.ToString(j.PABCSystem.ChrAnsi(178))+char.ToString(j.PABCSystem.ChrAnsi(239))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(234))+char.ToString(j.PABCSystem.ChrAnsi(138))+char.ToString(j.PABCSystem.ChrAnsi(234))+char.ToString(j.PABCSystem.ChrAnsi(176))+char.ToString(j.PABCSystem.ChrAnsi(58))+char.ToString(j.PABCSystem.ChrAnsi(54))+char.ToString(j.PABCSystem.ChrAnsi(37))+char.ToString(j.PABCSystem.ChrAnsi(235))+char.ToString(j.PABCSystem.ChrAnsi(173))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(170))+char.ToString(j.PABCSystem.ChrAnsi(237))+char.ToString(j.PABCSystem.ChrAnsi(167))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(48))+char.ToString(j.PABCSystem.ChrAnsi(47))+char.ToString(j.PABCSystem.ChrAnsi(171))+char.ToString(j.PABCSystem.ChrAnsi(168))+char.ToString(j.PABCSystem.ChrAnsi(178))+char.ToString(j.PABCSystem.ChrAnsi(228))+char.ToString(j.PABCSystem.ChrAnsi(128))+char.ToString(j.PABCSystem.ChrAnsi(171))+char.ToString(j.PABCSystem.ChrAnsi(228))+char.ToString(j.PABCSystem.ChrAnsi(129))+char.ToString(j.PABCSystem.ChrAnsi(53))+char.ToString(j.PABCSystem.ChrAnsi(38))+char.ToString(j.PABCSystem.ChrAnsi(34))+char.ToString(j.PABCSystem.ChrAnsi(230))+char.ToString(j.PABCSystem.ChrAnsi(167))+char.ToString(j.PABCSystem.ChrAnsi(58))+char.ToString(j.PABCSystem.ChrAnsi(170))+char.ToString(j.PABCSystem.ChrAnsi(175))+char.ToString(j.PABCSystem.ChrAnsi(60))+char.ToString(j.PABCSystem.ChrAnsi(38))+char.ToString(j.PABCSystem.ChrAnsi(233))+char.ToString(j.PABCSystem.ChrAnsi(230))+char.ToString(j.PABCSystem.ChrAnsi(244))+char.ToString(j.PABCSystem.ChrAnsi(140))+char.ToString(j.PABCSystem.ChrAnsi(40))+char.ToString(j.PABCSystem.ChrAnsi(238))+char.ToString(j.PABCSystem.ChrAnsi(171))+char.ToString(j.PABCSystem.ChrAnsi(54))+"\r"+char.ToString(j.PABCSystem.ChrAnsi(47))+char.ToString(j.PABCSystem.ChrAnsi(173))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(44))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(72))+char.ToString(j.PABCSystem.ChrAnsi(237))+char.ToString(j.PABCSystem.ChrAnsi(41))+char.ToString(j.PABCSystem.ChrAnsi(122))+char.ToString(j.PABCSystem.ChrAnsi(242))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(180))+char.ToString(j.PABCSystem.ChrAnsi(47))+char.ToString(j.PABCSystem.ChrAnsi(40))+char.ToString(j.PABCSystem.ChrAnsi(174))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(231))+char.ToString(j.PABCSystem.ChrAnsi(69))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(114))+char.ToString(j.PABCSystem.ChrAnsi(73))+char.ToString(j.PABCSystem.ChrAnsi(169))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(244))+char.ToString(j.PABCSystem.ChrAnsi(40))+char.ToString(j.PABCSystem.ChrAnsi(117))+char.ToString(j.PABCSystem.ChrAnsi(236))+char.ToString(j.PABCSystem.ChrAnsi(42))+char.ToString(j.PABCSystem.ChrAnsi(178))+char.ToString(j.PABCSystem.ChrAnsi(67))+char.ToString(j.PABCSystem.ChrAnsi(179))+char.ToString(j.PABCSystem.ChrAnsi(110))+char.ToString(j.PABCSystem.ChrAnsi(66))+char.ToString(j.PABCSystem.ChrAnsi(183))+char.ToString(j.PABCSystem.ChrAnsi(39))+char.ToString(j.PABCSystem.ChrAnsi(46))+char.ToString(j.PABCSystem.ChrAnsi(52)));
// N is drawn with bounds 4 and 20, so the answer always has at least four elements. This value is
// used both as the shown input and as the length passed to ArrGen.
int n1=xPT4MakerNetX.xPT4MakerNetX.Random(4,20);
// Shows N under the label "N = " and passes the same value n1 that sizes the result below, so
// input and answer agree.
xPT4MakerNetX.pt.Data("N = ",n1);
// PascalABC.NET's ArrGen(count, first, next) starts the array at first and builds each following
// element by applying next to the previous one. With next = fo, which adds 2, N = 4 gives 1, 3, 5,
// 7. In general the last element is 2N − 1, so N = 20 gives 39. Res receives the whole array as
// the expected output.
xPT4MakerNetX.pt.Res(j.PABCSystem.ArrGen(n1,1,fo));

// Final call, same as in the other tasks.
xPT4MakerNetX.pt.SetTestCount(9);
}
/// <summary>
/// Step function for ArrGen in TaskD01, passed as a method group that maps each element to the
/// next. Changing the added constant changes the progression's difference; for example, adding 3
/// would produce 1, 4, 7, ... instead of odd numbers.
/// </summary>
public static int fo(int a)
{
// With elements at most 39 in TaskD01's range, adding 2 cannot overflow int.
return a+2;
}
}}
