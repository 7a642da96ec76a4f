/*
 * Declares the DataFrame step of a pipeline: Fit on a DataFrame, Transform one, and Clone the
 * step. It also declares the enums that name date parts and time units.
 */
using DataFrameABC;
using MLCoreABC;

namespace PreprocessorABC
{
    /// <summary>
    /// A DataFrame step of a pipeline.
    /// </summary>
    public interface IPreprocessor : IPipelineStep
    {
        IPreprocessor Fit(DataFrame df);
        DataFrame Transform(DataFrame df);
        IPreprocessor Clone();
    }

    public enum DatePartKind { dpMonth, dpDayOfWeek, dpHour, dpMinute, dpSecond, dpTimeOfDay }

    public enum DateTimeUnit { dtuDays, dtuHours, dtuMinutes, dtuSeconds }
}
