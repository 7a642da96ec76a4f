using System.Drawing;

namespace DMCollect
{
  /// <summary>
  /// Comparisons of points and segments that the sorted segment set uses. Points are ordered
  /// by X, then by Y, the order in which Cell.Init picks a segment's start.
  /// </summary>
  public static class DMCollect
  {
    public static bool LessThenPP(Point a, Point b)
    {
      return (a.X < b.X) || ((a.X == b.X) && (a.Y < b.Y));
    }

    /// <summary>
    /// Segments are ordered by start, then by vector.
    /// </summary>
    public static bool LessEqualCC(Cell a, Cell b)
    {
      if (a.Start != b.Start)
        return LessThenPP(a.Start, b.Start);
      return !LessThenPP(b.Vector, a.Vector);
    }

    public static bool IsEqualCC(Cell a, Cell b)
    {
      return a == b;
    }

    /// <summary>
    /// Two vectors are parallel when their cross product is zero.
    /// </summary>
    public static bool IsParallel(Point a, Point b)
    {
      return (long)a.X * b.Y - (long)a.Y * b.X == 0;
    }

    /// <summary>
    /// p lies on the segment from a to b, ends included.
    /// </summary>
    public static bool IsBetweenPP(Point p, Point a, Point b)
    {
      if ((long)(b.X - a.X) * (p.Y - a.Y) - (long)(b.Y - a.Y) * (p.X - a.X) != 0)
        return false;
      return (p.X >= System.Math.Min(a.X, b.X)) && (p.X <= System.Math.Max(a.X, b.X))
        && (p.Y >= System.Math.Min(a.Y, b.Y)) && (p.Y <= System.Math.Max(a.Y, b.Y));
    }
  }
}
