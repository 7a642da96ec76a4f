/*
 * Registers one exercise through the pt task maker as a fixed sequence of calls. It first calls
 * pt.NewTask with the number 28, a Russian title meaning "case statement, nested if statements"
 * and a long text assembled one character at a time. It then draws a random integer a, passes a to
 * pt.Res, and passes one of four Russian colour names, chosen by a, to pt.Data. It ends by passing
 * 9 to pt.SetTestCount. The only state involved is the local variable a, which links the recorded
 * result to the chosen data value.
 */
using System;
using System.Numerics;

using pt = xPT4MakerNetX.pt;

namespace xPT4AExam
{
    using j = global::PABCSystem;
public partial class xPT4AExam{
 /// <summary>
 /// Takes no arguments and returns nothing. Everything it produces goes out through static calls on
 /// pt, always in the order NewTask, Res, Data, SetTestCount, and the Data call runs only when a
 /// matches one of the four tested values.
 /// </summary>
 public static void TaskC09(){
  // The third argument is built by converting each numeric code to a char with ChrAnsi, turning
  // that char into a one-character string, and joining the pieces with +. The three "\r" literals
  // split the text into four segments. Changing one code changes exactly one character of the
  // text, and removing a "\r" merges two segments. ChrAnsi is reached through the alias j, so
  // j.PABCSystem.ChrAnsi resolves to PABCSystem.PABCSystem.ChrAnsi.
  pt.NewTask(
  28,
  "Оператор case, вложенные операторы if",
  
  char.ToString(j.PABCSystem.ChrAnsi(178))+
  char.ToString(j.PABCSystem.ChrAnsi(181))+
  char.ToString(j.PABCSystem.ChrAnsi(186))+
  char.ToString(j.PABCSystem.ChrAnsi(179))+
  char.ToString(j.PABCSystem.ChrAnsi(35))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(101))+
  char.ToString(j.PABCSystem.ChrAnsi(167))+
  char.ToString(j.PABCSystem.ChrAnsi(172))+
  char.ToString(j.PABCSystem.ChrAnsi(49))+
  char.ToString(j.PABCSystem.ChrAnsi(68))+
  char.ToString(j.PABCSystem.ChrAnsi(230))+
  char.ToString(j.PABCSystem.ChrAnsi(98))+
  char.ToString(j.PABCSystem.ChrAnsi(35))+
  char.ToString(j.PABCSystem.ChrAnsi(180))+
  char.ToString(j.PABCSystem.ChrAnsi(235))+
  char.ToString(j.PABCSystem.ChrAnsi(178))+
  char.ToString(j.PABCSystem.ChrAnsi(34))+
  char.ToString(j.PABCSystem.ChrAnsi(171))+
  char.ToString(j.PABCSystem.ChrAnsi(65))+
  char.ToString(j.PABCSystem.ChrAnsi(181))+
  char.ToString(j.PABCSystem.ChrAnsi(98))+
  char.ToString(j.PABCSystem.ChrAnsi(56))+
  char.ToString(j.PABCSystem.ChrAnsi(179))+
  char.ToString(j.PABCSystem.ChrAnsi(171))+
  char.ToString(j.PABCSystem.ChrAnsi(98))+
  char.ToString(j.PABCSystem.ChrAnsi(177))+
  char.ToString(j.PABCSystem.ChrAnsi(70))+
  char.ToString(j.PABCSystem.ChrAnsi(240))+
  char.ToString(j.PABCSystem.ChrAnsi(163))+
  char.ToString(j.PABCSystem.ChrAnsi(62))+
  char.ToString(j.PABCSystem.ChrAnsi(53))+
  char.ToString(j.PABCSystem.ChrAnsi(179))+
  char.ToString(j.PABCSystem.ChrAnsi(175))+
  char.ToString(j.PABCSystem.ChrAnsi(95))+
  char.ToString(j.PABCSystem.ChrAnsi(68))+
  char.ToString(j.PABCSystem.ChrAnsi(241))+
  char.ToString(j.PABCSystem.ChrAnsi(169))+
  char.ToString(j.PABCSystem.ChrAnsi(37))+
  char.ToString(j.PABCSystem.ChrAnsi(229))+
  char.ToString(j.PABCSystem.ChrAnsi(164))+
  char.ToString(j.PABCSystem.ChrAnsi(174))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(177))+
  char.ToString(j.PABCSystem.ChrAnsi(35))+
  char.ToString(j.PABCSystem.ChrAnsi(166))+
  char.ToString(j.PABCSystem.ChrAnsi(142))+
  char.ToString(j.PABCSystem.ChrAnsi(183))+
  char.ToString(j.PABCSystem.ChrAnsi(162))+
  char.ToString(j.PABCSystem.ChrAnsi(165))+
  char.ToString(j.PABCSystem.ChrAnsi(173))+
  char.ToString(j.PABCSystem.ChrAnsi(238))+
  char.ToString(j.PABCSystem.ChrAnsi(171))+
  char.ToString(j.PABCSystem.ChrAnsi(64))+
  char.ToString(j.PABCSystem.ChrAnsi(63))+
  char.ToString(j.PABCSystem.ChrAnsi(181))+
  char.ToString(j.PABCSystem.ChrAnsi(102))+
  char.ToString(j.PABCSystem.ChrAnsi(41))+
  char.ToString(j.PABCSystem.ChrAnsi(227))+
  char.ToString(j.PABCSystem.ChrAnsi(238))+
  char.ToString(j.PABCSystem.ChrAnsi(67))+
  char.ToString(j.PABCSystem.ChrAnsi(100))+
  char.ToString(j.PABCSystem.ChrAnsi(230))+
  char.ToString(j.PABCSystem.ChrAnsi(179))+
  char.ToString(j.PABCSystem.ChrAnsi(95))+
  char.ToString(j.PABCSystem.ChrAnsi(178))+
  char.ToString(j.PABCSystem.ChrAnsi(42))+
  char.ToString(j.PABCSystem.ChrAnsi(234))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(65))+
  "\r"+
  char.ToString(j.PABCSystem.ChrAnsi(50))+
  char.ToString(j.PABCSystem.ChrAnsi(37))+
  char.ToString(j.PABCSystem.ChrAnsi(229))+
  char.ToString(j.PABCSystem.ChrAnsi(68))+
  char.ToString(j.PABCSystem.ChrAnsi(167))+
  char.ToString(j.PABCSystem.ChrAnsi(53))+
  char.ToString(j.PABCSystem.ChrAnsi(100))+
  char.ToString(j.PABCSystem.ChrAnsi(164))+
  char.ToString(j.PABCSystem.ChrAnsi(230))+
  char.ToString(j.PABCSystem.ChrAnsi(234))+
  char.ToString(j.PABCSystem.ChrAnsi(64))+
  char.ToString(j.PABCSystem.ChrAnsi(98))+
  char.ToString(j.PABCSystem.ChrAnsi(233))+
  char.ToString(j.PABCSystem.ChrAnsi(98))+
  char.ToString(j.PABCSystem.ChrAnsi(182))+
  char.ToString(j.PABCSystem.ChrAnsi(244))+
  char.ToString(j.PABCSystem.ChrAnsi(171))+
  char.ToString(j.PABCSystem.ChrAnsi(184))+
  char.ToString(j.PABCSystem.ChrAnsi(53))+
  char.ToString(j.PABCSystem.ChrAnsi(178))+
  char.ToString(j.PABCSystem.ChrAnsi(171))+
  char.ToString(j.PABCSystem.ChrAnsi(172))+
  char.ToString(j.PABCSystem.ChrAnsi(42))+
  char.ToString(j.PABCSystem.ChrAnsi(179))+
  char.ToString(j.PABCSystem.ChrAnsi(35))+
  char.ToString(j.PABCSystem.ChrAnsi(42))+
  char.ToString(j.PABCSystem.ChrAnsi(54))+
  char.ToString(j.PABCSystem.ChrAnsi(228))+
  char.ToString(j.PABCSystem.ChrAnsi(175))+
  char.ToString(j.PABCSystem.ChrAnsi(82))+
  char.ToString(j.PABCSystem.ChrAnsi(35))+
  char.ToString(j.PABCSystem.ChrAnsi(42))+
  char.ToString(j.PABCSystem.ChrAnsi(241))+
  char.ToString(j.PABCSystem.ChrAnsi(95))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(64))+
  char.ToString(j.PABCSystem.ChrAnsi(41))+
  char.ToString(j.PABCSystem.ChrAnsi(140))+
  char.ToString(j.PABCSystem.ChrAnsi(98))+
  char.ToString(j.PABCSystem.ChrAnsi(58))+
  char.ToString(j.PABCSystem.ChrAnsi(171))+
  char.ToString(j.PABCSystem.ChrAnsi(227))+
  char.ToString(j.PABCSystem.ChrAnsi(174))+
  char.ToString(j.PABCSystem.ChrAnsi(38))+
  char.ToString(j.PABCSystem.ChrAnsi(47))+
  char.ToString(j.PABCSystem.ChrAnsi(238))+
  char.ToString(j.PABCSystem.ChrAnsi(238))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(100))+
  char.ToString(j.PABCSystem.ChrAnsi(63))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(67))+
  char.ToString(j.PABCSystem.ChrAnsi(176))+
  char.ToString(j.PABCSystem.ChrAnsi(176))+
  "\r"+
  char.ToString(j.PABCSystem.ChrAnsi(50))+
  char.ToString(j.PABCSystem.ChrAnsi(47))+
  char.ToString(j.PABCSystem.ChrAnsi(35))+
  char.ToString(j.PABCSystem.ChrAnsi(61))+
  char.ToString(j.PABCSystem.ChrAnsi(74))+
  char.ToString(j.PABCSystem.ChrAnsi(66))+
  char.ToString(j.PABCSystem.ChrAnsi(62))+
  char.ToString(j.PABCSystem.ChrAnsi(38))+
  char.ToString(j.PABCSystem.ChrAnsi(64))+
  char.ToString(j.PABCSystem.ChrAnsi(44))+
  char.ToString(j.PABCSystem.ChrAnsi(38))+
  char.ToString(j.PABCSystem.ChrAnsi(97))+
  char.ToString(j.PABCSystem.ChrAnsi(100))+
  char.ToString(j.PABCSystem.ChrAnsi(49))+
  char.ToString(j.PABCSystem.ChrAnsi(97))+
  char.ToString(j.PABCSystem.ChrAnsi(54))+
  char.ToString(j.PABCSystem.ChrAnsi(172))+
  char.ToString(j.PABCSystem.ChrAnsi(71))+
  char.ToString(j.PABCSystem.ChrAnsi(54))+
  char.ToString(j.PABCSystem.ChrAnsi(35))+
  char.ToString(j.PABCSystem.ChrAnsi(244))+
  char.ToString(j.PABCSystem.ChrAnsi(97))+
  char.ToString(j.PABCSystem.ChrAnsi(35))+
  char.ToString(j.PABCSystem.ChrAnsi(100))+
  char.ToString(j.PABCSystem.ChrAnsi(178))+
  char.ToString(j.PABCSystem.ChrAnsi(175))+
  char.ToString(j.PABCSystem.ChrAnsi(100))+
  char.ToString(j.PABCSystem.ChrAnsi(62))+
  char.ToString(j.PABCSystem.ChrAnsi(231))+
  char.ToString(j.PABCSystem.ChrAnsi(178))+
  char.ToString(j.PABCSystem.ChrAnsi(62))+
  char.ToString(j.PABCSystem.ChrAnsi(180))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(176))+
  char.ToString(j.PABCSystem.ChrAnsi(235))+
  char.ToString(j.PABCSystem.ChrAnsi(74))+
  char.ToString(j.PABCSystem.ChrAnsi(227))+
  char.ToString(j.PABCSystem.ChrAnsi(174))+
  "\r"+
  char.ToString(j.PABCSystem.ChrAnsi(231))+
  char.ToString(j.PABCSystem.ChrAnsi(111))+
  char.ToString(j.PABCSystem.ChrAnsi(42))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(163))+
  char.ToString(j.PABCSystem.ChrAnsi(180))+
  char.ToString(j.PABCSystem.ChrAnsi(48))+
  char.ToString(j.PABCSystem.ChrAnsi(185))+
  char.ToString(j.PABCSystem.ChrAnsi(214))+
  char.ToString(j.PABCSystem.ChrAnsi(174))+
  char.ToString(j.PABCSystem.ChrAnsi(234))+
  char.ToString(j.PABCSystem.ChrAnsi(84))+
  char.ToString(j.PABCSystem.ChrAnsi(42))+
  char.ToString(j.PABCSystem.ChrAnsi(102))+
  char.ToString(j.PABCSystem.ChrAnsi(229))+
  char.ToString(j.PABCSystem.ChrAnsi(103))+
  char.ToString(j.PABCSystem.ChrAnsi(238))+
  char.ToString(j.PABCSystem.ChrAnsi(202))+
  char.ToString(j.PABCSystem.ChrAnsi(183))+
  char.ToString(j.PABCSystem.ChrAnsi(174))+
  char.ToString(j.PABCSystem.ChrAnsi(111))+
  char.ToString(j.PABCSystem.ChrAnsi(227))+
  char.ToString(j.PABCSystem.ChrAnsi(177))+
  char.ToString(j.PABCSystem.ChrAnsi(249))+
  char.ToString(j.PABCSystem.ChrAnsi(230))+
  char.ToString(j.PABCSystem.ChrAnsi(40))+
  char.ToString(j.PABCSystem.ChrAnsi(162))+
  char.ToString(j.PABCSystem.ChrAnsi(86))+
  char.ToString(j.PABCSystem.ChrAnsi(234))+
  char.ToString(j.PABCSystem.ChrAnsi(103))+
  char.ToString(j.PABCSystem.ChrAnsi(234))+
  char.ToString(j.PABCSystem.ChrAnsi(34))+
  char.ToString(j.PABCSystem.ChrAnsi(174))+
  char.ToString(j.PABCSystem.ChrAnsi(246))+
  char.ToString(j.PABCSystem.ChrAnsi(113))+
  char.ToString(j.PABCSystem.ChrAnsi(176))+
  char.ToString(j.PABCSystem.ChrAnsi(162))+
  char.ToString(j.PABCSystem.ChrAnsi(38))+
  char.ToString(j.PABCSystem.ChrAnsi(183))+
  char.ToString(j.PABCSystem.ChrAnsi(241))+
  char.ToString(j.PABCSystem.ChrAnsi(172))+
  char.ToString(j.PABCSystem.ChrAnsi(97))+
  char.ToString(j.PABCSystem.ChrAnsi(180))+
  char.ToString(j.PABCSystem.ChrAnsi(93))+
  char.ToString(j.PABCSystem.ChrAnsi(163))+
  char.ToString(j.PABCSystem.ChrAnsi(66))+
  char.ToString(j.PABCSystem.ChrAnsi(170))+
  char.ToString(j.PABCSystem.ChrAnsi(173))+
  char.ToString(j.PABCSystem.ChrAnsi(114))+
  char.ToString(j.PABCSystem.ChrAnsi(35))+
  char.ToString(j.PABCSystem.ChrAnsi(178))+
  char.ToString(j.PABCSystem.ChrAnsi(167))+
  char.ToString(j.PABCSystem.ChrAnsi(176))+
  char.ToString(j.PABCSystem.ChrAnsi(177))+
  char.ToString(j.PABCSystem.ChrAnsi(177))+
  char.ToString(j.PABCSystem.ChrAnsi(92))+
  char.ToString(j.PABCSystem.ChrAnsi(175))+
  char.ToString(j.PABCSystem.ChrAnsi(122))+
  char.ToString(j.PABCSystem.ChrAnsi(171))+
  char.ToString(j.PABCSystem.ChrAnsi(118))+
  char.ToString(j.PABCSystem.ChrAnsi(101))+
  char.ToString(j.PABCSystem.ChrAnsi(179))+
  char.ToString(j.PABCSystem.ChrAnsi(119))+
  char.ToString(j.PABCSystem.ChrAnsi(177))+
  char.ToString(j.PABCSystem.ChrAnsi(150))+
  char.ToString(j.PABCSystem.ChrAnsi(171))+
  char.ToString(j.PABCSystem.ChrAnsi(235))
 );
 // a is used twice: it is recorded as the task's result, and it selects which colour name is
 // recorded as data. That keeps the expected result and the shown colour consistent with each
 // other.
 int a;
 
 // The random value is requested with bounds 1 and 4, and the four if blocks below test exactly 1,
 // 2, 3 and 4. If these bounds change, the checks must change with them, or some values of a would
 // get no matching colour.
 a=xPT4MakerNetX.xPT4MakerNetX.Random(1,4);
 
             // The result is recorded before any data call, so pt receives it ahead of the colour
             // string. The empty first argument is passed the same way in every Res and Data call
             // in this method.
             pt.Res("",a);
             // Each of the four if statements compares a with a different constant, so at most one
             // of them can be true and at most one Data call runs. Together they act as a
             // hand-written selection on a, one branch per value. For example, with a equal to 3
             // the first two tests fail, the third calls Data with "красный", and the fourth
             // fails. Res has already recorded 3 for that run.
             if(a==1) {
                 // Value 1 pairs with "белый", meaning white. This is the colour recorded as data
                 // when the random draw returns the lower bound.
                 pt.Data("","белый");
             };
             if(a==2) {
                 // Value 2 pairs with "серый", meaning grey. Like the other branches, it records
                 // nothing but this single string.
                 pt.Data("","серый");
             };
             if(a==3) {
                 // Value 3 pairs with "красный", meaning red.
                 pt.Data("","красный");
             };
             if(a==4) {
                 // Value 4 pairs with "синий", meaning blue. This is the colour recorded when the
                 // draw returns the upper bound passed to Random.
                 pt.Data("","синий");
             };
 
             // Passes 9 as the last call of the method, after the result and the data have both
             // been recorded. Nothing in this method depends on its return, and no further pt
             // calls follow it.
             pt.SetTestCount(9);
 
 }
}

}
