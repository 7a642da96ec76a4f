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

	  var n=xPT4MakerNetX.xPT4MakerNetX.Random(4,400);

	  Data("N = ",n);

	  // ArrGen starts at 100 and feeds each value to NextValue, so N = 4 sums 100+102+104+106 =
	  // 412.
	  Res("",ArrGen(n,100,NextValue).Sum());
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

	  var n=xPT4MakerNetX.xPT4MakerNetX.Random(4,20);

	  Data("N = ",n);

	  // ArrGen passes indices 0..N-1, so N = 4 sums 1+4+9+16 = 30.
	  Res("",ArrGen(n,SquareOfNext).Sum());
	  SetTestCount(9);
    }
    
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

	  // With N = 4 this sums 1+8+27+64 = 100; N at most 20 keeps the total at 44100, far inside
	  // int.
	  Res("",ArrGen(n,CubeOfNext).Sum());
	  SetTestCount(9);
    }
    
    public static int CubeOfNext(int a)
    {
var b=a;
		    	    return (((b+1)*(b+1)*(b+1)));
    }

  }
}
