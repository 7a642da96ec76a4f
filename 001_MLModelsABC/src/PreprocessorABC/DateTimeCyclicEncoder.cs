/*
 * Turns one DateTime column into two float columns holding the sine and cosine of a chosen date
 * part placed on a circle, so values at the end of a cycle sit next to values at its start. The
 * constructor checks the part and fixes the two output names. Fit only checks the input frame and
 * sets the fitted flag; it learns nothing from the rows. Transform needs that flag, turns each
 * valid row into an angle through PartValue and PartPeriod, drops the source column and appends
 * the sin and cos columns at the end. GetExpandedColumns reports that mapping from the source name
 * to the output names.
 */
using MLCoreABC;
using DataFrameABC;
using DataFrameABCCore;
using MLExceptions;
using System;
using PABCSystem_implementation______;
using PreprocessorABC_implementation______;
using PABCSystem;

namespace PreprocessorABC
{
    public class DateTimeCyclicEncoder : IPreprocessor, IColumnExpander
    {
        internal string col;
        /// <summary>
        /// Date part to encode; the constructor passes the part to MLExceptions.Error unless it is
        /// one of the six values listed in IsSupportedPart.
        /// </summary>
        internal DatePartKind part;
        /// <summary>
        /// Output names are built once in the constructor as column + "_cyc_" + suffix + "_sin" or
        /// "_cos", and Fit rejects frames that already hold either name.
        /// </summary>
        internal string sinCol;
        internal string cosCol;
        /// <summary>
        /// Set only by Fit; Transform and GetExpandedColumns both require it.
        /// </summary>
        internal bool fitted;
        
        /// <summary>
        /// Turns null or empty names into the empty string; the constructors call it before any
        /// field is assigned, so an instance that never gets names holds empty strings rather than
        /// null.
        /// </summary>
        public void NormalizeNames() {
        if (string.IsNullOrEmpty(col)) {
        col = "";
        }
        if (string.IsNullOrEmpty(sinCol)) {
        sinCol = "";
        }
        if (string.IsNullOrEmpty(cosCol)) {
        cosCol = "";
        }
        }
        
        /// <summary>
        /// Name fragment for the generated columns; a part outside the switch gives the empty
        /// string.
        /// </summary>
        internal static string PartSuffix(DatePartKind part)
        {
            string result = "";
            switch (part)
            {
                case DatePartKind.dpMonth:
                result = "month";
                break;
                case DatePartKind.dpDayOfWeek:
                result = "dayofweek";
                break;
                case DatePartKind.dpHour:
                result = "hour";
                break;
                case DatePartKind.dpMinute:
                result = "minute";
                break;
                case DatePartKind.dpSecond:
                result = "second";
                break;
                case DatePartKind.dpTimeOfDay:
                result = "timeofday";
                break;
            }
            return result;
        }
        
        /// <summary>
        /// True when part is one of the six values that PartSuffix, PartPeriod and PartValue
        /// handle; the constructor checks this before it stores the part.
        /// </summary>
        internal static bool IsSupportedPart(DatePartKind part)
        {
            bool result = default(bool);
            DatePartKind[] tmpset1 = new DatePartKind[] {
                DatePartKind.dpMonth,
                DatePartKind.dpDayOfWeek,
                DatePartKind.dpHour,
                DatePartKind.dpMinute,
                DatePartKind.dpSecond,
                DatePartKind.dpTimeOfDay
            };
            result = PABCSystem_implementation______.PABCSystem_implementation______.@in<DatePartKind>(part, tmpset1);
            return result;
        }
        
        /// <summary>
        /// Length of one full cycle in the units PartValue returns, so PartValue / PartPeriod runs
        /// from 0 up to but not including 1; seconds of the day use 86400 = 24 * 3600.
        /// </summary>
        internal static int PartPeriod(DatePartKind part)
        {
            int result = 0;
            switch (part)
            {
                case DatePartKind.dpMonth:
                result = 12;
                break;
                case DatePartKind.dpDayOfWeek:
                result = 7;
                break;
                case DatePartKind.dpHour:
                result = 24;
                break;
                case DatePartKind.dpMinute:
                result = 60;
                break;
                case DatePartKind.dpSecond:
                result = 60;
                break;
                case DatePartKind.dpTimeOfDay:
                result = 86400;
                break;
                default:
                MLExceptions.MLExceptions.Error("DateTimeCyclicEncoder: часть даты {0} не поддерживается для циклического кодирования!!" + 
                "DateTimeCyclicEncoder: date part {0} is not supported for cyclic encoding", new object[] {
                    part
                });
                break;
            }
            return result;
        }
        
        /// <summary>
        /// Position of dt within its cycle, counted from zero, so the first value of each cycle
        /// lands at angle 0.
        /// </summary>
        internal static double PartValue(DateTime dt, DatePartKind part)
        {
            double result = 0.0;
            switch (part)
            {
                case DatePartKind.dpMonth:
                // DateTime months run 1..12, so one is subtracted: January gives 0 and December
                // gives 11, which matches the period of 12.
                result = dt.Month - 1;
                break;
                case DatePartKind.dpDayOfWeek:
                // DayOfWeek counts Sunday as 0 through Saturday as 6.
                result = (int)(dt.DayOfWeek);
                break;
                case DatePartKind.dpHour:
                result = dt.Hour;
                break;
                case DatePartKind.dpMinute:
                result = dt.Minute;
                break;
                case DatePartKind.dpSecond:
                result = dt.Second;
                break;
                case DatePartKind.dpTimeOfDay:
                // Seconds since midnight with the millisecond fraction kept, e.g. 12:00:00.500
                // gives 43200.5, so rows within the same second still differ.
                result = dt.Hour * 3600 + dt.Minute * 60 + dt.Second + dt.Millisecond / 1000.0;
                break;
                default:
                MLExceptions.MLExceptions.Error("DateTimeCyclicEncoder: часть даты {0} не поддерживается для циклического кодирования!!" + 
                "DateTimeCyclicEncoder: date part {0} is not supported for cyclic encoding", new object[] {
                    part
                });
                break;
            }
            return result;
        }
        
        /// <summary>
        /// Checks the arguments and derives the output names; e.g. column "ts" with dpHour gives
        /// "ts_cyc_hour_sin" and "ts_cyc_hour_cos". For the column name, only the empty string is
        /// tested.
        /// </summary>
        public DateTimeCyclicEncoder(string column, DatePartKind part)
        {
        this.NormalizeNames();
            string suffix = "";
            if (column == "")
            {
                MLExceptions.MLExceptions.ArgumentError("DateTimeCyclicEncoder: столбец не указан!!" + 
                "DateTimeCyclicEncoder: column not specified", new object[] {});
            }
            // PartPeriod and PartValue repeat this check, and their switches cover the same six
            // parts.
            if (!DateTimeCyclicEncoder.IsSupportedPart(part))
            {
                MLExceptions.MLExceptions.Error("DateTimeCyclicEncoder: часть даты {0} не поддерживается для циклического кодирования!!" + 
                "DateTimeCyclicEncoder: date part {0} is not supported for cyclic encoding", new object[] {
                    part
                });
            }
            this.col = column;
            this.part = part;
            suffix = DateTimeCyclicEncoder.PartSuffix(part);
            this.sinCol = this.col + "_cyc_" + suffix + "_sin";
            this.cosCol = this.col + "_cyc_" + suffix + "_cos";
            // A new encoder starts unfitted, so Transform still requires Fit even though Fit
            // stores no learned values.
            this.fitted = false;
        }
        
        /// <summary>
        /// Validates that df has the source column, that it is DateTime and that neither generated
        /// name exists yet; no rows are read, so a frame with zero rows passes.
        /// </summary>
        public IPreprocessor Fit(DataFrame df)
        {
            IPreprocessor result = default(IPreprocessor);
            int ci = 0;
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
                MLExceptions.MLExceptions.Error("DateTimeCyclicEncoder: столбец \"{0}\" не является DateTime!!" + 
                "DateTimeCyclicEncoder: column \"{0}\" is not DateTime", new object[] {
                    this.col
                });
            }
            // Transform appends the generated columns after every other column, so a name already
            // present would appear twice in the new schema.
            if (df.HasColumn(this.sinCol))
            {
                MLExceptions.MLExceptions.Error("DateTimeCyclicEncoder: конфликт имён колонок: {0}!!" + 
                "DateTimeCyclicEncoder: column name collision: {0}", new object[] {
                    this.sinCol
                });
            }
            if (df.HasColumn(this.cosCol))
            {
                MLExceptions.MLExceptions.Error("DateTimeCyclicEncoder: конфликт имён колонок: {0}!!" + 
                "DateTimeCyclicEncoder: column name collision: {0}", new object[] {
                    this.cosCol
                });
            }
            // With names built by the constructor, the different _sin and _cos endings keep this
            // false.
            if (this.sinCol == this.cosCol)
            {
                MLExceptions.MLExceptions.Error("DateTimeCyclicEncoder: дублирующаяся сгенерированная колонка: {0}!!" + 
                "DateTimeCyclicEncoder: duplicate generated column: {0}", new object[] {
                    this.sinCol
                });
            }
            this.fitted = true;
            // Returns the same instance so calls can be chained.
            result = this;
            return result;
        }
        
        /// <summary>
        /// Builds a new frame: every column except the source comes first in its order, then the
        /// sin column, then the cos column.
        /// </summary>
        public DataFrame Transform(DataFrame df)
        {
            DataFrame result = default(DataFrame);
            int ci = 0;
            int rows = 0;
            DateTimeColumn dtCol = default(DateTimeColumn);
            DateTime[] vals = default(DateTime[]);
            bool[] valid = default(bool[]);
            int period = 0;
            double[] sinVals = default(double[]);
            double[] cosVals = default(double[]);
            bool[] sinValid = default(bool[]);
            bool[] cosValid = default(bool[]);
            int r = 0;
            double pv = 0.0;
            double angle = 0.0;
            DataFrame outDf = default(DataFrame);
            System.Collections.Generic.List<string> names = default(System.Collections.Generic.List<string>);
            System.Collections.Generic.List<ColumnType> types = default(System.Collections.Generic.List<ColumnType>);
            System.Collections.Generic.List<bool> isCategorical = default(System.Collections.Generic.List<bool>);
            if (!this.fitted)
            {
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!" + 
                "Fit() must be called first", new object[] {});
            }
            // The column is looked up again by name, so df may be a different frame from the one
            // passed to Fit, as long as it has this DateTime column.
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
                MLExceptions.MLExceptions.Error("DateTimeCyclicEncoder: столбец \"{0}\" не является DateTime!!" + 
                "DateTimeCyclicEncoder: column \"{0}\" is not DateTime", new object[] {
                    this.col
                });
            }
            rows = df.RowCount();
            // The cast comes only after the type check above has found ctDateTime.
            dtCol = (DateTimeColumn)(object)df.GetColumn(ci);
            vals = dtCol.Data;
            valid = dtCol.IsValid;
            period = DateTimeCyclicEncoder.PartPeriod(this.part);
            sinVals = new double[rows];
            cosVals = new double[rows];
            sinValid = new bool[rows];
            cosValid = new bool[rows];
            r = 0;
            while (r <= rows - 1)
            {
                // A null IsValid array counts as every row valid. Missing rows stay missing in
                // both outputs, with a placeholder of 0.0, rather than being encoded as angle 0,
                // which would look like a real value at the start of the cycle.
                if (valid != null && !valid[r])
                {
                    sinVals[r] = 0.0;
                    cosVals[r] = 0.0;
                    sinValid[r] = false;
                    cosValid[r] = false;
                }
                else
                {
                    pv = DateTimeCyclicEncoder.PartValue(vals[r], this.part);
                    // Example for dpHour: hour 6 gives angle 2π·6/24 = π/2, so sin is 1 and cos is
                    // 0; hour 18 gives sin -1 and cos 0, and hour 23 lies next to hour 0 on the
                    // circle.
                    angle = 2 * System.Math.PI * pv / period;
                    sinVals[r] = PABCSystem.PABCSystem.Sin(angle);
                    cosVals[r] = PABCSystem.PABCSystem.Cos(angle);
                    sinValid[r] = true;
                    cosValid[r] = true;
                }
                r = r + 1;
            }
            outDf = new DataFrame();
            names = new System.Collections.Generic.List<string>();
            types = new System.Collections.Generic.List<ColumnType>();
            isCategorical = new System.Collections.Generic.List<bool>();
            // The helper fills outDf and the three lists together for every column except index
            // ci; the lists must stay in column order because they become the schema below.
            PreprocessorABC_implementation______.PreprocessorABC_implementation______.AppendAllColumnsExcept(outDf, df, ci, names, types, isCategorical);
            outDf.AddFloatColumn(this.sinCol, sinVals, sinValid);
            names.Add(this.sinCol);
            types.Add(ColumnType.ctFloat);
            isCategorical.Add(false);
            outDf.AddFloatColumn(this.cosCol, cosVals, cosValid);
            names.Add(this.cosCol);
            types.Add(ColumnType.ctFloat);
            isCategorical.Add(false);
            // The schema is set last, from lists built in the same order the columns were added.
            outDf.SetSchema(new DataFrameSchema(names.ToArray(), types.ToArray(), isCategorical.ToArray()));
            result = outDf;
            return result;
        }
        
        /// <summary>
        /// Fits on df and then transforms that same df.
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
            result = "DateTimeCyclicEncoder(column=" + this.col + ", part=" + ((Enum)this.part).ToString() + ")";
            return result;
        }
        
        public string ColumnName
        {
            get { return this.col; }
        }
        
        /// <summary>
        /// Maps a source column to the columns Transform puts in its place: the sin and cos names
        /// for this encoder's column, and null for any other name. It requires Fit even though the
        /// names are already fixed in the constructor.
        /// </summary>
        public string[] GetExpandedColumns(string sourceColumn)
        {
            string[] result = default(string[]);
            if (!this.fitted)
            {
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!" + 
                "Fit() must be called first", new object[] {});
            }
            if (sourceColumn != this.col)
            {
                result = null;
            }
            else
            {
                string[] tmpLiteralArray1 = { this.sinCol, this.cosCol };
                result = tmpLiteralArray1;
            }
            return result;
        }
        
        /// <summary>
        /// Returns a new, unfitted encoder with the same column and part; the output names are
        /// rebuilt to the same values.
        /// </summary>
        public IPreprocessor Clone()
        {
            IPreprocessor result = default(IPreprocessor);
            result = new DateTimeCyclicEncoder(this.col, this.part);
            return result;
        }
        
        /// <summary>
        /// Leaves the names empty, the part at its default and fitted false, without the public
        /// constructor's checks.
        /// </summary>
        protected internal DateTimeCyclicEncoder()
        {
        this.NormalizeNames();
        }
    }
}
