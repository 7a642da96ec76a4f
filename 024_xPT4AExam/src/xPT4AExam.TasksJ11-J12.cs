/*
 * Two generators build sequence exercises with a yes/no answer. Each draws a count N from 8 to 16
 * and N values from 1 to 200, and records N and the array as input data. Each then records whether
 * any element matches its check, and how many input values a solution must read before it can
 * answer. With even odds, the array is first rewritten so that no element matches, which forces a
 * false answer.
 */
using System;
using System.Linq;
using PABCSystem;
using xPT4MakerNetX;

namespace xPT4AExam {
    public partial class xPT4AExam {
        #region  ЗАДАНИЕ 28 (Последовательности. Часть 2)
        public static void TaskJ11() {
            pt.NewTask(28, "Последовательности. Часть 2",
                $"{"Задание 24 № {{TaskNumber}}"}{"На вход программе поступает последовательность, состоящая из 8-и-16-и натуральных чисел (1≤N≤200), каждое из которых не превышает 200. Нужно определить, есть ли "}{"в ней чётные числа, двузначные числа"} {"из диапазона между 51 и 99 включительно"}{", в которых цифры одинаковой чётности?".Capitalize()} {StringConsts.readDataInputPABC}{ $"{"Выводится"}{$" {StringConsts.imaginePascalABC} {StringConsts.inOneLine}  {"наибольшая сумма делителей" :TC()}, {StringConsts.numOfDigits.oneIsWhichBelow(StringConsts.zeroInTask)} {"удовлетворяющих перечисленным выше условиям чисел, а если таких чисел нет, сообщите ответ «{StrRes}».".Capitalize()}"}"}"
            );
            Int32 n = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
            pt.Data("N = ", n);            
            Int32[] dataMas = n.ArrGen(i => xPT4MakerNetX.xPT4MakerNetX.Random(1, 200));
            // With even odds, values from 10 to 50 become one digit (a % 9 + 1, so 27 becomes 1).
            // Values from 51 to 99 are doubled out of the two-digit range (75 becomes 150), so no
            // element passes the check below.
            if (xPT4MakerNetX.xPT4MakerNetX.Random(1, 2) == 1) dataMas = dataMas.Select(a => a.Between(10, 50) ? a % 9 + 1 : (a.Between(51, 99) ? a * 2 : a)).ToArray();

            pt.Data(dataMas);
            // The expected answer is true when any element lies from 10 to 99.
            pt.Res("", dataMas.Any(a => a.Between(10, 99)));
            // This counts one value for N, plus the zero-based position of the first match plus
            // one. A first match at index 3 needs 5 values.
            pt.SetRequiredDataCount(dataMas.FindIndex(a => a.Between(10, 99)) + 2);
            pt.SetTestCount(9);
        }
        #endregion
        #region  ЗАДАНИЕ 28 (Последовательности. Часть 2)
        public static void TaskJ12() {
            pt.NewTask(28, "Последовательности. Часть 2",
                $"{"Задание 24 № {{TaskNumber}}"}{"На вход программе поступает последовательность, состоящая из 8-и-16-и натуральных чисел (1≤N≤200), каждое из которых не превышает 200. Нужно определить, есть ли "}{"в ней нечётные числа"}{", в которых цифры одинаковой чётности?".Capitalize()} {StringConsts.readDataInputPABC}{ $"{"Выводится"}{$" {StringConsts.imaginePascalABC} {StringConsts.inOneLine}  {"наибольшая сумма делителей" :TC()}, {StringConsts.numOfDigits.oneIsWhichBelow(StringConsts.zeroInTask)} {"удовлетворяющих перечисленным выше условиям чисел, а если таких чисел нет, сообщите ответ «{StrRes}».".Capitalize()}"}"}"
            );
            Int32 n = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
            pt.Data("N = ", n);            
            Int32[] dataMas = n.ArrGen(i => xPT4MakerNetX.xPT4MakerNetX.Random(1, 200));
            // With even odds, each odd value is raised by one (7 becomes 8, 199 becomes 200), so
            // only even numbers remain and the answer is false.
            if (xPT4MakerNetX.xPT4MakerNetX.Random(1, 2) == 1) dataMas = dataMas.Select(a => a.Even() ? a : a + 1).ToArray();

            pt.Data(dataMas);
            pt.Res("", dataMas.Any(a => a.Odd()));
            // As in the first generator, this counts N plus the elements up to and including the
            // first odd one.
            pt.SetRequiredDataCount(dataMas.FindIndex(a => a.Odd()) + 2);
            pt.SetTestCount(9);
        }
        #endregion
    }
}
