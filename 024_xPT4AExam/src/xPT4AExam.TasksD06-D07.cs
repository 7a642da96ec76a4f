/*
 * Defines two generated tasks in which the solver receives a count N and must output an integer
 * arithmetic progression of N terms. Each task method registers a task header, draws N at random,
 * records N as input data and records the expected array as the result. It then sets how many test
 * runs the task gets. The arrays come from PascalABC's ArrGen, which starts from a given first
 * value and builds each next term by calling a step function on the previous one. fv and fw are
 * those step functions, and they fix the common difference of each progression: +3 for TaskD06 and
 * −2 for TaskD07.
 */
using System;
using System.Numerics;
using xPT4MakerNetX;
namespace xPT4AExam
{
    using j = global::PABCSystem;
  public partial class xPT4AExam
  {
    /// <summary>
    /// Builds the task whose answer rises from 1 in steps of 3. Its calls run in this order:
    /// header, input data, expected result, then test count.
    /// </summary>
    public static void TaskD06()
    {
      // The task description is not a literal string. It is assembled at runtime from character
      // codes, one ChrAnsi call per character, with \r line breaks between segments. Edit it only
      // by changing those codes.
      pt.NewTask(28,"Арифметическая прогрессия",$"{j.PABCSystem.ChrAnsi(181)}{j.PABCSystem.ChrAnsi(180)}{j.PABCSystem.ChrAnsi(154)}{j.PABCSystem.ChrAnsi(173)}{j.PABCSystem.ChrAnsi(35)}{j.PABCSystem.ChrAnsi(133)}{j.PABCSystem.ChrAnsi(181)}{j.PABCSystem.ChrAnsi(241)}{j.PABCSystem.ChrAnsi(175)}{j.PABCSystem.ChrAnsi(177)}{j.PABCSystem.ChrAnsi(132)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(241)}{j.PABCSystem.ChrAnsi(182)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(166)}{j.PABCSystem.ChrAnsi(37)}{j.PABCSystem.ChrAnsi(175)}{j.PABCSystem.ChrAnsi(229)}{j.PABCSystem.ChrAnsi(182)}{j.PABCSystem.ChrAnsi(167)}{j.PABCSystem.ChrAnsi(48)}{j.PABCSystem.ChrAnsi(238)}{j.PABCSystem.ChrAnsi(177)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(38)}{j.PABCSystem.ChrAnsi(180)}{j.PABCSystem.ChrAnsi(142)}{j.PABCSystem.ChrAnsi(228)}{j.PABCSystem.ChrAnsi(183)}{j.PABCSystem.ChrAnsi(168)}{j.PABCSystem.ChrAnsi(34)}{j.PABCSystem.ChrAnsi(183)}{j.PABCSystem.ChrAnsi(81)}{j.PABCSystem.ChrAnsi(202)}{j.PABCSystem.ChrAnsi(177)}\r{j.PABCSystem.ChrAnsi(171)}{j.PABCSystem.ChrAnsi(226)}{j.PABCSystem.ChrAnsi(140)}{j.PABCSystem.ChrAnsi(177)}{j.PABCSystem.ChrAnsi(175)}{j.PABCSystem.ChrAnsi(241)}{j.PABCSystem.ChrAnsi(233)}{j.PABCSystem.ChrAnsi(231)}{j.PABCSystem.ChrAnsi(167)}{j.PABCSystem.ChrAnsi(180)}{j.PABCSystem.ChrAnsi(228)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(38)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(228)}{j.PABCSystem.ChrAnsi(179)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(234)}{j.PABCSystem.ChrAnsi(171)}{j.PABCSystem.ChrAnsi(37)}{j.PABCSystem.ChrAnsi(170)}{j.PABCSystem.ChrAnsi(176)}{j.PABCSystem.ChrAnsi(58)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(235)}{j.PABCSystem.ChrAnsi(47)}{j.PABCSystem.ChrAnsi(118)}{j.PABCSystem.ChrAnsi(167)}{j.PABCSystem.ChrAnsi(40)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(239)}{j.PABCSystem.ChrAnsi(54)}{j.PABCSystem.ChrAnsi(175)}{j.PABCSystem.ChrAnsi(171)}{j.PABCSystem.ChrAnsi(54)}{j.PABCSystem.ChrAnsi(230)}{j.PABCSystem.ChrAnsi(235)}{j.PABCSystem.ChrAnsi(38)}{j.PABCSystem.ChrAnsi(167)}{j.PABCSystem.ChrAnsi(170)}{j.PABCSystem.ChrAnsi(58)}{j.PABCSystem.ChrAnsi(244)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(54)}{j.PABCSystem.ChrAnsi(168)}{j.PABCSystem.ChrAnsi(238)}{j.PABCSystem.ChrAnsi(38)}{j.PABCSystem.ChrAnsi(40)}{j.PABCSystem.ChrAnsi(171)}{j.PABCSystem.ChrAnsi(54)}{j.PABCSystem.ChrAnsi(125)}{j.PABCSystem.ChrAnsi(230)}{j.PABCSystem.ChrAnsi(57)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(170)}{j.PABCSystem.ChrAnsi(47)}{j.PABCSystem.ChrAnsi(84)}{j.PABCSystem.ChrAnsi(34)}{j.PABCSystem.ChrAnsi(134)}{j.PABCSystem.ChrAnsi(128)}{j.PABCSystem.ChrAnsi(179)}{j.PABCSystem.ChrAnsi(94)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(168)}{j.PABCSystem.ChrAnsi(56)}{j.PABCSystem.ChrAnsi(237)}{j.PABCSystem.ChrAnsi(234)}{j.PABCSystem.ChrAnsi(50)}{j.PABCSystem.ChrAnsi(173)}\r{j.PABCSystem.ChrAnsi(111)}{j.PABCSystem.ChrAnsi(173)}{j.PABCSystem.ChrAnsi(186)}{j.PABCSystem.ChrAnsi(176)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(72)}{j.PABCSystem.ChrAnsi(237)}{j.PABCSystem.ChrAnsi(37)}{j.PABCSystem.ChrAnsi(118)}{j.PABCSystem.ChrAnsi(242)}{j.PABCSystem.ChrAnsi(55)}{j.PABCSystem.ChrAnsi(180)}{j.PABCSystem.ChrAnsi(124)}{j.PABCSystem.ChrAnsi(40)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(107)}{j.PABCSystem.ChrAnsi(231)}{j.PABCSystem.ChrAnsi(121)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(108)}{j.PABCSystem.ChrAnsi(177)}{j.PABCSystem.ChrAnsi(169)}{j.PABCSystem.ChrAnsi(39)}{j.PABCSystem.ChrAnsi(244)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(110)}{j.PABCSystem.ChrAnsi(236)}{j.PABCSystem.ChrAnsi(103)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(115)}{j.PABCSystem.ChrAnsi(179)}{j.PABCSystem.ChrAnsi(121)}{j.PABCSystem.ChrAnsi(34)}{j.PABCSystem.ChrAnsi(183)}{j.PABCSystem.ChrAnsi(39)}{j.PABCSystem.ChrAnsi(50)}{j.PABCSystem.ChrAnsi(107)}");
      // Draws the term count between the bounds 4 and 20. With these bounds the progression never
      // reaches values that could overflow int: the largest last term is 1 + 3·19 = 58.
      int n = xPT4MakerNetX.xPT4MakerNetX.Random(4,20);
      // Records N as the input value the solver reads, with "N = " as its label.
      pt.Data("N = ",n);
      // The expected output is an n-element array starting at 1, where each term is fv applied to
      // the one before. For example, with n = 5 it is 1, 4, 7, 10, 13, and the last term is always
      // 1 + 3·(n − 1).
      pt.Res(j.PABCSystem.ArrGen(n,1,fv));
      // Requests nine test runs. Each run calls this method again, so each run draws a fresh N.
      pt.SetTestCount(9);
    }
    /// <summary>
    /// Step function for TaskD06. ArrGen passes it the previous term, not an index, so the
    /// parameter is a value despite its name. It returns that value plus 3, which is the difference
    /// of the progression.
    /// </summary>
    public static int fv(int i)
    {
      // The local is only a copy of the argument and takes part in nothing else.
      var ai = i;
      return ai+3;
    }
    /// <summary>
    /// Builds the companion task whose answer falls from 80 in steps of 2. It uses the same call
    /// order, the same range for N and the same test count as TaskD06.
    /// </summary>
    public static void TaskD07()
    {
      // Uses the same task number and title as TaskD06, and its description is built the same way
      // from character codes. The first segment of codes matches TaskD06; only the later segments
      // differ.
      pt.NewTask(28,"Арифметическая прогрессия",$"{j.PABCSystem.ChrAnsi(181)}{j.PABCSystem.ChrAnsi(180)}{j.PABCSystem.ChrAnsi(154)}{j.PABCSystem.ChrAnsi(173)}{j.PABCSystem.ChrAnsi(35)}{j.PABCSystem.ChrAnsi(133)}{j.PABCSystem.ChrAnsi(181)}{j.PABCSystem.ChrAnsi(241)}{j.PABCSystem.ChrAnsi(175)}{j.PABCSystem.ChrAnsi(177)}{j.PABCSystem.ChrAnsi(132)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(241)}{j.PABCSystem.ChrAnsi(182)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(166)}{j.PABCSystem.ChrAnsi(37)}{j.PABCSystem.ChrAnsi(175)}{j.PABCSystem.ChrAnsi(229)}{j.PABCSystem.ChrAnsi(182)}{j.PABCSystem.ChrAnsi(167)}{j.PABCSystem.ChrAnsi(48)}{j.PABCSystem.ChrAnsi(238)}{j.PABCSystem.ChrAnsi(177)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(38)}{j.PABCSystem.ChrAnsi(180)}{j.PABCSystem.ChrAnsi(142)}{j.PABCSystem.ChrAnsi(228)}{j.PABCSystem.ChrAnsi(183)}{j.PABCSystem.ChrAnsi(168)}{j.PABCSystem.ChrAnsi(34)}{j.PABCSystem.ChrAnsi(183)}{j.PABCSystem.ChrAnsi(81)}{j.PABCSystem.ChrAnsi(202)}{j.PABCSystem.ChrAnsi(177)}\r{j.PABCSystem.ChrAnsi(140)}{j.PABCSystem.ChrAnsi(241)}{j.PABCSystem.ChrAnsi(167)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(228)}{j.PABCSystem.ChrAnsi(234)}{j.PABCSystem.ChrAnsi(170)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(110)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(175)}{j.PABCSystem.ChrAnsi(230)}{j.PABCSystem.ChrAnsi(167)}{j.PABCSystem.ChrAnsi(244)}{j.PABCSystem.ChrAnsi(168)}{j.PABCSystem.ChrAnsi(40)}{j.PABCSystem.ChrAnsi(125)}{j.PABCSystem.ChrAnsi(226)}{j.PABCSystem.ChrAnsi(84)}{j.PABCSystem.ChrAnsi(128)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(237)}{j.PABCSystem.ChrAnsi(173)}{j.PABCSystem.ChrAnsi(234)}{j.PABCSystem.ChrAnsi(168)}{j.PABCSystem.ChrAnsi(179)}{j.PABCSystem.ChrAnsi(34)}{j.PABCSystem.ChrAnsi(170)}{j.PABCSystem.ChrAnsi(230)}{j.PABCSystem.ChrAnsi(171)}{j.PABCSystem.ChrAnsi(238)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(170)}{j.PABCSystem.ChrAnsi(235)}{j.PABCSystem.ChrAnsi(171)}{j.PABCSystem.ChrAnsi(239)}{j.PABCSystem.ChrAnsi(167)}{j.PABCSystem.ChrAnsi(235)}{j.PABCSystem.ChrAnsi(176)}{j.PABCSystem.ChrAnsi(171)}{j.PABCSystem.ChrAnsi(179)}{j.PABCSystem.ChrAnsi(38)}{j.PABCSystem.ChrAnsi(180)}{j.PABCSystem.ChrAnsi(233)}{j.PABCSystem.ChrAnsi(177)}{j.PABCSystem.ChrAnsi(171)}{j.PABCSystem.ChrAnsi(226)}{j.PABCSystem.ChrAnsi(175)}{j.PABCSystem.ChrAnsi(231)}{j.PABCSystem.ChrAnsi(228)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(37)}{j.PABCSystem.ChrAnsi(65)}{j.PABCSystem.ChrAnsi(51)}{j.PABCSystem.ChrAnsi(52)}{j.PABCSystem.ChrAnsi(34)}{j.PABCSystem.ChrAnsi(65)}{j.PABCSystem.ChrAnsi(62)}{j.PABCSystem.ChrAnsi(47)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(61)}{j.PABCSystem.ChrAnsi(59)}{j.PABCSystem.ChrAnsi(53)}{j.PABCSystem.ChrAnsi(35)}{j.PABCSystem.ChrAnsi(63)}{j.PABCSystem.ChrAnsi(54)}{j.PABCSystem.ChrAnsi(54)}{j.PABCSystem.ChrAnsi(132)}{j.PABCSystem.ChrAnsi(95)}{j.PABCSystem.ChrAnsi(56)}{j.PABCSystem.ChrAnsi(50)}\r{j.PABCSystem.ChrAnsi(47)}{j.PABCSystem.ChrAnsi(173)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(44)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(72)}{j.PABCSystem.ChrAnsi(237)}{j.PABCSystem.ChrAnsi(41)}{j.PABCSystem.ChrAnsi(122)}{j.PABCSystem.ChrAnsi(242)}{j.PABCSystem.ChrAnsi(46)}{j.PABCSystem.ChrAnsi(180)}{j.PABCSystem.ChrAnsi(47)}{j.PABCSystem.ChrAnsi(40)}{j.PABCSystem.ChrAnsi(174)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(231)}{j.PABCSystem.ChrAnsi(69)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(114)}{j.PABCSystem.ChrAnsi(73)}{j.PABCSystem.ChrAnsi(169)}{j.PABCSystem.ChrAnsi(39)}{j.PABCSystem.ChrAnsi(244)}{j.PABCSystem.ChrAnsi(40)}{j.PABCSystem.ChrAnsi(117)}{j.PABCSystem.ChrAnsi(236)}{j.PABCSystem.ChrAnsi(42)}{j.PABCSystem.ChrAnsi(178)}{j.PABCSystem.ChrAnsi(67)}{j.PABCSystem.ChrAnsi(179)}{j.PABCSystem.ChrAnsi(110)}{j.PABCSystem.ChrAnsi(66)}{j.PABCSystem.ChrAnsi(183)}{j.PABCSystem.ChrAnsi(39)}{j.PABCSystem.ChrAnsi(46)}{j.PABCSystem.ChrAnsi(52)}");
      // Drawn exactly as in TaskD06. With N at most 20, the smallest term stays positive: 80 −
      // 2·19 = 42.
      int n = xPT4MakerNetX.xPT4MakerNetX.Random(4,20);
      pt.Data("N = ",n);
      // The expected array starts at 80 and each term is fw of the previous one. For example, with
      // n = 4 it is 80, 78, 76, 74, and in general the last term is 80 − 2·(n − 1).
      pt.Res(j.PABCSystem.ArrGen(n,80,fw));
      pt.SetTestCount(9);
    }
    /// <summary>
    /// Step function for TaskD07. It receives the previous term from ArrGen and returns it
    /// decreased by 2, so the progression has difference −2.
    /// </summary>
    public static int fw(int i)
    {
      var ai = i;
      return ai-2;
    }
  } 
}
