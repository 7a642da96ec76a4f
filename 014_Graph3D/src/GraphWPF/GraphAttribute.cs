/*
 * Defines an empty marker attribute whose presence alone carries meaning.
 */
using System;

namespace GraphWPF
{
    public class GraphAttribute: Attribute
    {
        public GraphAttribute()
        { }
    }
}
