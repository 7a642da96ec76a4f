/*
 * Holds a named column of DateTime values with a parallel validity mask, and a reader that returns
 * single rows and their flags by index. Unlike the boolean and float columns, it refuses numeric
 * conversion for every row.
 */
using System;
using DataFrameABCCore;
using DataFrameABCCore_implementation______;

// some wrappers to support ABC code

namespace DataFrameABCCore_implementation______
{
	public class DateTimeColumnReader
	{
		public DateTimeColumn Column;

		public void InitializeDateTimeReader()
		{
		}

		public DateTimeColumnReader()
		{
			InitializeDateTimeReader();
		}
		
		public bool IsRowValid(int index)
		{
			bool a;
			int ind = index;
			a = Column.IsValid[ind];
			return a;
		}
		
		public DateTime GetDateTime(int index)
		{
			DateTime a;
			int ind = index;
			a = Column.Data[ind];
			return a;
		}
	}
}

namespace DataFrameABCCore
{
	//========================= DateTimeColumn

	public class DateTimeColumn : Column
	{
		internal DateTime[] Data;

		public void InitializeDateTime()
		{
		}

		public DateTimeColumn()
		{
			InitializeDateTime();
		}

		/// <summary>
		/// Starts with empty arrays, so RowCount reports 0.
		/// </summary>
		public DateTimeColumn(string name)
		{
			InitializeDateTime();
			Info = new ColumnInfo(name, ColumnType.ctDateTime);
			Data = new DateTime[0];
			IsValid = new bool[0];
		}

		/// <summary>
		/// Столбец из данных; valid = nil означает, что все значения заданы
		/// </summary>
		public DateTimeColumn(string name, DateTime[] data, bool[] valid)
		{
			Info = new ColumnInfo(name, ColumnType.ctDateTime);
			// The caller's array is stored by reference, so later edits to it change the column's
			// contents.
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

		/// <summary>
		/// Returns false without touching value or indexing any array, so even an out-of-range i
		/// does not throw here.
		/// </summary>
		public override bool TryGetNumericValue(int i, ref double value)
		{
			bool a = false;
			return a;
		}
	}
}
