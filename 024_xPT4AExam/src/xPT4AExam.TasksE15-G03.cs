/*
 * Builds four exercises for the pt object inside a partial class, each by the same call sequence.
 * NewTask gets the code 28, a title, and a description made from ChrAnsi character codes; Data,
 * Res and SetTestCount(9) follow in that order. The three G builders draw N from Random(4,20) and
 * pass it to Data. They then hand ArrGen N, a small constant and one of the helpers gn, go or gp,
 * and the LINQ Sum of what comes back goes to Res. TaskE15 gives Data only empty strings and gives
 * Res a random number instead.
 */
using System;
using System.Linq;
using System.Windows;
using xPT4MakerNetX; 
using static PABCSystem.PABCSystem;

namespace xPT4AExam
{ 
    public partial class xPT4AExam 
    { 
        //E15.1
        public static void TaskE15()
        {
            // The leading empty string literal makes the whole + chain string concatenation from
            // its first operand, so if ChrAnsi yields a char, neighbouring calls are joined as
            // text rather than added as numbers.
            pt.NewTask(28,"Геометрическая прогрессия",""+ChrAnsi(42)+ChrAnsi(46)+ChrAnsi(72)+ChrAnsi(46)+ChrAnsi(67)+ChrAnsi(42)+ChrAnsi(46)+ChrAnsi(72)+ChrAnsi(138)+ChrAnsi(67)+ChrAnsi(42)+ChrAnsi(46)+ChrAnsi(72)+ChrAnsi(46)+ChrAnsi(40)+ChrAnsi(70)+ChrAnsi(45)+ChrAnsi(45)+ChrAnsi(67)+ChrAnsi(42)+ChrAnsi(46)+ChrAnsi(70)+ChrAnsi(39)+ChrAnsi(39)+ChrAnsi(69)+ChrAnsi(47)+ChrAnsi(42)+ChrAnsi(39)+ChrAnsi(39)+ChrAnsi(69)+ChrAnsi(47)+ChrAnsi(42)+ChrAnsi(39)+ChrAnsi(39)+ChrAnsi(69)+ChrAnsi(136));
            pt.Data("","");
            // The result depends on no input: it is one draw from Random(10000,99999), taken after
            // Data has received only empty strings.
            pt.Res("",xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999));
            // All four builders pass the same count, 9.
            pt.SetTestCount(9);
        }
        //G01.1
        public static void TaskG01()
        {
            // The "\r" literal puts a carriage return between description segments; the segment
            // before it is the same in G01, G02 and G03.
            pt.NewTask(28,"Суммы",""+ChrAnsi(181)+ChrAnsi(180)+ChrAnsi(154)+ChrAnsi(173)+ChrAnsi(35)+ChrAnsi(133)+ChrAnsi(181)+ChrAnsi(241)+ChrAnsi(175)+ChrAnsi(177)+ChrAnsi(132)+ChrAnsi(178)+ChrAnsi(241)+ChrAnsi(182)+ChrAnsi(174)+ChrAnsi(174)+ChrAnsi(166)+ChrAnsi(37)+ChrAnsi(175)+ChrAnsi(229)+ChrAnsi(182)+ChrAnsi(167)+ChrAnsi(48)+ChrAnsi(238)+ChrAnsi(177)+ChrAnsi(174)+ChrAnsi(38)+ChrAnsi(180)+ChrAnsi(142)+ChrAnsi(228)+ChrAnsi(183)+ChrAnsi(168)+ChrAnsi(34)+ChrAnsi(183)+ChrAnsi(81)+ChrAnsi(202)+ChrAnsi(177)+
            "\r"+ChrAnsi(168)+ChrAnsi(174)+ChrAnsi(172)+ChrAnsi(35)+ChrAnsi(50)+ChrAnsi(177)+ChrAnsi(166)+ChrAnsi(164)+ChrAnsi(166)+ChrAnsi(37)+ChrAnsi(235)+ChrAnsi(175)+ChrAnsi(59)+ChrAnsi(62)+ChrAnsi(180)+ChrAnsi(177)+ChrAnsi(241)+ChrAnsi(235)+ChrAnsi(182)+ChrAnsi(239)+ChrAnsi(175)+ChrAnsi(176)+ChrAnsi(134)+ChrAnsi(234)+ChrAnsi(180)+ChrAnsi(42)+ChrAnsi(40)+ChrAnsi(126)+ChrAnsi(134)+ChrAnsi(174)+ChrAnsi(234)+ChrAnsi(56)+ChrAnsi(230)+ChrAnsi(236)+ChrAnsi(83)+ChrAnsi(237)+ChrAnsi(227)+ChrAnsi(129)+ChrAnsi(167)+ChrAnsi(171)+ChrAnsi(94)+ChrAnsi(171)+ChrAnsi(234)+ChrAnsi(35)+ChrAnsi(175)+ChrAnsi(171)+ChrAnsi(232)+ChrAnsi(231)+
            ChrAnsi(166)+ChrAnsi(47)+ChrAnsi(34)+ChrAnsi(231)+ChrAnsi(170)+ChrAnsi(233)+ChrAnsi(174)+ChrAnsi(210)+ChrAnsi(229)+ChrAnsi(234)+ChrAnsi(37)+ChrAnsi(50)+ChrAnsi(177)+ChrAnsi(171)+ChrAnsi(184)+ChrAnsi(151)+ChrAnsi(232)+ChrAnsi(42)+ChrAnsi(40)+ChrAnsi(61));
            // The same N goes to Data and to ArrGen, so the shown input and the computed sum
            // always agree.
            int N=xPT4MakerNetX.xPT4MakerNetX.Random(4,20);
            pt.Data("N = ",N);
            // Enumerable.Sum over ints runs checked, so an overflowing total throws
            // OverflowException rather than wrapping, and an empty sequence sums to 0.
            pt.Res("",ArrGen(N,1,gn).Sum());
            pt.SetTestCount(9);
        }
        /// <summary>
        /// Returns its argument plus 2, for example gn(7) is 9; TaskG01 passes it to ArrGen as a
        /// delegate rather than calling it here.
        /// </summary>
        public static int gn (int a)
        {
            var Res=a+2;
            return Res;
        }
        //G02.1
        public static void TaskG02()
        {
            pt.NewTask(28,"Суммы",""+ChrAnsi(181)+ChrAnsi(180)+ChrAnsi(154)+ChrAnsi(173)+ChrAnsi(35)+ChrAnsi(133)+ChrAnsi(181)+ChrAnsi(241)+ChrAnsi(175)+ChrAnsi(177)+ChrAnsi(132)+ChrAnsi(178)+ChrAnsi(241)+ChrAnsi(182)+ChrAnsi(174)+ChrAnsi(174)+ChrAnsi(166)+ChrAnsi(37)+ChrAnsi(175)+ChrAnsi(229)+ChrAnsi(182)+ChrAnsi(167)+ChrAnsi(48)+ChrAnsi(238)+ChrAnsi(177)+ChrAnsi(174)+ChrAnsi(38)+ChrAnsi(180)+ChrAnsi(142)+ChrAnsi(228)+ChrAnsi(183)+ChrAnsi(168)+ChrAnsi(34)+ChrAnsi(183)+ChrAnsi(81)+ChrAnsi(202)+ChrAnsi(177)+
            "\r"+ChrAnsi(174)+ChrAnsi(40)+ChrAnsi(186)+ChrAnsi(233)+ChrAnsi(168)+ChrAnsi(170)+ChrAnsi(42)+ChrAnsi(134)+ChrAnsi(170)+ChrAnsi(174)+ChrAnsi(229)+ChrAnsi(180)+ChrAnsi(174)+ChrAnsi(231)+ChrAnsi(172)+ChrAnsi(234)+ChrAnsi(234)+ChrAnsi(234)+ChrAnsi(34)+ChrAnsi(35)+ChrAnsi(37)+ChrAnsi(40)+ChrAnsi(132)+ChrAnsi(56)+ChrAnsi(54)+ChrAnsi(47)+ChrAnsi(50)+ChrAnsi(50)+ChrAnsi(176)+ChrAnsi(230)+ChrAnsi(166)+ChrAnsi(177)+ChrAnsi(177)+ChrAnsi(175)+ChrAnsi(236)+ChrAnsi(231)+ChrAnsi(166)+ChrAnsi(171)+ChrAnsi(239)+ChrAnsi(83)+ChrAnsi(232)+ChrAnsi(164)+ChrAnsi(184)+ChrAnsi(182)+
            ChrAnsi(237)+ChrAnsi(171)+ChrAnsi(166)+ChrAnsi(151)+ChrAnsi(235)+ChrAnsi(227)+ChrAnsi(175)+ChrAnsi(37)+ChrAnsi(232)+ChrAnsi(241)+ChrAnsi(129)+ChrAnsi(35)+ChrAnsi(235)+ChrAnsi(42)+ChrAnsi(177)+ChrAnsi(167)+ChrAnsi(234)+ChrAnsi(175)+ChrAnsi(40)+ChrAnsi(180)+ChrAnsi(171)+ChrAnsi(171)+ChrAnsi(60)+ChrAnsi(62)+ChrAnsi(63)+ChrAnsi(58)+ChrAnsi(95));
            int N=xPT4MakerNetX.xPT4MakerNetX.Random(4,20);
            pt.Data("N = ",N);
            // Since go computes exactly what gn does, the sum differs from TaskG01 only through
            // the constant 2 given to ArrGen in place of 1.
            pt.Res("",ArrGen(N,2,go).Sum());
            pt.SetTestCount(9);
        }
        /// <summary>
        /// Same arithmetic as gn: go(4) is 6.
        /// </summary>
        public static int go (int a)
        {
            var Res=a+2;
            return Res;
        }
        //G03.1
        public static void TaskG03()
        {
            pt.NewTask(28,"Суммы",""+ChrAnsi(181)+ChrAnsi(180)+ChrAnsi(154)+ChrAnsi(173)+ChrAnsi(35)+ChrAnsi(133)+ChrAnsi(181)+ChrAnsi(241)+ChrAnsi(175)+ChrAnsi(177)+ChrAnsi(132)+ChrAnsi(178)+ChrAnsi(241)+ChrAnsi(182)+ChrAnsi(174)+ChrAnsi(174)+ChrAnsi(166)+ChrAnsi(37)+ChrAnsi(175)+ChrAnsi(229)+ChrAnsi(182)+ChrAnsi(167)+ChrAnsi(48)+ChrAnsi(238)+ChrAnsi(177)+ChrAnsi(174)+ChrAnsi(38)+ChrAnsi(180)+ChrAnsi(142)+ChrAnsi(228)+ChrAnsi(183)+ChrAnsi(168)+ChrAnsi(34)+ChrAnsi(183)+ChrAnsi(81)+ChrAnsi(202)+ChrAnsi(177)+
            "\r"+ChrAnsi(180)+ChrAnsi(132)+ChrAnsi(175)+ChrAnsi(171)+ChrAnsi(42)+ChrAnsi(46)+ChrAnsi(40)+ChrAnsi(175)+ChrAnsi(239)+ChrAnsi(54)+ChrAnsi(234)+ChrAnsi(168)+ChrAnsi(42)+ChrAnsi(34)+ChrAnsi(176)+ChrAnsi(232)+ChrAnsi(232)+ChrAnsi(171)+ChrAnsi(59)+ChrAnsi(35)+ChrAnsi(182)+ChrAnsi(177)+ChrAnsi(61)+ChrAnsi(174)+ChrAnsi(40)+ChrAnsi(231)+ChrAnsi(54)+ChrAnsi(231)+ChrAnsi(151)+ChrAnsi(167)+ChrAnsi(97)+ChrAnsi(234)+ChrAnsi(235)+ChrAnsi(166)+ChrAnsi(42)+ChrAnsi(172)+ChrAnsi(154)+ChrAnsi(170)+ChrAnsi(49)+ChrAnsi(166)+ChrAnsi(184)+ChrAnsi(129)+ChrAnsi(63)+
            ChrAnsi(171)+ChrAnsi(241)+ChrAnsi(164)+ChrAnsi(230)+ChrAnsi(35)+ChrAnsi(134)+ChrAnsi(233)+ChrAnsi(234)+ChrAnsi(52)+ChrAnsi(171)+ChrAnsi(227)+ChrAnsi(175)+ChrAnsi(51)+ChrAnsi(177)+ChrAnsi(166)+ChrAnsi(236)+ChrAnsi(55)+ChrAnsi(174)+ChrAnsi(174)+ChrAnsi(229)+ChrAnsi(56)+ChrAnsi(177)+ChrAnsi(237)+ChrAnsi(235)+ChrAnsi(41)+ChrAnsi(180)+ChrAnsi(37)+ChrAnsi(83)+ChrAnsi(50)+ChrAnsi(234)+ChrAnsi(178));
            // Same N bounds as the other G builders.
            int N=xPT4MakerNetX.xPT4MakerNetX.Random(4,20);
            pt.Data("N = ",N);
            // Both the constant 5 and gp differ from the other G builders, so ArrGen gets a
            // different start argument and a different helper.
            pt.Res("",ArrGen(N,5,gp).Sum());
            pt.SetTestCount(9);
        }
        /// <summary>
        /// Adds 5 to its argument, for example gp(5) is 10.
        /// </summary>
        public static int gp (int a)
        {
            var Res=a+5;
            return Res;
        }
    }
}
