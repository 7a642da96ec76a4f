/*
 * Builds two generated exercises on searching an integer array, each registered as a task on the
 * `pt` object with a header assembled from character codes. Each method follows the same order:
 * register the task text, pick an array size and a target answer, regenerate random arrays until
 * the search result matches that target, then publish the size, the array and the expected result.
 * TaskC5 searches for the first element divisible by 3, and TaskC6 searches for the last element
 * divisible by 5. Apart from `pt`, the two methods share no state, so each can run on its own.
 */
using System;
using PT4MakerNetX;

namespace PT4AArray
{
    public partial class PT4AArray
    {
        /// <summary>
        /// Builds one exercise whose expected answer is the index of the first element divisible by
        /// 3 in a random array, or -1 when no element is. The array is chosen to fit a target
        /// answer picked in advance, rather than computing the answer from whatever array comes
        /// out, so tests with no matching element turn up about half the time instead of rarely.
        /// </summary>
        public static void TaskC5()
        {
            // Registers the task before any data is produced. The arguments are 46, the topic
            // string and a body assembled character by character through ChrAnsi, with "\r" placed
            // between segments to break the body into separate lines. ChrAnsi(176) is converted
            // with ToString() first so that every later + is string concatenation rather than char
            // arithmetic. Edit the codes only together with the text they are meant to form.
            pt.NewTask(46, "Поиск в массиве", 
                    PABCSystem.PABCSystem.ChrAnsi(176).ToString()
                    + PABCSystem.PABCSystem.ChrAnsi(172)
                    + PABCSystem.PABCSystem.ChrAnsi(175)
                    + PABCSystem.PABCSystem.ChrAnsi(182)
                    + PABCSystem.PABCSystem.ChrAnsi(135)
                    + PABCSystem.PABCSystem.ChrAnsi(241)
                    + PABCSystem.PABCSystem.ChrAnsi(234)
                    + PABCSystem.PABCSystem.ChrAnsi(170)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(167)
                    + PABCSystem.PABCSystem.ChrAnsi(230)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(164)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + PABCSystem.PABCSystem.ChrAnsi(183)
                    + PABCSystem.PABCSystem.ChrAnsi(173)
                    + PABCSystem.PABCSystem.ChrAnsi(41)
                    + PABCSystem.PABCSystem.ChrAnsi(234)
                    + PABCSystem.PABCSystem.ChrAnsi(232)
                    + PABCSystem.PABCSystem.ChrAnsi(43)
                    + PABCSystem.PABCSystem.ChrAnsi(35)
                    + PABCSystem.PABCSystem.ChrAnsi(126)
                    + PABCSystem.PABCSystem.ChrAnsi(38)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(41)
                    + PABCSystem.PABCSystem.ChrAnsi(175)
                    + PABCSystem.PABCSystem.ChrAnsi(84)
                    + PABCSystem.PABCSystem.ChrAnsi(165)
                    + PABCSystem.PABCSystem.ChrAnsi(234)
                    + PABCSystem.PABCSystem.ChrAnsi(233)
                    + PABCSystem.PABCSystem.ChrAnsi(167)
                    + PABCSystem.PABCSystem.ChrAnsi(135)
                    + PABCSystem.PABCSystem.ChrAnsi(177)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(235)
                    + PABCSystem.PABCSystem.ChrAnsi(50)
                    + PABCSystem.PABCSystem.ChrAnsi(236)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + "\r"
                    + PABCSystem.PABCSystem.ChrAnsi(35)
                    + PABCSystem.PABCSystem.ChrAnsi(233)
                    + PABCSystem.PABCSystem.ChrAnsi(182)
                    + PABCSystem.PABCSystem.ChrAnsi(41)
                    + PABCSystem.PABCSystem.ChrAnsi(169)
                    + PABCSystem.PABCSystem.ChrAnsi(172)
                    + PABCSystem.PABCSystem.ChrAnsi(175)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(235)
                    + PABCSystem.PABCSystem.ChrAnsi(170)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + PABCSystem.PABCSystem.ChrAnsi(228)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(240)
                    + PABCSystem.PABCSystem.ChrAnsi(170)
                    + PABCSystem.PABCSystem.ChrAnsi(177)
                    + PABCSystem.PABCSystem.ChrAnsi(41)
                    + PABCSystem.PABCSystem.ChrAnsi(36)
                    + PABCSystem.PABCSystem.ChrAnsi(232)
                    + PABCSystem.PABCSystem.ChrAnsi(173)
                    + PABCSystem.PABCSystem.ChrAnsi(230)
                    + PABCSystem.PABCSystem.ChrAnsi(43)
                    + PABCSystem.PABCSystem.ChrAnsi(175)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(227)
                    + PABCSystem.PABCSystem.ChrAnsi(173)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(234)
                    + PABCSystem.PABCSystem.ChrAnsi(133)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + PABCSystem.PABCSystem.ChrAnsi(170)
                    + PABCSystem.PABCSystem.ChrAnsi(48)
                    + PABCSystem.PABCSystem.ChrAnsi(55)
                    + PABCSystem.PABCSystem.ChrAnsi(62)
                    + PABCSystem.PABCSystem.ChrAnsi(242)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + PABCSystem.PABCSystem.ChrAnsi(168)
                    + PABCSystem.PABCSystem.ChrAnsi(227)
                    + PABCSystem.PABCSystem.ChrAnsi(230)
                    + PABCSystem.PABCSystem.ChrAnsi(165)
                    + PABCSystem.PABCSystem.ChrAnsi(193)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(177)
                    + PABCSystem.PABCSystem.ChrAnsi(184)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(185)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + "\r"
                    + PABCSystem.PABCSystem.ChrAnsi(173)
                    + PABCSystem.PABCSystem.ChrAnsi(172)
                    + PABCSystem.PABCSystem.ChrAnsi(36)
                    + PABCSystem.PABCSystem.ChrAnsi(239)
                    + PABCSystem.PABCSystem.ChrAnsi(51)
                    + PABCSystem.PABCSystem.ChrAnsi(48)
                    + PABCSystem.PABCSystem.ChrAnsi(235)
                    + PABCSystem.PABCSystem.ChrAnsi(168)
                    + PABCSystem.PABCSystem.ChrAnsi(240)
                    + PABCSystem.PABCSystem.ChrAnsi(179)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + PABCSystem.PABCSystem.ChrAnsi(142)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(180)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(185)
                    + PABCSystem.PABCSystem.ChrAnsi(168)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(56)
                    + PABCSystem.PABCSystem.ChrAnsi(182)
                    + PABCSystem.PABCSystem.ChrAnsi(232)
                    + PABCSystem.PABCSystem.ChrAnsi(43)
                    + PABCSystem.PABCSystem.ChrAnsi(229)
                    + PABCSystem.PABCSystem.ChrAnsi(229)
                    + PABCSystem.PABCSystem.ChrAnsi(182)
                    + PABCSystem.PABCSystem.ChrAnsi(164)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + PABCSystem.PABCSystem.ChrAnsi(36)
                    + PABCSystem.PABCSystem.ChrAnsi(233)
                    + PABCSystem.PABCSystem.ChrAnsi(227)
                    + PABCSystem.PABCSystem.ChrAnsi(35)
                    + PABCSystem.PABCSystem.ChrAnsi(95)
                    + PABCSystem.PABCSystem.ChrAnsi(242)
                    + PABCSystem.PABCSystem.ChrAnsi(172)
                    + PABCSystem.PABCSystem.ChrAnsi(182)
                    + PABCSystem.PABCSystem.ChrAnsi(230)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(41)
                    + PABCSystem.PABCSystem.ChrAnsi(174)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(43)
                    + PABCSystem.PABCSystem.ChrAnsi(59));
            // The array length n lies between 5 and 10, so the array is never empty and index 0
            // always exists.
            int n = PT4MakerNetX.PT4MakerNetX.Random(5, 10);
            // This is only a first draft of the array, because the loop below replaces it until
            // its search result matches the target.
            int[] M = PABCSystem.PABCSystem.ArrRandomInteger(n, 0, 99);
            // Flips a coin: with outcome 0 the target is a random index from 0 to n-1, and
            // otherwise it is -1, meaning no element may be divisible by 3. For example, with n =
            // 7 a first draw of 0 and a second draw of 4 make ans = 4.
            int ans = PT4MakerNetX.PT4MakerNetX.Random(0, 1) == 0 ? PT4MakerNetX.PT4MakerNetX.Random(0, n - 1) : -1;
            // Redraws the whole array until the first multiple of 3 sits exactly at ans, or until
            // none is present when ans is -1. The loop has no retry limit, so its run time depends
            // on the odds. 34 of the values 0..99 are multiples of 3, so about 66% of elements are
            // not. ans = -1 with n = 10 succeeds with chance 0.66^10 ≈ 0.016, about 64 draws. ans
            // = 9 needs nine misses then a hit, 0.66^9 × 0.34 ≈ 0.008, about 124 draws. ans = 0
            // succeeds with chance 0.34, about 3 draws.
            while (PABCSystem_implementation______.PABCSystem_implementation______.FindIndex(M, a => a % 3 == 0) != ans)
                M = PABCSystem.PABCSystem.ArrRandomInteger(n, 0, 99);
            // The size is published before the elements, and the order of these Data calls sets
            // the order in which the values are presented.
            pt.Data("N = ", n);
            pt.Data(M);
            // Recomputes the first-index search on the final array rather than reusing ans. After
            // the loop both values are equal, so either one gives the same expected result. If the
            // predicate is changed, it must be changed both here and in the loop condition, or the
            // loop could target a different answer from the one reported.
            pt.Res("", PABCSystem_implementation______.PABCSystem_implementation______.FindIndex(M, a=>a%3==0));
            // Asks for five test runs, so five arrays are generated this way, each with its own
            // coin flip for whether the answer is an index or -1.
            pt.SetTestCount(5);
        }
        
        /// <summary>
        /// Mirrors TaskC5 but asks for the index of the last element divisible by 5, or -1 if no
        /// element is. Because the search runs from the end, the hardest targets to generate are
        /// the early indices, whereas for TaskC5 they are the late ones.
        /// </summary>
        public static void TaskC6()
        {
            // Same registration pattern as in TaskC5: the number 46, the same topic string and a
            // ChrAnsi-built body split into lines by "\r". Only the character codes differ, and
            // the leading ToString() again keeps the whole expression as string concatenation.
            pt.NewTask(46, "Поиск в массиве",
                    PABCSystem.PABCSystem.ChrAnsi(176).ToString()
                    + PABCSystem.PABCSystem.ChrAnsi(236)
                    + PABCSystem.PABCSystem.ChrAnsi(88)
                    + PABCSystem.PABCSystem.ChrAnsi(38)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(169)
                    + PABCSystem.PABCSystem.ChrAnsi(175)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + PABCSystem.PABCSystem.ChrAnsi(175)
                    + PABCSystem.PABCSystem.ChrAnsi(167)
                    + PABCSystem.PABCSystem.ChrAnsi(233)
                    + PABCSystem.PABCSystem.ChrAnsi(234)
                    + PABCSystem.PABCSystem.ChrAnsi(165)
                    + PABCSystem.PABCSystem.ChrAnsi(130)
                    + PABCSystem.PABCSystem.ChrAnsi(42)
                    + PABCSystem.PABCSystem.ChrAnsi(241)
                    + PABCSystem.PABCSystem.ChrAnsi(135)
                    + PABCSystem.PABCSystem.ChrAnsi(182)
                    + PABCSystem.PABCSystem.ChrAnsi(238)
                    + PABCSystem.PABCSystem.ChrAnsi(136)
                    + PABCSystem.PABCSystem.ChrAnsi(240)
                    + PABCSystem.PABCSystem.ChrAnsi(232)
                    + PABCSystem.PABCSystem.ChrAnsi(43)
                    + PABCSystem.PABCSystem.ChrAnsi(35)
                    + PABCSystem.PABCSystem.ChrAnsi(170)
                    + PABCSystem.PABCSystem.ChrAnsi(228)
                    + PABCSystem.PABCSystem.ChrAnsi(235)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + PABCSystem.PABCSystem.ChrAnsi(177)
                    + PABCSystem.PABCSystem.ChrAnsi(35)
                    + PABCSystem.PABCSystem.ChrAnsi(235)
                    + PABCSystem.PABCSystem.ChrAnsi(238)
                    + PABCSystem.PABCSystem.ChrAnsi(167)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(174)
                    + PABCSystem.PABCSystem.ChrAnsi(55)
                    + PABCSystem.PABCSystem.ChrAnsi(169)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + PABCSystem.PABCSystem.ChrAnsi(183)
                    + PABCSystem.PABCSystem.ChrAnsi(173)
                    + PABCSystem.PABCSystem.ChrAnsi(169)
                    + PABCSystem.PABCSystem.ChrAnsi(163)
                    + PABCSystem.PABCSystem.ChrAnsi(236)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + "\r"
                    + PABCSystem.PABCSystem.ChrAnsi(35)
                    + PABCSystem.PABCSystem.ChrAnsi(179)
                    + PABCSystem.PABCSystem.ChrAnsi(185)
                    + PABCSystem.PABCSystem.ChrAnsi(163)
                    + PABCSystem.PABCSystem.ChrAnsi(174)
                    + PABCSystem.PABCSystem.ChrAnsi(36)
                    + PABCSystem.PABCSystem.ChrAnsi(232)
                    + PABCSystem.PABCSystem.ChrAnsi(174)
                    + PABCSystem.PABCSystem.ChrAnsi(174)
                    + PABCSystem.PABCSystem.ChrAnsi(229)
                    + PABCSystem.PABCSystem.ChrAnsi(184)
                    + PABCSystem.PABCSystem.ChrAnsi(190)
                    + PABCSystem.PABCSystem.ChrAnsi(242)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + PABCSystem.PABCSystem.ChrAnsi(174)
                    + PABCSystem.PABCSystem.ChrAnsi(177)
                    + PABCSystem.PABCSystem.ChrAnsi(183)
                    + PABCSystem.PABCSystem.ChrAnsi(180)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(173)
                    + PABCSystem.PABCSystem.ChrAnsi(174)
                    + PABCSystem.PABCSystem.ChrAnsi(50)
                    + PABCSystem.PABCSystem.ChrAnsi(51)
                    + PABCSystem.PABCSystem.ChrAnsi(163)
                    + PABCSystem.PABCSystem.ChrAnsi(228)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(42)
                    + PABCSystem.PABCSystem.ChrAnsi(185)
                    + PABCSystem.PABCSystem.ChrAnsi(172)
                    + PABCSystem.PABCSystem.ChrAnsi(241)
                    + PABCSystem.PABCSystem.ChrAnsi(175)
                    + PABCSystem.PABCSystem.ChrAnsi(172)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + PABCSystem.PABCSystem.ChrAnsi(235)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(42)
                    + PABCSystem.PABCSystem.ChrAnsi(172)
                    + PABCSystem.PABCSystem.ChrAnsi(228)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(166)
                    + PABCSystem.PABCSystem.ChrAnsi(233)
                    + PABCSystem.PABCSystem.ChrAnsi(38)
                    + PABCSystem.PABCSystem.ChrAnsi(168)
                    + PABCSystem.PABCSystem.ChrAnsi(234)
                    + PABCSystem.PABCSystem.ChrAnsi(133)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + PABCSystem.PABCSystem.ChrAnsi(175)
                    + PABCSystem.PABCSystem.ChrAnsi(243)
                    + PABCSystem.PABCSystem.ChrAnsi(227)
                    + PABCSystem.PABCSystem.ChrAnsi(184)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + "\r"
                    + PABCSystem.PABCSystem.ChrAnsi(173)
                    + PABCSystem.PABCSystem.ChrAnsi(172)
                    + PABCSystem.PABCSystem.ChrAnsi(36)
                    + PABCSystem.PABCSystem.ChrAnsi(239)
                    + PABCSystem.PABCSystem.ChrAnsi(51)
                    + PABCSystem.PABCSystem.ChrAnsi(48)
                    + PABCSystem.PABCSystem.ChrAnsi(184)
                    + PABCSystem.PABCSystem.ChrAnsi(168)
                    + PABCSystem.PABCSystem.ChrAnsi(240)
                    + PABCSystem.PABCSystem.ChrAnsi(179)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + PABCSystem.PABCSystem.ChrAnsi(206)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(180)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(141)
                    + PABCSystem.PABCSystem.ChrAnsi(168)
                    + PABCSystem.PABCSystem.ChrAnsi(232)
                    + PABCSystem.PABCSystem.ChrAnsi(56)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + PABCSystem.PABCSystem.ChrAnsi(232)
                    + PABCSystem.PABCSystem.ChrAnsi(43)
                    + PABCSystem.PABCSystem.ChrAnsi(229)
                    + PABCSystem.PABCSystem.ChrAnsi(229)
                    + PABCSystem.PABCSystem.ChrAnsi(182)
                    + PABCSystem.PABCSystem.ChrAnsi(164)
                    + PABCSystem.PABCSystem.ChrAnsi(178)
                    + PABCSystem.PABCSystem.ChrAnsi(181)
                    + PABCSystem.PABCSystem.ChrAnsi(36)
                    + PABCSystem.PABCSystem.ChrAnsi(233)
                    + PABCSystem.PABCSystem.ChrAnsi(242)
                    + PABCSystem.PABCSystem.ChrAnsi(35)
                    + PABCSystem.PABCSystem.ChrAnsi(95)
                    + PABCSystem.PABCSystem.ChrAnsi(242)
                    + PABCSystem.PABCSystem.ChrAnsi(172)
                    + PABCSystem.PABCSystem.ChrAnsi(182)
                    + PABCSystem.PABCSystem.ChrAnsi(230)
                    + PABCSystem.PABCSystem.ChrAnsi(171)
                    + PABCSystem.PABCSystem.ChrAnsi(41)
                    + PABCSystem.PABCSystem.ChrAnsi(174)
                    + PABCSystem.PABCSystem.ChrAnsi(176)
                    + PABCSystem.PABCSystem.ChrAnsi(43)
                    + PABCSystem.PABCSystem.ChrAnsi(59));
            // The length again runs from 5 to 10, which guarantees at least five candidate
            // positions for the target index.
            int n = PT4MakerNetX.PT4MakerNetX.Random(5, 10);
            // Draft array with values 0..99, to be replaced below until its last multiple of 5
            // falls where the target says.
            int[] M = PABCSystem.PABCSystem.ArrRandomInteger(n, 0, 99);
            // Same half-and-half choice as in TaskC5: either a concrete index from 0 to n-1 or -1
            // for an array without any multiple of 5.
            int ans = PT4MakerNetX.PT4MakerNetX.Random(0, 1) == 0 ? PT4MakerNetX.PT4MakerNetX.Random(0, n - 1) : -1;
            // Keeps redrawing until the last multiple of 5 is at ans. For a concrete index this
            // means the element at ans is divisible by 5 and every element after it is not. 20 of
            // the values 0..99 are multiples of 5, so an element misses with chance 0.8. ans = -1
            // with n = 10 succeeds with chance 0.8^10 ≈ 0.107, about 9 draws. ans = 0 with n = 10
            // needs a hit followed by nine misses, 0.2 × 0.8^9 ≈ 0.027, about 37 draws. ans = n-1
            // succeeds with chance 0.2, about 5 draws.
            while (PABCSystem_implementation______.PABCSystem_implementation______.FindLastIndex(M, a => a % 5 == 0) != ans)
                M = PABCSystem.PABCSystem.ArrRandomInteger(n, 0, 99);
            // Publishes N ahead of the elements, in the same order as TaskC5, so both tasks
            // present their data in the same layout.
            pt.Data("N = ", n);
            pt.Data(M);
            // The reported result is recomputed with the same predicate as the loop condition.
            // Elements are 0..99, so a % 5 is never negative and the test a%5==0 is exact.
            pt.Res("", PABCSystem_implementation______.PABCSystem_implementation______.FindLastIndex(M, a=>a%5==0));
            // Five test runs, each regenerating n, the target and a fitting array.
            pt.SetTestCount(5);
        }
    }
}
