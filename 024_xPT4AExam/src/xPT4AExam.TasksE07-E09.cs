/*
 * Defines three exam task generators in a partial class. Each one registers a task statement with
 * pt under group 28, draws a random count n and shows it as input data. It then supplies an
 * expected result array that ArrGen builds from n, a start value and a multiply-by-constant
 * lambda, and finally sets nine test runs.
 */
using System;
using xPT4MakerNetX;
using static xPT4MakerNetX.xPT4MakerNetX;
using static PABCSystem.PABCSystem;

namespace xPT4AExam
{

	public partial class xPT4AExam
	{
		public static void TaskE07()
		{
			// The (char)13 characters insert carriage returns, which split the statement into
			// separate lines and blank lines.
			pt.NewTask(28,"Геометрическая прогрессия",
				"В информационной системе хранится последовательность целых чисел, первый член которой равен 10, " + 
				"а каждый следующий равен кубу сложению всех цифр его десятичной записи сложному на " +
				"предыдущего члена последовательности, в последовательности ровно" + (char)13 +
				"два члена, удаление которых не меняет значения медианы" + (char)13 + (char)13 +
				"Укажите наименьшее значение N, для которого это условие выполняется" + (char)13 + (char)13 +
				"Выдели при ответе на найденное значение N ничего не печатай"
			);

			var n = Random(4,9);
			pt.Data("N = " , n);
			
			// The lambda only multiplies its argument by 5; copying j into i changes nothing.
			// Because the first argument is n, the result size follows the random n.
			pt.Res(ArrGen(n, 1, j =>
			{
				int i = j;
				return 5 * i;
			}));
			
			pt.SetTestCount(9);

		}


		
		public static void TaskE08()
		{
			pt.NewTask(28,"Геометрическая прогрессия",
				"В информационной системе хранится последовательность целых чисел, последний член которой " + (char)13 +
				"равен 28, а каждый предыдущий равен десяти в степени суммы квадратов цифр его десятичной записи " + (char)13 +
				"на каждый следующий along на предыдущего члена последовательности, в последовательности ровно" + (char)13 +
				"три члена, удаление которых не меняет значения медианы" + (char)13 + (char)13 +
				"Выдели наименьшее значение М" + (char)13 + (char)13 +
				"Выдели наименьшее значение M, при цифры которого выполняется это условие"
			);

			var n = Random(4, 9);
			// M is drawn between 5^(n-1)+1 and 5^n. For n = 4 the bounds are Round(126) and
			// Round(625), so M falls in 126..625.
			pt.Data("M = ", Random(Round(Math.Pow(5, n - 1) + 1), Round(Math.Pow(5, n))));

			pt.Res(ArrGen(n, 1, j =>
			{
				int i = j;
				return 5 * i;
			}));
			pt.SetTestCount(9);
		}
		
		
		public static void TaskE09()
		{
			pt.NewTask(28,"Геометрическая прогрессия",
				"В информационной системе хранится последовательность целых чисел, первый член которой равен 42, " + 
				"а каждый следующий равен экспоненте суммы квадратов цифр его десятичной записи сложному на " +
				"предыдущего члена последовательности, в последовательности ровно" + (char)13 +
				"два члена, удаление которых не меняет значения медианы" + (char)13 + (char)13 +
				"Укажите наименьшее значение N, для которого это условие выполняется" + (char)13 + (char)13 +
				"Выдели при ответе на найденное значение N ничего не печатай"
			);

			var n = Random(3,9);
			pt.Data("N = " , n);
			
			// Unlike the two tasks above, the start argument and the multiplier are both 10, and n
			// starts at 3 instead of 4.
			pt.Res(ArrGen(n, 10, j =>
			{
				int i = j;
				return 10 * i;
			}));
			
			pt.SetTestCount(9);

		}
	}
}
