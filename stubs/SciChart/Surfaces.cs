// Stand-in for SciChart WPF (not served): the chart surfaces and scrollbar BelraRia's views declare, as plain controls.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Visuals
{
    /// <summary>An X/Y chart: holds its series, X axis and modifier; draws nothing.</summary>
    public class SciChartSurface : Control, IDisposable
    {
        public static readonly DependencyProperty XAxisProperty =
            DependencyProperty.Register(nameof(XAxis), typeof(IAxisCore), typeof(SciChartSurface));

        public IAxisCore XAxis
        {
            get => (IAxisCore)GetValue(XAxisProperty);
            set => SetValue(XAxisProperty, value);
        }

        public static readonly DependencyProperty RenderableSeriesProperty =
            DependencyProperty.Register(nameof(RenderableSeries), typeof(ObservableCollection<IRenderableSeriesViewModel>), typeof(SciChartSurface));

        public static readonly DependencyProperty XAxesProperty =
            DependencyProperty.Register(nameof(XAxes), typeof(ObservableCollection<IAxisViewModel>), typeof(SciChartSurface));

        public static readonly DependencyProperty YAxesProperty =
            DependencyProperty.Register(nameof(YAxes), typeof(ObservableCollection<IAxisViewModel>), typeof(SciChartSurface));

        public SciChartSurface()
        {
            SetCurrentValue(RenderableSeriesProperty, new ObservableCollection<IRenderableSeriesViewModel>());
        }

        /// <summary>The series shown on this surface (a SeriesBinding hands it the view model's).</summary>
        public ObservableCollection<IRenderableSeriesViewModel> RenderableSeries
        {
            get => (ObservableCollection<IRenderableSeriesViewModel>)GetValue(RenderableSeriesProperty);
            set => SetValue(RenderableSeriesProperty, value);
        }

        /// <summary>The X axes (an AxesBinding hands it the view model's).</summary>
        public ObservableCollection<IAxisViewModel> XAxes
        {
            get => (ObservableCollection<IAxisViewModel>)GetValue(XAxesProperty);
            set => SetValue(XAxesProperty, value);
        }

        /// <summary>The Y axes (an AxesBinding hands it the view model's).</summary>
        public ObservableCollection<IAxisViewModel> YAxes
        {
            get => (ObservableCollection<IAxisViewModel>)GetValue(YAxesProperty);
            set => SetValue(YAxesProperty, value);
        }

        public ChartModifierBase ChartModifier { get; set; }

        /// <summary>Lets go of the series, the axes and the modifier.</summary>
        public void Dispose()
        {
            ChartModifier = null;
            RenderableSeries = new ObservableCollection<IRenderableSeriesViewModel>();
            ClearValue(XAxesProperty);
            ClearValue(YAxesProperty);
        }
    }

    /// <summary>A scrollbar over the visible range of Axis.</summary>
    public class SciChartScrollbar : Control
    {
        public static readonly DependencyProperty AxisProperty =
            DependencyProperty.Register(nameof(Axis), typeof(IAxisCore), typeof(SciChartScrollbar));

        public IAxisCore Axis
        {
            get => (IAxisCore)GetValue(AxisProperty);
            set => SetValue(AxisProperty, value);
        }
    }

    /// <summary>A pie chart surface: holds its segments; draws nothing.</summary>
    public class SciChartPieSurface : Control, IDisposable
    {
        public static readonly DependencyProperty SegmentsSourceProperty =
            DependencyProperty.Register(nameof(SegmentsSource), typeof(ObservableCollection<IPieSegmentViewModel>), typeof(SciChartPieSurface));

        /// <summary>The segments shown (bound to the view model's).</summary>
        public ObservableCollection<IPieSegmentViewModel> SegmentsSource
        {
            get => (ObservableCollection<IPieSegmentViewModel>)GetValue(SegmentsSourceProperty);
            set => SetValue(SegmentsSourceProperty, value);
        }

        public void Dispose()
        {
            ClearValue(SegmentsSourceProperty);
        }
    }

    /// <summary>A doughnut chart surface (a pie with a hole); draws nothing.</summary>
    public class SciChartDonutSurface : SciChartPieSurface
    {
    }

    /// <summary>One pie or doughnut segment.</summary>
    public interface IPieSegmentViewModel
    {
        string Name { get; set; }
        double Value { get; set; }
        Brush Stroke { get; set; }
        Brush Fill { get; set; }
        double StrokeThickness { get; set; }
        double Percentage { get; set; }
        bool IsSelected { get; set; }
    }

    /// <summary>An exception thrown while a surface rendered.</summary>
    public class SciChartExceptionEventArgs : EventArgs
    {
        public SciChartExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
