/*
 * Four task generators each draw a random positive integer x and pass it to pt.Data. They then
 * pass values built from x's digits with integer / and % to pt.Res. Every method keeps the same
 * call order: NewTask with a shared title and a description assembled character by character, then
 * Data, then Res, then SetTestCount. The methods share no state, and each draws its own x. TaskB01
 * to TaskB03 work on two-digit numbers, and TaskB04 works on three-digit numbers.
 */
using System;
using static PABCSystem.PABCSystem;

namespace xPT4AExam
{
    using xPT4MakerNetX;

    public partial class xPT4AExam
    {
        /// <summary>
        /// Splits a two-digit number into its tens digit and its units digit, and hands both to
        /// pt.Res as two separate values.
        /// </summary>
        public static void TaskB01()
        {
            // The description is concatenated from single characters produced by ChrAnsi codes.
            // The leading empty string matters: C# adds char plus char as an int, so without it
            // the first two characters would be summed numerically before any string appears. The
            // same pattern is repeated in every task below.
            pt.NewTask(0, "Операции div и mod", "" + Convert.ToChar(ChrAnsi(241)) + Convert.ToChar(ChrAnsi(41)) + Convert.ToChar(ChrAnsi(168)) + Convert.ToChar(ChrAnsi(178)) + Convert.ToChar(ChrAnsi(236)) + Convert.ToChar(ChrAnsi(242)) + Convert.ToChar(ChrAnsi(245)) 
+ Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(179)) + Convert.ToChar(ChrAnsi(170)) + Convert.ToChar(ChrAnsi(34)) + Convert.ToChar(ChrAnsi(168)) + Convert.ToChar(ChrAnsi(240)) + Convert.ToChar(ChrAnsi(169)) 
+ Convert.ToChar(ChrAnsi(185)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(59)) + Convert.ToChar(ChrAnsi(141)) + Convert.ToChar(ChrAnsi(172)) + Convert.ToChar(ChrAnsi(185)) + Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(183)) 
+ Convert.ToChar(ChrAnsi(241)) + Convert.ToChar(ChrAnsi(170)) + Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(164)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(180)) + Convert.ToChar(ChrAnsi(42)) + Convert.ToChar(ChrAnsi(178)) 
+ Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(240)) + Convert.ToChar(ChrAnsi(241)) + Convert.ToChar(ChrAnsi(184)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(180)) + Convert.ToChar(ChrAnsi(177)) 
+ Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(232)) + Convert.ToChar(ChrAnsi(43)) + Convert.ToChar(ChrAnsi(51)) + Convert.ToChar(ChrAnsi(185)) + Convert.ToChar(ChrAnsi(232)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(234)) 
+ Convert.ToChar(ChrAnsi(168)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(231)) + Convert.ToChar(ChrAnsi(42)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(43)) + Convert.ToChar(ChrAnsi(231)) + Convert.ToChar(ChrAnsi(49)) 
+ Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(37)) + Convert.ToChar(ChrAnsi(185)) + Convert.ToChar(ChrAnsi(178)) + Convert.ToChar(ChrAnsi(171)) + Convert.ToChar(ChrAnsi(35)) + Convert.ToChar(ChrAnsi(231)) + Convert.ToChar(ChrAnsi(233)) 
+ Convert.ToChar(ChrAnsi(36)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(186)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(239)) + Convert.ToChar(ChrAnsi(165)) + Convert.ToChar(ChrAnsi(171)) 
+ Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(232)) + Convert.ToChar(ChrAnsi(141)) + Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(177)));
            // The bounds 10 and 99 keep x a two-digit positive number. The digit arithmetic that
            // follows depends on that: x/10 is then a single digit from 1 to 9.
            int x = xPT4MakerNetX.Random(10, 99);
            pt.Data("", x);
            // Integer division on positive ints truncates and % gives the remainder. For x = 47
            // the tens digit is 47/10 = 4 and the units digit is 47%10 = 7. For x = 90 the results
            // are 9 and 0.
            pt.Res("", x/10, "", x%10);
            // The same count of 9 is used in all four tasks of this group.
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Builds a single value, the sum of the two digits of a two-digit number.
        /// </summary>
        public static void TaskB02()
        {
            pt.NewTask(0, "Операции div и mod", "" + Convert.ToChar(ChrAnsi(241)) + Convert.ToChar(ChrAnsi(41)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(172)) + Convert.ToChar(ChrAnsi(170)) + Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(179)) 
+ Convert.ToChar(ChrAnsi(170)) + Convert.ToChar(ChrAnsi(34)) + Convert.ToChar(ChrAnsi(38)) + Convert.ToChar(ChrAnsi(238)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(187)) + Convert.ToChar(ChrAnsi(141)) + Convert.ToChar(ChrAnsi(172)) 
+ Convert.ToChar(ChrAnsi(185)) + Convert.ToChar(ChrAnsi(230)) + Convert.ToChar(ChrAnsi(226)) + Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(164)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(180)) + Convert.ToChar(ChrAnsi(42)) 
+ Convert.ToChar(ChrAnsi(178)) + Convert.ToChar(ChrAnsi(171)) + Convert.ToChar(ChrAnsi(174)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(180)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(234)) 
+ Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(57)) + Convert.ToChar(ChrAnsi(38)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(168)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(231)) 
+ Convert.ToChar(ChrAnsi(42)) + Convert.ToChar(ChrAnsi(181)) + Convert.ToChar(ChrAnsi(49)) + Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(37)) + Convert.ToChar(ChrAnsi(185)) + Convert.ToChar(ChrAnsi(178)) + Convert.ToChar(ChrAnsi(178)) 
+ Convert.ToChar(ChrAnsi(231)) + Convert.ToChar(ChrAnsi(231)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(70)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(239)) + Convert.ToChar(ChrAnsi(174)) 
+ Convert.ToChar(ChrAnsi(235)) + Convert.ToChar(ChrAnsi(152)) + Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(177)));
            int x = xPT4MakerNetX.Random(10, 99);
            pt.Data("", x);
            // For x = 47 the value is 4 + 7 = 11. Over two-digit inputs the sum ranges from 1 (for
            // 10) up to 18 (for 99).
            pt.Res("", x/10 + x%10);
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Builds a single value, the product of the two digits of a two-digit number.
        /// </summary>
        public static void TaskB03()
        {
            pt.NewTask(0, "Операции div и mod", "" + Convert.ToChar(ChrAnsi(241)) + Convert.ToChar(ChrAnsi(41)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(179)) + Convert.ToChar(ChrAnsi(34)) + Convert.ToChar(ChrAnsi(170)) + Convert.ToChar(ChrAnsi(179)) 
+ Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(170)) + Convert.ToChar(ChrAnsi(169)) + Convert.ToChar(ChrAnsi(41)) + Convert.ToChar(ChrAnsi(180)) + Convert.ToChar(ChrAnsi(185)) + Convert.ToChar(ChrAnsi(172)) 
+ Convert.ToChar(ChrAnsi(141)) + Convert.ToChar(ChrAnsi(131)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(178)) + Convert.ToChar(ChrAnsi(229)) + Convert.ToChar(ChrAnsi(172)) + Convert.ToChar(ChrAnsi(178)) + Convert.ToChar(ChrAnsi(42)) 
+ Convert.ToChar(ChrAnsi(180)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(164)) + Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(167)) + Convert.ToChar(ChrAnsi(174)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(234)) 
+ Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(180)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(174)) + Convert.ToChar(ChrAnsi(50)) + Convert.ToChar(ChrAnsi(172)) + Convert.ToChar(ChrAnsi(231)) 
+ Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(168)) + Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(38)) + Convert.ToChar(ChrAnsi(184)) + Convert.ToChar(ChrAnsi(35)) + Convert.ToChar(ChrAnsi(178)) 
+ Convert.ToChar(ChrAnsi(178)) + Convert.ToChar(ChrAnsi(185)) + Convert.ToChar(ChrAnsi(37)) + Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(49)) + Convert.ToChar(ChrAnsi(172)) + Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(170)) 
+ Convert.ToChar(ChrAnsi(239)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(202)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(228)) + Convert.ToChar(ChrAnsi(238)) + Convert.ToChar(ChrAnsi(173)) 
+ Convert.ToChar(ChrAnsi(152)) + Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(177)));
            // Same range as in TaskB01, so x/10 is a nonzero tens digit and x%10 is the units
            // digit.
            int x = xPT4MakerNetX.Random(10, 99);
            pt.Data("", x);
            // The parentheses are required because *, / and % share one precedence level and group
            // left to right. For x = 47, (4)*(7) gives 28, while x/10*x%10 would compute 4*47 =
            // 188 and then 188%10 = 8. Any x ending in 0, such as 50, yields 0.
            pt.Res("", (x/10)*(x%10));
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Takes a three-digit number and hands its first digit and its last digit to pt.Res as two
        /// separate values.
        /// </summary>
        public static void TaskB04()
        {
            pt.NewTask(0, "Операции div и mod", "" + Convert.ToChar(ChrAnsi(241)) + Convert.ToChar(ChrAnsi(174)) + Convert.ToChar(ChrAnsi(35)) + Convert.ToChar(ChrAnsi(232)) + Convert.ToChar(ChrAnsi(230)) + Convert.ToChar(ChrAnsi(34)) + Convert.ToChar(ChrAnsi(170)) + Convert.ToChar(ChrAnsi(177)) 
+ Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(180)) + Convert.ToChar(ChrAnsi(42)) + Convert.ToChar(ChrAnsi(175)) + Convert.ToChar(ChrAnsi(183)) + Convert.ToChar(ChrAnsi(240)) + Convert.ToChar(ChrAnsi(249)) + Convert.ToChar(ChrAnsi(172)) 
+ Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(235)) + Convert.ToChar(ChrAnsi(37)) + Convert.ToChar(ChrAnsi(185)) + Convert.ToChar(ChrAnsi(172)) + Convert.ToChar(ChrAnsi(244)) + Convert.ToChar(ChrAnsi(241)) + Convert.ToChar(ChrAnsi(235)) 
+ Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(167)) + Convert.ToChar(ChrAnsi(40)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(62)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(184)) + Convert.ToChar(ChrAnsi(172)) 
+ Convert.ToChar(ChrAnsi(182)) + Convert.ToChar(ChrAnsi(240)) + Convert.ToChar(ChrAnsi(179)) + Convert.ToChar(ChrAnsi(172)) + Convert.ToChar(ChrAnsi(163)) + Convert.ToChar(ChrAnsi(177)) + Convert.ToChar(ChrAnsi(180)) + Convert.ToChar(ChrAnsi(176)) 
+ Convert.ToChar(ChrAnsi(230)) + Convert.ToChar(ChrAnsi(41)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(42)) + Convert.ToChar(ChrAnsi(230)) + Convert.ToChar(ChrAnsi(48)) + Convert.ToChar(ChrAnsi(232)) + Convert.ToChar(ChrAnsi(179)) 
+ Convert.ToChar(ChrAnsi(173)) + Convert.ToChar(ChrAnsi(235)) + Convert.ToChar(ChrAnsi(140)) + Convert.ToChar(ChrAnsi(231)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(170)) + Convert.ToChar(ChrAnsi(174)) + Convert.ToChar(ChrAnsi(238)) 
+ Convert.ToChar(ChrAnsi(115)) + Convert.ToChar(ChrAnsi(141)) + Convert.ToChar(ChrAnsi(172)) + Convert.ToChar(ChrAnsi(184)) + Convert.ToChar(ChrAnsi(231)) + Convert.ToChar(ChrAnsi(184)) + Convert.ToChar(ChrAnsi(50)) + Convert.ToChar(ChrAnsi(42)) 
+ Convert.ToChar(ChrAnsi(231)) + Convert.ToChar(ChrAnsi(233)) + Convert.ToChar(ChrAnsi(234)) + Convert.ToChar(ChrAnsi(168)) + Convert.ToChar(ChrAnsi(176)) + Convert.ToChar(ChrAnsi(174)) + Convert.ToChar(ChrAnsi(184)) + Convert.ToChar(ChrAnsi(168)) 
+ Convert.ToChar(ChrAnsi(239)) + Convert.ToChar(ChrAnsi(167)) + Convert.ToChar(ChrAnsi(43)) + Convert.ToChar(ChrAnsi(172)) + Convert.ToChar(ChrAnsi(177)));
            // Bounds of 100 and 999 make x three digits long, so dividing by 100 leaves exactly
            // one leading digit.
            int x = xPT4MakerNetX.Random(100, 999);
            pt.Data("", x);
            // x/100 drops the last two digits and x%10 keeps only the last one. For x = 385 the
            // values are 3 and 5. The middle digit is not used, and because x is at least 100 the
            // first value is never zero.
            pt.Res("", x/100, "", x%10);
            // Matches the test count of the other tasks in this group.
            pt.SetTestCount(9);
        }
    }
}
