/*
 * Declares an empty marker attribute and applies it to a class whose static InitInspectionImpl has
 * an empty body.
 */
using System;
namespace InspectionML_implementation______
{
    //
    //Создание экземпляра InspectionML
    //
    [InspectionImplMarker]
    public class InspectionML_implementation______
    {
        public static void InitInspectionImpl()
        {
        }
    }
    public class InspectionImplMarkerAttribute : Attribute
    {
    }
}
