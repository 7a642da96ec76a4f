using System.Collections.Generic;
using DataFrameABC;
using DataFrameABCCore;

namespace PreprocessorABC_implementation______
{
    public partial class PreprocessorABC_implementation______
    {
        /// <summary>
        /// Copies every column of df but the one at skipIdx into outDf (sharing the data) and
        /// appends their names, types and categorical flags to the lists.
        /// </summary>
        public static void AppendAllColumnsExcept(DataFrame outDf, DataFrame df, int skipIdx,
            List<string> names, List<ColumnType> types, List<bool> cats)
        {
            var schema = df.Schema;
            for (int i = 0; i < df.ColumnCount(); i++)
            {
                if (i == skipIdx)
                    continue;
                outDf.AddColumnAlias(df.GetColumn(i));
                names.Add(schema.ColumnNames[i]);
                types.Add(schema.ColumnTypeAt(i));
                cats.Add(schema.IsCategoricalAt(i));
            }
        }
    }
}
