using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace PlotML
{
    /// <summary>
    /// A colour list for the series of a plot.
    /// </summary>
    public class Palette
    {
        public Palette(string name, params Color[] colors)
        {
            Name = name;
            Colors = new List<Color>(colors);
        }
        public string Name { get; private set; }
        public List<Color> Colors { get; private set; }
    }

    public static class Palettes
    {
        public static Palette Default { get; private set; }

        /// <summary>
        /// Makes the palettes and sets the current one.
        /// </summary>
        public static void InitPalettes()
        {
            Default = new Palette("Default",
                Color.FromRgb(31, 119, 180), Color.FromRgb(255, 127, 14), Color.FromRgb(44, 160, 44), Color.FromRgb(214, 39, 40),
                Color.FromRgb(148, 103, 189), Color.FromRgb(140, 86, 75), Color.FromRgb(227, 119, 194), Color.FromRgb(127, 127, 127));
            PlotML_implementation______.PlotML_implementation______.currentPalette = Default;
        }
    }

    /// <summary>
    /// A grid of rows x cols plot cells; it is made on the UI thread, and fig[r, c] gives a cell.
    /// </summary>
    public class Figure
    {
        internal Grid grid;
        readonly Cell[,] cells;

        public Figure(int rows, int cols)
        {
            grid = new Grid();
            for (int r = 0; r < rows; r++) grid.RowDefinitions.Add(new RowDefinition());
            for (int c = 0; c < cols; c++) grid.ColumnDefinitions.Add(new ColumnDefinition());
            cells = new Cell[rows, cols];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    cells[r, c] = new Cell(grid, r, c);
        }

        public int Rows => cells.GetLength(0);
        public int Cols => cells.GetLength(1);

        public Cell this[int row, int col] => cells[row, col];
    }
}
