// ReSharper disable UnusedMemberInSuper.Global
// ReSharper disable VirtualMemberNeverOverridden.Global
// ReSharper disable NotAccessedField.Local
// ReSharper disable InconsistentNaming

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using SciChart.Charting.Model.DataSeries;

// DTO 표시목적만 하기 때문에 epoch화 하지 않는 것 컨셉
namespace NorveVio;

/// <summary>
/// Display-only view model for period-based communication status analysis by ISP type, where rows
/// of CommunicationStatusPeriodRowData feed a list, six summary labels and a line chart. Assigning
/// SelectedItem does all the work: it takes first-minus-last differences of six rates from the row
/// and rebuilds every summary label. It also rebuilds the chart from that row's
/// CommunicationHistoryTotalDtoVM collection. TrendType picks the header format, the chart data and
/// tooltip types, and the X-axis format, but its setter rebuilds nothing, so the chart keeps the
/// TrendType that was current when the row was selected. Dynamic column headers are built on each
/// read from the first row's dates, and reading them also updates DynamicColumnCount.
/// </summary>
public class AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel : ServiceBaseViewModel
{
    #region 멤버변수-ViewModels

    #endregion

    #region 멤버변수-Properties

    /// <summary>
    /// Holds the name of the row property CommunicationHistoryTotalDtoVM, the per-row collection
    /// from which both the header dates and the chart points are taken.
    /// </summary>
    private string _bindingPath = @"CommunicationHistoryTotalDtoVM";

    private IEnumerable<CommunicationStatusPeriodRowData> _communicationStatusPeriodRowData;
    
    private CommunicationStatusPeriodRowData _selectedItem;

    private TrendType _trendType;
    /// <summary>
    /// Written as a side effect of reading DynamicColumnHeaderSequence, so it is only current after
    /// that getter has run.
    /// </summary>
    private int _dynamicColumnCount;
        
    private IEnumerable<object> _dynamicColumnHeaderSequence;
        
    private bool _dynamicColumnNoti;

    /// <summary>
    /// Replaced with a new chart view model on every SelectedItem assignment rather than updated in
    /// place.
    /// </summary>
    private SeriesChartViewModel _commStatusAnalysisByDayChartVM;

    #region 통신현황 분석 - 통신현황요약(Percent 단위)
    /// <summary>
    /// Placeholders shown before any selection: no value, ratio 0 and empty unit. The SelectedItem
    /// setter replaces all six with "%" units and the increase/decrease icon visible.
    /// </summary>
    private LabelValueRatioItemViewModel _commStatusByRcvLabel = new(label: Res.common_ReceiveRate, value: null, ratio: default, null, isIncreased: null, unit: "", ratioUnit: "%") { IsValueNumericInteger = false, IsRatioNumericInteger = false };
    private LabelValueRatioItemViewModel _commStatusByGumchimLabel = new(label: Res.common_MeterRate, value: null, ratio: default, null, isIncreased: null, unit: "", ratioUnit: "%") { IsValueNumericInteger = false, IsRatioNumericInteger = false };
    private LabelValueRatioItemViewModel _commStatusByCommLabel = new(label: Res.common_CommunicationRate, value: null, ratio: default, null, isIncreased: null, unit: "", ratioUnit: "%") { IsValueNumericInteger = false, IsRatioNumericInteger = false };
    private LabelValueRatioItemViewModel _commStatusByRegAckLabel = new(label: @"응답율", value: null, ratio: default, null, isIncreased: null, unit: "", ratioUnit: "%") { IsValueNumericInteger = false, IsRatioNumericInteger = false };
    private LabelValueRatioItemViewModel _commStatusByRegAckSuccessLabel = new(label: @"응답-성공율", value: null, ratio: default, null, isIncreased: null, unit: "", ratioUnit: "%") { IsValueNumericInteger = false, IsRatioNumericInteger = false };
    private LabelValueRatioItemViewModel _commStatusByRegAckFailLabel = new(label: @"응답-실패율", value: null, ratio: default, null, isIncreased: null, unit: "", ratioUnit: "%") { IsValueNumericInteger = false, IsRatioNumericInteger = false };
    #endregion
    
    #endregion
        
    #region 생성자

    /// <summary>
    /// parentViewModel may be null, which is also the default, and is passed straight to the base
    /// class.
    /// </summary>
    public AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = @"통신관리 통신현황 기간별 분석 - 통신타입별 DTO VM";
        MainVM = ViewModelMain.Instance;
    }

    #endregion

    #region 프로퍼티

    public ViewModelMain MainVM { get; init; }

    #region DB 스키마

    public UserItemInfo UserInfo { get; set; }

    #endregion

    public IEnumerable<CommunicationStatusPeriodRowData> CommunicationStatusPeriodRowData
    {
        get => _communicationStatusPeriodRowData;
        set => SetProperty(ref _communicationStatusPeriodRowData, value);
    }

    /// <summary>
    /// Holds the row chosen in the list; its setter drives the summary labels and the chart.
    /// </summary>
    public CommunicationStatusPeriodRowData SelectedItem
    {
        get => _selectedItem;
        set
        {
            // Differences start at zero, so a null selection yields labels showing "0.0" with
            // ratio 0 and no direction flag.
            var rcvRateDiff = 0D;
            var gumchimRateDiff = 0D;
            var commRateDiff = 0D;
            var regAckRateDiff = 0D;
            var regAckSuccessRateDiff = 0D;
            var regAckFailRateDiff = 0D;

            if (SetProperty(ref _selectedItem, value))
            {
                if (_selectedItem is not null)
                {
                    // First minus Last, so a positive difference means the first value of the
                    // period was higher than the last.
                    rcvRateDiff = _selectedItem.FirstRcvRate - _selectedItem.LastRcvRate;
                    gumchimRateDiff = _selectedItem.FirstGumchimRate - _selectedItem.LastGumchimRate;
                    commRateDiff = _selectedItem.FirstCommRate - _selectedItem.LastCommRate;
                    regAckRateDiff = _selectedItem.FirstRegAckRate - _selectedItem.LastRegAckRate;
                    regAckSuccessRateDiff = _selectedItem.FirstRegAckSuccessRate - _selectedItem.LastRegAckSuccessRate;
                    regAckFailRateDiff = _selectedItem.FirstRegAckFailRate - _selectedItem.LastRegAckFailRate;
                }
            }

            // Each label shows the absolute difference as text with one decimal ("n1") and again
            // as a number, with the row's Last rate as ratio. Direction comes from the row's
            // Is...Increased flag, not from the sign. Example: FirstRcvRate 92.5 and LastRcvRate
            // 95.0 give a difference of -2.5, so value "2.5", ratio 95.0 and numeric 2.5. These
            // rebuilds sit outside the SetProperty check, so they run on every assignment.
            CommStatusByRcvLabel            = new LabelValueRatioItemViewModel(label: Res.common_ReceiveRate,       value: rcvRateDiff < 0 ? (rcvRateDiff * -1).ToString("n1") : rcvRateDiff.ToString("n1"),                ratio: _selectedItem is null ? 0D : _selectedItem.LastRcvRate,                rcvRateDiff < 0 ? rcvRateDiff * -1 : rcvRateDiff,                                  isIncreased: _selectedItem?.IsRcvRateIncreased,                unit: "%", ratioUnit: "%"){IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true};        
            CommStatusByGumchimLabel        = new LabelValueRatioItemViewModel(label: Res.common_MeterRate,         value: gumchimRateDiff < 0 ? (gumchimRateDiff * -1).ToString("n1") : gumchimRateDiff.ToString("n1"),  ratio: _selectedItem is null ? 0D : _selectedItem.LastGumchimRate,           gumchimRateDiff < 0 ? gumchimRateDiff * -1 : gumchimRateDiff,                      isIncreased: _selectedItem?.IsGumchimRateIncreased,            unit: "%", ratioUnit: "%"){IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true};         
            CommStatusByCommLabel           = new LabelValueRatioItemViewModel(label: Res.common_CommunicationRate, value: commRateDiff < 0   ? (commRateDiff * -1).ToString("n1") : commRateDiff.ToString("n1"),      ratio: _selectedItem is null ? 0D : _selectedItem.LastCommRate,              commRateDiff < 0 ? commRateDiff * -1 : commRateDiff,                               isIncreased: _selectedItem?.IsCommRateIncreased,                unit: "%", ratioUnit: "%"){IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true};         
            CommStatusByRegAckLabel         = new LabelValueRatioItemViewModel(label: @"응답율",                     value: regAckRateDiff < 0 ? (regAckRateDiff * -1).ToString("n1") : regAckRateDiff.ToString("n1"),          ratio: _selectedItem is null ? 0D : _selectedItem.LastRegAckRate,            regAckRateDiff < 0 ? regAckRateDiff * -1 : regAckRateDiff,                         isIncreased: _selectedItem?.IsRegAckRateIncreased,              unit: "%", ratioUnit: "%"){IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true};         
            CommStatusByRegAckSuccessLabel  = new LabelValueRatioItemViewModel(label: @"응답-성공율",                 value: regAckSuccessRateDiff < 0 ? (regAckSuccessRateDiff * -1).ToString("n1") : regAckSuccessRateDiff.ToString("n1"),  ratio: _selectedItem is null ? 0D : _selectedItem.LastRegAckSuccessRate,  regAckSuccessRateDiff < 0 ? regAckSuccessRateDiff * -1 : regAckSuccessRateDiff,    isIncreased: _selectedItem?.IsRegAckSuccessRateIncreased,      unit: "%", ratioUnit: "%"){IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true};         
            CommStatusByRegAckFailLabel     = new LabelValueRatioItemViewModel(label: @"응답-실패율",                 value: regAckFailRateDiff < 0 ? (regAckFailRateDiff * -1).ToString("n1") : regAckFailRateDiff.ToString("n1"),  ratio: _selectedItem is null ? 0D : _selectedItem.LastRegAckFailRate,     regAckFailRateDiff < 0 ? regAckFailRateDiff * -1 : regAckFailRateDiff,             isIncreased: _selectedItem?.IsRegAckFailRateIncreased,         unit: "%", ratioUnit: "%"){IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true};         

            // Uses the current TrendType, so set TrendType before selecting a row if the chart
            // should match it.
            CommStatusAnalysisByDayChartVM = SeriseChartInit(_selectedItem);
        }
    }

    public TrendType TrendType
    {
        get => _trendType;
        set => SetProperty(ref _trendType, value);
    }

    public int DynamicColumnCount
    {
        get => _dynamicColumnCount;
        set => SetProperty(ref _dynamicColumnCount, value);
    }

    public string BindingPath
    {
        get => _bindingPath;
        set => SetProperty(ref _bindingPath, value);
    }

    /// <summary>
    /// Recomputed on every read, with no cached value. It returns an empty sequence when there are
    /// no rows, and otherwise the BaseDateTime values of the first row's dtos in their stored
    /// order, unsorted.
    /// </summary>
    public IEnumerable<object> DynamicColumnHeaderSequence
    {
        get
        {
            var headerSequence = Enumerable.Empty<object>();
            // Without this guard, First() would throw on an empty collection.
            if (CommunicationStatusPeriodRowData.IsNullOrEmpty())
            {
                return headerSequence;
            }

            // Only the first row's dates become headers for every row. If that row's collection is
            // null or empty, MakeDataItemDateTimeHeader throws ArgumentNullException, and the
            // exception escapes this getter.
            headerSequence = MakeDataItemDateTimeHeader(CommunicationStatusPeriodRowData.First().CommunicationHistoryTotalDtoVM);
                
            // Side effect: each read pushes the header count into DynamicColumnCount.
            DynamicColumnCount = headerSequence.Count();
            return headerSequence;
        }
    }

    public bool DynamicColumnNoti
    {
        get => _dynamicColumnNoti;
        set => SetProperty(ref _dynamicColumnNoti, value);
    }

    /// <summary>
    /// Date format for the dynamic column headers: "MM-dd" for daily and any unlisted trend, "yyyy년
    /// MM월" for yearly and "MM월" for monthly.
    /// </summary>
    public string HeaderFormatString
    {
        get
        {
            if (TrendType == TrendType.일별)
            {
                return "MM-dd";
            }

            if (TrendType == TrendType.연별)
            {
                return "yyyy년 MM월";
            }

            if (TrendType == TrendType.월별)
            {
                return "MM월";
            }

            return "MM-dd";
        }
    }

    /// <summary>
    /// Every branch, including the fallback, returns DATE, so TrendType does not change the result.
    /// </summary>
    public HeaderSequenceType HeaderSequenceType
    {
        get
        {
            if (TrendType == TrendType.일별)
            {
                return HeaderSequenceType.DATE;
            }

            if (TrendType == TrendType.연별)
            {
                return HeaderSequenceType.DATE;
            }

            if (TrendType == TrendType.월별)
            {
                return HeaderSequenceType.DATE;
            }

            return HeaderSequenceType.DATE;
        }
    }

    #region 통신현황 분석 - 통신현황요약(Percent 단위)
    /// <summary>
    /// Receive-rate summary label; replaced whole by the SelectedItem setter rather than mutated.
    /// </summary>
    public LabelValueRatioItemViewModel CommStatusByRcvLabel
    {
        get => _commStatusByRcvLabel;
        set => SetProperty(ref _commStatusByRcvLabel, value);
    }
    public LabelValueRatioItemViewModel CommStatusByGumchimLabel
    {
        get => _commStatusByGumchimLabel;
        set => SetProperty(ref _commStatusByGumchimLabel, value);
    }

    public LabelValueRatioItemViewModel CommStatusByCommLabel
    {
        get => _commStatusByCommLabel;
        set => SetProperty(ref _commStatusByCommLabel, value);
    }
    public LabelValueRatioItemViewModel CommStatusByRegAckLabel
    {
        get => _commStatusByRegAckLabel;
        set => SetProperty(ref _commStatusByRegAckLabel, value);
    }

    public LabelValueRatioItemViewModel CommStatusByRegAckSuccessLabel
    {
        get => _commStatusByRegAckSuccessLabel;
        set => SetProperty(ref _commStatusByRegAckSuccessLabel, value);
    }

    public LabelValueRatioItemViewModel CommStatusByRegAckFailLabel
    {
        get => _commStatusByRegAckFailLabel;
        set => SetProperty(ref _commStatusByRegAckFailLabel, value);
    }
    #endregion
    
    #region 통신현황 분석 - 통신현황 차트(Percent 단위)
    
    /// <summary>
    /// Chart bound to the view; set only through SelectedItem in this class.
    /// </summary>
    public SeriesChartViewModel CommStatusAnalysisByDayChartVM
    {
        get => _commStatusAnalysisByDayChartVM;
        set => SetProperty(ref _commStatusAnalysisByDayChartVM, value);
    }
    
    /// <summary>
    /// Builds a new chart for the given row. Daily and any unlisted trend use COMM_STATUS_HOUR with
    /// BASE_KEYVALUE tooltips, monthly uses COMM_STATUS with COMM_STATUS_WEEK, and yearly uses
    /// COMM_STATUS_MONTH for both. It adds one DateTime X axis and one percent Y axis, then, when
    /// dto is not null, adds three line series for receive, meter and communication rates.
    /// </summary>
    public SeriesChartViewModel SeriseChartInit(CommunicationStatusPeriodRowData dto)
    {
        var chartVM = new SeriesChartViewModel()
        {
            ChartTitle = "",
        };
        if (chartVM is not null)
        {
            if (TrendType == TrendType.일별)
            {
                chartVM = new SeriesChartViewModel(
                    parent: this,
                    dataType: SeriseChartDataType.COMM_STATUS_HOUR,
                    tooltiptype: SeriseChartToolTipType.BASE_KEYVALUE)
                {
                    ChartTitle = ""
                };
            }
                
            else if (TrendType == TrendType.월별)
            {
                chartVM = new SeriesChartViewModel(
                    parent: this,
                    dataType: SeriseChartDataType.COMM_STATUS,
                    tooltiptype: SeriseChartToolTipType.COMM_STATUS_WEEK)
                {
                    ChartTitle = ""
                };
            }
            else if (TrendType == TrendType.연별)
            {
                chartVM = new SeriesChartViewModel(
                    parent: this,
                    dataType: SeriseChartDataType.COMM_STATUS_MONTH,
                    tooltiptype: SeriseChartToolTipType.COMM_STATUS_MONTH)
                {
                    ChartTitle = ""
                };
            }
            else
            {
                chartVM = new SeriesChartViewModel(
                    parent: this,
                    dataType: SeriseChartDataType.COMM_STATUS_HOUR,
                    tooltiptype: SeriseChartToolTipType.BASE_KEYVALUE)
                {
                    ChartTitle = ""
                };
            }
        }


        // Clearing first leaves the chart with exactly the one X and one Y axis added below.
        chartVM.ClearAxesX();
        chartVM.ClearAxesY();
        
        // Stays empty for an unlisted trend. Monthly and yearly both use "MM월", unlike
        // HeaderFormatString, which gives yearly "yyyy년 MM월".
        string resXDataSeriesFormat = "";
        
        if (TrendType == TrendType.일별)    // 일별
        {
            resXDataSeriesFormat = "MM-dd";
        }
        else if (TrendType == TrendType.월별)    // 월별
        {
            resXDataSeriesFormat = "MM월";
        }
        else if (TrendType == TrendType.연별)    // 년별
        {
            resXDataSeriesFormat = "MM월";
        }

        // X axis bound to "XDataDateTime", with resXDataSeriesFormat as the label format and
        // "HH시mm분" as a second time format.
        _ = chartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", resXDataSeriesFormat, "HH시mm분");

        // Y axis bound to "YDataRxMeterRate". "###0'%'" prints the value with no decimals followed
        // by a literal percent sign, so 87.6 shows as "88%".
        _ = chartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0'%'", "HH시mm분ss초", Visibility.Visible, 0D);


        #region 데이터 시리즈 삽입

        // When dto is null, the result is a chart with axes but no series.
        chartVM.ClearRenderableSeriesVM();

        if (dto is null)
        {
            return chartVM;
        }

        // Sorting by BaseDateTime draws the lines in time order whatever order the dtos are stored
        // in. OrderBy is deferred, so each Select below re-sorts when it is enumerated.
        var orderedDtos = dto.CommunicationHistoryTotalDtoVM
            .OrderBy(c => c.BaseDateTime);
        
        // All three series share these X values, so their points line up one to one.
        var xDatas                      = orderedDtos.Select(i => i.BaseDateTime);
        var yDataGumchimRate            = orderedDtos.Select(i => i.GumchimSuccessRate);
        var yDataRcvRate                = orderedDtos.Select(i => i.ReceiveSuccessRate);
        var yDataCommRate               = orderedDtos.Select(i => i.CommunicationSuccessRate);

        // One tooltip metadata entry per point, each with the "%" suffix.
        var toolTipMetadata             = orderedDtos.Select(i => new ToolTipMetadata("%"));

        // FindResource throws if a brush key is missing, and the cast fails if the resource is not
        // a SolidColorBrush. The brush and its Color style each series.
        var rcvRateitemBackgroundBrush  = (SolidColorBrush)Application.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
        var gumchimRateitemBackgroundBrush = (SolidColorBrush)Application.Current.FindResource("MeterRateItemNormalBackgroundBrush");
        var commRateitemBackgroundBrush = (SolidColorBrush)Application.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

        // 수신율
        chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xDatas, yDataRcvRate, toolTipMetadata, ChartGraphType.Line, rcvRateitemBackgroundBrush, rcvRateitemBackgroundBrush.Color, Res.common_ReceiveRate);
        
        // 검침성공율
        chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xDatas, yDataGumchimRate, toolTipMetadata, ChartGraphType.Line, gumchimRateitemBackgroundBrush, gumchimRateitemBackgroundBrush.Color, Res.common_MeterRate);
        
        // 통신율
        chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xDatas, yDataCommRate, toolTipMetadata, ChartGraphType.Line, commRateitemBackgroundBrush, commRateitemBackgroundBrush.Color, Res.common_CommunicationRate);
        #endregion

        return chartVM;
    }

    #endregion
    
    #region 통신현황 분석 - 통신현황 목록 리스트
    #endregion

    #endregion

    #region 메서드

    #region 초기화

    /// <inheritdoc />
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Adds nothing to the base initialization.
        base.InitiaizeVM(caller: caller);
    }

    #endregion

    #region 로딩

    /// <inheritdoc />
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // Loading is left wholly to the base class; loadParam is passed through unchanged.
        return base.LoadAsync(loadParam: loadParam, caller: caller);
    }

    #endregion

    /// <summary>
    /// Turns the source dtos' BaseDateTime values, boxed as objects, into a header list in source
    /// order, keeping duplicates. A null or empty source is logged and then raises
    /// ArgumentNullException, even when it is empty rather than null.
    /// </summary>
    public static IEnumerable<object> MakeDataItemDateTimeHeader(IEnumerable<CommunicationHistoryTotalDtoViewModel> source)
    {
        if (source.IsNullOrEmpty())
        {
            LogUtil.AddLog(log: "source is NULL");
            throw new ArgumentNullException(paramName: nameof(source));
        }
        var dataItemSequences = new List<object>();
        var columns = source.Select(i => i.BaseDateTime);
        if (!columns.IsNullOrEmpty())
        {
            foreach (var column in columns)
            {
                dataItemSequences.Add(column);
            }
        }

        return dataItemSequences;
    }
    
    #endregion
}
