/*
 * Sets up two generated exercises that pair a number from 1 to 4 with a Russian season name, one
 * in each direction. Both methods follow the same sequence: call pt.NewTask with group number 28,
 * a shared title and a description built from character codes; draw n; hand one value to pt.Data
 * and the other to pt.Res; then call pt.SetTestCount(9). TaskC03 sends n to Data and the season
 * word to Res, while TaskC04 swaps the two roles. Neither method reads or writes any field other
 * than pt, so each call stands alone and produces one variant from the random n.
 */
using System;
using j = PT4;
using xPT4MakerNetX;

namespace xPT4AExam
{
    using PT4 = global::PABCSystem;
    public partial class xPT4AExam
    {
        /// <summary>
        /// Maps a number to its season name. For example, if n is 3, the method sends 3 through
        /// pt.Data and "лето" (summer) through pt.Res. The method is static, takes no parameters
        /// and returns nothing, so its only effects are the calls it makes on pt.
        /// </summary>
        public static void TaskC03()
        {
            // TaskC04 passes the same group number 28 and title ("case statement, nested if
            // statements"), so keep them in step when editing either method. The description is
            // assembled from ChrAnsi results for a fixed list of numeric codes, and the literal
            // "\r" pieces split it into lines. The leading "" turns the whole expression into
            // string concatenation, so each character is appended rather than summed with the next
            // as a number. To change the text, you must change the code list, because there is no
            // readable literal.
            pt.NewTask(28, "Оператор case, вложенные операторы if",
"" + PT4.PABCSystem.ChrAnsi(170) + PT4.PABCSystem.ChrAnsi(236) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(38) +  PT4.PABCSystem.ChrAnsi(61) +  PT4.PABCSystem.ChrAnsi(173) +  PT4.PABCSystem.ChrAnsi(48) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(53) +  PT4.PABCSystem.ChrAnsi(50) +  PT4.PABCSystem.ChrAnsi(38) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(142) +  PT4.PABCSystem.ChrAnsi(227) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(54) +  PT4.PABCSystem.ChrAnsi(40) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(60) +  PT4.PABCSystem.ChrAnsi(218) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(54) +  PT4.PABCSystem.ChrAnsi(227) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(178) +  PT4.PABCSystem.ChrAnsi(166) +  PT4.PABCSystem.ChrAnsi(38) +  PT4.PABCSystem.ChrAnsi(228) +  PT4.PABCSystem.ChrAnsi(182) +  PT4.PABCSystem.ChrAnsi(51) +  PT4.PABCSystem.ChrAnsi(232) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(35) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(38) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(183) +  PT4.PABCSystem.ChrAnsi(178) +  PT4.PABCSystem.ChrAnsi(54) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(176) +  PT4.PABCSystem.ChrAnsi(40) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(229) +  PT4.PABCSystem.ChrAnsi(53) +  PT4.PABCSystem.ChrAnsi(35) +  PT4.PABCSystem.ChrAnsi(173) +  PT4.PABCSystem.ChrAnsi(56) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(41) +  PT4.PABCSystem.ChrAnsi(176) +  "\r" +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(41) +  PT4.PABCSystem.ChrAnsi(242) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(227) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(227) +  PT4.PABCSystem.ChrAnsi(241) +  PT4.PABCSystem.ChrAnsi(104) +  PT4.PABCSystem.ChrAnsi(124) +  PT4.PABCSystem.ChrAnsi(165) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(35) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(163) +  PT4.PABCSystem.ChrAnsi(226) +  PT4.PABCSystem.ChrAnsi(228) +  PT4.PABCSystem.ChrAnsi(183) +  PT4.PABCSystem.ChrAnsi(163) +  PT4.PABCSystem.ChrAnsi(146) +  PT4.PABCSystem.ChrAnsi(184) +  PT4.PABCSystem.ChrAnsi(244) +  PT4.PABCSystem.ChrAnsi(170) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(231) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(172) +  PT4.PABCSystem.ChrAnsi(52) +  PT4.PABCSystem.ChrAnsi(102) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(74) +  PT4.PABCSystem.ChrAnsi(181) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(183) +  PT4.PABCSystem.ChrAnsi(237) +  PT4.PABCSystem.ChrAnsi(173) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(68) +  PT4.PABCSystem.ChrAnsi(231) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(162) +  PT4.PABCSystem.ChrAnsi(228) +  PT4.PABCSystem.ChrAnsi(231) +  PT4.PABCSystem.ChrAnsi(105) +  PT4.PABCSystem.ChrAnsi(34) +  "\r" +  PT4.PABCSystem.ChrAnsi(102) +  PT4.PABCSystem.ChrAnsi(66) +  PT4.PABCSystem.ChrAnsi(172) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(94) +  PT4.PABCSystem.ChrAnsi(72) +  PT4.PABCSystem.ChrAnsi(162) +  PT4.PABCSystem.ChrAnsi(47) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(98) +  PT4.PABCSystem.ChrAnsi(65) +  PT4.PABCSystem.ChrAnsi(171) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(233) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(58) +  PT4.PABCSystem.ChrAnsi(166) +  PT4.PABCSystem.ChrAnsi(95) +  PT4.PABCSystem.ChrAnsi(72) +  PT4.PABCSystem.ChrAnsi(50) +  PT4.PABCSystem.ChrAnsi(37) +  PT4.PABCSystem.ChrAnsi(101) +  PT4.PABCSystem.ChrAnsi(63) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(167) +  PT4.PABCSystem.ChrAnsi(236) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(95) +  PT4.PABCSystem.ChrAnsi(72) +  PT4.PABCSystem.ChrAnsi(50) +  PT4.PABCSystem.ChrAnsi(37) +  PT4.PABCSystem.ChrAnsi(101) +  PT4.PABCSystem.ChrAnsi(63) +  PT4.PABCSystem.ChrAnsi(182) +  PT4.PABCSystem.ChrAnsi(227) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(239) +  PT4.PABCSystem.ChrAnsi(102) +  PT4.PABCSystem.ChrAnsi(68) +  PT4.PABCSystem.ChrAnsi(51));

        // n comes from the Random helper with bounds 1 and 4. The switch below names a season only
        // for the values 1 through 4, so the bounds and the case labels must change together. A
        // value outside that set would match no case, and pt.Res would not be called for that run.
        int n = xPT4MakerNetX.xPT4MakerNetX.Random(1, 4);

            // n is passed before the switch runs, so in this method the Data call always comes
            // before the Res call. The empty first argument is passed unchanged.
            pt.Data("", n);
            // Seasons are numbered in calendar order starting from winter: 1 is winter (зима), 2
            // is spring (весна), 3 is summer (лето) and 4 is autumn (осень). Each case makes
            // exactly one Res call and then breaks, so a run that hits a case produces exactly one
            // result string.
            switch (n)
            {
                case 1: pt.Res("", "зима"); break;
                case 2: pt.Res("", "весна"); break;
                case 3: pt.Res("", "лето"); break;
                // Case 4 is the last label, and there is no default branch, so only the four
                // listed values produce a result.
                case 4: pt.Res("", "осень"); break;
            }
            // SetTestCount(9) runs last, after this run's data and result have been supplied.
            // TaskC04 uses the same count of 9.
            pt.SetTestCount(9);
        }
        
        /// <summary>
        /// Works as the inverse of TaskC03: the season word is the value handed to pt.Data, and n
        /// is the value handed to pt.Res. For example, if n is 2, the method sends 2 through pt.Res
        /// first and then "весна" (spring) through pt.Data.
        /// </summary>
        public static void TaskC04()
        {
            // Uses the same group number and title as TaskC03; only the description differs. That
            // description is again built from ChrAnsi codes, with "\r" pieces marking the line
            // breaks.
            pt.NewTask(28, "Оператор case, вложенные операторы if",
"" + PT4.PABCSystem.ChrAnsi(166) +  PT4.PABCSystem.ChrAnsi(183) + 
   PT4.PABCSystem.ChrAnsi(181) +  PT4.PABCSystem.ChrAnsi(178) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(171) +  PT4.PABCSystem.ChrAnsi(181) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(35) +  PT4.PABCSystem.ChrAnsi(230) +  PT4.PABCSystem.ChrAnsi(181) +  PT4.PABCSystem.ChrAnsi(181) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(166) +  PT4.PABCSystem.ChrAnsi(45) +  PT4.PABCSystem.ChrAnsi(45) +  PT4.PABCSystem.ChrAnsi(67) +  PT4.PABCSystem.ChrAnsi(63) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(170) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(170) +  PT4.PABCSystem.ChrAnsi(172) +  PT4.PABCSystem.ChrAnsi(171) +  PT4.PABCSystem.ChrAnsi(170) +  PT4.PABCSystem.ChrAnsi(163) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(226) +  PT4.PABCSystem.ChrAnsi(162) +  PT4.PABCSystem.ChrAnsi(35) +  PT4.PABCSystem.ChrAnsi(178) +  PT4.PABCSystem.ChrAnsi(142) +  "\r" +  PT4.PABCSystem.ChrAnsi(100) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(102) +  PT4.PABCSystem.ChrAnsi(178) +  PT4.PABCSystem.ChrAnsi(34) +  PT4.PABCSystem.ChrAnsi(182) +  PT4.PABCSystem.ChrAnsi(35) +  PT4.PABCSystem.ChrAnsi(236) +  PT4.PABCSystem.ChrAnsi(94) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(56) +  PT4.PABCSystem.ChrAnsi(232) +  PT4.PABCSystem.ChrAnsi(40) +  PT4.PABCSystem.ChrAnsi(228) +  PT4.PABCSystem.ChrAnsi(176) +  PT4.PABCSystem.ChrAnsi(166) +  PT4.PABCSystem.ChrAnsi(102) +  PT4.PABCSystem.ChrAnsi(245) +  PT4.PABCSystem.ChrAnsi(34) +  PT4.PABCSystem.ChrAnsi(235) +  PT4.PABCSystem.ChrAnsi(35) +  PT4.PABCSystem.ChrAnsi(184) +  PT4.PABCSystem.ChrAnsi(62) +  PT4.PABCSystem.ChrAnsi(165) +  PT4.PABCSystem.ChrAnsi(66) +  PT4.PABCSystem.ChrAnsi(171) +  PT4.PABCSystem.ChrAnsi(52) +  PT4.PABCSystem.ChrAnsi(171) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(230) +  PT4.PABCSystem.ChrAnsi(70) +  PT4.PABCSystem.ChrAnsi(101) +  PT4.PABCSystem.ChrAnsi(43) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(47) +  PT4.PABCSystem.ChrAnsi(90) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(97) +  PT4.PABCSystem.ChrAnsi(66) +  PT4.PABCSystem.ChrAnsi(95) +  PT4.PABCSystem.ChrAnsi(52) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(170) +  PT4.PABCSystem.ChrAnsi(234) +  PT4.PABCSystem.ChrAnsi(101) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(235) +  PT4.PABCSystem.ChrAnsi(65) +  PT4.PABCSystem.ChrAnsi(173) +  PT4.PABCSystem.ChrAnsi(178) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(65) +  PT4.PABCSystem.ChrAnsi(70) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(71) +  PT4.PABCSystem.ChrAnsi(42) +  "\r" +  PT4.PABCSystem.ChrAnsi(183) +  PT4.PABCSystem.ChrAnsi(237) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(173) +  PT4.PABCSystem.ChrAnsi(238) +  PT4.PABCSystem.ChrAnsi(184) +  PT4.PABCSystem.ChrAnsi(236) +  PT4.PABCSystem.ChrAnsi(38) +  PT4.PABCSystem.ChrAnsi(40) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(41) +  PT4.PABCSystem.ChrAnsi(172) +  PT4.PABCSystem.ChrAnsi(171) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(61) +  PT4.PABCSystem.ChrAnsi(234) +  PT4.PABCSystem.ChrAnsi(59) +  PT4.PABCSystem.ChrAnsi(50) +  PT4.PABCSystem.ChrAnsi(40) +  PT4.PABCSystem.ChrAnsi(54) +  PT4.PABCSystem.ChrAnsi(37) +  PT4.PABCSystem.ChrAnsi(50) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(176) +  PT4.PABCSystem.ChrAnsi(37) +  PT4.PABCSystem.ChrAnsi(166) +  PT4.PABCSystem.ChrAnsi(176) +  PT4.PABCSystem.ChrAnsi(235) +  PT4.PABCSystem.ChrAnsi(164) +  PT4.PABCSystem.ChrAnsi(110) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(176) +  PT4.PABCSystem.ChrAnsi(54) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(146) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(162) +  PT4.PABCSystem.ChrAnsi(245) +  PT4.PABCSystem.ChrAnsi(47) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(173) +  PT4.PABCSystem.ChrAnsi(169) +  PT4.PABCSystem.ChrAnsi(178) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(166) +  PT4.PABCSystem.ChrAnsi(173) +  PT4.PABCSystem.ChrAnsi(34) +  PT4.PABCSystem.ChrAnsi(60) +  PT4.PABCSystem.ChrAnsi(47) +  PT4.PABCSystem.ChrAnsi(56) +  PT4.PABCSystem.ChrAnsi(60) +  PT4.PABCSystem.ChrAnsi(35) +  PT4.PABCSystem.ChrAnsi(182) +  PT4.PABCSystem.ChrAnsi(237) +  PT4.PABCSystem.ChrAnsi(183) +  PT4.PABCSystem.ChrAnsi(234) +  PT4.PABCSystem.ChrAnsi(176) +  PT4.PABCSystem.ChrAnsi(168) +  PT4.PABCSystem.ChrAnsi(232) +  PT4.PABCSystem.ChrAnsi(245) +  PT4.PABCSystem.ChrAnsi(111) +  PT4.PABCSystem.ChrAnsi(227) +  PT4.PABCSystem.ChrAnsi(232) +  PT4.PABCSystem.ChrAnsi(38) +  PT4.PABCSystem.ChrAnsi(186) +  PT4.PABCSystem.ChrAnsi(183) +  PT4.PABCSystem.ChrAnsi(242) +  PT4.PABCSystem.ChrAnsi(244) +  PT4.PABCSystem.ChrAnsi(231) +  "\r" +  PT4.PABCSystem.ChrAnsi(231) +  PT4.PABCSystem.ChrAnsi(111) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(170) +  PT4.PABCSystem.ChrAnsi(163) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(48) +  PT4.PABCSystem.ChrAnsi(185) +  PT4.PABCSystem.ChrAnsi(214) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(234) +  PT4.PABCSystem.ChrAnsi(84) +  PT4.PABCSystem.ChrAnsi(42) +  PT4.PABCSystem.ChrAnsi(102) +  PT4.PABCSystem.ChrAnsi(229) +  PT4.PABCSystem.ChrAnsi(103) +  PT4.PABCSystem.ChrAnsi(238) +  PT4.PABCSystem.ChrAnsi(202) +  PT4.PABCSystem.ChrAnsi(183) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(111) +  PT4.PABCSystem.ChrAnsi(227) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(249) +  PT4.PABCSystem.ChrAnsi(230) +  PT4.PABCSystem.ChrAnsi(40) +  PT4.PABCSystem.ChrAnsi(162) +  PT4.PABCSystem.ChrAnsi(86) +  PT4.PABCSystem.ChrAnsi(234) +  PT4.PABCSystem.ChrAnsi(103) +  PT4.PABCSystem.ChrAnsi(234) +  PT4.PABCSystem.ChrAnsi(34) +  PT4.PABCSystem.ChrAnsi(174) +  PT4.PABCSystem.ChrAnsi(246) +  PT4.PABCSystem.ChrAnsi(113) +  PT4.PABCSystem.ChrAnsi(176) +  PT4.PABCSystem.ChrAnsi(162) +  PT4.PABCSystem.ChrAnsi(38) +  PT4.PABCSystem.ChrAnsi(183) +  PT4.PABCSystem.ChrAnsi(241) +  PT4.PABCSystem.ChrAnsi(172) +  PT4.PABCSystem.ChrAnsi(97) +  PT4.PABCSystem.ChrAnsi(180) +  PT4.PABCSystem.ChrAnsi(93) +  PT4.PABCSystem.ChrAnsi(163) +  PT4.PABCSystem.ChrAnsi(66) +  PT4.PABCSystem.ChrAnsi(170) +  PT4.PABCSystem.ChrAnsi(173) +  PT4.PABCSystem.ChrAnsi(114) +  PT4.PABCSystem.ChrAnsi(35) +  PT4.PABCSystem.ChrAnsi(178) +  PT4.PABCSystem.ChrAnsi(167) +  PT4.PABCSystem.ChrAnsi(176) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(92) +  PT4.PABCSystem.ChrAnsi(175) +  PT4.PABCSystem.ChrAnsi(122) +  PT4.PABCSystem.ChrAnsi(171) +  PT4.PABCSystem.ChrAnsi(118) +  PT4.PABCSystem.ChrAnsi(101) +  PT4.PABCSystem.ChrAnsi(179) +  PT4.PABCSystem.ChrAnsi(119) +  PT4.PABCSystem.ChrAnsi(177) +  PT4.PABCSystem.ChrAnsi(150) +  PT4.PABCSystem.ChrAnsi(171) +  PT4.PABCSystem.ChrAnsi(235));

        // n is drawn the same way as in TaskC03, with bounds 1 and 4. The four cases below must
        // cover exactly the values Random can return, or some runs would send n to Res without
        // sending any word to Data.
        int n = xPT4MakerNetX.xPT4MakerNetX.Random(1, 4);
            // Here Res is called before the switch, so the Res call comes before the Data call,
            // which is the reverse of TaskC03. This works because n is known before the word is
            // chosen, so the answer can be sent first.
            pt.Res("", n);
            // Uses the same mapping as TaskC03: 1 is winter, 2 spring, 3 summer and 4 autumn. The
            // two tables must stay identical, or the two tasks would disagree about which number
            // names which season.
            switch (n)
            {
                case 1: pt.Data("", "зима"); break;
                case 2: pt.Data("", "весна"); break;
                case 3: pt.Data("", "лето"); break;
                // As in TaskC03, case 4 ends the switch with no default branch, so each value from
                // 1 to 4 sends exactly one word to pt.Data.
                case 4: pt.Data("", "осень"); break;
            }
            // Called last with the same count as TaskC03, after both values for this run have been
            // supplied.
            pt.SetTestCount(9);
        }
    }
}
