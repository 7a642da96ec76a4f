namespace RobotField
{
	using System;

	/// <summary>
	/// A row of the robot field's cells (CellGrid), indexed 1..100; each cell holds an int code.
	/// </summary>
	public sealed class Lane : System.Collections.IEnumerable
	{
		public int[] NullBasedArray;
		public const int UpperIndex = 100;
		public const int LowerIndex = 1;
		public Lane()
		{
			NullBasedArray = new int[100];
		}
		public Lane Clone()
		{
			Lane var = new Lane();
			Array.Copy(NullBasedArray, var.NullBasedArray, 100);
			return var;
		}
		[System.Runtime.CompilerServices.IndexerName("index")]
		internal int this[int param]
		{
			get
			{
				return NullBasedArray[param - 1];
			}
			set
			{
				NullBasedArray[param - 1] = value;
			}
		}
		public System.Collections.IEnumerator GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}
		public static bool operator ==(Lane a, Lane b)
		{
			for (int i = 0; i < 100; i++)
				if (a.NullBasedArray[i] != b.NullBasedArray[i])
					return false;
			return true;
		}
		public static bool operator !=(Lane a, Lane b)
		{
			return !(a == b);
		}
	}
}
