/*
 * Holds one public double and a near-zero test for doubles.
 */
using System;
using xPT4MakerNetX;

namespace xPT4AExam
{
public class TaskH09State
{
    public double b;
    /// <summary>
    /// True when the magnitude is below 1E-05, so 5E-06 and -5E-06 count as zero.
    /// </summary>
    public bool IsZero(double a) => Math.Abs(a) < 1E-05;
}
}
