using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace GraphWPFBase
{
	/// <summary>
	/// The program's window. It lives on its own STA thread with a dispatcher, and every call that
	/// touches WPF objects is handed to that thread through Invoke and waits for its result.
	/// Closing the window ends the program.
	/// </summary>
	public static class GraphWPFBase
	{
		public static Window MainWindow;
		static Dispatcher dispatcher;

		/// <summary>
		/// The window's thread touches no static member here: it would wait for this constructor,
		/// which waits for it.
		/// </summary>
		static GraphWPFBase()
		{
			var ready = new ManualResetEvent(false);
			Window window = null;
			Dispatcher windowDispatcher = null;
			var thread = new Thread(() =>
			{
				window = new Window { Title = "Graph3D", Width = 800, Height = 600 };
				window.Closed += (s, e) => Environment.Exit(0);
				windowDispatcher = Dispatcher.CurrentDispatcher;
				window.Show();
				ready.Set();
				Dispatcher.Run();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.WaitOne();
			MainWindow = window;
			dispatcher = windowDispatcher;
		}

		public static object Invoke(Delegate d, object[] args) => dispatcher.Invoke(d, args);

		public static void Invoke(Action a) => dispatcher.Invoke(a);

		public static T Invoke<T>(Func<T> f) => dispatcher.Invoke(f);

		public static double InvokeReal(Func<double> f) => dispatcher.Invoke(f);

		public static int InvokeInteger(Func<int> f) => dispatcher.Invoke(f);

		public static T Inv<T>(Func<T> f) => dispatcher.Invoke(f);
	}
}
