/*
 * Each task method registers an exercise through pt.NewTask, draws a random count n1, shows it
 * with pt.Data, passes pt.Res the array ArrGen builds from n1, a bound and a lambda, and then
 * requests five test runs.
 */
using PT4MakerNetX;
using static PT4MakerNetX.PT4MakerNetX;
using static PABCSystem.PABCSystem;

namespace PT4AArray
{
    public partial class PT4AArray
    {
        public static void TaskD03()
        {
            pt.NewTask(46, "Формирование массива", "Дан целочисленный массив из 20 элементов. Элементы массива могут принимать\r¦целые\\обычные значения от 0 до 99.\r¦Сформировать новый массив, из четных элементов первого массива,\r¦вычтя из каждого элемента массива 2.");

            int n1 = Random(5, 20);

            

            pt.Data("N = ", n1);

            // Here the bound is 99 and the lambda subtracts 2 from its argument.
            pt.Res(ArrGen<int>(n1, 99, (a) => { return a - 2; }));
            pt.SetTestCount(5);
        }

        public static void TaskD04()
        {
            pt.NewTask(46, "Формирование массива", "Дан целочисленный массив из 20 элементов. Элементы массива могут принимать\r¦положительные\\нечетные значения от 1 до 69.\r¦Сформировать новый массив, из элементов первого массива, кратных 4,\r¦умножив каждый элемент массива на 2.");

            int n1 = Random(5,20);

            

            pt.Data("N = ", n1);

            // Here the bound is 70 and the lambda multiplies its argument by 2.
            pt.Res(ArrGen<int>(n1, 70, (a) => { return a * 2; }));
            pt.SetTestCount(5);
        }
    }
}
