/*
 * Each of the three methods builds one array-transformation exercise, and all follow the same
 * order. First comes a NewTask call with a shared title and a description built from ChrAnsi
 * characters. Next a random size n and an integer array a are drawn and passed to pt.Data. Then a
 * result derived element by element from a is passed to pt.Res, and SetTestCount(5) comes last.
 * The methods share no state, and each draws fresh random data every time it runs.
 */
using System;
using System.Linq;
using PT4MakerNetX;
using static PT4MakerNetX.PT4MakerNetX;
using static PABCSystem.PABCSystem;
using HT = System.Collections.Hashtable;

namespace PT4AArray
{
  public partial class PT4AArray
  {
    public static void TaskE6()
    {
      // The description is one concatenation of ChrAnsi calls, and the two "\r" literals split it
      // into three lines.
      pt.NewTask(46, "Преобразование массива", 
          ""+ChrAnsi(176)+ChrAnsi(172)+ChrAnsi(175)+ChrAnsi(182)+ChrAnsi(135)+ChrAnsi(241)+ChrAnsi(234)+ChrAnsi(170)+ChrAnsi(176)+ChrAnsi(167)+ChrAnsi(230)+ChrAnsi(171)+ChrAnsi(164)+ChrAnsi(181)+ChrAnsi(183)+ChrAnsi(173)+ChrAnsi(41)+ChrAnsi(234)+ChrAnsi(232)+ChrAnsi(43)+ChrAnsi(35)+ChrAnsi(126)+ChrAnsi(38)+ChrAnsi(171)+ChrAnsi(41)+ChrAnsi(175)+ChrAnsi(84)+ChrAnsi(165)+ChrAnsi(234)+ChrAnsi(233)+ChrAnsi(167)+ChrAnsi(135)+ChrAnsi(177)+ChrAnsi(178)+ChrAnsi(171)+ChrAnsi(235)+ChrAnsi(50)+ChrAnsi(236)+ChrAnsi(181)+"\r"+ChrAnsi(176)+ChrAnsi(234)+ChrAnsi(58)+ChrAnsi(176)+ChrAnsi(241)+ChrAnsi(175)+ChrAnsi(176)+ChrAnsi(180)+ChrAnsi(180)+ChrAnsi(173)+ChrAnsi(35)+ChrAnsi(168)+ChrAnsi(175)+ChrAnsi(178)+ChrAnsi(230)+ChrAnsi(183)+ChrAnsi(179)+ChrAnsi(239)+ChrAnsi(174)+ChrAnsi(35)+ChrAnsi(171)+ChrAnsi(171)+ChrAnsi(183)+ChrAnsi(39)+ChrAnsi(170)+ChrAnsi(43)+ChrAnsi(172)+ChrAnsi(241)+ChrAnsi(160)+ChrAnsi(235)+ChrAnsi(35)+ChrAnsi(47)+ChrAnsi(171)+ChrAnsi(176)+ChrAnsi(178)+ChrAnsi(78)+ChrAnsi(176)+ChrAnsi(170)+ChrAnsi(231)+ChrAnsi(228)+ChrAnsi(53)+ChrAnsi(35)+ChrAnsi(237)+ChrAnsi(239)+ChrAnsi(175)+ChrAnsi(236)+"\r"+ChrAnsi(95)+ChrAnsi(57)+ChrAnsi(36)+ChrAnsi(182)+ChrAnsi(235)+ChrAnsi(36)+ChrAnsi(169)+ChrAnsi(171)+ChrAnsi(229)+ChrAnsi(176)+ChrAnsi(172)+ChrAnsi(56)+ChrAnsi(181)+ChrAnsi(171)+ChrAnsi(169)+ChrAnsi(240)+ChrAnsi(170)+ChrAnsi(230)+ChrAnsi(43)+ChrAnsi(242)+ChrAnsi(246)+ChrAnsi(42)+ChrAnsi(67)+ChrAnsi(163)+ChrAnsi(135)+ChrAnsi(35)+ChrAnsi(165)+ChrAnsi(179)+ChrAnsi(39)+ChrAnsi(222)+ChrAnsi(235)+ChrAnsi(232)+ChrAnsi(176)+ChrAnsi(73)+ChrAnsi(165)+ChrAnsi(166)+ChrAnsi(179)+ChrAnsi(241));
      // The size n comes from the PT4MakerNetX Random method, and the same n is used both for the
      // array length and in the labelled pt.Data call.
      var n=PT4MakerNetX.PT4MakerNetX.Random(5,20);
      var a=ArrRandomInteger(n,10,49);
      pt.Data("N = ",n);
      pt.Data(a);
      // Select passes the zero-based index, so Odd(i) is false for the first element and it takes
      // the x+1 branch. For example, a = [10, 20, 30] gives [11, 40, 31]: index 0 becomes 10+1,
      // index 1 becomes 2·20, and index 2 becomes 30+1. The result always has as many elements as
      // a.
      pt.Res(a.Select((x,i)=>Odd(i) ? 2*x : x+1));
      pt.SetTestCount(5);
    }
    
    public static void TaskE7()
    {
      // The segment before the single "\r" repeats the opening sequence of TaskE6; only the part
      // after it differs.
      pt.NewTask(46, "Преобразование массива", 
          ""+ChrAnsi(176)+ChrAnsi(172)+ChrAnsi(175)+ChrAnsi(182)+ChrAnsi(135)+ChrAnsi(241)+ChrAnsi(234)+ChrAnsi(170)+ChrAnsi(176)+ChrAnsi(167)+ChrAnsi(230)+ChrAnsi(171)+ChrAnsi(164)+ChrAnsi(181)+ChrAnsi(183)+ChrAnsi(173)+ChrAnsi(41)+ChrAnsi(234)+ChrAnsi(232)+ChrAnsi(43)+ChrAnsi(35)+ChrAnsi(126)+ChrAnsi(38)+ChrAnsi(171)+ChrAnsi(41)+ChrAnsi(175)+ChrAnsi(84)+ChrAnsi(165)+ChrAnsi(234)+ChrAnsi(233)+ChrAnsi(167)+ChrAnsi(135)+ChrAnsi(177)+ChrAnsi(178)+ChrAnsi(171)+ChrAnsi(235)+ChrAnsi(50)+ChrAnsi(236)+ChrAnsi(181)+"\r"+ChrAnsi(166)+ChrAnsi(172)+ChrAnsi(56)+ChrAnsi(236)+ChrAnsi(180)+ChrAnsi(145)+ChrAnsi(174)+ChrAnsi(234)+ChrAnsi(174)+ChrAnsi(184)+ChrAnsi(166)+ChrAnsi(168)+ChrAnsi(43)+ChrAnsi(35)+ChrAnsi(175)+ChrAnsi(244)+ChrAnsi(36)+ChrAnsi(183)+ChrAnsi(175)+ChrAnsi(229)+ChrAnsi(169)+ChrAnsi(175)+ChrAnsi(240)+ChrAnsi(238)+ChrAnsi(232)+ChrAnsi(42)+ChrAnsi(236)+ChrAnsi(174)+ChrAnsi(174)+ChrAnsi(109)+ChrAnsi(165)+ChrAnsi(241)+ChrAnsi(180)+ChrAnsi(42)+ChrAnsi(172)+ChrAnsi(174)+ChrAnsi(35)+ChrAnsi(229)+ChrAnsi(172)+ChrAnsi(172)+ChrAnsi(182)+ChrAnsi(174)+ChrAnsi(240)+ChrAnsi(182)+ChrAnsi(167)+ChrAnsi(176)+ChrAnsi(176)+ChrAnsi(236));
      var n=PT4MakerNetX.PT4MakerNetX.Random(5,20);
      var a=ArrRandomInteger(n,10,99);
      pt.Data("N = ",n);
      pt.Data(a);
      // Elements at odd indices keep their value, while those at even indices, including the
      // first, become 0. For example, a = [15, 27, 33, 42] gives [0, 27, 0, 42].
      pt.Res(a.Select((x,i)=>Odd(i) ? x : 0));
      pt.SetTestCount(5);
    }
    
    public static void TaskE8()
    {
      pt.NewTask(46, "Преобразование массива", 
          ""+ChrAnsi(168)+ChrAnsi(179)+ChrAnsi(175)+ChrAnsi(175)+ChrAnsi(135)+ChrAnsi(180)+ChrAnsi(170)+ChrAnsi(235)+ChrAnsi(150)+ChrAnsi(167)+ChrAnsi(238)+ChrAnsi(163)+ChrAnsi(169)+ChrAnsi(36)+ChrAnsi(183)+ChrAnsi(183)+ChrAnsi(228)+ChrAnsi(35)+ChrAnsi(171)+ChrAnsi(43)+ChrAnsi(39)+ChrAnsi(42)+ChrAnsi(129)+ChrAnsi(35)+ChrAnsi(61)+ChrAnsi(165)+ChrAnsi(236)+ChrAnsi(88)+ChrAnsi(172)+ChrAnsi(175)+ChrAnsi(171)+ChrAnsi(171)+ChrAnsi(129)+ChrAnsi(174)+ChrAnsi(166)+ChrAnsi(229)+ChrAnsi(182)+ChrAnsi(49)+ChrAnsi(179)+ChrAnsi(235)+"\r"+ChrAnsi(229)+ChrAnsi(178)+ChrAnsi(52)+ChrAnsi(230)+ChrAnsi(177)+ChrAnsi(136)+ChrAnsi(242)+ChrAnsi(178)+ChrAnsi(171)+ChrAnsi(176)+ChrAnsi(184)+ChrAnsi(171)+ChrAnsi(70)+ChrAnsi(137)+ChrAnsi(181)+ChrAnsi(36)+ChrAnsi(175)+ChrAnsi(178)+ChrAnsi(36)+ChrAnsi(101)+ChrAnsi(171)+ChrAnsi(170)+ChrAnsi(179)+ChrAnsi(184)+ChrAnsi(176)+ChrAnsi(64)+ChrAnsi(240)+ChrAnsi(38)+ChrAnsi(163)+ChrAnsi(197)+ChrAnsi(230)+ChrAnsi(38)+ChrAnsi(175)+ChrAnsi(47)+ChrAnsi(170)+ChrAnsi(171)+ChrAnsi(178)+ChrAnsi(175)+ChrAnsi(176)+ChrAnsi(177)+ChrAnsi(36)+ChrAnsi(236)+ChrAnsi(249)+ChrAnsi(168)+ChrAnsi(171)+ChrAnsi(183)+ChrAnsi(245));
      var n=PT4MakerNetX.PT4MakerNetX.Random(5,25);
      // Here the bounds are 0 and 1, unlike the 10-to-49 and 10-to-99 ranges in the other tasks.
      var a=ArrRandomInteger(n,0,1);
      pt.Data("N = ",n);
      pt.Data(a);
      // The index is ignored: any zero becomes 1 and every other value becomes 0. For an array of
      // zeros and ones this flips each element, so [1, 0, 0, 1] gives [0, 1, 1, 0].
      pt.Res(a.Select((x,i)=>x==0 ? 1 : 0));
      pt.SetTestCount(5);
    }
  }
}
