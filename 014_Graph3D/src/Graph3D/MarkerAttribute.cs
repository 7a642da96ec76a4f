/*
 * Declares an attribute with no data that serves purely as a tag.
 */
using System;

namespace Graph3D
{
    /// <summary>
    /// Without AttributeUsage, it can be applied to any code element.
    /// </summary>
    public class MarkerAttribute : Attribute
    {
        public MarkerAttribute()
        {
        }
    }
}
