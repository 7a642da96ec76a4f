/*
 * Registers a generated task: draws a random element count, shows it as input data, and sets as
 * the expected result an integer sequence built by ArrGen from the start value 1 and the step
 * function gg.
 */
using PT4MakerNetX;
using System;

namespace PT4AArray
{
    public partial class PT4AArray
    {
        public static void TaskD09()
        {
            pt.NewTask(
                //[translate:Индекс задачи]
                46,
                //[translate:Название]
                "Формирование массива",
                //[translate:Условие]
                "Дан массив из N (N≤15) элементов. Сформировать новый массив по следующему правилу: сначала должны быть записаны элементы, находящиеся на четных местах, сохранив их порядок, а затем — элементы из нечетных мест, в обратном порядке.\r\nВ начале работы программы пользователя просят ввести целое число N. После окончания работы программы на экран выводится исходный и полученный массивы.");
            // The count comes from a random range whose lower bound is 5.
            int n = PT4MakerNetX.PT4MakerNetX.Random(5, 16);
            //[translate:Вывод данных]
            pt.Data("N = ", n);
            pt.Res(PABCSystem.PABCSystem.ArrGen(n, 1, new Func<int, int>(gg))
            );
            pt.SetTestCount(5);
        }

        /// <summary>
        /// Doubles an odd argument and adds one to an even one, so gg(3) gives 6 and gg(6) gives 7.
        /// </summary>
        public static int gg(int a)
        {
            var i = a;
            if (PABCSystem.PABCSystem.Odd(i))
                return 2 * (i);
            return i + 1;
        }
    }
}
