/*
 * Keeps an ordered list of segments, each stored as a start point plus a vector, with duplicates
 * and zero-length segments left out. Insert places each new Cell before the first stored Cell that
 * DMCollect.LessEqualCC ranks at or above it. Normalize then merges neighbouring parallel segments
 * that overlap, so calling it after all inserts leaves fewer, longer cells.
 */
using System.Collections;
using System.Drawing;

namespace DMCollect
{
  public struct Cell
  {
    public Point Start;
    public Point Vector;

    /// <summary>
    /// Puts the endpoint with the smaller X first, or the smaller Y when X ties, so both directions
    /// of one segment give the same Cell; for example, Init(5,1,2,3) gives Start (2,3) and Vector
    /// (3,-2).
    /// </summary>
    public void Init(int x1, int y1, int x2, int y2)
    {
      if ((x1 < x2) || ((x1 == x2) && (y1 < y2)))
      {
        Vector = new Point(x2 - x1, y2 - y1);
        Start = new Point(x1, y1);
      }
      else
      {
        Vector = new Point(x1 - x2, y1 - y2);
        Start = new Point(x2, y2);
      }
    }

    public void InitAB(Point a, Point b)
    {
      this.Init(a.X, a.Y, b.X, b.Y);
    }

    public override string ToString()
    {
      // Gives "startX,startY,vectorX,vectorY", which is the form Print writes for each item.
      return ""
        + PABCSystem.PABCSystem.IntToStr(Start.X) + ","
        + PABCSystem.PABCSystem.IntToStr(Start.Y) + ","
        + PABCSystem.PABCSystem.IntToStr(Vector.X) + ","
        + PABCSystem.PABCSystem.IntToStr(Vector.Y);
    }

    public static bool operator ==(Cell a, Cell b)
    {
      if (a.Start != b.Start) return false;
      if (a.Vector != b.Vector) return false;
      return true;
    }

    public static bool operator !=(Cell a, Cell b)
    {
      if (a.Start != b.Start) return true;
      if (a.Vector != b.Vector) return true;
      return false;
    }
  }

  public class SortedCollection
  {
    internal ArrayList items;

    internal int GetCount()
    {
      return items.Count;
    }

    internal Cell GetItem(int i)
    {
      return (Cell)items[i];
    }

    internal void SetItem(int i, Cell c)
    {
      items[i] = c;
    }

    public int Count
    {
      get { return GetCount(); }
    }

    [System.Runtime.CompilerServices.IndexerName("Items")]
    public Cell this[int i]
    {
      get { return GetItem(i); }
      set { SetItem(i, value); }
    }

    public SortedCollection()
    {
      items = new ArrayList();
    }

    public void Done()
    {
      this.Clear();
    }

    /// <summary>
    /// The loop stops at the first slot where the new cell ranks at or before the stored one; a
    /// cell equal to it is not inserted again, and a cell ranked after every stored one is
    /// appended.
    /// </summary>
    public void Insert(int x1, int y1, int x2, int y2)
    {
      if ((x1 == x2) && (y1 == y2))
        return;

      Cell cell4 = default(Cell);
      cell4.Init(x1, y1, x2, y2);
      for (int i = 0; i <= this.Count - 1; i++)
      {
        if (DMCollect.LessEqualCC(cell4, this[i]))
        {
          if (!DMCollect.IsEqualCC(cell4, this[i]))
          {
            items.Insert(i, cell4);
          }
          return;
        }
      }

      items.Add(cell4);
    }

    public void InsertAB(Point A, Point B)
    {
      Insert(A.X, A.Y, B.X, B.Y);
    }

    public void Print()
    {
      for (int i = 0; i <= this.Count - 1; i++)
      {
        PABCSystem.PABCSystem.Writeln(this[i]);
      }
    }

    /// <summary>
    /// Walks from the end toward the front so that RemoveAt(i + 1) only shifts items already
    /// visited, and a merged cell at i is then compared with i - 1.
    /// </summary>
    public void Normalize()
    {
      Point A, B, First, Last;
      Cell newCell = default(Cell);
      for (int i = this.Count - 2; i >= 0; i--)
      {
        if (DMCollect.IsParallel(this[i].Vector, this[i + 1].Vector))
        {
          A = new Point(
            this[i].Start.X + this[i].Vector.X,
            this[i].Start.Y + this[i].Vector.Y);

          B = new Point(
            this[i + 1].Start.X + this[i + 1].Vector.X,
            this[i + 1].Start.Y + this[i + 1].Vector.Y);

          // A and B are the far endpoints; the pair is merged only when either start lies on the
          // other segment.
          if (DMCollect.IsBetweenPP(this[i + 1].Start, this[i].Start, A)
            || DMCollect.IsBetweenPP(this[i].Start, this[i + 1].Start, B))
          {
            // The merged cell spans from the lesser start to the greater end, and InitAB orients
            // it again.
            if (DMCollect.LessThenPP(this[i].Start, this[i + 1].Start))
              First = this[i].Start;
            else
              First = this[i + 1].Start;

            if (DMCollect.LessThenPP(A, B))
              Last = B;
            else
              Last = A;

            newCell.InitAB(First, Last);
            this[i] = newCell;
            items.RemoveAt(i + 1);
          }
        }
      }
    }

    public void Clear()
    {
      this.items.Clear();
    }

    public bool IsEmpty()
    {
      return (this.items.Count == 0);
    }
  }
}
