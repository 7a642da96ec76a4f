// Stand-in for the InteractiveDataDisplay.WPF charting library (not served on NuGet; a charting
// control is a renderer): a chart frame with a title, a left and a bottom axis title, two axes
// and the plot content in the middle. It draws no data of its own.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace InteractiveDataDisplay.WPF
{
    public enum AxisOrientation { Left, Right, Top, Bottom }

    /// <summary>
    /// An axis of a chart: its side, how many major ticks it may show, and whether minor ticks show.
    /// </summary>
    public class Axis : Panel
    {
        /// <summary>
        /// This Axis is an empty panel that draws no ticks or labels, so MaxTicks and
        /// AreMinorTicksVisible change nothing on screen in this stub; the library's axis draws its
        /// ticks from them.
        /// </summary>
        public static readonly DependencyProperty AxisOrientationProperty =
            DependencyProperty.Register(nameof(AxisOrientation), typeof(AxisOrientation), typeof(Axis), new PropertyMetadata(AxisOrientation.Bottom));
        public static readonly DependencyProperty MaxTicksProperty =
            DependencyProperty.Register(nameof(MaxTicks), typeof(int), typeof(Axis), new PropertyMetadata(10));
        public static readonly DependencyProperty AreMinorTicksVisibleProperty =
            DependencyProperty.Register(nameof(AreMinorTicksVisible), typeof(bool), typeof(Axis), new PropertyMetadata(true));

        public AxisOrientation AxisOrientation { get => (AxisOrientation)GetValue(AxisOrientationProperty); set => SetValue(AxisOrientationProperty, value); }
        public int MaxTicks { get => (int)GetValue(MaxTicksProperty); set => SetValue(MaxTicksProperty, value); }
        public bool AreMinorTicksVisible { get => (bool)GetValue(AreMinorTicksVisibleProperty); set => SetValue(AreMinorTicksVisibleProperty, value); }
    }

    /// <summary>
    /// A chart: Title above, LeftTitle (turned) at the left, BottomTitle below, the axes beside
    /// the content. Its parts are named TitleBlock, LeftTitleBlock, BottomTitleBlock, LeftAxis and BottomAxis.
    /// </summary>
    public class Chart : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(object), typeof(Chart));
        public static readonly DependencyProperty LeftTitleProperty =
            DependencyProperty.Register(nameof(LeftTitle), typeof(object), typeof(Chart));
        public static readonly DependencyProperty BottomTitleProperty =
            DependencyProperty.Register(nameof(BottomTitle), typeof(object), typeof(Chart));
        /// <summary>
        /// The template has no legend, so LegendVisibility has no visible effect in this stub; in
        /// the library it shows or hides the chart's legend.
        /// </summary>
        public static readonly DependencyProperty LegendVisibilityProperty =
            DependencyProperty.Register(nameof(LegendVisibility), typeof(Visibility), typeof(Chart), new PropertyMetadata(Visibility.Visible));

        public object Title { get => GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public object LeftTitle { get => GetValue(LeftTitleProperty); set => SetValue(LeftTitleProperty, value); }
        public object BottomTitle { get => GetValue(BottomTitleProperty); set => SetValue(BottomTitleProperty, value); }
        public Visibility LegendVisibility { get => (Visibility)GetValue(LegendVisibilityProperty); set => SetValue(LegendVisibilityProperty, value); }

        public Chart()
        {
            var grid = new FrameworkElementFactory(typeof(Grid));
            foreach (var height in new[] { GridLength.Auto, new GridLength(1, GridUnitType.Star), GridLength.Auto, GridLength.Auto })
            {
                var row = new FrameworkElementFactory(typeof(RowDefinition));
                row.SetValue(RowDefinition.HeightProperty, height);
                grid.AppendChild(row);
            }
            foreach (var width in new[] { GridLength.Auto, GridLength.Auto, new GridLength(1, GridUnitType.Star) })
            {
                var column = new FrameworkElementFactory(typeof(ColumnDefinition));
                column.SetValue(ColumnDefinition.WidthProperty, width);
                grid.AppendChild(column);
            }
            grid.AppendChild(Text("TitleBlock", TitleProperty, 0, 2, 16, false));
            grid.AppendChild(Text("LeftTitleBlock", LeftTitleProperty, 1, 0, 13, true));
            grid.AppendChild(Text("BottomTitleBlock", BottomTitleProperty, 3, 2, 13, false));
            grid.AppendChild(Part(typeof(Axis), "LeftAxis", 1, 1, AxisOrientation.Left));
            grid.AppendChild(Part(typeof(Axis), "BottomAxis", 2, 2, AxisOrientation.Bottom));
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(Grid.RowProperty, 1);
            content.SetValue(Grid.ColumnProperty, 2);
            grid.AppendChild(content);
            Template = new ControlTemplate(typeof(Chart)) { VisualTree = grid };
        }

        static FrameworkElementFactory Text(string name, DependencyProperty source, int row, int column, double size, bool turned)
        {
            var text = new FrameworkElementFactory(typeof(TextBlock), name);
            text.SetValue(Grid.RowProperty, row);
            text.SetValue(Grid.ColumnProperty, column);
            text.SetValue(TextBlock.FontSizeProperty, size);
            text.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            text.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            text.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(source.Name) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
            if (turned) text.SetValue(FrameworkElement.LayoutTransformProperty, new RotateTransform(-90));
            return text;
        }

        static FrameworkElementFactory Part(System.Type type, string name, int row, int column, AxisOrientation orientation)
        {
            var part = new FrameworkElementFactory(type, name);
            part.SetValue(Grid.RowProperty, row);
            part.SetValue(Grid.ColumnProperty, column);
            part.SetValue(Axis.AxisOrientationProperty, orientation);
            return part;
        }
    }
}
