/*
 * Three task generators build random number sequences, pass them to Data, give the expected answer
 * to Res, and set how many input items a solution needs to reach that answer. Each one plants or
 * removes the values it searches for, so the answer's position varies from test to test.
 */
using System.Linq;
using PABCSystem;
using xPT4MakerNetX;
using static PABCSystem.PABCSystem;
using static xPT4MakerNetX.xPT4MakerNetX;
using static xPT4MakerNetX.pt;

namespace xPT4AExam
{

    public partial class xPT4AExam
    {

        public static void TaskJ13()
        // 13-й тип. Проверьте, есть ли отрицательные элементы
        {
            pt.NewTask(28, "Последовательности. Часть 2",
                AnsiText(142, 166, 178, 183, 35, 131, 80, 135, 42, 35, 172, 171, 238, 174, 228, 234, 164, 106, 171, 176,
                    183, 241, 234, 41, 234, 176, 227, 175, 177, 49, 42, 139, 230, 235, 239, 40, 173, 178, 38, 228,
                    234, 171, 169, 177, 35, 181, 170, 239, 38, 177, 236, 230, 173, 239, 163, 234, 167, 181, 242, 176,
                    245, 171, 68) + "\r" +
                AnsiText(232, 241, 34, 228, 173, 227, 38, 102, 176, 237, 49, 244, 35, 169, 167, 108, 35, 42, 231, 227,
                    181, 171, 170, 178, 38, 239, 171, 42, 182, 171, 173, 176, 173, 172, 49, 241, 178, 177, 165, 41,
                    170, 173, 35, 54, 236, 175, 234, 173, 162, 58, 143, 171, 171, 102, 174, 234, 173, 167, 122, 170));
            var n = Random(6, 11);
            Data("N = ", n);
            // Elements are reals between -9.01 and 9.0.
            var a = ArrGen(n, i => Random(-9.01, 9.0));
            // Half of the runs replace every negative element with its absolute value, so the
            // expected answer is false about as often as true.
            if (Random(1, 2) == 1) a = a.Select(i => i >= 0 ? i : -i).ToArray();
            Data(a);
            Res("", a.Any(i => i < 0));
            // The extra one counts N, which is passed to Data before the array. For example, if
            // the first negative element is at index 3, the required count is 5 (N plus four
            // elements).
            SetRequiredDataCount(a.FindIndex(i => i < 0) + 2);
            SetTestCount(9);
        }

        public static void TaskJ14()
        // 14-й тип. Найдите первое число, кратное 3
        {
            pt.NewTask(28, "Последовательности. Часть 2",
                AnsiText(174, 47, 228, 140, 114, 66, 181, 168, 233, 44, 166, 179, 40, 40, 51, 173, 168, 73, 45, 242,
                    244, 41, 67, 234, 176, 43, 45, 227, 171, 74, 38, 249, 240, 39, 74, 138, 35, 43) + "\r" +
                AnsiText(40, 42, 140, 54, 184, 241, 41, 179, 167, 165, 177, 174, 179, 42, 228, 42, 180, 234, 242, 166,
                    170, 231, 248, 42, 236, 170, 166, 170, 168, 178, 179, 228, 175, 168, 175, 230, 173, 177, 167, 37,
                    239, 183, 171, 183, 168, 184, 180, 40, 227, 37, 170, 180, 174, 50, 236, 228, 173, 176, 234, 35,
                    178, 238, 183, 35, 51, 174, 53, 52, 234)
                );
            var n = Random(8, 16);
            // Random(1, 2) adds a remainder of 1 or 2, so no element is divisible by 3 at first.
            // For example, 5 * 3 + 2 = 17.
            var a = ArrGen(n, i => Random(4, 30) * 3 + Random(1, 2));
            // Three writes put multiples of 3 at random positions. Positions may repeat, so there
            // are one to three such elements, but always at least one, which is why First on the
            // next line finds one.
            Range(1, 3).Each(i => a[Random(0, n - 1)] = Random(4, 30) * 3);
            Data(a);
            var t = a.First(i => i % 3 == 0);
            Res("", t);
            // N is not passed to Data here, so the count is just the answer's index plus one.
            SetRequiredDataCount(a.IndexOf(t) + 1);
            SetTestCount(9);
        }

        public static void TaskJ15()
        // 15-й тип. Найдите первое нечётное число
        {
            pt.NewTask(28, "Последовательности. Часть 2",
                AnsiText(174, 47, 228, 140, 114, 66, 181, 168, 233, 44, 166, 179, 40, 40, 51, 173, 168, 73, 45, 242,
                    244, 41, 67, 234, 176, 43, 45, 227, 171, 74, 38, 249, 240, 39, 74, 138, 35, 43) + "\r" +
                AnsiText(140, 241, 167, 174, 228, 234, 170, 42, 58, 178, 175, 230, 167, 183, 168, 40, 175, 178, 171, 234,
                    175, 232, 178, 183, 168, 40, 170, 177, 38, 176, 178, 235, 37, 49, 177, 181, 176, 42, 180, 164,
                    249, 173, 165, 235, 168, 179, 238, 183, 180, 35, 175, 231, 231, 245, 44, 54)
                );
            var n = Random(8, 16);
            // Every element is an even number from 10 to 98.
            var a = ArrGen(n, i => Random(5, 49) * 2);
            // As in TaskJ14, one to three random positions get odd values from 11 to 99, which
            // guarantees that First finds one.
            Range(1, 3).Each(i => a[Random(0, n - 1)] = Random(5, 49) * 2 + 1);
            Data(a);
            var t = a.First(i => Odd(i));
            Res("", t);
            SetRequiredDataCount(a.IndexOf(t) + 1);
            SetTestCount(9);
        }
    }

}
