/*
 * Defines an empty marker attribute and tags the class with it; calling InitMLPipelineImpl has no
 * effect.
 */
using System;
namespace MLPipelineABC_implementation______
{
    //
    //Создание экземпляра MLPipelineABC
    //
    [MLPipelineImplMarker]
    public class MLPipelineABC_implementation______
    {
        public static void InitMLPipelineImpl()
        {
        }
    }
    public class MLPipelineImplMarkerAttribute : Attribute
    {
    }
}
