/*
 * Holds slope K and intercept B of a line y = K*x + B and renders it as text, using the same
 * integer-or-two-decimals coefficient formatting as the boundary struct.
 */
using LinearAlgebraML;
using PABCSystem;
using static PABCSystem.PABCSystem;

namespace MLModelsABC;

/// <summary>y = K*x + B</summary>
public struct LinearRegressionLine
{
    public double K;
    public double B;

    public override string ToString()
    {
        var res = "";
        // The K term is always printed, so K = 0 gives "0*x".
        var k = FormatCoeff(K);
        res = k + "*x";
        // An intercept within 1e-12 of zero is omitted; a negative one prints its magnitude after
        // " - ".
        if (B > 1e-12)
            PABCSystem.PABCSystem.qi(ref res, " + " + FormatCoeff(B));
        else if (B < -1e-12)
            PABCSystem.PABCSystem.qi(ref res, " - " + FormatCoeff(Abs(B)));
        return res;
    }

    public static bool operator ==(LinearRegressionLine left, LinearRegressionLine right)
        => left.K == right.K && left.B == right.B;

    public static bool operator !=(LinearRegressionLine left, LinearRegressionLine right)
        => !(left == right);

    private static string FormatCoeff(double v)
    {
        var res = "";
        var sv = "";

        if (Abs(v - Round(v)) < 1e-12) sv = Round(v).ToString();
        else sv = v.ToString("0.##");
        res = sv;
        return res;
    }
}
