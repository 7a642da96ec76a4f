/*
 * Provides fixed-size arrays whose index ranges start at 1 or 0. Each class wraps a zero-based
 * backing array, and its indexer subtracts the lower bound, so index 1 (or 0 for the zero-based
 * types) lands in slot 0. Grid types hold one line object per row. Reading a row through the
 * indexer returns the stored line itself, so writes through grid[r][c] change the grid, but
 * assigning a whole row stores a copy. Clone copies every line, and == and != compare element by
 * element, stopping at the first difference.
 */
namespace RobotField
{
	using System;
	// A row of the field's cells is a line of int codes, 1..100.
	using Lane = IntLine;
	
	/// <summary>
	/// Holds 100 rows of Lane, indexed 1..100. The constructor fills every slot, so no row is null
	/// after construction.
	/// </summary>
	public sealed class CellGrid
	{
		/// <summary>
		/// Slot i holds row i+1.
		/// </summary>
		public Lane[] NullBasedArray;
		public const int UpperIndex = 100;
		public const int LowerIndex = 1;
		public CellGrid()
		{
			int i = 0;
			NullBasedArray = new Lane[100];
			while (true)
			{
				if (i >= 100)
				{
					break;
				}
				else
				{
					NullBasedArray[i] = new Lane();
					i++;
				}
			}
		}
		/// <summary>
		/// Makes a deep copy: the fresh rows of the new grid are replaced by clones of this grid's
		/// rows, so later changes to either grid don't reach the other.
		/// </summary>
		public CellGrid Clone()
		{
			CellGrid var = new CellGrid();
			int i = 0;
			while (true)
			{
				if (i >= 100)
				{
					break;
				}
				else
				{
					var.NullBasedArray[i] = NullBasedArray[i].Clone();
					i++;
				}
			}
			return var;
		}
		[System.Runtime.CompilerServices.IndexerName("index")]
				internal Lane this[int param]
		{
			get
			{
				// Row 1 maps to slot 0. Indexes 0 or 101 fall outside the array and throw
				// IndexOutOfRangeException.
				return NullBasedArray[param - 1];
			}
			set
			{
				// Stores a copy, so the caller's line can change afterwards without altering the
				// grid.
				NullBasedArray[param - 1] = value.Clone();
			}
		}
		/// <summary>
		/// Compares by value over all 100 rows using IntLine's element-wise !=, so two grids with
		/// distinct row objects but equal contents are equal.
		/// </summary>
		public static bool operator ==(CellGrid a, CellGrid b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				if (a.NullBasedArray[wA].Clone() != b.NullBasedArray[wA].Clone())
					return false;
			}
			return true;
		}
		public static bool operator !=(CellGrid a, CellGrid b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				if (a.NullBasedArray[wA].Clone() != b.NullBasedArray[wA].Clone())
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Holds one row of 100 ints, indexed 1..100, all 0 at construction.
	/// </summary>
	public sealed class IntLine : System.Collections.IEnumerable
	{
		public int[] NullBasedArray;
		public const int UpperIndex = 100;
		public const int LowerIndex = 1;
		public IntLine()
		{
			NullBasedArray = new int[100];
		}
		public IntLine Clone()
		{
			IntLine var = new IntLine();
			// Copying the ints gives the new line its own values, independent of this one.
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
		/// <summary>
		/// Enumerates in slot order, so values come out for indexes 1..100 in turn, boxed as
		/// object.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}
		/// <summary>
		/// Returns false at the first slot that differs. Two fresh lines compare equal because both
		/// hold all zeros.
		/// </summary>
		public static bool operator ==(IntLine a, IntLine b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				if (a.NullBasedArray[wA] != b.NullBasedArray[wA])
					return false;
			}
			return true;
		}
		public static bool operator !=(IntLine a, IntLine b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				if (a.NullBasedArray[wA] != b.NullBasedArray[wA])
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Has the same shape and behaviour as CellGrid: 100 rows of IntLine, indexed 1..100, with
	/// copy-on-set rows.
	/// </summary>
	public sealed class IntGrid
	{
		public IntLine[] NullBasedArray;
		public const int UpperIndex = 100;
		public const int LowerIndex = 1;
		public IntGrid()
		{
			int i = 0;
			NullBasedArray = new IntLine[100];
			while (true)
			{
				if (i >= 100)
				{
					break;
				}
				else
				{
					NullBasedArray[i] = new IntLine();
					i++;
				}
			}
		}
		public IntGrid Clone()
		{
			IntGrid var = new IntGrid();
			int i = 0;
			while (true)
			{
				if (i >= 100)
				{
					break;
				}
				else
				{
					var.NullBasedArray[i] = NullBasedArray[i].Clone();
					i++;
				}
			}
			return var;
		}
		[System.Runtime.CompilerServices.IndexerName("index")]
				internal IntLine this[int param]
		{
			get
			{
				return NullBasedArray[param - 1];
			}
			set
			{
				NullBasedArray[param - 1] = value.Clone();
			}
		}
		public static bool operator ==(IntGrid a, IntGrid b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				if (a.NullBasedArray[wA].Clone() != b.NullBasedArray[wA].Clone())
					return false;
			}
			return true;
		}
		public static bool operator !=(IntGrid a, IntGrid b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				if (a.NullBasedArray[wA].Clone() != b.NullBasedArray[wA].Clone())
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Holds 100 bools, indexed 1..100, all false at construction.
	/// </summary>
	public sealed class BoolLine : System.Collections.IEnumerable
	{
		public bool[] NullBasedArray;
		public const int UpperIndex = 100;
		public const int LowerIndex = 1;
		public BoolLine()
		{
			NullBasedArray = new bool[100];
		}
		public BoolLine Clone()
		{
			BoolLine var = new BoolLine();
			Array.Copy(NullBasedArray, var.NullBasedArray, 100);
			return var;
		}
		[System.Runtime.CompilerServices.IndexerName("index")]
				internal bool this[int param]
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
		/// <summary>
		/// Compares all 100 slots. For example, lines that differ only at index 100 (slot 99) are
		/// unequal only after the loop reaches its last step.
		/// </summary>
		public static bool operator ==(BoolLine a, BoolLine b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				if (a.NullBasedArray[wA] != b.NullBasedArray[wA])
					return false;
			}
			return true;
		}
		public static bool operator !=(BoolLine a, BoolLine b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				if (a.NullBasedArray[wA] != b.NullBasedArray[wA])
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Holds 101 rows indexed 0..100, so the backing array has 101 slots and row 100 sits in the
	/// last one.
	/// </summary>
	public sealed class ZeroBasedBoolGrid
	{
		public BoolLine[] NullBasedArray;
		public const int UpperIndex = 100;
		public const int LowerIndex = 0;
		public ZeroBasedBoolGrid()
		{
			int i = 0;
			// Uses 101 rather than 100 because the range 0..100 includes both ends.
			NullBasedArray = new BoolLine[101];
			while (true)
			{
				if (i >= 101)
				{
					break;
				}
				else
				{
					NullBasedArray[i] = new BoolLine();
					i++;
				}
			}
		}
		public ZeroBasedBoolGrid Clone()
		{
			ZeroBasedBoolGrid var = new ZeroBasedBoolGrid();
			int i = 0;
			while (true)
			{
				if (i >= 101)
				{
					break;
				}
				else
				{
					var.NullBasedArray[i] = NullBasedArray[i].Clone();
					i++;
				}
			}
			return var;
		}
		[System.Runtime.CompilerServices.IndexerName("index")]
				internal BoolLine this[int param]
		{
			get
			{
				// Subtracting 0 keeps the pattern of the 1-based types. Index 0 is slot 0, and -1
				// or 101 throws.
				return NullBasedArray[param - 0];
			}
			set
			{
				NullBasedArray[param - 0] = value.Clone();
			}
		}
		public static bool operator ==(ZeroBasedBoolGrid a, ZeroBasedBoolGrid b)
		{
			int wA;
			// Loops 101 times so that row 100 is compared as well.
			for (wA=0; wA<101; wA++)
			{
				if (a.NullBasedArray[wA].Clone() != b.NullBasedArray[wA].Clone())
					return false;
			}
			return true;
		}
		public static bool operator !=(ZeroBasedBoolGrid a, ZeroBasedBoolGrid b)
		{
			int wA;
			for (wA=0; wA<101; wA++)
			{
				if (a.NullBasedArray[wA].Clone() != b.NullBasedArray[wA].Clone())
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Holds 101 bools indexed 0..100, all false at construction.
	/// </summary>
	public sealed class ZeroBasedBoolLine : System.Collections.IEnumerable
	{
		public bool[] NullBasedArray;
		public const int UpperIndex = 100;
		public const int LowerIndex = 0;
		public ZeroBasedBoolLine()
		{
			NullBasedArray = new bool[101];
		}
		public ZeroBasedBoolLine Clone()
		{
			ZeroBasedBoolLine var = new ZeroBasedBoolLine();
			// A count of 101 covers every slot, including index 100.
			Array.Copy(NullBasedArray, var.NullBasedArray, 101);
			return var;
		}
		[System.Runtime.CompilerServices.IndexerName("index")]
				internal bool this[int param]
		{
			get
			{
				return NullBasedArray[param - 0];
			}
			set
			{
				NullBasedArray[param - 0] = value;
			}
		}
		public System.Collections.IEnumerator GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}
		public static bool operator ==(ZeroBasedBoolLine a, ZeroBasedBoolLine b)
		{
			int wA;
			for (wA=0; wA<101; wA++)
			{
				if (a.NullBasedArray[wA] != b.NullBasedArray[wA])
					return false;
			}
			return true;
		}
		public static bool operator !=(ZeroBasedBoolLine a, ZeroBasedBoolLine b)
		{
			int wA;
			for (wA=0; wA<101; wA++)
			{
				if (a.NullBasedArray[wA] != b.NullBasedArray[wA])
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Holds 100 rows indexed 1..100, each a ZeroBasedBoolLine with columns 0..100. So grid[1][0]
	/// is the first cell, grid[100][100] is the last, and there are 100 × 101 = 10100 cells in all.
	/// </summary>
	public sealed class LineGrid
	{
		public ZeroBasedBoolLine[] NullBasedArray;
		public const int UpperIndex = 100;
		public const int LowerIndex = 1;
		public LineGrid()
		{
			int i = 0;
			NullBasedArray = new ZeroBasedBoolLine[100];
			while (true)
			{
				if (i >= 100)
				{
					break;
				}
				else
				{
					NullBasedArray[i] = new ZeroBasedBoolLine();
					i++;
				}
			}
		}
		public LineGrid Clone()
		{
			LineGrid var = new LineGrid();
			int i = 0;
			while (true)
			{
				if (i >= 100)
				{
					break;
				}
				else
				{
					var.NullBasedArray[i] = NullBasedArray[i].Clone();
					i++;
				}
			}
			return var;
		}
		[System.Runtime.CompilerServices.IndexerName("index")]
				internal ZeroBasedBoolLine this[int param]
		{
			get
			{
				// The row index is 1-based while the column index inside the returned line is
				// 0-based.
				return NullBasedArray[param - 1];
			}
			set
			{
				// Stores a copy of the 101-slot line, so the caller keeps sole ownership of the
				// line it passed in.
				NullBasedArray[param - 1] = value.Clone();
			}
		}
		public static bool operator ==(LineGrid a, LineGrid b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				// Each row comparison walks all 101 columns of ZeroBasedBoolLine.
				if (a.NullBasedArray[wA].Clone() != b.NullBasedArray[wA].Clone())
					return false;
			}
			return true;
		}
		public static bool operator !=(LineGrid a, LineGrid b)
		{
			int wA;
			for (wA=0; wA<100; wA++)
			{
				if (a.NullBasedArray[wA].Clone() != b.NullBasedArray[wA].Clone())
					return true;
			}
			return false;
		}
	}
}
