/*
 * Defines three static task builders for the xPT4AExam partial class. Each one calls pt.NewTask
 * with the number 28, a topic title and a text built character by character with ChrAnsi. It then
 * passes data and a result through pt.Data and pt.Res, and ends with SetTestCount(9). TaskG15
 * takes no derived input and draws its result at random. TaskH01 and TaskH02 draw a size n, take a
 * random K from a range computed from n, and give n, a start value and the generator gx or gy to
 * ArrGen for the result. The methods share no fields, so each one builds its task on its own.
 */
using System;


using xPT4MakerNetX;
using static PABCSystem.PABCSystem;


namespace xPT4AExam
{
 public partial class xPT4AExam
 {






  //15 №28 
  public static void TaskG15()
  {
   pt.NewTask(28, "Суммы", ""+ChrAnsi(42)+ChrAnsi(46)+ChrAnsi(72)+ChrAnsi(46)+ChrAnsi(67)+ChrAnsi(42)+ChrAnsi(46)+ChrAnsi(72)+ChrAnsi(138)+ChrAnsi(67)+ChrAnsi(42)+ChrAnsi(46)+ChrAnsi(72)+ChrAnsi(46)+ChrAnsi(40)+ChrAnsi(70)+ChrAnsi(45)+ChrAnsi(45)+ChrAnsi(67)+ChrAnsi(42)+ChrAnsi(46)+ChrAnsi(70)+ChrAnsi(39)+ChrAnsi(39)+ChrAnsi(69)+ChrAnsi(47)+ChrAnsi(42)+ChrAnsi(39)+ChrAnsi(39)+ChrAnsi(69)+ChrAnsi(47)+ChrAnsi(42)+ChrAnsi(39)+ChrAnsi(39)+ChrAnsi(69)+ChrAnsi(136));

   pt.Data("","");

   // The result does not depend on any data: it is a random value with bounds 10000 and 99999, so
   // it is a five-digit number.
   pt.Res("",xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999));
			// The count of 9 is the same in all three tasks here, so changing it in one task does
			// not change the others.
			pt.SetTestCount(9);
  }


  #region ***********
  public static void TaskH01()
  {

   pt.NewTask(28, "Циклы с условиями", ""+ChrAnsi(181)+ChrAnsi(180)+ChrAnsi(202)+ChrAnsi(173)+ChrAnsi(35)+ChrAnsi(133)+ChrAnsi(181)+ChrAnsi(241)+ChrAnsi(175)+ChrAnsi(177)+ChrAnsi(132)+ChrAnsi(178)+ChrAnsi(241)+ChrAnsi(182)+ChrAnsi(174)+ChrAnsi(174)+ChrAnsi(166)+ChrAnsi(37)+ChrAnsi(175)+ChrAnsi(229)+ChrAnsi(182)+ChrAnsi(167)+ChrAnsi(48)+ChrAnsi(238)+ChrAnsi(177)+ChrAnsi(174)+ChrAnsi(38)+ChrAnsi(180)+ChrAnsi(142)+ChrAnsi(228)+ChrAnsi(183)+ChrAnsi(168)+ChrAnsi(34)+ChrAnsi(183)+ChrAnsi(78)+ChrAnsi(110)+ChrAnsi(177)+"\r"
+ChrAnsi(165)+ChrAnsi(35)+ChrAnsi(168)+ChrAnsi(227)+ChrAnsi(54)+ChrAnsi(49)+ChrAnsi(58)+ChrAnsi(230)+ChrAnsi(179)+ChrAnsi(173)+ChrAnsi(37)+ChrAnsi(167)+ChrAnsi(170)+ChrAnsi(175)+ChrAnsi(228)+ChrAnsi(226)+ChrAnsi(51)+ChrAnsi(46)+ChrAnsi(63)+ChrAnsi(40)+ChrAnsi(183)+ChrAnsi(173)+ChrAnsi(173)+ChrAnsi(234)+ChrAnsi(174)+ChrAnsi(240)+ChrAnsi(237)+ChrAnsi(178)+ChrAnsi(177)+ChrAnsi(53)+ChrAnsi(98)+ChrAnsi(38)+ChrAnsi(169)+ChrAnsi(237)+ChrAnsi(241)+ChrAnsi(142)+ChrAnsi(140)+ChrAnsi(235)+ChrAnsi(170)+ChrAnsi(235)+ChrAnsi(175)+ChrAnsi(54)+ChrAnsi(54)+ChrAnsi(38)+ChrAnsi(231)+ChrAnsi(176)+ChrAnsi(230)+ChrAnsi(171)+ChrAnsi(241)+ChrAnsi(42)+ChrAnsi(98)+ChrAnsi(178)+ChrAnsi(184)+ChrAnsi(54)+ChrAnsi(136)+ChrAnsi(35)+ChrAnsi(171)+ChrAnsi(35)+ChrAnsi(175)+ChrAnsi(174)+ChrAnsi(228)+"\r"
+ChrAnsi(131)+ChrAnsi(47)+ChrAnsi(49)+ChrAnsi(182)+ChrAnsi(50)+ChrAnsi(66)+ChrAnsi(46)+ChrAnsi(171)+ChrAnsi(77)+ChrAnsi(44)+ChrAnsi(70)+ChrAnsi(178)+ChrAnsi(131)+ChrAnsi(40)+ChrAnsi(42)+ChrAnsi(245)+ChrAnsi(35)+ChrAnsi(73)+ChrAnsi(45)+ChrAnsi(235)+ChrAnsi(169)+ChrAnsi(41)+ChrAnsi(67)+ChrAnsi(176)+ChrAnsi(176)+ChrAnsi(43)+ChrAnsi(45)+ChrAnsi(167)+ChrAnsi(231)+ChrAnsi(74)+ChrAnsi(38)+ChrAnsi(42)+ChrAnsi(178)+ChrAnsi(39)+ChrAnsi(74)+ChrAnsi(178)+ChrAnsi(234)+ChrAnsi(43)
    ); 
   // n sets both the range for K on the next line and the size passed to ArrGen, so changing its
   // bounds moves both.
   int n = xPT4MakerNetX.xPT4MakerNetX.Random(4, 20);
   // The lower bound 1 + 2(n - 1) + 1 reduces to 2n and the upper bound to 2n + 1. For n = 4 this
   // becomes Random(8, 9), so K always falls next to twice n.
   pt.Data("K = ", xPT4MakerNetX.xPT4MakerNetX.Random((1 + 2 * (n - 1) + 1), (1 + 2 * n)));
   // ArrGen gets n, a start value of 1 and gx as a method group, so the result depends only on n
   // and not on K.
   pt.Res(ArrGen(n, 1, gx));
			pt.SetTestCount(9);
  }

  /// <summary>
  /// Adds 2 to its argument. For example, gx(1) = 3 and gx(4) = 6. Changing this offset changes
  /// what ArrGen produces for TaskH01.
  /// </summary>
  public static int gx(int i) => 2 + i;

  #endregion



  #region ***********
  public static void TaskH02()
  {

   pt.NewTask(28, "Циклы с условиями", ""+ChrAnsi(181)+ChrAnsi(180)+ChrAnsi(202)+ChrAnsi(173)+ChrAnsi(35)+ChrAnsi(133)+ChrAnsi(181)+ChrAnsi(241)+ChrAnsi(175)+ChrAnsi(177)+ChrAnsi(132)+ChrAnsi(178)+ChrAnsi(241)+ChrAnsi(182)+ChrAnsi(174)+ChrAnsi(174)+ChrAnsi(166)+ChrAnsi(37)+ChrAnsi(175)+ChrAnsi(229)+ChrAnsi(182)+ChrAnsi(167)+ChrAnsi(48)+ChrAnsi(238)+ChrAnsi(177)+ChrAnsi(174)+ChrAnsi(38)+ChrAnsi(180)+ChrAnsi(142)+ChrAnsi(228)+ChrAnsi(183)+ChrAnsi(168)+ChrAnsi(34)+ChrAnsi(183)+ChrAnsi(78)+ChrAnsi(110)+ChrAnsi(177)+"\r"
+ChrAnsi(52)+ChrAnsi(235)+ChrAnsi(241)+ChrAnsi(98)+ChrAnsi(171)+ChrAnsi(184)+ChrAnsi(230)+ChrAnsi(170)+ChrAnsi(34)+ChrAnsi(237)+ChrAnsi(173)+ChrAnsi(56)+ChrAnsi(228)+ChrAnsi(171)+ChrAnsi(183)+ChrAnsi(240)+ChrAnsi(135)+ChrAnsi(175)+ChrAnsi(179)+ChrAnsi(54)+ChrAnsi(241)+ChrAnsi(50)+ChrAnsi(237)+ChrAnsi(170)+ChrAnsi(47)+ChrAnsi(165)+ChrAnsi(227)+ChrAnsi(175)+ChrAnsi(190)+ChrAnsi(54)+ChrAnsi(230)+ChrAnsi(178)+ChrAnsi(37)+ChrAnsi(167)+ChrAnsi(55)+ChrAnsi(178)+ChrAnsi(173)+ChrAnsi(47)+ChrAnsi(174)+ChrAnsi(35)+ChrAnsi(40)+ChrAnsi(174)+ChrAnsi(58)+ChrAnsi(228)+ChrAnsi(173)+ChrAnsi(60)+ChrAnsi(42)+ChrAnsi(231)+ChrAnsi(169)+ChrAnsi(235)+ChrAnsi(136)+ChrAnsi(35)+ChrAnsi(168)+ChrAnsi(58)+ChrAnsi(140)+ChrAnsi(38)+ChrAnsi(176)+ChrAnsi(170)+ChrAnsi(51)+ChrAnsi(37)+ChrAnsi(226)+ChrAnsi(177)+ChrAnsi(234)+ChrAnsi(52)+ChrAnsi(175)+"\r"
+ChrAnsi(131)+ChrAnsi(47)+ChrAnsi(49)+ChrAnsi(182)+ChrAnsi(50)+ChrAnsi(66)+ChrAnsi(46)+ChrAnsi(171)+ChrAnsi(77)+ChrAnsi(44)+ChrAnsi(70)+ChrAnsi(178)+ChrAnsi(131)+ChrAnsi(40)+ChrAnsi(42)+ChrAnsi(245)+ChrAnsi(35)+ChrAnsi(73)+ChrAnsi(45)+ChrAnsi(235)+ChrAnsi(169)+ChrAnsi(41)+ChrAnsi(67)+ChrAnsi(176)+ChrAnsi(176)+ChrAnsi(43)+ChrAnsi(45)+ChrAnsi(167)+ChrAnsi(231)+ChrAnsi(74)+ChrAnsi(38)+ChrAnsi(42)+ChrAnsi(178)+ChrAnsi(39)+ChrAnsi(74)+ChrAnsi(178)+ChrAnsi(234)+ChrAnsi(43)
    ); 
   // The upper bound here is 18, while TaskH01 uses 20. This keeps 5(n + 1), the top of K's range,
   // no higher than 95.
   int n = xPT4MakerNetX.xPT4MakerNetX.Random(4, 18);
   // The bounds 5n + 1 and 5(n + 1) cover the five values just above 5n. For n = 4, K is drawn
   // between 21 and 25.
   pt.Data("K = ", xPT4MakerNetX.xPT4MakerNetX.Random((5 * n + 1), (5 * (n + 1))));
   // The start value 5 matches the step of 5 used for K's range. ArrGen gets gy instead of gx.
   pt.Res(ArrGen(n, 5, gy));
			pt.SetTestCount(9);
  }

  /// <summary>
  /// Adds 5 to its argument. For example, gy(5) = 10. This is the TaskH02 counterpart of gx with a
  /// larger offset.
  /// </summary>
  public static int gy(int i) => 5 + i;
		#endregion



	}

}
