/*
 * Two task generators for the group "Логические выражения и условные операторы" build their tasks
 * the same way. Each registers the task with pt.NewTask, using three lines of text made by
 * AnsiText. It then draws three doubles, passes them to pt.Data, passes a minimum and a maximum of
 * two pairs to pt.Res, and sets nine tests. The two methods differ only in a few AnsiText numbers
 * and in which pairs they compare.
 */
using System;
using System.Linq;
using System.Text;
using System.Timers;
using xPT4MakerNetX;

namespace xPT4AExam
{
    using PABCSystem = global::PABCSystem.PABCSystem;
  public partial class xPT4AExam
  {
    /// <summary>
    /// For A = 2.5, B = 7.1, C = 4.0 this reports Min(A, C) = 2.5 and Max(B, C) = 7.1.
    /// </summary>
    public static void TaskA07()
    {
      pt.NewTask(0, "Логические выражения и условные операторы",
        AnsiText(178, 132, 74, 239, 170, 179, 42, 132, 171, 141, 172, 55, 50, 167, 168, 170, 127, 37, 43, 180,
          235, 68, 127, 241, 241, 235, 127, 70, 177, 37, 176, 37, 127, 233, 166, 235, 166, 57, 178, 168) + "\r" +
        AnsiText(173, 76, 35, 52, 171, 133, 38, 142, 171, 133, 233, 134, 173, 43, 179, 150, 43, 39, 179, 77,
          38, 46, 235, 168, 34, 174, 235, 134, 179, 128, 181, 176, 242, 37, 174, 34, 235, 69, 178, 232,
          178, 176, 179, 47, 181, 128, 184, 173, 234, 163, 39, 129, 178, 38, 170, 36, 173, 172, 129, 71,
          236, 178, 175) + "\r" +
        AnsiText(231, 239, 229, 247, 173, 175, 52, 170, 247, 230, 233, 40, 234, 179, 173, 241, 41, 175, 39, 236,
          231, 176, 164, 170, 231, 180, 184, 39, 182, 35, 175, 36, 177, 174, 170, 68, 180, 177));
      // Random3 is called with bounds 1 and 9.9; its three items become A, B and C in order.
      Tuple<double, double, double> r = PABCSystem.Random3(1, 9.9);
      double A = r.Item1;
      double B = r.Item2;
      double C = r.Item3;
      pt.Data("A = ", A, "B = ", B, "C = ", C);
      pt.Res("Min(A, C) = ", PABCSystem.Min(A, C), "Max(B, C) = ", PABCSystem.Max(B, C));
      pt.SetTestCount(9);
    }
    
    #region A08
    
    /// <summary>
    /// Uses the same data as TaskA07 but compares other pairs. For A = 2.5, B = 7.1, C = 4.0 it
    /// reports Min(B, C) = 4.0 and Max(A, B) = 7.1.
    /// </summary>
    public static void TaskA08()
    {
      pt.NewTask(0, "Логические выражения и условные операторы",
        AnsiText(178, 132, 74, 239, 170, 179, 42, 132, 171, 141, 172, 55, 50, 167, 168, 170, 127, 37, 43, 180,
          235, 68, 127, 241, 241, 235, 127, 70, 177, 37, 176, 37, 127, 233, 166, 235, 166, 57, 178, 168) + "\r" +
        AnsiText(173, 76, 35, 52, 171, 133, 38, 178, 171, 133, 233, 134, 173, 43, 179, 150, 59, 39, 179, 76,
          38, 46, 235, 168, 34, 174, 235, 134, 179, 128, 181, 176, 242, 37, 174, 34, 235, 70, 178, 232,
          178, 176, 179, 47, 181, 128, 184, 173, 234, 163, 39, 129, 178, 38, 170, 36, 173, 172, 129, 70,
          236, 178, 175) + "\r" +
        AnsiText(231, 239, 229, 247, 173, 175, 52, 170, 247, 230, 233, 40, 234, 179, 173, 241, 41, 175, 39, 236,
          231, 176, 164, 170, 231, 180, 184, 39, 182, 35, 175, 36, 177, 174, 170, 68, 180, 177));
      Tuple<double, double, double> r = PABCSystem.Random3(1, 9.9);
      double A = r.Item1;
      double B = r.Item2;
      double C = r.Item3;
      pt.Data("A = ", A, "B = ", B, "C = ", C);
      pt.Res("Min(B, C) = ", PABCSystem.Min(B, C), "Max(A, B) = ", PABCSystem.Max(A, B));
      pt.SetTestCount(9);
    }
    
    #endregion
  }
}
