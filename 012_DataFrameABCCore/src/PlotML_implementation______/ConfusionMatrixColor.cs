using System.Windows.Media;
using static PABCSystem.PABCSystem;

namespace PlotML_implementation______
{
    public partial class PlotML_implementation______
    {
        /// <summary>
        /// The colour of a confusion-matrix cell: from white for 0 to the palette's first colour
        /// (or a strong blue) for the largest value.
        /// </summary>
        public static Color ConfusionMatrixColor(double value, double max)
        {
            double t = max > 0 ? Clamp01(value / max) : 0;
            Color strong = currentPalette != null && currentPalette.Colors.Count > 0 ? currentPalette.Colors[0] : Color.FromRgb(31, 119, 180);
            return Color.FromRgb(
                (byte)Round(255 + (strong.R - 255) * t),
                (byte)Round(255 + (strong.G - 255) * t),
                (byte)Round(255 + (strong.B - 255) * t));
        }
    }
}
