/*
 * Defines four task generators that share one pattern: each registers its task text, draws a
 * random length n, fills a random array, shows N and the array as input data, then gives the
 * expected answer and asks for five tests.
 */
using System;
using System.Linq;
using PT4MakerNetX;

namespace PT4AArray
{
    using PABCSystem = PABCSystem.PABCSystem;
    public partial class PT4AArray
    {
        public static void TaskA7()
        {
            pt.NewTask(46, "Вывод элементов массива", "Дан массив. Вывести все элементы с нечётными номерами.\n\nВыходные данные\n\nВывести все элементы массива с нечётными номерами.");
            var n = PT4MakerNetX.PT4MakerNetX.Random(5, 11);
            var a = PABCSystem.ArrRandomReal(n,0,99);
            pt.Data("N = ",n);
            pt.Data(a);
            // The index that Where passes is zero-based, so Odd(i) keeps indices 1, 3, 5 and so
            // on; for n = 5 that is the second and fourth elements.
            pt.Res(a.Where((x,i) => PABCSystem.Odd(i)));
            pt.SetTestCount(5);
        }
        
        public static void TaskA8()
        {
            pt.NewTask(46, "Вывод элементов массива", "Дан массив. Вывести все элементы, кратные 3.\n\nВыходные данные\n\nВывести подряд все элементы массива, кратные 3.");
            var n = PT4MakerNetX.PT4MakerNetX.Random(5, 11);
            var a = PABCSystem.ArrRandomInteger(n,0,99);
            pt.Data("N = ",n);
            pt.Data(a);
            // The values that are multiples of 3, in their order; the values are integers, so
            // that the remainder is exact.
            pt.Res(a.Where(x => x % 3 == 0));
            pt.SetTestCount(5);
        }
        
        public static void TaskA9()
        {
            pt.NewTask(46, "Вывод элементов массива", "Дан массив. Вывести все чётные элементы, стоящие на нечётных позициях.\n\nВыходные данные\n\nВывести подряд все чётные элементы, стоящие на нечётных позициях.");
            var n = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
            var a = PABCSystem.ArrRandomInteger(n,0,99);
            // Arrays are redrawn until at least two even values sit at odd indices. This is
            // reachable because n of at least 5 gives at least the odd indices 1 and 3.
            while (a.Where((x,i) => !PABCSystem.Odd(x) && PABCSystem.Odd(i)).Count() < 2) {
                a = PABCSystem.ArrRandomInteger(n,0,99);
            }
            pt.Data("N = ",n);
            pt.Data(a);
            // This uses the same filter as the loop, so the expected output always holds at least
            // two elements.
            pt.Res(a.Where((x,i) => !PABCSystem.Odd(x) && PABCSystem.Odd(i)));
            pt.SetTestCount(5);
        }
        
        public static void TaskB1()
        {
            pt.NewTask(46, "Обработка элементов массива", "Дан массив. Найти сумму всех его элементов.\n\nВыходные данные\n\nВывести сумму элементов массива.");
            var n = PT4MakerNetX.PT4MakerNetX.Random(5, 11);
            var a = PABCSystem.ArrRandomReal(n,0.0, 10.0);
            pt.Data("N = ",n);
            pt.Data(a);
            // The sum is taken over the real values, with an empty label in front of it.
            pt.Res("",a.Sum());
            pt.SetTestCount(5);
        }
    }
}
