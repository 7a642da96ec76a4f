/*
 * Defines two task generators for the taskbook framework reached through pt. Each one registers a
 * task with a title and statement, publishes random input data, computes the expected result and
 * sets nine test runs. TaskE10 builds N doubles with ArrGen, starting from 1.0 and using the step
 * function gm. TaskE11 grows a random X through ten 10% steps.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using xPT4MakerNetX;
using static PABCSystem.PABCSystem;

namespace xPT4AExam
{

    public partial class xPT4AExam
    {
        public static void TaskE10()
        {
            pt.NewTask(28, "Геометрическая прогрессия",
                    "Программа получает на вход натуральное число N, затем ещё N натуральных чисел. " +
                            "Для каждого полученного числа подсчитайте, сколько ровно раз оно встретилось в последовательности, считая первое вхождение." +
                            "Для каждого числа, которое было получено на вход, программа должна вывести количество вхождений в последовательность до него, включая его само.\r" +
                            "Формат входных данных Вводится натуральное N и ещё N натуральных чисел Формат выходных данных Выведите N чисел - количество вхождений для каждого из данных во вводе чисел.");

            int n = xPT4MakerNetX.xPT4MakerNetX.Random(3, 9);
            pt.Data("N = ", n);
            // Precision follows N, so N = 5 gives a setting of 4, and it is set before Res is
            // called.
            pt.SetPrecision(n - 1);

            {
                IEnumerable<double> l = ArrGen<double>(n, 1.0, gm);

                pt.Res(l);
            }

            pt.SetTestCount(9);
        }

        /// <summary>
        /// Step function passed to ArrGen; it returns one tenth of its argument, so 1.0 maps to 0.1
        /// and 0.1 to 0.01.
        /// </summary>
        public static double gm(double a)
        {
            double b = a;
            return b / 10;
        }

        public static void TaskE11()
        {
            pt.NewTask(28, "Геометрическая прогрессия",
                    "Программа получает на вход натуральное число N, затем ещё N натуральных чисел. " +
                            "Для каждого полученного числа подсчитайте, сколько ровно раз оно встретилось в последовательности, считая первое вхождение." +
                            "Для каждого числа, которое было получено на вход, программа должна вывести количество вхождений в последовательность до него, включая его само.\r" +
                            "Формат входных данных Вводится натуральное N и ещё N натуральных чисел Формат выходных данных Выведите N чисел - количество вхождений для каждого из данных во вводе чисел.");

            double x = xPT4MakerNetX.xPT4MakerNetX.Random(1000.0, 9999.0);
            pt.Data("X = ", x);

            // Ten multiplications by 1.1 scale X by 1.1^10, about 2.5937, so X = 1000 yields
            // roughly 2593.74; floating-point rounding accumulates across the steps.
            for (int x1 = 1; x1 <= 10; x1++)
            {
                x *= 1.1;
            }
            
            // Only the final grown value is reported, with an empty caption.
            pt.Res("", x);

            pt.SetTestCount(9);
        }
    }
}
