/*
 * Holds the state for a report screen that compares communication statistics for one project and
 * terminal company. The figures can be counted by completed quantity or by operating quantity.
 * Callers fill the identity fields, both statistics objects and both trend lists, then call
 * CountTypeSet. That call picks the target and contrast statistics and the title texts for the
 * chosen basis. Assigning TargetCommStatistics rebuilds the three rate labels and their gaps
 * against the completion day, and each read of the chart property rebuilds axes, three line series
 * and month markers from the trend list that matches IsOperationCount.
 */
using LanvoRix;
using BelraRia;
using BelraRia.DataClass;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace NorveVio
{
    /// <summary>
    /// 프로젝트/업체별 통신현황 분석 리포트 뷰모델
    /// </summary>
    public class CommunicationTrendByProjectCompanyViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// parentViewModel goes to the base class, and MainVM is taken once from the shared
        /// ViewModelMain instance; being init-only, it cannot be reassigned later.
        /// </summary>
        public CommunicationTrendByProjectCompanyViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "통신관리 통신현황 기간별 분석 - 사업/단말기업체 VM";

            this.MainVM = ViewModelMain.Instance;
        }
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 프로젝트 명
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set { SetProperty(ref _projectName, value); }
        }
        private string _projectName;

        /// <summary>
        /// 프로젝트 아이디
        /// </summary>
        public int ProjectId
        {
            get { return _projectId; }
            set { SetProperty(ref _projectId, value); }
        }
        private int _projectId;

        /// <summary>
        /// 업체 명
        /// </summary>
        public string CompanyName
        {
            get { return _companytName; }
            set { SetProperty(ref _companytName, value); }
        }
        private string _companytName;

        /// <summary>
        /// 업체 아이디
        /// </summary>
        public int CompanyId
        {
            get { return _companyId; }
            set { SetProperty(ref _companyId, value); }
        }
        private int _companyId;

        /// <summary>
        /// 준공일시
        /// </summary>
        public DateTime CompleteDateTime
        {
            get { return _completeDateTime; }
            set { SetProperty(ref _completeDateTime, value); }
        }
        private DateTime _completeDateTime;

        /// <summary>
        /// 준공수량
        /// </summary>
        public int CompleteCount
        {
            get { return _completeCount; }
            set { SetProperty(ref _completeCount, value); }
        }
        private int _completeCount;

        /// <summary>
        /// 하단 소제목
        /// </summary>
        public string DisplaySubTitle
        {
            get
            {
                // Built on every read from four other properties, with no backing field of its
                // own. The count uses the n0 format, so 1234 shows as 1,234 under a culture that
                // groups digits with commas, and the date uses the year-month-day pattern given
                // here.
                return $"{this.ProjectName}/{this.CompanyName} (준공일:{this.CompleteDateTime.ToString("yyyy년MM월dd일")}/준공수량:{this.CompleteCount.ToString("n0")}전) ";
            }
        }

        /// <summary>
        /// 준공수량 기준 통신 통계     
        /// </summary>
        public CommunicationStatistics CommunicationStatisticsByComplete
        {
            get { return _communicationStatisticsByComplete; }
            set { SetProperty(ref _communicationStatisticsByComplete, value); }
        }
        private CommunicationStatistics _communicationStatisticsByComplete;

        /// <summary>
        /// 운영수량 기준 통신 통계     
        /// </summary>
        public CommunicationStatistics CommunicationStatisticsByOperation
        {
            get { return _communicationStatisticsByOperation; }
            set { SetProperty(ref _communicationStatisticsByOperation, value); }
        }
        private CommunicationStatistics _communicationStatisticsByOperation;

        /// <summary>
        /// 기준 통신 통계와 대조될 통계 (기준 통신 통계가 준공수량 기준 통신통계면 운영수량 통신통계가 대조통계, 기준 통신통계가 운영수량 기준 통신 통계면 준공수량 통신통계가 대조통계)
        /// </summary>
        public CommunicationStatistics ContrastTargetCommStatistics
        {
            get { return _contrastTargetCommStatistics; }
            set { SetProperty(ref _contrastTargetCommStatistics, value); }
        }
        private CommunicationStatistics _contrastTargetCommStatistics;


        /// <summary>
        /// 우측 그리드 / 차트 데이터에 사용될 통신 통계
        /// </summary>
        public CommunicationStatistics TargetCommStatistics
        {
            get { return _targetCommStatistics; }
            // SetProperty stores the value first, and the labels and gaps below are then derived
            // from it. Assigning null skips the whole block, so the previous labels and gaps stay
            // as they were.
            set
            {
                SetProperty(ref _targetCommStatistics, value);

                if (_targetCommStatistics is not null)
                {
                    // Each label gets the signed difference as text, the current success rate as
                    // value and the difference's magnitude as ratio. It also gets a direction flag
                    // that is true for a rise, false for a fall and null when the difference is
                    // exactly zero. For a ReceiveRateDiff of -2.5 that gives text "-2.5", ratio
                    // 2.5 and flag false.
                    CommStatusByRcvLabel = new(Res.common_ReceiveRate, _targetCommStatistics.ReceiveRateDiff.ToString("n1"), _targetCommStatistics.ReceiveSuccessRate, (_targetCommStatistics.ReceiveRateDiff < 0f) ? (_targetCommStatistics.ReceiveRateDiff * -1) : _targetCommStatistics.ReceiveRateDiff, (_targetCommStatistics.ReceiveRateDiff != 0) ? _targetCommStatistics.ReceiveRateDiff >= 0 : null)
                    {
                        IsValueNumericInteger = false,
                        IsRatioNumericInteger = false,
                        IsIncDecIconVisible = true,
                    };
                    // The gap is unsigned: a current rate of 93.0 against 95.5 on the completion
                    // day gives 2.5, the same as 98.0 against 95.5.
                    this.CompleteDayByRcvRageGap = Math.Abs(_targetCommStatistics.ReceiveSuccessRate - _targetCommStatistics.ReceiveSuccessRateCompleteDate);

                    // Built the same way as the receive label, from the meter-reading difference
                    // and success rate.
                    CommStatusByGumchimLabel = new(Res.common_MeterRate, _targetCommStatistics.GumchimRateDiff.ToString("n1"), _targetCommStatistics.GumchimSuccessRate, (_targetCommStatistics.GumchimRateDiff < 0f) ? (_targetCommStatistics.GumchimRateDiff * -1) : _targetCommStatistics.GumchimRateDiff, (_targetCommStatistics.GumchimRateDiff != 0) ? _targetCommStatistics.GumchimRateDiff >= 0 : null)
                    {
                        IsValueNumericInteger = false,
                        IsRatioNumericInteger = false,
                        IsIncDecIconVisible = true,
                    };
                    // Unsigned gap between the current meter-reading rate and its completion-day
                    // value, computed as for the receive rate.
                    this.CompleteDayByGumchimRateGap = Math.Abs(_targetCommStatistics.GumchimSuccessRate - _targetCommStatistics.GumchimSuccessRateCompleteDate);

                    // Built the same way from the communication fields; each of the three rates
                    // sets its label first and then its gap.
                    CommStatusByCommLabel = new(Res.common_CommunicationRate, _targetCommStatistics.CommunicationRateDiff.ToString("n1"), _targetCommStatistics.CommunicationSuccessRate, (_targetCommStatistics.CommunicationRateDiff < 0f) ? (_targetCommStatistics.CommunicationRateDiff * -1) : _targetCommStatistics.CommunicationRateDiff, (_targetCommStatistics.CommunicationRateDiff != 0) ? _targetCommStatistics.CommunicationRateDiff >= 0 : null)
                    {
                        IsValueNumericInteger = false,
                        IsRatioNumericInteger = false,
                        IsIncDecIconVisible = true,
                    };
                    this.CompleteDayByCommRateGap = Math.Abs(_targetCommStatistics.CommunicationSuccessRate - _targetCommStatistics.CommunicationSuccessRateCompleteDate);
                }
            }
        }
        private CommunicationStatistics _targetCommStatistics;



        /// <summary>
        /// 수신율
        /// </summary>
        public LabelValueRatioItemViewModel CommStatusByRcvLabel
        {
            get { return _commStatusByRcvLabel; }
            set { SetProperty(ref _commStatusByRcvLabel, value); }
        }
        /// <summary>
        /// Placeholder label shown until a target statistic is assigned, with a value of zero and
        /// no text, ratio or direction.
        /// </summary>
        private LabelValueRatioItemViewModel _commStatusByRcvLabel = new(Res.common_ReceiveRate, null, 0f, null, null, "");

        /// <summary>
        /// 준공일 대비 수신율 차이
        /// </summary>
        public double CompleteDayByRcvRageGap
        {
            get { return _completeDayByRcvRageGap; }
            set { SetProperty(ref _completeDayByRcvRageGap, value); }
        }
        private double _completeDayByRcvRageGap;

        /// <summary>
        /// 검침율
        /// </summary>
        public LabelValueRatioItemViewModel CommStatusByGumchimLabel
        {
            get { return _commStatusByGumchimLabel; }
            set { SetProperty(ref _commStatusByGumchimLabel, value); }
        }
        /// <summary>
        /// Placeholder for the meter-reading label, like the receive placeholder.
        /// </summary>
        private LabelValueRatioItemViewModel _commStatusByGumchimLabel = new(Res.common_MeterRate, null, 0f, null, null, "");

        /// <summary>
        /// 준공일 대비 검침율 차이
        /// </summary>
        public double CompleteDayByGumchimRateGap
        {
            get { return _completeDayByGumchimRateGap; }
            set { SetProperty(ref _completeDayByGumchimRateGap, value); }
        }
        private double _completeDayByGumchimRateGap;

        /// <summary>
        /// 통신율
        /// </summary>
        public LabelValueRatioItemViewModel CommStatusByCommLabel
        {
            get { return _commStatusByCommLabel; }
            set { SetProperty(ref _commStatusByCommLabel, value); }
        }
        /// <summary>
        /// Placeholder for the communication label, like the receive placeholder.
        /// </summary>
        private LabelValueRatioItemViewModel _commStatusByCommLabel = new(Res.common_CommunicationRate, null, 0f, null, null, "");

        /// <summary>
        /// 준공일 대비 통신율 차이
        /// </summary>
        public double CompleteDayByCommRateGap
        {
            get { return _completeDayByCommRateGap; }
            set { SetProperty(ref _completeDayByCommRateGap, value); }
        }
        private double _completeDayByCommRateGap;

        /// <summary>
        /// 운영수량으로 보기 여부
        /// </summary>
        public bool IsOperationCount
        {
            get { return _isOperationCount; }
            set
            {
                // Only stores the flag. Titles and statistics change through CountTypeSet, and the
                // chart picks up the flag the next time it is read.
                SetProperty(ref _isOperationCount, value);
            }
        }
        private bool _isOperationCount;

        public string DisplayMainTitleType
        {
            get { return _displayMainTitleType; }
            set { SetProperty(ref _displayMainTitleType, value); }
        }
        private string _displayMainTitleType;

        public string DisplayGridTitleType
        {
            get { return _displayGridTitleType; }
            set { SetProperty(ref _displayGridTitleType, value); }
        }
        private string _displayGridTitleType;

        public string DisplayBaseTargetTitle
        {
            get { return _displayBaseTargetTitle; }
            set { SetProperty(ref _displayBaseTargetTitle, value); }
        }
        private string _displayBaseTargetTitle;
        /// <summary>
        /// The target and contrast are taken from the two statistics properties as they stand at
        /// the time of the call, so both must be set first. Assigning a new object to either one
        /// later leaves the target and contrast unchanged until this method runs again.
        /// </summary>
        public void CountTypeSet(bool isOper)
        {
            this.IsOperationCount = isOper;

            if (this.IsOperationCount == true)
            {
                // In operating mode DisplayBaseTargetTitle names the completed-quantity basis,
                // which is the contrast statistic's basis. The else branch mirrors this with the
                // roles swapped.
                DisplayMainTitleType = "통신현황 트랜드 (운영수량)";
                DisplayGridTitleType = "준공일/전일현황(운영수량 기준)";
                DisplayBaseTargetTitle = "(준공수량기준)";
                // Assigning the target here triggers its setter, which rebuilds the three labels
                // and gaps for the chosen basis.
                this.TargetCommStatistics = this.CommunicationStatisticsByOperation;
                this.ContrastTargetCommStatistics = this.CommunicationStatisticsByComplete;
            }
            else
            {
                DisplayMainTitleType = "통신현황 트랜드 (준공수량)";
                DisplayGridTitleType = "준공일/전일현황(준공수량 기준)";
                DisplayBaseTargetTitle = "(운영수량기준)";
                this.TargetCommStatistics = this.CommunicationStatisticsByComplete;
                this.ContrastTargetCommStatistics = this.CommunicationStatisticsByOperation;
            }

        }
        #region 차트

        /// <summary>
        /// Trend points counted by operating quantity, which the chart reads when IsOperationCount
        /// is true.
        /// </summary>
        public List<CommunicationTrendData> TrendData
        {
            get
            {
                return _trendData;
            }
            set
            {
                SetProperty(ref _trendData, value);
            }
        }
        private List<CommunicationTrendData> _trendData;

        public SeriesChartViewModel CommStatusAnalysisByDayChartVM
        {
            // Creates one chart view model on first read and reuses it afterwards. On every read
            // it clears and re-adds both axes and all series, so the result reflects the current
            // flag and trend lists at that moment.
            get
            {
                if (_commStatusAnalysisByDayChartVM is null)
                {
                    _commStatusAnalysisByDayChartVM = new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS_PROJECTCOMPANY, SeriseChartToolTipType.BASE_KEYVALUE);
                    _commStatusAnalysisByDayChartVM.ChartTitle = "";
                }

                _commStatusAnalysisByDayChartVM.ClearAxesX("");
                _commStatusAnalysisByDayChartVM.ClearAxesY("");

                _commStatusAnalysisByDayChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, System.Windows.Visibility.Visible, "XDataDateTime", "", textFormatting: "yyyy-MM-dd", subTextFormatting: "HH시mm분");
                _commStatusAnalysisByDayChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", textFormatting: "###0'%'", subTextFormatting: "HH시mm분ss초", yxisVislble: System.Windows.Visibility.Visible);


                _commStatusAnalysisByDayChartVM.ClearRenderableSeriesVM();

                List<CommunicationTrendData> listTemp = new List<CommunicationTrendData>();

                // Picks the trend list that matches the counting basis in the same way
                // CountTypeSet picks the target statistic.
                if (this.IsOperationCount)
                    listTemp = this.TrendData;
                else
                    listTemp = this.CompleteTrendData;


                // With no data, the chart is returned with fresh axes but no series or markers.
                if (listTemp is null || listTemp.Count == 0) return _commStatusAnalysisByDayChartVM;

                // OrderBy and the selects below are deferred, so each enumeration sorts listTemp
                // again. The first item after sorting by Index is treated as the completion-day
                // point.
                var _items = listTemp.OrderBy(c => c.Index);

                var xDate = from i in _items select i.Date;
                // Points whose OperationCount is zero plot 0 for every rate instead of the stored
                // rate.
                var yGumchimRate = from i in _items select i.OperationCount == 0 ? 0f : i.GumchimRate;
                var yReceiveRate = from i in _items select i.OperationCount == 0 ? 0f : i.ReceiveRate;
                var yCommRate = from i in _items select i.OperationCount == 0 ? 0f : i.CommunicationRate;
                // One tooltip per point, each with a percent suffix; the same sequence is passed
                // to all three series.
                var toolTips = from i in _items select new ToolTipMetadata("%");


                List<ProjectMarkerAnnotation> projectMarkerAnnotations = new List<ProjectMarkerAnnotation>();

                var baseDate = _items.First().Date;


                foreach (var item in _items)
                {
                    ProjectMarkerAnnotation _annoMarker = new ProjectMarkerAnnotation();
                    _annoMarker.X1 = item.Date;
                    // Every marker sits at the same fixed Y value of 60 on the rate axis.
                    _annoMarker.Y1 = 60;

                    
                    // Only the first sorted item gets the completion-day note, and it is always
                    // added.
                    if (_items.First() == item)
                    {
                        _annoMarker.Note = "준공일";
                        projectMarkerAnnotations.Add(_annoMarker);
                    }
                    else
                    {
                        //준공 후 개월 수 계산 로직
                        int dif = (baseDate.Year - item.Date.Year) * 12 + baseDate.Month - item.Date.Month;
                        // The month difference is base minus item, so later points give negative
                        // values. A base in month 1 and a point in month 4 of the same year give
                        // 0*12 + 1 - 4 = -3, with remainder 0, so the note reads "3 months after
                        // completion" using the absolute value. A point in month 5 gives -4 and
                        // remainder -1, so it gets no marker. Points in the base month give 0 and
                        // also get no marker. Each point that falls in a qualifying month gets its
                        // own marker.
                        int r = 0;
                        Math.DivRem(dif, 3, out r);
                        if (r == 0 && dif != 0)
                        {
                            _annoMarker.Note = $"준공후 {Math.Abs(dif)}개월";
                            projectMarkerAnnotations.Add(_annoMarker);
                        }
                    }

                }

                // Line colours come from application resources. FindResource throws when a key is
                // absent, and each resource must be a SolidColorBrush for the cast to succeed.
                var brushRxMeterRate = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var brushGumchimRate = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                var brushCommRate = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");


                // Series are inserted in the order receive, meter reading, communication. Each
                // gets its brush and that brush's colour, and all share the same x values and
                // tooltips.
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent,
                xDate,
                yReceiveRate,
                toolTips,
                ChartGraphType.Line,
                brushRxMeterRate, brushRxMeterRate.Color,
                Res.common_ReceiveRate, "", "", false);

                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent,
                xDate,
                yGumchimRate,
                toolTips,
                ChartGraphType.Line,
                brushGumchimRate, brushGumchimRate.Color,
                Res.common_MeterRate, "", "", false);


                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent,
                    xDate,
                    yCommRate,
                    toolTips,
                    ChartGraphType.Line,
                    brushCommRate, brushCommRate.Color,
                    Res.common_CommunicationRate, "", "", false);

                // Markers are attached after the series, using the annotations collected in the
                // loop above.
                _commStatusAnalysisByDayChartVM.InsertProjectAnnotaionData(projectMarkerAnnotations);

                return _commStatusAnalysisByDayChartVM;

            }
        }
        private SeriesChartViewModel _commStatusAnalysisByDayChartVM;


        /// <summary>
        /// Trend points counted by completed quantity, which the chart reads when IsOperationCount
        /// is false.
        /// </summary>
        public List<CommunicationTrendData> CompleteTrendData
        {
            get
            {
                return _completeTrendData;
            }

            set
            {
                SetProperty(ref _completeTrendData, value);
            }
        }

        private List<CommunicationTrendData> _completeTrendData;

        #endregion
    }
}
