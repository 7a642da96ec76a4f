using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using InteractiveDataDisplay.WPF;
using DataFrameABC;
using DataFrameABCCore;
using MLDatasets;
using static PABCSystem.PABCSystem;
using static MLExceptions.MLExceptions;
namespace PlotML_implementation______
{
    //
    //Создание экземпляра PlotML
    //
    [PlotMLMarker]
    public partial class PlotML_implementation______
    {
        //
        //uiThread
        //
        public static Thread uiThread;
        //
        //uiDispatcher
        //
        public static Dispatcher uiDispatcher;
        //
        //WPF-приложение PlotML
        //
        public static System.Windows.Application app;
        //
        //Главное окно
        //
        public static Window win;
        //
        //Исходный InteractiveDataDisplay.WPF.Chart, созданный PlotML.
        //
        public static Chart rootChart;
        //
        //Текущая палитра PlotML.
        //
        public static PlotML.Palette currentPalette;
        //
        //Исходные TextBlock заголовка и подписей осей из InteractiveDataDisplay.
        //
        public static TextBlock rootTitleBlock;
        public static TextBlock rootXLabelBlock;
        public static TextBlock rootYLabelBlock;
        //
        //false, если главное окно отображает обычный PlotML rootChart.
        //
        public static bool gridMode = false;
        public static void DoNothing()
        {
        }
        //
        //Добавляет альфа-канал к цвету
        //
        public static Color WithAlpha(Color c, double alpha) => Color.FromArgb((byte)Round(Clamp01(alpha) * 255), c.R, c.G, c.B);
        //
        //Ограничение числа в диапазоне [0; 1]
        //
        public static double Clamp01(double x) => x < 0 ? 0 : x > 1 ? 1 : x;
        //
        //Возвращает обычный PlotML rootChart в главное окно
        //
        public static void ShowRootChart()
        {
            if (win != null && rootChart != null && win.Content != rootChart)
            {
                win.Content = rootChart;
                rootChart.ApplyTemplate();
                rootTitleBlock = FindTextBlockByName(rootChart, "TitleBlock");
                rootXLabelBlock = FindTextBlockByName(rootChart, "BottomTitleBlock");
                rootYLabelBlock = FindTextBlockByName(rootChart, "LeftTitleBlock");
                gridMode = false;
            }
        }
        //
        //Преобразует массив int[] в double[] для X/Y данных графика
        //
        public static double[] IntArrayToReal(int[] a)
        {
            if (a == null) return null;
            var res = new double[a.Length];
            for (var i = 0; i < a.Length; i++)
                res[i] = a[i];
            return res;
        }
        //
        //Устанавливает целочисленные индексные риски для оси Bar.
        //
        public static void SetIntegerValueAxis(Chart chart, AxisOrientation orientation, int[] values)
        {
            if (values == null || values.Length == 0) return;
            // Для Bar индексная шкала идёт от нуля.
            var minValue = 0;
            var maxValue = 0;
            foreach (var v in values)
            {
                if (v < minValue) minValue = v;
                if (v > maxValue) maxValue = v;
            }
            SetIntegerAxis(chart, orientation, minValue, maxValue);
        }
        //
        //Ставит на ось целочисленные major-метки.
        //Это делается через внутренний InteractiveDataDisplay.WPF.Axis,
        //потому что у него есть MaxTicks.
        //
        public static void SetIntegerAxis(Chart chart, AxisOrientation orientation, double minValue, double maxValue)
        {
            var intMin = (int)Math.Floor(minValue);
            var intMax = (int)Math.Ceiling(maxValue);
            // Количество целых подписей на диапазоне.
            // +1, потому что от 0 до 20 — это 21 целое значение.
            var tickCount = intMax - intMin + 1;
            // MaxTicks не должен быть слишком маленьким и не должен раздуваться.
            var maxTicks = Min(20, Max(2, tickCount));
            // Ось создаётся внутри шаблона Chart, поэтому после построения элементов
            // chart нужно дождаться применения шаблона и построить layout.
            chart.ApplyTemplate();
            chart.UpdateLayout();
            SetIntegerAxisInVisualTree(chart, orientation, maxTicks);
            chart.UpdateLayout();
        }
        //
        //Рекурсивно ищет внутренние axis-элементы InteractiveDataDisplay.
        //Для оси нужной ориентации ставит MaxTicks=maxTicks и скрывает minor-деления.
        //
        public static void SetIntegerAxisInVisualTree(DependencyObject obj, AxisOrientation orientation, int maxTicks)
        {
            if (obj == null) return;
            if (obj is InteractiveDataDisplay.WPF.Axis)
            {
                var idAxis = obj as InteractiveDataDisplay.WPF.Axis;
                if (idAxis.AxisOrientation.Equals(orientation))
                {
                    idAxis.MaxTicks = maxTicks;
                    idAxis.AreMinorTicksVisible = false;
                }
            }
            var count = VisualTreeHelper.GetChildrenCount(obj);
            for (var i = 0; i < count; i++)
                SetIntegerAxisInVisualTree(VisualTreeHelper.GetChild(obj, i), orientation, maxTicks);
        }
        //
        //Преобразует Column в массив значений для gPlotBar(yColumn).
        //Если столбец int, возвращает integerValues.
        //Если столбец float, возвращает values.
        //
        //Если исходный yColumn содержит NA, bar-значения берутся только из valid-строк.
        //
        //Функция принимает общий тип Column, потом смотрит, какой это реальный столбец.
        //
        public static void BarColumnToValues(Column yColumn, ref double[] values, ref int[] integerValues)
        {
            ValidateBarNumericColumn(yColumn, "yColumn");
            var values2 = new List<double>();
            var integerValues2 = new List<int>();
            var isIntegerColumn = yColumn.Info.ColType == ColumnType.ctInt;
            // Если у исходного столбца были NA, пропускаем эти строки.
            for (var i = 0; i < yColumn.RowCount(); i++)
            {
                if (!yColumn.IsValid[i])
                    continue;
                // Если столбец int, складываем в integerValues.
                // Иначе складываем в values.
                if (isIntegerColumn)
                    integerValues2.Add(((IntColumn)yColumn).Data[i]);
                else
                    values2.Add(((FloatColumn)yColumn).Data[i]);
            }
            var length = isIntegerColumn ? integerValues2.Count : values2.Count;
            if (length == 0)
                ArgumentError("Bar: после исключения строк с пропусками не осталось значений!!Bar: no values remain after rows with missing values are excluded");
            if (isIntegerColumn)
            {
                integerValues = integerValues2.ToArray();
                values = null;
            }
            else
            {
                values = values2.ToArray();
                integerValues = null;
            }
        }
        //
        //Проверяет, что столбец можно использовать как числовой Bar-столбец.
        //
        public static void ValidateBarNumericColumn(Column column, string argumentName)
        {
            if (column == null)
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", argumentName);
            if (!PABCSystem_implementation______.PABCSystem_implementation______.@in(column.Info.ColType, new ColumnType[] { ColumnType.ctInt, ColumnType.ctFloat }))
                ArgumentError("Bar: столбец \"{0}\" должен быть числовым!!Bar: column \"{0}\" must be numeric", column.Info.Name);
        }
        //
        //Преобразует два Column-аргумента в пару double/int массивов для gPlotBar(xColumn, yColumn).
        //Если yColumn — int, используется integerValues.
        //Если yColumn — float, используется values.
        //При наличии пропусков X пропускаем соответствующую Y-строку.
        //
        public static void ColumnsBarToXY(Column xColumn, Column yColumn, ref double[] x, ref double[] y, ref int[] integerY)
        {
            ValidateBarNumericColumn(xColumn, "xColumn");
            ValidateBarNumericColumn(yColumn, "yColumn");
            if (!(xColumn.RowCount() == yColumn.RowCount()))
                ArgumentError("Bar: длины столбцов должны совпадать!!Bar: column lengths must match");
            var x2 = new List<double>();
            var y2 = new List<double>();
            var integerY2 = new List<int>();
            var isIntegerColumn = yColumn.Info.ColType == ColumnType.ctInt;
            var xp = 0.0d;
            for (var i = 0; i < xColumn.RowCount(); i++)
            {
                if (!(xColumn.TryGetNumericValue(i, ref xp) && yColumn.IsValid[i]))
                    continue;
                x2.Add(xp);
                // Y может быть int или float, а X всегда double.
                if (isIntegerColumn)
                    integerY2.Add(((IntColumn)yColumn).Data[i]);
                else
                    y2.Add(((FloatColumn)yColumn).Data[i]);
            }
            if (x2.Count == 0)
                ArgumentError("Bar: после исключения строк с пропусками не осталось значений!!Bar: no values remain after rows with missing values are excluded");
            x = x2.ToArray();
            if (isIntegerColumn)
            {
                integerY = integerY2.ToArray();
                y = null;
            }
            else
            {
                y = y2.ToArray();
                integerY = null;
            }
        }
        //
        //Проверяет наличие столбца в DataFrame.
        //
        public static void ValidateDataFrameColumn(DataFrame df, string columnName)
        {
            if (!df.HasColumn(columnName))
                ArgumentError("В DataFrame отсутствует столбец \"{0}\"!!DataFrame does not contain column \"{0}\"", columnName);
        }
        //
        //Возвращает обычный DataFrame из Dataset с проверкой на nil.
        //
        public static DataFrame DatasetData(Dataset ds)
        {
            if (ds == null)
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "ds");
            if (ds.Data == null)
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "ds.Data");
            var df = ds.Data;
            return df;
        }
        public static void LaunchUI()
        {
            InitUI();
        }
        //
        //"Разогрев" компонентов PlotML
        //
        public static void InitUI()
        {
            uiThread = new Thread(RunUIThread);
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            while (true)
            {
                if (uiDispatcher != null)
                    break;
                Sleep(10);
            }
        }
        //
        //Запуск приложения PlotML
        //
        public static void RunUIThread()
        {
            app = new System.Windows.Application();
            app.Dispatcher.UnhandledException += OnUnhandledException;
            rootChart = new Chart();
            rootChart.Margin = new Thickness(2);
            rootChart.LegendVisibility = System.Windows.Visibility.Hidden;
            win = new Window();
            win.Title = "PlotML";
            win.Width = 800;
            win.Height = 600;
            var nonClientGrid = new Grid();
            nonClientGrid.Background = Brushes.White;
            win.Content = nonClientGrid;
            win.Closed += OnWindowClosed;
            uiDispatcher = Dispatcher.CurrentDispatcher;
            //
            //Инициализация палитр PlotML
            //
            PlotML.Palettes.InitPalettes();
            ShowRootChart();
            win.Show();
            Dispatcher.Run();
        }
        public static void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Println(e.Exception.Message);
            if (e.Exception.InnerException != null)
                Println(e.Exception.InnerException.Message);
            Halt();
        }
        public static void OnWindowClosed(object sender, EventArgs e)
        {
            Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
        }
        //
        //Ищет TextBlock по Name во внутренностях InteractiveDataDisplay.WPF.
        //Нужна для заголовка графика и подписей осей.
        //
        public static TextBlock FindTextBlockByName(DependencyObject obj, string name)
        {
            if (obj == null)
                return null;
            var tb = obj as TextBlock;
            if (tb != null && tb.Name == name)
                return tb;
            var count = VisualTreeHelper.GetChildrenCount(obj);
            for (var i = 0; i < count; i++)
            {
                var res = FindTextBlockByName(VisualTreeHelper.GetChild(obj, i), name);
                if (res != null)
                    return res;
            }
            return null;
        }
        //
        //Ставит текст и скрывает TextBlock, если строка пустая.
        //
        public static void SetOptionalTextBlockText(TextBlock tb, string s)
        {
            if (tb == null)
                return;
            tb.Text = s;
            tb.Visibility = (s == null || s == "") ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }
    }
    public class PlotMLMarkerAttribute : Attribute
    {
    }
}
