/*
 * Builds three array-processing tasks for the testing system. Each calls pt.NewTask, generates a
 * random array, registers its size and contents with pt.Data, registers the expected answer with
 * pt.Res, and asks for five test runs. TaskB2 multiplies every element, TaskB3 sums the even
 * values, and TaskB4 sums the elements at even positions. The predicates fh and fj feed LINQ's
 * indexed Where overload.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using PABCSystem;
using PT4MakerNetX;
using PT4AArray;

namespace PT4AArray
{
    /// <summary>
    /// PT4AArray - истоники данных для заданий тестирующей системы
    /// </summary>
    public partial class PT4AArray
    {
        public static void TaskB2()
        {
            pt.NewTask(46, $"Обработка элементов массива", $"Проверьте работу вашей программы.{'\r'}" +
                $"Дан одномерный массив действительных чисел размера N.{'\r'}" +
                $"Найдите произведение всех элементов массива.{'\r'}");
            #region Значения тестовых входных данных
            int n = PT4MakerNetX.PT4MakerNetX.Random(5, 11);
            double[] arr = PABCSystem.PABCSystem.ArrRandomReal(n, 0d, 4d);
            pt.Data($"N = ", n);//размер массива
            pt.Data(arr);//исходный массив

            #endregion
            #region Правильный результат
            // The precision is set before the real-valued product is registered as the answer.
            pt.SetPrecision(4);
            pt.Res("", arr.Product());
            #endregion
            pt.SetTestCount(5);
        }

        public static void TaskB3()
        {
            pt.NewTask(46, $"Обработка элементов массива", $"Проверьте работу вашей программы.{'\r'}" +
                $"Дан одномерный массив целых чисел размера N.{'\r'}" +
                $"Найдите сумму чётных элементов массива.{'\r'}");
            #region Значения тестовых входных данных
            int n = PT4MakerNetX.PT4MakerNetX.Random(5, 20);
            int[] arr = PABCSystem.PABCSystem.ArrRandomInteger(n, 0, 20);
            pt.Data($"N = ", n);//размер массива
            pt.Data(arr);//исходный массив

            #endregion
            #region Правильный результат
            // The two-argument predicate selects the indexed Where overload, and fh ignores the
            // index. For example, [3, 4, 10] gives 4 + 10 = 14.
            pt.Res("", arr.Where(fh).Sum());
            #endregion
            pt.SetTestCount(5);
        }
        /// <summary>
        /// Tests the element value a for evenness and never reads b, so zero counts as even.
        /// </summary>
        public static bool fh(int a, int b)
        {
            return !PABCSystem.PABCSystem.Odd(a);
        }

        public static void TaskB4()
        {
            pt.NewTask(46, $"Обработка элементов массива", $"Проверьте работу вашей программы.{'\r'}" +
                $"Дан одномерный массив действительных чисел размера N.{'\r'}" +
                $"Найдите сумму элементов массива с чётным номером.{'\r'}");
            #region Значения тестовых входных данных
            int n = PT4MakerNetX.PT4MakerNetX.Random(5, 11);
            double[] arr = PABCSystem.PABCSystem.ArrRandomReal(n, 0d, 4d);
            pt.Data($"N = ", n);//размер массива
            pt.Data(arr);//исходный массив

            #endregion
            #region Правильный результат
            // Where passes each element's zero-based position as the second argument, so [1.0,
            // 2.0, 3.0] keeps positions 0 and 2, giving 4.0.
            pt.Res("", arr.Where(fj).Sum());
            #endregion
            pt.SetTestCount(5);
        }
        /// <summary>
        /// Tests only the position b and never reads the value a.
        /// </summary>
        public static bool fj(double a, int b)
        {
            return !PABCSystem.PABCSystem.Odd(b);
        }
    }
}
