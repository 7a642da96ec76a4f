/*
 * Tags the class with an empty marker attribute; InitMLModels is empty.
 */
using System;
namespace MLModelsABC
{
    [MLModelsMarker]
    public class MLModelsABC
    {
        public static void InitMLModels()
        {
        }
    }
    public class MLModelsMarkerAttribute : Attribute
    {
    }
}
