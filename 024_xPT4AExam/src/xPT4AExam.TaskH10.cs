using System;
using System.Linq;
using System.Numerics;
using xPT4MakerNetX;
using static xPT4MakerNetX.pt;
using static PABCSystem.PABCSystem;
namespace xPT4AExam
{
public partial class xPT4AExam
{
public static void TaskH10()
{
NewTask(28,
"Циклы с условиями",
"Задание #10\n\n" +
"Дан фрагмент программы, обрабатывающей одномерный целочисленный массив с индексами от 0 до 100.\n\n" +
"Определите и запишите через пробел без запятых минимальное и максимальное значение массива," +
"которые будут напечатаны в результате работы программы, если заданы A и B.\n\n" +
"<pre>"+
"A := ...{час}A = ' ,A, #10#13 ...{конец_часа}  { A и В – целые числа, A ≤ B}\n" +
"B := ...{час}B = ' ,B, #10#13  ...{конец_часа}{ A и В – целые числа, A ≤ B }  \n" +
"nmx := 0;\n" +
"nm := 999;\n" +
"FOR i := 1 TO 100 DO \n" +
"  s[i] := 2 * sqr(i) - 9 * i +1; \n" +
"  FOR i := 1 TO 100 DO\n" +
"    BEGINIF ((s[i] < A) or (s[i] > B)) THEN\n" +
"       BEGIN\n" +
"          IF nm > s[i] THEN nm := s[i];\n" +
"          IF nmx < s[i] THEN nmx := s[i];\n" +
"       END\n" +
"   END\n" +
"END;\n" +
"write(nmx,' ',nm);\n" +
"</pre>\n");
Tuple<int, int> ab = Random2(10, 90);
int A = ab.Item1;
int B = ab.Item2;
// Redraws both bounds until A ≤ B, as the program shown requires.
while (!(A <= B))
{
ab = Random2(10, 90);
A = ab.Item1;
B = ab.Item2;
}
Data("A = ", A, "B = ", B);
// The program prints the largest and then the smallest of the s[i] = 2i² - 9i + 1 (i from 1 to
// 100) that lie outside [A; B], starting from nmx = 0 and nm = 999.
var result = 
ArrGen(100, i => 2 * (i + 1) * (i + 1) - 9 * (i + 1) + 1).Where(x=>(x < A || x > B));
Res("", Math.Max(0, result.Max()), "", Math.Min(999, result.Min()));
SetTestCount(9);
}
/// <summary>
/// Subtracts a fixed 2.6 from its argument, e.g. 10.0 gives 7.4.
/// </summary>
public static double hk(double a)
{
double b = a;
return b-2.6;
}
}
}
