/*
 * Defines four generated exercises, TaskI09 to TaskI12. Each one picks a random length N, fills an
 * array of N random integers, shows N and the array as input data, and registers as the expected
 * result how many elements satisfy a predicate. Each task is paired with a generator method (ic1
 * to ic4) passed to ArrGen and a predicate method (c1 to c4) passed to LINQ Count, so changing a
 * task means changing that pair. All four call NewTask first, then Data, Res and SetTestCount in
 * that order, and they share the group title and the value 28.
 */
using System;
using System.Numerics;
using System.Linq;
namespace xPT4AExam
{
    using j = PABCSystem;
    using xpt = xPT4MakerNetX.pt;
    using xpn = xPT4MakerNetX.xPT4MakerNetX;
    using k = PABCSystem_implementation______;
  public partial class xPT4AExam
  {
    /// <summary>
/// Последовательность 
/// </summary>
      public static void TaskI09()
      {
        // Registers the task. The third argument is assembled from ChrAnsi character codes and
        // literal characters, with a carriage return in the middle. Its part before the carriage
        // return is identical to the one in TaskI12, so edits must keep the whole concatenation
        // intact.
        xpt.NewTask(28, "Последовательности. Часть 1", "" + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(176) + 'b' + j.PABCSystem.ChrAnsi(238) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(179) + j.PABCSystem.ChrAnsi(135) + j.PABCSystem.ChrAnsi(240) + j.PABCSystem.ChrAnsi(246) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(241) + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(185) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(238) + 'P' + '0' + j.PABCSystem.ChrAnsi(131) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(171) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(237) + j.PABCSystem.ChrAnsi(142) + j.PABCSystem.ChrAnsi(232) + j.PABCSystem.ChrAnsi(183) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(167) + j.PABCSystem.ChrAnsi(183) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(126) + j.PABCSystem.ChrAnsi(179) + "\r" + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(230) + 'I' + j.PABCSystem.ChrAnsi(240) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(155) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(184) + '5' + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(122) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(229) + j.PABCSystem.ChrAnsi(40) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(235) + j.PABCSystem.ChrAnsi(179) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(163) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(171) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(167) + j.PABCSystem.ChrAnsi(241) + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(234) + '\"' + '%' + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(228) + '4' + j.PABCSystem.ChrAnsi(245) + j.PABCSystem.ChrAnsi(245) + j.PABCSystem.ChrAnsi(230) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(134) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(235) + j.PABCSystem.ChrAnsi(229) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(42));
        // N is both the length passed to ArrGen below and the value shown to the solver before the
        // elements, so the displayed count and the array length agree.
        int N = xpn.Random(8, 16);
        xpt.Data("N = ",N);
        // ArrGen calls ic1 once per element with the element index. ic1 ignores the index, so
        // every element is an independent random value.
        var x1 = j.PABCSystem.ArrGen(N, ic1);
        xpt.Data(x1);
        // Assigning the method group to a Func<int,bool> variable selects the predicate overload
        // of LINQ Count. For example, for elements 3, 7, 9, 150 the result is 3, because 7 is the
        // only one that is not a multiple of three.
        Func<int,bool> rp = c1;
        // The expected answer is computed from the same array object that was passed to Data, so
        // the shown sequence and the checked count match.
        xpt.Res("",x1.Count(rp));
        // Each task ends by setting the test count to the same value, after its data and result
        // are registered.
        xpt.SetTestCount(9);
      }
      public static int ic1(int i)
      {
        // The index parameter is unused. Values come from Random with bounds 1 and 150, so they
        // are positive and the % in c1 gets no negative operand.
        return xpn.Random(1, 150);
      }
      public static bool c1(int x)
      {
        // True only for multiples of three, for example 3, 9 and 150 but not 7.
        return x%3 == 0;
      }
    /// <summary>
/// Последовательности 
/// </summary>
      public static void TaskI10()
      {
        // The string before the carriage return matches the one in TaskI11; the two tasks differ
        // only in the part after it.
        xpt.NewTask(28, "Последовательности. Часть 1", "" + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(183) + j.PABCSystem.ChrAnsi(131) + j.PABCSystem.ChrAnsi(135) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(178) + 'J' + j.PABCSystem.ChrAnsi(177) + '&' + ')' + j.PABCSystem.ChrAnsi(182) + '?' + '1' + 'F' + '-' + '-' + 'C' + '*' + '.' + '/' + '\"' + j.PABCSystem.ChrAnsi(167) + '7' + j.PABCSystem.ChrAnsi(236) + '.' + '\"' + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(184) + 'J' + 'P' + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(142) + "\r" + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(178) + '*' + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(171) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(230) + j.PABCSystem.ChrAnsi(174) + '(' + '*' + j.PABCSystem.ChrAnsi(242) + j.PABCSystem.ChrAnsi(229) + j.PABCSystem.ChrAnsi(183) + 'G' + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(229) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(179) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(235) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(234) + 'j' + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(179) + j.PABCSystem.ChrAnsi(155));
        // Unlike TaskI09, the upper bound for N here is 20, as in TaskI11 and TaskI12.
        int N = xpn.Random(8, 20);
        xpt.Data("N = ",N);
        var x1 = j.PABCSystem.ArrGen(N, ic2);
        xpt.Data(x1);
        Func<int,bool> rp = c2;
        // For elements 2, 3, 5, 4, 3, c2 accepts 3, 5 and 3, so the expected result is 3.
        xpt.Res("",x1.Count(rp));
        xpt.SetTestCount(9);
      }
      public static int ic2(int i)
      {
        // Draws from the narrow range with bounds 2 and 5, the same generator body as ic3; the
        // index is ignored.
        return xpn.Random(2, 5);
      }
      public static bool c2(int x)
      {
        // Counts only the values 3 and 5, so 2 and 4 from the generator are rejected; an array of
        // only 2s and 4s gives 0.
        return x==3||x==5;
      }
    /// <summary>
/// Последовательности. Часть 1 
/// </summary>
      public static void TaskI11()
      {
        // Shares its text before the carriage return with TaskI10; only the text after it is
        // specific to this task.
        xpt.NewTask(28, "Последовательности. Часть 1", "" + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(183) + j.PABCSystem.ChrAnsi(131) + j.PABCSystem.ChrAnsi(135) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(178) + 'J' + j.PABCSystem.ChrAnsi(177) + '&' + ')' + j.PABCSystem.ChrAnsi(182) + '?' + '1' + 'F' + '-' + '-' + 'C' + '*' + '.' + '/' + '\"' + j.PABCSystem.ChrAnsi(167) + '7' + j.PABCSystem.ChrAnsi(236) + '.' + '\"' + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(184) + 'J' + 'P' + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(142) + "\r" + j.PABCSystem.ChrAnsi(236) + j.PABCSystem.ChrAnsi(169) + ':' + '(' + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(178) + '*' + j.PABCSystem.ChrAnsi(179) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(233) + j.PABCSystem.ChrAnsi(179) + '*' + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(237) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(176) + 'A' + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(235) + j.PABCSystem.ChrAnsi(171) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(155) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(186) + j.PABCSystem.ChrAnsi(168));
        int N = xpn.Random(8, 20);
        xpt.Data("N = ",N);
        var x1 = j.PABCSystem.ArrGen(N, ic3);
        xpt.Data(x1);
        Func<int,bool> rp = c3;
        // For elements 2, 3, 4, 5, 2, c3 accepts 2, 4 and 2, giving an expected result of 3.
        xpt.Res("",x1.Count(rp));
        xpt.SetTestCount(9);
      }
      public static int ic3(int i)
      {
        // Same generator as ic2, so TaskI10 and TaskI11 differ only in the predicate and in the
        // text after the carriage return.
        return xpn.Random(2, 5);
      }
      public static bool c3(int x)
      {
        // Counts the values 2 and 4, the complement of c2 within the values 2 to 5 that both tasks
        // draw.
        return x==2||x==4;
      }
    /// <summary>
/// Найдите количество чисел, которые входят в диапазон от 5 до 15 включительно, в последовательности 
/// </summary>
      public static void TaskI12()
      {
        // Its text before the carriage return is identical to TaskI09's; the part after it carries
        // this task's own wording.
        xpt.NewTask(28, "Последовательности. Часть 1", "" + j.PABCSystem.ChrAnsi(42) + j.PABCSystem.ChrAnsi(176) + 'b' + j.PABCSystem.ChrAnsi(238) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(179) + j.PABCSystem.ChrAnsi(135) + j.PABCSystem.ChrAnsi(240) + j.PABCSystem.ChrAnsi(246) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(181) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(241) + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(173) + j.PABCSystem.ChrAnsi(185) + j.PABCSystem.ChrAnsi(174) + j.PABCSystem.ChrAnsi(238) + 'P' + '0' + j.PABCSystem.ChrAnsi(131) + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(171) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(237) + j.PABCSystem.ChrAnsi(142) + j.PABCSystem.ChrAnsi(232) + j.PABCSystem.ChrAnsi(183) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(167) + j.PABCSystem.ChrAnsi(183) + j.PABCSystem.ChrAnsi(168) + j.PABCSystem.ChrAnsi(126) + j.PABCSystem.ChrAnsi(179) + "\r" + j.PABCSystem.ChrAnsi(155) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(179) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(176) + '*' + j.PABCSystem.ChrAnsi(138) + j.PABCSystem.ChrAnsi(171) + j.PABCSystem.ChrAnsi(177) + '&' + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(232) + '(' + j.PABCSystem.ChrAnsi(175) + ':' + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(232) + j.PABCSystem.ChrAnsi(184) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(244) + j.PABCSystem.ChrAnsi(235) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(247) + '\"' + j.PABCSystem.ChrAnsi(172) + '&' + j.PABCSystem.ChrAnsi(167) + j.PABCSystem.ChrAnsi(178) + j.PABCSystem.ChrAnsi(166) + j.PABCSystem.ChrAnsi(180) + j.PABCSystem.ChrAnsi(169) + j.PABCSystem.ChrAnsi(170) + j.PABCSystem.ChrAnsi(182) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(175) + '&' + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(236) + '&' + ':' + ')' + j.PABCSystem.ChrAnsi(167) + j.PABCSystem.ChrAnsi(182) + '\"' + ';' + ';' + j.PABCSystem.ChrAnsi(35) + j.PABCSystem.ChrAnsi(172) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(247) + j.PABCSystem.ChrAnsi(234) + j.PABCSystem.ChrAnsi(176) + j.PABCSystem.ChrAnsi(228) + j.PABCSystem.ChrAnsi(175) + j.PABCSystem.ChrAnsi(177) + j.PABCSystem.ChrAnsi(239) + j.PABCSystem.ChrAnsi(183) + j.PABCSystem.ChrAnsi(180) + 'D');
        int N = xpn.Random(8, 20);
        xpt.Data("N = ",N);
        var x1 = j.PABCSystem.ArrGen(N, ic4);
        xpt.Data(x1);
        Func<int,bool> rp = c4;
        // For 4, 10, 16, 30, only 10 falls within the 5 to 15 window, so the result is 1. Whether
        // 5 and 15 themselves count depends on how Between treats its bounds; the summary above
        // states them as inclusive.
        xpt.Res("",x1.Count(rp));
        xpt.SetTestCount(9);
      }
      public static int ic4(int i)
      {
        // Values with bounds 1 and 35 can fall below, inside and above the 5 to 15 window tested
        // by c4, so the count can range from 0 to N.
        return xpn.Random(1, 35);
      }
      public static bool c4(int x)
      {
        // The range test is delegated to Between from the namespace aliased as k, with x first,
        // then the lower and upper bounds.
        return k.PABCSystem_implementation______.Between(x, 5, 15);
      }
  }
}
