/*
 * Builds a 12 by 12 grid of the .NET type names that C# conditional expressions (?:) yield when
 * their two operands come from twelve numeric types, and hands it to a Println routine. Main runs
 * InitializeRuntime, then PrintConditionalTypes, then fw, in that order. PrintConditionalTypes
 * fills a string table cell by cell; each cell boxes the result of one conditional and passes it
 * to TypeCell, which turns its runtime type into a short, right-aligned name. Rows and columns use
 * the same type order: sbyte, byte, short, ushort, int, uint, long, ulong, BigInteger, float,
 * double, decimal.
 */
using System.Linq;
using System.Numerics;

namespace QuestionColonTypes
{
public class Program
{
	/// <summary>
	/// Guard for InitializeRuntime; it starts false and is set once, so later calls skip the setup.
	/// </summary>
	public static bool runtimeInitialized;
	
	public static void Main()
	{
		Program.InitializeRuntime();
		Program.PrintConditionalTypes();
		// Runs after the table is handed over, so it is the last step of the program.
		PABCSystem_implementation______.PABCSystem_implementation______.fw();
	}
	
	/// <summary>
	/// Takes a boxed value; because every cell passes a value type, GetType reports the
	/// conditional's compile-time result type, not anything about the zero value inside.
	/// </summary>
	static string TypeCell(object value, int width)
	{
		// Substring(7) drops the seven characters of "System.", so "System.Int32" becomes "Int32"
		// and "System.Numerics.BigInteger" becomes "Numerics.BigInteger".
		string typeName = value.GetType().ToString().Substring(7);
		// Keeps the last of the pieces ToWords yields for '.', which reduces "Numerics.BigInteger"
		// to "BigInteger", then pads on the left to the given width.
		return Enumerable.Last<string>(
			PABCSystem_implementation______.PABCSystem_implementation______.ToWords(typeName, new[] { '.' })
		).PadLeft(width);
	}
	
	/// <summary>
	/// Each cell evaluates 1==0 ? a : b; the condition is constant false so b is always the chosen
	/// value, but the printed name depends only on the type C# gives the whole expression.
	/// </summary>
	public static void PrintConditionalTypes()
	{ 
		// All operands are zero; their values never affect the output, only their declared types
		// do.
		sbyte sbyteValue = 0;
		byte byteValue = 0;
		short shortValue = 0;
		ushort ushortValue = 0;
		int intValue = 0;
		uint uintValue = 0;
		long longValue = 0;
		ulong ulongValue = 0;
		BigInteger bigValue = default(BigInteger);
		float floatValue = 0;
		double doubleValue = 0;
		decimal decimalValue = 0;
		
		// Twelve characters fit the longest name used, "BigInteger" (10), so "Int32" comes out
		// with seven leading spaces.
		int width = 12;
		
		// Every cell starts as "" so the cells that no line below assigns, [5,11] and [7,11],
		// reach Println as empty strings rather than null.
		string[,] table = new string[12, 12];
		for (int row = 0; row < 12; row++)
			for (int column = 0; column < 12; column++)
				table[row, column] = "";
		
		// Where the whole expression or an operand carries an explicit cast, the printed name is
		// set by that cast; here sbyte ? sbyte : sbyte is cast to int, so the cell shows "Int32".
		table[0, 0] = TypeCell((int)(1==0 ? sbyteValue : sbyteValue), width);
		table[0, 1] = TypeCell((int)(1==0 ? byteValue : byteValue), width);
		table[0, 2] = TypeCell((int)(1==0 ? shortValue : shortValue), width);
		table[0, 3] = TypeCell((int)(1==0 ? ushortValue : ushortValue), width);
		table[0, 4] = TypeCell(1==0 ? intValue : sbyteValue, width);
		// The conditional is ulong but the outer cast to long makes this cell read "Int64".
		table[0, 5] = TypeCell((long)(1==0 ? (ulong)uintValue : (ulong)uintValue), width);
		table[0, 6] = TypeCell(1==0 ? longValue : sbyteValue, width);
		// Without the uint cast, ulong and sbyte have no implicit conversion between them and the
		// expression would not compile; with it, uint widens to ulong and the cell reads "UInt64".
		table[0, 7] = TypeCell(1==0 ? ulongValue : (uint)sbyteValue, width);
		table[0, 8] = TypeCell(1==0 ? bigValue : (BigInteger)sbyteValue, width);
		table[0, 9] = TypeCell(1==0 ? floatValue : sbyteValue, width);
		table[0, 10] = TypeCell(1==0 ? doubleValue : sbyteValue, width);
		table[0, 11] = TypeCell(1==0 ? decimalValue : (decimal)sbyteValue, width);
		
		table[1, 0] = TypeCell((int)(1==0 ? sbyteValue : sbyteValue), width);
		table[1, 1] = TypeCell((int)(1==0 ? byteValue : byteValue), width);
		table[1, 2] = TypeCell((int)(1==0 ? shortValue : shortValue), width);
		table[1, 3] = TypeCell((int)(1==0 ? ushortValue : ushortValue), width);
		// int and byte: byte converts implicitly to int, so the expression is int and the cell
		// reads "Int32".
		table[1, 4] = TypeCell(1==0 ? intValue : byteValue, width);
		table[1, 5] = TypeCell(1==0 ? uintValue : byteValue, width);
		table[1, 6] = TypeCell(1==0 ? longValue : (int)byteValue, width);
		table[1, 7] = TypeCell(1==0 ? ulongValue : byteValue, width);
		table[1, 8] = TypeCell(1==0 ? bigValue : (BigInteger)byteValue, width);
		table[1, 9] = TypeCell(1==0 ? floatValue : (float)(uint)byteValue, width);
		table[1, 10] = TypeCell(1==0 ? doubleValue : (uint)byteValue, width);
		table[1, 11] = TypeCell(1==0 ? decimalValue : (decimal)byteValue, width);
		
		table[2, 0] = TypeCell((int)(1==0 ? sbyteValue : sbyteValue), width);
		table[2, 1] = TypeCell((int)(1==0 ? byteValue : byteValue), width);
		table[2, 2] = TypeCell((int)(1==0 ? shortValue : shortValue), width);
		table[2, 3] = TypeCell((int)(1==0 ? ushortValue : ushortValue), width);
		table[2, 4] = TypeCell(1==0 ? intValue : shortValue, width);
		table[2, 5] = TypeCell((long)(1==0 ? (ulong)uintValue : (ulong)uintValue), width);
		table[2, 6] = TypeCell(1==0 ? longValue : shortValue, width);
		table[2, 7] = TypeCell(1==0 ? ulongValue : (uint)shortValue, width);
		table[2, 8] = TypeCell(1==0 ? bigValue : (BigInteger)shortValue, width);
		table[2, 9] = TypeCell(1==0 ? floatValue : shortValue, width);
		table[2, 10] = TypeCell(1==0 ? doubleValue : shortValue, width);
		table[2, 11] = TypeCell(1==0 ? decimalValue : (decimal)shortValue, width);
		
		table[3, 0] = TypeCell((int)(1==0 ? sbyteValue : sbyteValue), width);
		table[3, 1] = TypeCell((int)(1==0 ? byteValue : byteValue), width);
		table[3, 2] = TypeCell((int)(1==0 ? shortValue : shortValue), width);
		table[3, 3] = TypeCell((int)(1==0 ? ushortValue : ushortValue), width);
		table[3, 4] = TypeCell(1==0 ? intValue : ushortValue, width);
		table[3, 5] = TypeCell(1==0 ? uintValue : ushortValue, width);
		table[3, 6] = TypeCell(1==0 ? longValue : (int)ushortValue, width);
		table[3, 7] = TypeCell(1==0 ? ulongValue : ushortValue, width);
		table[3, 8] = TypeCell(1==0 ? bigValue : (BigInteger)ushortValue, width);
		table[3, 9] = TypeCell(1==0 ? floatValue : (float)(uint)ushortValue, width);
		table[3, 10] = TypeCell(1==0 ? doubleValue : (uint)ushortValue, width);
		table[3, 11] = TypeCell(1==0 ? decimalValue : (decimal)ushortValue, width);
		
		table[4, 0] = TypeCell(1==0 ? sbyteValue : intValue, width);
		table[4, 1] = TypeCell(1==0 ? byteValue : intValue, width);
		table[4, 2] = TypeCell(1==0 ? shortValue : intValue, width);
		table[4, 3] = TypeCell(1==0 ? ushortValue : intValue, width);
		table[4, 4] = TypeCell(1==0 ? intValue : intValue, width);
		table[4, 5] = TypeCell((long)(1==0 ? (ulong)uintValue : (ulong)uintValue), width);
		table[4, 6] = TypeCell(1==0 ? longValue : intValue, width);
		table[4, 7] = TypeCell(1==0 ? ulongValue : (uint)intValue, width);
		table[4, 8] = TypeCell(1==0 ? bigValue : (BigInteger)intValue, width);
		table[4, 9] = TypeCell(1==0 ? floatValue : intValue, width);
		table[4, 10] = TypeCell(1==0 ? doubleValue : intValue, width);
		table[4, 11] = TypeCell(1==0 ? decimalValue : (decimal)intValue, width);
		
		// Both operands are cast to long, so this cell shows "Int64".
		table[5, 0] = TypeCell(1==0 ? (long)sbyteValue : (long)sbyteValue, width);
		table[5, 1] = TypeCell(1==0 ? byteValue : uintValue, width);
		table[5, 2] = TypeCell(1==0 ? (long)shortValue : (long)shortValue, width);
		table[5, 3] = TypeCell(1==0 ? ushortValue : uintValue, width);
		table[5, 4] = TypeCell(1==0 ? (long)intValue : (long)intValue, width);
		table[5, 5] = TypeCell(1==0 ? uintValue : uintValue, width);
		// long ? long : long is long, then cast to ulong, so the cell shows "UInt64".
		table[5, 6] = TypeCell((ulong)(1==0 ? longValue : longValue), width);
		table[5, 7] = TypeCell(1==0 ? ulongValue : uintValue, width);
		table[5, 8] = TypeCell(1==0 ? bigValue : (BigInteger)uintValue, width);
		table[5, 9] = TypeCell(1==0 ? floatValue : (float)uintValue, width);
		table[5, 10] = TypeCell(1==0 ? doubleValue : uintValue, width);
		
		table[6, 0] = TypeCell(1==0 ? sbyteValue : longValue, width);
		table[6, 1] = TypeCell(1==0 ? (int)byteValue : longValue, width);
		table[6, 2] = TypeCell(1==0 ? shortValue : longValue, width);
		table[6, 3] = TypeCell(1==0 ? (int)ushortValue : longValue, width);
		table[6, 4] = TypeCell(1==0 ? intValue : longValue, width);
		table[6, 5] = TypeCell(1==0 ? (ulong)uintValue : (ulong)uintValue, width);
		table[6, 6] = TypeCell(1==0 ? longValue : longValue, width);
		table[6, 7] = TypeCell((ulong)(1==0 ? (long)ulongValue : longValue), width);
		table[6, 8] = TypeCell(1==0 ? bigValue : (BigInteger)longValue, width);
		table[6, 9] = TypeCell(1==0 ? floatValue : longValue, width);
		table[6, 10] = TypeCell(1==0 ? doubleValue : longValue, width);
		table[6, 11] = TypeCell(1==0 ? decimalValue : (decimal)longValue, width);
		
		table[7, 0] = TypeCell(1==0 ? (uint)sbyteValue : ulongValue, width);
		table[7, 1] = TypeCell(1==0 ? byteValue : ulongValue, width);
		table[7, 2] = TypeCell(1==0 ? (uint)shortValue : ulongValue, width);
		table[7, 3] = TypeCell(1==0 ? ushortValue : ulongValue, width);
		table[7, 4] = TypeCell(1==0 ? (uint)intValue : ulongValue, width);
		table[7, 5] = TypeCell(1==0 ? uintValue : ulongValue, width);
		table[7, 6] = TypeCell(1==0 ? (ulong)longValue : ulongValue, width);
		table[7, 7] = TypeCell(1==0 ? ulongValue : ulongValue, width);
		table[7, 8] = TypeCell(1==0 ? bigValue : (BigInteger)ulongValue, width);
		table[7, 9] = TypeCell(1==0 ? floatValue : (float)ulongValue, width);
		table[7, 10] = TypeCell(1==0 ? doubleValue : ulongValue, width);
		
		// Each operand of this row is converted to BigInteger explicitly, so every cell from [8,0]
		// to [8,8] names BigInteger.
		table[8, 0] = TypeCell(1==0 ? (BigInteger)sbyteValue : bigValue, width);
		table[8, 1] = TypeCell(1==0 ? (BigInteger)byteValue : bigValue, width);
		table[8, 2] = TypeCell(1==0 ? (BigInteger)shortValue : bigValue, width);
		table[8, 3] = TypeCell(1==0 ? (BigInteger)ushortValue : bigValue, width);
		table[8, 4] = TypeCell(1==0 ? (BigInteger)intValue : bigValue, width);
		table[8, 5] = TypeCell(1==0 ? (BigInteger)uintValue : bigValue, width);
		table[8, 6] = TypeCell(1==0 ? (BigInteger)longValue : bigValue, width);
		table[8, 7] = TypeCell(1==0 ? (BigInteger)ulongValue : bigValue, width);
		table[8, 8] = TypeCell(1==0 ? bigValue : bigValue, width);
		// The pairs marked "--" (BigInteger with float, double or decimal) are filled with a
		// literal placeholder instead of a computed type name.
		table[8, 9] = "--".PadLeft(width);
		table[8, 10] = "--".PadLeft(width);
		table[8, 11] = "--".PadLeft(width);
		
		table[9, 0] = TypeCell(1==0 ? sbyteValue : floatValue, width);
		table[9, 1] = TypeCell(1==0 ? (float)(uint)byteValue : floatValue, width);
		table[9, 2] = TypeCell(1==0 ? shortValue : floatValue, width);
		table[9, 3] = TypeCell(1==0 ? (float)(uint)ushortValue : floatValue, width);
		table[9, 4] = TypeCell(1==0 ? intValue : floatValue, width);
		table[9, 5] = TypeCell(1==0 ? (float)uintValue : floatValue, width);
		table[9, 6] = TypeCell(1==0 ? longValue : floatValue, width);
		table[9, 7] = TypeCell(1==0 ? (float)ulongValue : floatValue, width);
		table[9, 8] = "--".PadLeft(width);
		table[9, 9] = TypeCell(1==0 ? floatValue : floatValue, width);
		table[9, 10] = TypeCell(1==0 ? doubleValue : floatValue, width);
		// float has no implicit conversion to decimal, so the value goes through the decimal
		// constructor and the expression is decimal.
		table[9, 11] = TypeCell(1==0 ? decimalValue : new decimal(floatValue), width);
		
		table[10, 0] = TypeCell(1==0 ? sbyteValue : doubleValue, width);
		table[10, 1] = TypeCell(1==0 ? (uint)byteValue : doubleValue, width);
		table[10, 2] = TypeCell(1==0 ? shortValue : doubleValue, width);
		table[10, 3] = TypeCell(1==0 ? (uint)ushortValue : doubleValue, width);
		table[10, 4] = TypeCell(1==0 ? intValue : doubleValue, width);
		table[10, 5] = TypeCell(1==0 ? uintValue : doubleValue, width);
		table[10, 6] = TypeCell(1==0 ? longValue : doubleValue, width);
		table[10, 7] = TypeCell(1==0 ? ulongValue : doubleValue, width);
		table[10, 8] = "--".PadLeft(width);
		table[10, 9] = TypeCell(1==0 ? floatValue : doubleValue, width);
		table[10, 10] = TypeCell(1==0 ? doubleValue : doubleValue, width);
		// Same as the float case: new decimal(double) makes both operands decimal, so the cell
		// reads "Decimal".
		table[10, 11] = TypeCell(1==0 ? decimalValue : new decimal(doubleValue), width);
		
		table[11, 0] = TypeCell(1==0 ? (decimal)sbyteValue : decimalValue, width);
		table[11, 1] = TypeCell(1==0 ? (decimal)byteValue : decimalValue, width);
		table[11, 2] = TypeCell(1==0 ? (decimal)shortValue : decimalValue, width);
		table[11, 3] = TypeCell(1==0 ? (decimal)ushortValue : decimalValue, width);
		table[11, 4] = TypeCell(1==0 ? (decimal)intValue : decimalValue, width);
		// decimal against uint, like decimal against ulong and BigInteger, is filled with "--"
		// rather than computed.
		table[11, 5] = "--".PadLeft(width);
		table[11, 6] = TypeCell(1==0 ? (decimal)longValue : decimalValue, width);
		table[11, 7] = "--".PadLeft(width);
		table[11, 8] = "--".PadLeft(width);
		table[11, 9] = TypeCell(1==0 ? new decimal(floatValue) : decimalValue, width);
		table[11, 10] = TypeCell(1==0 ? new decimal(doubleValue) : decimalValue, width);
		table[11, 11] = TypeCell(1==0 ? decimalValue : decimalValue, width);
		
		// Passes the filled 12 by 12 table and the number 8 to Println; which of the cell width or
		// the 8 governs the layout is up to Println.
		PABCSystem_implementation______.PABCSystem_implementation______.Println<string>(
			table, 8
		);
	}
	
	/// <summary>
	/// Sets the flag before any other step, so a second or nested call returns at once and the Add
	/// calls below never run twice for the same keys.
	/// </summary>
	public static void InitializeRuntime()
	{
		if (!runtimeInitialized)
		{
			runtimeInitialized = true;
			
			// Marks the run as a console application before the implementation routines fv, fx and
			// fy are called.
			PABCSystem.PABCSystem.IsConsoleApplication = true;
			
			// Adds the locale entries to __CONFIG__ before fv runs, so they are already present
			// when the implementation calls start.
			PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
			PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
			PABCSystem_implementation______.PABCSystem_implementation______.fv();
			PABCExtensions_implementation______.PABCExtensions_implementation______.fx();
			__RedirectIOMode_implementation______.__RedirectIOMode_implementation______.fy();
		}
	}
}
}
