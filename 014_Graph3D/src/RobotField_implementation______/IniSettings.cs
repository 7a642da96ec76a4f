/*
 * Holds five integer settings, Width, Height, Left, Top and Speed, as one value type.
 */
using PABCSystem;

namespace RobotField_implementation______
{
  public struct IniSettings
  {
    
    public int Width;
    public int Height;
    public int Left;
    public int Top;
    public int Speed;
    
    /// <summary>
    /// Two values are equal only when all five fields match, and != returns true as soon as any one
    /// of them differs.
    /// </summary>
    public static bool operator == (IniSettings a, IniSettings b)
     {
       if (a.Width != b.Width) return false;
       if (a.Height != b.Height) return false;
       if (a.Left != b.Left) return false;
       if (a.Top != b.Top) return false;
       if (a.Speed != b.Speed) return false;
       return true;
     }
     public static bool operator != (IniSettings a, IniSettings b)
     {
       if (a.Width != b.Width) return true;
       if (a.Height != b.Height) return true;
       if (a.Left != b.Left) return true;
       if (a.Top != b.Top) return true;
       if (a.Speed != b.Speed) return true;
       return false;
     }
    
  }
  
  
}
