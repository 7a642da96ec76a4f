/*
 * Declares an empty marker attribute and tags the class, whose InitMLPipeline is empty.
 */
using System;
namespace MLPipelineABC
{
    [MLPipelineMarker]
    public class MLPipelineABC
    {
        public static void InitMLPipeline()
        {
        }
    }
    public class MLPipelineMarkerAttribute : Attribute
    {
    }
}
