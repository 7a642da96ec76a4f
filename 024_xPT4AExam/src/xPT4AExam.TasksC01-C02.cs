/*
 * Builds two exercises for one topic, and both follow the same fixed sequence of calls on pt.
 * First comes NewTask with topic number 28, a heading and a description assembled from character
 * codes. Next, one random integer goes to Data, then the text matching that integer goes to Res,
 * and SetTestCount comes last. TaskC01 maps its number to a two-letter weekday abbreviation, and
 * TaskC02 maps its number to a season name. In each method the input and its expected text come
 * from the same variable inside one call, so they cannot drift apart. The methods declare no
 * fields and keep no state between calls; the alias j only shortens the path to the ChrAnsi
 * helper.
 */
using System;
using xPT4MakerNetX;

namespace xPT4AExam
{
    using j = global::PABCSystem;
  public partial class xPT4AExam
  {
    #region Montage0
    /// <summary>
    /// Draws one number and pairs it with the Russian two-letter short weekday name, counting
    /// Monday as 1 and Sunday as 7.
    /// </summary>
    public static void TaskC01()
    {
      // The third argument is assembled one character code at a time, with two "\r" separators
      // splitting it into three segments. Changing, adding or reordering any single code changes
      // the resulting text.
      pt.NewTask(28, "Оператор case, вложенные операторы if",
j.PABCSystem.ChrAnsi(142).ToString() + j.PABCSystem.ChrAnsi(166).ToString() + j.PABCSystem.ChrAnsi(178).ToString() + j.PABCSystem.ChrAnsi(41).ToString() + j.PABCSystem.ChrAnsi(176).ToString() + j.PABCSystem.ChrAnsi(182).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(98).ToString() + j.PABCSystem.ChrAnsi(227).ToString() +
j.PABCSystem.ChrAnsi(42).ToString() + j.PABCSystem.ChrAnsi(170).ToString() + j.PABCSystem.ChrAnsi(178).ToString() + j.PABCSystem.ChrAnsi(248).ToString() + j.PABCSystem.ChrAnsi(35).ToString() + j.PABCSystem.ChrAnsi(181).ToString() + j.PABCSystem.ChrAnsi(167).ToString() + j.PABCSystem.ChrAnsi(106).ToString() + j.PABCSystem.ChrAnsi(170).ToString() + j.PABCSystem.ChrAnsi(168).ToString() +
j.PABCSystem.ChrAnsi(181).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(63).ToString() + j.PABCSystem.ChrAnsi(41).ToString() + j.PABCSystem.ChrAnsi(233).ToString() + j.PABCSystem.ChrAnsi(173).ToString() + j.PABCSystem.ChrAnsi(173).ToString() + j.PABCSystem.ChrAnsi(184).ToString() + j.PABCSystem.ChrAnsi(171).ToString() + j.PABCSystem.ChrAnsi(35).ToString() +
j.PABCSystem.ChrAnsi(241).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(230).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(177).ToString() + j.PABCSystem.ChrAnsi(52).ToString() + j.PABCSystem.ChrAnsi(34).ToString() + j.PABCSystem.ChrAnsi(234).ToString() + j.PABCSystem.ChrAnsi(166).ToString() + j.PABCSystem.ChrAnsi(165).ToString() +
j.PABCSystem.ChrAnsi(183).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(170).ToString() + j.PABCSystem.ChrAnsi(41).ToString() + j.PABCSystem.ChrAnsi(52).ToString() + j.PABCSystem.ChrAnsi(52).ToString() + j.PABCSystem.ChrAnsi(34).ToString() + j.PABCSystem.ChrAnsi(60).ToString() + j.PABCSystem.ChrAnsi(50).ToString() + j.PABCSystem.ChrAnsi(35).ToString() +
j.PABCSystem.ChrAnsi(61).ToString() + j.PABCSystem.ChrAnsi(50).ToString() + j.PABCSystem.ChrAnsi(37).ToString() + j.PABCSystem.ChrAnsi(61).ToString() + j.PABCSystem.ChrAnsi(47).ToString() + j.PABCSystem.ChrAnsi(40).ToString() + j.PABCSystem.ChrAnsi(55).ToString() + j.PABCSystem.ChrAnsi(54).ToString() + j.PABCSystem.ChrAnsi(38).ToString() + j.PABCSystem.ChrAnsi(57).ToString() +
j.PABCSystem.ChrAnsi(54).ToString() + j.PABCSystem.ChrAnsi(38).ToString() + j.PABCSystem.ChrAnsi(60).ToString() + j.PABCSystem.ChrAnsi(55).ToString() + "\r" +
j.PABCSystem.ChrAnsi(241).ToString() + j.PABCSystem.ChrAnsi(183).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(242).ToString() + j.PABCSystem.ChrAnsi(232).ToString() + j.PABCSystem.ChrAnsi(60).ToString() + j.PABCSystem.ChrAnsi(170).ToString() + j.PABCSystem.ChrAnsi(58).ToString() + j.PABCSystem.ChrAnsi(227).ToString() +
j.PABCSystem.ChrAnsi(179).ToString() + j.PABCSystem.ChrAnsi(166).ToString() + j.PABCSystem.ChrAnsi(172).ToString() + j.PABCSystem.ChrAnsi(146).ToString() + j.PABCSystem.ChrAnsi(165).ToString() + j.PABCSystem.ChrAnsi(245).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(202).ToString() + j.PABCSystem.ChrAnsi(42).ToString() + j.PABCSystem.ChrAnsi(173).ToString() +
j.PABCSystem.ChrAnsi(176).ToString() + j.PABCSystem.ChrAnsi(226).ToString() + j.PABCSystem.ChrAnsi(237).ToString() + j.PABCSystem.ChrAnsi(42).ToString() + j.PABCSystem.ChrAnsi(177).ToString() + j.PABCSystem.ChrAnsi(40).ToString() + j.PABCSystem.ChrAnsi(34).ToString() + j.PABCSystem.ChrAnsi(231).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(35).ToString() +
j.PABCSystem.ChrAnsi(176).ToString() + j.PABCSystem.ChrAnsi(228).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(184).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(178).ToString() + j.PABCSystem.ChrAnsi(169).ToString() + j.PABCSystem.ChrAnsi(105).ToString() + j.PABCSystem.ChrAnsi(172).ToString() + j.PABCSystem.ChrAnsi(168).ToString() +
j.PABCSystem.ChrAnsi(52).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(231).ToString() + j.PABCSystem.ChrAnsi(183).ToString() + j.PABCSystem.ChrAnsi(163).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(171).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(35).ToString() +
j.PABCSystem.ChrAnsi(244).ToString() + j.PABCSystem.ChrAnsi(102).ToString() + j.PABCSystem.ChrAnsi(166).ToString() + j.PABCSystem.ChrAnsi(177).ToString() + j.PABCSystem.ChrAnsi(104).ToString() + j.PABCSystem.ChrAnsi(183).ToString() + j.PABCSystem.ChrAnsi(231).ToString() + j.PABCSystem.ChrAnsi(171).ToString() + j.PABCSystem.ChrAnsi(182).ToString() + j.PABCSystem.ChrAnsi(227).ToString() +
j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(37).ToString() + j.PABCSystem.ChrAnsi(169).ToString() + j.PABCSystem.ChrAnsi(177).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(124).ToString() + j.PABCSystem.ChrAnsi(178).ToString() + "\r" +
j.PABCSystem.ChrAnsi(54).ToString() + j.PABCSystem.ChrAnsi(49).ToString() + j.PABCSystem.ChrAnsi(42).ToString() + j.PABCSystem.ChrAnsi(50).ToString() + j.PABCSystem.ChrAnsi(47).ToString() + j.PABCSystem.ChrAnsi(52).ToString() + j.PABCSystem.ChrAnsi(48).ToString() + j.PABCSystem.ChrAnsi(34).ToString() + j.PABCSystem.ChrAnsi(71).ToString() + j.PABCSystem.ChrAnsi(35).ToString() +
j.PABCSystem.ChrAnsi(78).ToString() + j.PABCSystem.ChrAnsi(68).ToString() + j.PABCSystem.ChrAnsi(38).ToString() + j.PABCSystem.ChrAnsi(102).ToString() + j.PABCSystem.ChrAnsi(65).ToString() + j.PABCSystem.ChrAnsi(41).ToString() + j.PABCSystem.ChrAnsi(46).ToString() + j.PABCSystem.ChrAnsi(72).ToString() + j.PABCSystem.ChrAnsi(40).ToString() + j.PABCSystem.ChrAnsi(65).ToString() +
j.PABCSystem.ChrAnsi(70).ToString() + j.PABCSystem.ChrAnsi(210).ToString() + j.PABCSystem.ChrAnsi(97).ToString() + j.PABCSystem.ChrAnsi(102).ToString() + j.PABCSystem.ChrAnsi(95).ToString() + j.PABCSystem.ChrAnsi(102).ToString() + j.PABCSystem.ChrAnsi(97).ToString() + j.PABCSystem.ChrAnsi(66).ToString() + j.PABCSystem.ChrAnsi(98).ToString() + j.PABCSystem.ChrAnsi(95).ToString() +
j.PABCSystem.ChrAnsi(70).ToString() + j.PABCSystem.ChrAnsi(94).ToString() + j.PABCSystem.ChrAnsi(94).ToString() + j.PABCSystem.ChrAnsi(101).ToString() + j.PABCSystem.ChrAnsi(95).ToString() + j.PABCSystem.ChrAnsi(98).ToString() + j.PABCSystem.ChrAnsi(230).ToString() + j.PABCSystem.ChrAnsi(66).ToString() + j.PABCSystem.ChrAnsi(70).ToString() + j.PABCSystem.ChrAnsi(229).ToString() +
j.PABCSystem.ChrAnsi(69).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(236).ToString() + j.PABCSystem.ChrAnsi(68).ToString() + j.PABCSystem.ChrAnsi(95).ToString() + j.PABCSystem.ChrAnsi(169).ToString() + j.PABCSystem.ChrAnsi(70).ToString() + j.PABCSystem.ChrAnsi(231).ToString() + j.PABCSystem.ChrAnsi(234).ToString() + j.PABCSystem.ChrAnsi(63).ToString() +
j.PABCSystem.ChrAnsi(235).ToString() + j.PABCSystem.ChrAnsi(167).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(237).ToString() + j.PABCSystem.ChrAnsi(228).ToString() + j.PABCSystem.ChrAnsi(182).ToString() + j.PABCSystem.ChrAnsi(177).ToString());
      // The switch below has a case for every value from 1 to 7 and no default branch. If these
      // bounds change, each new value needs its own case, or that draw passes no result string.
      int a = xPT4MakerNetX.xPT4MakerNetX.Random(1, 7);
      // The number is handed over before any answer is chosen, and the switch then reads the same
      // local a. Every Data call in this method has exactly one Res call from the switch paired
      // with it, as long as a stays within the cases listed.
      pt.Data("", a);
      // The mapping follows weekday order: for example, a = 3 gives "ср" and a = 7 gives "вс".
      switch (a)
      {
        // Each case body ends in break, because C# does not allow control to fall through from one
        // non-empty case into the next. Tracing a = 1: this case matches, one Res call is made
        // with "пн", and control jumps past the closing brace of the switch.
        case 1:
          // The expected answers are exactly these lowercase two-letter forms, with no trailing
          // period.
          pt.Res("", @"пн");
          break;
        // For a = 2 only this branch runs and the answer is "вт". The cases are written in
        // ascending order, but a switch matches by value, so reordering them would not change any
        // result.
        case 2:
          pt.Res("", @"вт");
          break;
        case 3:
          pt.Res("", @"ср");
          break;
        // For a = 4 the answer is "чт". Each literal uses the @ verbatim prefix, which has no
        // effect here because none of the strings contains a backslash or a quote.
        case 4:
          pt.Res("", @"чт");
          break;
        // For a = 5 the answer is "пт". It differs from the Tuesday answer "вт" only in its first
        // letter, so typing one for the other would go unnoticed by the compiler.
        case 5:
          pt.Res("", @"пт");
          break;
        // For a = 6 the answer is "сб". Saturday and Sunday are kept as the last two values,
        // matching the Monday-first numbering.
        case 6:
          pt.Res("", @"сб");
          break;
        // The upper bound of the draw, 7, is tied to this last case. Lowering the bound would
        // leave this branch unreachable, and raising it would produce draws that reach no case at
        // all.
        case 7:
          pt.Res("", @"вс");
          break;
      }
      // Both tasks in this region use the same count of 9.
      pt.SetTestCount(9);
    }
    /// <summary>
    /// Draws one number and pairs it with the Russian season name, with winter as 1 and autumn as
    /// 4.
    /// </summary>
    public static void TaskC02()
    {
      // This passes the same first two arguments as TaskC01, so a change to either one should be
      // made in both tasks. The encoded third argument follows the same rule as before: every code
      // and both "\r" separators are significant.
      pt.NewTask(28, "Оператор case, вложенные операторы if",
j.PABCSystem.ChrAnsi(170).ToString() + j.PABCSystem.ChrAnsi(236).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(38).ToString() + j.PABCSystem.ChrAnsi(61).ToString() + j.PABCSystem.ChrAnsi(173).ToString() + j.PABCSystem.ChrAnsi(48).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(169).ToString() + j.PABCSystem.ChrAnsi(53).ToString() +
j.PABCSystem.ChrAnsi(50).ToString() + j.PABCSystem.ChrAnsi(38).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(142).ToString() + j.PABCSystem.ChrAnsi(227).ToString() + j.PABCSystem.ChrAnsi(177).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(54).ToString() + j.PABCSystem.ChrAnsi(40).ToString() + j.PABCSystem.ChrAnsi(175).ToString() +
j.PABCSystem.ChrAnsi(60).ToString() + j.PABCSystem.ChrAnsi(218).ToString() + j.PABCSystem.ChrAnsi(169).ToString() + j.PABCSystem.ChrAnsi(54).ToString() + j.PABCSystem.ChrAnsi(227).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(178).ToString() + j.PABCSystem.ChrAnsi(166).ToString() + j.PABCSystem.ChrAnsi(38).ToString() + j.PABCSystem.ChrAnsi(228).ToString() +
j.PABCSystem.ChrAnsi(182).ToString() + j.PABCSystem.ChrAnsi(51).ToString() + j.PABCSystem.ChrAnsi(232).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(35).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(38).ToString() + j.PABCSystem.ChrAnsi(42).ToString() + j.PABCSystem.ChrAnsi(177).ToString() +
j.PABCSystem.ChrAnsi(183).ToString() + j.PABCSystem.ChrAnsi(178).ToString() + j.PABCSystem.ChrAnsi(54).ToString() + j.PABCSystem.ChrAnsi(179).ToString() + j.PABCSystem.ChrAnsi(176).ToString() + j.PABCSystem.ChrAnsi(40).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(229).ToString() + j.PABCSystem.ChrAnsi(53).ToString() + j.PABCSystem.ChrAnsi(35).ToString() +
j.PABCSystem.ChrAnsi(173).ToString() + j.PABCSystem.ChrAnsi(56).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(177).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(41).ToString() + j.PABCSystem.ChrAnsi(176).ToString() + "\r" +
j.PABCSystem.ChrAnsi(179).ToString() + j.PABCSystem.ChrAnsi(245).ToString() + j.PABCSystem.ChrAnsi(176).ToString() + j.PABCSystem.ChrAnsi(176).ToString() + j.PABCSystem.ChrAnsi(232).ToString() + j.PABCSystem.ChrAnsi(169).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(245).ToString() + j.PABCSystem.ChrAnsi(176).ToString() + j.PABCSystem.ChrAnsi(171).ToString() +
j.PABCSystem.ChrAnsi(110).ToString() + j.PABCSystem.ChrAnsi(183).ToString() + j.PABCSystem.ChrAnsi(174).ToString() + j.PABCSystem.ChrAnsi(184).ToString() + j.PABCSystem.ChrAnsi(173).ToString() + j.PABCSystem.ChrAnsi(166).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(231).ToString() + j.PABCSystem.ChrAnsi(175).ToString() +
j.PABCSystem.ChrAnsi(40).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(169).ToString() + j.PABCSystem.ChrAnsi(236).ToString() + j.PABCSystem.ChrAnsi(74).ToString() + j.PABCSystem.ChrAnsi(242).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(172).ToString() + j.PABCSystem.ChrAnsi(234).ToString() + j.PABCSystem.ChrAnsi(47).ToString() +
j.PABCSystem.ChrAnsi(173).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(38).ToString() + j.PABCSystem.ChrAnsi(235).ToString() + j.PABCSystem.ChrAnsi(61).ToString() + j.PABCSystem.ChrAnsi(232).ToString() + j.PABCSystem.ChrAnsi(179).ToString() + j.PABCSystem.ChrAnsi(183).ToString() + j.PABCSystem.ChrAnsi(169).ToString() + j.PABCSystem.ChrAnsi(111).ToString() +
j.PABCSystem.ChrAnsi(37).ToString() + j.PABCSystem.ChrAnsi(166).ToString() + j.PABCSystem.ChrAnsi(227).ToString() + j.PABCSystem.ChrAnsi(42).ToString() + j.PABCSystem.ChrAnsi(237).ToString() + j.PABCSystem.ChrAnsi(162).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(164).ToString() + j.PABCSystem.ChrAnsi(42).ToString() +
j.PABCSystem.ChrAnsi(146).ToString() + j.PABCSystem.ChrAnsi(238).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(183).ToString() + j.PABCSystem.ChrAnsi(41).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(244).ToString() + j.PABCSystem.ChrAnsi(176).ToString() + j.PABCSystem.ChrAnsi(38).ToString() + j.PABCSystem.ChrAnsi(178).ToString() + "\r" +
j.PABCSystem.ChrAnsi(102).ToString() + j.PABCSystem.ChrAnsi(66).ToString() + j.PABCSystem.ChrAnsi(172).ToString() + j.PABCSystem.ChrAnsi(177).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(94).ToString() + j.PABCSystem.ChrAnsi(72).ToString() + j.PABCSystem.ChrAnsi(162).ToString() + j.PABCSystem.ChrAnsi(47).ToString() +
j.PABCSystem.ChrAnsi(42).ToString() + j.PABCSystem.ChrAnsi(98).ToString() + j.PABCSystem.ChrAnsi(65).ToString() + j.PABCSystem.ChrAnsi(171).ToString() + j.PABCSystem.ChrAnsi(168).ToString() + j.PABCSystem.ChrAnsi(233).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(58).ToString() + j.PABCSystem.ChrAnsi(166).ToString() + j.PABCSystem.ChrAnsi(95).ToString() +
j.PABCSystem.ChrAnsi(72).ToString() + j.PABCSystem.ChrAnsi(50).ToString() + j.PABCSystem.ChrAnsi(37).ToString() + j.PABCSystem.ChrAnsi(101).ToString() + j.PABCSystem.ChrAnsi(63).ToString() + j.PABCSystem.ChrAnsi(179).ToString() + j.PABCSystem.ChrAnsi(167).ToString() + j.PABCSystem.ChrAnsi(236).ToString() + j.PABCSystem.ChrAnsi(180).ToString() + j.PABCSystem.ChrAnsi(95).ToString() +
j.PABCSystem.ChrAnsi(72).ToString() + j.PABCSystem.ChrAnsi(50).ToString() + j.PABCSystem.ChrAnsi(37).ToString() + j.PABCSystem.ChrAnsi(101).ToString() + j.PABCSystem.ChrAnsi(63).ToString() + j.PABCSystem.ChrAnsi(182).ToString() + j.PABCSystem.ChrAnsi(227).ToString() + j.PABCSystem.ChrAnsi(175).ToString() + j.PABCSystem.ChrAnsi(179).ToString() + j.PABCSystem.ChrAnsi(239).ToString() +
j.PABCSystem.ChrAnsi(102).ToString() + j.PABCSystem.ChrAnsi(68).ToString() + j.PABCSystem.ChrAnsi(51).ToString());
      // As with the weekdays, the cases below cover exactly 1 to 4 and there is no default branch,
      // so wider bounds need matching cases.
      int a = xPT4MakerNetX.xPT4MakerNetX.Random(1, 4);
      // This follows the same order as TaskC01: the number is passed first, then the switch picks
      // the single string for it. The first argument of both Data and Res is the empty string in
      // every call in this file.
      pt.Data("", a);
      // The seasons are in calendar order starting from winter: for example, a = 2 gives "весна"
      // and a = 4 gives "осень".
      switch (a)
      {
        // Tracing a = 1: this branch matches and passes "зима", and break skips the other three
        // cases. Only one Res call happens per run, whichever season is drawn.
        case 1:
          pt.Res("", @"зима");
          break;
        // For a = 2 the result is "весна". The names are full lowercase words rather than
        // abbreviations, unlike the weekday answers in TaskC01.
        case 2:
          pt.Res("", @"весна");
          break;
        // For a = 3 the result is "лето". The case labels 1 to 4 must stay in step with the draw
        // range above, as with the seven weekday cases.
        case 3:
          pt.Res("", @"лето");
          break;
        // For a = 4 the result is "осень". This is the highest value the draw allows, so no case
        // follows it.
        case 4:
          pt.Res("", @"осень");
          break;
      }
      // This sits after the switch, so it runs after whichever case matched, once Data and Res
      // have both been called. It keeps the call order the same as in TaskC01.
      pt.SetTestCount(9);
    }
    #endregion Montage0
  }
}
