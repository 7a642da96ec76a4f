using System;

namespace Graph3D
{
    /// <summary>
    /// Has no members or AttributeUsage, so it can tag any target, once each.
    /// </summary>
    public class GraphMarkerAttribute : System.Attribute
    {
    }
}
