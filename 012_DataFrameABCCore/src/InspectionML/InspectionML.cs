/*
 * Declares an empty marker attribute and tags the class whose InitInspection does nothing.
 */
using System;
namespace InspectionML
{
    [InspectionMarker]
    public class InspectionML
    {
        public static void InitInspection()
        {
        }
    }
    public class InspectionMarkerAttribute : Attribute
    {
    }
}
