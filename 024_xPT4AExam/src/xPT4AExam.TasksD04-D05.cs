/*
 * Defines two tasks that each pick a random term count N, show it as input data and set the
 * expected result to a sequence with step 3, built by ArrGen from a starting value and a method
 * that gives the next term; TaskD04 starts at 3 and TaskD05 starts at 0.
 */
using System;
using xPT4MakerNetX;
using PT4;
using static PABCSystem.PABCSystem;
using static xPT4MakerNetX.xPT4MakerNetX;

namespace xPT4AExam
{
    public partial class xPT4AExam
    {
        public static void TaskD04()
        {
            pt.NewTask(28, "Арифметическая прогрессия", "Напишите программу, которая в последовательности из N натуральных чисел, кратных 3, определяет\r\n" +
            "количество и сумму минимального и максимального элементов данной последовательности. Программа\r\n" +
            "получает на вход количество чисел в последовательности, а затем сами числа. В последовательность\r\n" +
            "входят все натуральные числа, начиная с 3.\r\n" +
            "Пример работы программы:\r\n" +
            "Входные данные:\r\n" +
            "8\r\n" +
            "Выходные данные:\r\n" +
            "2\r");
            // N is both the shown input and the length of the expected sequence, so the two always
            // agree.
            int N = Random(4, 20);
            pt.Data("N = ", N);
            // The expected result is N terms that start at 3, each 3 more than the one before. For
            // N = 4 that is 3, 6, 9, 12.
            pt.Res(ArrGen(N, 3, NextTermD04));
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Gets the next term by adding 3 to the term before it; traced from 3 it gives 6, then 9.
        /// </summary>
        public static int NextTermD04(int k)
        {
            int term = k;
            return term + 3;
        }

        /// <summary>
        /// Follows the same steps as TaskD04, but with 0 as the first term, so for N = 4 the
        /// expected result is 0, 3, 6, 9.
        /// </summary>
        public static void TaskD05()
        {
            pt.NewTask(28, "Арифметическая прогрессия", "Напишите программу, которая в последовательности неотрицательных чисел, кратных 3, определяет\r\n" +
            "количество и сумму минимального и максимального элементов данной последовательности. Программа\r\n" +
            "получает на вход количество чисел в последовательности и сами числа. В последовательность входят\r\n" +
            "все неотрицательные числа, кратные 3, начиная с нуля.\r\n" +
            "Пример работы программы:\r\n" +
            "Входные данные:\r\n" +
            "8\r\n" +
            "Выходные данные:\r\n" +
            "2\r");
            int N = Random(4, 20);
            pt.Data("N = ", N);
            // NextTermD05 also adds 3, but the sequence starts from the seed 0.
            pt.Res(ArrGen(N, 0, NextTermD05));
            pt.SetTestCount(9);
        }

        /// <summary>
        /// Uses the same +3 rule as NextTermD04; traced from 0 it gives 3, then 6.
        /// </summary>
        public static int NextTermD05(int k)
        {
            int term = k;
            return term + 3;
        }
    }
}
