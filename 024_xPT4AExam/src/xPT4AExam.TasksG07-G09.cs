/*
 * Builds three summation tasks. Each draws N, shows it as input, computes the expected sum from a
 * sequence made by ArrGen, and sets nine tests. SquareOfNext supplies the squared odd factors that
 * G08 and G09 share.
 */
using System;
using System.Linq;
using System.Media;
using System.Numerics;
using System.Runtime.CompilerServices;

using xPT4MakerNetX;

using static xPT4MakerNetX.pt;
using static PABCSystem.PABCSystem;

namespace xPT4AExam
{
  public partial class xPT4AExam
  {
    public static void TaskG07()
    {
      NewTask(28,"Суммы",
  "Дано целое положительное число N. Найти сумму квадратов первых N нечётных чисел\n"+
  " ― последовательности 3, 7, 11, 15........."
);

	  // For N = 400 the last term is 1599, and the sum of squares is 341973200, still inside int.
	  var n=xPT4MakerNetX.xPT4MakerNetX.Random(4,400);

	  Data("N = ",n);

	  // ArrGen starts at 3 and adds 4 each step, so N = 4 sums 9+49+121+225 =
	  // 404.
	  Res("",ArrGen(n,3,x=>x+4).Select(x=>x*x).Sum());
	  SetTestCount(9);
    }
    
    public static int NextValue(int a)
    {
var b=a;
		    	    return ((b+2));
    }

    public static void TaskG08()
    {
      NewTask(28,"Суммы",
  "Дано целое положительное число N. "+
 "Вычислить сумму 2*1 + 4*9 + 6*25 + 8*49 +... "
);

	  // The cap of 20 bounds the largest term at 40*39*39 = 60840.
	  var n=xPT4MakerNetX.xPT4MakerNetX.Random(4,20);

	  Data("N = ",n);

	  // ArrGen passes indices 0..N-1, so N = 4 sums 2+36+150+392 = 580.
	  Res("",ArrGen(n,i=>2*(i+1)*SquareOfNext(2*i)).Sum());
	  SetTestCount(9);
    }
    
    /// <summary>
    /// Passed 2*i, it yields the odd squares 1, 9, 25, 49 for i = 0 to 3.
    /// </summary>
    public static int SquareOfNext(int a)
    {
var b=a;
		    	    return (((b+1)*(b+1)));
    }

    public static void TaskG09()
    {
      NewTask(28,"Суммы",
  "Дано целое положительное число N. "+
 "Вычислить сумму 2*1*1 + 4*9*9 + 6*25*25 + 8*49*49 +... "
);

	  var n=xPT4MakerNetX.xPT4MakerNetX.Random(4,20);

	  Data("N = ",n);

	  // With N = 4 this sums 2+324+3750+19208 = 23284; N at most 20 keeps the total inside
	  // int.
	  Res("",ArrGen(n,i=>2*(i+1)*SquareOfNext(2*i)*SquareOfNext(2*i)).Sum());
	  SetTestCount(9);
    }
    
    public static int CubeOfNext(int a)
    {
var b=a;
		    	    return (((b+1)*(b+1)*(b+1)));
    }

  }
}
