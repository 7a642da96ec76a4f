/*
 * Pairs an empty marker attribute with the class it tags; InitMLImpl performs no work.
 */
using System;
namespace MLABC_implementation______
{
    //
    //Создание экземпляра MLABC
    //
    [MLImplMarker]
    public class MLABC_implementation______
    {
        public static void InitMLImpl()
        {
        }
    }
    public class MLImplMarkerAttribute : Attribute
    {
    }
}
