using xPT4MakerNetX;
using static xPT4MakerNetX.xPT4MakerNetX;
using System;
using System.Linq;
using static PABCSystem.PABCSystem;

namespace xPT4AExam
{
    using PT4 = global::xPT4MakerNetX.PT;
  /// <summary>Контейнер всех задач</summary>
public partial class xPT4AExam
  {
    /// <summary>1-я задача выполняющегося варианта</summary>
    public static void TaskJ05()
    {
      PT4.NewTask(28, "Последовательности. Часть 2",  "Дана последовательность целых чисел. Определите количество трёхзначных чисел в последовательности." + '#' + '#' + "Формат входного файла" + '#' + "В первой строке дано количество чисел в последовательности." + '#' + "Вторая строка содержит сами числа." + '#' + '#' + "Формат выходного файла" + '#' + "Выведите искомое количество.");
      // Кол-во чисел
      var n = Random(8, 20);
      PT4.Data("N = ", n );
      // Values from 1 to 999, so that both three-digit and shorter numbers come up.
      int[] a = ArrGen(n, _ => Random(1, 999));
      PT4.Data(a);
      
      // Counts the three-digit values; for 4, 150, 999 this gives 2. If no value qualifies,
      // Count returns 0.
      PT4.Res("", (from ai in a where ai >= 100 && ai <= 999 select ai).Count() );
      PT4.SetTestCount(9);
    }

    /// <summary>2-я задача выполняющегося варианта</summary>
    public static void TaskJ06()
    {
      PT4.NewTask(28, "Последовательности. Часть 2",  "Дана последовательность целых чисел. Определите сумму чётных чисел последовательности." + '#' + '#' + "Формат входного файла" + '#' + "В первой строке дано количество чисел в последовательности." + '#' + "Вторая строка содержит сами числа." + '#' + '#' + "Формат выходного файла" + '#' + "Выведите искомую сумму.");
      // Кол-во чисел
      var n = Random(8, 20);
      PT4.Data("N = ", n );
      int[] a = ArrGen(n, _ => Random(1, 99));
      PT4.Data(a);
      
      // Sums the values for which Odd is false; for 4, 7, 10 this gives 14. If every value is odd,
      // the result is 0.
      PT4.Res("", (from ai in a where !Odd(ai) select ai).Sum() );
      PT4.SetTestCount(9);
    }

    /// <summary>3-я задача выполняющегося варианта</summary>
    public static void TaskJ07()
    {
      PT4.NewTask(28, "Последовательности. Часть 2",  "Дана последовательность целых чисел. Определите количество чисел последовательности, кратных 3." + '#' + '#' + "Формат входного файла" + '#' + "В первой строке дано количество чисел в последовательности." + '#' + "Вторая строка содержит сами числа." + '#' + '#' + "Формат выходного файла" + '#' + "Выведите искомое количество.");
      // Кол-во чисел
      var n = Random(8, 20);
      PT4.Data("N = ", n );
      int[] a = ArrGen(n, _ => Random(1, 99));
      PT4.Data(a);
      
      // Counts the multiples of three; for 3, 5, 9 this gives 2.
      PT4.Res("", (from ai in a where ai%(3)==0 select ai).Count() );
      PT4.SetTestCount(9);
    }

    /// <summary>4-я задача выполняющегося варианта</summary>
    public static void TaskJ08()
    {
      PT4.NewTask(28, "Последовательности. Часть 2",  "Дана последовательность целых чисел. Определите произведение чисел последовательности." + '#' + '#' + "Формат входного файла" + '#' + "В первой строке дано количество чисел в последовательности." + '#' + "Вторая строка содержит сами числа." + '#' + '#' + "Формат выходного файла" + '#' + "Выведите искомое произведение.");
      // Кол-во чисел
      var n = Random(4, 10);
      PT4.Data("N = ", n );
      int[] a = ArrGen(n, _ => Random(1, 7));
      PT4.Data(a);
      
      // The ranges keep this product within int before the cast: at most 10 factors of at most 7,
      // and 7^10 = 282475249.
      PT4.Res("", (int)Product(a));
      PT4.SetTestCount(9);
    }

    /// <summary>5-я задача выполняющегося варианта</summary>
    public static void TaskJ09()
    {
      PT4.NewTask(28, "Последовательности. Часть 2",  "Дана последовательность целых чисел. Определите минимум чисел последовательности." + '#' + '#' + "Формат входного файла" + '#' + "В первой строке дано количество чисел в последовательности." + '#' + "Вторая строка содержит сами числа." + '#' + '#' + "Формат выходного файла" + '#' + "Выведите искомый минимум.");
      // Кол-во чисел
      var n = Random(8, 20);
      PT4.Data("N = ", n );
      int[] a = ArrGen(n, _ => Random(1, 99));
      PT4.Data(a);
      
      // n is at least 8, so a is never empty when its minimum is taken.
      PT4.Res("", Min(a) );
      PT4.SetTestCount(9);
    }

    /// <summary>6-я задача выполняющегося варианта</summary>
    public static void TaskJ10()
    {
      PT4.NewTask(28, "Последовательности. Часть 2",  "Дана последовательность целых чисел. Определите максимум чисел последовательности." + '#' + '#' + "Формат входного файла" + '#' + "В первой строке дано количество чисел в последовательности." + '#' + "Вторая строка содержит сами числа." + '#' + '#' + "Формат выходного файла" + '#' + "Выведите искомый максимум.");
      // Кол-во чисел
      var n = Random(8, 20);
      PT4.Data("N = ", n );
      int[] a = ArrGen(n, _ => Random(1, 99));
      PT4.Data(a);
      
      // n is at least 8, so a is never empty when its maximum is taken.
      PT4.Res("", Max(a) );
      PT4.SetTestCount(9);
    }
  }
  
}
