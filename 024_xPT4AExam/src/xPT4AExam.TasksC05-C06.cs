/*
 * Two task generators, each registering a task through pt.NewTask, writing input with pt.Data and
 * the expected answer with pt.Res, then calling pt.SetTestCount(9) last. TaskC05's result is a
 * randomly chosen case number, and its data is a number from the range that case selects. TaskC06
 * classifies a random pulse value into one of three text labels.
 */
using System;
using xPT4MakerNetX;

namespace xPT4AExam
{

    public partial class xPT4AExam
    {
public static void TaskC05()
        {
        pt.NewTask(28,"Оператор case, вложенные операторы if","В переменные a и b записаны два различных трёхзначных числа. " +
        "Найти их сумму, если в первом числе сумма чётных цифр равна их произведению. В противном случае в переменную c записывается произве- дение минимальных цифр чисел a и b.");

            // The drawn value is both the expected result and the switch selector, so the data
            // range matches the result; for example, 3 yields data from the 100 to 999 range.
            int var_a = xPT4MakerNetX.xPT4MakerNetX.Random(1, 4);
            pt.Res("", var_a);
            switch (var_a)
            {
                case 1:
                    pt.Data("", xPT4MakerNetX.xPT4MakerNetX.Random(1, 9));
                    break;

                case 2:
                    pt.Data("", xPT4MakerNetX.xPT4MakerNetX.Random(10, 99));
                    break;

                case 3:
                    pt.Data("", xPT4MakerNetX.xPT4MakerNetX.Random(100, 999));
                    break;

                case 4:
                    pt.Data("", xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9999));
                    break;

            }

            // Both generators call this only after their data and result are written.
            pt.SetTestCount(9);
}
public static void TaskC06()
        {
            pt.NewTask(28,"Оператор case, вложенные операторы if","Выполнить анализ состояния пульса спортсмена. Если он находится в пределах от 120 до 160 ударов в минуту, то состояние средне, если меньше 160, но больше 180 - то низкое, если больше 180 - то высокое.");

            // The pulse is never drawn below 120, so the final else branch only receives values
            // above 180.
            int var_a = xPT4MakerNetX.xPT4MakerNetX.Random(120, 200);
            pt.Data("", var_a);

            // For integers the bounds leave no gap: 120 to 160 is medium, 161 to 180 low, and
            // everything above 180 high, as the task text says.
            if (var_a >= 120 && var_a <= 160)
            {
                pt.Res("", "средний");
            }
            else if (var_a >= 161 && var_a <= 180)
            {
                pt.Res("", "низкий");
            }
            else
            {
                pt.Res("", "высокий");
            }

            pt.SetTestCount(9);
}
}
}
