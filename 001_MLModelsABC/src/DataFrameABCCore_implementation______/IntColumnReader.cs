/*
 * Reads an IntColumn's values and validity flags by row index, straight from its Data and IsValid
 * arrays.
 */
using DataFrameABCCore;
using DataFrameABCCore_implementation______;

// some wrappers to support ABC code

namespace DataFrameABCCore_implementation______
{
	public class IntColumnReader
	{
		public IntColumn Column;

		public void InitializeIntReader()
		{
		}

		public IntColumnReader()
		{
			InitializeIntReader();
		}
		
		/// <summary>
		/// Column starts null, so it must be assigned before any read; an index outside the arrays
		/// throws.
		/// </summary>
		public bool IsRowValid(int index)
		{
			bool a;
			int ind = index;
			a = Column.IsValid[ind];
			return a;
		}
		
		public int GetInt(int index)
		{
			int a;
			int ind = index;
			a = Column.Data[ind];
			return a;
		}
		
		public double GetDouble(int index)
		{
			double a;
			int ind = index;
			a = Column.Data[ind];
			return a;
		}
	}
}
