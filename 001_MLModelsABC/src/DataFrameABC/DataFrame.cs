/*
 * Gives DataFrame an empty constructor and a Head method that copies the leading rows through
 * TakeRows.
 */
using System.Collections.Generic;
using System.Linq;

namespace DataFrameABC
{
    public partial class DataFrame
    {
        /// <summary>
        /// Пустой DataFrame: без столбцов и строк
        /// </summary>
        public DataFrame()
        {
            this.Initialize();
            columns = new List<DataFrameABCCore.Column>();
            fschema = new DataFrameABCCore.DataFrameSchema(new string[0], new DataFrameABCCore.ColumnType[0], new bool[0]);
        }

        /// <summary>
        /// Первые n строк
        /// </summary>
        public DataFrame Head(int n = 10)
        {
            // n is clamped into 0..fRowCount: n = -3 takes no rows, and n = 50 on a 20-row frame
            // takes rows 0..19.
            return TakeRows(Enumerable.Range(0, System.Math.Max(0, System.Math.Min(n, fRowCount))).ToArray());
        }
    }
}
