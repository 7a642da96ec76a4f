/*
 * Declares an empty marker attribute; the class it tags has an empty InitPreprocessor.
 */
using System;
namespace PreprocessorABC
{
    [PreprocessorMarker]
    public class PreprocessorABC
    {
        public static void InitPreprocessor()
        {
        }
    }
    public class PreprocessorMarkerAttribute : Attribute
    {
    }
}
