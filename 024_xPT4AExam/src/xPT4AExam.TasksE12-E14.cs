/*
 * Three static methods of the partial xPT4AExam class each call pt in the same order: NewTask with
 * a topic and a description assembled from ChrAnsi codes, then Data, then Res, then SetTestCount
 * with 9. TaskE12 and TaskE13 draw a random real start value X through xPT4MakerNetX.Random and
 * pass it to pt.Data while it is still unchanged. They then grow X by repeated multiplication and
 * pass the grown value to pt.Res. TaskE14 computes nothing: pt.Data receives two empty strings and
 * pt.Res receives an independently drawn integer. The methods share no state of their own beyond
 * pt.
 */
using System;
using PABCSystem;
using xPT4MakerNetX;

namespace xPT4AExam
{
    public partial class xPT4AExam
    {
        /// <summary>
        /// Задание 12
        /// </summary>
        public static void TaskE12()
        {
            
            // The description is not a literal: each character comes from PABCSystem.ChrAnsi
            // applied to a numeric code. The first one is turned into a string by char.ToString,
            // so the following + operators concatenate strings instead of adding char codes as
            // integers; removing that call would change the expression's type. The "\r" pieces
            // split the text into separate lines. The first argument 28 and the topic text are the
            // same in all three methods here.
            pt.NewTask(28, "Геометрическая прогрессия",
                char.ToString(PABCSystem.PABCSystem.ChrAnsi(166)) + PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(170) + PABCSystem.PABCSystem.ChrAnsi(243) + PABCSystem.PABCSystem.ChrAnsi(168) +
                PABCSystem.PABCSystem.ChrAnsi(232) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(181) + PABCSystem.PABCSystem.ChrAnsi(82) + PABCSystem.PABCSystem.ChrAnsi(35) +
                PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(40) + PABCSystem.PABCSystem.ChrAnsi(98) + PABCSystem.PABCSystem.ChrAnsi(49) +
                PABCSystem.PABCSystem.ChrAnsi(70) + PABCSystem.PABCSystem.ChrAnsi(45) + PABCSystem.PABCSystem.ChrAnsi(45) + PABCSystem.PABCSystem.ChrAnsi(67) + PABCSystem.PABCSystem.ChrAnsi(42) +
                PABCSystem.PABCSystem.ChrAnsi(46) + PABCSystem.PABCSystem.ChrAnsi(131) + PABCSystem.PABCSystem.ChrAnsi(125) + PABCSystem.PABCSystem.ChrAnsi(177) + PABCSystem.PABCSystem.ChrAnsi(230) +
                PABCSystem.PABCSystem.ChrAnsi(241) + PABCSystem.PABCSystem.ChrAnsi(171) + PABCSystem.PABCSystem.ChrAnsi(176) + PABCSystem.PABCSystem.ChrAnsi(176) + PABCSystem.PABCSystem.ChrAnsi(167) +
                PABCSystem.PABCSystem.ChrAnsi(235) + PABCSystem.PABCSystem.ChrAnsi(166) + PABCSystem.PABCSystem.ChrAnsi(167) + PABCSystem.PABCSystem.ChrAnsi(35) + PABCSystem.PABCSystem.ChrAnsi(178) +
                PABCSystem.PABCSystem.ChrAnsi(142) + "\r" +
                PABCSystem.PABCSystem.ChrAnsi(173) + PABCSystem.PABCSystem.ChrAnsi(170) + PABCSystem.PABCSystem.ChrAnsi(35) + PABCSystem.PABCSystem.ChrAnsi(244) + PABCSystem.PABCSystem.ChrAnsi(42) +
                PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(175) + PABCSystem.PABCSystem.ChrAnsi(40) + PABCSystem.PABCSystem.ChrAnsi(181) +
                PABCSystem.PABCSystem.ChrAnsi(179) + PABCSystem.PABCSystem.ChrAnsi(171) + PABCSystem.PABCSystem.ChrAnsi(175) + PABCSystem.PABCSystem.ChrAnsi(181) + PABCSystem.PABCSystem.ChrAnsi(34) +
                PABCSystem.PABCSystem.ChrAnsi(167) + PABCSystem.PABCSystem.ChrAnsi(173) + PABCSystem.PABCSystem.ChrAnsi(181) + PABCSystem.PABCSystem.ChrAnsi(229) + PABCSystem.PABCSystem.ChrAnsi(169) +
                PABCSystem.PABCSystem.ChrAnsi(167) + PABCSystem.PABCSystem.ChrAnsi(169) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(37) + PABCSystem.PABCSystem.ChrAnsi(140) +
                PABCSystem.PABCSystem.ChrAnsi(175) + PABCSystem.PABCSystem.ChrAnsi(146) + PABCSystem.PABCSystem.ChrAnsi(182) + PABCSystem.PABCSystem.ChrAnsi(232) + PABCSystem.PABCSystem.ChrAnsi(39) +
                PABCSystem.PABCSystem.ChrAnsi(230) + PABCSystem.PABCSystem.ChrAnsi(128) + PABCSystem.PABCSystem.ChrAnsi(232) + PABCSystem.PABCSystem.ChrAnsi(125) + PABCSystem.PABCSystem.ChrAnsi(168) +
                PABCSystem.PABCSystem.ChrAnsi(173) + PABCSystem.PABCSystem.ChrAnsi(161) + PABCSystem.PABCSystem.ChrAnsi(237) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(241) +
                PABCSystem.PABCSystem.ChrAnsi(169) + PABCSystem.PABCSystem.ChrAnsi(40) + PABCSystem.PABCSystem.ChrAnsi(179) + PABCSystem.PABCSystem.ChrAnsi(171) + PABCSystem.PABCSystem.ChrAnsi(177) +
                PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(229) + PABCSystem.PABCSystem.ChrAnsi(177) + PABCSystem.PABCSystem.ChrAnsi(59) + PABCSystem.PABCSystem.ChrAnsi(176) +
                PABCSystem.PABCSystem.ChrAnsi(227) + PABCSystem.PABCSystem.ChrAnsi(177) + PABCSystem.PABCSystem.ChrAnsi(179) + PABCSystem.PABCSystem.ChrAnsi(54) + PABCSystem.PABCSystem.ChrAnsi(61) +
                PABCSystem.PABCSystem.ChrAnsi(165) + PABCSystem.PABCSystem.ChrAnsi(190) + PABCSystem.PABCSystem.ChrAnsi(66) + PABCSystem.PABCSystem.ChrAnsi(98) + PABCSystem.PABCSystem.ChrAnsi(171) +
                PABCSystem.PABCSystem.ChrAnsi(35) + PABCSystem.PABCSystem.ChrAnsi(34) + PABCSystem.PABCSystem.ChrAnsi(38) + PABCSystem.PABCSystem.ChrAnsi(171) + PABCSystem.PABCSystem.ChrAnsi(171) +
                PABCSystem.PABCSystem.ChrAnsi(176) + PABCSystem.PABCSystem.ChrAnsi(51) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(174) +
                "\r" +
                PABCSystem.PABCSystem.ChrAnsi(54) + PABCSystem.PABCSystem.ChrAnsi(232) + PABCSystem.PABCSystem.ChrAnsi(34) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(150) +
                PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(52) + PABCSystem.PABCSystem.ChrAnsi(235) + PABCSystem.PABCSystem.ChrAnsi(163) +
                PABCSystem.PABCSystem.ChrAnsi(178) + PABCSystem.PABCSystem.ChrAnsi(230) + PABCSystem.PABCSystem.ChrAnsi(59) + PABCSystem.PABCSystem.ChrAnsi(170) + PABCSystem.PABCSystem.ChrAnsi(118) +
                PABCSystem.PABCSystem.ChrAnsi(102) + PABCSystem.PABCSystem.ChrAnsi(34) + PABCSystem.PABCSystem.ChrAnsi(241) + PABCSystem.PABCSystem.ChrAnsi(168) + PABCSystem.PABCSystem.ChrAnsi(51) +
                PABCSystem.PABCSystem.ChrAnsi(92) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(63) + PABCSystem.PABCSystem.ChrAnsi(35) +
                PABCSystem.PABCSystem.ChrAnsi(46) + PABCSystem.PABCSystem.ChrAnsi(162) + PABCSystem.PABCSystem.ChrAnsi(165) + PABCSystem.PABCSystem.ChrAnsi(52) + PABCSystem.PABCSystem.ChrAnsi(169) +
                PABCSystem.PABCSystem.ChrAnsi(101) + PABCSystem.PABCSystem.ChrAnsi(86) + PABCSystem.PABCSystem.ChrAnsi(162) + PABCSystem.PABCSystem.ChrAnsi(41) + PABCSystem.PABCSystem.ChrAnsi(176) +
                PABCSystem.PABCSystem.ChrAnsi(56) + PABCSystem.PABCSystem.ChrAnsi(97) + PABCSystem.PABCSystem.ChrAnsi(170) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(51) +
                PABCSystem.PABCSystem.ChrAnsi(176) + PABCSystem.PABCSystem.ChrAnsi(177));
            
            // The start value is a real number drawn by xPT4MakerNetX.Random with bounds 1000.0
            // and 9999.0, so each generated run of the task gets a fresh X.
            double X=xPT4MakerNetX.xPT4MakerNetX.Random(1000.0, 9999.0);
            
            // X goes to pt.Data before the loop modifies it, so the value passed under the label
            // "X = " is the starting one. Moving this call below the loop would pass the already
            // grown value instead.
            pt.Data("X = ",X);
            
            
            // Exactly 20 passes, since i runs from 1 to 20 inclusive; i serves only as a counter
            // and is not used inside the body.
            for (int i=1;i<=20;i++)
            {
                // Each pass multiplies by 1.05, a 5% increase, so after the loop X equals the
                // start times 1.05^20, about 2.6533. Example: a start of 1000.0 ends near 2653.30,
                // and a start of 9999.0 ends near 26530.3. The product is built up step by step,
                // so its last bits may differ slightly from a single multiplication by
                // Math.Pow(1.05, 20).
                X *= 1.05;
            }
            
            
            // pt.Res receives the grown X, not the start value, with an empty label string; no
            // rounding is applied before the call.
            pt.Res("",X);
            // The value 9 is the same in all three methods of this file, and the call comes after
            // Data and Res.
            pt.SetTestCount(9);
        }


        /// <summary>
        /// Задание 13
        /// </summary>
        public static void TaskE13()
        {

            // This description is built the same way as in TaskE12: ChrAnsi codes are concatenated
            // into one string, with the first character converted by char.ToString and the lines
            // separated by "\r".
            pt.NewTask(28, "Геометрическая прогрессия",
                char.ToString(PABCSystem.PABCSystem.ChrAnsi(131)) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(181) + PABCSystem.PABCSystem.ChrAnsi(171) + PABCSystem.PABCSystem.ChrAnsi(168) +
                PABCSystem.PABCSystem.ChrAnsi(94) + PABCSystem.PABCSystem.ChrAnsi(34) + PABCSystem.PABCSystem.ChrAnsi(133) + PABCSystem.PABCSystem.ChrAnsi(206) + PABCSystem.PABCSystem.ChrAnsi(35) +
                PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(39) + PABCSystem.PABCSystem.ChrAnsi(98) + PABCSystem.PABCSystem.ChrAnsi(142) + PABCSystem.PABCSystem.ChrAnsi(49) +
                PABCSystem.PABCSystem.ChrAnsi(169) + PABCSystem.PABCSystem.ChrAnsi(170) + PABCSystem.PABCSystem.ChrAnsi(50) + PABCSystem.PABCSystem.ChrAnsi(235) + PABCSystem.PABCSystem.ChrAnsi(128) +
                PABCSystem.PABCSystem.ChrAnsi(54) + PABCSystem.PABCSystem.ChrAnsi(34) + PABCSystem.PABCSystem.ChrAnsi(243) + PABCSystem.PABCSystem.ChrAnsi(241) + PABCSystem.PABCSystem.ChrAnsi(35) +
                PABCSystem.PABCSystem.ChrAnsi(56) + PABCSystem.PABCSystem.ChrAnsi(125) + PABCSystem.PABCSystem.ChrAnsi(166) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(177) +
                PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(176) + PABCSystem.PABCSystem.ChrAnsi(232) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(232) +
                PABCSystem.PABCSystem.ChrAnsi(172) + PABCSystem.PABCSystem.ChrAnsi(167) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(185) + PABCSystem.PABCSystem.ChrAnsi(52) +
                PABCSystem.PABCSystem.ChrAnsi(40) + PABCSystem.PABCSystem.ChrAnsi(178) + PABCSystem.PABCSystem.ChrAnsi(136) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(177) +
                PABCSystem.PABCSystem.ChrAnsi(181) + PABCSystem.PABCSystem.ChrAnsi(167) + PABCSystem.PABCSystem.ChrAnsi(181) + PABCSystem.PABCSystem.ChrAnsi(244) + PABCSystem.PABCSystem.ChrAnsi(163) +
                PABCSystem.PABCSystem.ChrAnsi(170) + PABCSystem.PABCSystem.ChrAnsi(230) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(41) + PABCSystem.PABCSystem.ChrAnsi(177) +
                PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(175) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(176) +
                PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(179) + PABCSystem.PABCSystem.ChrAnsi(167) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(35) +
                PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(169) + "\r" +
                PABCSystem.PABCSystem.ChrAnsi(140) + PABCSystem.PABCSystem.ChrAnsi(241) + PABCSystem.PABCSystem.ChrAnsi(167) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(228) +
                PABCSystem.PABCSystem.ChrAnsi(234) + PABCSystem.PABCSystem.ChrAnsi(170) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(154) + PABCSystem.PABCSystem.ChrAnsi(170) +
                PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(166) + PABCSystem.PABCSystem.ChrAnsi(236) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(176) +
                PABCSystem.PABCSystem.ChrAnsi(176) + PABCSystem.PABCSystem.ChrAnsi(167) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(38) + PABCSystem.PABCSystem.ChrAnsi(165) +
                PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(177) + PABCSystem.PABCSystem.ChrAnsi(165) + PABCSystem.PABCSystem.ChrAnsi(173) + PABCSystem.PABCSystem.ChrAnsi(163) +
                PABCSystem.PABCSystem.ChrAnsi(52) + PABCSystem.PABCSystem.ChrAnsi(34) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(166) + PABCSystem.PABCSystem.ChrAnsi(173) +
                PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(232) + PABCSystem.PABCSystem.ChrAnsi(179) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(239) +
                PABCSystem.PABCSystem.ChrAnsi(178) + PABCSystem.PABCSystem.ChrAnsi(176) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(176) +
                PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(181) + PABCSystem.PABCSystem.ChrAnsi(229) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(165) +
                PABCSystem.PABCSystem.ChrAnsi(243) + PABCSystem.PABCSystem.ChrAnsi(227) + PABCSystem.PABCSystem.ChrAnsi(178) + PABCSystem.PABCSystem.ChrAnsi(232) + PABCSystem.PABCSystem.ChrAnsi(35) +
                PABCSystem.PABCSystem.ChrAnsi(59) + PABCSystem.PABCSystem.ChrAnsi(54) + PABCSystem.PABCSystem.ChrAnsi(53) + PABCSystem.PABCSystem.ChrAnsi(57) + PABCSystem.PABCSystem.ChrAnsi(51) +
                PABCSystem.PABCSystem.ChrAnsi(54) + "\r" +
                PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(167) + PABCSystem.PABCSystem.ChrAnsi(162) + PABCSystem.PABCSystem.ChrAnsi(234) + PABCSystem.PABCSystem.ChrAnsi(35) +
                PABCSystem.PABCSystem.ChrAnsi(101) + PABCSystem.PABCSystem.ChrAnsi(175) + PABCSystem.PABCSystem.ChrAnsi(54) + PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(171) +
                PABCSystem.PABCSystem.ChrAnsi(244) + PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(179) + PABCSystem.PABCSystem.ChrAnsi(153) + PABCSystem.PABCSystem.ChrAnsi(35) +
                PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(174) + PABCSystem.PABCSystem.ChrAnsi(171) + PABCSystem.PABCSystem.ChrAnsi(38) + PABCSystem.PABCSystem.ChrAnsi(150) +
                PABCSystem.PABCSystem.ChrAnsi(38) + PABCSystem.PABCSystem.ChrAnsi(181) + PABCSystem.PABCSystem.ChrAnsi(86) + PABCSystem.PABCSystem.ChrAnsi(173) + PABCSystem.PABCSystem.ChrAnsi(230) +
                PABCSystem.PABCSystem.ChrAnsi(78) + PABCSystem.PABCSystem.ChrAnsi(166) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(54) + PABCSystem.PABCSystem.ChrAnsi(230) +
                PABCSystem.PABCSystem.ChrAnsi(59) + PABCSystem.PABCSystem.ChrAnsi(171) + PABCSystem.PABCSystem.ChrAnsi(48) + PABCSystem.PABCSystem.ChrAnsi(169) + PABCSystem.PABCSystem.ChrAnsi(35) +
                PABCSystem.PABCSystem.ChrAnsi(235) + PABCSystem.PABCSystem.ChrAnsi(34) + PABCSystem.PABCSystem.ChrAnsi(176) + PABCSystem.PABCSystem.ChrAnsi(236) + PABCSystem.PABCSystem.ChrAnsi(163) +
                PABCSystem.PABCSystem.ChrAnsi(170) + PABCSystem.PABCSystem.ChrAnsi(175) + PABCSystem.PABCSystem.ChrAnsi(97) + PABCSystem.PABCSystem.ChrAnsi(245) + PABCSystem.PABCSystem.ChrAnsi(165) +
                PABCSystem.PABCSystem.ChrAnsi(92) + PABCSystem.PABCSystem.ChrAnsi(184) + PABCSystem.PABCSystem.ChrAnsi(37) + PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(168) +
                PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(177) + PABCSystem.PABCSystem.ChrAnsi(166) + PABCSystem.PABCSystem.ChrAnsi(229) +
                PABCSystem.PABCSystem.ChrAnsi(173) + PABCSystem.PABCSystem.ChrAnsi(180) + PABCSystem.PABCSystem.ChrAnsi(52) + PABCSystem.PABCSystem.ChrAnsi(38) + PABCSystem.PABCSystem.ChrAnsi(118) +
                PABCSystem.PABCSystem.ChrAnsi(166) + PABCSystem.PABCSystem.ChrAnsi(171) + PABCSystem.PABCSystem.ChrAnsi(177) + PABCSystem.PABCSystem.ChrAnsi(172) + PABCSystem.PABCSystem.ChrAnsi(176) +
                PABCSystem.PABCSystem.ChrAnsi(102) + PABCSystem.PABCSystem.ChrAnsi(179) + PABCSystem.PABCSystem.ChrAnsi(236) + PABCSystem.PABCSystem.ChrAnsi(178) + PABCSystem.PABCSystem.ChrAnsi(229) +
                PABCSystem.PABCSystem.ChrAnsi(183) + PABCSystem.PABCSystem.ChrAnsi(170) + PABCSystem.PABCSystem.ChrAnsi(176) + PABCSystem.PABCSystem.ChrAnsi(53) + PABCSystem.PABCSystem.ChrAnsi(175) +
                PABCSystem.PABCSystem.ChrAnsi(171) + PABCSystem.PABCSystem.ChrAnsi(34));
            // The upper bound here is 5000.0, below the loop threshold of 10000. So for any value
            // in this range the while loop below runs at least once, and the reported result
            // always differs from the data value.
            double X=xPT4MakerNetX.xPT4MakerNetX.Random(1000.0, 5000.0);
            
            // As in TaskE12, the value passed here is the start value, taken before the loop
            // changes X.
            pt.Data("X = ",X);
            
            
            // The condition uses <=, so a value exactly equal to 10000 is still multiplied once
            // more. The loop stops at the first X strictly above 10000. The previous X was at most
            // 10000 and one step multiplies by 1.1, so the final X always lies in the range
            // (10000, 11000].
            while (X<=10000)
            {
                // Each pass adds 10%. Example: a start of 5000 needs 8 passes. After 7 passes X is
                // about 9743.7, since 1.1^7 ≈ 1.9487. After 8 passes it is about 10717.9, since
                // 1.1^8 ≈ 2.1436. A start of 1000 needs 25 passes and ends near 10834.7. The
                // number of passes is not kept anywhere.
                X *= 1.1;
            }

            
            // pt.Res receives the first value above 10000, not the count of steps taken to reach
            // it. Reporting the count would need a separate counter inside the loop.
            pt.Res("",X);
            pt.SetTestCount(9);
        }
        

        /// <summary>
        /// Задание 14
        /// </summary>
        public static void TaskE14()
        {
            // The shorter description is built from ChrAnsi codes in the same way as the other
            // two. It contains no "\r" pieces, so it forms a single line.
            pt.NewTask( 28, "Геометрическая прогрессия",
                char.ToString(PABCSystem.PABCSystem.ChrAnsi(42)) + PABCSystem.PABCSystem.ChrAnsi(46) + PABCSystem.PABCSystem.ChrAnsi(72) + PABCSystem.PABCSystem.ChrAnsi(46) + PABCSystem.PABCSystem.ChrAnsi(67) +
                PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(46) + PABCSystem.PABCSystem.ChrAnsi(72) + PABCSystem.PABCSystem.ChrAnsi(138) + PABCSystem.PABCSystem.ChrAnsi(67) +
                PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(46) + PABCSystem.PABCSystem.ChrAnsi(72) + PABCSystem.PABCSystem.ChrAnsi(46) + PABCSystem.PABCSystem.ChrAnsi(40) +
                PABCSystem.PABCSystem.ChrAnsi(70) + PABCSystem.PABCSystem.ChrAnsi(45) + PABCSystem.PABCSystem.ChrAnsi(45) + PABCSystem.PABCSystem.ChrAnsi(67) + PABCSystem.PABCSystem.ChrAnsi(42) +
                PABCSystem.PABCSystem.ChrAnsi(46) + PABCSystem.PABCSystem.ChrAnsi(70) + PABCSystem.PABCSystem.ChrAnsi(39) + PABCSystem.PABCSystem.ChrAnsi(39) + PABCSystem.PABCSystem.ChrAnsi(69) +
                PABCSystem.PABCSystem.ChrAnsi(47) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(39) + PABCSystem.PABCSystem.ChrAnsi(39) + PABCSystem.PABCSystem.ChrAnsi(69) +
                PABCSystem.PABCSystem.ChrAnsi(47) + PABCSystem.PABCSystem.ChrAnsi(42) + PABCSystem.PABCSystem.ChrAnsi(39) + PABCSystem.PABCSystem.ChrAnsi(39) + PABCSystem.PABCSystem.ChrAnsi(69) +
                PABCSystem.PABCSystem.ChrAnsi(136));
            // Both arguments to pt.Data are empty strings. Unlike TaskE12 and TaskE13, no
            // generated value is passed here before the result.
            pt.Data("","");
            // The value given to pt.Res is drawn by Random with the integer arguments 10000 and
            // 99999. Nothing else in the method feeds into it, so it does not depend on anything
            // passed to pt.Data above.
            pt.Res("",xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999));
            // Called last, as in TaskE12 and TaskE13, with the same count 9.
            pt.SetTestCount(9);
        }
        
    }
}
