/*
 * Generates three array-search tasks for the task maker, each in one method run in a fixed order:
 * register the task text with NewTask, build a random integer array, regenerate it until the
 * search answer has the wanted form, then pass the array with Data and the answer with Res, and
 * set the test count. TaskC2 retries until a 4 is present and reports its last index. TaskC3 and
 * TaskC4 first pick a target index, or -1 for no match, and retry until the first odd or last even
 * element sits exactly there. Each search predicate has a twin that the result call uses, so the
 * reported answer is the index the loop waited for.
 */
using System;
using PT4MakerNetX;
using System.Collections.Generic;
using System.Numerics;
using g = PABCSystem;
using j = PABCSystem_implementation______;

namespace PT4AArray
{
  public partial class PT4AArray
  {
    /// <summary>
    /// Task whose answer is the last index of the value 4. The retry loop makes sure a 4 is
    /// present, so the answer is never -1.
    /// </summary>
    public static void TaskC2()
    {
      // The task text is joined from ChrAnsi calls, with "\r" splitting it into lines; its
      // characters are passed through as they are.
      PT4MakerNetX.pt.NewTask(46, "Поиск в массиве", g.PABCSystem.ChrAnsi(176).ToString() + g.PABCSystem.ChrAnsi(179) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(180)
        + g.PABCSystem.ChrAnsi(135) + g.PABCSystem.ChrAnsi(174) + g.PABCSystem.ChrAnsi(170) + g.PABCSystem.ChrAnsi(235)
        + g.PABCSystem.ChrAnsi(238) + g.PABCSystem.ChrAnsi(167) + g.PABCSystem.ChrAnsi(241) + g.PABCSystem.ChrAnsi(163)
        + g.PABCSystem.ChrAnsi(169) + g.PABCSystem.ChrAnsi(174) + g.PABCSystem.ChrAnsi(183) + g.PABCSystem.ChrAnsi(184)
        + g.PABCSystem.ChrAnsi(228) + g.PABCSystem.ChrAnsi(35) + g.PABCSystem.ChrAnsi(35) + g.PABCSystem.ChrAnsi(43)
        + g.PABCSystem.ChrAnsi(39) + g.PABCSystem.ChrAnsi(42) + g.PABCSystem.ChrAnsi(129) + g.PABCSystem.ChrAnsi(230)
        + g.PABCSystem.ChrAnsi(209) + g.PABCSystem.ChrAnsi(165) + g.PABCSystem.ChrAnsi(166) + g.PABCSystem.ChrAnsi(88)
        + g.PABCSystem.ChrAnsi(238) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(173)
        + g.PABCSystem.ChrAnsi(129) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(166) + g.PABCSystem.ChrAnsi(229)
        + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(49) + g.PABCSystem.ChrAnsi(184) + g.PABCSystem.ChrAnsi(235)
        + "\r"
        + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(246) + g.PABCSystem.ChrAnsi(35)
        + g.PABCSystem.ChrAnsi(49) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(179) + g.PABCSystem.ChrAnsi(235)
        + g.PABCSystem.ChrAnsi(166) + g.PABCSystem.ChrAnsi(235) + g.PABCSystem.ChrAnsi(237) + g.PABCSystem.ChrAnsi(170)
        + g.PABCSystem.ChrAnsi(180) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(167) + g.PABCSystem.ChrAnsi(234)
        + g.PABCSystem.ChrAnsi(246) + g.PABCSystem.ChrAnsi(52) + g.PABCSystem.ChrAnsi(164) + g.PABCSystem.ChrAnsi(41)
        + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(38) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(36)
        + g.PABCSystem.ChrAnsi(245) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(236) + g.PABCSystem.ChrAnsi(177)
        + g.PABCSystem.ChrAnsi(237) + g.PABCSystem.ChrAnsi(168) + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(172)
        + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(227) + g.PABCSystem.ChrAnsi(184) + g.PABCSystem.ChrAnsi(144)
        + g.PABCSystem.ChrAnsi(231) + g.PABCSystem.ChrAnsi(178) + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(177)
        + g.PABCSystem.ChrAnsi(43) + g.PABCSystem.ChrAnsi(86) + g.PABCSystem.ChrAnsi(167) + g.PABCSystem.ChrAnsi(43)
        + g.PABCSystem.ChrAnsi(168) + g.PABCSystem.ChrAnsi(168) + g.PABCSystem.ChrAnsi(235) + g.PABCSystem.ChrAnsi(179)
        + g.PABCSystem.ChrAnsi(167) + g.PABCSystem.ChrAnsi(193) + g.PABCSystem.ChrAnsi(168) + g.PABCSystem.ChrAnsi(171)
        + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(44) + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(180)
        + g.PABCSystem.ChrAnsi(178));
      // Array length is drawn between 5 and 20, and stays fixed across regenerations below.
      int count = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
      // Elements come from the narrow range 2 to 5, so a 4 usually turns up within a few tries.
      int[] numbers = g.PABCSystem.ArrRandomInteger(count, 2, 5);
      while (true)
      {
        // LastIndexOf gives -1 when no element equals 4; any other result means the array is
        // usable and the loop ends.
        if (j.PABCSystem_implementation______.LastIndexOf<int>(numbers, 4) != -1)
          break;
        // A new array of the same length replaces the rejected one. The loop has no retry limit
        // and runs until a 4 appears.
        numbers = g.PABCSystem.ArrRandomInteger(count, 2, 5);
      }
      // The whole array goes out as input data, with no separate size line, unlike TaskC3 and
      // TaskC4.
      PT4MakerNetX.pt.Data((IEnumerable<int>) numbers);
      // The expected answer is recomputed on the accepted array. For [3, 4, 2, 4, 5] it is 3, the
      // zero-based position of the last 4.
      PT4MakerNetX.pt.Res("", (object) j.PABCSystem_implementation______.LastIndexOf<int>(numbers, 4));
      PT4MakerNetX.pt.SetTestCount(5);
    }

    public static void TaskC3()
    {
      PT4MakerNetX.pt.NewTask(46, "Поиск в массиве", g.PABCSystem.ChrAnsi(176).ToString() + g.PABCSystem.ChrAnsi(172) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(182)
        + g.PABCSystem.ChrAnsi(135) + g.PABCSystem.ChrAnsi(241) + g.PABCSystem.ChrAnsi(234) + g.PABCSystem.ChrAnsi(170)
        + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(167) + g.PABCSystem.ChrAnsi(230) + g.PABCSystem.ChrAnsi(171)
        + g.PABCSystem.ChrAnsi(164) + g.PABCSystem.ChrAnsi(181) + g.PABCSystem.ChrAnsi(183) + g.PABCSystem.ChrAnsi(173)
        + g.PABCSystem.ChrAnsi(41) + g.PABCSystem.ChrAnsi(234) + g.PABCSystem.ChrAnsi(232) + g.PABCSystem.ChrAnsi(43)
        + g.PABCSystem.ChrAnsi(35) + g.PABCSystem.ChrAnsi(126) + g.PABCSystem.ChrAnsi(38) + g.PABCSystem.ChrAnsi(171)
        + g.PABCSystem.ChrAnsi(41) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(84) + g.PABCSystem.ChrAnsi(165)
        + g.PABCSystem.ChrAnsi(234) + g.PABCSystem.ChrAnsi(233) + g.PABCSystem.ChrAnsi(167) + g.PABCSystem.ChrAnsi(135)
        + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(178) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(235)
        + g.PABCSystem.ChrAnsi(50) + g.PABCSystem.ChrAnsi(236) + g.PABCSystem.ChrAnsi(181)
        + "\r"
        + g.PABCSystem.ChrAnsi(35) + g.PABCSystem.ChrAnsi(181) + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(173)
        + g.PABCSystem.ChrAnsi(232) + g.PABCSystem.ChrAnsi(36) + g.PABCSystem.ChrAnsi(41) + g.PABCSystem.ChrAnsi(176)
        + g.PABCSystem.ChrAnsi(229) + g.PABCSystem.ChrAnsi(181) + g.PABCSystem.ChrAnsi(242) + g.PABCSystem.ChrAnsi(150)
        + g.PABCSystem.ChrAnsi(185) + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(165) + g.PABCSystem.ChrAnsi(117)
        + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(170) + g.PABCSystem.ChrAnsi(241)
        + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(227) + g.PABCSystem.ChrAnsi(240)
        + g.PABCSystem.ChrAnsi(41) + g.PABCSystem.ChrAnsi(169) + g.PABCSystem.ChrAnsi(172) + g.PABCSystem.ChrAnsi(175)
        + g.PABCSystem.ChrAnsi(169) + g.PABCSystem.ChrAnsi(233) + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(171)
        + g.PABCSystem.ChrAnsi(228) + g.PABCSystem.ChrAnsi(181) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(173)
        + g.PABCSystem.ChrAnsi(181) + g.PABCSystem.ChrAnsi(133) + g.PABCSystem.ChrAnsi(234) + g.PABCSystem.ChrAnsi(176)
        + g.PABCSystem.ChrAnsi(168) + g.PABCSystem.ChrAnsi(185) + g.PABCSystem.ChrAnsi(178)
        + "\r"
        + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(233) + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(41)
        + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(184) + g.PABCSystem.ChrAnsi(168)
        + g.PABCSystem.ChrAnsi(179) + g.PABCSystem.ChrAnsi(178) + g.PABCSystem.ChrAnsi(166) + g.PABCSystem.ChrAnsi(173)
        + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(181) + g.PABCSystem.ChrAnsi(178) + g.PABCSystem.ChrAnsi(235)
        + g.PABCSystem.ChrAnsi(41) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(232) + g.PABCSystem.ChrAnsi(43)
        + g.PABCSystem.ChrAnsi(168) + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(168)
        + g.PABCSystem.ChrAnsi(197) + g.PABCSystem.ChrAnsi(229) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(240)
        + g.PABCSystem.ChrAnsi(35) + g.PABCSystem.ChrAnsi(95) + g.PABCSystem.ChrAnsi(180) + g.PABCSystem.ChrAnsi(236)
        + g.PABCSystem.ChrAnsi(41) + g.PABCSystem.ChrAnsi(48) + g.PABCSystem.ChrAnsi(51) + g.PABCSystem.ChrAnsi(245)
        + g.PABCSystem.ChrAnsi(50) + g.PABCSystem.ChrAnsi(240) + g.PABCSystem.ChrAnsi(59));
      // Length between 5 and 10, kept across retries. Longer arrays make the rarer target patterns
      // below cost more tries.
      int count = PT4MakerNetX.PT4MakerNetX.Random(5, 10);
      // Values 0 to 99 hold fifty odd and fifty even numbers, so each element is odd about half
      // the time. Zero counts as even.
      int[] numbers = g.PABCSystem.ArrRandomInteger(count, 0, 99);
      // Random(0, 1) picks the case. A nonzero draw sets the target to -1, meaning no odd element
      // at all. A zero draw picks a position from 0 to count - 1 where the first odd element must
      // land.
      int expectedIndex = PT4MakerNetX.PT4MakerNetX.Random(0, 1) != 0 ? -1 : PT4MakerNetX.PT4MakerNetX.Random(0, count - 1);
      while (true)
      {
        // Arrays are redrawn until the first odd element's index equals the target. For target 2,
        // [4, 8, 7, 1, 6] is accepted, while [4, 7, 8, 1, 6] is redrawn because its first odd
        // element is at 1. Reaching target k needs k even elements and then an odd one, about a 1
        // in 2^(k+1) chance per draw. The -1 case needs every element even, about 1 in 2^count,
        // which is 1 in 1024 for count 10.
        if (j.PABCSystem_implementation______.FindIndex<int>(numbers, new Func<int, bool>(IsOddForSearch)) != expectedIndex)
          numbers = g.PABCSystem.ArrRandomInteger(count, 0, 99);
        else
          break;
      }
      // The length is shown as its own labelled data item before the elements.
      PT4MakerNetX.pt.Data("N = ", (object) count);
      PT4MakerNetX.pt.Data((IEnumerable<int>) numbers);
      // The answer uses IsOddForResult, which applies the same test as IsOddForSearch, so it
      // equals expectedIndex, including -1.
      PT4MakerNetX.pt.Res("", (object) j.PABCSystem_implementation______.FindIndex<int>(numbers, new Func<int, bool>(IsOddForResult)));
      PT4MakerNetX.pt.SetTestCount(5);
    }

    /// <summary>
    /// Predicate used only while the loop searches for a fitting array. It returns true for odd
    /// values, so FindIndex stops at the first odd element.
    /// </summary>
    public static bool IsOddForSearch(int number)
    {
      int Value = number;
      return g.PABCSystem.Odd(Value);
    }

    /// <summary>
    /// Same oddness test as IsOddForSearch, used when producing the reported answer. Changing one
    /// of the pair without the other would make the reported answer differ from the target the loop
    /// waited for.
    /// </summary>
    public static bool IsOddForResult(int number)
    {
      int Value = number;
      return g.PABCSystem.Odd(Value);
    }

    /// <summary>
    /// Task mirroring TaskC3 that searches from the end. The answer is the index of the last even
    /// element, or -1 when every element is odd.
    /// </summary>
    public static void TaskC4()
    {
      // Task text is joined from ChrAnsi calls the same way as in TaskC3; its first line uses the
      // same character codes as TaskC3's.
      PT4MakerNetX.pt.NewTask(46, "Поиск в массиве", g.PABCSystem.ChrAnsi(176).ToString() + g.PABCSystem.ChrAnsi(172) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(182)
        + g.PABCSystem.ChrAnsi(135) + g.PABCSystem.ChrAnsi(241) + g.PABCSystem.ChrAnsi(234) + g.PABCSystem.ChrAnsi(170)
        + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(167) + g.PABCSystem.ChrAnsi(230) + g.PABCSystem.ChrAnsi(171)
        + g.PABCSystem.ChrAnsi(164) + g.PABCSystem.ChrAnsi(181) + g.PABCSystem.ChrAnsi(183) + g.PABCSystem.ChrAnsi(173)
        + g.PABCSystem.ChrAnsi(41) + g.PABCSystem.ChrAnsi(234) + g.PABCSystem.ChrAnsi(232) + g.PABCSystem.ChrAnsi(43)
        + g.PABCSystem.ChrAnsi(35) + g.PABCSystem.ChrAnsi(126) + g.PABCSystem.ChrAnsi(38) + g.PABCSystem.ChrAnsi(171)
        + g.PABCSystem.ChrAnsi(41) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(84) + g.PABCSystem.ChrAnsi(165)
        + g.PABCSystem.ChrAnsi(234) + g.PABCSystem.ChrAnsi(233) + g.PABCSystem.ChrAnsi(167) + g.PABCSystem.ChrAnsi(135)
        + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(178) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(235)
        + g.PABCSystem.ChrAnsi(50) + g.PABCSystem.ChrAnsi(236) + g.PABCSystem.ChrAnsi(181)
        + "\r"
        + g.PABCSystem.ChrAnsi(35) + g.PABCSystem.ChrAnsi(180) + g.PABCSystem.ChrAnsi(168) + g.PABCSystem.ChrAnsi(174)
        + g.PABCSystem.ChrAnsi(36) + g.PABCSystem.ChrAnsi(232) + g.PABCSystem.ChrAnsi(174) + g.PABCSystem.ChrAnsi(169)
        + g.PABCSystem.ChrAnsi(174) + g.PABCSystem.ChrAnsi(166) + g.PABCSystem.ChrAnsi(242) + g.PABCSystem.ChrAnsi(181)
        + g.PABCSystem.ChrAnsi(168) + g.PABCSystem.ChrAnsi(236) + g.PABCSystem.ChrAnsi(180) + g.PABCSystem.ChrAnsi(176)
        + g.PABCSystem.ChrAnsi(101) + g.PABCSystem.ChrAnsi(174) + g.PABCSystem.ChrAnsi(243) + g.PABCSystem.ChrAnsi(35)
        + g.PABCSystem.ChrAnsi(228) + g.PABCSystem.ChrAnsi(176) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(42)
        + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(235) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(172)
        + g.PABCSystem.ChrAnsi(178) + g.PABCSystem.ChrAnsi(183) + g.PABCSystem.ChrAnsi(181) + g.PABCSystem.ChrAnsi(172)
        + g.PABCSystem.ChrAnsi(228) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(166) + g.PABCSystem.ChrAnsi(180)
        + g.PABCSystem.ChrAnsi(229) + g.PABCSystem.ChrAnsi(234) + g.PABCSystem.ChrAnsi(133) + g.PABCSystem.ChrAnsi(181)
        + g.PABCSystem.ChrAnsi(184) + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(184) + g.PABCSystem.ChrAnsi(178)
        + "\r"
        + g.PABCSystem.ChrAnsi(234) + g.PABCSystem.ChrAnsi(169) + g.PABCSystem.ChrAnsi(178) + g.PABCSystem.ChrAnsi(168)
        + g.PABCSystem.ChrAnsi(165) + g.PABCSystem.ChrAnsi(238) + g.PABCSystem.ChrAnsi(52) + g.PABCSystem.ChrAnsi(236)
        + g.PABCSystem.ChrAnsi(95) + g.PABCSystem.ChrAnsi(35) + g.PABCSystem.ChrAnsi(168) + g.PABCSystem.ChrAnsi(42)
        + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(171) + g.PABCSystem.ChrAnsi(41) + g.PABCSystem.ChrAnsi(177)
        + g.PABCSystem.ChrAnsi(175) + g.PABCSystem.ChrAnsi(232) + g.PABCSystem.ChrAnsi(43) + g.PABCSystem.ChrAnsi(176)
        + g.PABCSystem.ChrAnsi(229) + g.PABCSystem.ChrAnsi(42) + g.PABCSystem.ChrAnsi(51) + g.PABCSystem.ChrAnsi(48)
        + g.PABCSystem.ChrAnsi(180) + g.PABCSystem.ChrAnsi(184) + g.PABCSystem.ChrAnsi(174) + g.PABCSystem.ChrAnsi(178)
        + g.PABCSystem.ChrAnsi(179) + g.PABCSystem.ChrAnsi(229) + g.PABCSystem.ChrAnsi(177) + g.PABCSystem.ChrAnsi(181)
        + g.PABCSystem.ChrAnsi(178) + g.PABCSystem.ChrAnsi(230) + g.PABCSystem.ChrAnsi(174) + g.PABCSystem.ChrAnsi(248)
        + g.PABCSystem.ChrAnsi(59));
      // Length 5 to 10 with values 0 to 99, as in TaskC3, so evens and odds are equally likely.
      int count = PT4MakerNetX.PT4MakerNetX.Random(5, 10);
      int[] numbers = g.PABCSystem.ArrRandomInteger(count, 0, 99);
      // The target is -1, meaning all elements are odd, or a position that must hold the last even
      // element.
      int expectedIndex = PT4MakerNetX.PT4MakerNetX.Random(0, 1) != 0 ? -1 : PT4MakerNetX.PT4MakerNetX.Random(0, count - 1);
      while (true)
      {
        // Redraws until FindLastIndex with the even test equals the target. For target 1 in a
        // length-4 array, [3, 8, 5, 9] is accepted because 8 is even and every element after it is
        // odd. Target k needs the count - 1 - k trailing elements odd, so positions near the end
        // are found sooner.
        if (j.PABCSystem_implementation______.FindLastIndex<int>(numbers, new Func<int, bool>(IsEvenForSearch)) != expectedIndex)
          numbers = g.PABCSystem.ArrRandomInteger(count, 0, 99);
        else
          break;
      }
      PT4MakerNetX.pt.Data("N = ", (object) count);
      PT4MakerNetX.pt.Data((IEnumerable<int>) numbers);
      // IsEvenForResult uses the same test as IsEvenForSearch, so the reported last even index
      // matches expectedIndex.
      PT4MakerNetX.pt.Res("", (object) j.PABCSystem_implementation______.FindLastIndex<int>(numbers, new Func<int, bool>(IsEvenForResult)));
      PT4MakerNetX.pt.SetTestCount(5);
    }

    /// <summary>
    /// True when Odd is false, so 0 counts as even. It drives the regeneration loop in TaskC4.
    /// </summary>
    public static bool IsEvenForSearch(int number)
    {
      int Value = number;
      return !g.PABCSystem.Odd(Value);
    }

    /// <summary>
    /// The twin of IsEvenForSearch used for the reported result. Both must stay the same for the
    /// answer to match the loop's target.
    /// </summary>
    public static bool IsEvenForResult(int number)
    {
      int Value = number;
      return !g.PABCSystem.Odd(Value);
    }
  }
}
