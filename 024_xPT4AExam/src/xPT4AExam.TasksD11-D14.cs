/*
 * Registers four tasks with xPT4MakerNetX.pt, each through the same sequence of calls: NewTask
 * with a title and text built by FromAnsi, then Data, Res and SetTestCount(9). TaskD11 to TaskD13
 * draw a random N, show it as input and expect N doubles from ArrGen, differing only in start
 * value and step. TaskD14 passes empty input and expects one random number.
 */
using System;

namespace xPT4AExam
{
	public partial class xPT4AExam
	{
		/// <summary>
		/// Appends ChrAnsi of each code in argument order, so the string's length equals the number
		/// of codes.
		/// </summary>
		private static string FromAnsi(params byte[] codes) {
			var sb = new System.Text.StringBuilder();
			foreach (byte code in codes)
				sb.Append(PABCSystem.PABCSystem.ChrAnsi(code));
			return sb.ToString();
		}

		public static void TaskD11() {
			// команда для добавления новой задачи
			xPT4MakerNetX.pt.NewTask(28, "Арифметическая прогрессия", 
				FromAnsi(181,180,154,173,35,133,181,241,175,177,132,178,241,182,174,174,166,37,175,229,182,167,48,238,177,174,38,180,142,228,183,168,34,183,81,202,177) +
				"\r" +
				FromAnsi(235,49,167,140,176,101,239,241,171,131,171,167,179,50,235,174,38,61,170,228,180,49,178,234,233,55,238,170,177,42,171,42,171,46,230,202,226,58,170,178,175,49,34,175,231,58,179,230,228,37,168,167,178,50,234,244,174,59,173,168,37,49,237,40,58,55,42,125,49,42,128,74,56,46,84));
			// The same n is shown as input and used as the length of the expected array, keeping
			// the two consistent on every run.
			int n = xPT4MakerNetX.xPT4MakerNetX.Random(4,13);
			xPT4MakerNetX.pt.Data("N = ",n);
			// The lambda adds 1*0.1 = 0.1 to its argument, so chaining it from 1.0 gives 1.0, 1.1,
			// 1.2, and so on for n values.
			xPT4MakerNetX.pt.Res(PABCSystem.PABCSystem.ArrGen(n,1.0,x=>x+1*0.1));
			xPT4MakerNetX.pt.SetTestCount(9);
		}
		
		public static void TaskD12() {
			// команда для добавления новой задачи
			xPT4MakerNetX.pt.NewTask(28, "Арифметическая прогрессия", 
				FromAnsi(181,180,154,173,35,133,181,241,175,177,132,178,241,182,174,174,166,37,175,229,182,167,48,238,177,174,38,180,142,228,183,168,34,183,81,202,177) +
				"\r" +
				FromAnsi(235,49,167,140,176,101,239,241,171,131,171,167,179,50,235,174,38,64,170,228,180,49,178,234,233,56,238,170,177,42,171,42,171,46,230,42,226,60,170,178,175,49,34,175,231,59,179,230,228,37,168,167,178,50,234,244,174,60,173,168,37,49,237,40,59,56,42,125,49,42,128,234,56,46,84));
			int n = xPT4MakerNetX.xPT4MakerNetX.Random(4,13);
			xPT4MakerNetX.pt.Data("N = ",n);
			// The step here is 2*0.1 = 0.2, so from 2.0 the chain gives 2.0, 2.2, 2.4, and so on.
			xPT4MakerNetX.pt.Res(PABCSystem.PABCSystem.ArrGen(n,2.0,x=>x+2*0.1));
			xPT4MakerNetX.pt.SetTestCount(9);
		}
		
		public static void TaskD13() {
			// команда для добавления новой задачи
			xPT4MakerNetX.pt.NewTask(28, "Арифметическая прогрессия", 
				FromAnsi(181,180,154,173,35,133,181,241,175,177,132,178,241,182,174,174,166,37,175,229,182,167,48,238,177,174,38,180,142,228,183,168,34,183,81,202,177) +
				"\r" +
				FromAnsi(235,49,167,140,176,101,239,241,171,131,171,167,179,50,235,174,38,59,170,228,180,49,178,234,233,58,238,170,177,42,171,42,171,46,230,118,226,60,170,178,175,49,34,175,231,61,179,230,228,37,168,167,178,50,234,244,174,65,173,168,37,49,237,40,62,58,42,125,49,42,128,178,56,46,84));
			int n = xPT4MakerNetX.xPT4MakerNetX.Random(4,13);
			xPT4MakerNetX.pt.Data("N = ",n);
			// Subtracting 0.3 makes the progression decrease: 5.0, 4.7, 4.4, and so on.
			xPT4MakerNetX.pt.Res(PABCSystem.PABCSystem.ArrGen(n,5.0,x=>x-0.3));
			xPT4MakerNetX.pt.SetTestCount(9);
		}
		
		public static void TaskD14() {
			// команда для добавления новой задачи
			xPT4MakerNetX.pt.NewTask(28, "Арифметическая прогрессия", 
				FromAnsi(42,46,72,46,67,42,46,72,138,67,42,46,72,46,40,70,45,45,67,42,46,70,39,39,69,47,42,39,39,69,47,42,39,39,69,136));
			xPT4MakerNetX.pt.Data("","");
			// The expected result is a single number drawn from Random(10000,99999), and the input
			// passed to Data just above is empty.
			xPT4MakerNetX.pt.Res("",xPT4MakerNetX.xPT4MakerNetX.Random(10000,99999));
			xPT4MakerNetX.pt.SetTestCount(9);
		}
		
	}
}
