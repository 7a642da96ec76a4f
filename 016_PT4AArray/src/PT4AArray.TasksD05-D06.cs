/*
 * Builds two tasks in the array-formation group. Both follow the same sequence of calls:
 * pt.NewTask, then a random size N, then pt.Data with N, then pt.Res with an array from ArrGen,
 * and finally pt.SetTestCount(5). The two tasks differ only in the task text, the bounds passed to
 * Random for N, and the lambda given to ArrGen, which doubles its argument in TaskD05 and triples
 * it in TaskD06. Neither method keeps any state between calls, so each call draws a new N.
 */
using System;
using System.IO.Compression;
using PT4MakerNetX;



using static PT4MakerNetX.PT4MakerNetX;

				using static PABCSystem.PABCSystem;
namespace PT4AArray
{
public partial class PT4AArray
{
/// <summary>
/// Takes no arguments and returns nothing; everything it produces goes through calls on pt. The
/// array it passes to pt.Res comes from ArrGen with the doubling lambda i =&gt; i * 2.
/// </summary>
public static void TaskD05()
{
// The third NewTask argument is joined from ChrAnsi character codes, with a '\r' character between
// its two parts. N comes from Random(4, 13), is shown with the label "N = ", and is then passed to
// ArrGen together with the fixed argument 1. The test count stays at 5. TaskD06 depends on this
// same order of calls.
pt.NewTask(46, "Формирование массива", ""+ChrAnsi(174)+ChrAnsi(152)+ChrAnsi(184)+ChrAnsi(173)+ChrAnsi(87)+ChrAnsi(176)+ChrAnsi(246)+ChrAnsi(50)+ChrAnsi(168)+ChrAnsi(225)+ChrAnsi(81)+ChrAnsi(174)+ChrAnsi(175)+ChrAnsi(176)+ChrAnsi(168)+ChrAnsi(184)+ChrAnsi(234)+ChrAnsi(132)+ChrAnsi(35)+ChrAnsi(177)+ChrAnsi(95)+ChrAnsi(233)+ChrAnsi(42)+ChrAnsi(134)+ChrAnsi(41)+ChrAnsi(235)+ChrAnsi(238)+ChrAnsi(180)+ChrAnsi(135)+ChrAnsi(234)+ChrAnsi(35)+ChrAnsi(177)+ChrAnsi(178)+ChrAnsi(128)+ChrAnsi(163)+ChrAnsi(43)+ChrAnsi(58)+ChrAnsi(39)+ChrAnsi(185)+ChrAnsi(126)+ChrAnsi(175)+ChrAnsi(178)+ChrAnsi(177)+ChrAnsi(227)+ChrAnsi(182)+ChrAnsi(178)+ChrAnsi(42)+ChrAnsi(236)+ChrAnsi(175)+ChrAnsi(71)+ChrAnsi(163)+ChrAnsi(175)+ChrAnsi(42)+ChrAnsi(227)+ChrAnsi(171)+ChrAnsi(185)+ChrAnsi(166)+ChrAnsi(167)+ChrAnsi(179)+ChrAnsi(49)+ChrAnsi(168)+ChrAnsi(232)+ChrAnsi(50)+ChrAnsi(228)+ChrAnsi(239)+ChrAnsi(45)+ChrAnsi(241)+ChrAnsi(183)+ChrAnsi(36)+ChrAnsi(233)+ChrAnsi(228)+ChrAnsi(166)+ChrAnsi(167)+ChrAnsi(238)+ChrAnsi(165)+ChrAnsi(51)+ChrAnsi(175)+'\r'+ChrAnsi(168)+ChrAnsi(231)+ChrAnsi(235)+ChrAnsi(103)+ChrAnsi(35)+ChrAnsi(174)+ChrAnsi(169)+ChrAnsi(185)+ChrAnsi(42)+ChrAnsi(176)+ChrAnsi(233)+ChrAnsi(59)+ChrAnsi(43)+ChrAnsi(184)+ChrAnsi(167)+ChrAnsi(174)+ChrAnsi(176)+ChrAnsi(166)+ChrAnsi(231)+ChrAnsi(62)+ChrAnsi(38)+ChrAnsi(178)+ChrAnsi(41)+ChrAnsi(177)+ChrAnsi(179)+ChrAnsi(182)+ChrAnsi(173)+ChrAnsi(59)+ChrAnsi(35)+ChrAnsi(174)+ChrAnsi(184)+ChrAnsi(176)+ChrAnsi(185)+ChrAnsi(176)+ChrAnsi(228)+ChrAnsi(56)+ChrAnsi(136)+ChrAnsi(231)+ChrAnsi(229)+ChrAnsi(180)+ChrAnsi(170)+ChrAnsi(178)+ChrAnsi(178)+ChrAnsi(172)+ChrAnsi(55)+ChrAnsi(171)+ChrAnsi(242)+ChrAnsi(238)+ChrAnsi(167)+ChrAnsi(248)+ChrAnsi(168)+ChrAnsi(168)+ChrAnsi(51)+ChrAnsi(54)+ChrAnsi(176)+ChrAnsi(229)+ChrAnsi(201)+ChrAnsi(238)+ChrAnsi(171)+ChrAnsi(184)+ChrAnsi(48)+ChrAnsi(47)+ChrAnsi(35)+ChrAnsi(179)+ChrAnsi(175));int N = PT4MakerNetX.PT4MakerNetX.Random(4, 13);pt.Data("N = ", N);pt.Res(ArrGen(N, 1, i => i * 2));pt.SetTestCount(5);}

/// <summary>
/// Mirrors TaskD05 call for call. It differs only in its text, in the bounds for N and in using i
/// =&gt; i * 3 instead of i =&gt; i * 2.
/// </summary>
public static void TaskD06()
{
// The text shares its opening part with TaskD05, up to the '\r' and a few codes beyond it, and
// only then diverges. N is drawn with Random(4, 11), which has a lower upper argument than
// TaskD05's Random(4, 13). ArrGen again receives N and 1, this time with the tripling lambda.
pt.NewTask(46, "Формирование массива", ""+ChrAnsi(174)+ChrAnsi(152)+ChrAnsi(184)+ChrAnsi(173)+ChrAnsi(87)+ChrAnsi(176)+ChrAnsi(246)+ChrAnsi(50)+ChrAnsi(168)+ChrAnsi(225)+ChrAnsi(81)+ChrAnsi(174)+ChrAnsi(175)+ChrAnsi(176)+ChrAnsi(168)+ChrAnsi(184)+ChrAnsi(234)+ChrAnsi(132)+ChrAnsi(35)+ChrAnsi(177)+ChrAnsi(95)+ChrAnsi(233)+ChrAnsi(42)+ChrAnsi(134)+ChrAnsi(41)+ChrAnsi(235)+ChrAnsi(238)+ChrAnsi(180)+ChrAnsi(135)+ChrAnsi(234)+ChrAnsi(35)+ChrAnsi(177)+ChrAnsi(178)+ChrAnsi(128)+ChrAnsi(163)+ChrAnsi(43)+ChrAnsi(58)+ChrAnsi(39)+ChrAnsi(185)+ChrAnsi(126)+ChrAnsi(175)+ChrAnsi(178)+ChrAnsi(177)+ChrAnsi(227)+ChrAnsi(182)+ChrAnsi(178)+ChrAnsi(42)+ChrAnsi(236)+ChrAnsi(175)+ChrAnsi(71)+ChrAnsi(163)+ChrAnsi(175)+ChrAnsi(42)+ChrAnsi(227)+ChrAnsi(171)+ChrAnsi(185)+ChrAnsi(166)+ChrAnsi(167)+ChrAnsi(179)+ChrAnsi(49)+ChrAnsi(168)+ChrAnsi(232)+ChrAnsi(50)+ChrAnsi(228)+ChrAnsi(239)+ChrAnsi(45)+ChrAnsi(241)+ChrAnsi(183)+ChrAnsi(36)+ChrAnsi(233)+ChrAnsi(228)+ChrAnsi(166)+ChrAnsi(167)+ChrAnsi(238)+ChrAnsi(165)+ChrAnsi(51)+ChrAnsi(175)+'\r'+ChrAnsi(168)+ChrAnsi(231)+ChrAnsi(235)+ChrAnsi(137)+ChrAnsi(54)+ChrAnsi(176)+ChrAnsi(229)+ChrAnsi(221)+ChrAnsi(238)+ChrAnsi(171)+ChrAnsi(184)+ChrAnsi(48)+ChrAnsi(67)+ChrAnsi(231)+ChrAnsi(166)+ChrAnsi(176)+ChrAnsi(174)+ChrAnsi(167)+ChrAnsi(184)+ChrAnsi(43)+ChrAnsi(54)+ChrAnsi(231)+ChrAnsi(229)+ChrAnsi(180)+ChrAnsi(170)+ChrAnsi(178)+ChrAnsi(178)+ChrAnsi(172)+ChrAnsi(101)+ChrAnsi(56)+ChrAnsi(228)+ChrAnsi(176)+ChrAnsi(185)+ChrAnsi(176)+ChrAnsi(184)+ChrAnsi(174)+ChrAnsi(35)+ChrAnsi(38)+ChrAnsi(178)+ChrAnsi(41)+ChrAnsi(177)+ChrAnsi(179)+ChrAnsi(182)+ChrAnsi(173)+ChrAnsi(60)+ChrAnsi(62)+ChrAnsi(168)+ChrAnsi(168)+ChrAnsi(248)+ChrAnsi(167)+ChrAnsi(118)+ChrAnsi(242)+ChrAnsi(171)+ChrAnsi(49)+ChrAnsi(35)+ChrAnsi(174)+ChrAnsi(169)+ChrAnsi(185)+ChrAnsi(42)+ChrAnsi(176)+ChrAnsi(233)+ChrAnsi(53)+ChrAnsi(47)+ChrAnsi(35)+ChrAnsi(179)+ChrAnsi(175));int N = PT4MakerNetX.PT4MakerNetX.Random(4, 11);pt.Data("N = ", N);pt.Res(ArrGen(N, 1, i => i * 3));pt.SetTestCount(5);}}
}
