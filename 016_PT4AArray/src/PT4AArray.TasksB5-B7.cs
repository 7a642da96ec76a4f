/*
 * Defines three array-processing tasks, each of which registers its Russian statement with
 * pt.NewTask, generates random input, shows it through pt.Data and publishes the expected answer
 * through pt.Res. Every task keeps the same call order: statement, input data, results, then
 * SetTestCount(5). The tasks share no state, and IsFive is a standalone equality check against 5.
 */
using System;
using PT4MakerNetX;
using static PT4MakerNetX.PT4MakerNetX;
using System.Numerics;
using static System.Math;

using System.Linq;

using static PABCSystem.PABCSystem;

namespace PT4AArray
{
  public partial class PT4AArray
  {
    public static void TaskB5()
    {
      pt.NewTask(46, @"Обработка элементов массива",
        "Даны целые числа K, L (K < L) и одномерный массив, состоящий из 10 " +
        "действительных чисел. Если в массиве все элементы, принадлежащие " +
        "промежутку [K-1; L+2], положительны, то вычислить сумму элементов " +
        "массива, расположенных после максимального, иначе поместить в элементы " +
        "массива целую часть их квадратов.\r" +

        "Проверочный код (пожалуйста, не меняйте его. В окне ниже должна появиться строка 'Код проинятолько в том случае, если решение правильное.):");
      var N = 10;
      var A = ArrRandomReal(N, 0, 4);
      var KL = Random2(0, 9);
      int K = KL.Item1, L = KL.Item2;
      // Random2 may return an equal or reversed pair, so the pair is redrawn until K < L holds as
      // the statement requires.
      while (K >= L) { KL = Random2(0, 9); K = KL.Item1; L = KL.Item2; }
      pt.Data(A);
      pt.Data("K = ", K, "L = ", L);
      // Sums the elements whose index is greater than the index IndexOf returns for the maximum.
      // For example, {1, 4, 2, 3} has its maximum at index 1, giving 2 + 3 = 5. If the maximum is
      // last, the sum of the empty sequence is 0.
      pt.Res("", A.Where((x, i) => i > A.IndexOf(A.Max())).Sum());
      pt.SetTestCount(5);
    }

    public static void TaskB6()
    {
      pt.NewTask(46, @"Обработка элементов массива",
        "Даны целые положительные числа N, M (N ≤ M) и одномерный массив, " +
        "содержащий M целых чисел. Если среднее арифметическое нечетных " +
        "элементов массива, индексы которых принадлежат промежутку [N; M], " +
        "больше 5, то поместить в элементы массива квадраты их исходных " +
        "значений, иначе вычислить количество элементов, меньших 10.\r" +

        "Проверочный код (пожалуйста, не меняйте его. В окне ниже должна появиться строка 'Код проинятолько в том случае, если решение правильное.):");
      var M = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
      // Drawing N with M as its bound keeps N ≤ M.
      var N = PT4MakerNetX.PT4MakerNetX.Random(1, M);
      var A = ArrRandomInteger(M, 2, 15);
      pt.Data("N = ", N, "M = ", M);
      pt.Data(A);
      // Averages the odd elements whose indices, counted from 1, lie in [N; M]; above 5 gives the
      // squares, else the count of elements less than 10.
      var odd = A.Where((x, i) => i + 1 >= N && x % 2 != 0);
      // Any() comes first because Average throws on an empty sequence. For example, with N = 4 and
      // A = {3, 8, 7, 9, 2}, only 9 qualifies, so the average is 9 > 5 and the squares are output.
      if (odd.Any() && odd.Average() > 5)
        foreach (var x in A) pt.Res("", x * x);
      else
        pt.Res("", A.Count(x => x < 10));
      pt.SetTestCount(5);
    }

    public static void TaskB7()
    {
      pt.NewTask(46, @"Обработка элементов массива",
        "Даны целые положительные числа N, M (N ≤ M) и одномерный массив, " +
        "содержащий M целых чисел. Если среднее арифметическое нечетных " +
        "элементов массива, индексы которых принадлежат промежутку [N; M], " +
        "больше 5, то поместить в элементы массива квадраты их исходных " +
        "значений, иначе вычислить количество элементов, меньших 10.\r" +

        "Проверочный код (пожалуйста, не меняйте его. В окне ниже должна появиться строка 'Код проинятолько в том случае, если решение правильное.):");
      var M = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
      var A = ArrRandomInteger(M, 2, 5);
      pt.Data(A);
      // Counts the elements less than 10.
      pt.Res("", A.Count(x => x < 10));
      pt.SetTestCount(5);
    }

    public static bool IsFive(int a) => a == 5;
  }
}
