/*
 * Builds two exercises on three numbers: one expects the smallest, the other the largest. Each
 * method registers a task with pt, draws three random doubles, shows them as labelled input data
 * and records the expected result. The steps run in this order: NewTask, Data, Res, SetTestCount.
 */
using System;
using xPT4MakerNetX;

namespace xPT4AExam
{
    using j = global::PABCSystem;
  public partial class xPT4AExam
  {
    /// <summary>
    /// Дано три числа: A, B, С. Найдите наименьшее из них.
    /// </summary>
    public static void TaskA09()
    {
      // The task text is two AnsiText results joined by a carriage return. The first part is the
      // same in TaskA10.
      pt.NewTask(0, "Логические выражения и условные операторы",
        AnsiText(178, 132, 74, 239, 170, 179, 42, 132, 171, 141, 172, 55, 50, 167, 168, 170, 127, 37, 43, 180,
                 235, 68, 127, 241, 241, 235, 127, 70, 177, 37, 176, 37, 127, 233, 166, 235, 166, 57, 178, 168) + "\r" +
        AnsiText(178, 174, 35, 177, 177, 185, 232, 170, 36, 40, 170, 230, 173, 237, 51, 219, 150, 178, 179, 232,
                 236, 167, 179, 233, 178, 232, 178, 169, 172, 49, 182, 178, 43, 176, 181, 35, 243, 43, 238, 173,
                 233, 168, 168, 167, 38, 170, 172, 167, 35, 176, 173, 184, 173, 183, 238, 181, 243, 235, 242, 234,
                 178, 179, 227, 236, 231, 236, 244, 175));


      // Random3 returns a three-item tuple generated with the bounds 1 and 9.9.
      var t = j.PABCSystem.Random3(1, 9.9);
      double a = t.Item1, b = t.Item2, c = t.Item3;
      pt.Data("A = ", a, "B = ", b, "C = ", c);
      // The expected answer is the minimum. For example, A = 3.2, B = 1.5, C = 7.0 gives 1.5.
      pt.Res("", j.PABCSystem.Min(a, b, c));
      // Asks for nine test runs of this task.
      pt.SetTestCount(9);
    }



    /// <summary>
    /// Дано три числа: A, B, С. Найдите наибольшее из них.
    /// </summary>
    public static void TaskA10()
    {
      pt.NewTask(0, "Логические выражения и условные операторы",
        AnsiText(178, 132, 74, 239, 170, 179, 42, 132, 171, 141, 172, 55, 50, 167, 168, 170, 127, 37, 43, 180,
                 235, 68, 127, 241, 241, 235, 127, 70, 177, 37, 176, 37, 127, 233, 166, 235, 166, 57, 178, 168) + "\r" +
        AnsiText(241, 234, 242, 180, 237, 182, 172, 235, 232, 42, 177, 181, 48, 171, 168, 177, 173, 181, 231, 184,
                 176, 176, 34, 173, 177, 130, 177, 178, 231, 235, 176, 178, 232, 177, 176, 176, 37, 169, 171, 166,
                 34, 175, 36, 162, 243, 235, 230, 235, 236, 178, 43, 150, 167, 242, 172, 237, 42, 242, 34, 180,
                 168, 176, 50, 236, 172, 229, 179, 39, 175));


      var t = j.PABCSystem.Random3(1, 9.9);
      double a = t.Item1, b = t.Item2, c = t.Item3;
      pt.Data("A = ", a, "B = ", b, "C = ", c);
      // The expected answer is the maximum. For example, A = 3.2, B = 1.5, C = 7.0 gives 7.0.
      pt.Res("", j.PABCSystem.Max(a, b, c));
      pt.SetTestCount(9);
    }


  }
}
