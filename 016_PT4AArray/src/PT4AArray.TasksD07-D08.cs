/*
 * Registers two array-building tasks through GP.pt: each picks a random size N, reports it as
 * data, sets the expected result from GenerateSequence and requests five tests.
 */
using System;
using System.Collections.Generic;

using GP = PT4MakerNetX;

namespace PT4AArray
{
public partial class PT4AArray
	{

	///===========================================
	static IEnumerable<T> GenerateSequence<T>(int count, T first, Func<T,T> next)
		{
		// A negative count clamps to zero and yields an empty array, which the length check then
		// leaves unfilled.
		var result = new T[Math.Max(count,0)];
		if (result.Length > 0)
			{
			result[0] = first;
			// Each element is next applied to the previous one, so first 1 with x*4 gives 1, 4,
			// 16.
			for (int i = 1; i < result.Length; i++)
				result[i] = next(result[i-1]);
			}
		return result;
		}

	///===========================================
	public static void TaskD07()
		{
		// Д7. Формирование массива – 1
		GP.pt.NewTask(46,"Формирование массива",
	"Дан размер массива N. Сформируйте массив Z чисел, каждый элемент которого в 4 раза больше своего индекса.");

		int N = PT4MakerNetX.PT4MakerNetX.Random(4,12);
		GP.pt.Data("N = ",N);
		// For N = 4 the expected result is 1, 4, 16, 64.
		GP.pt.Res(GenerateSequence(N,1,a=> {var aa=a; return aa*4;}));
		GP.pt.SetTestCount(5);
		}

	///===========================================
	public static void TaskD08()
		{
		// Д8. Формирование массива – 2
		GP.pt.NewTask(46,"Формирование массива",
	"Дан размер массива N. Сформируйте массив R дробных чисел, каждый элемент которого равен половине его индекса.");

		int N = PT4MakerNetX.PT4MakerNetX.Random(4,10);
		GP.pt.Data("N = ",N);
		// Precision scales with N; for N = 4 it is 3, and the result is 1, 0.5, 0.25, 0.125.
		GP.pt.SetPrecision(N-1);
		GP.pt.Res(GenerateSequence(N,1.0,a=> {var aa=a; return aa/2.0;}));
		GP.pt.SetTestCount(5);
		}
	}
}
