/*
 * Replaces one DateTime column with a float column holding the time elapsed since a reference
 * point, in days, hours, minutes or seconds. Fit scans the valid values of the column and stores
 * the earliest one as the origin. Transform needs Fit first; it subtracts that origin from each
 * valid row and converts the span to the chosen unit. The new column takes the source column's
 * position, and every other column is carried over in order, so the column indices stay the same.
 */
using MLCoreABC;
using DataFrameABC;
using DataFrameABCCore;
using MLExceptions;
using System;
using PABCSystem;

namespace PreprocessorABC
{
    public class DateTimeOrdinalEncoder : IPreprocessor
    {
        internal string col;
        /// <summary>
        /// Output column name; it may equal col, in which case the source is replaced under its own
        /// name.
        /// </summary>
        internal string newCol;
        /// <summary>
        /// Unit of the output; the constructors that take no unit use dtuDays.
        /// </summary>
        internal DateTimeUnit unit_;
        /// <summary>
        /// Earliest valid value Fit saw; each output is measured from it, so a row equal to it maps
        /// to 0.
        /// </summary>
        internal DateTime fOrigin;
        internal bool fitted;
        
        public void NormalizeNames() {
        if (string.IsNullOrEmpty(col)) {
        col = "";
        }
        if (string.IsNullOrEmpty(newCol)) {
        newCol = "";
        }
        }
        
        /// <summary>
        /// Default output name, e.g. column "ts" with dtuHours gives "ts_hours"; a unit outside the
        /// four cases gives the empty string.
        /// </summary>
        internal static string DefaultColumnName(string column, DateTimeUnit unit_)
        {
            string result = "";
            switch (unit_)
            {
            case DateTimeUnit.dtuDays:
            result = column + "_days";
            break;
            case DateTimeUnit.dtuHours:
            result = column + "_hours";
            break;
            case DateTimeUnit.dtuMinutes:
            result = column + "_minutes";
            break;
            case DateTimeUnit.dtuSeconds:
            result = column + "_seconds";
            break;
            }
            return result;
        }
        
        /// <summary>
        /// Uses days and the default name built from column plus "_days"; that name is built before
        /// the column check runs.
        /// </summary>
        public DateTimeOrdinalEncoder(string column)
        : this(column, DefaultColumnName(column, DateTimeUnit.dtuDays), DateTimeUnit.dtuDays)
        {
        }
        
        public DateTimeOrdinalEncoder(string column, string newColumn)
        : this(column, newColumn, DateTimeUnit.dtuDays)
        {
        }
        
        /// <summary>
        /// For either name, only the empty string is rejected; the unit is stored without a check.
        /// </summary>
        public DateTimeOrdinalEncoder(string column, string newColumn, DateTimeUnit unit_)
        {
        this.NormalizeNames();
            if (column == "")
            {
                MLExceptions.MLExceptions.ArgumentError("DateTimeOrdinalEncoder: столбец не указан!!" + 
                "DateTimeOrdinalEncoder: column not specified", new object[] {});
            }
            if (newColumn == "")
            {
                MLExceptions.MLExceptions.ArgumentError("DateTimeOrdinalEncoder: имя новой колонки не указано!!" + 
                "DateTimeOrdinalEncoder: new column name not specified", new object[] {});
            }
            this.col = column;
            this.newCol = newColumn;
            this.unit_ = unit_;
            this.fitted = false;
        }
        
        /// <summary>
        /// Validates the column and learns the origin, which is the only learned value Transform
        /// uses.
        /// </summary>
        public IPreprocessor Fit(DataFrame df)
        {
            IPreprocessor result = default(IPreprocessor);
            int ci = 0;
            DataFrameCursor cur = default(DataFrameCursor);
            bool found = false;
            DateTime minDate = default(DateTime);
            if (df == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!" + "Argument {0} is null", new object[] {
                    "df"
                });
            }
            ci = df.Schema.IndexOf(this.col);
            if (ci < 0)
            {
                MLExceptions.MLExceptions.Error("В DataFrame отсутствует столбец \"{0}\"!!" + 
                "DataFrame does not contain column \"{0}\"", new object[] {
                    this.col
                });
            }
            if (df.Schema.ColumnTypeAt(ci) != ColumnType.ctDateTime)
            {
                MLExceptions.MLExceptions.Error("DateTimeOrdinalEncoder: столбец \"{0}\" не является DateTime!!" + 
                "DateTimeOrdinalEncoder: column \"{0}\" is not DateTime", new object[] {
                    this.col
                });
            }
            // A name equal to the source is allowed because Transform drops the source column and
            // writes the new one at its index.
            if (this.newCol != this.col && df.HasColumn(this.newCol))
            {
                MLExceptions.MLExceptions.Error("DateTimeOrdinalEncoder: конфликт имён колонок: {0}!!" + "DateTimeOrdinalEncoder: column name collision: {0}", new object[] {
                    this.newCol
                });
            }
            cur = df.GetCursor();
            found = false;
            minDate = default(DateTime);
            // Linear scan for the minimum over valid rows; found marks that minDate holds a real
            // value, so the first valid row sets it. E.g. valid values of 09:00, 07:30 and 08:00
            // on one day give 07:30.
            while (cur.MoveNext())
            {
                if (cur.IsValid(ci))
                {
                    DateTime dt = cur.DateTime(ci);
                    if (!found || dt < minDate)
                    {
                        minDate = dt;
                        found = true;
                    }
                }
            }
            // A frame with no rows, or with only invalid ones, gives no origin and is passed to
            // MLExceptions.Error.
            if (!found)
            {
                MLExceptions.MLExceptions.Error("DateTimeOrdinalEncoder: столбец \"{0}\" не содержит допустимых значений!!" + "DateTimeOrdinalEncoder: column \"{0}\" has no valid values", new object[] {
                    this.col
                });
            }
            this.fOrigin = minDate;
            this.fitted = true;
            result = this;
            return result;
        }
        
        /// <summary>
        /// Returns a new frame and leaves the columns of df in place.
        /// </summary>
        public DataFrame Transform(DataFrame df)
        {
            DataFrame result = default(DataFrame);
            int ci = 0;
            DateTimeColumn dtCol = default(DateTimeColumn);
            int rows = 0;
            double[] outVals = default(double[]);
            bool[] outValid = default(bool[]);
            int r = 0;
            TimeSpan span = default(TimeSpan);
            DataFrame outDf = default(DataFrame);
            System.Collections.Generic.List<string> names = default(System.Collections.Generic.List<string>);
            System.Collections.Generic.List<ColumnType> types = default(System.Collections.Generic.List<ColumnType>);
            System.Collections.Generic.List<bool> isCategorical = default(System.Collections.Generic.List<bool>);
            int j = 0;
            if (!this.fitted)
            {
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!" + 
                "Fit() must be called first", new object[] {});
            }
            // The column is looked up again by name, so a later frame can be encoded against the
            // origin learned earlier.
            ci = df.Schema.IndexOf(this.col);
            if (ci < 0)
            {
                MLExceptions.MLExceptions.ArgumentError("В DataFrame отсутствует столбец \"{0}\"!!" + 
                "DataFrame does not contain column \"{0}\"", new object[] {
                    this.col
                });
            }
            if (df.Schema.ColumnTypeAt(ci) != ColumnType.ctDateTime)
            {
                MLExceptions.MLExceptions.Error("DateTimeOrdinalEncoder: столбец \"{0}\" не является DateTime!!" + "DateTimeOrdinalEncoder: column \"{0}\" is not DateTime", new object[] {
                    this.col
                });
            }
            dtCol = (DateTimeColumn)(object)df.GetColumn(ci);
            rows = df.RowCount();
            outVals = new double[rows];
            outValid = new bool[rows];
            r = 0;
            while (r <= rows - 1)
            {
                // A null IsValid counts as every row valid; invalid rows stay invalid, with 0.0 as
                // a placeholder.
                if (dtCol.IsValid != null && !dtCol.IsValid[r])
                {
                    outVals[r] = 0.0;
                    outValid[r] = false;
                }
                else
                {
                    // Values earlier than the origin, which can occur in a frame other than the
                    // fitted one, give negative outputs. E.g. a value 36 hours after the origin
                    // gives 1.5 in days, 36 in hours and 2160 in minutes.
                    span = dtCol.Data[r] - this.fOrigin;
                    switch (this.unit_)
                    {
                    case DateTimeUnit.dtuDays:
                    outVals[r] = span.TotalDays;
                    break;
                    case DateTimeUnit.dtuHours:
                    outVals[r] = span.TotalHours;
                    break;
                    case DateTimeUnit.dtuMinutes:
                    outVals[r] = span.TotalMinutes;
                    break;
                    case DateTimeUnit.dtuSeconds:
                    outVals[r] = span.TotalSeconds;
                    break;
                    }
                    outValid[r] = true;
                }
                r = r + 1;
            }
            outDf = new DataFrame();
            names = new System.Collections.Generic.List<string>();
            types = new System.Collections.Generic.List<ColumnType>();
            isCategorical = new System.Collections.Generic.List<bool>();
            j = 0;
            // Rebuilds the frame column by column so the new column lands at index ci; the three
            // lists must follow the same order because they become the schema.
            while (j <= df.ColumnCount() - 1)
            {
                if (j != ci)
                {
                    // Each other column is added with AddColumnAlias and keeps its name, type and
                    // categorical flag.
                    outDf.AddColumnAlias(df.GetColumn(j));
                    names.Add(df.Schema.NameAt(j));
                    types.Add(df.Schema.ColumnTypeAt(j));
                    isCategorical.Add(df.Schema.IsCategoricalAt(j));
                }
                else
                {
                    outDf.AddFloatColumn(this.newCol, outVals, outValid);
                    names.Add(this.newCol);
                    types.Add(ColumnType.ctFloat);
                    isCategorical.Add(false);
                }
                j = j + 1;
            }
            outDf.SetSchema(new DataFrameSchema(names.ToArray(), types.ToArray(), isCategorical.ToArray()));
            result = outDf;
            return result;
        }
        
        /// <summary>
        /// Fits on df and then transforms that same df, so the origin is the earliest valid value
        /// in that frame.
        /// </summary>
        public DataFrame FitTransform(DataFrame df)
        {
            DataFrame result = default(DataFrame);
            this.Fit(df);
            result = this.Transform(df);
            return result;
        }
        
        public override string ToString()
        {
            string result = "";
            result = "DateTimeOrdinalEncoder(column=" + this.col + ", newColumn=" + this.newCol + ", unit=" + 
            ((Enum)this.unit_).ToString() + ")";
            return result;
        }
        
        public string ColumnName
        {
            get { return this.col; }
        }
        
        /// <summary>
        /// Copies only the configuration; the origin and the fitted flag are not copied, so the
        /// clone must be fitted before use, and fitting it on other data can give a different
        /// origin.
        /// </summary>
        public IPreprocessor Clone()
        {
            IPreprocessor result = default(IPreprocessor);
            result = new DateTimeOrdinalEncoder(this.col, this.newCol, this.unit_);
            return result;
        }
        
        /// <summary>
        /// Leaves the names empty and fitted false, without the public constructor's checks.
        /// </summary>
        protected internal DateTimeOrdinalEncoder()
        {
        this.NormalizeNames();
        }
    }
}
