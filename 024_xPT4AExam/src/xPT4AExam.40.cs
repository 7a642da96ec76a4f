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
			var N = xPT4MakerNetX.xPT4MakerNetX.Random(8, 16);
			// N is the list length, shown to the student ahead of the values.
			pt.Data("N = ", N);
			
			var arr = PABCSystem.PABCSystem.ArrGen<int>(N, _ =>
			
			
			
			
			
			
			
			
			
			
			
			
			
			
			
			
			{
			return xPT4MakerNetX.xPT4MakerNetX.Random(1, 150);}
			);pt.Data(arr);
			// Counts odd two-digit values. Values below 10 and from 100 up are left out.
			pt.Res( "", arr.Count(i => i.Between(10, 99) && PABCSystem.PABCSystem.Odd(i)));
			// The recorded answer is checked over 9 test runs.
			pt.SetTestCount(9);
		}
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
			// No value is above 150, so only 100 to 150 can fall in this range. The result is the
			// count of even values among them.
			pt.Res( "", arr.Count(i => i.Between(100, 999) && !PABCSystem.PABCSystem.Odd(i)));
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
			// As in TaskI06, only 100 to 150 can match here, and the odd values among them are
			// counted.
			pt.Res( "", arr.Count(i => i.Between(100, 999) && PABCSystem.PABCSystem.Odd(i)));
			pt.SetTestCount(9);
		}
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
			// Counts even two-digit values, from 10 to 99.
			pt.Res( "", arr.Count(i => i.Between(10, 99) && !PABCSystem.PABCSystem.Odd(i)));
			pt.SetTestCount(9);
		}
		#endregion
	}
}
