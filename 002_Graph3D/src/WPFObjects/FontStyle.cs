/*
 * Four style values; Normal, listed first, is the default zero value.
 */
using System.Windows;
using System.Windows.Documents;

namespace WPFObjects
{
    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldItalic
    }
}
