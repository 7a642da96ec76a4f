/*
 * Builds three randomly generated digit problems for the exam class: finding a zero digit, the
 * digit sum and the product of odd digits. Each method follows the same order. It registers the
 * task text with NewTask, draws a random N, publishes it with Data and computes the expected
 * answer from the decimal digits of N. It then passes that answer to Res, with SetWidth before it
 * and SetTestCount after it. Only TaskK10 changes N after drawing it, by writing zeros into its
 * digit string.
 */
#pragma warning disable 0219, 0162
using System;
using PABCSystem;
using static PABCSystem.PABCSystem;
using System.Linq;

namespace xPT4AExam {
	/// <summary> Основной класс, для выдачи заданий согласно ЕГЭ. </summary>
	public partial class xPT4AExam
	{
        /// <summary> Задание: проверить, есть ли в числе N цифра 0. </summary>
        public static void TaskK10()
        {
            // нужно проверить, присутствует ли в числе N цифра 0 или нет
            xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 3", 
"Дано целое неотрицательное число N. " + 
"\r\nОпределите, есть ли в записи числа N цифра 0 " +
"(True, если есть, и False в противном случае).");
            int N = xPT4MakerNetX.xPT4MakerNetX.Random(100, 9999999);
            // Draws 1 to 4 replace N with a value from one fixed-length band. Any other draw keeps
            // the wide first value, so shorter numbers are also produced.
            switch(xPT4MakerNetX.xPT4MakerNetX.Random(1, 8)) {
				case(1): N = xPT4MakerNetX.xPT4MakerNetX.Random(100, 999);
					break;
				case(2): N = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9999);
					break;
                case (3):
                    N = xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999);
                    break;
                case (4):
                    N = xPT4MakerNetX.xPT4MakerNetX.Random(100000, 999999);
                    break;
            }; //36576


            string n_str = N.ToString(); // "36576"

            // Делается для того, чтобы иногда 0 всеже существовал
            if (xPT4MakerNetX.xPT4MakerNetX.Random(1, 3) == 1)
            {
                // The upper bound is half the digit count, so for "36576" the count is drawn with
                // bounds 0 and 2. A count of 0 adds no zero.
                for(int i = 1, zero_count = xPT4MakerNetX.xPT4MakerNetX.Random(0, n_str.Length / 2); i <= zero_count; i++) { // Кол-во нулей
                    StringDefaultPropertySet(ref n_str, xPT4MakerNetX.xPT4MakerNetX.Random(2, n_str.Length) - 1, '0'); // 36576
                }
            }


            // The edited string is turned back into a number, so the published N includes the
            // inserted zeros.
            N = StrToInt(n_str);

            xPT4MakerNetX.pt.Data("N = ", N);

            // Subtracting '0' turns each character into its digit value, for example '7' - '0' =
            // 7.
            var num_list = N.ToString().Select(a => a - '0');
            // For 36576 the answer is False, and for 30576 it is True.
            bool task_answer = num_list.Any(a => a == 0); // Проверка на то, есть ли 0

           xPT4MakerNetX.pt.SetWidth(0);
           xPT4MakerNetX.pt.Res("", task_answer);
           xPT4MakerNetX.pt.SetTestCount(9);
        }



        /// <summary>
        /// Sets a digit-sum task. N is drawn by the same length bands as in TaskK10, but no digits
        /// are changed.
        /// </summary>
        public static void TaskK11()
        {
            // Как и в предыдущем задании, только в этом будем считать сумму цифр
            // Нужно найти сумму цифр числа N
            xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 3", 
"Дано целое неотрицательное число N. " + 
"\r\nНайдите сумму цифр " +
"числа N.");
            int N = xPT4MakerNetX.xPT4MakerNetX.Random(100, 9999999);
            switch(xPT4MakerNetX.xPT4MakerNetX.Random(1, 8)) {
				case(1): N = xPT4MakerNetX.xPT4MakerNetX.Random(100, 999);
					break;
				case(2): N = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9999);
					break;
                case (3):
                    N = xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999);
                    break;
                case (4):
                    N = xPT4MakerNetX.xPT4MakerNetX.Random(100000, 999999);
                    break;
            }; //36576


            string n_str = N.ToString(); // "36576"
            N = StrToInt(n_str);

            xPT4MakerNetX.pt.Data("N = ", N);

            var num_list = N.ToString().Select(a => a - '0');
            // For 36576 the sum is 3 + 6 + 5 + 7 + 6 = 27.
            int task_answer = num_list.Sum(); // Сумма цифр

           xPT4MakerNetX.pt.SetWidth(0);
           xPT4MakerNetX.pt.Res("", task_answer);
           xPT4MakerNetX.pt.SetTestCount(9);
        }



        /// <summary>
        /// Sets a task on the product of odd digits. N is drawn by the same length bands as in
        /// TaskK11.
        /// </summary>
        public static void TaskK12()
        {
            xPT4MakerNetX.pt.NewTask(28, "Последовательности. Часть 3", 
"Дано целое неотрицательное число N. " + 
"\r\nНайдите произведение нечётных цифр " +
"числа N.");
            int N = xPT4MakerNetX.xPT4MakerNetX.Random(100, 9999999);
            switch(xPT4MakerNetX.xPT4MakerNetX.Random(1, 8)) {
				case(1): N = xPT4MakerNetX.xPT4MakerNetX.Random(100, 999);
					break;
				case(2): N = xPT4MakerNetX.xPT4MakerNetX.Random(1000, 9999);
					break;
                case (3):
                    N = xPT4MakerNetX.xPT4MakerNetX.Random(10000, 99999);
                    break;
                case (4):
                    N = xPT4MakerNetX.xPT4MakerNetX.Random(100000, 999999);
                    break;
            }; //36576


            string n_str = N.ToString(); // "36576"
            N = StrToInt(n_str);

            xPT4MakerNetX.pt.Data("N = ", N);

            var num_list = N.ToString().Select(a => a - '0').Where(a => Odd(a)); // нечётные цифры
            // For 36576 the odd digits are 3, 5 and 7, so the answer is 105.
            int task_answer = (int)num_list.Product(); // Произведение нечётных цифр

           xPT4MakerNetX.pt.SetWidth(0);
           xPT4MakerNetX.pt.Res("", task_answer);
           xPT4MakerNetX.pt.SetTestCount(9);
        }
    }
}
