/*
 * Turns communication statistics objects, assigned from outside, into bindable values, label view
 * models and SciChart chart view models for a remote meter-reading communication dashboard. The
 * overall statistics, daily trend, hourly trend and summary setters each fan one incoming object
 * out into scalar properties or label objects, so assigning the source property is the only step
 * needed to refresh its labels. The day and hour charts are rebuilt from the stored trend each
 * time their getters are read. The two sudden-drop charts are rebuilt whenever the matching
 * selection changes. Series colours come from application resources, so those brush keys must
 * exist whenever a chart is filled.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using ObvoTo;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;


namespace NorveVio
{
    /// <summary>
    /// Dashboard view model that holds the dashboard's source objects and derives every label and
    /// chart from them; it has no commands or loading logic of its own, so whatever assigns these
    /// properties decides when the screen refreshes.
    /// </summary>
    public class CommunicationManagementOverallDtoViewModel : ServiceBaseViewModel
    {
        #region inits
        public CommunicationManagementOverallDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "통신관리 종합정보 dto VM";

            // Cached here because the overall-statistics setter reads the shared decline-alarm
            // value through it; the property is init-only, so this constructor is the only place
            // it is assigned.
            this.MainVM = ViewModelMain.Instance;
        }
        #endregion inits

        #region props

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        #region 통신통계 종합현황

        /// <summary>
        /// Source object for the top summary cards; its setter is the only place the scalar counts,
        /// rates and the three ratio-change labels below are recomputed.
        /// </summary>
        private CommunicationStatistics _communicationStatistics;
        /// <summary>원격검침 현황 =요약정보 조회=</summary>
        public CommunicationStatistics CommunicationStatistics
        {
            get => _communicationStatistics;
            set
            {
                // SetProperty returns false when the same reference is assigned again, so
                // re-assigning an unchanged object does not rebuild the labels.
                if (SetProperty(ref _communicationStatistics, value))
                {
                    // Every scalar is reset first, so assigning null leaves all counts and rates
                    // at zero instead of keeping values from the previous object; each assignment
                    // raises its own change notification, so a value can notify twice (reset, then
                    // copy).
                    TotalRemoteUnitOperationCount = 0;
                    ReceiveSuccessCount = 0;
                    GumchimSuccessCount = 0;
                    CommunicationSuccessCount = 0;
                    ReceiveRateDiff = 0.0;
                    GumchimRateDiff = 0.0;
                    CommunicationRateDiff = 0.0;
                    ReceiveSuccessRate = 0.0;
                    GumchimSuccessRate = 0.0;
                    CommunicationSuccessRate = 0.0;

                    if (_communicationStatistics is not null)
                    {
                        TotalRemoteUnitOperationCount = _communicationStatistics.TotalOperatingCount;
                        ReceiveSuccessCount = _communicationStatistics.ReceiveSuccessCount;
                        GumchimSuccessCount = _communicationStatistics.GumchimSuccessCount;
                        CommunicationSuccessCount = _communicationStatistics.CommunicationSuccessCount;
                        ReceiveRateDiff = _communicationStatistics.ReceiveRateDiff;
                        GumchimRateDiff = _communicationStatistics.GumchimRateDiff;
                        CommunicationRateDiff = _communicationStatistics.CommunicationRateDiff;
                        ReceiveSuccessRate = _communicationStatistics.ReceiveSuccessRate;
                        GumchimSuccessRate = _communicationStatistics.GumchimSuccessRate;
                        CommunicationSuccessRate = _communicationStatistics.CommunicationSuccessRate;
                    }

                    // Read once and shared by all three ratio labels, so they always show the same
                    // alarm value; if the decline view model is null, the labels get null.
                    var newAlarm = MainVM.CommStatusSharpDeclineVM?.DBValue;

                    // Built after the scalars are copied, so the label shows the new count both as
                    // text and as a number; with a null source it shows "0".
                    TotalRemoteUnitOperationCountLabel
                        = new LabelValueItemViewModel("총 원격검침 운영수량"
                            , $"{TotalRemoteUnitOperationCount}"
                            , TotalRemoteUnitOperationCount
                            , null
                            , "전"
                            );

                    // Value text, diff text and rate text come from the scalars just copied, e.g.
                    // ReceiveSuccessCount 120, ReceiveRateDiff 1.5 and ReceiveSuccessRate 98.2
                    // give "120", "1.5" and "98.2"; isIncreased is passed as true regardless of
                    // the sign of the diff.
                    ReceiveSuccessLabel = new LabelValueRatioChangeAlarmViewModel("수신성공"
                        , $"{ReceiveSuccessCount}"
                        , $"{ReceiveRateDiff}"
                        , $"{ReceiveSuccessRate}"
                        , ReceiveSuccessCount
                        , ReceiveSuccessRate
                        , ReceiveRateDiff
                        , newAlarm
                        , isIncreased: true
                        , unit: "전"
                        , unit3: "%"
                        , unit2: "%"
                        );

                    // Same shape as the receive label, fed from the Gumchim count, diff and rate.
                    GumchimSuccessLabel = new LabelValueRatioChangeAlarmViewModel("검침성공"
                        , $"{GumchimSuccessCount}"
                        , $"{GumchimRateDiff}"
                        , $"{GumchimSuccessRate}"
                        , GumchimSuccessCount
                        , GumchimSuccessRate
                        , GumchimRateDiff
                        , newAlarm
                        , isIncreased: true
                        , unit: "전"
                        , unit3: "%"
                        , unit2: "%"
                        );

                    // Unlike the other two cards, this one passes an empty value string and a null
                    // count, so only the rate and diff carry numbers. CommunicationSuccessCount is
                    // still copied but not shown here.
                    CommunicationSuccessLabel = new LabelValueRatioChangeAlarmViewModel("통신성공"
                        , $""
                        , $"{CommunicationRateDiff}"
                        , $"{CommunicationSuccessRate}"
                        , null
                        , CommunicationSuccessRate
                        , CommunicationRateDiff
                        , newAlarm
                        , isIncreased: true
                        , unit: "통신주기 수신건 기준"
                        , unit3: "%"
                        , unit2: "%"
                        );
                }
            }
        }

        /// <summary>
        /// The scalar properties below are only written by the CommunicationStatistics setter; each
        /// one is bindable on its own through SetProperty.
        /// </summary>
        private int _totalRemoteUnitOperationCount;
        public int TotalRemoteUnitOperationCount
        {
            get => _totalRemoteUnitOperationCount;
            set => SetProperty(ref _totalRemoteUnitOperationCount, value);
        }
        /// <summary>
        /// Replaced with a new instance on every statistics change rather than updated in place, so
        /// bindings see a new object each time.
        /// </summary>
        LabelValueItemViewModel _totalRemoteUnitOperationCountLabel;
        public LabelValueItemViewModel TotalRemoteUnitOperationCountLabel
        {
            get => _totalRemoteUnitOperationCountLabel;
            set => SetProperty(ref _totalRemoteUnitOperationCountLabel, value);
        }

        private int _receiveSuccessCount;
        public int ReceiveSuccessCount
        {
            get => _receiveSuccessCount;
            set => SetProperty(ref _receiveSuccessCount, value);
        }

        private int _gumchimSuccessCount;
        public int GumchimSuccessCount
        {
            get => _gumchimSuccessCount;
            set => SetProperty(ref _gumchimSuccessCount, value);
        }

        private int _communicationSuccessCount;
        public int CommunicationSuccessCount
        {
            get => _communicationSuccessCount;
            set => SetProperty(ref _communicationSuccessCount, value);
        }

        private double _receiveRateDiff;
        public double ReceiveRateDiff
        {
            get => _receiveRateDiff;
            set => SetProperty(ref _receiveRateDiff, value);
        }

        private double _gumchimRateDiff;
        public double GumchimRateDiff
        {
            get => _gumchimRateDiff;
            set => SetProperty(ref _gumchimRateDiff, value);
        }

        private double _communicationRateDiff;
        public double CommunicationRateDiff
        {
            get => _communicationRateDiff;
            set => SetProperty(ref _communicationRateDiff, value);
        }

        private double _receiveSuccessRate;
        public double ReceiveSuccessRate
        {
            get => _receiveSuccessRate;
            set => SetProperty(ref _receiveSuccessRate, value);
        }

        private double _gumchimSuccessRate;
        public double GumchimSuccessRate
        {
            get => _gumchimSuccessRate;
            set => SetProperty(ref _gumchimSuccessRate, value);
        }

        private double _communicationSuccessRate;
        public double CommunicationSuccessRate
        {
            get => _communicationSuccessRate;
            set => SetProperty(ref _communicationSuccessRate, value);
        }

        /// <summary>
        /// These three ratio-change labels are null until CommunicationStatistics is first
        /// assigned, because, unlike the trend labels further down, they have no placeholder
        /// instance.
        /// </summary>
        LabelValueRatioChangeAlarmViewModel _receiveSuccessLabel;
        public LabelValueRatioChangeAlarmViewModel ReceiveSuccessLabel
        {
            get => _receiveSuccessLabel;
            set => SetProperty(ref _receiveSuccessLabel, value);
        }

        LabelValueRatioChangeAlarmViewModel _gumchimSuccessLabel;
        public LabelValueRatioChangeAlarmViewModel GumchimSuccessLabel
        {
            get => _gumchimSuccessLabel;
            set => SetProperty(ref _gumchimSuccessLabel, value);
        }

        LabelValueRatioChangeAlarmViewModel _communicationSuccessLabel;
        public LabelValueRatioChangeAlarmViewModel CommunicationSuccessLabel
        {
            get => _communicationSuccessLabel;
            set => SetProperty(ref _communicationSuccessLabel, value);
        }

        /// <summary>
        /// Plain bindable string; nothing shown in this class assigns it, so its content comes from
        /// whoever sets it.
        /// </summary>
        private string _communicationAlarmContent;
        public string CommunicationAlarmContent
        {
            get => _communicationAlarmContent;
            set => SetProperty(ref _communicationAlarmContent, value);
        }

        #endregion


        #region 원격검침 상태분석

        /// <summary>
        /// Summary list from which one entry per CommStatus is picked into the three summary
        /// properties below.
        /// </summary>
        private IEnumerable<CommunicationStatisticsSummary> _communicationStatisticsSummary;
        public IEnumerable<CommunicationStatisticsSummary> CommunicationStatisticsSummary
        {
            get => _communicationStatisticsSummary;
            set
            {
                // A null list changes nothing downstream: the three picked summaries keep whatever
                // they held before.
                if (SetProperty(ref _communicationStatisticsSummary, value) && _communicationStatisticsSummary is not null)
                {
                    // FirstOrDefault takes only the first matching entry, so a duplicate status
                    // later in the list is ignored. If no entry matches, the previous pick is kept
                    // rather than cleared.
                    var rcv = _communicationStatisticsSummary.FirstOrDefault(c => c.CommStatus == CommStatus.수신율);
                    if (rcv is not null) CommunicationStatisticsRcvSummary = rcv;

                    var gumchim = _communicationStatisticsSummary.FirstOrDefault(c => c.CommStatus == CommStatus.검침율);
                    if (gumchim is not null) CommunicationStatisticsGumchimSummary = gumchim;

                    var comm = _communicationStatisticsSummary.FirstOrDefault(c => c.CommStatus == CommStatus.통신율);
                    if (comm is not null) CommunicationStatisticsCommSummary = comm;
                }
            }
        }

        private CommunicationStatisticsSummary _communicationStatisticsRcvSummary;
        public CommunicationStatisticsSummary CommunicationStatisticsRcvSummary
        {
            get => _communicationStatisticsRcvSummary;
            set => SetProperty(ref _communicationStatisticsRcvSummary, value);
        }

        private CommunicationStatisticsSummary _communicationStatisticsGumchimSummary;
        public CommunicationStatisticsSummary CommunicationStatisticsGumchimSummary
        {
            get => _communicationStatisticsGumchimSummary;
            set => SetProperty(ref _communicationStatisticsGumchimSummary, value);
        }

        private CommunicationStatisticsSummary _communicationStatisticsCommSummary;
        public CommunicationStatisticsSummary CommunicationStatisticsCommSummary
        {
            get => _communicationStatisticsCommSummary;
            set => SetProperty(ref _communicationStatisticsCommSummary, value);
        }

        /// <summary>
        /// Daily trend source; its setter rebuilds the three day labels, and the day chart getter
        /// reads its graph points.
        /// </summary>
        private CommunicationTrendDaily _communicationTrendDaily;
        public CommunicationTrendDaily CommunicationTrendDaily
        {
            get => _communicationTrendDaily;
            set
            {
                // A null trend leaves the three day labels as they were. Non-null data always
                // replaces all three.
                if (SetProperty(ref _communicationTrendDaily, value) && _communicationTrendDaily is not null)
                {
                    // The value text is the diff in "n1" format, one decimal in the current
                    // culture. The ratio is the absolute diff. The direction flag is null for
                    // zero, true for positive and false for negative. Example: diff -2.36 gives
                    // text "-2.4", ratio 2.36 and flag false; diff 0 gives "0.0", 0 and null.
                    CommStatusByRcvDayLabel
                        = new LabelValueRatioItemViewModel(Res.common_ReceiveRate
                            , $"{_communicationTrendDaily.ReceiveRateDiff.ToString("n1")}"
                            , _communicationTrendDaily.ReceiveSuccessRate
                            , _communicationTrendDaily.ReceiveRateDiff < 0 ? _communicationTrendDaily.ReceiveRateDiff * -1 : _communicationTrendDaily.ReceiveRateDiff
                            , _communicationTrendDaily.ReceiveRateDiff != 0 ? !(_communicationTrendDaily.ReceiveRateDiff < 0) : null
                            , ratioUnit: "%"
                            , unit: "%"
                            )
                        { IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true };

                    // Same construction as the receive label, using the Gumchim rate and diff.
                    CommStatusByGumchimDayLabel
                        = new LabelValueRatioItemViewModel(Res.common_MeterRate
                            , $"{_communicationTrendDaily.GumchimRateDiff.ToString("n1")}"
                            , _communicationTrendDaily.GumchimSuccessRate
                            , _communicationTrendDaily.GumchimRateDiff < 0 ? _communicationTrendDaily.GumchimRateDiff * -1 : _communicationTrendDaily.GumchimRateDiff
                            , _communicationTrendDaily.GumchimRateDiff != 0 ? !(_communicationTrendDaily.GumchimRateDiff < 0) : null
                            , ratioUnit: "%"
                            , unit: "%"
                            )
                        { IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true };

                    // Same construction again for the communication rate, so the day section has
                    // three labels while the hour section has two.
                    CommStatusByCommDayLabel
                        = new LabelValueRatioItemViewModel(Res.common_CommunicationRate
                            , $"{_communicationTrendDaily.CommunicationRateDiff.ToString("n1")}"
                            , _communicationTrendDaily.CommunicationSuccessRate
                            , _communicationTrendDaily.CommunicationRateDiff < 0 ? _communicationTrendDaily.CommunicationRateDiff * -1 : _communicationTrendDaily.CommunicationRateDiff
                            , _communicationTrendDaily.CommunicationRateDiff != 0 ? !(_communicationTrendDaily.CommunicationRateDiff < 0) : null
                            , ratioUnit: "%"
                            , unit: "%"
                            )
                        { IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true };
                }
            }

        }

        /// <summary>
        /// Placeholder instances, with a null value and 0, give the view something to bind to
        /// before any trend data arrives.
        /// </summary>
        LabelValueRatioItemViewModel _commStatusByRcvDayLabel = new (Res.common_ReceiveRate, null, 0, null, null);
        public LabelValueRatioItemViewModel CommStatusByRcvDayLabel
        {
            get => _commStatusByRcvDayLabel;
            set => SetProperty(ref _commStatusByRcvDayLabel, value);
        }

        LabelValueRatioItemViewModel _commStatusByGumchimDayLabel = new (Res.common_MeterRate, null, 0, null, null);
        public LabelValueRatioItemViewModel CommStatusByGumchimDayLabel
        {
            get => _commStatusByGumchimDayLabel;
            set => SetProperty(ref _commStatusByGumchimDayLabel, value);
        }

        LabelValueRatioItemViewModel _commStatusByCommDayLabel = new (Res.common_CommunicationRate, null, 0, null, null);
        public LabelValueRatioItemViewModel CommStatusByCommDayLabel
        {
            get => _commStatusByCommDayLabel;
            set => SetProperty(ref _commStatusByCommDayLabel, value);
        }

        #region 통신상태현황 Day - Chart

        private SeriesChartViewModel? _commStatusAnalysisByDayChartVM;
        public SeriesChartViewModel? CommStatusAnalysisByDayChartVM
        {
            get
            {
                // Created lazily on first read and then reused; axes and series are cleared and
                // re-added on every read, so each get rebuilds the chart from the current daily
                // trend.
                _commStatusAnalysisByDayChartVM ??= new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS, SeriseChartToolTipType.BASE_KEYVALUE, false)
                { ChartTitle = "", };

                // Clearing before adding keeps a single X and a single Y axis; without it, every
                // read of the property would stack another pair of axes.
                _commStatusAnalysisByDayChartVM.ClearAxesX();
                _commStatusAnalysisByDayChartVM.ClearAxesY();

                //X축 추가
                _commStatusAnalysisByDayChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "dd일", "HH시mm분");

                //Y축 추가 
                _commStatusAnalysisByDayChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0'%'", "HH시mm분ss초", Visibility.Visible, 0);

                // Series are cleared even when no data follows, so a trend without graph points
                // yields a chart with axes but no lines.
                _commStatusAnalysisByDayChartVM.ClearRenderableSeriesVM();

                // Covers both a null daily trend and a null graph list; an empty list passes this
                // check and produces series with no points.
                if (_communicationTrendDaily?.CommunicationStatisticsDailyGraph is null) return _commStatusAnalysisByDayChartVM;
                // Every series projects from this one ordering, so the receive, Gumchim and
                // communication points line up by index with the same sorted x values. Because the
                // query is deferred, each projection sorts again when it is enumerated.
                var dataOrder = _communicationTrendDaily.CommunicationStatisticsDailyGraph.OrderBy(c => c.BaseDateTime);
                var xData = dataOrder.Select(i => i.BaseDateTime);
                var yDataGumchim = dataOrder.Select(i => i.GumchimSuccessRate);
                var yDataReceive = dataOrder.Select(i => i.ReceiveSuccessRate);
                var yDataComm = dataOrder.Select(i => i.CommunicationSuccessRate);

                // One metadata object per point, all built with the same "%" argument, so the
                // tooltip list stays the same length as the data series.
                IEnumerable<IPointMetadata> toolTips = dataOrder.Select(i => new ToolTipMetadata("%"));

                // FindResource throws if a key is absent from the application's resources, so
                // these brush names must be defined before the chart is read.
                var receiveSeriesColor = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var readSeriesColor = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                var commSeriesColor = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                // Receive and Gumchim rates are drawn as lines, and the communication rate as
                // bars, on the same axes. The Y label format "###0'%'" prints a literal percent
                // sign with no decimals, e.g. 85.4 becomes "85%".
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataReceive, toolTips, ChartGraphType.Line, receiveSeriesColor, receiveSeriesColor.Color, Res.common_ReceiveRate);
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataGumchim, toolTips, ChartGraphType.Line, readSeriesColor, readSeriesColor.Color, Res.common_MeterRate);
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataComm, toolTips, ChartGraphType.Bar, commSeriesColor, commSeriesColor.Color, Res.common_CommunicationRate);

                return _commStatusAnalysisByDayChartVM;
            }
        }

        #endregion 원격검침 이상정보 Day - Chart

        #endregion 원격검침 이상정보 Day


        #region 통신상태현황 Hour

        /// <summary>
        /// Hourly trend source; it feeds two hour labels, the BaseHourValue offset and the hour
        /// chart.
        /// </summary>
        private CommunicationTrendHourly _communicationTrendHourly;
        public CommunicationTrendHourly CommunicationTrendHourly
        {
            get => _communicationTrendHourly;
            set
            {
                if (SetProperty(ref _communicationTrendHourly, value))
                {
                    // On null the hour labels and BaseHourValue keep their old values, but the
                    // title is still re-notified so it falls back to its fixed text.
                    if (_communicationTrendHourly is null)
                    {
                        OnPropertyChanged(nameof(BaseHourTitle));
                        return;
                    }
                    // Built the same way as the daily labels (abs diff as ratio, null/true/false
                    // direction). The hour section has only receive and Gumchim labels.
                    CommStatusByRcvHourLabel
                        = new LabelValueRatioItemViewModel(Res.common_ReceiveRate
                            , $"{_communicationTrendHourly.ReceiveRateDiff.ToString("n1")}"
                            , _communicationTrendHourly.ReceiveSuccessRate
                            , _communicationTrendHourly.ReceiveRateDiff < 0 ? _communicationTrendHourly.ReceiveRateDiff * -1 : _communicationTrendHourly.ReceiveRateDiff
                            , _communicationTrendHourly.ReceiveRateDiff != 0 ? !(_communicationTrendHourly.ReceiveRateDiff < 0) : null
                            , ratioUnit: "%"
                            , unit: "%"
                            )
                        { IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true };
                    CommStatusByGumchimHourLabel
                        = new LabelValueRatioItemViewModel(Res.common_MeterRate
                            , $"{_communicationTrendHourly.GumchimRateDiff.ToString("n1")}"
                            , _communicationTrendHourly.GumchimSuccessRate
                            , _communicationTrendHourly.GumchimRateDiff < 0 ? _communicationTrendHourly.GumchimRateDiff * -1 : _communicationTrendHourly.GumchimRateDiff
                            , _communicationTrendHourly.GumchimRateDiff != 0 ? !(_communicationTrendHourly.GumchimRateDiff < 0) : null
                            , ratioUnit: "%"
                            , unit: "%"
                            )
                        { IsValueNumericInteger = false, IsRatioNumericInteger = false, IsIncDecIconVisible = true };

                    // Takes only the Hours component of the TimeSpan between one hour before now
                    // and the trend's base time. Example: now 14:20 and base 10:00 give 13:20 -
                    // 10:00 = 3:20, so 3. A gap of one day and two hours gives 2, and a base later
                    // than now minus one hour gives a negative value. It is computed once, at
                    // assignment, and does not follow the clock afterwards.
                    BaseHourValue = (DateTime.Now.AddHours(-1) - _communicationTrendHourly.BaseDateTime).Hours;
                    // BaseHourTitle is computed and has no setter, so it has to be notified by
                    // hand after BaseHourValue changes.
                    OnPropertyChanged(nameof(BaseHourTitle));
                }
            }
        }

        public string BaseHourTitle
        {
            get
            {
                // Without hourly data the title uses a fixed one-hour offset; otherwise
                // BaseHourValue is inserted, e.g. 3 yields the same text with "3h".
                if (CommunicationTrendHourly is null) return "기준시/기준시-1h 현황";
                return $"기준시/기준시-{BaseHourValue}h 현황";
            }
        }

        /// <summary>
        /// Only written by the hourly trend setter; the title reads it.
        /// </summary>
        private int _baseHourValue;
        public int BaseHourValue
        {
            get => _baseHourValue;
            set => SetProperty(ref _baseHourValue, value);
        }

        /// <summary>
        /// Placeholders like the day ones, so the hour cards bind to a non-null object before
        /// hourly data is assigned.
        /// </summary>
        LabelValueRatioItemViewModel _commStatusByRcvHourLabel = new(Res.common_ReceiveRate, null, 0, null, null);
        public LabelValueRatioItemViewModel CommStatusByRcvHourLabel
        {
            get => _commStatusByRcvHourLabel;
            set => SetProperty(ref _commStatusByRcvHourLabel, value);
        }

        LabelValueRatioItemViewModel _commStatusByGumchimHourLabel = new(Res.common_MeterRate, null, 0, null, null);
        public LabelValueRatioItemViewModel CommStatusByGumchimHourLabel
        {
            get => _commStatusByGumchimHourLabel;
            set => SetProperty(ref _commStatusByGumchimHourLabel, value);
        }

        #region 통신상태현황 Hour - Chart

        private SeriesChartViewModel? _commStatusAnalysisByHourChartVM;
        public SeriesChartViewModel? CommStatusAnalysisByHourChartVM
        {
            get
            {
                // Uses the hour-specific chart data and tooltip types; like the day chart it is
                // created once and rebuilt on every read.
                _commStatusAnalysisByHourChartVM ??= new SeriesChartViewModel(this
                    , SeriseChartDataType.COMM_STATUS_HOUR, SeriseChartToolTipType.COMM_STATUS_HOUR, false)
                { ChartTitle = "", };

                _commStatusAnalysisByHourChartVM.ClearAxesX();
                _commStatusAnalysisByHourChartVM.ClearAxesY();

                //X축 추가
                _commStatusAnalysisByHourChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X
                    , ChartAxisAlignment.Bottom, Visibility.Visible
                    , "XDataDateTime", "", "HH시", "HH시mm분");

                //Y축 추가 
                _commStatusAnalysisByHourChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y
                    , ChartAxisAlignment.Left, "YDataRxMeterRate"
                    , "", "###0'%'", "HH시mm분ss초", Visibility.Visible, 0.0);

                _commStatusAnalysisByHourChartVM.ClearRenderableSeriesVM();

                // No hourly graph means an empty chart with axes only, and no base-hour marker.
                if (_communicationTrendHourly?.CommunicationStatisticsHourlyGraph is null) return _commStatusAnalysisByHourChartVM;
                var dataOrder = _communicationTrendHourly.CommunicationStatisticsHourlyGraph.OrderBy(c => c.BaseDateTime);
                var xData = dataOrder.Select(i => i.BaseDateTime);
                var yDataGumchim = dataOrder.Select(i => i.GumchimSuccessRate);
                var yDataReceive = dataOrder.Select(i => i.ReceiveSuccessRate);
                // Selects points in the same calendar hour as the trend's base time, ignoring
                // minutes and seconds (base 10:00 matches a point at 10:45). Each match gets a
                // marker at Y 0; several points in that hour produce several markers.
                var annoCollec = dataOrder.Where(c =>
                    c.BaseDateTime.Year == _communicationTrendHourly.BaseDateTime.Year
                    && c.BaseDateTime.Month == _communicationTrendHourly.BaseDateTime.Month
                    && c.BaseDateTime.Day == _communicationTrendHourly.BaseDateTime.Day
                    && c.BaseDateTime.Hour == _communicationTrendHourly.BaseDateTime.Hour)
                    .Select(i => new XaxisPointMarkerAnnotation() { X1 = i.BaseDateTime, Y1 = 0, Note = "기준시" });

                // One tooltip entry per sorted point, as in the day chart.
                IEnumerable<IPointMetadata> toolTips = dataOrder.Select(i => new ToolTipMetadata("%"));

                var receiveSeriesColor = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var readSeriesColor = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

                // Only receive and Gumchim series are drawn here; no communication-rate series is
                // added for the hourly view.
                _commStatusAnalysisByHourChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataReceive, toolTips, ChartGraphType.Line, receiveSeriesColor, receiveSeriesColor.Color, Res.common_ReceiveRate);
                _commStatusAnalysisByHourChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataGumchim, toolTips, ChartGraphType.Line, readSeriesColor, readSeriesColor.Color, Res.common_MeterRate);

                // Markers are added after the series, using the deferred query above, so they are
                // evaluated against the same hourly data.
                _commStatusAnalysisByHourChartVM.InsertProjectAnnotaionData(annoCollec);

                return _commStatusAnalysisByHourChartVM;
            }
        }

        #endregion 원격검침 이상정보 Hour - Chart

        #endregion

        #region 통신 이상Info

        #region 원격검침 이상수신 TOP10

        /// <summary>
        /// The three abnormal lists below are plain bindable collections; whatever assigns them
        /// decides their order and size.
        /// </summary>
        private IEnumerable<CommunicationAbnormalDtoViewModel> _communicationAbnormalReceive;
        public IEnumerable<CommunicationAbnormalDtoViewModel> CommunicationAbnormalReceive
        {
            get => _communicationAbnormalReceive;
            set => SetProperty(ref _communicationAbnormalReceive, value);
        }

        #endregion

        #region 원격검침 이상검침 TOP10

        private IEnumerable<CommunicationAbnormalDtoViewModel> _communicationAbnormalGumchim;
        public IEnumerable<CommunicationAbnormalDtoViewModel> CommunicationAbnormalGumchim
        {
            get => _communicationAbnormalGumchim;
            set => SetProperty(ref _communicationAbnormalGumchim, value);
        }

        #endregion

        #region 원격검침 이상통신 TOP10

        private IEnumerable<CommunicationAbnormalDtoViewModel> _communicationAbnormalOperation;
        public IEnumerable<CommunicationAbnormalDtoViewModel> CommunicationAbnormalOperation
        {
            get => _communicationAbnormalOperation;
            set => SetProperty(ref _communicationAbnormalOperation, value);
        }

        #endregion

        #region 통신이상 추이

        #region 회사별 수신/검침/통신 추이

        /// <summary>
        /// List of per-company trend entries. Choosing one of them through SelectedDropCompany
        /// draws its chart.
        /// </summary>
        private IEnumerable<CommunicationHistoryTotalDtoViewModel> _communicationSuddenDropCompanyStatus;
        public IEnumerable<CommunicationHistoryTotalDtoViewModel> CommunicationSuddenDropCompanyStatus
        {
            get => _communicationSuddenDropCompanyStatus;
            set => SetProperty(ref _communicationSuddenDropCompanyStatus, value);
        }

        /// <summary>
        /// Selection whose DataList is drawn into CommunicationAbnormalDropByCompanyChartVM.
        /// </summary>
        CommunicationHistoryTotalDtoViewModel _selectedDropCompany;
        public CommunicationHistoryTotalDtoViewModel SelectedDropCompany
        {
            get => _selectedDropCompany;
            set
            {
                // The chart is rebuilt only when the selection actually changes; picking the same
                // item again does nothing.
                if (SetProperty(ref _selectedDropCompany, value))
                {
                    // Created through the property setter on the first selection change, so the
                    // view is notified of the new chart; before any selection the chart property
                    // is null.
                    CommunicationAbnormalDropByCompanyChartVM ??= new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS, SeriseChartToolTipType.BASE_KEYVALUE, false)
                    { ChartTitle = "", };

                    // Axes and series are reset before the data check, so clearing the selection
                    // or choosing an item with no data leaves an empty chart with axes.
                    CommunicationAbnormalDropByCompanyChartVM.ClearAxesX();
                    CommunicationAbnormalDropByCompanyChartVM.ClearAxesY();

                    //X축 추가
                    CommunicationAbnormalDropByCompanyChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "dd일", "HH시mm분");

                    //Y축 추가 
                    CommunicationAbnormalDropByCompanyChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0'%'", "HH시mm분ss초", Visibility.Visible, 0.0);

                    CommunicationAbnormalDropByCompanyChartVM.ClearRenderableSeriesVM();

                    // Draws only for a non-null selection with a non-empty DataList; the three
                    // series share one BaseDateTime ordering so their points align.
                    if (_selectedDropCompany is not null && !_selectedDropCompany.DataList.IsNullOrEmpty())
                    {
                        var dataOrder = _selectedDropCompany.DataList.OrderBy(c => c.BaseDateTime);

                        var xData = dataOrder.Select(i => i.BaseDateTime);
                        var yDataGumchim = dataOrder.Select(i => i.GumchimSuccessRate);
                        var yDataReceive = dataOrder.Select(i => i.ReceiveSuccessRate);
                        var yDataComm = dataOrder.Select(i => i.CommunicationSuccessRate);

                        IEnumerable<IPointMetadata> toolTips = dataOrder.Select(i => new ToolTipMetadata("%"));

                        var receiveSeriesColor = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                        var readSeriesColor = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                        var commSeriesColor = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                        // Same styling as the day chart: receive and Gumchim as lines,
                        // communication rate as bars, colours from the same resource keys.
                        CommunicationAbnormalDropByCompanyChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataReceive, toolTips, ChartGraphType.Line, receiveSeriesColor, receiveSeriesColor.Color, Res.common_ReceiveRate);
                        CommunicationAbnormalDropByCompanyChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataGumchim, toolTips, ChartGraphType.Line, readSeriesColor, readSeriesColor.Color, Res.common_MeterRate);
                        CommunicationAbnormalDropByCompanyChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataComm, toolTips, ChartGraphType.Bar, commSeriesColor, commSeriesColor.Color, Res.common_CommunicationRate);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the company chart between selections so it is reused, not recreated.
        /// </summary>
        SeriesChartViewModel _communicationAbnormalDropByCompanyChartVM;
        public SeriesChartViewModel CommunicationAbnormalDropByCompanyChartVM
        {
            get => _communicationAbnormalDropByCompanyChartVM;
            set => SetProperty(ref _communicationAbnormalDropByCompanyChartVM, value);
        }
        #endregion


        #region 통신방식별&회사별 수신/검침/통신 추이

        /// <summary>
        /// List of trend entries for the communication-type view. Choosing one through
        /// SelectedDropIspCommType draws its chart.
        /// </summary>
        private IEnumerable<CommunicationHistoryTotalDtoViewModel> _communicationSuddenDropIspCommTypeStatus;
        public IEnumerable<CommunicationHistoryTotalDtoViewModel> CommunicationSuddenDropIspCommTypeStatus
        {
            get => _communicationSuddenDropIspCommTypeStatus;
            set => SetProperty(ref _communicationSuddenDropIspCommTypeStatus, value);
        }

        /// <summary>
        /// Mirrors SelectedDropCompany, but draws into
        /// CommunicationAbnormalDropByIspCommtypeChartVM.
        /// </summary>
        CommunicationHistoryTotalDtoViewModel _selectedDropIspCommType;
        public CommunicationHistoryTotalDtoViewModel SelectedDropIspCommType
        {
            get => _selectedDropIspCommType;
            set
            {
                if (SetProperty(ref _selectedDropIspCommType, value))
                {
                    // Created on the first selection change through the property setter; the axes
                    // and series are then reset on every change, before the data check.
                    CommunicationAbnormalDropByIspCommtypeChartVM ??= new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS, SeriseChartToolTipType.BASE_KEYVALUE, false)
                    { ChartTitle = "", };

                    CommunicationAbnormalDropByIspCommtypeChartVM.ClearAxesX();
                    CommunicationAbnormalDropByIspCommtypeChartVM.ClearAxesY();

                    //X축 추가
                    CommunicationAbnormalDropByIspCommtypeChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "dd일", "HH시mm분");

                    //Y축 추가 
                    CommunicationAbnormalDropByIspCommtypeChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0'%'", "HH시mm분ss초", Visibility.Visible, 0.0);

                    CommunicationAbnormalDropByIspCommtypeChartVM.ClearRenderableSeriesVM();

                    // A null selection or an empty DataList leaves the chart with axes and no
                    // series; otherwise three aligned series are added in date order.
                    if (_selectedDropIspCommType is not null && !_selectedDropIspCommType.DataList.IsNullOrEmpty())
                    {
                        var dataOrder = _selectedDropIspCommType.DataList.OrderBy(c => c.BaseDateTime);

                        var xData = dataOrder.Select(i => i.BaseDateTime);
                        var yDataGumchim = dataOrder.Select(i => i.GumchimSuccessRate);
                        var yDataReceive = dataOrder.Select(i => i.ReceiveSuccessRate);
                        var yDataComm = dataOrder.Select(i => i.CommunicationSuccessRate);

                        IEnumerable<IPointMetadata> toolTips = dataOrder.Select(i => new ToolTipMetadata("%"));

                        var receiveSeriesColor = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                        var readSeriesColor = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                        var commSeriesColor = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                        CommunicationAbnormalDropByIspCommtypeChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataReceive, toolTips, ChartGraphType.Line, receiveSeriesColor, receiveSeriesColor.Color, Res.common_ReceiveRate);
                        CommunicationAbnormalDropByIspCommtypeChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataGumchim, toolTips, ChartGraphType.Line, readSeriesColor, readSeriesColor.Color, Res.common_MeterRate);
                        CommunicationAbnormalDropByIspCommtypeChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yDataComm, toolTips, ChartGraphType.Bar, commSeriesColor, commSeriesColor.Color, Res.common_CommunicationRate);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the communication-type chart between selections so it is reused.
        /// </summary>
        SeriesChartViewModel _communicationAbnormalDropByIspCommtypeChartVM;
        public SeriesChartViewModel CommunicationAbnormalDropByIspCommtypeChartVM
        {
            get => _communicationAbnormalDropByIspCommtypeChartVM;
            set => SetProperty(ref _communicationAbnormalDropByIspCommtypeChartVM, value);
        }

        #endregion

        #endregion

        #endregion 통신 이상Info


        #endregion props


    }
}
