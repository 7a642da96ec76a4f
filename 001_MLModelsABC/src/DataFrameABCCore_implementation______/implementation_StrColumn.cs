/*
 * Holds a named column of strings with a parallel validity mask, and a reader that returns single
 * rows and flags by index. Strings are never converted to numbers.
 */
using DataFrameABCCore;
using DataFrameABCCore_implementation______;

// some wrappers to support ABC code

namespace DataFrameABCCore_implementation______
{
	public class StrColumnReader
	{
		public StrColumn Column;

		public void InitializeStrReader()
		{
		}

		public StrColumnReader()
		{
			InitializeStrReader();
		}

		public bool IsRowValid(int index)
		{
			bool a;
			int ind = index;
			a = Column.IsValid[ind];
			return a;
		}
		
		public string GetString(int index)
		{
			string a = "";
			int ind = index;
			// The stored element replaces the initial empty string, so a null kept in Data comes
			// back as null.
			a = Column.Data[ind];
			return a;
		}
	}
}

namespace DataFrameABCCore
{
	//========================= StrColumn

	public class StrColumn : Column
	{
		internal string[] Data;

		public void InitializeStr()
		{
		}

		public StrColumn()
		{
			InitializeStr();
		}

		public StrColumn(string name)
		{
			InitializeStr();
			Info = new ColumnInfo(name, ColumnType.ctStr);
			Data = new string[0];
			for (int i = 0; i < 0; i++)
			{
				Data[i] = "";
			}
			IsValid = new bool[0];
		}

		/// <summary>
		/// Столбец из данных; valid = nil означает, что все значения заданы
		/// </summary>
		public StrColumn(string name, string[] data, bool[] valid)
		{
			Info = new ColumnInfo(name, ColumnType.ctStr);
			// The arrays are stored as given, not copied, and RowCount follows data.Length.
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
		/// Returns false for every row without reading Data or IsValid, so value keeps whatever the
		/// caller passed.
		/// </summary>
		public override bool TryGetNumericValue(int i, ref double value)
		{
			bool a = false;
			return a;
		}
	}
}
