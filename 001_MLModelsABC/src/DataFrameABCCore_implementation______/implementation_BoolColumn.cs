/*
 * Holds a named boolean column as a value array with a parallel validity mask, plus a reader that
 * fetches single rows by index; numeric access maps valid rows to 1 or 0.
 */
using DataFrameABCCore;
using DataFrameABCCore_implementation______;

// some wrappers to support ABC code

namespace DataFrameABCCore_implementation______
{
	public class BoolColumnReader
	{
		public BoolColumn Column;

		public void InitializeBoolReader()
		{
		}

		public BoolColumnReader()
		{
			InitializeBoolReader();
		}
		
		public bool IsRowValid(int index)
		{
			bool a;
			int ind = index;
			a = Column.IsValid[ind];
			return a;
		}
		
		/// <summary>
		/// Reads Data without checking IsValid, so an invalid row still yields whatever value Data
		/// holds there.
		/// </summary>
		public bool GetBool(int index)
		{
			bool a;
			int ind = index;
			a = Column.Data[ind];
			return a;
		}
	}
}


namespace DataFrameABCCore
{
	//========================= BoolColumn

	public class BoolColumn : Column
	{
		internal bool[] Data;

		public void InitializeBool()
		{
		}

		public BoolColumn()
		{
			InitializeBool();
		}

		public BoolColumn(string name)
		{
			InitializeBool();
			Info = new ColumnInfo(name, ColumnType.ctBool);
			Data = new bool[0];
			IsValid = new bool[0];
		}

		/// <summary>
		/// Столбец из данных; valid = nil означает, что все значения заданы
		/// </summary>
		public BoolColumn(string name, bool[] data, bool[] valid)
		{
			Info = new ColumnInfo(name, ColumnType.ctBool);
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
		/// On an invalid row returns false and leaves value as the caller passed it; otherwise
		/// writes true as 1 and false as 0, so Data[i] = true gives value 1 and result true.
		/// </summary>
		public override bool TryGetNumericValue(int i, ref double value)
		{
			bool a;
			if (!IsValid[i])
			{
				a = false;
			}   // invalids ignored
			else
			{
				if (Data[i])
					value = 1;
				else
					value = 0;
				a = true;
			}
			return a;
		}
	}
}
