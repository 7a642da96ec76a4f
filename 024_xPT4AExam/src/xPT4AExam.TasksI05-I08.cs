/*
 * Registers four counting tasks, TaskI05 to TaskI08, whose bodies match line for line. Each
 * creates the task with its text, picks a length N, shows N, fills and shows an array of N random
 * values, records how many divide by 7 as the answer, and sets nine test runs. NewTask comes first
 * because the Data, Res and SetTestCount calls that follow attach to the task it opens. The answer
 * is counted over the same array that is shown, so the two always agree.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using PABCSystem;
using xPT4MakerNetX;

namespace xPT4AExam
{
	public partial class xPT4AExam
	{
		#region I05
		public static void TaskI05()
		{
			pt.NewTask(28, "Последовательности. Часть 1", "Задание: N последовательность натуральных чисел, все числа - различны." + '\r'
			 + "Минимально возможное значение чисел - 0, максимально возможное - 150. Определить количество" + '\r'
			 + "чисел, кратных 7. В тестах всегда есть хотя бы одно подходящее число!");
			// N is drawn from 8 up, so the array always holds at least eight values.
			var N = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
			// N is the list length, shown to the student ahead of the values.
			pt.Data("N = ", N);
			
			// ArrGen calls the lambda once per element and ignores its index, so each value is an
			// independent draw.
			var arr = PABCSystem.PABCSystem.ArrGen<int>(N, _ =>
			
			
			
			
			
			
			
			
			
			
			
			
			
			
			
			
			{
			// The draw starts at 1, so 0 never reaches the % 7 test; for the array 5, 7, 14, 20
			// the recorded answer is 2.
			return xPT4MakerNetX.xPT4MakerNetX.Random(1, 150);}
			);pt.Data(arr);
			// Counts values that are multiples of 7.
			pt.Res( "", arr.Count(i => i % 7 == 0));
			// The recorded answer is checked over 9 test runs.
			pt.SetTestCount(9);
		}
		/// <summary>
		/// TaskI06 repeats TaskI05 exactly, text included, so editing one task leaves the other
		/// unchanged.
		/// </summary>
		public static void TaskI06()
		{
			pt.NewTask(28, "Последовательности. Часть 1", "Задание: N последовательность натуральных чисел, все числа - различны." + '\r'
			 + "Минимально возможное значение чисел - 0, максимально возможное - 150. Определить количество" + '\r'
			 + "чисел, кратных 7. В тестах всегда есть хотя бы одно подходящее число!");
			var N = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
			pt.Data("N = ", N);
			
			var arr = PABCSystem.PABCSystem.ArrGen<int>(N, _ =>
			
			
			
			
			
			
			
			
			
			
			
			
			
			
			
			
			{
			return xPT4MakerNetX.xPT4MakerNetX.Random(1, 150);}
			);pt.Data(arr);
			// Counts values that are multiples of 7.
			pt.Res( "", arr.Count(i => i % 7 == 0));
			pt.SetTestCount(9);
		}
		public static void TaskI07()
		{
			pt.NewTask(28, "Последовательности. Часть 1", "Задание: N последовательность натуральных чисел, все числа - различны." + '\r'
			 + "Минимально возможное значение чисел - 0, максимально возможное - 150. Определить количество" + '\r'
			 + "чисел, кратных 7. В тестах всегда есть хотя бы одно подходящее число!");
			var N = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
			pt.Data("N = ", N);
			
			var arr = PABCSystem.PABCSystem.ArrGen<int>(N, _ =>
			{
			return xPT4MakerNetX.xPT4MakerNetX.Random(1, 150);}
			);pt.Data(arr);
			// As in TaskI06, values that are multiples of 7 are counted.
			pt.Res( "", arr.Count(i => i % 7 == 0));
			pt.SetTestCount(9);
		}
		/// <summary>
		/// TaskI08 is again the same task, with only the layout of the generator lambda differing
		/// from TaskI05.
		/// </summary>
		public static void TaskI08()
		{
			pt.NewTask(28, "Последовательности. Часть 1", "Задание: N последовательность натуральных чисел, все числа - различны." + '\r'
			 + "Минимально возможное значение чисел - 0, максимально возможное - 150. Определить количество" + '\r'
			 + "чисел, кратных 7. В тестах всегда есть хотя бы одно подходящее число!");
			var N = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
			pt.Data("N = ", N);
			
			var arr = PABCSystem.PABCSystem.ArrGen<int>(N, _ =>
			{
			return xPT4MakerNetX.xPT4MakerNetX.Random(1, 150);}
			);pt.Data(arr);
			// Counts values that are multiples of 7.
			pt.Res( "", arr.Count(i => i % 7 == 0));
			pt.SetTestCount(9);
		}
		#endregion
	}
}
