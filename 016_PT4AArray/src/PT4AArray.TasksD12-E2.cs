/*
 * Defines four task generators that follow one pattern. NewTask registers the statement, random
 * input is produced and shown with Data, the expected answer is passed to Res, and SetTestCount
 * sets the number of test runs. Two tasks expect the decimal digits of a random integer, and two
 * expect each element of a random array squared or cubed.
 */
using System;
using System.Linq;
using PT4;
using PT4;
using PT4MakerNetX;
using static PT4MakerNetX.pt;
using static PT4MakerNetX.PT4MakerNetX;
using static PABCSystem.PABCSystem;

namespace PT4AArray
{
public partial class PT4AArray
{
	public static void TaskD12()
	{
		NewTask(46, "Формирование массива",
@"На 2015 г. на тепличном комбинате было высажено Х рядов тюльпанов. На 2016 г. число рядов увеличилось на 15 % (после округления), на 2017 г. – на 18 % (после округления), на 2018 г. – на 25 % (после округления).
Определить произведение цифр числа рядов в 2018 г.
Дано одно четырёхзначное целое число Х.
Вывести произведение цифр полученного значения Х.
");
		int X = Random(1000, 9999);
		Data("X = ", X);
		// Each character of X's decimal text becomes one integer, so X = 4071 gives the expected
		// sequence 4, 0, 7, 1.
		Res(X.ToString().Select(digit => StrToInt(digit.ToString())));
		SetTestCount(5);
	}


	public static void TaskD13()
	{
		NewTask(46, "Формирование массива",
@"В городском бюджете выделено Х млн. руб. на освещение улиц. С учетом инфляции на каждый следующий год выделяется на 23 % больше. (Все вычисления проводить с округлением до целых.)
Определить количество денег на 5 лет.
Дано целое двухзначное число Х.
Вывести пятизначное число, полученное записью по порядку цифр данного числа" +
@"пять цифр - от старшей к младшей. 
");
		int X = Random(10000, 99999);
		Data("X = ", X);
		// The expected result is X's digits from most to least significant, so 52819 gives 5, 2,
		// 8, 1, 9.
		Res(X.ToString().Select(digit => StrToInt(digit.ToString())));
		SetTestCount(5);
	}


	public static void TaskE1()
	{
		NewTask(46, "Преобразование массива",
@"Дана последовательность N целых чисел. Возвести в квадрат каждый элемент" + "\r" +
@"последовательности. Вывести на экран исходную и полученную последовательности.
Дано число N и последовательность из N элементов.");

		int N = Random(5, 15);
		var A = ArrRandomInteger(N, 0, 30);
		Data("N = ", N);
		SetWidth(3);
		Data(A);
		// Squares each element in array order, so an element 12 becomes 144.
		Res(A.Select(item => item * item));
		SetTestCount(5);

	}


	public static void TaskE2()
	{
		NewTask(46, "Преобразование массива",
@"Дана последовательность N целых чисел. Возвести в куб каждый элемент
последовательности. Вывести на экран исходную и полученную последовательности.
Дано число N и последовательность из N элементов.");
		int N = Random(5, 13);
		var A = ArrRandomInteger(N, 0, 20);
		Data("N = ", N);
		SetWidth(4);
		Data(A);
		// Cubes each element in array order, so 7 becomes 343.
		Res(A.Select(item => item * item * item));
		SetTestCount(5);
	}

}
}
