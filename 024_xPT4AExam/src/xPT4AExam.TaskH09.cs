/*
 * Registers one exercise on loops with conditions. Its wording is built from a list of ANSI codes
 * by AnsiText. Two random bounds A and B are then drawn, with A kept above B, and both are shown
 * as input. The expected result is found by stepping down from A by 4.1 until the value drops
 * below B. B lives in a TaskH09State object, so the lambda in the final query reads the same value
 * that was shown.
 */
using System;
using System.Linq;
using System.Text;
using xPT4MakerNetX;

namespace xPT4AExam
{
    using PABCSystem = global::PABCSystem.PABCSystem;
public partial class xPT4AExam
{
  
  public static void TaskH09()
  {
      // state.b is the value the final First query compares against, so each redraw below writes B
      // back into this field.
      var state = new TaskH09State();
      pt.NewTask(28, "Циклы с условиями", AnsiText(new[]
      {
          165, 234, 176, 73, 178, 171, 182, 164, 174, 172, 231, 172, 174, 72, 182, 245, 171, 172, 55, 171,
          236, 176, 170, 133, 228, 184, 42, 35, 42, 58, 178, 235, 166, 126, 183, 241, 41, 142, 177, 41,
          171, 127, 244, 237, 173, 234, 35, 164, 243, 171, 238, 130, 35, 176, 13,
          146, 173, 167, 174, 228, 234, 175, 184, 122, 47, 42, 237, 231, 183, 35, 239, 170, 74, 231, 174,
          184, 38, 128, 74, 128, 40, 163, 184, 177, 239, 242, 171, 37, 240, 171, 233, 173, 170, 38, 126,
          76, 131, 51, 13,
          152, 232, 37, 183, 229, 232, 167, 177, 94, 173, 170, 38, 169, 180, 171, 181, 237, 186, 38, 126,
          75, 131, 37, 170, 230, 172, 167, 182, 38, 177, 236, 230, 170, 176, 163, 234, 238, 42, 237, 163,
          235, 232, 173, 41, 227, 168, 169, 182, 171, 227, 170, 38, 57, 55, 52, 52, 13,
          40, 166, 185, 163, 181, 180, 171, 174, 175, 179, 176, 169, 176, 170, 35, 170, 38, 173, 141, 179,
          165, 38, 234, 184, 56, 229, 234, 127, 168, 35, 74, 164, 174, 126, 242, 177, 41, 171, 173, 170,
          172, 182, 238, 235, 163, 246, 245, 40, 176, 37, 175, 171, 240, 58, 182, 163, 171, 34, 233, 35,
          234, 228, 235, 168, 178, 232, 182, 69, 165
      }));
      Tuple<double, double> pair = Random2x(10, 90);
      double first = pair.Item1;
      state.b = pair.Item2;
      // Redraw both bounds until A is strictly greater than B, so the task always shows A > B.
      while(first <= state.b)
      {
          Tuple<double, double> nextPair = Random2x(10, 90);
          first = nextPair.Item1;
          state.b = nextPair.Item2;
      }
      pt.Data("A = ", first, "B = ", state.b);
      // The answer is the first of 100 terms A, A-4.1, A-8.2, … that lies below B; A > B, and
      // the terms fall below 10 within the 100 generated, so one always qualifies.
      pt.Res("", PABCSystem.ArrGen(100, first, (x) => x - 4.1).First(x => x < state.b));
      pt.SetTestCount(9);
  }

  /// <summary>
  /// Turns codes into text one character per code. The value 13 bypasses ChrAnsi and becomes '\r',
  /// which is how the wording's lines are separated; for example, codes 55, 13 give ChrAnsi(55)
  /// followed by a carriage return.
  /// </summary>
  private static string AnsiText(params int[] codes)
  {
      var text = new StringBuilder();
      foreach (int code in codes)
          text.Append(code == 13 ? '\r' : PABCSystem.ChrAnsi(code));
      return text.ToString();
  }

}
}
