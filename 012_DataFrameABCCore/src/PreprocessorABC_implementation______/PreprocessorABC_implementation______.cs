/*
 * Declares one part of a partial class tagged by an empty marker attribute; this part's
 * InitPreprocessorImpl does nothing.
 */
using System;
namespace PreprocessorABC_implementation______
{
    //
    //Создание экземпляра PreprocessorABC
    //
    [PreprocessorImplMarker]
    public partial class PreprocessorABC_implementation______
    {
        public static void InitPreprocessorImpl()
        {
        }
    }
    public class PreprocessorImplMarkerAttribute : Attribute
    {
    }
}
