/*
 * Defines three task builders for the task maker, each following the same sequence: pt.NewTask
 * registers the task in group 28 under a shared group label with a text assembled character by
 * character through ChrAnsi, pt.Data supplies what is shown as input, pt.Res supplies the expected
 * answer, and pt.SetTestCount(9) sets nine tests. TaskH13 derives its answer from random inputs
 * and an ah state object, while TaskH14 and TaskH15 have identical bodies whose answer is a random
 * five-digit integer.
 */
namespace xPT4AExam
{
    using System;
    using xPT4MakerNetX;
    using System.Linq;
    using j = global::PABCSystem;
    using static PABCSystem.PABCSystem;
  
    using MakerNet = xPT4MakerNetX.xPT4MakerNetX;
  
    public partial class xPT4AExam
    {
      /// <summary>
      /// Builds a task whose answer is a count over a generated 100-element sequence that starts at
      /// a random value a.
      /// </summary>
      public static void TaskH13()
      {
          // The state object holds b and c, and it is also where the two members later passed to
          // ArrGen and Where are read from, so one instance is shared by the whole task.
          ah state = new ah();
          // The task text is joined from single ChrAnsi characters, with "\r" between the pieces,
          // so it spans several lines.
          pt.NewTask(28, "Циклы с условиями", "" + ChrAnsi(234) + ChrAnsi(171) + ChrAnsi(54) + ChrAnsi(35) + ChrAnsi(237) + ChrAnsi(234) + ChrAnsi(226) + ChrAnsi(210) + ChrAnsi(178) + ChrAnsi(235) + ChrAnsi(69) + ChrAnsi(73) + ChrAnsi(171) + ChrAnsi(174) + ChrAnsi(166) + ChrAnsi(90) + ChrAnsi(245) + ChrAnsi(126) + ChrAnsi(37) + ChrAnsi(231) + ChrAnsi(183) + ChrAnsi(35) + ChrAnsi(172) + ChrAnsi(173) + ChrAnsi(165) + ChrAnsi(52) + ChrAnsi(41) + ChrAnsi(184) + ChrAnsi(171) + ChrAnsi(244) + ChrAnsi(176) + ChrAnsi(243) + ChrAnsi(131) + ChrAnsi(76) + ChrAnsi(176) + ChrAnsi(171) + ChrAnsi(178) + ChrAnsi(238) + ChrAnsi(172) + ChrAnsi(126) + ChrAnsi(135) + ChrAnsi(177) + ChrAnsi(182) + ChrAnsi(35) + ChrAnsi(234) + ChrAnsi(241) + ChrAnsi(42) + ChrAnsi(177) + ChrAnsi(38) + ChrAnsi(176) + ChrAnsi(164) + ChrAnsi(142) + ChrAnsi(228) + ChrAnsi(236) + ChrAnsi(127) + ChrAnsi(131) + ChrAnsi(171) + ChrAnsi(41) + ChrAnsi(178) + "\r" + ChrAnsi(177) + ChrAnsi(173) + ChrAnsi(175) + ChrAnsi(175) + ChrAnsi(239) + ChrAnsi(183) + ChrAnsi(42) + ChrAnsi(128) + ChrAnsi(184) + ChrAnsi(70) + ChrAnsi(239) + ChrAnsi(184) + ChrAnsi(236) + ChrAnsi(126) + ChrAnsi(171) + ChrAnsi(169) + ChrAnsi(173) + ChrAnsi(131) + ChrAnsi(38) + ChrAnsi(228) + ChrAnsi(242) + ChrAnsi(171) + ChrAnsi(237) + ChrAnsi(179) + ChrAnsi(128) + ChrAnsi(231) + ChrAnsi(52) + ChrAnsi(186) + ChrAnsi(40) + ChrAnsi(228) + ChrAnsi(42) + ChrAnsi(37) + ChrAnsi(181) + ChrAnsi(174) + ChrAnsi(126) + ChrAnsi(76) + ChrAnsi(167) + ChrAnsi(176) + ChrAnsi(240) + ChrAnsi(47) + ChrAnsi(177) + ChrAnsi(163) + ChrAnsi(170) + ChrAnsi(135) + ChrAnsi(174) + ChrAnsi(74) + ChrAnsi(162) + ChrAnsi(231) + ChrAnsi(242) + ChrAnsi(235) + ChrAnsi(234) + ChrAnsi(170) + ChrAnsi(37) + ChrAnsi(146) + ChrAnsi(35) + ChrAnsi(233) + ChrAnsi(184) + ChrAnsi(38) + ChrAnsi(177) + ChrAnsi(35) + ChrAnsi(129) + ChrAnsi(38) + "\r" + ChrAnsi(152) + ChrAnsi(232) + ChrAnsi(37) + ChrAnsi(183) + ChrAnsi(229) + ChrAnsi(232) + ChrAnsi(167) + ChrAnsi(177) + ChrAnsi(142) + ChrAnsi(173) + ChrAnsi(170) + ChrAnsi(38) + ChrAnsi(169) + ChrAnsi(180) + ChrAnsi(171) + ChrAnsi(181) + ChrAnsi(237) + ChrAnsi(98) + ChrAnsi(38) + ChrAnsi(126) + ChrAnsi(75) + ChrAnsi(131) + ChrAnsi(37) + ChrAnsi(170) + ChrAnsi(230) + ChrAnsi(172) + ChrAnsi(167) + ChrAnsi(182) + ChrAnsi(38) + ChrAnsi(177) + ChrAnsi(236) + ChrAnsi(230) + ChrAnsi(170) + ChrAnsi(176) + ChrAnsi(163) + ChrAnsi(234) + ChrAnsi(238) + ChrAnsi(42) + ChrAnsi(237) + ChrAnsi(163) + ChrAnsi(235) + ChrAnsi(232) + ChrAnsi(173) + ChrAnsi(41) + ChrAnsi(227) + ChrAnsi(168) + ChrAnsi(169) + ChrAnsi(182) + ChrAnsi(171) + ChrAnsi(227) + ChrAnsi(170) + ChrAnsi(38) + ChrAnsi(128) + ChrAnsi(76) + ChrAnsi(128) + ChrAnsi(52) + "\r" + ChrAnsi(171) + ChrAnsi(56) + ChrAnsi(35) + ChrAnsi(185) + ChrAnsi(170) + ChrAnsi(127) + ChrAnsi(235) + ChrAnsi(180) + ChrAnsi(175) + ChrAnsi(74) + ChrAnsi(232) + ChrAnsi(175) + ChrAnsi(40) + ChrAnsi(126) + ChrAnsi(165) + ChrAnsi(169) + ChrAnsi(163) + ChrAnsi(41) + ChrAnsi(182) + ChrAnsi(35) + ChrAnsi(182) + ChrAnsi(170) + ChrAnsi(168) + ChrAnsi(173) + ChrAnsi(173) + ChrAnsi(238) + ChrAnsi(234) + ChrAnsi(165) + ChrAnsi(177) + ChrAnsi(246) + ChrAnsi(34) + ChrAnsi(184) + ChrAnsi(174) + ChrAnsi(176) + ChrAnsi(182) + ChrAnsi(138) + ChrAnsi(35) + ChrAnsi(171) + "\r" + ChrAnsi(181) + ChrAnsi(167) + ChrAnsi(176) + ChrAnsi(184) + ChrAnsi(175) + ChrAnsi(176) + ChrAnsi(241) + ChrAnsi(178) + ChrAnsi(181) + ChrAnsi(229) + ChrAnsi(182) + ChrAnsi(135) + ChrAnsi(37) + ChrAnsi(142) + ChrAnsi(177) + ChrAnsi(182) + ChrAnsi(176) + ChrAnsi(176) + ChrAnsi(38) + ChrAnsi(239) + ChrAnsi(166) + ChrAnsi(38) + ChrAnsi(230) + ChrAnsi(179) + ChrAnsi(35) + ChrAnsi(38) + ChrAnsi(69) + ChrAnsi(234) + ChrAnsi(131) + ChrAnsi(177) + ChrAnsi(236) + ChrAnsi(230) + ChrAnsi(234) + ChrAnsi(180) + ChrAnsi(229) + ChrAnsi(170) + ChrAnsi(179) + ChrAnsi(163) + ChrAnsi(181) + ChrAnsi(177) + ChrAnsi(184) + ChrAnsi(69) + ChrAnsi(164) + ChrAnsi(246) + ChrAnsi(167) + ChrAnsi(244) + ChrAnsi(229) + ChrAnsi(170) + ChrAnsi(245) + ChrAnsi(170) + ChrAnsi(178) + ChrAnsi(182) + ChrAnsi(173) + ChrAnsi(155) + ChrAnsi(35) + ChrAnsi(174) + ChrAnsi(42) + ChrAnsi(178) + ChrAnsi(38) + ChrAnsi(173) + ChrAnsi(174) + ChrAnsi(174));
          double a = MakerNet.Random(70d, 90d); /* а */
          // Random2x returns a tuple of two doubles from the 10 to 30 range, unpacked on the next
          // line.
          var bc = Random2x(10d, 30d); /* b c */
          state.b = bc.Item1; /* b */ state.c = bc.Item2; /* c */
          // Shows a, b and c with the labels "A = ", "B = " and "C = ".
          pt.Data("A = ", a, "B = ", state.b, "C = ", state.c);
          // ArrGen(100, a, state.dt) yields 100 elements starting from a, Where(state.ds) keeps
          // those that pass, and Count gives the answer, so the result always lies between 0 and
          // 100.
          pt.Res("", j.PABCSystem.ArrGen(100, a, state.dt).Where(state.ds).Count()); pt.SetTestCount(9);
      }
      
      /// <summary>
      /// Registers a task in group 28 whose answer does not depend on any shown data.
      /// </summary>
      public static void TaskH14()
      {
          pt.NewTask(28, "Циклы с условиями", "" + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(46) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(138) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(46) + ChrAnsi(40) + ChrAnsi(70) + ChrAnsi(45) + ChrAnsi(45) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(70) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(47) + ChrAnsi(42) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(47) + ChrAnsi(42) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(136));
          // Both the label and the value passed here are empty strings.
          pt.Data("", "");
          // The answer is an integer from MakerNet.Random over 10000 to 99999, followed by nine
          // tests.
          pt.Res("", MakerNet.Random(10000, 99999)); pt.SetTestCount(9);
      }
  
      /// <summary>
      /// Has the same body as TaskH14, including the same ChrAnsi codes for the text, so the two
      /// tasks differ only in the random answer each run draws.
      /// </summary>
      public static void TaskH15()
      {
          pt.NewTask(28, "Циклы с условиями", "" + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(46) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(138) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(72) + ChrAnsi(46) + ChrAnsi(40) + ChrAnsi(70) + ChrAnsi(45) + ChrAnsi(45) + ChrAnsi(67) + ChrAnsi(42) + ChrAnsi(46) + ChrAnsi(70) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(47) + ChrAnsi(42) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(47) + ChrAnsi(42) + ChrAnsi(39) + ChrAnsi(39) + ChrAnsi(69) + ChrAnsi(136));
          pt.Data("", "");
          pt.Res("", MakerNet.Random(10000, 99999)); pt.SetTestCount(9);
      }
    }
}
