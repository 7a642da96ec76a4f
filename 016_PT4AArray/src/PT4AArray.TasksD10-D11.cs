/*
 * Defines two array-building tasks: each method registers the task text with PT.NewTask, draws a
 * random input, shows it with PT.Data, passes ArrGen's output to PT.Res and then sets five test
 * runs.
 */
using System;
using println = System.Console;
using System.Numerics;
using PT4MakerNetX;
using static PT4MakerNetX.PT4MakerNetX;
using PT=PT4MakerNetX.pt;
using static PABCSystem.PABCSystem;

namespace PT4AArray
    {
    public partial class PT4AArray
        {
        public static void TaskD10()
            {
            PT.NewTask(46, "Формирование массива", 
"Пусть n – заданное целое число, большее 5 и меньшее 16. Сформируйте и выведите целочисленный массив A из n элементов, удовлетворяющий условиям:\r#- первый элемент массива равен 1;\r#- следующий элемент массива равен значению предыдущего элемента, увеличенному на 2, если это значение не более 2, или утроенному значению предыдущего элемента в противном случае.\r#𝑞 Sample input\r5#Sample output\r1 2 6 12 36 “"
);
            int N = PT4MakerNetX.PT4MakerNetX.Random(5, 16);
            PT.Data("N = ", N);
            // The lambda adds 2 to b when b differs from a + 2 and doubles b otherwise, so a = 1,
            // b = 3 gives 6 and a = 1, b = 2 gives 4.
            PT.Res(ArrGen(N, 1, 3, (a, b) => b != a + 2 ? b + 2 : b * 2));
            PT.SetTestCount(5);
            }

        public static void TaskD11()
            {
            PT.NewTask(46, "Формирование массива", 
"Пусть X – заданное вещественное число. Сформируйте и выведите массив вещественных чисел A из 10 элементов, удовлетворяющий условиям:\r#– первый элемент массива определяется формулой 1,1𝑋 ;\r#– каждый следующий элемент массива на 1 больше предыдущего.\rДля выполнения этого задания следует написать программу, использующую только один массив и имеющую один цикл.\r#𝑞 Sample input\r100#Sample output\r110 121 133.1 146.41 161.051 177.1561 194.87171 214.358881 235.7947691 259.37424601 “"
);
            double X = PT4MakerNetX.PT4MakerNetX.Random(100.0, 420.0);
            PT.Data("X = ", X);
            // The first argument is 1.1X, so X = 100 gives 110, and the lambda maps 110 to 121,
            // matching the first two values of the sample output.
            PT.Res(ArrGen(10, X * 1.1, a => a * 1.1));
            PT.SetTestCount(5);
            }
        }
    }
