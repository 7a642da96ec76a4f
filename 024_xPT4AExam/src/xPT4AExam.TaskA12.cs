/*
 * Registers one generated exercise through xPT4MakerNetX.pt: three side lengths as input and the
 * expected verdict on whether they form an isosceles triangle. The sides are drawn as a random
 * triple. Sometimes two of them are forced to be equal so that the isosceles answer also occurs.
 * The triple is then redrawn until it satisfies the strict triangle inequality. The calls on pt
 * run in a fixed order: NewTask, then Data with the three labelled values, then Res with the
 * expected answer, then SetTestCount. The method uses only local variables, and each call draws
 * new random values.
 */
using System;

namespace xPT4AExam
{
    using PABCSystem = global::PABCSystem.PABCSystem;
    public partial class xPT4AExam
    {
        /// <summary>
        /// Takes no arguments and returns nothing; every effect goes through the calls on
        /// xPT4MakerNetX.pt below.
        /// </summary>
        public static void TaskA12()
        {
            // The first argument is 0 and the second is the group title, "logical expressions and
            // conditional operators". The third argument is one string joined from the characters
            // PABCSystem.ChrAnsi returns for the listed codes. Three "\r" characters split it into
            // four segments. If ChrAnsi returns a char, calling ToString on the first result is
            // what makes the whole + chain string concatenation; adding two char values directly
            // would sum their codes instead.
            xPT4MakerNetX.pt.NewTask(0, "Логические выражения и условные операторы",
                 PABCSystem.ChrAnsi(176).ToString() +
                 PABCSystem.ChrAnsi(134) +
                 PABCSystem.ChrAnsi(228) +
                 PABCSystem.ChrAnsi(180) +
                 PABCSystem.ChrAnsi(228) +
                 PABCSystem.ChrAnsi(181) +
                 PABCSystem.ChrAnsi(129) +
                 PABCSystem.ChrAnsi(173) +
                 PABCSystem.ChrAnsi(234) +
                 PABCSystem.ChrAnsi(52) +
                 PABCSystem.ChrAnsi(166) +
                 PABCSystem.ChrAnsi(38) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(185) +
                 PABCSystem.ChrAnsi(39) +
                 PABCSystem.ChrAnsi(83) +
                 PABCSystem.ChrAnsi(141) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(134) +
                 PABCSystem.ChrAnsi(170) +
                 PABCSystem.ChrAnsi(180) +
                 PABCSystem.ChrAnsi(229) +
                 PABCSystem.ChrAnsi(246) +
                 PABCSystem.ChrAnsi(129) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(241) +
                 PABCSystem.ChrAnsi(75) +
                 PABCSystem.ChrAnsi(228) +
                 PABCSystem.ChrAnsi(181) +
                 PABCSystem.ChrAnsi(49) +
                 PABCSystem.ChrAnsi(183) +
                 PABCSystem.ChrAnsi(180) +
                 PABCSystem.ChrAnsi(134) +
                 PABCSystem.ChrAnsi(180) +
                 PABCSystem.ChrAnsi(41) +
                 PABCSystem.ChrAnsi(47) +
                 PABCSystem.ChrAnsi(240) +
                 PABCSystem.ChrAnsi(174) +
                 PABCSystem.ChrAnsi(184) +
                 PABCSystem.ChrAnsi(174) +
                 PABCSystem.ChrAnsi(34) +
                 PABCSystem.ChrAnsi(239) +
                 PABCSystem.ChrAnsi(168) +
                 PABCSystem.ChrAnsi(34) +
                 PABCSystem.ChrAnsi(180) +
                 PABCSystem.ChrAnsi(234) +
                 PABCSystem.ChrAnsi(164) +
                 PABCSystem.ChrAnsi(242) +
                 PABCSystem.ChrAnsi(168) +
                 PABCSystem.ChrAnsi(134) +
                 PABCSystem.ChrAnsi(37) +
                 PABCSystem.ChrAnsi(246) +
                 PABCSystem.ChrAnsi(71) +
                 PABCSystem.ChrAnsi(248) +
                 PABCSystem.ChrAnsi(168) +
                 PABCSystem.ChrAnsi(244) +
                 PABCSystem.ChrAnsi(36) +
                 PABCSystem.ChrAnsi(77) +
                 PABCSystem.ChrAnsi(231) +
                 PABCSystem.ChrAnsi(186) +
                 PABCSystem.ChrAnsi(164) +
                 PABCSystem.ChrAnsi(52) +
                 PABCSystem.ChrAnsi(228) +
                 PABCSystem.ChrAnsi(174) +
                 PABCSystem.ChrAnsi(231) +
                 PABCSystem.ChrAnsi(176) +
                 PABCSystem.ChrAnsi(39) +
                 PABCSystem.ChrAnsi(168) +
                 "\r" +
                 PABCSystem.ChrAnsi(170) +
                 PABCSystem.ChrAnsi(170) +
                 PABCSystem.ChrAnsi(177) +
                 PABCSystem.ChrAnsi(246) +
                 PABCSystem.ChrAnsi(173) +
                 PABCSystem.ChrAnsi(173) +
                 PABCSystem.ChrAnsi(231) +
                 PABCSystem.ChrAnsi(222) +
                 PABCSystem.ChrAnsi(230) +
                 PABCSystem.ChrAnsi(184) +
                 PABCSystem.ChrAnsi(167) +
                 PABCSystem.ChrAnsi(233) +
                 PABCSystem.ChrAnsi(247) +
                 PABCSystem.ChrAnsi(171) +
                 PABCSystem.ChrAnsi(51) +
                 PABCSystem.ChrAnsi(168) +
                 PABCSystem.ChrAnsi(233) +
                 PABCSystem.ChrAnsi(184) +
                 PABCSystem.ChrAnsi(232) +
                 PABCSystem.ChrAnsi(235) +
                 PABCSystem.ChrAnsi(183) +
                 PABCSystem.ChrAnsi(230) +
                 PABCSystem.ChrAnsi(165) +
                 PABCSystem.ChrAnsi(170) +
                 PABCSystem.ChrAnsi(40) +
                 PABCSystem.ChrAnsi(164) +
                 PABCSystem.ChrAnsi(171) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(177) +
                 PABCSystem.ChrAnsi(170) +
                 PABCSystem.ChrAnsi(185) +
                 PABCSystem.ChrAnsi(178) +
                 PABCSystem.ChrAnsi(177) +
                 PABCSystem.ChrAnsi(163) +
                 PABCSystem.ChrAnsi(231) +
                 PABCSystem.ChrAnsi(171) +
                 PABCSystem.ChrAnsi(178) +
                 PABCSystem.ChrAnsi(177) +
                 PABCSystem.ChrAnsi(181) +
                 PABCSystem.ChrAnsi(245) +
                 PABCSystem.ChrAnsi(181) +
                 PABCSystem.ChrAnsi(228) +
                 PABCSystem.ChrAnsi(234) +
                 PABCSystem.ChrAnsi(164) +
                 PABCSystem.ChrAnsi(39) +
                 PABCSystem.ChrAnsi(176) +
                 PABCSystem.ChrAnsi(245) +
                 PABCSystem.ChrAnsi(170) +
                 PABCSystem.ChrAnsi(43) +
                 PABCSystem.ChrAnsi(37) +
                 PABCSystem.ChrAnsi(49) +
                 PABCSystem.ChrAnsi(238) +
                 PABCSystem.ChrAnsi(179) +
                 PABCSystem.ChrAnsi(170) +
                 PABCSystem.ChrAnsi(181) +
                 PABCSystem.ChrAnsi(230) +
                 PABCSystem.ChrAnsi(241) +
                 PABCSystem.ChrAnsi(176) +
                 PABCSystem.ChrAnsi(42) +
                 PABCSystem.ChrAnsi(171) +
                 PABCSystem.ChrAnsi(165) +
                 PABCSystem.ChrAnsi(183) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(228) +
                 "\r" +
                 PABCSystem.ChrAnsi(49) +
                 PABCSystem.ChrAnsi(41) +
                 PABCSystem.ChrAnsi(35) +
                 PABCSystem.ChrAnsi(239) +
                 PABCSystem.ChrAnsi(184) +
                 PABCSystem.ChrAnsi(178) +
                 PABCSystem.ChrAnsi(110) +
                 PABCSystem.ChrAnsi(36) +
                 PABCSystem.ChrAnsi(172) +
                 PABCSystem.ChrAnsi(226) +
                 PABCSystem.ChrAnsi(178) +
                 PABCSystem.ChrAnsi(237) +
                 PABCSystem.ChrAnsi(242) +
                 PABCSystem.ChrAnsi(233) +
                 PABCSystem.ChrAnsi(211) +
                 PABCSystem.ChrAnsi(169) +
                 PABCSystem.ChrAnsi(171) +
                 PABCSystem.ChrAnsi(180) +
                 PABCSystem.ChrAnsi(47) +
                 PABCSystem.ChrAnsi(181) +
                 PABCSystem.ChrAnsi(168) +
                 PABCSystem.ChrAnsi(167) +
                 PABCSystem.ChrAnsi(171) +
                 PABCSystem.ChrAnsi(172) +
                 PABCSystem.ChrAnsi(231) +
                 PABCSystem.ChrAnsi(168) +
                 PABCSystem.ChrAnsi(182) +
                 PABCSystem.ChrAnsi(169) +
                 PABCSystem.ChrAnsi(236) +
                 PABCSystem.ChrAnsi(37) +
                 PABCSystem.ChrAnsi(182) +
                 PABCSystem.ChrAnsi(182) +
                 PABCSystem.ChrAnsi(172) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(179) +
                 PABCSystem.ChrAnsi(181) +
                 PABCSystem.ChrAnsi(169) +
                 PABCSystem.ChrAnsi(243) +
                 PABCSystem.ChrAnsi(235) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(235) +
                 PABCSystem.ChrAnsi(179) +
                 PABCSystem.ChrAnsi(177) +
                 PABCSystem.ChrAnsi(166) +
                 PABCSystem.ChrAnsi(48) +
                 PABCSystem.ChrAnsi(235) +
                 PABCSystem.ChrAnsi(166) +
                 PABCSystem.ChrAnsi(166) +
                 PABCSystem.ChrAnsi(165) +
                 PABCSystem.ChrAnsi(40) +
                 PABCSystem.ChrAnsi(176) +
                 PABCSystem.ChrAnsi(52) +
                 PABCSystem.ChrAnsi(43) +
                 PABCSystem.ChrAnsi(177) +
                 PABCSystem.ChrAnsi(168) +
                 "\r" +
                 PABCSystem.ChrAnsi(37) +
                 PABCSystem.ChrAnsi(183) +
                 PABCSystem.ChrAnsi(176) +
                 PABCSystem.ChrAnsi(169) +
                 PABCSystem.ChrAnsi(176) +
                 PABCSystem.ChrAnsi(182) +
                 PABCSystem.ChrAnsi(177) +
                 PABCSystem.ChrAnsi(183) +
                 PABCSystem.ChrAnsi(231) +
                 PABCSystem.ChrAnsi(173) +
                 PABCSystem.ChrAnsi(243) +
                 PABCSystem.ChrAnsi(170) +
                 PABCSystem.ChrAnsi(162) +
                 PABCSystem.ChrAnsi(38) +
                 PABCSystem.ChrAnsi(236) +
                 PABCSystem.ChrAnsi(101) +
                 PABCSystem.ChrAnsi(230) +
                 PABCSystem.ChrAnsi(246) +
                 PABCSystem.ChrAnsi(234) +
                 PABCSystem.ChrAnsi(155) +
                 PABCSystem.ChrAnsi(142) +
                 PABCSystem.ChrAnsi(246) +
                 PABCSystem.ChrAnsi(237) +
                 PABCSystem.ChrAnsi(229) +
                 PABCSystem.ChrAnsi(171) +
                 PABCSystem.ChrAnsi(63) +
                 PABCSystem.ChrAnsi(233) +
                 PABCSystem.ChrAnsi(233) +
                 PABCSystem.ChrAnsi(169) +
                 PABCSystem.ChrAnsi(172) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(174) +
                 PABCSystem.ChrAnsi(172) +
                 PABCSystem.ChrAnsi(64) +
                 PABCSystem.ChrAnsi(70) +
                 PABCSystem.ChrAnsi(34) +
                 PABCSystem.ChrAnsi(53) +
                 PABCSystem.ChrAnsi(171) +
                 PABCSystem.ChrAnsi(101) +
                 PABCSystem.ChrAnsi(97) +
                 PABCSystem.ChrAnsi(43) +
                 PABCSystem.ChrAnsi(178) +
                 PABCSystem.ChrAnsi(235) +
                 PABCSystem.ChrAnsi(35) +
                 PABCSystem.ChrAnsi(172) +
                 PABCSystem.ChrAnsi(176) +
                 PABCSystem.ChrAnsi(37) +
                 PABCSystem.ChrAnsi(96) +
                 PABCSystem.ChrAnsi(42) +
                 PABCSystem.ChrAnsi(170) +
                 PABCSystem.ChrAnsi(227) +
                 PABCSystem.ChrAnsi(233) +
                 PABCSystem.ChrAnsi(233) +
                 PABCSystem.ChrAnsi(176) +
                 PABCSystem.ChrAnsi(38) +
                 PABCSystem.ChrAnsi(179) +
                 PABCSystem.ChrAnsi(230) +
                 PABCSystem.ChrAnsi(70) +
                 PABCSystem.ChrAnsi(236) +
                 PABCSystem.ChrAnsi(51) +
                 PABCSystem.ChrAnsi(227) +
                 PABCSystem.ChrAnsi(244) +
                 PABCSystem.ChrAnsi(37) +
                 PABCSystem.ChrAnsi(250) +
                 PABCSystem.ChrAnsi(231) +
                 PABCSystem.ChrAnsi(183) +
                 PABCSystem.ChrAnsi(163) +
                 PABCSystem.ChrAnsi(177) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(243) +
                 PABCSystem.ChrAnsi(169) +
                 PABCSystem.ChrAnsi(234) +
                 PABCSystem.ChrAnsi(50) +
                 PABCSystem.ChrAnsi(82) +
                 PABCSystem.ChrAnsi(230) +
                 PABCSystem.ChrAnsi(178) +
                 PABCSystem.ChrAnsi(175) +
                 PABCSystem.ChrAnsi(171) +
                 PABCSystem.ChrAnsi(236) +
                 PABCSystem.ChrAnsi(233) +
                 PABCSystem.ChrAnsi(173) +
                 PABCSystem.ChrAnsi(173) +
                 PABCSystem.ChrAnsi(172) +
                 PABCSystem.ChrAnsi(165));
            // The first triple is drawn with arguments 10 and 50. Item1, Item2 and Item3 become
            // sides A, B and C.
            var ars = PABCSystem.Random3(10, 50);

            var x = ars.Item1;
            var y = ars.Item2;
            var z = ars.Item3;
            // equalize is drawn once and kept for the whole method. So the choice to force two
            // equal sides applies to the first draw and to every redraw in the loop below.
            var equalize = xPT4MakerNetX.xPT4MakerNetX.Random(1, 3);
            // When equalize is 1, a second, independent Random(1,3) picks which pair to make
            // equal. The side being assigned is overwritten by the other side of its pair, so when
            // a case matches, that pair holds the same value. The verdict then becomes the
            // isosceles one, unless the loop replaces the values.
            if (equalize == 1)
                switch (xPT4MakerNetX.xPT4MakerNetX.Random(1, 3))
                {
                    // Case 1 copies z into x, case 2 copies z into y, and case 3 copies y into x.
                    // Case 3 leaves z untouched and makes x equal to y.
                    case 1: x = z; break;
                    case 2: y = z; break;
                    case 3: x = y; break;
                }

            // Repeats while any side is at least the sum of the other two, that is, while the
            // values cannot form a non-degenerate triangle. Because the test uses <=, a flat
            // triple such as 3, 4, 7 is rejected too (3 + 4 = 7). Example: a first draw of 10, 45,
            // 20 with case 1 gives x = 20, y = 45, z = 20. Then x + z = 40 <= 45, so the loop
            // redraws.
            while ((x + y <= z) || (x + z <= y) || (y + z <= x))
            {
                // Redraws use arguments 1 and 9 instead of the 10 and 50 of the first draw. So
                // whenever the first triple fails the test, the final sides come from the redraw
                // range.
                ars = PABCSystem.Random3(1, 9);
                
                x = ars.Item1;
                y = ars.Item2;
                z = ars.Item3;
                // Equalization is reapplied after each redraw with a fresh choice of pair. The new
                // triple replaced all three values, so the equal pair chosen earlier is gone.
                // Without this step, a task meant to be isosceles could end up with three
                // unrelated sides.
                if (equalize == 1)
                    switch (xPT4MakerNetX.xPT4MakerNetX.Random(1, 3))
                    {
                        case 1: x = z; break;
                        case 2: y = z; break;
                        case 3: x = y; break;
                    }
            }

            

            // Records x, y and z as the input values, labelled A, B and C in that order.
            xPT4MakerNetX.pt.Data("A = ", x, "B = ", y, "C = ", z);
            // The expected answer is the first string ("isosceles") when any two sides match, and
            // the second ("no") otherwise. An equilateral triple such as 5, 5, 5 satisfies all
            // three equalities and also gets the first answer. Sides that came out equal by
            // chance, without equalization, are judged the same way, since only the final values
            // are compared.
            xPT4MakerNetX.pt.Res("", ((x == y) || (y == z) || (x == z)) ? "равнобедренный" : "нет");

            // Sets the test count to 9, after the task, its data and its result have been
            // registered.
            xPT4MakerNetX.pt.SetTestCount(9);
        }
    }
}
