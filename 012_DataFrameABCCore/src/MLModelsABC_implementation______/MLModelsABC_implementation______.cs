/*
 * Declares one part of a partial class, tagged with an empty marker attribute; InitMLModelsImpl
 * here does nothing.
 */
using System;
namespace MLModelsABC_implementation______
{
    //
    //Создание экземпляра MLModelsABC
    //
    [MLModelsImplMarker]
    public partial class MLModelsABC_implementation______
    {
        public static void InitMLModelsImpl()
        {
        }
    }
    public class MLModelsImplMarkerAttribute : Attribute
    {
    }
}
