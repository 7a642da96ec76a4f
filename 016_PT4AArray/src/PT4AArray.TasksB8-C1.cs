/*
 * Three task builders for array exercises, each following the same sequence of calls on pt:
 * NewTask with the statement text, Data with a random array, Res with the answer computed from
 * that array, then SetTestCount(5). Each array has length n drawn by Random(5, 20) and values from
 * ArrRandomInteger(n, 2, 5). The methods share no state, and the answer is always computed from
 * the same array that was passed to Data.
 */
using System;
using System.Linq;
using PT4MakerNetX;
using PABCSystem;
namespace PT4AArray
{
  using PABCSystem = PABCSystem.PABCSystem;
  public partial class PT4AArray
  {
    /// <summary>
    /// 1129_B8 Элемент равный 4 или 5
    /// </summary>
    public static void TaskB8()
    {
      pt.NewTask(46, "Обработка элементов массива", @"Дан целочисленный массив, состоящий из элементов 2 и 5. Известно, что количество элементов равных 4 или 5 четно. Если в массиве есть элементы равные 4 или 5, то получить сумму элементов стоящих после последнего элемента равного 4 или 5, иначе -1.

Даны два целых числа N и K. Все целые числа находятся в диапазоне от 2 до 5. Сформируйте массив из N элементов с помощью функции ArrRandomInteger. Найдите и выведите количество элементов массива равных 4 или 5.
");
      var n = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
      var a = PABCSystem.ArrRandomInteger(n, 2, 5);
      pt.Data(a);
      // The expected answer is the count of elements for which Between(4, 5) holds, computed with
      // LINQ Where and Count.
      pt.Res("", a.Where((int x) => (x).Between(4, 5)).Count());
      pt.SetTestCount(5);
    }

    /// <summary>
    /// 1129_B9 Элемент равный 2
    /// </summary>
    public static void TaskB9()
    {
      pt.NewTask(46, "Обработка элементов массива", @"Дан целочисленный массив, состоящий из элементов 2 и 5. Известно, что количество элементов, равных 2, четно. Если в массиве есть хотя бы один элемент, равный 2, то получить сумму элементов стоящих после последнего элемента равного 2, иначе  -1.

Даны два целых числа N и K. Все целые числа находятся в диапазоне от 2 до 5. Сформируйте массив из N элементов с помощью функции ArrRandomInteger. Используя цикл for, найдите и выведите сумму элементов массива, стоящих после последнего элемента массива, равного 2. Если в массиве нет элементов, равных 2, то выведите -1.
");
      var n = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
      var a = PABCSystem.ArrRandomInteger(n, 2, 5);
      // hasTwo is true when the draw returns 0, and it decides which branch of the answer this run
      // tests.
      var hasTwo = PT4MakerNetX.PT4MakerNetX.Random(0, 1) == 0;
      while (a.Any((int x) => x == 2) != hasTwo) a = PABCSystem.ArrRandomInteger(n, 2, 5);
      pt.Data(a);
      // The expected answer is the sum of the elements after the last 2, or -1 if no element equals 2.
      pt.Res("", hasTwo ? a.Skip(System.Array.LastIndexOf(a, 2) + 1).Sum() : -1);
      pt.SetTestCount(5);
    }
    /// <summary>
    /// 1129 _C1 Поиск в массиве
    /// </summary>
		public static void TaskC1()
    {
      pt.NewTask(46, "Поиск в массиве", @"Дан целочисленный массив, состоящий из элементов 2 и 5. Получите индекс первого вхождения элемента равного 5.

Даны два целых числа N и K. Все целые числа находятся в диапазоне от 2 до 5. Сформируйте массив из N элементов с помощью функции ArrRandomInteger. Найдите и выведите индекс первого элемента равного 5.
");
      var n = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
      var a = PABCSystem.ArrRandomInteger(n, 2, 5);
      while (a.IndexOf(5) == -1) a = PABCSystem.ArrRandomInteger(n, 2, 5);
      pt.Data(a);
      pt.Res("", a.IndexOf(5));
      pt.SetTestCount(5);
    }



  
  }
}
