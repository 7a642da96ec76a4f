/*
 * Generates one test case for a task that asks whether a triangle with sides A, B and C is
 * equilateral. It draws three integers and redraws until they satisfy the strict triangle
 * inequality. Sometimes it replaces all three with B so that equilateral answers also occur. It
 * then publishes the sides as input data, the expected text answer, and the number of tests the
 * task runs.
 */
using System;
using static PABCSystem.PABCSystem;


namespace xPT4AExam
{
    using PT4 = global::xPT4MakerNetX.pt;
    public partial class xPT4AExam
    {
        /// <summary>
        /// Традиционная программа
        /// </summary>
        public static void TaskA11()
        {
            // Registers the task in the group "Логические выражения и условные операторы"; the
            // description text is assembled from ChrAnsi codes, with "\r" separating its lines.
            PT4.NewTask(0,"Логические выражения и условные операторы",
                "" + ChrAnsi(176) + ChrAnsi(134) + ChrAnsi(228) + ChrAnsi(180) + ChrAnsi(228) + ChrAnsi(181) + ChrAnsi(129) + ChrAnsi(173) + ChrAnsi(234) + ChrAnsi(52) + ChrAnsi(166) + ChrAnsi(38) + ChrAnsi(175) + ChrAnsi(185) + ChrAnsi(39)+ChrAnsi(83)+ChrAnsi(141) + ChrAnsi(175) + ChrAnsi(134) + ChrAnsi(170) + ChrAnsi(180) + ChrAnsi(229) + ChrAnsi(246) + ChrAnsi(129) + ChrAnsi(175) + ChrAnsi(241) + ChrAnsi(75) + ChrAnsi(228) + ChrAnsi(181) + ChrAnsi(49) + ChrAnsi(183) + ChrAnsi(180) + ChrAnsi(134) + ChrAnsi(180) + ChrAnsi(41) + ChrAnsi(47) + ChrAnsi(240) + ChrAnsi(174) + ChrAnsi(184) + ChrAnsi(174) + ChrAnsi(34) + ChrAnsi(239) + ChrAnsi(168) + ChrAnsi(34) + ChrAnsi(180) + ChrAnsi(234) + ChrAnsi(164) + ChrAnsi(242) + ChrAnsi(168) + ChrAnsi(134) + ChrAnsi(37) + ChrAnsi(246) + ChrAnsi(71) + ChrAnsi(248) + ChrAnsi(168) + ChrAnsi(244) + ChrAnsi(36) + ChrAnsi(77) + ChrAnsi(231) + ChrAnsi(186) + ChrAnsi(164) + ChrAnsi(52) + ChrAnsi(228) + ChrAnsi(174) + ChrAnsi(231) + ChrAnsi(176) + ChrAnsi(39) + ChrAnsi(168) + "\r" + ChrAnsi(170) + ChrAnsi(234) + ChrAnsi(230) + ChrAnsi(165) + ChrAnsi(170) + ChrAnsi(40) + ChrAnsi(164) + ChrAnsi(176) + ChrAnsi(245) + ChrAnsi(170) + ChrAnsi(43) + ChrAnsi(37) + ChrAnsi(73) + ChrAnsi(176) + ChrAnsi(241) + ChrAnsi(230) + ChrAnsi(181) + ChrAnsi(170) + ChrAnsi(163) + ChrAnsi(177) + ChrAnsi(178) + ChrAnsi(185) + ChrAnsi(179) + ChrAnsi(184) + ChrAnsi(230) + ChrAnsi(214) + ChrAnsi(231) + ChrAnsi(234) + ChrAnsi(181) + ChrAnsi(211) + ChrAnsi(168) + ChrAnsi(233) + ChrAnsi(184) + ChrAnsi(177) + ChrAnsi(181) + ChrAnsi(245) + ChrAnsi(181) + ChrAnsi(228) + ChrAnsi(183) + ChrAnsi(175) + ChrAnsi(228) + "\r" + ChrAnsi(37) + ChrAnsi(183) + ChrAnsi(176) + ChrAnsi(169) + ChrAnsi(176) + ChrAnsi(182) + ChrAnsi(177) + ChrAnsi(183) + ChrAnsi(231) + ChrAnsi(173) + ChrAnsi(243) + ChrAnsi(170) + ChrAnsi(162) + ChrAnsi(38) + ChrAnsi(236) + ChrAnsi(101) + ChrAnsi(230) + ChrAnsi(179) + ChrAnsi(234) + ChrAnsi(187) + ChrAnsi(142) + ChrAnsi(246) + ChrAnsi(237) + ChrAnsi(229) + ChrAnsi(171) + ChrAnsi(63) + ChrAnsi(233) + ChrAnsi(233) + ChrAnsi(233) + ChrAnsi(172) + ChrAnsi(175) + ChrAnsi(174) + ChrAnsi(172) + ChrAnsi(64) + ChrAnsi(70) + ChrAnsi(34) + ChrAnsi(53) + ChrAnsi(171) + ChrAnsi(101) + ChrAnsi(97) + ChrAnsi(43) + ChrAnsi(178) + ChrAnsi(235) + ChrAnsi(35) + ChrAnsi(233) + ChrAnsi(176) + ChrAnsi(37) + ChrAnsi(96) + ChrAnsi(42) + ChrAnsi(180) + ChrAnsi(227) + ChrAnsi(233) + ChrAnsi(233) + ChrAnsi(176) + ChrAnsi(38) + ChrAnsi(179) + ChrAnsi(230) + ChrAnsi(70) + ChrAnsi(236) + ChrAnsi(51) + ChrAnsi(227) + ChrAnsi(244) + ChrAnsi(37) + ChrAnsi(250) + ChrAnsi(231) + ChrAnsi(183) + ChrAnsi(163) + ChrAnsi(177) + ChrAnsi(175) + ChrAnsi(243) + ChrAnsi(178) + ChrAnsi(234) + ChrAnsi(50) + ChrAnsi(110) + ChrAnsi(230) + ChrAnsi(178) + ChrAnsi(175) + ChrAnsi(171) + ChrAnsi(236) + ChrAnsi(233) + ChrAnsi(173) + ChrAnsi(173) + ChrAnsi(172) + ChrAnsi(165)
                    );
            
            //пункт 2 - данные
            var Data = Random3(10, 50);
            // Random3 returns a tuple whose three items become the sides.
            int a = Data.Item1;
            int b = Data.Item2;
            int c = Data.Item3;

            //пункт 3 - условия
            while(true)
            {
                // Rejects any triple where one side is at least the sum of the other two, since
                // such sides form no triangle. For example, 10, 15 and 30 fail because 10 + 15 =
                // 25 <= 30.
                if (a + b <= c || a + c <= b || b + c <= a)
                {
                    // Redraws use the range passed here, 1 to 9, rather than the first draw's 10
                    // to 50, and the loop repeats until a valid triple appears.
                    Data = Random3(1, 9);
                    a = Data.Item1;
                    b = Data.Item2;
                    c = Data.Item3;
                    continue;
                }
                // Reached only when all three inequalities are strict, so every side is positive:
                // adding a + c > b and b + c > a gives c > 0.
                break;
            }
            // Only a result of 1 from this draw forces the equilateral case; otherwise the random
            // triple is kept.
            if (xPT4MakerNetX.xPT4MakerNetX.Random(1, 3) == 1)
            {
                //равносторонний треугольник
                Data = Tuple.Create(b, b, b);
                // B, B, B is still a valid triangle because B > 0 gives B + B > B.
                a = Data.Item1;
                b = Data.Item2;
                c = Data.Item3;
            }

            //пункт 4 - исходные данные
            PT4.Data("A = ", a, "B = ", b, "C = ", c);

            //пункт 5 - решение
            PT4.Res("", a == b && b == c ? "равносторонний":"нет");

            //пункт 6 - количество тестов
            PT4.SetTestCount(9);
            
        }

    }
}
