/*
 * Lays out plots inside a WPF window for scripting code. Plot starts the UI in its static
 * constructor, and every visual change goes through Plot.RunUI, which runs the action on the UI
 * dispatcher. Plot.Grid puts a Figure's grid into the window, and each Cell owns one row and
 * column of such a grid. A Cell shows either a lazily created Chart or another visual, such as a
 * confusion matrix built by Plot.CreateConfusionMatrixView, and switching between the two removes
 * the other from the grid. Title and axis-label setters first look for named TextBlocks inside
 * that visual and otherwise fall back to the chart's titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Markup;
using InteractiveDataDisplay.WPF;
using System.Reflection.Emit;

namespace PlotML
{
    /// <summary>
    /// Cell
    /// </summary>
    public class Cell
    {
        /// <summary>
        /// The grid this cell draws into; row and col are the grid coordinates attached to every
        /// element the cell adds.
        /// </summary>
        internal Grid parentGrid;
        internal int row;
        internal int col;
        internal Palette palette;
        /// <summary>
        /// chart and visual are kept mutually exclusive: EnsureChart clears visual before creating
        /// a chart, and the ConfusionMatrix overloads drop the chart before adding a visual.
        /// </summary>
        internal Chart chart = null;

        // универсальный визуал клетки
        internal UIElement visual = null;

        internal int paletteIndex = 0;

        /// <summary>
        /// Captures the palette that is current at construction time, so a later reassignment of
        /// the shared current palette does not change this cell's palette.
        /// </summary>
        public Cell(Grid g, int r, int c)
        {
            parentGrid = g;
            row = r;
            col = c;
            palette = PlotML_implementation______.PlotML_implementation______.currentPalette;
        }

        /// <summary>
        /// ConfusionMatrix
        /// </summary>
        public void ConfusionMatrix(int[,] m, string[] classNames = null, MetricsABC.MatrixNormalization normalize = MetricsABC.MatrixNormalization.None, bool sortClassNames = false)
        {
            // Runs on the UI thread. The previous chart or visual is removed first, so only one
            // element of this cell occupies its grid slot.
            Plot.RunUI(() =>
            {
                if (chart != null)
                {
                    parentGrid.Children.Remove(chart);
                    chart = null;
                }
                if (visual != null)
                    parentGrid.Children.Remove(visual);

                // The int counts are converted to doubles, then normalized, and percentValues
                // switches the cell text to percentages whenever any normalization is requested.
                // Title and axis labels start empty and are filled later through the Title, XLabel
                // and YLabel setters.
                visual = Plot.CreateConfusionMatrixView(
                    PlotML_implementation______.PlotML_implementation______.NormalizeConfusionMatrix(PlotML_implementation______.PlotML_implementation______.IntMatrixToReal(m), normalize),
                    classNames,
                    "",
                    "",
                    "",
                    percentValues: normalize != MetricsABC.MatrixNormalization.None,
                    sortClassNames: sortClassNames);

                // Places the new view in this cell's slot of the parent grid.
                Grid.SetRow(visual, row);
                Grid.SetColumn(visual, col);
                parentGrid.Children.Add(visual);
            }
            );
        }

        /// <summary>
        /// ConfusionMatrix
        /// </summary>
        public void ConfusionMatrix(LinearAlgebraML.Matrix m, string[] classNames = null, MetricsABC.MatrixNormalization normalize = MetricsABC.MatrixNormalization.None, bool sortClassNames = false)
        {
            // Same flow as the int overload, but the Matrix's Data array is normalized directly
            // without conversion.
            Plot.RunUI(() =>
            {
                if (chart != null)
                {
                    parentGrid.Children.Remove(chart);
                    chart = null;
                }
                if (visual != null)
                    parentGrid.Children.Remove(visual);

                visual = Plot.CreateConfusionMatrixView(
                    PlotML_implementation______.PlotML_implementation______.NormalizeConfusionMatrix(m.Data, normalize),
                    classNames,
                    "",
                    "",
                    "",
                    percentValues: normalize != MetricsABC.MatrixNormalization.None,
                    sortClassNames: sortClassNames);

                Grid.SetRow(visual, row);
                Grid.SetColumn(visual, col);
                parentGrid.Children.Add(visual);
            }
            );
        }

        /// <summary>
        /// ConfusionMatrix
        /// </summary>
        public void ConfusionMatrix(MetricsABC.ConfusionMatrix cm, string[] classNames = null, MetricsABC.MatrixNormalization normalize = MetricsABC.MatrixNormalization.None, bool sortClassNames = false)
        {
            // When no names are given, the labels stored in the ConfusionMatrix are turned into
            // strings, so headers show its class labels rather than indices. The inner matrix then
            // goes through the matching overload above.
            if (cm == null)
                throw new ArgumentNullException();
            if (classNames == null)
                classNames = cm.Labels.Select(a => a.ToString()).ToArray();
            ConfusionMatrix(cm.Matrix, classNames, normalize, sortClassNames);
        }

        /// <summary>
        /// Title - заголовок.
        /// </summary>
        public string Title
        {
            // Write-only. The value goes to the visual's title block or to the chart title, as
            // SetTitle decides.
            set
            {
                SetTitle(value);
            }
        }

        /// <summary>
        /// YLabel - подпись по оси Y.
        /// </summary>
        public string YLabel
        {
            set
            {
                SetYLabel(value);
            }
        }

        /// <summary>
        /// XLabel - подпись по оси X.
        /// </summary>
        public string XLabel
        {
            set
            {
                SetXLabel(value);
            }
        }

        /// <summary>
        /// Current color palette.
        /// </summary>
        public Palette ActivePalette
        {
            get
            {
                return palette;
            }
            // Replaces the palette for this cell only.
            set
            {
                palette = value;
            }
        }

        /// <summary>
        /// Creates the chart on first need and does nothing afterwards. Any existing visual is
        /// removed from the grid and forgotten, so a title or label set on a cell whose visual
        /// lacks the matching named block replaces that visual with an empty chart.
        /// </summary>
        internal void EnsureChart()
        {
            if (chart != null) return;

            if (visual != null)
            {
                parentGrid.Children.Remove(visual);
                visual = null;
            }

            // Every new chart gets a 2-unit margin and a hidden legend.
            chart = new Chart();
            chart.Margin = new Thickness(2);
            chart.LegendVisibility = Visibility.Hidden;

            // The chart starts with an empty Grid as its content.
            var content = new Grid();
            chart.Content = content;

            Grid.SetRow(chart, row);
            Grid.SetColumn(chart, col);
            parentGrid.Children.Add(chart);
        }

        /// <summary>
        /// Prefers the TextBlock named PlotML_Title inside the current visual, which
        /// CreateConfusionMatrixView creates. Only when there is no visual or no such block does it
        /// fall back to EnsureChart and the chart's Title.
        /// </summary>
        internal void SetTitle(string s)
        {
            Plot.RunUI(() =>
            {
                if (visual != null)
                {
                    var tb = PlotML_implementation______.PlotML_implementation______.FindTextBlockByName(visual, "PlotML_Title");
                    if (tb != null)
                    {
                        PlotML_implementation______.PlotML_implementation______.SetOptionalTextBlockText(tb, s);
                        return;
                    }
                }

                EnsureChart();
                chart.Title = s;
            });
        }

        /// <summary>
        /// Same lookup as SetTitle, using PlotML_YLabel. The fallback writes the chart's LeftTitle.
        /// </summary>
        internal void SetYLabel(string s)
        {
            Plot.RunUI(() =>
            {
                if (visual != null)
                {
                    var tb = PlotML_implementation______.PlotML_implementation______.FindTextBlockByName(visual, "PlotML_YLabel");
                    if (tb != null)
                    {
                        PlotML_implementation______.PlotML_implementation______.SetOptionalTextBlockText(tb, s);
                        return;
                    }
                }

                EnsureChart();
                chart.LeftTitle = s;
            });
        }

        /// <summary>
        /// Same lookup with PlotML_XLabel. The fallback writes the chart's BottomTitle.
        /// </summary>
        internal void SetXLabel(string s)
        {
            Plot.RunUI(() =>
            {
                if (visual != null)
                {
                    var tb = PlotML_implementation______.PlotML_implementation______.FindTextBlockByName(visual, "PlotML_XLabel");
                    if (tb != null)
                    {
                        PlotML_implementation______.PlotML_implementation______.SetOptionalTextBlockText(tb, s);
                        return;
                    }
                }

                EnsureChart();
                chart.BottomTitle = s;
            });
        }
    }

    /// <summary>
    /// Plot
    /// </summary>
    public static class Plot
    {
        // The unit's start: the UI thread runs before the first plot call.
        static Plot()
        {
            // Because this runs in the static constructor, the first access to any Plot member,
            // including RunUI called from Cell, triggers LaunchUI before anything else in Plot
            // runs.
            PlotML_implementation______.PlotML_implementation______.LaunchUI();
        }

        /// <summary>
        /// Calls the action inline when the current thread's dispatcher is the UI dispatcher.
        /// Otherwise Dispatcher.Invoke runs it on the UI thread and blocks until it finishes, so
        /// values assigned inside the action are visible once RunUI returns and exceptions reach
        /// the caller.
        /// </summary>
        internal static void RunUI(Action a)
        {
            if (Dispatcher.CurrentDispatcher == PlotML_implementation______.PlotML_implementation______.uiDispatcher)
                a();
            else
                PlotML_implementation______.PlotML_implementation______.uiDispatcher.Invoke(new Action(a));
        }

        /// <summary>
        /// Создает сетку графиков
        /// </summary>
        /// <param name="rows">Число строк сетки</param>
        /// <param name="cols">Число столбцов сетки</param>
        public static Figure Grid(int rows, int cols)
        {
            // fig is assigned inside the UI action, and the synchronous RunUI ensures it is set
            // before the return.
            Figure fig = null;
            RunUI(() =>
            {
                fig = new Figure(rows, cols);
                // Replaces the whole window content with the figure's grid. gridMode makes
                // Plot.SetTitle send the title to the window caption when no root title block
                // exists.
                PlotML_implementation______.PlotML_implementation______.win.Content = fig.grid;
                PlotML_implementation______.PlotML_implementation______.gridMode = true;
            });
            return fig;
        }

        /// <summary>
        /// Builds a standalone confusion-matrix view: an outer grid with title, rotated Y label and
        /// X label around an inner table of coloured cells. The named text blocks are what Cell's
        /// title setters look for later. Throws on a null or non-square matrix, and when classNames
        /// has a different length than the matrix side.
        /// </summary>
        internal static UIElement CreateConfusionMatrixView(
            double[,] m,
            string[] classNames,
            string title,
            string xlabel,
            string ylabel,
            bool percentValues = false,
            bool sortClassNames = false)
        {
            if (m == null)
                throw new ArgumentNullException();

            var rows = m.GetLength(0);
            var cols = m.GetLength(1);

            if (rows != cols)
                throw new ArgumentException("ConfusionMatrix: matrix must be square");

            // Missing names default to row indices, so a 3x3 matrix gets the headers "0", "1" and
            // "2".
            if (classNames == null)
            {
                classNames = new string[rows];
                for (var i = 0; i < rows; i++)
                    classNames[i] = "";

                for (var i = 0; i < rows; i++)
                    classNames[i] = i.ToString();
            }

            if (classNames.Length != rows)
                throw new ArgumentException("ConfusionMatrix: labels length must match matrix size");

            // Sorting happens after the length check. It reorders both the matrix and the names
            // through ref, so all later code sees the sorted arrays.
            if (sortClassNames)
                PlotML_implementation______.PlotML_implementation______.SortConfusionMatrixByClassNames(ref m, ref classNames);

            // mx is folded through PABCSystem.Max over every cell, starting from 0, and serves as
            // the scale for cell colours and text contrast.
            var mx = 0.0;
            for (var r = 0; r < rows; r++)
                for (var c = 0; c < cols; c++)
                    mx = PABCSystem.PABCSystem.Max(mx, m[r, c]);

            // Auto rows hold the title above and the X label below the stretching body row. An
            // Auto first column holds the Y label to the left of the body.
            var g = new Grid();
            g.Margin = new Thickness(4);
            g.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            g.RowDefinitions.Add(new RowDefinition());
            g.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            g.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            g.ColumnDefinitions.Add(new ColumnDefinition());

            var titleBlock = new TextBlock();
            titleBlock.Name = "PlotML_Title";
            titleBlock.FontSize = 14;
            titleBlock.FontWeight = FontWeights.SemiBold;
            titleBlock.TextAlignment = TextAlignment.Center;
            titleBlock.HorizontalAlignment = HorizontalAlignment.Center;
            titleBlock.Margin = new Thickness(0, 0, 0, 4);
            PlotML_implementation______.PlotML_implementation______.SetOptionalTextBlockText(titleBlock, title);
            System.Windows.Controls.Grid.SetRow(titleBlock, 0);
            System.Windows.Controls.Grid.SetColumn(titleBlock, 1);
            g.Children.Add(titleBlock);

            var yLabelBlock = new TextBlock();
            yLabelBlock.Name = "PlotML_YLabel";
            yLabelBlock.FontSize = 13;
            yLabelBlock.VerticalAlignment = VerticalAlignment.Center;
            yLabelBlock.Margin = new Thickness(0, 0, 4, 0);
            // LayoutTransform, unlike RenderTransform, applies before layout, so the Auto column
            // is sized to the rotated label.
            yLabelBlock.LayoutTransform = new RotateTransform(-90);
            PlotML_implementation______.PlotML_implementation______.SetOptionalTextBlockText(yLabelBlock, ylabel);
            System.Windows.Controls.Grid.SetRow(yLabelBlock, 1);
            System.Windows.Controls.Grid.SetColumn(yLabelBlock, 0);
            g.Children.Add(yLabelBlock);

            var xLabelBlock = new TextBlock();
            xLabelBlock.Name = "PlotML_XLabel";
            xLabelBlock.FontSize = 13;
            xLabelBlock.HorizontalAlignment = HorizontalAlignment.Center;
            xLabelBlock.Margin = new Thickness(0, 4, 0, 0);
            PlotML_implementation______.PlotML_implementation______.SetOptionalTextBlockText(xLabelBlock, xlabel);
            System.Windows.Controls.Grid.SetRow(xLabelBlock, 2);
            System.Windows.Controls.Grid.SetColumn(xLabelBlock, 1);
            g.Children.Add(xLabelBlock);

            // The inner table has one row per class plus a last Auto-height row for the column
            // headers, which puts the class names under the matrix. Column 0 is an Auto column for
            // the row headers, so matrix column c sits in grid column c + 1.
            var inner = new Grid();
            for (var r = 0; r <= rows; r++)
                inner.RowDefinitions.Add(new RowDefinition());
            inner.RowDefinitions[rows].Height = GridLength.Auto;

            var rowHeaderCol = new ColumnDefinition();
            rowHeaderCol.Width = GridLength.Auto;
            inner.ColumnDefinitions.Add(rowHeaderCol);

            for (var c = 0; c < cols; c++)
                inner.ColumnDefinitions.Add(new ColumnDefinition());

            for (var c = 0; c < cols; c++)
            {
                var colHead = new TextBlock();
                colHead.Text = classNames[c];
                colHead.FontSize = 12;
                colHead.TextAlignment = TextAlignment.Center;
                colHead.HorizontalAlignment = HorizontalAlignment.Center;
                colHead.Margin = new Thickness(6, 6, 6, 0);
                System.Windows.Controls.Grid.SetRow(colHead, rows);
                System.Windows.Controls.Grid.SetColumn(colHead, c + 1);
                inner.Children.Add(colHead);
            }

            for (var r = 0; r < rows; r++)
            {
                var rowHead = new TextBlock();
                rowHead.Text = classNames[r];
                rowHead.FontSize = 12;
                rowHead.TextAlignment = TextAlignment.Right;
                rowHead.HorizontalAlignment = HorizontalAlignment.Right;
                rowHead.VerticalAlignment = VerticalAlignment.Center;
                rowHead.Margin = new Thickness(0, 4, 8, 4);
                System.Windows.Controls.Grid.SetRow(rowHead, r);
                System.Windows.Controls.Grid.SetColumn(rowHead, 0);
                inner.Children.Add(rowHead);

                for (var c = 0; c < cols; c++)
                {
                    var value = m[r, c];

                    var cell = new Border();
                    // The background colour comes from the cell value relative to mx.
                    cell.Background = new SolidColorBrush(PlotML_implementation______.PlotML_implementation______.ConfusionMatrixColor(value, mx));
                    cell.BorderBrush = Brushes.White;
                    cell.BorderThickness = new Thickness(0.5);

                    var txt = new TextBlock();
                    // Normalized values print as percentages with one decimal, so 0.256 becomes
                    // 25.6%. Otherwise values within 1e-9 of an integer print without decimals
                    // (7.0 becomes 7), and the rest print with two (2.5 becomes 2.50).
                    if (percentValues)
                        txt.Text = $"{value * 100:F1}%";
                    else if (PABCSystem.PABCSystem.Abs(value - PABCSystem.PABCSystem.Round(value)) < 1e-9)
                        txt.Text = PABCSystem.PABCSystem.Round(value).ToString();
                    else
                        txt.Text = $"{value:F2}";
                    txt.FontSize = 12;
                    txt.FontWeight = FontWeights.SemiBold;
                    txt.TextAlignment = TextAlignment.Center;
                    txt.HorizontalAlignment = HorizontalAlignment.Center;
                    txt.VerticalAlignment = VerticalAlignment.Center;
                    // Text turns white on cells above half of mx. For example, with mx 40 a value
                    // of 25 (ratio 0.625) is white and 10 is dim gray. The mx > 0 test keeps the
                    // ratio from being taken against a zero maximum, so an all-zero matrix uses
                    // dim gray throughout.
                    txt.Foreground = (mx > 0 && value / mx > 0.5) ? Brushes.White : Brushes.DimGray;
                    cell.Child = txt;

                    System.Windows.Controls.Grid.SetRow(cell, r);
                    System.Windows.Controls.Grid.SetColumn(cell, c + 1);
                    inner.Children.Add(cell);
                }
            }

            // The table fills the stretching body slot, right of the Y label and between the title
            // and the X label.
            System.Windows.Controls.Grid.SetRow(inner, 1);
            System.Windows.Controls.Grid.SetColumn(inner, 1);
            g.Children.Add(inner);

            return g;
        }

        /// <summary>
        /// Title - заголовок.
        /// </summary>
        public static string Title
        {
            set
            {
                SetTitle(value);
            }
        }

        /// <summary>
        /// Picks a single target in priority order: the root title TextBlock if it exists, then the
        /// window caption in grid mode, and otherwise the root chart's title.
        /// </summary>
        internal static void SetTitle(string s)
        {
            RunUI(() =>
            {
                if (PlotML_implementation______.PlotML_implementation______.rootTitleBlock != null)
                    PlotML_implementation______.PlotML_implementation______.SetOptionalTextBlockText(PlotML_implementation______.PlotML_implementation______.rootTitleBlock, s);
                else if (PlotML_implementation______.PlotML_implementation______.gridMode)
                    PlotML_implementation______.PlotML_implementation______.win.Title = s;
                else
                    PlotML_implementation______.PlotML_implementation______.rootChart.Title = s;
            });
        }
    }
}
