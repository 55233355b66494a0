// Stand-in for SciChart WPF (not served): axis, renderable-series and annotation view models as BelraRia and NorveVio use them.
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>The axis settings a chart view model keeps for one axis.</summary>
    public interface IAxisViewModel
    {
        /// <summary>The id series name in their XAxisId/YAxisId to plot on this axis.</summary>
        string Id { get; set; }
        AutoRange AutoRange { get; set; }
        IRange VisibleRange { get; set; }
        IRange VisibleRangeLimit { get; set; }
        RangeClipMode VisibleRangeLimitMode { get; set; }
        DoubleRange GrowBy { get; set; }
        bool AutoTicks { get; set; }
        int MaxAutoTicks { get; set; }
        IComparable MinorDelta { get; set; }
        string TextFormatting { get; set; }
        ILabelProvider LabelProvider { get; set; }
        Visibility Visibility { get; set; }
    }

    public abstract class AxisBaseViewModel : IAxisViewModel
    {
        /// <summary>The id of an axis (and of a series' axis) that was given none.</summary>
        internal const string DefaultAxisId = "DefaultAxisId";

        public string Id { get; set; } = DefaultAxisId;
        public string AxisTitle { get; set; }
        public AxisAlignment AxisAlignment { get; set; } = AxisAlignment.Default;
        public AutoRange AutoRange { get; set; }
        public IRange VisibleRange { get; set; }
        public IRange VisibleRangeLimit { get; set; }
        public RangeClipMode VisibleRangeLimitMode { get; set; }
        public DoubleRange GrowBy { get; set; }
        public bool AutoTicks { get; set; } = true;
        public int MaxAutoTicks { get; set; }
        public IComparable MajorDelta { get; set; }
        public IComparable MinorDelta { get; set; }
        public string TextFormatting { get; set; }
        public ILabelProvider LabelProvider { get; set; }
        public Visibility Visibility { get; set; } = Visibility.Visible;
        public Brush MajorGridLinesBrush { get; set; }
        public Brush AxisBandsFill { get; set; }
        public bool DrawMajorBands { get; set; }
        public bool DrawMajorGridLines { get; set; }
        public bool DrawMinorGridLines { get; set; }
        public bool DrawMajorTicks { get; set; }
        public bool DrawMinorTicks { get; set; }
        public double TickLabelsOffset { get; set; }
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;
        public double FontSize { get; set; }
    }

    public class NumericAxisViewModel : AxisBaseViewModel
    {
    }

    public class DateTimeAxisViewModel : AxisBaseViewModel
    {
        /// <summary>The label format used when the visible range is shorter than a day.</summary>
        public string SubDayTextFormatting { get; set; }
    }

    /// <summary>A date axis that spaces its points evenly by index (its VisibleRange is an IndexRange).</summary>
    public class CategoryDateTimeAxisViewModel : AxisBaseViewModel
    {
        /// <summary>The label format used when the visible range is shorter than a day.</summary>
        public string SubDayTextFormatting { get; set; }
    }

    /// <summary>One series a chart view model draws, with its data and look.</summary>
    public interface IRenderableSeriesViewModel
    {
        IDataSeries DataSeries { get; set; }
        string YAxisId { get; set; }
        int StrokeThickness { get; set; }
        IPaletteProvider PaletteProvider { get; set; }
    }

    public abstract class BaseRenderableSeriesViewModel : IRenderableSeriesViewModel
    {
        public IDataSeries DataSeries { get; set; }
        public string YAxisId { get; set; } = AxisBaseViewModel.DefaultAxisId;
        public Color Stroke { get; set; }
        public int StrokeThickness { get; set; } = 1;
        public IPaletteProvider PaletteProvider { get; set; }
        public bool AntiAliasing { get; set; }
        public LineDrawMode DrawNaNAs { get; set; }
        public bool IsSelected { get; set; }
    }

    public class LineRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
        public double[] StrokeDashArray { get; set; }
    }

    public abstract class BaseColumnRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
        public Brush Fill { get; set; }

        /// <summary>The column width as a fraction of the space between points.</summary>
        public double DataPointWidth { get; set; }

        public bool UseUniformWidth { get; set; }
    }

    public class ColumnRenderableSeriesViewModel : BaseColumnRenderableSeriesViewModel
    {
        /// <summary>The Y value the columns rise from.</summary>
        public double ZeroLineY { get; set; }

        public bool IncludeTooltipModifier { get; set; }
    }

    /// <summary>A column series stacked on the others with the same StackedGroupId.</summary>
    public class StackedColumnRenderableSeriesViewModel : BaseColumnRenderableSeriesViewModel
    {
        public string StackedGroupId { get; set; }

        public bool ShowLabel { get; set; }
    }

    /// <summary>An annotation placed at a data point.</summary>
    public interface IAnnotationViewModel
    {
        IComparable X1 { get; set; }
        IComparable Y1 { get; set; }
        string YAxisId { get; set; }
    }

    /// <summary>An annotation drawn by a view of the type ViewType names.</summary>
    public class CustomAnnotationViewModel : IAnnotationViewModel
    {
        public IComparable X1 { get; set; }
        public IComparable Y1 { get; set; }
        public string YAxisId { get; set; } = AxisBaseViewModel.DefaultAxisId;

        /// <summary>The view (a CustomAnnotationForMvvm) that draws this annotation.</summary>
        public virtual Type ViewType => null;
    }
}
