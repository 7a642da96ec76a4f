/*
 * Defines two array-building exercises that each follow the same sequence. First, NewTask
 * registers the task with the shell. Next, a random size N is drawn and shown to the solver
 * through Data. Then the expected array is built with ArrGen and passed to Res. Finally,
 * SetTestCount fixes the number of test runs. Both methods rely on the static helpers imported
 * from PT4MakerNetX and PABCSystem, and they differ only in the start value and step given to
 * ArrGen.
 */
using System;
using PT4MakerNetX;
using static PT4MakerNetX.PT4MakerNetX;
using static PT4MakerNetX.pt;
using static PABCSystem.PABCSystem;

namespace PT4AArray
{
    /// <summary>
    /// Массив и его элементы.
    /// Представляет собой класс с подготовленными к работе методами-заданиями одноименного набора.
    /// В начале работы каждого из методов вызывается NewTask() - метод, передающий в оболочку данные об очередном задании.
    /// На каждое задание выполняется 5 тестов.
    /// </summary>
    public partial class PT4AArray
    {

        /// <summary>
        /// Задание D-01 Формирование массива из N элементов, начиная с 1, с шагом 2, N - случайное от 5 до 20
        /// Основное
        /// </summary>
        public static void TaskD01()
        {
            // NewTask must come before any Data or Res call, because those record data against the
            // task it opens. The third argument is a string assembled from ChrAnsi character
            // codes, with a carriage return splitting it into two parts. It is passed through
            // unchanged.
            NewTask(46, "Формирование массива", "" + ChrAnsi(174) + ChrAnsi(152) + ChrAnsi(184) + ChrAnsi(173) +
                ChrAnsi(87) + ChrAnsi(176) + ChrAnsi(246) + ChrAnsi(50) + ChrAnsi(168) + ChrAnsi(225) + ChrAnsi(81) + ChrAnsi(174) + ChrAnsi(175) + ChrAnsi(176) + ChrAnsi(168) + ChrAnsi(184) + ChrAnsi(234) + ChrAnsi(132) + ChrAnsi(35) + ChrAnsi(177) + ChrAnsi(95) + ChrAnsi(233) + ChrAnsi(42) + ChrAnsi(134) + ChrAnsi(41) + ChrAnsi(235) + ChrAnsi(238) + ChrAnsi(180) + ChrAnsi(135) + ChrAnsi(234) + ChrAnsi(35) + ChrAnsi(177) + ChrAnsi(178) + ChrAnsi(128) + ChrAnsi(163) + ChrAnsi(43) + ChrAnsi(58) + ChrAnsi(39) + ChrAnsi(185) + ChrAnsi(126) + ChrAnsi(175) + ChrAnsi(178) + ChrAnsi(177) + ChrAnsi(227) + ChrAnsi(182) + ChrAnsi(178) + ChrAnsi(42) + ChrAnsi(236) + ChrAnsi(175) + ChrAnsi(71) + ChrAnsi(163) + ChrAnsi(175) + ChrAnsi(42) + ChrAnsi(227) + ChrAnsi(171) + ChrAnsi(185) + ChrAnsi(166) + ChrAnsi(167) + ChrAnsi(179) + ChrAnsi(49) + ChrAnsi(168) + ChrAnsi(232) + ChrAnsi(50) + ChrAnsi(228) + ChrAnsi(239) + ChrAnsi(45) + ChrAnsi(241) + ChrAnsi(183) + ChrAnsi(36) + ChrAnsi(233) + ChrAnsi(228) + ChrAnsi(166) + ChrAnsi(167) + ChrAnsi(238) + ChrAnsi(165) + ChrAnsi(51) + ChrAnsi(175) + "\r" + ChrAnsi(168) + ChrAnsi(233) + ChrAnsi(235) + ChrAnsi(103) + ChrAnsi(35) + ChrAnsi(174) + ChrAnsi(169) + ChrAnsi(185) + ChrAnsi(42) + ChrAnsi(232) + ChrAnsi(233) + ChrAnsi(58) + ChrAnsi(43) + ChrAnsi(184) + ChrAnsi(167) + ChrAnsi(174) + ChrAnsi(176) + ChrAnsi(163) + ChrAnsi(231) + ChrAnsi(63) + ChrAnsi(38) + ChrAnsi(178) + ChrAnsi(41) + ChrAnsi(177) + ChrAnsi(179) + ChrAnsi(182) + ChrAnsi(173) + ChrAnsi(60) + ChrAnsi(35) + ChrAnsi(174) + ChrAnsi(178) + ChrAnsi(176) + ChrAnsi(185) + ChrAnsi(176) + ChrAnsi(228) + ChrAnsi(56) + ChrAnsi(136) + ChrAnsi(231) + ChrAnsi(168) + ChrAnsi(180) + ChrAnsi(170) + ChrAnsi(178) + ChrAnsi(178) + ChrAnsi(172) + ChrAnsi(55) + ChrAnsi(171) + ChrAnsi(242) + ChrAnsi(118) + ChrAnsi(167) + ChrAnsi(248) + ChrAnsi(175) + ChrAnsi(168) + ChrAnsi(51) + ChrAnsi(54) + ChrAnsi(176) + ChrAnsi(229) + ChrAnsi(221) + ChrAnsi(238) + ChrAnsi(230) + ChrAnsi(184) + ChrAnsi(48) + ChrAnsi(47) + ChrAnsi(35) + ChrAnsi(179) + ChrAnsi(175)
            );
            // PascalABC's Random(a, b) includes both ends, so n is any integer from 5 to 20. This
            // guarantees the array is never empty.
            int n = Random(5, 20);
            // The label and the value of n are what the solver sees as input, so n must be the
            // exact length used for the expected result below.
            Data("N = ", n);
            // ArrGen builds n elements: the first is 1, and each later one is produced from the
            // previous one by adding 2. For n = 5 this gives [1, 3, 5, 7, 9], and for n = 20 the
            // last element is 39.
            Res(ArrGen(n, 1, i => i + 2));
            // Each of the five runs calls this method again, so every test draws a fresh n and a
            // new expected array.
            SetTestCount(5);
        }


        /// <summary>
        /// Задание D-02 Формирование массива из N элементов, начиная с 0, с шагом 5, N - случайное от 5 до 20
        /// Основное
        /// </summary>
        public static void TaskD02()
        {
            // The opening part of this encoded string matches TaskD01's up to the carriage return.
            // Only the characters after it differ.
            NewTask(46, "Формирование массива", "" + ChrAnsi(174) + ChrAnsi(152) + ChrAnsi(184) + ChrAnsi(173) + ChrAnsi(87) + ChrAnsi(176) + ChrAnsi(246) +
                ChrAnsi(50) + ChrAnsi(168) + ChrAnsi(225) + ChrAnsi(81) + ChrAnsi(174) + ChrAnsi(175) + ChrAnsi(176) + ChrAnsi(168) + ChrAnsi(184) +
                ChrAnsi(234) + ChrAnsi(132) + ChrAnsi(35) + ChrAnsi(177) + ChrAnsi(95) + ChrAnsi(233) + ChrAnsi(42) + ChrAnsi(134) + ChrAnsi(41) +
                ChrAnsi(235) + ChrAnsi(238) + ChrAnsi(180) + ChrAnsi(135) + ChrAnsi(234) + ChrAnsi(35) + ChrAnsi(177) + ChrAnsi(178) + ChrAnsi(128) +
                ChrAnsi(163) + ChrAnsi(43) + ChrAnsi(58) + ChrAnsi(39) + ChrAnsi(185) + ChrAnsi(126) + ChrAnsi(175) + ChrAnsi(178) + ChrAnsi(177) +
                ChrAnsi(227) + ChrAnsi(182) + ChrAnsi(178) + ChrAnsi(42) + ChrAnsi(236) + ChrAnsi(175) + ChrAnsi(71) + ChrAnsi(163) + ChrAnsi(175) +
                ChrAnsi(42) + ChrAnsi(227) + ChrAnsi(171) + ChrAnsi(185) + ChrAnsi(166) + ChrAnsi(167) + ChrAnsi(179) + ChrAnsi(49) + ChrAnsi(168) +
                ChrAnsi(232) + ChrAnsi(50) + ChrAnsi(228) + ChrAnsi(239) + ChrAnsi(45) + ChrAnsi(241) + ChrAnsi(183) + ChrAnsi(36) + ChrAnsi(233) +
                ChrAnsi(228) + ChrAnsi(166) + ChrAnsi(167) + ChrAnsi(238) + ChrAnsi(165) + ChrAnsi(51) + ChrAnsi(175) + "\r" + ChrAnsi(168) + ChrAnsi(233) +
                ChrAnsi(235) + ChrAnsi(55) + ChrAnsi(62) + ChrAnsi(173) + ChrAnsi(182) + ChrAnsi(179) + ChrAnsi(177) + ChrAnsi(41) + ChrAnsi(178) +
                ChrAnsi(38) + ChrAnsi(56) + ChrAnsi(168) + ChrAnsi(175) + ChrAnsi(248) + ChrAnsi(167) + ChrAnsi(190) + ChrAnsi(242) + ChrAnsi(171) +
                ChrAnsi(95) + ChrAnsi(54) + ChrAnsi(176) + ChrAnsi(229) + ChrAnsi(109) + ChrAnsi(238) + ChrAnsi(230) + ChrAnsi(184) + ChrAnsi(52) +
                ChrAnsi(47) + ChrAnsi(174) + ChrAnsi(178) + ChrAnsi(176) + ChrAnsi(185) + ChrAnsi(176) + ChrAnsi(228) + ChrAnsi(55) + ChrAnsi(52) +
                ChrAnsi(35) + ChrAnsi(174) + ChrAnsi(169) + ChrAnsi(185) + ChrAnsi(42) + ChrAnsi(232) + ChrAnsi(233) + ChrAnsi(35) + ChrAnsi(59) +
                ChrAnsi(231) + ChrAnsi(163) + ChrAnsi(176) + ChrAnsi(174) + ChrAnsi(167) + ChrAnsi(184) + ChrAnsi(43) + ChrAnsi(135) + ChrAnsi(172) +
                ChrAnsi(178) + ChrAnsi(178) + ChrAnsi(170) + ChrAnsi(180) + ChrAnsi(168) + ChrAnsi(231) + ChrAnsi(63) + ChrAnsi(47) + ChrAnsi(35) +
                ChrAnsi(179) + ChrAnsi(175)
                );
            // Here too, n falls in the inclusive range 5 to 20 and is shown to the solver before
            // the result is set.
            int n = Random(5, 20);
            Data("N = ", n);
            // The start value is 0 and the step is 5. For n = 5 the expected array is [0, 5, 10,
            // 15, 20], and for n = 20 it ends at 95.
            Res(ArrGen(n, 0, i => i + 5));
            // Five runs, each generating its own n through the steps above.
            SetTestCount(5);
        }
    }
}
