/*
 * Defines four generators for sequence-counting tasks. Each one registers a task with NewTask,
 * using a title line and a description line built by Ansi. It then draws N from 8 to 16, fills an
 * array of N random values and publishes N and the array as input data with Data. Res records the
 * number of elements that pass that task's test as the expected answer. SetTestCount closes each
 * task.
 */
using System.Linq;

namespace xPT4AExam
{
  public partial class xPT4AExam
  {
    /// <summary>
    /// Converts each code with ChrAnsi and appends the results in the given order. With no codes it
    /// returns an empty string.
    /// </summary>
    private static string Ansi(params byte[] codes)
    {
      var s = "";
      foreach (var c in codes)
        s += PABCSystem.PABCSystem.ChrAnsi(c);
      return s;
    }

    public static void TaskI01()
    {
      // The task text is two Ansi-built lines joined by "\r". The first line is the same in all
      // four tasks, and only the second line differs.
      xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 1",
        Ansi(42, 176, 98, 238, 35, 179, 135, 240, 246, 35, 234, 178, 181, 176, 169, 241, 166, 173, 185, 174, 238, 80, 48, 131, 35, 171, 180, 237, 142, 232, 183, 228, 167, 183, 168, 126, 179)
        + "\r"
        + Ansi(176, 180, 178, 42, 228, 171, 177, 181, 74, 35, 171, 182, 237, 46, 40, 70, 45, 45, 67, 42, 46, 70, 65, 238, 231, 241, 235, 170, 35, 169, 234, 98, 176, 239, 179, 155));
      int n = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
      xPT4MakerNetX.pt.Data("N = ", n);
      var arr = PABCSystem.PABCSystem.ArrGen(n, i => xPT4MakerNetX.xPT4MakerNetX.Random(10, 99));
      xPT4MakerNetX.pt.Data(arr);
      // The expected answer counts the elements for which Odd is false. For example, [12, 37, 40]
      // gives 2.
      xPT4MakerNetX.pt.Res("", arr.Count(a => !PABCSystem.PABCSystem.Odd(a)));
      xPT4MakerNetX.pt.SetTestCount(9);
    }

    public static void TaskI02()
    {
      xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 1",
        Ansi(42, 176, 98, 238, 35, 179, 135, 240, 246, 35, 234, 178, 181, 176, 169, 241, 166, 173, 185, 174, 238, 80, 48, 131, 35, 171, 180, 237, 142, 232, 183, 228, 167, 183, 168, 126, 179)
        + "\r"
        + Ansi(235, 47, 35, 155, 82, 66, 183, 176, 170, 44, 171, 179, 181, 40, 236, 180, 35, 73, 174, 239, 177, 41, 229, 178, 169, 43, 181, 176, 171, 74, 237, 42, 234, 39, 239, 66, 228, 69));
      int n = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
      xPT4MakerNetX.pt.Data("N = ", n);
      var arr = PABCSystem.PABCSystem.ArrGen(n, i => xPT4MakerNetX.xPT4MakerNetX.Random(10, 99));
      xPT4MakerNetX.pt.Data(arr);
      // This task draws data the same way as TaskI01 but counts the elements where Odd holds. For
      // example, [12, 37, 40] gives 1.
      xPT4MakerNetX.pt.Res("", arr.Count(a => PABCSystem.PABCSystem.Odd(a)));
      xPT4MakerNetX.pt.SetTestCount(9);
    }

    public static void TaskI03()
    {
      xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 1",
        Ansi(42, 176, 98, 238, 35, 179, 135, 240, 246, 35, 234, 178, 181, 176, 169, 241, 166, 173, 185, 174, 238, 80, 48, 131, 35, 171, 180, 237, 142, 232, 183, 228, 167, 183, 168, 126, 179)
        + "\r"
        + Ansi(73, 169, 74, 168, 239, 72, 42, 232, 174, 228, 46, 179, 183, 181, 35, 241, 176, 69, 234, 35, 176, 176, 39, 178, 176, 235, 171, 42, 155, 232, 177, 170, 233, 180, 39, 198, 168));
      int n = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
      xPT4MakerNetX.pt.Data("N = ", n);
      // Values come from the wider range 1 to 150, so some fall outside the tested bounds.
      var arr = PABCSystem.PABCSystem.ArrGen(n, i => xPT4MakerNetX.xPT4MakerNetX.Random(1, 150));
      xPT4MakerNetX.pt.Data(arr);
      // This counts the elements that Between accepts for 10 and 99. For example, [5, 42, 120]
      // gives 1.
      xPT4MakerNetX.pt.Res("", arr.Count(a => PABCSystem_implementation______.PABCSystem_implementation______.Between(a, 10, 99)));
      xPT4MakerNetX.pt.SetTestCount(9);
    }

    public static void TaskI04()
    {
      xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 1",
        Ansi(42, 176, 98, 238, 35, 179, 135, 240, 246, 35, 234, 178, 181, 176, 169, 241, 166, 173, 185, 174, 238, 80, 48, 131, 35, 171, 180, 237, 142, 232, 183, 228, 167, 183, 168, 126, 179)
        + "\r"
        + Ansi(235, 47, 35, 155, 154, 66, 236, 176, 170, 44, 230, 179, 181, 40, 170, 180, 35, 73, 238, 239, 177, 41, 170, 178, 169, 69, 181, 176, 171, 239, 162, 42, 234, 238, 241, 202, 228, 179));
      int n = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
      xPT4MakerNetX.pt.Data("N = ", n);
      var arr = PABCSystem.PABCSystem.ArrGen(n, i => xPT4MakerNetX.xPT4MakerNetX.Random(1, 150));
      xPT4MakerNetX.pt.Data(arr);
      // The data matches TaskI03, but the count uses the bounds 100 and 999. For example, [42,
      // 120, 7] gives 1.
      xPT4MakerNetX.pt.Res("", arr.Count(a => PABCSystem_implementation______.PABCSystem_implementation______.Between(a, 100, 999)));
      xPT4MakerNetX.pt.SetTestCount(9);
    }
  }
}
