/*
 * Registers four spreadsheet-progression tasks in the same order: pt.NewTask states the exercise,
 * pt.Data shows the input, pt.Res records the expected answer and pt.SetTestCount sets nine tests.
 * TaskD15 shows empty data and expects a random five-digit number. TaskE01 to TaskE03 build their
 * answers with Progression, where each term comes from the one before it.
 */
using System;
using System.Numerics;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Linq;
using xPT4MakerNetX;

namespace xPT4AExam
{
    public partial class xPT4AExam
    {
		/// <summary>
		/// Returns count terms: first, then next applied to the previous term. For example, count
		/// 3, first 2 and doubling give 2, 4, 8.
		/// </summary>
		private static IEnumerable<int> Progression(int count, int first, Func<int, int> next)
		{
			// Math.Max makes a zero or negative count give an empty sequence instead of throwing
			// on a negative array size.
			var items = new int[Math.Max(count, 0)];
			// Terms are filled in ascending order, so items[i - 1] is already set when element i
			// needs it.
			for (int i = 0; i < items.Length; i++)
				items[i] = i == 0 ? first : next(items[i - 1]);
			// The whole sequence is filled here, so next runs at once, not when the caller
			// enumerates.
			return items;
		}

		public static void TaskD15()
		{
			pt.NewTask( 28, "Арифметическая прогрессия", "в ячейку `A1` в электронной таблице запишите формулу, по которой в ячейке `B1` будет вычислено значение арифметической прогрессии. Затем выделите ячейку `B1` и протяните формулу из ячейки `B1` на 9 ячеек вниз, то есть, чтобы были заполнены ячейки `B1:B10`. При этом будут вычислены 10 значений заданной прогрессии, полученные значения сохранятся в ячейках `B1:B10`.\nВ какую формулу (после протягивания) вы должны ввести в ячейку `A1`?" );
			pt.Data( "", "" );
			// This answer does not depend on any shown data, since the only data item registered
			// above is empty.
			var a = xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999);
			pt.Res( "", a);
			pt.SetTestCount(9);		
		}
		public static void TaskE01()
		{
			pt.NewTask( 28, "Геометрическая прогрессия", "в ячейку `A1` в электронной таблице запишите формулу, по которой в ячейке `B1` будет вычислено значение геометрической прогрессии. Затем выделите ячейку `B1` и протяните формулу из ячейки `B1` вниз на `N` ячеек, то есть, чтобы были заполнены ячейки `B1:B{N+1}`. При этом будут вычислены `N+1` значений заданной прогрессии, полученные результаты окажутся в ячейках `B1:B{N+1}`.\nВ какую формулу (после протягивания) вы должны ввести в ячейку `A1`?" );
			var a = xPT4MakerNetX.xPT4MakerNetX.Random(4,13);
			pt.Data("N = ", a);
			// Doubling from 2 gives the powers of two: a = 4 gives 2, 4, 8, 16, and a = 13 ends at
			// 2^13 = 8192.
			pt.Res(Progression(a, 2, i => 2*i));
			pt.SetTestCount(9);			
		}
		
		public static void TaskE02()
		{
			pt.NewTask( 28, "Геометрическая прогрессия", "в ячейку `A1` в электронной таблице запишите формулу, по которой в ячейке `B1` будет вычислено значение геометрической прогрессии. Затем выделите ячейку `B1` и протяните формулу из ячейки `B1` вниз на `N` ячеек, то есть, чтобы были заполнены ячейки `B1:B{N+1}`. При этом будут вычислены `N+1` значений заданной прогрессии, полученные результаты окажутся в ячейках `B1:B{N+1}`.\nВ какую формулу (после протягивания) вы должны ввести в ячейку `A1`?\nЗаполненное вами значение `N` делит интервал `\n\n2^35;\n\n` на `N+1` равных частей. Значения `a_п` и `N` следует подобрать так, чтобы все значения прогрессии, полученные в результате выполнения этого задания, находились внутри интервала `\n\n2^35;\n\n`, и чтобы таких значений было как можно больше." );
			var a = xPT4MakerNetX.xPT4MakerNetX.Random(4,13);
			// M is drawn from 2^a+1 up to 2^(a+1), e.g. a = 4 gives 17 to 32; the bounds go
			// through Math.Pow as doubles and are cast to int.
			pt.Data("M = ", xPT4MakerNetX.xPT4MakerNetX.Random((int)(Math.Pow(2,a)+1),(int)Math.Pow(2,a+1)));
			// The length still comes from a, which is never shown. Only M, drawn from a's range,
			// reaches the learner. So a = 4 expects 2, 4, 8, 16 while M is 17 to 32.
			pt.Res(Progression(a, 2, i => 2*i));
			pt.SetTestCount(9);			
		}

		public static void TaskE03()
		{
			pt.NewTask( 28, "Геометрическая прогрессия", "в ячейку `A1` в электронной таблице запишите формулу, по которой в ячейке `B1` будет вычислено значение геометрической прогрессии. Затем выделите ячейку `B1` и протяните формулу из ячейки `B1` вниз на `N` ячеек, то есть, чтобы были заполнены ячейки `B1:B{N+1}`. При этом будут вычислены `N+1` значений заданной прогрессии, полученные результаты окажутся в ячейках `B1:B{N+1}`.\nВ какую формулу (после протягивания) вы должны ввести в ячейку `A1`?" );
			// The upper bound is lower than in TaskE01 and TaskE02. With a = 10 the last term is
			// 3^9 = 19683.
			var a = xPT4MakerNetX.xPT4MakerNetX.Random(4,10);
			pt.Data("N = ", a);
			// Starting at 1 and tripling gives powers of three, e.g. a = 4 gives 1, 3, 9, 27.
			pt.Res(Progression(a, 1, i => 3*i));
			pt.SetTestCount(9);			
		}

    }
}
