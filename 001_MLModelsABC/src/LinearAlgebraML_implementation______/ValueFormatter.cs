/*
 * Wraps one format string so that numbers can be turned into table cell text. FormatValue hands
 * each double, together with the current Format, to FormatVectorValue in the
 * LinearAlgebraML_implementation______ class and returns the resulting string.
 */
using System;
using System.Numerics;
using PABCSystem;
using MLExceptions;

namespace LinearAlgebraML_implementation______
{
    /// <summary>
    /// Форматирование отдельных значений для табличного вывода.
    /// </summary>
    /// <remarks>
    /// Поле Format задаёт формат ячеек.
    /// </remarks>
    public class ValueFormatter
    {
        public string Format;

        public void InitFormat()
        {
            // Turns a null Format into an empty string, so a newly built formatter passes ""
            // rather than null.
            if (System.String.IsNullOrEmpty(Format))
            {
                Format = "";
            }
        }
        public ValueFormatter() { InitFormat(); }

        public string FormatValue(double a)
        {
            string Result = "";

            double x = a;
            Result = LinearAlgebraML_implementation______.FormatVectorValue(x, Format);
            return Result;
        }
    }
}
