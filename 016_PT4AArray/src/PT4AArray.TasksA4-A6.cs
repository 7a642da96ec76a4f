/*
 * Builds three array exercises for the PT4 task maker. Each one registers a task, generates random
 * integers, passes them to pt.Data and the expected answer to pt.Res, then asks for five test
 * runs. TaskA4 and TaskA5 keep redrawing a ten-element array until enough elements match one
 * predicate and enough match a second, then expect the matching elements. TaskA6 expects the input
 * array reversed.
 */
using System;
using System.Linq;
using PT4MakerNetX;

namespace PT4AArray
{
    public partial class PT4AArray
    {
        static public void TaskA4()
        {pt.NewTask(46, "Вывод элементов массива", "Специализированный язык Паскаль" + "\r" + "В память вычислительной машины введены два целых положительных числа M, N (M ≤ N) и массив из N элементов." + "\r" + "Вывести в обратном порядке элементы введённого с клавиатуры массива." + "\r" + "Вывести все введённые отрицательные числа.");
            var a = PABCSystem.PABCSystem.ArrRandomInteger(10, 0, 200);
            var b = PT4MakerNetX.PT4MakerNetX.Random(2, 5);
            var e = PT4MakerNetX.PT4MakerNetX.Random(1, 3);
            // Redraws until at least b even values between 10 and 99 and at least e values between
            // 0 and 9 are present; e.g. with b = 3, an array holding only two such even values is
            // discarded and drawn again.
            while (
                a.Count(Ras) < b ||
                a.Count(Ras2) < e) a = PABCSystem.PABCSystem.ArrRandomInteger(10, 0, 200);
            pt.Data(a);
            // Keeps the original order; Ras3 applies the same test as Ras, so the answer has at
            // least b elements.
            pt.Res(a.Where(Ras3));
            pt.SetTestCount(5);
        }
        public static bool Ras(int a)
        {
            var res = true;
            var x = a;
            // Negated Odd makes this an evenness check combined with the range test.
            return !PABCSystem.PABCSystem.Odd(x) && res && PABCSystem_implementation______.PABCSystem_implementation______.Between(x, 10, 99);
        }

        public static bool Ras2(int a)
        {
            var x = a;
            return (PABCSystem_implementation______.PABCSystem_implementation______.Between(x, 0, 9));
        }
        public static bool Ras3(int a)
        {
            var res = true;
            var x = a;
            return !PABCSystem.PABCSystem.Odd(x) && res && PABCSystem_implementation______.PABCSystem_implementation______.Between(x, 10, 99);
        }

        static public void TaskA5()
        {pt.NewTask(46, "Вывод элементов массива", "Специализированный язык Паскаль" + "\r" + "В память вычислительной машины введены два целых положительных числа M, N (M ≤ N) и массив из N элементов." + "\r" + "Вывести в обратном порядке элементы введённого с клавиатуры массива." + "\r" + "Вывести все введённые отрицательные числа.");
            var a = PABCSystem.PABCSystem.ArrRandomInteger(10, 0, 200);
            var b = PT4MakerNetX.PT4MakerNetX.Random(2, 5);
            var e = PT4MakerNetX.PT4MakerNetX.Random(1, 3);
            // Same retry scheme as TaskA4, but the first count is of odd values between 100 and
            // 999 through Ras4.
            while (
                a.Count(Ras4) < b ||
                a.Count(Ras5) < e) a = PABCSystem.PABCSystem.ArrRandomInteger(10, 0, 200);
            pt.Data(a);
            // Ras6 matches Ras4, so at least b elements are expected.
            pt.Res(a.Where(Ras6));
            pt.SetTestCount(5);
        }
        public static bool Ras4(int a)
        {
            var res = true;
            var x = a;
            return PABCSystem.PABCSystem.Odd(x) && res && PABCSystem_implementation______.PABCSystem_implementation______.Between(x, 100, 999);
        }

        public static bool Ras5(int a)
        {
            var x = a;
            return (PABCSystem_implementation______.PABCSystem_implementation______.Between(x, 0, 9));
        }
        public static bool Ras6(int a)
        {
            var res = true;
            var x = a;
            return PABCSystem.PABCSystem.Odd(x) && res && PABCSystem_implementation______.PABCSystem_implementation______.Between(x, 100, 999);
        }

        //Вывести в обратном порядке элементы введённого с клавиатуры массива.
        static public void TaskA6()
        {pt.NewTask(46, "Вывод элементов массива", "Необходимо ввести с клавиатуры целое положительное число N (после этого вводится N целых чисел) и вывести эти числа на экран в обратном порядке.");
            // Array length varies per test, and N is shown to the solver before the elements.
            var N = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
            var a = PABCSystem.PABCSystem.ArrRandomInteger(N, 0, 99);
            pt.Data("N = ", N);
            pt.Data(a);
            pt.Res(a.Reverse());
            pt.SetTestCount(5);
        }
    }
}
