/*
 * Holds the three coefficients of a linear boundary A*x + B*y + C = 0 over two features and
 * renders it as text. ToString formats each term through FormatCoeff and FmtSigned, then trims a
 * leading separator.
 */
using LinearAlgebraML;
using PABCSystem;
using static PABCSystem.PABCSystem;

namespace MLModelsABC;

/// <summary>Linear decision boundary: A*x + B*y + C = 0 (2D feature space).</summary>
public struct LinearDecisionBoundary
{
    public double A;
    public double B;
    public double C;

    public override string ToString()
    {
        var res = "";
        {
            var vv = "";
            // A near-zero A is dropped, and unlike B and C it gets no sign separator.
            if (!(Abs(A) < 1e-12))
            {
                vv = FormatCoeff(A) + "*x";
            }

            PABCSystem.PABCSystem.qi(ref res, vv);
        }

        PABCSystem.PABCSystem.qi(ref res, FmtSigned(B, "y"));
        PABCSystem.PABCSystem.qi(ref res, FmtSigned(C, ""));

        if (res == "")
            res = "0";
        // A leading separator is trimmed, so a first negative term such as " - 2*y" becomes
        // "-2*y".
        if (res.StartsWith(" + "))
            res = res.Substring(3);
        if (res.StartsWith(" - "))
            res = "-" + res.Substring(3);

        PABCSystem.PABCSystem.qi(ref res, " = 0");
        return res;
    }

    /// <summary>
    /// Equality compares the doubles exactly, with none of the 1e-12 tolerance used for printing.
    /// </summary>
    public static bool operator ==(LinearDecisionBoundary left, LinearDecisionBoundary right)
        => left.A == right.A && left.B == right.B && left.C == right.C;

    public static bool operator !=(LinearDecisionBoundary left, LinearDecisionBoundary right)
        => !(left == right);

    private static string FormatCoeff(double v)
    {
        var res = "";
        var sv = "";

        // Values within 1e-12 of an integer print without decimals; others keep at most two, e.g.
        // 2.3456 prints "2.35".
        if (Abs(v - Round(v)) < 1e-12)
            sv = Round(v).ToString();
        else
            sv = v.ToString("0.##");

        res = sv;
        return res;
    }

    private static string FmtSigned(double v, string suffix)
    {
        var res = "";
        var sv = "";

        // The sign lives in the " + " or " - " separator, so the magnitude is formatted from
        // Abs(v); a near-zero value yields an empty string.
        if (Abs(v) < 1e-12) sv = "";
        else
        {
            var mag = FormatCoeff(Abs(v));
            if (suffix != "")
                PABCSystem.PABCSystem.qi(ref mag, "*" + suffix);
            if (v < 0) sv = " - " + mag;
            else sv = " + " + mag;
        }
        res = sv;
        return res;
    }
}
