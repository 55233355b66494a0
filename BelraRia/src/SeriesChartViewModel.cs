/*
 * Builds the SciChart view-model state that a chart view binds to: X and Y axis collections,
 * renderable series, annotations, custom legend items, a viewport manager and a cursor tooltip
 * style. Two enums set at construction, SeriseChartDataType and SeriseChartToolTipType, steer the
 * many per-chart-kind branches in AddXAxis, AddYAxis and InsertXyDataSeries and the choice of
 * tooltip style. A caller sets IsUseScrollBarPanel first, then adds axes, then inserts series that
 * refer to Y axes by id, and only then calls helpers such as AxisRangeSetting,
 * YaxisVisibleRangeInitialize or UpdateToolbarRange, which read what is already in the
 * collections. When the scroll-bar panel is on, parallel toolbar axis collections receive hidden
 * companion axes. Most public methods catch every exception, log it through LogUtil and return
 * false instead of throwing, and left clicks on the surface are turned into a DateTime and raised
 * as ChartAxisClicked.
 */
using LanvoRix;
using BelraRia.Provider;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace BelraRia
{
	public partial class SeriesChartViewModel : ChartViewModel
	{
		private bool _showCustomLegend;
		private bool _isUseAxisClickEvent;
		/// <summary>
		/// Backing values for AxesXCount and AxesYCount; each getter overwrites them with the live
		/// collection count, so a value written through the setter lasts only until the next read.
		/// </summary>
		private int _axesXCount;
		private int _axeYCount;
		private IRange _xVisibleRange;
		private IRange _yVisibleRange;
		/// <summary>
		/// Filled by SetChartSeriesCursorTooltip from _resourceDictionary according to
		/// SeriseChartToolTipType.
		/// </summary>
		private Style _ChartCursorTooltipStyle;
		private bool _isUseScrollBarPanel;
		private RelayCommand<object> _renderExceptionCommand;
		private RelayCommand<object> _renderedCommand;
		private RelayCommand<SciChart.Charting.Visuals.SciChartSurface> _chartMouseLeftButtonDownCommand;
		/// <summary>
		/// Instance field initializers run before any constructor body, so this dictionary is
		/// already loaded when the constructors call SetChartSeriesCursorTooltip; each instance
		/// loads its own copy from the pack URI.
		/// </summary>
		public ResourceDictionary _resourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/BelraRia;component/Themes/CommonResources.xaml", UriKind.RelativeOrAbsolute) };

		//데이터 랜더링 (Line, Bar, StackBar ... etc) 목록
		private ObservableCollection<IRenderableSeriesViewModel> _renderableSeriesVMs = new ObservableCollection<IRenderableSeriesViewModel>();

		//좌측, 우측 X축 라인
		private ObservableCollection<IAxisViewModel> _axesXVMs = new ObservableCollection<IAxisViewModel>();
		/// <summary>
		/// Holds the companion X axes for the scroll-bar panel; AddXAxis adds to it only while
		/// IsUseScrollBarPanel is true, and ClearAxesX never touches it.
		/// </summary>
		private ObservableCollection<IAxisViewModel> _toolbarAxesXVMs = new ObservableCollection<IAxisViewModel>();

		//좌측, 우측 Y축 라인
		private ObservableCollection<IAxisViewModel> _axesYVMs = new ObservableCollection<IAxisViewModel>();
		/// <summary>
		/// Holds the companion Y axes for the scroll-bar panel; AddYAxis fills it only while
		/// IsUseScrollBarPanel is true, and ClearAxesY leaves it as it is.
		/// </summary>
		private ObservableCollection<IAxisViewModel> _toolbarAxesYVMs = new ObservableCollection<IAxisViewModel>();

		//Annotation 가이드 라인
		private ObservableCollection<IAnnotationViewModel> _annotationVMs = new ObservableCollection<IAnnotationViewModel>();

		//커스텀 범례 리스트
		private ObservableCollection<CommonLegendInfo> _customLegends = new ObservableCollection<CommonLegendInfo>();

		//ViewportManager
		private IViewportManager _viewportManager = new DefaultViewportManager();

		/// <summary>
		/// Starting height of the scroll-bar panel, used until ScrollBarPanelHeight is set.
		/// </summary>
		private double _scrollBarPanelHeight = 50;

		/// <summary>
		/// Overload resolution sends this(null) to the single-parameter constructor, not the
		/// four-parameter one, so zoom, pan and the axis-click flag keep their base values and both
		/// chart-kind enums stay at their defaults.
		/// </summary>
		public SeriesChartViewModel() : this(null) { }

		/// <summary>
		/// Sets the display name and picks a tooltip style; because SeriseChartToolTipType has not
		/// been assigned yet, the style is whichever one the enum's default value selects in
		/// SetChartSeriesCursorTooltip.
		/// </summary>
		public SeriesChartViewModel(ViewModelBase parent = null) : base(parent)
		{
			WhoAmI = "시리즈 차트 VM";
            SetChartSeriesCursorTooltip();

		}
		public SeriseChartDataType SeriseChartDataType { get; set; }
		public SeriseChartToolTipType SeriseChartToolTipType { get; set; }
		
		/// <summary>
		/// Preferred constructor when the chart kind matters: the data type set here decides the
		/// branches taken by later AddXAxis, AddYAxis and InsertXyDataSeries calls, so changing
		/// SeriseChartDataType afterwards affects only axes and series added after the change.
		/// </summary>
		public SeriesChartViewModel(ViewModelBase parent = null, SeriseChartDataType dataType = default, SeriseChartToolTipType tooltiptype = default, bool isUseAxisClickEvent = false) : base(parent)
		{
			WhoAmI = "시리즈 차트 VM";

            SeriseChartDataType = dataType;
            SeriseChartToolTipType = tooltiptype;
            IsUseAxisClickEvent = isUseAxisClickEvent;
            IsZoomEnabled = true;
            IsPanEnabled = true;

            // Must come after SeriseChartToolTipType is assigned, since the style lookup reads
            // that property; calling it earlier would pick the default style.
            SetChartSeriesCursorTooltip();
        }

		/// <summary>
		/// 커스텀 범례 사용여부
		/// </summary>
		public bool ShowCustomLegend
		{
			get { return _showCustomLegend; }
			set { SetProperty(ref _showCustomLegend, value); }
		}

		/// <summary>
		/// X, Y축 Axis에서 Click 이벤트 사용여부
		/// </summary>
		public bool IsUseAxisClickEvent
		{
			get { return _isUseAxisClickEvent; }
			set { SetProperty(ref _isUseAxisClickEvent, value); }
		}

		/// <summary>
		/// 시리즈 데이터 리스트
		/// </summary>
		public ObservableCollection<IRenderableSeriesViewModel> RenderableSeriesVMs
		{
			get { return _renderableSeriesVMs; }
			set { SetProperty(ref _renderableSeriesVMs, value); }
		}

		/// <summary>
		/// x축 축 리스트
		/// </summary>
		public ObservableCollection<IAxisViewModel> AxesXVMs
		{
			get { return _axesXVMs; }
			set { SetProperty(ref _axesXVMs, value); }
		}

		

		public ObservableCollection<IAxisViewModel> ToolbarAxesXVMs
		{
			get { return _toolbarAxesXVMs; }
			set { SetProperty(ref _toolbarAxesXVMs, value); }
		}

		public int AxesXCount
		{
			// Counts the current X axis list each time it is read, and reports 0 if the collection
			// has been set to null.
			get
			{
				var count = _axesXVMs?.Count() ?? 0;
				return _axesXCount = count;
			}
			set { SetProperty(ref _axesXCount, value); }
		}

		/// <summary>
		/// y축 축 리스트
		/// </summary>
		public ObservableCollection<IAxisViewModel> AxesYVMs
		{
			get { return _axesYVMs; }
			set { SetProperty(ref _axesYVMs, value); }
		}

		public ObservableCollection<IAxisViewModel> ToolbarAxesYVMs
		{
			get { return _toolbarAxesYVMs; }
			set { SetProperty(ref _toolbarAxesYVMs, value); }
		}

		/// <summary>
		/// Follows the same rule as AxesXCount: the live AxesYVMs count wins over any stored value.
		/// </summary>
		public int AxesYCount
		{
			get
			{
				var count = _axesYVMs?.Count() ?? 0;
				return _axeYCount = count;
			}
			set { SetProperty(ref _axeYCount, value); }
		}

		/// <summary>
		/// x축 보이기 범위
		/// </summary>
		public IRange XVisibleRange
		{
			get
			{
				return _xVisibleRange;
			}
			set { SetProperty(ref _xVisibleRange, value); }
		}

		/// <summary>
		/// y축 보이기 범위
		/// </summary>
		public IRange YVisibleRange
		{
			get
			{
				return _yVisibleRange;
			}
			set { SetProperty(ref _yVisibleRange, value); }
		}

		/// <summary>
		/// Annotation 선
		/// </summary>
		public ObservableCollection<IAnnotationViewModel> AnnotationVMs
		{
			get { return _annotationVMs; }
			set { SetProperty(ref _annotationVMs, value); }
		}

		/// <summary>
		/// 커스텀 범례 항목
		/// </summary>
		public ObservableCollection<CommonLegendInfo> CustomLegends
		{
			get { return _customLegends; }
			set { SetProperty(ref _customLegends, value); }
		}

		public IViewportManager ViewportManager
		{
			get { return _viewportManager; }
			set { SetProperty(ref _viewportManager, value); }
		}

		public Style ChartCursorTooltipStyle
		{
			get { return _ChartCursorTooltipStyle; }
			// Stores the value without SetProperty, unlike the other properties here.
			set { _ChartCursorTooltipStyle = value; }
		}
		public bool IsUseScrollBarPanel
		{
			get { return _isUseScrollBarPanel; }
			set { SetProperty(ref _isUseScrollBarPanel, value); }
		}
		public double ScrollBarPanelHeight
		{
			get { return _scrollBarPanelHeight; }
			set { SetProperty(ref _scrollBarPanelHeight, value); }
		}

		/// <summary>
		/// Each command is created on first access and cached in its field, so repeated reads
		/// return the same instance.
		/// </summary>
		public ICommand RenderExceptionCommand => _renderExceptionCommand ?? (_renderExceptionCommand = new RelayCommand<object>(OnRenderException, CanRenderException));
		public ICommand RenderedCommand => _renderedCommand ?? (_renderedCommand = new RelayCommand<object>(OnRender, CanRender));
		/// <summary>
		/// The guard method takes object while the command is typed to SciChartSurface; the method
		/// group still converts because the parameter type is a base of SciChartSurface.
		/// </summary>
		public ICommand ChartMouseLeftButtonDownCommand => _chartMouseLeftButtonDownCommand ?? (_chartMouseLeftButtonDownCommand = new RelayCommand<SciChartSurface>(OnChartMouseLeftButtonDown, CanChartMouseLeftButtonDown));

		private bool CanRenderException(object obj) { return true; }
		private void OnRenderException(object obj)
		{
			try
			{
				if (!CanRenderException(obj)) return;

				// Logs the raw argument first, then, when the argument is SciChart's exception
				// event args, logs the wrapped exception's message as a second entry.
				LogUtil.AddLog($"차트 렌더링 예외: obj={obj}", LogType.INFO);

				if (obj is SciChartExceptionEventArgs ex)
					LogUtil.AddLog(ex.Exception.Message);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		private bool CanRender(object obj) { return true; }
		private void OnRender(object obj)
		{
			try
			{
				if (!CanRender(obj)) return;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		/// <summary>
		/// Command availability follows IsUseAxisClickEvent, which the four-parameter constructor
		/// sets from its isUseAxisClickEvent argument.
		/// </summary>
		private bool CanChartMouseLeftButtonDown(object obj)
		{
			return IsUseAxisClickEvent;
		}

		/// <summary>
		/// Raises ChartAxisClicked with the X axis date under the mouse.
		/// </summary>
		private void OnChartMouseLeftButtonDown(SciChartSurface chart)
		{
			try
			{
				// Checks the flag again so that a direct Execute call also does nothing while axis
				// clicks are disabled.
				if (!CanChartMouseLeftButtonDown(chart)) return;

				// The pointer position is taken relative to the chart surface and turned into a
				// data value by the surface's primary X axis; with no X axis xValue stays null and
				// no event follows.
				var x = Mouse.GetPosition(chart).X;
				IComparable xValue = chart.XAxis?.GetDataValue(x);

				// Only DateTime axes raise ChartAxisClicked; on numeric or other axes the
				// converted value is not a DateTime and the click is dropped without a log entry.
				if (xValue is DateTime xaxisDateTime)
					OnChartAxisClicked(new ChartAxisClickEventArgs(xaxisDateTime));
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			var p = loadParam?.GetType() ?? null;

			await base.LoadAsync(loadParam, caller);
		}

		/// <summary>
		/// A blank or whitespace id clears every X axis; any other id removes every axis carrying
		/// it, so duplicates go together.
		/// </summary>
		public void ClearAxesX(string axisId = "")
		{
			if (string.IsNullOrWhiteSpace(axisId))
			{
				AxesXVMs.Clear();
				return;
			}

			// ToList takes a snapshot first, because removing items from the ObservableCollection
			// while enumerating it directly would throw.
			foreach (var item in AxesXVMs.Where(i => i.Id == axisId).ToList())
			{
				AxesXVMs.Remove(item);
			}
		}

		public void ClearAxesY(string axisId = "")
		{
			if (string.IsNullOrWhiteSpace(axisId))
			{
				AxesYVMs.Clear();
				return;
			}

			foreach (var item in AxesYVMs.Where(i => i.Id == axisId).ToList())
			{
				AxesYVMs.Remove(item);
			}
		}

		#region X축, Y축 지정

		/// <summary>
		/// Builds one X axis for the given data type, tunes it for SeriseChartDataType, and appends
		/// it to AxesXVMs and, with the scroll-bar panel on, a companion to ToolbarAxesXVMs; the
		/// axisType parameter is not read here, and unsupported data types are logged and return
		/// false.
		/// </summary>
		public bool AddXAxis(ChartAxisDataType axisDataType, ChartAxisType axisType, ChartAxisAlignment axisAlignment, Visibility axisVisible, string axisId = "", string axisTitle = "", string textFormatting = "", string subTextFormatting = "HH시mm분")
		{
			try
			{
				IAxisViewModel axisVM = null;
				IAxisViewModel toolbarAxisVM = null;
				switch (axisDataType)
				{
					case ChartAxisDataType.NumericInt:
					case ChartAxisDataType.NumericDouble:
						{
							axisVM = new NumericAxisViewModel   // Numeric Axis
							{
								AxisTitle = axisTitle,
								AxisAlignment = (AxisAlignment)axisAlignment,
								AutoRange = AutoRange.Once,
								MajorGridLinesBrush = null,
								DrawMajorBands = false,
								DrawMajorGridLines = false,
								DrawMinorGridLines = false,
								AxisBandsFill = null,
								VisibleRange = new DoubleRange(0, 100),
								VisibleRangeLimitMode = RangeClipMode.Max,
								Visibility = axisVisible,
								FontWeight = FontWeights.Bold,
								FontSize = 12
							};
							// Topography charts switch to continuous auto-ranging, so the axis
							// follows the data instead of keeping the 0 to 100 start range.
							if (SeriseChartDataType == SeriseChartDataType.TOPOGRAPHYSECTION) (axisVM as NumericAxisViewModel).AutoRange = AutoRange.Always;

							// For numeric X axes the same instance serves as the toolbar axis, so
							// with the panel on one object sits in both X collections.
							toolbarAxisVM = axisVM;

							break;
						}
					case ChartAxisDataType.DateTime:
						{
							axisVM = new DateTimeAxisViewModel  // Datetime Axis
							{
								AxisTitle = axisTitle,
								TextFormatting = textFormatting,
								SubDayTextFormatting = subTextFormatting,
								AxisAlignment = (AxisAlignment)axisAlignment,
								AutoRange = AutoRange.Once,
								GrowBy = new DoubleRange(0.02, 0.02),
								MajorGridLinesBrush = null,
								DrawMajorBands = false,
								DrawMajorGridLines = false,
								DrawMinorGridLines = false,
								AxisBandsFill = null,
								Visibility = axisVisible,
								AutoTicks = true,
							};

							// Only one branch below applies; the tick caps (16, 12, 36) limit how
							// many labels MaxAutoTicks lets SciChart place, and USAGE_TREND_DAY
							// widens the side padding from 2% to 5%.
							if (SeriseChartDataType == SeriseChartDataType.COMM_STATUS)
							{
								axisVM.LabelProvider = new ColoredLabelProvider();
							}
							else if (SeriseChartDataType == SeriseChartDataType.USAGE_TREND_MONTH)
							{
								axisVM.MaxAutoTicks = 16;
							}
							else if (SeriseChartDataType == SeriseChartDataType.USAGE_TREND_DAY)
							{
								axisVM.GrowBy = new DoubleRange(0.05, 0.05);
							}
							else if (SeriseChartDataType == SeriseChartDataType.COMM_CHARGE_TREND)
							{
								axisVM.MaxAutoTicks = 12;
							}
							else if (SeriseChartDataType == SeriseChartDataType.COMM_STATUS_WEEK)
							{
								axisVM.LabelProvider = new CustomLabelProvider(SeriseChartDataType.COMM_STATUS_WEEK, ChartAxisType.X);
							}
							else if (SeriseChartDataType == SeriseChartDataType.USAGE_TREND_HOUR)
							{
								axisVM.MaxAutoTicks = 36;
							}

							toolbarAxisVM = axisVM;

							// The flag is read at call time, so it has to be set before AddXAxis;
							// the collapsed companion copies only the drawing flags and keeps
							// default range settings.
							if (IsUseScrollBarPanel)
							{
								var toolbarAxis = new DateTimeAxisViewModel
								{
									Visibility = Visibility.Collapsed,
									DrawMinorTicks = (axisVM as DateTimeAxisViewModel).DrawMinorTicks,
									DrawMajorBands = (axisVM as DateTimeAxisViewModel).DrawMajorBands,
									DrawMajorGridLines = (axisVM as DateTimeAxisViewModel).DrawMajorGridLines,
									DrawMinorGridLines = (axisVM as DateTimeAxisViewModel).DrawMinorGridLines
								};

								toolbarAxisVM = toolbarAxis;
							}

							break;
						}
					case ChartAxisDataType.NumbericCustom_OldNew:
						{
							// Fixed three-slot axis: ticks every 1 with AutoTicks off, and a
							// visible-range limit of 0.5 to 3.5, so labels sit at 1, 2 and 3 with
							// half a unit of space at each edge; the label text comes from
							// CustomLabelProvider for COMM_STATUS_OLDNEW.
							axisVM = new NumericAxisViewModel   // Numeric Axis
							{
								AxisTitle = axisTitle,
								AxisAlignment = (AxisAlignment)axisAlignment,
								AutoRange = AutoRange.Always,
								GrowBy = new DoubleRange(1, 1),
								MaxAutoTicks = 3
							};

							// Configure
							(axisVM as NumericAxisViewModel).MajorGridLinesBrush = null;
							(axisVM as NumericAxisViewModel).DrawMinorTicks = false;
							(axisVM as NumericAxisViewModel).DrawMajorBands = false;
							(axisVM as NumericAxisViewModel).DrawMajorGridLines = false;
							(axisVM as NumericAxisViewModel).DrawMinorGridLines = false;
							(axisVM as NumericAxisViewModel).AxisBandsFill = null;
							(axisVM as NumericAxisViewModel).AutoTicks = false;
							(axisVM as NumericAxisViewModel).MajorDelta = 1;
							(axisVM as NumericAxisViewModel).MinorDelta = 0.5;
							(axisVM as NumericAxisViewModel).VisibleRangeLimit = new DoubleRange(0.5, 3.5);
							(axisVM as NumericAxisViewModel).LabelProvider = new CustomLabelProvider(SeriseChartDataType.COMM_STATUS_OLDNEW, ChartAxisType.X);
							(axisVM as NumericAxisViewModel).Visibility = axisVisible;
							(axisVM as NumericAxisViewModel).TickLabelsOffset = 1;
							(axisVM as NumericAxisViewModel).FontSize = 10;
							break;
						}
					case ChartAxisDataType.CategoryDateTime:
						{
							// Sub-day labels use textFormatting as well, so the subTextFormatting
							// argument has no effect on category date-time axes.
							axisVM = new CategoryDateTimeAxisViewModel                           // category Axis
							{
								AxisTitle = axisTitle,
								TextFormatting = textFormatting,
								SubDayTextFormatting = textFormatting,
								AxisAlignment = (AxisAlignment)axisAlignment,
								AutoRange = AutoRange.Once,
								GrowBy = new DoubleRange(0.02, 0.02),
								MajorGridLinesBrush = null,
								DrawMajorBands = false,
								DrawMajorGridLines = false,
								DrawMinorGridLines = false,
								AxisBandsFill = null,
								Visibility = axisVisible,
								AutoTicks = true,
							};



							if (SeriseChartDataType == SeriseChartDataType.USAGE_TREND_HOUR)
							{
								axisVM.MaxAutoTicks = 36;
							}
							else if (SeriseChartDataType == SeriseChartDataType.COMM_CHARGE_STATUS)
							{
								// The "MM-dd" format replaces the caller's textFormatting for main
								// labels, while SubDayTextFormatting keeps the caller's value set
								// above.
								axisVM.MaxAutoTicks = 36;
								axisVM.TextFormatting = "MM-dd";
							}
							else if (SeriseChartDataType == SeriseChartDataType.USAGE_TREND_PERIOD)
							{
								axisVM.LabelProvider = new DatetimeLabelProvider(textFormatting);
							}
							toolbarAxisVM = axisVM;
							if (IsUseScrollBarPanel)
							{
								// The collapsed companion copies the visual settings but uses
								// AutoRange.Never, so its range only changes when
								// UpdateToolbarRange sets it from the series point count.
								var toolbarAxis = new CategoryDateTimeAxisViewModel
								{
									AxisTitle = (axisVM as CategoryDateTimeAxisViewModel).AxisTitle,
									TextFormatting = (axisVM as CategoryDateTimeAxisViewModel).TextFormatting,
									SubDayTextFormatting = (axisVM as CategoryDateTimeAxisViewModel).SubDayTextFormatting,
									AxisAlignment = (axisVM as CategoryDateTimeAxisViewModel).AxisAlignment,
									MajorGridLinesBrush = (axisVM as CategoryDateTimeAxisViewModel).MajorGridLinesBrush,
									DrawMajorBands = (axisVM as CategoryDateTimeAxisViewModel).DrawMajorBands,
									DrawMajorGridLines = (axisVM as CategoryDateTimeAxisViewModel).DrawMajorGridLines,
									DrawMinorGridLines = (axisVM as CategoryDateTimeAxisViewModel).DrawMinorGridLines,
									AxisBandsFill = (axisVM as CategoryDateTimeAxisViewModel).AxisBandsFill,
									Visibility = Visibility.Collapsed,
									AutoTicks = (axisVM as CategoryDateTimeAxisViewModel).AutoTicks,
									AutoRange = AutoRange.Never
								};

								toolbarAxisVM = toolbarAxis;
							}
							break;
						}
					case ChartAxisDataType.CategoryNumberic:
						{
							// Despite the category name this is a plain numeric axis with one
							// major tick per unit and 0.5% padding on each side.
							axisVM = new NumericAxisViewModel   // Numeric Axis
							{
								AxisTitle = axisTitle,
								AxisAlignment = (AxisAlignment)axisAlignment,
								AutoRange = AutoRange.Once,
								DrawMinorTicks = false,
								DrawMajorBands = false,
								DrawMajorGridLines = false,
								DrawMinorGridLines = false,
								Visibility = axisVisible,
								TickLabelsOffset = 1,
								AutoTicks = false,
								FontSize = 10,
								MajorDelta = 1,
								MinorDelta = 0.5,
								GrowBy = new DoubleRange(0.005, 0.005),
							};

							toolbarAxisVM = axisVM;
							if (IsUseScrollBarPanel)
							{
								var toolbarAxis = new NumericAxisViewModel   // Numeric Axis
								{
									Visibility = Visibility.Collapsed,
									DrawMinorTicks = (axisVM as NumericAxisViewModel).DrawMinorTicks,
									DrawMajorBands = (axisVM as NumericAxisViewModel).DrawMajorBands,
									DrawMajorGridLines = (axisVM as NumericAxisViewModel).DrawMajorGridLines,
									DrawMinorGridLines = (axisVM as NumericAxisViewModel).DrawMinorGridLines,
								};

								toolbarAxisVM = toolbarAxis;
							}
							break;
						}
					default:
						{
							LogUtil.AddLog($"No AxisDataType Implementation: {axisDataType}");
							return false;
						}
				}

				// The first X axis added to an empty list keeps its default Id and ignores axisId;
				// later axes take axisId, or a fresh GUID when it is blank, with no check for
				// duplicates. Example: adding "A" to an empty list and then "" leaves ids default
				// and a GUID.
				if (AxesXVMs.Count() != 0)
				{
					if (string.IsNullOrWhiteSpace(axisId))
					{
						LogUtil.AddLog($"X Axis - axisId is NULL. Generation Random One");

						axisId = Guid.NewGuid().ToString();
					}

					axisVM.Id = axisId;
				}

				AxesXVMs.Add(axisVM);
				// Added only while the panel flag is on, and without the id handling applied to
				// the main axis above.
				if (IsUseScrollBarPanel) ToolbarAxesXVMs.Add(toolbarAxisVM);

				return true;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
				return false;
			}
		}

		/// <summary>
		/// Builds one Y axis; only NumericDouble and NumericInt are supported, and the chart kind
		/// then adjusts formatting, ticks and padding. Series reach this axis through a matching
		/// YAxisId, so the id rules at the end of this method matter for InsertXyDataSeries.
		/// </summary>
		public bool AddYAxis(ChartAxisDataType axisDataType, ChartAxisType axisType, ChartAxisAlignment axisAlignment, string axisId = "", string axisTitle = "", string textFormatting = "", string subTextFormatting = "HH시mm분ss초", Visibility yxisVislble = Visibility.Visible, double maxvalue = 0)
		{
			try
			{
				IAxisViewModel axisVM = null;
				IAxisViewModel toolbarAxisVM = null;

				switch (axisDataType)
				{
					case ChartAxisDataType.NumericDouble:
						{
							// A blank textFormatting falls back to "N1", one decimal place; the
							// visible range limit is open-ended up to Double.MaxValue.
							axisVM = new NumericAxisViewModel   // Numeric Axis
							{
								AxisTitle = axisTitle,
								TextFormatting = string.IsNullOrWhiteSpace(textFormatting) ? "N1" : textFormatting,
								AxisAlignment = (AxisAlignment)axisAlignment,
								AutoRange = AutoRange.Once,
								MaxAutoTicks = 10,
								DrawMajorTicks = false,
								MajorDelta = 20,
								MinorDelta = 10,
								MajorGridLinesBrush = null,
								DrawMajorBands = false,
								DrawMajorGridLines = false,
								DrawMinorGridLines = false,
								AxisBandsFill = null,
								VisibleRangeLimit = new DoubleRange(0, Double.MaxValue),
								VisibleRangeLimitMode = RangeClipMode.Max,
								FontSize = 10,
								Visibility = yxisVislble
							};

							// GrowBy (0, 0.3) adds 30% headroom above the data and none below,
							// leaving room over the tallest bar.
							if (SeriseChartDataType == SeriseChartDataType.COMM_STATUS ||
								SeriseChartDataType == SeriseChartDataType.INSTALL_PROGRESS ||
								SeriseChartDataType == SeriseChartDataType.COMM_STATUS_OLDNEW)
							{
								axisVM.AutoTicks = false;
								axisVM.GrowBy = new DoubleRange(0, 0.3);
							}
							else if (SeriseChartDataType == SeriseChartDataType.USAGE_TREND_MONTH)
							{
								axisVM.AutoTicks = true;
								axisVM.MinorDelta = 0.5;
								axisVM.MaxAutoTicks = 3;
								axisVM.GrowBy = new DoubleRange(0, 0.1);
								axisVM.TextFormatting = "N1";
							}
							else if (SeriseChartDataType == SeriseChartDataType.USAGE_TREND_DAY ||
								SeriseChartDataType == SeriseChartDataType.COMM_CHARGE_STATUS)
							{
								// This is the only NumericDouble branch that sets Id inside the
								// switch, so here even the first Y axis carries axisId; in other
								// branches the first axis keeps its default Id.
								axisVM.Id = axisId;
								axisVM.Visibility = yxisVislble;
								axisVM.AutoTicks = true;
							}
							else if (SeriseChartDataType == SeriseChartDataType.USAGE_TREND_HOUR)
							{
								axisVM.AutoRange = AutoRange.Once;
							}
							else if (SeriseChartDataType == SeriseChartDataType.TOPOGRAPHYSECTION)
							{
								// The range is fixed from maxvalue with 20% headroom: maxvalue 50
								// gives 0 to 60, and the default maxvalue 0 gives 0 to 0; the axis
								// is forced visible regardless of yxisVislble.
								axisVM.VisibleRange = new DoubleRange(0, maxvalue + maxvalue * 0.2);
								axisVM.AutoTicks = true;
								axisVM.AutoRange = AutoRange.Once;
								axisVM.Visibility = Visibility.Visible;
							}
							else if (SeriseChartDataType == SeriseChartDataType.COMM_STATUS_PROJECTCOMPANY)
							{
								axisVM.GrowBy = new DoubleRange(0, 0.1);
							}

							toolbarAxisVM = axisVM;

							if (IsUseScrollBarPanel)
							{
								// The hidden companion copies Id as it stands now, before the id
								// assignment after the switch, and uses its own 5% top padding.
								var toolbarAxis = new NumericAxisViewModel
								{
									Id = (axisVM as NumericAxisViewModel).Id,
									AutoRange = (axisVM as NumericAxisViewModel).AutoRange,
									AxisAlignment = (axisVM as NumericAxisViewModel).AxisAlignment,
									DrawMajorBands = false,
									DrawMajorGridLines = false,
									DrawMinorGridLines = false,
									AxisBandsFill = (axisVM as NumericAxisViewModel).AxisBandsFill,
									Visibility = Visibility.Hidden,
									GrowBy = new DoubleRange(0, 0.05),
								};

								toolbarAxisVM = toolbarAxis;
							}
							break;
						}
					case ChartAxisDataType.NumericInt:
						{
							// Unlike NumericDouble, this branch sets Id from axisId at creation,
							// so the first integer Y axis also carries the caller's id; a blank
							// textFormatting becomes "N0".
							axisVM = new NumericAxisViewModel   // Numeric Axis
							{
								Id = axisId,
								AxisTitle = axisTitle,
								TextFormatting = string.IsNullOrWhiteSpace(textFormatting) ? "N0" : textFormatting,
								AxisAlignment = (AxisAlignment)axisAlignment,
								AutoRange = AutoRange.Once,
								MajorGridLinesBrush = null,
								DrawMajorBands = false,
								DrawMajorGridLines = false,
								DrawMinorGridLines = false,
								AxisBandsFill = null,
								FontSize = 12,
								Visibility = yxisVislble
							};

							// The listed chart kinds keep the base settings; of the others only
							// DETAIL_BLOCK and COMM_CHARGE_TREND get extra tuning.
							if (!(SeriseChartDataType == SeriseChartDataType.COMM_STATUS ||
								SeriseChartDataType == SeriseChartDataType.INSTALL_PROGRESS ||
								SeriseChartDataType == SeriseChartDataType.COMM_STATUS_WEEK ||
								SeriseChartDataType == SeriseChartDataType.COMM_STATUS_HOUR ||
								SeriseChartDataType == SeriseChartDataType.COMM_STATUS_OLDNEW))
							{
								if (SeriseChartDataType == SeriseChartDataType.DETAIL_BLOCK)
								{
									axisVM.AutoTicks = true;
									axisVM.MaxAutoTicks = 4;
									axisVM.GrowBy = new DoubleRange(0, 0.2);
								}
								else if (SeriseChartDataType == SeriseChartDataType.COMM_CHARGE_TREND)
								{
									axisVM.GrowBy = new DoubleRange(0, 0.3);
									axisVM.AutoTicks = true;
								}
							}

							toolbarAxisVM = axisVM;

							if (IsUseScrollBarPanel)
							{
								var toolbarAxis = new NumericAxisViewModel
								{
									Id = (axisVM as NumericAxisViewModel).Id,
									AutoRange = (axisVM as NumericAxisViewModel).AutoRange,
									AxisAlignment = (axisVM as NumericAxisViewModel).AxisAlignment,
									DrawMajorBands = false,
									DrawMajorGridLines = false,
									DrawMinorGridLines = false,
									AxisBandsFill = (axisVM as NumericAxisViewModel).AxisBandsFill,
									Visibility = Visibility.Hidden,
									GrowBy = new DoubleRange(0, 0.05),
								};

								toolbarAxisVM = toolbarAxis;
							}
							break;
						}
					default:
						{
							LogUtil.AddLog($"No AxisDataType Implementation: {axisDataType}");
							return false;
						}
				}

				// Same id rule as AddXAxis: an empty list leaves the axis's Id as set above, a
				// later axis with a blank id gets a random GUID.
				if (AxesYVMs.Count() != 0)
				{
					if (string.IsNullOrWhiteSpace(axisId))
					{
						LogUtil.AddLog($"Y Axis - axisId is NULL. Generation Random One");

						axisId = Guid.NewGuid().ToString();
					}

					axisVM.Id = axisId;
				}

				AxesYVMs.Add(axisVM);

				// The companion is appended only with the panel on; its Id is overwritten only
				// when the toolbar list already has entries.
				if (IsUseScrollBarPanel)
				{
					if (ToolbarAxesYVMs.Count() != 0)
					{
						if (string.IsNullOrWhiteSpace(axisId))
						{
							LogUtil.AddLog($"Y Axis - axisId is NULL. Generation Random One");

							axisId = Guid.NewGuid().ToString();
						}

						// axisId already holds any GUID made a few lines above, so main and
						// companion share one id; a second GUID is made only when the main list
						// was empty but the toolbar list was not.
						toolbarAxisVM.Id = axisId;
					}

					ToolbarAxesYVMs.Add(toolbarAxisVM);
				}

				return true;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
				return false;
			}
		}

		/// <summary>
		/// 축 값 범위 설정
		/// </summary>
		/// <param name="axisId"> 축 아이디 </param>
		/// <param name="axisType"> 축 종류 </param>
		/// <param name="visibleRange"> 보여지는 축 시작값, 끝 값</param>
		/// <param name="IsLimit"> 보여지는 축 리미트 사용여부 </param>
		/// <param name="limitRange"> 보여지는 축 리미트 시작값, 끝 값 </param>
		public bool AxisRangeSetting(string axisId, ChartAxisType axisType, DoubleRange visibleRange, bool IsLimit, DoubleRange limitRange, RangeClipMode limitMode = RangeClipMode.MinMax)
		{
			// Applies a fixed visible range, and optionally a range limit, to the first axis whose
			// Id matches; an unknown id changes nothing and still returns true.
			try
			{
				switch (axisType)
				{
					case ChartAxisType.X:
						{
							var axis = AxesXVMs.Where(c => c.Id == axisId).FirstOrDefault();

							if (axis != null)
							{
								// AutoRange.Once keeps SciChart from continuously recalculating
								// the range over the value assigned next.
								axis.AutoRange = AutoRange.Once;
								axis.VisibleRange = visibleRange;

								// Without IsLimit the axis keeps its existing limit and limit
								// mode; the toolbar companion axes are never updated here.
								if (IsLimit)
								{
									axis.VisibleRangeLimitMode = limitMode;
									axis.VisibleRangeLimit = limitRange;
								}
							}

							break;
						}
					case ChartAxisType.Y:
						{
							var axis = AxesYVMs.Where(c => c.Id == axisId).FirstOrDefault();

							if (axis != null)
							{
								axis.AutoRange = AutoRange.Once;
								axis.VisibleRange = visibleRange;

								if (IsLimit)
								{
									axis.VisibleRangeLimitMode = limitMode;
									axis.VisibleRangeLimit = limitRange;
								}
							}

							break;
						}
					default:
						{
							LogUtil.AddLog($"No axisType Implementation: {axisType}");
							return false;
						}
				}

				return true;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
				return false;
			}
		}
		/// <summary>
		/// Picks the cursor tooltip style by SeriseChartToolTipType only; any type without its own
		/// branch falls through to the Day_KeyValue style.
		/// </summary>
		public void SetChartSeriesCursorTooltip()
		{
			if (SeriseChartToolTipType == SeriseChartToolTipType.USAGE_TREND_DAY)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_UsageTrendByDay"];
			}
			else if (SeriseChartToolTipType == SeriseChartToolTipType.USAGE_TREND_HOUR)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_UsageTrendByHour"];
			}
			else if (SeriseChartToolTipType == SeriseChartToolTipType.COMM_CHARGE_STATUS)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_CommTax_KeyValue"];
			}
			else if (SeriseChartToolTipType == SeriseChartToolTipType.COMM_STATUS_OLDNEW)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_CommStatus_OldNew"];
			}
			else if (SeriseChartToolTipType == SeriseChartToolTipType.INSTALL_PROGRESS)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_WorkProgress"];
			}
			else if (SeriseChartToolTipType == SeriseChartToolTipType.COMM_CHARGE_TREND)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_CommChargeTrend"];
			}
			else if(SeriseChartToolTipType == SeriseChartToolTipType.COMM_STATUS_HOUR)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_Hour_KeyValue"];
			}
			else if (SeriseChartToolTipType == SeriseChartToolTipType.COMM_STATUS_WEEK)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_Week_KeyValue"];
			}
			else if(SeriseChartToolTipType == SeriseChartToolTipType.COMM_STATUS_MONTH)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_Month_KeyValue"];
			}
			else if (SeriseChartToolTipType == SeriseChartToolTipType.USAGE_TREND_PERIOD)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_UsageTrendByPeriod"];
			}
			else if (SeriseChartToolTipType == SeriseChartToolTipType.TOPOGRAPHYSECTION)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_Topographysection"];
			}
			else if (SeriseChartToolTipType == SeriseChartToolTipType.BASE_CATEGORY_KEYVALUE)
			{
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_CategoryFormatKeyValue"];
			}
			else
			{
				// WPF's ResourceDictionary indexer returns null for a missing key, so a missing
				// key leaves the style null instead of throwing.
				ChartCursorTooltipStyle = (Style)_resourceDictionary["SeriesChartCursorTooltipStyle_Day_KeyValue"];
			}
		}

		/// <summary>
		/// Disposes each data series that implements IDisposable before emptying the list; null
		/// entries and null data series are skipped through the null-conditional calls.
		/// </summary>
		public void ClearRenderableSeriesVM()
		{
			if (RenderableSeriesVMs != null)
			{
				// ToList snapshots the collection so the loop is not affected by changes to
				// RenderableSeriesVMs during disposal.
				foreach (var renderableSeriesVM in RenderableSeriesVMs.ToList())
				{
					(renderableSeriesVM?.DataSeries as IDisposable)?.Dispose();
				}

				RenderableSeriesVMs.Clear();
			}
		}

		/// <summary>
		/// Wraps the values in a typed XyDataSeries chosen by dataType, wraps that in a line, bar
		/// or stacked-bar series chosen by chartType, tunes it for SeriseChartDataType and appends
		/// it; the series is added only at the end of a chart-type branch, so any failure leaves
		/// RenderableSeriesVMs unchanged.
		/// </summary>
		public bool InsertXyDataSeries<TX, TY>(SeriesChartDataType dataType, IEnumerable<TX> xData, IEnumerable<TY> yData, IEnumerable<IPointMetadata> metaData, ChartGraphType chartType, Brush chartFillBrush, Color chartStrokeColor, string seriesName = "", string stackedGroupId = "", string axisid = "", bool isDash = false)
		{
			try
			{
				IDataSeries dataSeries = null;
				// Data is appended as given without sorting first, so each series allows unsorted X
				// values from its creation, or the append fails.
				switch (dataType)
				{
					case SeriesChartDataType.DoubleDouble:
						{
							// Create the data-source. We're using a type-safe XyDataSeries with X and Y values.
							var dataS = new XyDataSeries<double, double>
							{
								SeriesName = seriesName,
								AcceptsUnsortedData = true
							};
							// Cast unboxes each element, so TX and TY must already be the target
							// types: passing ints for DoubleDouble throws InvalidCastException
							// during Append, which the catch logs before returning false.
							var xCast = xData.Cast<double>();
							var yCast = yData.Cast<double>();
							dataS.Append(xCast, yCast, metaData);
							dataSeries = dataS;
							
							break;
						}
					// Percent variants build the same series type as their plain counterparts; the
					// distinction does not change the data here.
					case SeriesChartDataType.DoublePercent:
						{
							// Create the data-source. We're using a type-safe XyDataSeries with X and Y values.
							var dataS = new XyDataSeries<double, double>
							{
								SeriesName = seriesName,
								AcceptsUnsortedData = true
							};
							var xCast = xData.Cast<double>();
							var yCast = yData.Cast<double>();
							dataS.Append(xCast, yCast, metaData);
							dataSeries = dataS;
							break;
						}
					case SeriesChartDataType.IntInt:
						{
							var dataS = new XyDataSeries<int, int>
							{
								SeriesName = seriesName,
								AcceptsUnsortedData = true
							};
							var xCast = xData.Cast<int>();
							var yCast = yData.Cast<int>();
							dataS.Append(xCast, yCast, metaData);
							dataSeries = dataS;
							break;
						}
					case SeriesChartDataType.IntPercent:
						{
							// Create the data-source. We're using a type-safe XyDataSeries with X and Y values.
							var dataS = new XyDataSeries<int, double>
							{
								SeriesName = seriesName,
								AcceptsUnsortedData = true
							};
							var xCast = xData.Cast<int>();
							var yCast = yData.Cast<double>();
							dataS.Append(xCast, yCast, metaData);
							dataSeries = dataS;
							break;
						}
					// Month, day, hour and plain date-time data all become one DateTime-by-double
					// series; the time granularity is expressed only through the axis settings.
					case SeriesChartDataType.MonthDouble:
					case SeriesChartDataType.DayDouble:
					case SeriesChartDataType.HourDouble:
					case SeriesChartDataType.DateTimeDouble:
						{
							var dataS = new XyDataSeries<DateTime, double>
							{
								SeriesName = seriesName,
								AcceptsUnsortedData = true
							};
							var xCast = xData.Cast<DateTime>();
							var yCast = yData.Cast<double>();
							dataS.Append(xCast, yCast, metaData);
							dataSeries = dataS;
							break;
						}
					case SeriesChartDataType.MonthPercent:
					case SeriesChartDataType.DayPercent:
					case SeriesChartDataType.HourPercent:
					case SeriesChartDataType.DateTimePercent:
						{
							// Create the data-source. We're using a type-safe XyDataSeries with X and Y values.
							var dataS = new XyDataSeries<DateTime, double>
							{
								SeriesName = seriesName,
								AcceptsUnsortedData = true
							};
							var xCast = xData.Cast<DateTime>();
							var yCast = yData.Cast<double>();
							dataS.Append(xCast, yCast, metaData);
							dataSeries = dataS;
							break;
						}
					case SeriesChartDataType.MonthInt:
					case SeriesChartDataType.DayInt:
					case SeriesChartDataType.HourInt:
					case SeriesChartDataType.DateTimeInt:
						{
							var dataS = new XyDataSeries<DateTime, int>
							{
								SeriesName = seriesName,
								AcceptsUnsortedData = true
							};
							var xCast = xData.Cast<DateTime>();
							var yCast = yData.Cast<int>();
							dataS.Append(xCast, yCast, metaData);
							dataSeries = dataS;
							break;
						}
					default:
						{
							LogUtil.AddLog($"No DataType Implementation: {dataType}");
							return false;
						}
				}

				// An unsupported chart type is logged and returns false after the data series has
				// been built but before anything is added.
				IRenderableSeriesViewModel renderableSeries = null;
				switch (chartType)
				{
					case ChartGraphType.Line:            // Simple Line Chart
						{
							renderableSeries = new LineRenderableSeriesViewModel
							{
								StrokeThickness = ConstLibChart.kChartStrokeThickness,
								Stroke = chartStrokeColor,
								DataSeries = dataSeries
							};
							// Only these chart kinds bind the line to a named Y axis; for the rest
							// YAxisId keeps its default and the line plots against the axis that
							// carries the default id.
							if ((SeriseChartDataType.ALL_BLOCK == SeriseChartDataType) || (SeriseChartDataType.DETAIL_BLOCK == SeriseChartDataType) || (SeriseChartDataType.COMM_CHARGE_TREND == SeriseChartDataType) || (SeriseChartDataType.USAGE_TREND_DAY == SeriseChartDataType) || (SeriseChartDataType.COMM_STATUS_PROJECTCOMPANY == SeriseChartDataType))
							{
								renderableSeries.YAxisId = axisid;
							}
							else if (SeriseChartDataType.USAGE_TREND_PERIOD == SeriseChartDataType)
							{
								renderableSeries.StrokeThickness = 1;
							}
							// The dash pattern 10 on, 3 off is in units of stroke thickness.
							if (isDash == true)
							{
								(renderableSeries as LineRenderableSeriesViewModel).StrokeDashArray = new double[] { 10, 3 };
							}
							RenderableSeriesVMs.Add(renderableSeries);
							break;
						}
					case ChartGraphType.Bar:            // Bar Chart
						{
							renderableSeries = new ColumnRenderableSeriesViewModel
							{
								Stroke = chartStrokeColor,
								Fill = chartFillBrush,
								DataPointWidth = 0.5,
								UseUniformWidth = true,
								AntiAliasing = true,
								ZeroLineY = 0,
								IncludeTooltipModifier = true,
								DataSeries = dataSeries,
								PaletteProvider = null,
							};
							// Bars start from ZeroLineY 0 at half a data point width; the chart
							// kind may swap in GraphPaletteProvider, narrow hourly bars to 0.2 or
							// attach the series to axisid.
							if ((SeriseChartDataType.COMM_STATUS_OLDNEW == SeriseChartDataType) || (SeriseChartDataType.USAGE_TREND_MONTH == SeriseChartDataType))
							{
								renderableSeries.PaletteProvider = new GraphPaletteProvider(SeriseChartDataType);
							}
							else if (SeriseChartDataType.USAGE_TREND_HOUR == SeriseChartDataType)
							{
								(renderableSeries as ColumnRenderableSeriesViewModel).DataPointWidth = 0.2;
								(renderableSeries as ColumnRenderableSeriesViewModel).DrawNaNAs = LineDrawMode.ClosedLines;
							}
							else if (SeriseChartDataType.USAGE_TREND_PERIOD == SeriseChartDataType)
							{
								renderableSeries.YAxisId = axisid;
							}
							RenderableSeriesVMs.Add(renderableSeries);

							break;
						}
					case ChartGraphType.StackBar:            // Stack Bar Chart
						{
							// Series with the same StackedGroupId stack on top of each other,
							// while different group ids sit side by side.
							renderableSeries = new StackedColumnRenderableSeriesViewModel
							{
								Stroke = chartStrokeColor,
								Fill = chartFillBrush,
								DataPointWidth = 0.5,
								ShowLabel = false,//차트에 표시할 Data 표시 유무
								StackedGroupId = stackedGroupId,
								DataSeries = dataSeries,
								IsSelected = false,
							};
							// Only one branch applies: a palette provider, a named Y axis, or
							// narrower bars at 0.3, 0.5 or 0.8 of a data point width, depending on
							// the chart kind.
							if ((SeriseChartDataType.COMM_STATUS_OLDNEW == SeriseChartDataType) || (SeriseChartDataType.USAGE_TREND_MONTH == SeriseChartDataType))
							{
								renderableSeries.PaletteProvider = new GraphPaletteProvider(SeriseChartDataType);
							}
							else if (SeriseChartDataType.ALL_BLOCK == SeriseChartDataType)
							{
								renderableSeries.YAxisId = axisid;
							}
							else if (SeriseChartDataType.DETAIL_BLOCK == SeriseChartDataType)
							{
								renderableSeries.YAxisId = axisid;
							}
							else if ((SeriseChartDataType.COMM_CHARGE_TREND == SeriseChartDataType) || (SeriseChartDataType.COMM_CHARGE_STATUS == SeriseChartDataType))
							{
								renderableSeries.YAxisId = axisid;
								(renderableSeries as StackedColumnRenderableSeriesViewModel).StackedGroupId = stackedGroupId;
								(renderableSeries as StackedColumnRenderableSeriesViewModel).DataPointWidth = 0.3;
								(renderableSeries as StackedColumnRenderableSeriesViewModel).UseUniformWidth = true;
							}
							else if (SeriseChartDataType.USAGE_TREND_DAY == SeriseChartDataType)
							{
								renderableSeries.YAxisId = axisid;
								(renderableSeries as StackedColumnRenderableSeriesViewModel).DataPointWidth = 0.5;
								(renderableSeries as StackedColumnRenderableSeriesViewModel).UseUniformWidth = true;
							}
							else if (SeriseChartDataType.COMM_STATUS_PROJECTCOMPANY == SeriseChartDataType)
							{
								(renderableSeries as StackedColumnRenderableSeriesViewModel).DataPointWidth = 0.8;
								(renderableSeries as StackedColumnRenderableSeriesViewModel).UseUniformWidth = true;
							}
							RenderableSeriesVMs.Add(renderableSeries);
							break;
						}
					default:
						{
							LogUtil.AddLog($"No ChartType Implementation: {chartType}");
							return false;
						}
				}

				return true;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
				return false;
			}
		}
		/// <summary>
		/// Only X1, Y1 and YAxisId carry over from each input into a new MarkerAnnotation, so every
		/// other setting on the inputs is dropped.
		/// </summary>
		public bool InsertAnnotaionData(IEnumerable<IAnnotationViewModel> annotaionData)
		{
			try
			{
				// Select is deferred, so the marker objects are built when AddRange enumerates the
				// sequence, and a null input sequence throws at this call and is caught below.
				var basicMakers = annotaionData.Select(c =>
				{
					MarkerAnnotation a = new MarkerAnnotation { X1 = c.X1, Y1 = c.Y1, YAxisId = c.YAxisId };
					return a;
				});

				AnnotationVMs.AddRange(basicMakers);

				return true;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
				return false;
			}
		}

		/// <summary>
		/// Unlike InsertAnnotaionData, the given annotation view models are added as they are,
		/// keeping all of their settings.
		/// </summary>
		public bool InsertProjectAnnotaionData(IEnumerable<IAnnotationViewModel> annotaionData)
		{
			try
			{
				var basicMakers = annotaionData;

				AnnotationVMs.AddRange(basicMakers);

				return true;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
				return false;
			}
		}

		/// <summary>
		/// Sets each Y axis range from the first series bound to it by YAxisId, with 20% headroom,
		/// and leaves axes without a bound series unchanged; other series on the same axis are
		/// ignored and may exceed the range.
		/// </summary>
		public void YaxisVisibleRangeInitialize()
		{
			try
			{
				foreach (var yaxis in AxesYVMs)
				{
					// Series whose YAxisId was never set match an axis that still has the default
					// Id.
					var serise = RenderableSeriesVMs.FirstOrDefault(c => c.YAxisId == yaxis.Id);

					if (serise != null)
					{
						var Min = Convert.ToDouble(serise.DataSeries.YMin);
						var Max = Convert.ToDouble(serise.DataSeries.YMax);
						// The lower bound stays at 0 unless data goes negative. Example: YMin -10
						// and YMax 50 give -12 to 60; YMin 5 and YMax 40 give 0 to 48.
						var testMin = Min < 0 ? Min * 1.2 : 0;
						var testMax = Max * 1.2;

						yaxis.VisibleRange = new DoubleRange(testMin, testMax);
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		/// <summary>
		/// 범례 체크ic 변경시 이벤트
		/// </summary>
		/// <param name="chart"></param>
		private void LegendItemAllCheckedChange(SciChartSurface chart)
		{
			try
			{
				// Finds the first LegendModifier in the surface's modifier group; a surface whose
				// ChartModifier is not a ModifierGroup is left alone.
				if (chart.ChartModifier is ModifierGroup modifiers)
				{
					var series = modifiers.ChildModifiers
						.OfType<LegendModifier>().FirstOrDefault()?
						.LegendData?.SeriesInfo;
					if (series == null) return;

					// 전체 가시성 토글
					bool allVisible = series.All(s => s.IsVisible);

					// All visible hides every series; any hidden series makes every series
					// visible. Example: three series with one hidden become all visible.
					foreach (var info in series)
						info.IsVisible = !allVisible;
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		#region 툴바
		/// <summary>
		/// 툴바 범위 업데이트
		/// </summary>
		public void UpdateToolbarRange()
		{
			// Runs only when the first toolbar X axis is a category date-time axis; any other
			// axis, or an empty toolbar list, returns at once.
			if (!(ToolbarAxesXVMs.FirstOrDefault() is CategoryDateTimeAxisViewModel xAxis))
				return;

			// RenderableSeriesVMs의 가장 큰 count 값 찾기
			int maxCount = RenderableSeriesVMs
				.Where(x => x.DataSeries != null)
				.Select(x => x.DataSeries.Count)
				.DefaultIfEmpty(0)
				.Max();

			// Category axes are index-based, so the range covers point indexes: series with 24 and
			// 30 points give IndexRange(0, 29). DefaultIfEmpty keeps Max from throwing when there
			// are no series, and a count of 0 leaves the range unchanged.
			if (maxCount > 0)
			{
				xAxis.VisibleRange = new IndexRange(0, maxCount - 1);
			}
		}
		#endregion

		/// <summary>
		/// Raised from OnChartMouseLeftButtonDown with the DateTime under the pointer, and only
		/// while IsUseAxisClickEvent is true.
		/// </summary>
		public event EventHandler<ChartAxisClickEventArgs> ChartAxisClicked;

		/// <summary>
		/// The null-conditional Invoke makes raising the event a no-op with no subscribers; derived
		/// classes can override this to act before or instead of raising.
		/// </summary>
		protected virtual void OnChartAxisClicked(ChartAxisClickEventArgs args)
		{
			ChartAxisClicked?.Invoke(this, args);
		}
		#endregion
	}

}
