/*
 * Holds summary figures for a project's work progress: header fields, the contracted, completed
 * and operating counts, and cumulative, daily average, daily maximum and daily minimum job and
 * worker figures, plus a per-day trend list. The counts are plain change-notifying properties
 * filled in by a caller. The ratio, date text, label and chart properties are computed on each
 * read from whatever values are set at that moment. The trend list MeterUnitJobProgressTrend feeds
 * two properties: WorkProgressChartVM, which rebuilds its axes and series on every get, and a grid
 * property that projects each entry into a MeterUnitJobProgressTrendByGridData row whose text
 * columns that class formats.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using PellaRen;
using DorleZo;
using SciChart.Charting.Model.DataSeries;
using System.Collections.Generic;

using System.Linq;

namespace NorveVio
{
    /// <summary>
    /// 공사팀_설치진행
    /// 계량기 작업진행 트랜드 DATA
    /// </summary>
    public class MeterUnitWorkProgressTrendDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Only WhoAmI is set here. Every other value keeps its default until a caller assigns it,
        /// and the chart VM is created on its first read.
        /// </summary>
        public MeterUnitWorkProgressTrendDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 작업진행트랜드 VM";
        }

        #region 사업명
        private string _projectName;
        public string ProjectName { get => _projectName; set => SetProperty(ref _projectName, value); }
        #endregion

        #region 계약일
        private DateTime _contractDate;
        public DateTime ContractDate { get => _contractDate; set => SetProperty(ref _contractDate, value); }
        #endregion

        #region 납기일
        private DateTime _dueDate;
        public DateTime DueDate { get => _dueDate; set => SetProperty(ref _dueDate, value); }
        #endregion

        #region 계약일/납기일
        /// <summary>
        /// Joins both dates as yyyy-MM-dd around a slash and writes --- for any date equal to
        /// DateTime.UnixEpoch. For example, a contract date at the epoch and a set due date give
        /// "---/" followed by the formatted due date. Only the epoch counts as missing: an
        /// unassigned DateTime is DateTime.MinValue and is formatted like any other date.
        /// </summary>
        public string ContractByDueDate
        {
            get
            {
                string result1 = "---";
                string result2 = "---";
                if (ContractDate != DateTime.UnixEpoch)
                {
                    result1 = ContractDate.ToString("yyyy-MM-dd");
                }
                if (DueDate != DateTime.UnixEpoch)
                {
                    result2 = DueDate.ToString("yyyy-MM-dd");
                }
                return $"{result1}{"/"}{result2}";
            }
        }
        #endregion

        #region 업체명
        private string _companyName;
        public string CompanyName { get => _companyName; set => SetProperty(ref _companyName, value); }
        #endregion

        #region 통신계획
        #region - CommunicationPlan
        private string _communicationPlan;
        public string CommunicationPlan { get => _communicationPlan; set => _communicationPlan = value; }
        #endregion
        #endregion

        #region 영업담당자
        #region - SalesManager
        private PersonInChargeViewModel _salesManager;
        public PersonInChargeViewModel SalesManager
        {
            get { return _salesManager; }
            set { _salesManager = value; }
        }
        #endregion
        #endregion

        #region 현장담당자
        #region - OnSiteManager
        private PersonInChargeViewModel _onSiteManager;
        public PersonInChargeViewModel OnSiteManager
        {
            get { return _onSiteManager; }
            set { _onSiteManager = value; }
        }
        #endregion
        #endregion

        #region 계약수량
        #region - ContractCount
        private int _contractCount;
        public int ContractCount
        {
            get { return _contractCount; }
            set { SetProperty(ref _contractCount, value); }
        }
        #endregion
        #region - ContractCountLabelVM
        /// <summary>
        /// Each read builds a new label item from the current ContractCount, with the count passed
        /// both as display text and as a number, and with fixed label and value tooltips.
        /// </summary>
        public LabelValueItemViewModel ContractCountLabelVM
        {
            get
            {
                return new LabelValueItemViewModel("계약수량", $"{ContractCount}", ContractCount, null, "전", false, false, false, true)
                {
                    LabelToolTip = "정기검침 운영중인 수전 수량",
                    ValueToolTip = "정기검침 통신타입별 수전 수량 표시"
                };
            }
            set
            {
                SetProperty(ref _contractCountLabelVM, value);

            }
        }
        private LabelValueItemViewModel _contractCountLabelVM;
        #endregion
        #endregion

        #region 설치수량
        #region - CompleteJobCount
        private int _completeJobCount;
        public int CompleteJobCount
        {
            get { return _completeJobCount; }
            set { SetProperty(ref _completeJobCount, value); }
        }
        #endregion
        #region - CompleteJobCountRatio
        /// <summary>
        /// Gives CompleteJobCount as a percentage of ContractCount, or 0 when either is 0, so a
        /// zero contract count never reaches the division. The product is cast to double before
        /// dividing: 50 of 200 gives 5000 / 200 = 25.0, and 1 of 3 gives 33.33 rather than 33.
        /// </summary>
        public double CompleteJobCountRatio { get => ContractCount == 0 || CompleteJobCount == 0 ? 0 : ((double)(CompleteJobCount * 100) / ContractCount); }
        #endregion
        #region - CompleteJobCountLabelVM
        public LabelValueRatioItemViewModel CompleteJobCountLabelVM
        {
            get
            {
                // Rebuilt on every read, passing CompleteJobCountRatio alongside the raw count and
                // the "%" argument.
                return new LabelValueRatioItemViewModel("설치수량", $"{CompleteJobCount}", CompleteJobCountRatio, CompleteJobCount, null, "전", "%", false, false, false, true);
            }
            set
            {
                SetProperty(ref _completeJobCountLabelVM, value);

            }
        }
        private LabelValueRatioItemViewModel _completeJobCountLabelVM;
        #endregion
        #endregion

        #region 운영수량
        #region - ImPossibleJobCount
        private int _imPossibleJobCount;
        public int ImPossibleJobCount
        {
            get { return _imPossibleJobCount; }
            set { SetProperty(ref _imPossibleJobCount, value); }
        }
        #endregion
        #region - ImPossibleJobCountRatio
        /// <summary>
        /// Same rule as CompleteJobCountRatio: 0 when either count is 0, otherwise
        /// ImPossibleJobCount * 100 / ContractCount. For example, 10 of 40 gives 25.0.
        /// </summary>
        public double ImPossibleJobCountRatio { get => ContractCount == 0 || ImPossibleJobCount == 0 ? 0 : ((double)(ImPossibleJobCount * 100) / ContractCount); }
        #endregion
        #region - ImPossibleJobCountLabelVM
        public LabelValueRatioItemViewModel ImPossibleJobCountLabelVM
        {
            get
            {
                return new LabelValueRatioItemViewModel("운영수량", $"{ImPossibleJobCount}", ImPossibleJobCountRatio, ImPossibleJobCount, null, "전", "%", false, false, false, true);
            }
            set
            {
                SetProperty(ref _imPossibleJobCountLabelVM, value);

            }
        }
        private LabelValueRatioItemViewModel _imPossibleJobCountLabelVM;
        #endregion
        #endregion

        #region 조회기간 누적 설치수량
        #region - StackedJobCount
        private int _stackedJobCount;
        public int StackedJobCount
        {
            get { return _stackedJobCount; }
            set { SetProperty(ref _stackedJobCount, value); }
        }
        #endregion
        #region - StackedJobCountLabelVM
        public LabelValueItemViewModel StackedJobCountLabelVM
        {
            get
            {
                return new LabelValueItemViewModel("조회기간 누적 설치수량", $"{StackedJobCount}", StackedJobCount, null, "건", false, false, false, true);
            }
            set
            {
                SetProperty(ref _stackedJobCountLabelVM, value);

            }
        }
        private LabelValueItemViewModel _stackedJobCountLabelVM;
        #endregion
        #endregion

        #region 작업자수/투입인원
        #region - StackedHeadCount
        private int _stackedHeadCount;
        public int StackedHeadCount
        {
            get { return _stackedHeadCount; }
            set { SetProperty(ref _stackedHeadCount, value); }
        }
        #endregion

        #region - StackedHeadInputCount
        private int _stackedHeadInputCount;
        public int StackedHeadInputCount
        {
            get { return _stackedHeadInputCount; }
            set { SetProperty(ref _stackedHeadInputCount, value); }
        }
        #endregion
        #region - StackedHeadByHeadInputCountLabelVM
        public LabelValueItemViewModel StackedHeadByHeadInputCountLabelVM
        {
            get
            {
                // Both counts go into one slash-joined text such as 12/15, so no single numeric
                // value is passed and null takes its place.
                return new LabelValueItemViewModel("누적 작업자수/투입인원", $"{StackedHeadCount}/{StackedHeadInputCount}", null, null, "명", false, false, false, true);
            }
            set
            {
                SetProperty(ref _stackedHeadByHeadInputCountLabelVM, value);

            }
        }
        private LabelValueItemViewModel _stackedHeadByHeadInputCountLabelVM;
        #endregion
        #endregion

        #region 일평균 설치수량
        #region - AvgJobCount
        private int _avgJobCount;
        public int AvgJobCount
        {
            get { return _avgJobCount; }
            set { SetProperty(ref _avgJobCount, value); }
        }
        #endregion
        #region - AvgJobCountLabelVM
        public LabelValueItemViewModel AvgJobCountLabelVM
        {
            get
            {
                // AvgJobCount is an int, so the label shows whatever whole number the caller
                // stored.
                return new LabelValueItemViewModel("일평균 설치수량", $"{AvgJobCount}", AvgJobCount, null, "건", false, false, false, true);
            }
            set
            {
                SetProperty(ref _avgJobCountLabelVM, value);

            }
        }
        private LabelValueItemViewModel _avgJobCountLabelVM;
        #endregion
        #endregion

        #region 일최대 설치수량
        #region - MaxJobDate
        private string _maxJobDate;
        public string MaxJobDate
        {
            get
            {
                // Turns a stored yyyyMMdd string into yyyy-MM-dd. When TryParseExtractWithFormat
                // gives null, the epoch fallback makes the getter return the stored text
                // unchanged. A string that parses to the epoch itself also comes back raw.
                DateTime maxJobDate = _maxJobDate.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
                if (maxJobDate == DateTime.UnixEpoch)
                {
                    return _maxJobDate;
                }
                return maxJobDate.ToString("yyyy-MM-dd");
            }
            set { SetProperty(ref _maxJobDate, value); }
        }
        #endregion

        #region - MaxJobCount
        private int _maxJobCount;
        public int MaxJobCount
        {
            get { return _maxJobCount; }
            set { SetProperty(ref _maxJobCount, value); }
        }
        #endregion
        #region - MaxJobCountLabelVM
        public LabelValueItemViewModel MaxJobCountLabelVM
        {
            get
            {
                // The label text embeds MaxJobDate as its getter returns it. A parsed date appears
                // as yyyy-MM-dd inside the parentheses, and an unparsed one appears as stored.
                return new LabelValueItemViewModel($"{"일최대 작업수량"}({MaxJobDate})", $"{MaxJobCount}", MaxJobCount, null, "건", false, false, false, true);
            }
            set
            {
                SetProperty(ref _maxJobCountLabelVM, value);

            }
        }
        private LabelValueItemViewModel _maxJobCountLabelVM;
        #endregion
        #endregion

        #region 일최소 설치수량
        #region - MinJobDate
        private string _minJobDate;
        public string MinJobDate
        {
            get
            {
                // Same parse-or-raw rule as MaxJobDate.
                DateTime minJobDate = _minJobDate.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
                if (minJobDate == DateTime.UnixEpoch)
                {
                    return _minJobDate;
                }
                return minJobDate.ToString("yyyy-MM-dd");
            }
            set { SetProperty(ref _minJobDate, value); }
        }
        #endregion

        #region - MinJobCount
        private int _MinJobCount;
        public int MinJobCount
        {
            get { return _MinJobCount; }
            set { SetProperty(ref _MinJobCount, value); }
        }
        #endregion
        #region - MinJobCountLabelVM
        public LabelValueItemViewModel MinJobCountLabelVM
        {
            get
            {
                // Embeds MinJobDate in the label in the same way as the maximum label does with
                // MaxJobDate.
                return new LabelValueItemViewModel($"{"일최소 설치수량"}({MinJobDate})", $"{MinJobCount}", MinJobCount, null, "건", false, false, false, true);
            }
            set
            {
                SetProperty(ref _minJobCountLabelVM, value);

            }
        }
        private LabelValueItemViewModel _minJobCountLabelVM;
        #endregion
        #endregion

        #region 일평균 작업자수
        #region - AvgHeadCount
        private int _avgHeadCount;
        public int AvgHeadCount
        {
            get { return _avgHeadCount; }
            set { SetProperty(ref _avgHeadCount, value); }
        }
        #endregion
        #region - AvgHeadCountLabelVM
        public LabelValueItemViewModel AvgHeadCountLabelVM
        {
            get
            {
                return new LabelValueItemViewModel("일평균 작업자수", $"{AvgHeadCount}", AvgHeadCount, null, "명", false, false, false, true);
            }
            set
            {
                SetProperty(ref _avgHeadCountLabelVM, value);

            }
        }
        private LabelValueItemViewModel _avgHeadCountLabelVM;
        #endregion
        #endregion

        #region 일최대 작업자수
        #region - MaxHeadDate
        private string _maxHeadDate;
        public string MaxHeadDate
        {
            get
            {
                // Same parse-or-raw rule as MaxJobDate.
                DateTime maxHeadDate = _maxHeadDate.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
                if (maxHeadDate == DateTime.UnixEpoch)
                {
                    return _maxHeadDate;
                }
                return maxHeadDate.ToString("yyyy-MM-dd");
            }
            set { SetProperty(ref _maxHeadDate, value); }
        }
        #endregion

        #region - MaxHeadCount
        private int _MaxHeadCount;
        public int MaxHeadCount
        {
            get { return _MaxHeadCount; }
            set { SetProperty(ref _MaxHeadCount, value); }
        }
        #endregion
        #region - MaxHeadCountLabelVM
        public LabelValueItemViewModel MaxHeadCountLabelVM
        {
            get
            {
                return new LabelValueItemViewModel($"{"일최대 작업자수"}({MaxHeadDate})", $"{MaxHeadCount}", MaxHeadCount, null, "명", false, false, false, true);
            }
            set
            {
                SetProperty(ref _maxHeadCountLabelVM, value);

            }
        }
        private LabelValueItemViewModel _maxHeadCountLabelVM;
        #endregion
        #endregion

        #region 일최소 작업자수
        #region - MinHeadDate
        private string _minHeadDate;
        public string MinHeadDate
        {
            get
            {
                // Same parse-or-raw rule as MaxJobDate.
                DateTime minHeadDate = _minHeadDate.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
                if (minHeadDate == DateTime.UnixEpoch)
                {
                    return _minHeadDate;
                }
                return minHeadDate.ToString("yyyy-MM-dd");
            }
            set { SetProperty(ref _minHeadDate, value); }
        }
        #endregion

        #region - MinHeadCount
        private int _MinHeadCount;
        public int MinHeadCount
        {
            get { return _MinHeadCount; }
            set { SetProperty(ref _MinHeadCount, value); }
        }
        #endregion
        #region - MinHeadCountLabelVM
        public LabelValueItemViewModel MinHeadCountLabelVM
        {
            get
            {
                return new LabelValueItemViewModel($"{"일최소 작업자수"}({MinHeadDate})", $"{MinHeadCount}", MinHeadCount, null, "명", false, false, false, true);
            }
            set
            {
                SetProperty(ref _minHeadCountLabelVM, value);

            }
        }
        private LabelValueItemViewModel _minHeadCountLabelVM;
        #endregion
        #endregion

        #region 계량기 설치진행 트랜드 리스트
        #region - MeterUnitJobProgressTrend
        private IEnumerable<InstallProgressMeterTrend> _meterUnitJobProgressTrend;
        public IEnumerable<InstallProgressMeterTrend> MeterUnitJobProgressTrend
        {
            get { return _meterUnitJobProgressTrend; }
            // Setting the list does not rebuild the chart or the grid itself. Both are recomputed
            // the next time their properties are read.
            set { SetProperty(ref _meterUnitJobProgressTrend, value); }
        }
        #endregion
        #endregion

        #region 계량기 작업진행 차트 뷰모델
        #region - WorkProgressChartVM
        private SeriesChartViewModel _workProgressChartVM;
        public SeriesChartViewModel WorkProgressChartVM
        {
            get
            {
                // The chart VM is created lazily on the first read with this VM as its parent. The
                // same instance is reused afterwards, but everything below is reconfigured on
                // every read.
                if (_workProgressChartVM == null)
                {
                    _workProgressChartVM = new SeriesChartViewModel(this, SeriseChartDataType.INSTALL_PROGRESS)
                    {
                        ChartTitle = "",
                    };
                }
                // Legend flags, axes and series are reset each time, so any change made to the
                // chart VM from outside is overwritten at the next read of this property.
                _workProgressChartVM.ShowLegend = true;
                _workProgressChartVM.ShowCustomLegend = false;

                _workProgressChartVM.ClearAxesX();
                _workProgressChartVM.ClearAxesY();

                _workProgressChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, System.Windows.Visibility.Visible, "XDataDateTime", textFormatting: "dd일", subTextFormatting: "HH시mm분");

                // The Y axis ids YDataRxLeft and YDataRight are the names the series below bind
                // to. The custom numeric formats append a quoted literal, so 12 shows as 12건 on
                // the left axis and 12명 on the right.
                _workProgressChartVM.AddYAxis(ChartAxisDataType.NumericInt, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxLeft", "", "###0'건'", $"HH시mm분{"ss초"}", System.Windows.Visibility.Visible, 0);
                _workProgressChartVM.AddYAxis(ChartAxisDataType.NumericInt, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRight", "", "###0'명'", $"HH시mm분{"ss초"}", System.Windows.Visibility.Visible, 0);

                // Series are cleared before the null check, so a null trend list yields a chart
                // that has axes but no data.
                _workProgressChartVM.ClearRenderableSeriesVM();
                if (MeterUnitJobProgressTrend == null)
                {
                    return _workProgressChartVM;
                }

                // These are deferred LINQ queries over the current list. Each one runs, and reads
                // every entry's MeterJobStatusInfo, only when its sequence is enumerated.
                var xList = MeterUnitJobProgressTrend.Select(i => i.InstallDateTime);

                var yList1 = MeterUnitJobProgressTrend.Select(i => i.MeterJobStatusInfo.ClosureCnt);
                var yList2 = MeterUnitJobProgressTrend.Select(i => i.MeterJobStatusInfo.ReplaceCnt);
                var yList4 = MeterUnitJobProgressTrend.Select(i => i.MeterJobStatusInfo.HeadCnt);
                // The "전" tooltip source is shared by both bar series, and the "명" source is used
                // by the line.
                var yList1ToolTipDataSource = MeterUnitJobProgressTrend.Select(i => new ToolTipMetadata("전"));

                var yList4ToolTipDataSource = MeterUnitJobProgressTrend.Select(i => new ToolTipMetadata("명"));

                // Application.FindResource throws if a key is missing from the application
                // resources, and the cast requires each resource to be a SolidColorBrush. Each
                // brush's Color is also passed separately to the series.
                var brush1 = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("BaseGoldSeriseBrush");
                var brush2 = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("BaseBrightSunSeriseBrush");
                var brush3 = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                // Closure and replace counts become two StackBar series bound to the left axis id.
                // The worker count is a Line series bound only to the right axis id.
                _workProgressChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, xList, yList1, yList1ToolTipDataSource, ChartGraphType.StackBar, brush1, brush1.Color, $"작업사유/{"폐전"}", "YDataRxLeft", "YDataRxLeft");
                _workProgressChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, xList, yList2, yList1ToolTipDataSource, ChartGraphType.StackBar, brush2, brush2.Color, $"작업사유/{"교체"}", "YDataRxLeft", "YDataRxLeft");
                _workProgressChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, xList, yList4, yList4ToolTipDataSource, ChartGraphType.Line, brush3, brush3.Color, "작업자수", "", "YDataRight");


                return _workProgressChartVM;
            }
        }
        #endregion
        #endregion

        #region 계량기 설치진행 트랜드 리스트(그리드)
        #region - MeterUnitJobProgressTrendByGridData
        private List<MeterUnitJobProgressTrendByGridData> _meterUnitJobProgressTrendByGridData;
        public List<MeterUnitJobProgressTrendByGridData> MeterUnitJobProgressTrendByGridData
        {
            get
            {
                // A new list is built on every read. A null trend list returns that empty list;
                // otherwise each trend entry becomes one grid row, in list order, copying its date
                // and MeterJobStatusInfo counts.
                _meterUnitJobProgressTrendByGridData = new List<MeterUnitJobProgressTrendByGridData>();
                if (MeterUnitJobProgressTrend == null)
                {
                    return _meterUnitJobProgressTrendByGridData;
                }
                return MeterUnitJobProgressTrend.Select(c => new MeterUnitJobProgressTrendByGridData()
                {
                    BaseDate = c.InstallDateTime,
                    StackedJobCnt = c.MeterJobStatusInfo.StackedJobCnt,
                    StackedJobPer = c.MeterJobStatusInfo.StackedJobPer,
                    ImPossibleCnt = c.MeterJobStatusInfo.ImPossibleCnt,
                    HeadCnt = c.MeterJobStatusInfo.HeadCnt,
                    ClosureCnt = c.MeterJobStatusInfo.ClosureCnt,
                    ReplaceCnt = c.MeterJobStatusInfo.ReplaceCnt,
                    ValidReplaceCnt = c.MeterJobStatusInfo.ValidReplaceCnt,
                    FrozenReplaceCnt = c.MeterJobStatusInfo.FrozenReplaceCnt,
                    FaultReplaceCnt = c.MeterJobStatusInfo.FaultReplaceCnt,
                    EtcReplaceCnt = c.MeterJobStatusInfo.EtcReplaceCnt,
                }).ToList();
            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// 계량기 설치진행 트랜드 리스트(그리드)
    /// </summary>
    public class MeterUnitJobProgressTrendByGridData
    {
        public DateTime BaseDate { get; set; }
        public int StackedJobCnt { get; set; }
        public double StackedJobPer { get; set; }
        /// <summary>
        /// Formats the cumulative count with the percentage to one decimal using n1. For example,
        /// 120 and 45.67 give 120전 (45.7%). n1 also inserts the current culture's group separator
        /// once the percentage reaches 1000.
        /// </summary>
        public string JobCompleteByStack { get => $"{StackedJobCnt}전 ({StackedJobPer:n1}%)"; }
        public int JobCnt { get; set; }
        public int CompleteCnt { get; set; }
        public int ImPossibleCnt { get; set; }
        public int HeadCnt { get; set; }
        public int ClosureCnt { get; set; }
        public int ReplaceCnt { get; set; }
        public int ValidReplaceCnt { get; set; }
        public int FrozenReplaceCnt { get; set; }
        public int FaultReplaceCnt { get; set; }
        public int EtcReplaceCnt { get; set; }
        /// <summary>
        /// Appends a replacement part and then a closure part, each only when its count is non-zero
        /// and each ending with a comma and a space. ReplaceCnt 3 and ClosureCnt 2 give "3전(교체),
        /// 2전(폐전), ", while ReplaceCnt 0 and ClosureCnt 2 give "2전(폐전), ". When both are 0, nothing
        /// is appended and the text becomes 0전.
        /// </summary>
        public string WorkCountNote
        {
            get
            {
                var Note = string.Empty;
                var replaceName = "전";
                var closureName = "전";
                if (ReplaceCnt != 0)
                {
                    Note += $"{ReplaceCnt}{replaceName}(교체){", "}";
                }
                if (ClosureCnt != 0)
                {
                    Note += $"{ClosureCnt}{closureName}(폐전){", "}";
                }
                if (Note.Length == 0)
                {
                    Note = "0전";
                }
                return Note;
            }
        }
    }
}
