/*
 * Holds a named column of doubles with a parallel validity mask; the reader returns single rows
 * and flags by index, and numeric access passes valid values through unchanged.
 */
using DataFrameABCCore;
using DataFrameABCCore_implementation______;

// some wrappers to support ABC code

namespace DataFrameABCCore_implementation______
{
	public class FloatColumnReader
	{
		public FloatColumn Column;

		public void InitializeFloatReader()
		{
		}

		public FloatColumnReader()
		{
			InitializeFloatReader();
		}
		
		public bool IsRowValid(int index)
		{
			bool a;
			int ind = index;
			a = Column.IsValid[ind];
			return a;
		}
		
		/// <summary>
		/// Reads Data directly without consulting IsValid, so an invalid row still returns its
		/// stored number.
		/// </summary>
		public double GetDouble(int index)
		{
			double a;
			int ind = index;
			a = Column.Data[ind];
			return a;
		}
	}
}

namespace DataFrameABCCore
{
	//========================= FloatColumn

	public class FloatColumn : Column
	{
		internal double[] Data;

		public void InitializeFloat()
		{
		}

		public FloatColumn()
		{
			InitializeFloat();
		}

		public FloatColumn(string name)
		{
			InitializeFloat();
			Info = new ColumnInfo(name, ColumnType.ctFloat);
			Data = new double[0];
			IsValid = new bool[0];
		}

		/// <summary>
		/// Столбец из данных; valid = nil означает, что все значения заданы
		/// </summary>
		public FloatColumn(string name, double[] data, bool[] valid)
		{
			Info = new ColumnInfo(name, ColumnType.ctFloat);
			Data = data;
			if (valid == null)
				valid = PABCSystem.PABCSystem.ArrFill(data.Length, true);
			IsValid = valid;
		}

		public override int RowCount()
		{
			int n;
			n = Data.Length;
			return n;
		}

		public override bool TryGetNumericValue(int i, ref double value)
		{
			bool a;

			// Invalid rows return false and keep value as the caller passed it; a valid 2.5 sets
			// value to 2.5 and returns true, and a NaN marked valid is passed through as a number.
			if (!IsValid[i])
			{
				a = false;
			}   // invalids ignored
			else
			{
				value = Data[i];
				a = true;
			}
			return a;
		}
	}
}
