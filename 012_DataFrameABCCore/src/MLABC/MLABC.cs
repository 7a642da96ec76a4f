/*
 * Declares an empty marker attribute; the tagged class's InitML has an empty body.
 */
using System;
namespace MLABC
{
    [MLMarker]
    public class MLABC
    {
        public static void InitML()
        {
        }
    }
    public class MLMarkerAttribute : Attribute
    {
    }
}
