/*
 * Defines a group of array-search exercises on marks from 2 to 5, registered through pt. Each Task
 * method follows the same order: pt.NewTask sets the statement, then a random array of size N is
 * built, then pt.Data shows N and the array, then pt.Res receives the expected answer, and finally
 * pt.SetTestCount sets the number of tests. Most tasks draw a scenario k and reshape the array so
 * that the answer is forced one way, such as removing a mark or guaranteeing a count. Specific
 * test numbers override k, so every scenario is met during a run. inittaskgroup creates the group,
 * and activate forwards its string to pt.ActivateNET.
 */
using System;
using System.Linq;
using PT4MakerNetX;
using PABCSystem_implementation______;
using static PABCSystem.PABCSystem;

/*
Поиск в массиве
*/

namespace PT4ArrFind
{
  [TaskGroup]
  public class PT4ArrFind
  {
    /// <summary>
    /// Registers the group title and author line with pt.NewGroup.
    /// </summary>
    public static void inittaskgroup()
    {
      pt.NewGroup("Поиск в массиве", "И. П. Сидоров, 2018", 0);
    }

    public static void activate(string S)
    {
      pt.ActivateNET(S);
    }

    #region Task1

    public static void Task1()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rЕсли в массиве есть двойки ИЛИ тройки, то вывести \\t, иначе вывести \\f.");

      int N = pt.Random(5, 15);
      int k = PT4MakerNetX.PT4MakerNetX.Random(0, 3);
      // Tests 2, 4, 6 and 8 force scenarios 0 to 3 in turn, so each scenario appears among the
      // nine tests whatever the random pick was. Other tests keep the random k, and scenario 0
      // leaves the array as drawn.
      switch(pt.CurrentTest()) {
        case 2: k = 0; break;
        case 4: k = 1; break;
        case 6: k = 2; break;
        case 8: k = 3; break;
      }

      int[] a = ArrRandom(N, 2, 5);

      switch (k)
      {
          // Scenario 1 replaces each 2 with Random(3, 5), so twos vanish and the answer rests on
          // threes alone. Scenario 2 replaces each 3 with 2 * Random(1, 2), an even value, so only
          // twos can give true. Scenario 3 replaces everything below 4, giving false.
          case  1: a = a.Select(x => x == 2 ? PT4MakerNetX.PT4MakerNetX.Random(3, 5) : x).ToArray(); break;
          case  2: a = a.Select(x => x == 3 ? 2 * PT4MakerNetX.PT4MakerNetX.Random(1, 2) : x).ToArray(); break;
          case  3: a = a.Select(x => x >= 4 ? x : PT4MakerNetX.PT4MakerNetX.Random(4, 5)).ToArray(); break;
      }
      
      pt.Data("N = ", N);
      pt.Data(a);

      // A result of -1 from IndexOf is treated as "absent"; the answer is true when a 2 or a 3
      // occurs.
      pt.Res("", a.IndexOf(2) > -1 || a.IndexOf(3) > -1);
      pt.SetTestCount(9);
    }

    #endregion

    #region Task2

    public static void Task2()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rЕсли в массиве есть двойки И пятерки, то вывести \\t, иначе вывести \\f.");
      int N = pt.Random(5, 15);
      int k = PT4MakerNetX.PT4MakerNetX.Random(0, 3);
      switch(pt.CurrentTest()) {
        case 2: k = 0; break;
        case 4: k = 1; break;
        case 6: k = 2; break;
        case 8: k = 3; break;
      }

      int[] a = ArrRandom(N, 2, 5);

      switch (k)
      {
          // Scenario 1 removes both twos and fives, scenario 2 removes twos, and scenario 3
          // replaces fives with Random(2, 4); each of these forces false, so only scenario 0 can
          // yield true.
          case  1: a = a.Select(x => x == 2 || x == 5 ? PT4MakerNetX.PT4MakerNetX.Random(3, 4) : x).ToArray(); break;
          case  2: a = a.Select(x => x == 2 ? PT4MakerNetX.PT4MakerNetX.Random(3, 5) : x).ToArray(); break;
          case  3: a = a.Select(x => x == 5 ? PT4MakerNetX.PT4MakerNetX.Random(2, 4) : x).ToArray(); break;
      }
      
      pt.Data("N = ", N);
      pt.Data(a);

      pt.Res("", a.IndexOf(2) > -1 && a.IndexOf(5) > -1);
      pt.SetTestCount(9);
    }

    #endregion

    #region Task3

    public static void Task3()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rЕсли в массиве есть пятерки и при этом нет ни двоек, ни троек,\rто вывести \\t, иначе вывести \\f.");

      int N = pt.Random(5, 15);
      int k = PT4MakerNetX.PT4MakerNetX.Random(0, 3);
      switch(pt.CurrentTest()) {
        case 2: k = 0; break;
        case 4: k = 1; break;
        case 6: k = 2; break;
        case 8: k = 3; break;
      }

      int[] a = ArrRandom(N, 2, 5);

      switch (k)
      {
          // Scenario 1 turns every 2 and 3 into 5, leaving only 4s and 5s. Scenario 2 draws from 2
          // to 4, so there are no fives. Scenario 3 fills the array with 4s, giving false.
          case  1: a = a.Select(x => x == 2 || x == 3 ? 5 : x).ToArray(); break;
          case  2: a = ArrRandom(N, 2, 4); break;
          case  3: a = ArrRandom(N, 4, 4); break;
      }

      pt.Data("N = ", N);
      pt.Data(a);

      // For example, [4, 5, 5] gives true and [5, 3] gives false.
      pt.Res("", a.IndexOf(5) > -1 && a.IndexOf(2) == -1 && a.IndexOf(3) == -1);
      pt.SetTestCount(9);
    }

    #endregion

    #region Task4

    public static void Task4()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rСчитается, что оценки располагаются в порядке их получения. Определить,\rкакая оценка была получена раньше: двойка или пятерка, и вывести эту оценку.\rЕсли в массиве нет ни двоек, ни пятерок, то вывести 0.");

      int N = pt.Random(5, 15);
      // k can take values that have no case below; those keep the full-range array, as scenario 3
      // does.
      int k = PT4MakerNetX.PT4MakerNetX.Random(0, 4);
      switch(pt.CurrentTest()) {
        case 2: k = 0; break;
        case 4: k = 1; break;
        case 6: k = 2; break;
        case 8: k = 3; break;
      }

      int[] a = ArrRandom(N, 2, 5);

      switch (k)
      {
          // Scenario 0 excludes both 2 and 5, so the answer is 0. Scenario 1 excludes 5, and
          // scenario 2 excludes 2.
          case  0: a = ArrRandom(N, 3, 4); break;
          case  1: a = ArrRandom(N, 2, 4); break;
          case  2: a = ArrRandom(N, 3, 5); break;
      }
      
      pt.Data("N = ", N);
      pt.Data(a);

      // A missing mark gets index 1000, beyond any index here, so it never counts as earlier. If
      // both marks are missing, the indices tie and res stays 0.
      var i2 = a.IndexOf(2); if (i2 == -1) i2 = 1000;
      var i5 = a.IndexOf(5); if (i5 == -1) i5 = 1000;
      var res = 0;
      // For example, [3, 5, 4, 2] gives i2 = 3 and i5 = 1, so res = 5.
      if (i2 < i5) res = 2; else if (i2 > i5) res = 5;
      pt.Res("", res);
      pt.SetTestCount(9);
    }

    #endregion

    #region Task4a

    public static void Task4a()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rИзвестно, что в массиве есть по крайней мере две двойки. Найти количество\rоценок, расположенных между первой и последней двойкой.");

      int N = pt.Random(5, 15);
      var a = ArrRandom(N, 2, 5);
      // Redraws the whole array until it holds at least two twos, as the statement promises.
      while (a.Count(x => x == 2) < 2)
        a = ArrRandom(N, 2, 5);
      
      pt.Data("N = ", N);
      pt.Data(a);

      // Counts the elements strictly between the first and last 2: [2, 3, 4, 2, 5] gives 3 - 0 - 1
      // = 2.
      pt.Res("", a.LastIndexOf(2) - a.IndexOf(2) - 1);
      pt.SetTestCount(5);
    }

    #endregion
    
    #region Task5
    
    public static void Task5()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rЗаменить вторую двойку на пятерку. Если в массиве менее двух двоек,\rто не изменять его. Вывести полученный массив.");

      int N = pt.Random(5, 15);
      int k = PT4MakerNetX.PT4MakerNetX.Random(0, 2);
      // Tests 2, 5 and 8 force scenarios 0, 1 and 2.
      switch(pt.CurrentTest()) {
        case 2: k = 0; break;
        case 5: k = 1; break;
        case 8: k = 2; break;
      }

      int[] a = ArrRandom(N, 2, 5);

      switch (k)
      {
          // By redrawing until the count fits, scenario 0 guarantees at least two twos, scenario 1
          // at most one, and scenario 2 none.
          case  0: while (a.Count(x => x == 2) < 2) a = ArrRandom(N, 2, 5); break;
          case  1: while (a.Count(x => x == 2) > 1) a = ArrRandom(N, 2, 5); break;
          case  2: while (a.Count(x => x == 2) > 0) a = ArrRandom(N, 2, 5); break;
      }
      
      pt.Data("N = ", N);
      pt.Data(a);

      // Finds the first 2, then searches from the next position for the second. If either is
      // missing, the array is output unchanged. For example, [3, 2, 4, 2, 2] gets index 3 set to
      // 5.
      var i = a.IndexOf(2);
      if (i > -1)
      {
        i = a.IndexOf(2, i+1);
        if (i > -1) a[i] = 5;
      }

      pt.Res(a);
      pt.SetTestCount(9);
    }

    #endregion

    #region Task6
    
    public static void Task6()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rЗаменить предпоследнюю тройку на четверку. Если в массиве менее двух троек,\rто не изменять его. Вывести полученный массив.");

      int N = pt.Random(5, 15);
      int k = PT4MakerNetX.PT4MakerNetX.Random(0, 2);
      switch(pt.CurrentTest()) {
        case 2: k = 0; break;
        case 5: k = 1; break;
        case 8: k = 2; break;
      }

      int[] a = ArrRandom(N, 2, 5);

      switch (k)
      {
          // The same three scenarios as in Task5, applied to threes.
          case  0: while (a.Count(x => x == 3) < 2) a = ArrRandom(N, 2, 5); break;
          case  1: while (a.Count(x => x == 3) > 1) a = ArrRandom(N, 2, 5); break;
          case  2: while (a.Count(x => x == 3) > 0) a = ArrRandom(N, 2, 5); break;
      }
      
      pt.Data("N = ", N);
      pt.Data(a);

      // Searches backward: first the last 3, then a backward search starting just before it for
      // the next-to-last. For example, [3, 2, 3, 3] finds index 3, then index 2, and sets a[2] to
      // 4.
      var i = a.LastIndexOf(3);
      if (i > -1)
      {
        i = a.LastIndexOf(3, i-1);
        if (i > -1) a[i] = 4;
      }

      pt.Res(a);
      pt.SetTestCount(9);
    }

    #endregion  

    #region Task7
    
    public static void Task7()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rЗаменить вторую двойку (если она есть) на четверку, а третью двойку\r(если она есть) на пятерку. Вывести полученный массив.");

      int N = pt.Random(5, 15);
      int k = PT4MakerNetX.PT4MakerNetX.Random(0, 3);
      switch(pt.CurrentTest()) {
        case 2: k = 0; break;
        case 4: k = 1; break;
        case 6: k = 2; break;
        case 8: k = 3; break;
      }

      int[] a = ArrRandom(N, 2, 5);

      switch (k)
      {
          // The four scenarios guarantee at least three twos, at most two, at most one, and none.
          case  0: while (a.Count(x => x == 2) < 3) a = ArrRandom(N, 2, 5); break;
          case  1: while (a.Count(x => x == 2) > 2) a = ArrRandom(N, 2, 5); break;
          case  2: while (a.Count(x => x == 2) > 1) a = ArrRandom(N, 2, 5); break;
          case  3: while (a.Count(x => x == 2) > 0) a = ArrRandom(N, 2, 5); break;
      }
      
      pt.Data("N = ", N);
      pt.Data(a);

      // The third 2 is sought only after the second is found and replaced, with each search
      // resuming past the previous hit. For example, [2, 2, 5, 2] becomes [2, 4, 5, 5].
      var i = a.IndexOf(2);
      if (i > -1)
      {
        i = a.IndexOf(2, i + 1);
        if (i > -1)
        {
          a[i] = 4;
          i = a.IndexOf(2, i + 1);
          if (i > -1) a[i] = 5;
        }
      }

      pt.Res(a);
      pt.SetTestCount(9);
    }

    #endregion

    #region Task8

    public static void Task8()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rИзвестно, что в массиве есть по крайней мере три двойки. Найти количество\rоценок, расположенных между второй и третьей двойкой.");

      int N = pt.Random(5, 15);
      var a = ArrRandom(N, 2, 5);
      // At least three twos are guaranteed, so none of the three searches below returns -1.
      while (a.Count(x => x == 2) < 3)
        a = ArrRandom(N, 2, 5);
      
      pt.Data("N = ", N);
      pt.Data(a);

      // i2 ends on the second 2 and i3 on the third: [2, 2, 5, 4, 2] gives 4 - 1 - 1 = 2.
      var i2 = a.IndexOf(2);
      i2 = a.IndexOf(2, i2 + 1);
      var i3 = a.IndexOf(2, i2 + 1);
      pt.Res("", i3 - i2 - 1);
      pt.SetTestCount(5);
    }

    #endregion

    #region Task9
    
    public static void Task9()
    {
      pt.NewTask(46, "Дан целочисленный массив оценок (от 2 до 5) размера {N}.\rОбнулить все элементы между первой и второй двойкой. Если двойка всего одна,\rто обнулить все элементы после нее. Если двоек нет, то массив не изменять.\rВывести полученный массив.");

      int N = pt.Random(5, 15);
      int k = PT4MakerNetX.PT4MakerNetX.Random(0, 2);
      switch(pt.CurrentTest()) {
        case 2: k = 0; break;
        case 5: k = 1; break;
        case 8: k = 2; break;
      }

      int[] a = ArrRandom(N, 2, 5);

      switch (k)
      {
          // The same three scenarios as in Task5: at least two twos, at most one, or none.
          case  0: while (a.Count(x => x == 2) < 2) a = ArrRandom(N, 2, 5); break;
          case  1: while (a.Count(x => x == 2) > 1) a = ArrRandom(N, 2, 5); break;
          case  2: while (a.Count(x => x == 2) > 0) a = ArrRandom(N, 2, 5); break;
      }
      
      pt.Data("N = ", N);
      pt.Data(a);

      var i = a.IndexOf(2);
      if (i > -1)
      {
        var i1 = a.IndexOf(2, i + 1);
        // With no second 2, the end bound becomes the array length, so the loop zeroes everything
        // after the first 2. For example, [3, 2, 4, 5] zeroes indices 2 and 3, [2, 3, 2] zeroes
        // only index 1, and adjacent twos zero nothing.
        if (i1 == -1) i1 = a.Length;
        var i2 = i1 - 1;
        for (int j = i + 1; j <= i2; j++)
          a[j] = 0;
      }

      pt.Res(a);
      pt.SetTestCount(9);
    }

    #endregion
  }
}
