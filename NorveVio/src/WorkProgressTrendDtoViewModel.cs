/*
 * Holds summary figures and a day-by-day trend for one project's installation work, and turns them
 * into objects a WPF view can show. Counts, dates and names are set from outside. Every label
 * item, ratio, chart and grid list is worked out in its getter at read time from those values. The
 * InstallProgressTrend sequence feeds both charts and the grid. The per-type chart also loops over
 * IspCommTypeList, so that list must be set whenever the trend is. Each chart getter reuses one
 * lazily created chart object and rebuilds its axes, series and legends on every read.
 */
using System;
using LanvoRix;
using BelraRia;
using PellaRen;
using DorleZo;
using System.Linq;
using FensaTia;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows;
using System.Linq.Expressions;

namespace NorveVio
{
    /// <summary>
    /// Most setters go through the base class's SetProperty. CommunicationPlan, SalesManager and
    /// OnSiteManager are the exceptions: they assign their fields directly.
    /// </summary>
    public class WorkProgressTrendDtoViewModel : ServiceBaseViewModel
    {
        #region LocalDataMember
        private string _projectName;
        private DateTime _contractDate;
        private DateTime _dueDate;
        private string _companyName;
        private string _communicationPlan;
        private PersonInChargeViewModel _salesManager;
        private PersonInChargeViewModel _onSiteManager;
        private int _contractCount;
        private LabelValueItemViewModel _contractCountLabelVM;
        private int _installCount;
        private LabelValueRatioItemViewModel _installCountLabelVM;
        private int _operationCount;
        private LabelValueRatioItemViewModel _operationCountLabelVM;
        private int _stackedInstallCount;
        private LabelValueItemViewModel _stackedInstallCountLabelVM;
        private int _stackedHeadCount;
        private int _stackedHeadInputCount;
        private LabelValueItemViewModel _stackedHeadByHeadInputCountLabelVM;
        private int _avgInstallCount;
        private LabelValueItemViewModel _avgInstallCountLabelVM;
        private string _maxInstallDate;
        private int _MaxInstallCount;
        private LabelValueItemViewModel _maxInstallCountLabelVM;
        private string _minInstallDate;
        private int _MinInstallCount;
        private LabelValueItemViewModel _minInstallCountLabelVM;
        private int _avgHeadCount;
        private LabelValueItemViewModel _avgHeadCountLabelVM;
        private string _maxHeadDate;
        private int _MaxHeadCount;
        private LabelValueItemViewModel _maxHeadCountLabelVM;
        private string _minHeadDate;
        private int _MinHeadCount;
        private LabelValueItemViewModel _minHeadCountLabelVM;
        private IEnumerable<InstallProgressTrend> _installProgressTrend;
        private IEnumerable<IspCommType> _ispCommTypeList;
        /// <summary>
        /// Chart objects are created on first read and then reused by their getters for the life of
        /// this view model.
        /// </summary>
        private SeriesChartViewModel _ispTypeByWorkerChartVM;
        private SeriesChartViewModel _installStatusChartVM;
        /// <summary>
        /// Reassigned to a new list on every read of InstallProgressTrendByGridData.
        /// </summary>
        private List<InstallProgressTrendByGridData> _installProgressTrendByGridData;

        #endregion


        #region Public Member
        /// <summary>
        /// The parent view model is optional and is passed on to the base constructor. WhoAmI gets
        /// a fixed identifying label.
        /// </summary>
        public WorkProgressTrendDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "작업진행트랜드 VM";

        }
        public string ProjectName { get => _projectName; set => SetProperty(ref _projectName, value); }
        public DateTime ContractDate { get => _contractDate; set => SetProperty(ref _contractDate, value); }
        public DateTime DueDate { get => _dueDate; set => SetProperty(ref _dueDate, value); }
        public string ContractByDueDate
        {
            // Formats the two dates as "start/due", each as yyyy-MM-dd. Only DateTime.UnixEpoch
            // counts as unset and shows as three dashes, so a caller with no date should store
            // UnixEpoch. For example, a set contract date with an epoch due date gives
            // "yyyy-MM-dd/---".
            get
            {
                string stDate = "---";
                string daDate = "---";
                if (ContractDate != DateTime.UnixEpoch)
                {
                    stDate = ContractDate.ToString("yyyy-MM-dd");
                }
                if (DueDate != DateTime.UnixEpoch)
                {
                    daDate = DueDate.ToString("yyyy-MM-dd");
                }
                return stDate + "/" + daDate;
            }
        }
        public string CompanyName { get => _companyName; set => SetProperty(ref _companyName, value); }
        public string CommunicationPlan { get => _communicationPlan; set => _communicationPlan = value; }
        public PersonInChargeViewModel SalesManager { get => _salesManager; set => _salesManager = value; }
        public PersonInChargeViewModel OnSiteManager { get => _onSiteManager; set => _onSiteManager = value; }
        public int ContractCount { get => _contractCount; set => SetProperty(ref _contractCount, value); }
        /// <summary>
        /// A new item is built on every read from the current ContractCount, so the text and value
        /// shown always match the count.
        /// </summary>
        public LabelValueItemViewModel ContractCountLabelVM
        {
            get =>
                new LabelValueItemViewModel(
                "계약수량",
                $"{ContractCount}",
                ContractCount,
                null,
                "전",
                false,
                false,
                false,
                true)
                { LabelToolTip = "정기검침 운영중인 수전 수량", ValueToolTip = "정기검침 통신타입별 수전 수량 표시" };
            set => SetProperty(ref _contractCountLabelVM, value);
        }
        public int InstallCount { get => _installCount; set => SetProperty(ref _installCount, value); }
        /// <summary>
        /// Percent of contracted units that are installed: 45 installed of 60 contracted gives 4500
        /// / 60 = 75.0. If either count is zero the result is 0.0, which also avoids dividing by a
        /// zero ContractCount. The multiplication by 100 happens in int before the cast to double.
        /// </summary>
        public double InstallCountRatio => ContractCount == 0 || InstallCount == 0 ? 0.0 : (double)(InstallCount * 100) / ContractCount;
        /// <summary>
        /// Pairs the install count with InstallCountRatio and a percent suffix. Like the other
        /// label items, it is created fresh on each read.
        /// </summary>
        public LabelValueRatioItemViewModel InstallCountLabelVM { get => new LabelValueRatioItemViewModel("설치수량", $"{InstallCount}", InstallCountRatio, InstallCount, null, "전", "%", false, false, false, true); set => SetProperty(ref _installCountLabelVM, value); }
        public int OperationCount { get => _operationCount; set => SetProperty(ref _operationCount, value); }
        /// <summary>
        /// Same rule as InstallCountRatio, applied to operating units against the contract count.
        /// </summary>
        public double OperationCountRatio => ContractCount == 0 || OperationCount == 0 ? 0.0 : (double)(OperationCount * 100) / ContractCount;
        public LabelValueRatioItemViewModel OperationCountLabelVM { get => new LabelValueRatioItemViewModel("운영수량", $"{OperationCount}", OperationCountRatio, OperationCount, null, "전", "%", false, false, false, true); set => SetProperty(ref _operationCountLabelVM, value); }
        public int StackedInstallCount { get => _stackedInstallCount; set => SetProperty(ref _stackedInstallCount, value); }
        public LabelValueItemViewModel StackedInstallCountLabelVM { get => new LabelValueItemViewModel("조회기간 누적 설치수량", $"{StackedInstallCount}", StackedInstallCount, null, "건", false, false, false, true); set => SetProperty(ref _stackedInstallCountLabelVM, value); }
        public int StackedHeadCount { get => _stackedHeadCount; set => SetProperty(ref _stackedHeadCount, value); }
        public int StackedHeadInputCount { get => _stackedHeadInputCount; set => SetProperty(ref _stackedHeadInputCount, value); }
        /// <summary>
        /// Shows both cumulative figures as one "workers/input" text. It passes null where the
        /// other label items pass a number, so this item carries only text.
        /// </summary>
        public LabelValueItemViewModel StackedHeadByHeadInputCountLabelVM { get => new LabelValueItemViewModel("누적 작업자수/투입인원", $"{StackedHeadCount}/{StackedHeadInputCount}", null, null, "명", false, false, false, true); set => SetProperty(ref _stackedHeadByHeadInputCountLabelVM, value); }
        public int AvgInstallCount { get => _avgInstallCount; set => SetProperty(ref _avgInstallCount, value); }
        public LabelValueItemViewModel AvgInstallCountLabelVM { get => new LabelValueItemViewModel("일평균 설치수량", $"{AvgInstallCount}", AvgInstallCount, null, "건", false, false, false, true); set => SetProperty(ref _avgInstallCountLabelVM, value); }
        public string MaxInstallDate
        {
            // The stored text is expected in yyyyMMdd form and is reformatted to yyyy-MM-dd. If
            // the parse extension yields null (caught by the ?? fallback) or the epoch itself, the
            // stored text is returned unchanged, so text that is not a date passes through as is.
            get
            {
                var dt = _maxInstallDate.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
                if (dt == DateTime.UnixEpoch)
                {
                    return _maxInstallDate;
                }
                return dt.ToString("yyyy-MM-dd");
            }
            set => SetProperty(ref _maxInstallDate, value);
        }
        public int MaxInstallCount { get => _MaxInstallCount; set => SetProperty(ref _MaxInstallCount, value); }
        /// <summary>
        /// The date in parentheses comes from the MaxInstallDate getter, so it is either already
        /// reformatted or passed through as raw text.
        /// </summary>
        public LabelValueItemViewModel MaxInstallCountLabelVM { get => new LabelValueItemViewModel("일최대 설치수량(" + MaxInstallDate + ")", $"{MaxInstallCount}", MaxInstallCount, null, "건", false, false, false, true); set => SetProperty(ref _maxInstallCountLabelVM, value); }
        public string MinInstallDate
        {
            // Same parse-and-reformat rule as MaxInstallDate.
            get
            {
                var dt = _minInstallDate.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
                if (dt == DateTime.UnixEpoch)
                {
                    return _minInstallDate;
                }
                return dt.ToString("yyyy-MM-dd");
            }
            set => SetProperty(ref _minInstallDate, value);
        }
        public int MinInstallCount { get => _MinInstallCount; set => SetProperty(ref _MinInstallCount, value); }
        public LabelValueItemViewModel MinInstallCountLabelVM { get => new LabelValueItemViewModel("일최소 설치수량(" + MinInstallDate + ")", $"{MinInstallCount}", MinInstallCount, null, "건", false, false, false, true); set => SetProperty(ref _minInstallCountLabelVM, value); }
        public int AvgHeadCount { get => _avgHeadCount; set => SetProperty(ref _avgHeadCount, value); }
        public LabelValueItemViewModel AvgHeadCountLabelVM { get => new LabelValueItemViewModel("일평균 작업자수", $"{AvgHeadCount}", AvgHeadCount, null, "명", false, false, false, true); set => SetProperty(ref _avgHeadCountLabelVM, value); }
        public string MaxHeadDate
        {
            // Same parse-and-reformat rule as MaxInstallDate, applied to the peak worker-count
            // date.
            get
            {
                var dt = _maxHeadDate.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
                if (dt == DateTime.UnixEpoch)
                {
                    return _maxHeadDate;
                }
                return dt.ToString("yyyy-MM-dd");
            }
            set => SetProperty(ref _maxHeadDate, value);
        }
        public int MaxHeadCount { get => _MaxHeadCount; set => SetProperty(ref _MaxHeadCount, value); }
        public LabelValueItemViewModel MaxHeadCountLabelVM { get => new LabelValueItemViewModel("일최대 작업자수(" + MaxHeadDate + ")", $"{MaxHeadCount}", MaxHeadCount, null, "명", false, false, false, true); set => SetProperty(ref _maxHeadCountLabelVM, value); }
        public string MinHeadDate 
        { 
            // Same parse-and-reformat rule as MaxInstallDate, applied to the lowest worker-count
            // date.
            get
            {
                var dt = _minHeadDate.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
                if (dt == DateTime.UnixEpoch)
                {
                    return _minHeadDate;
                }
                return dt.ToString("yyyy-MM-dd");
            } 
            set => SetProperty(ref _minHeadDate, value); 
        }
        public int MinHeadCount { get => _MinHeadCount; set => SetProperty(ref _MinHeadCount, value); }
        public LabelValueItemViewModel MinHeadCountLabelVM { get => new LabelValueItemViewModel("일최소 작업자수("+MinHeadDate+ ")", $"{MinHeadCount}", MinHeadCount, null, "명", false, false, false, true); set => SetProperty(ref _minHeadCountLabelVM, value); }
        
        /// <summary>
        /// The daily trend rows. Both chart getters and the grid getter read this each time they
        /// are accessed. Setting it rebuilds nothing here; the consumers rebuild when read.
        /// </summary>
        public IEnumerable<InstallProgressTrend> InstallProgressTrend { get => _installProgressTrend;
            set => SetProperty(ref _installProgressTrend, value); }
        /// <summary>
        /// Sets how many bar series the worker chart gets: one per entry, in list order.
        /// </summary>
        public IEnumerable<IspCommType> IspCommTypeList { get => _ispCommTypeList; 
            set => SetProperty(ref _ispCommTypeList, value); }
        public SeriesChartViewModel IspTypeByWorkerChartVM 
        { 
            get 
            {
                // Created once and reused, but every read below clears its axes, series and custom
                // legends and rebuilds them. Repeated reads therefore give the same setup instead
                // of piling up series.
                _ispTypeByWorkerChartVM ??= new SeriesChartViewModel(this, SeriseChartDataType.INSTALL_PROGRESS) { ChartTitle = "" };
                _ispTypeByWorkerChartVM.ShowLegend = false;
                _ispTypeByWorkerChartVM.ShowCustomLegend = true;
                _ispTypeByWorkerChartVM.ClearAxesX();
                _ispTypeByWorkerChartVM.ClearAxesY();
                // Shared X axis keyed XDataDateTime. The two Y axes after it are keyed YDataRxLeft
                // for the per-type bar counts and YDataRight for the worker-count line. Each
                // series below names the axis key it binds to.
                _ispTypeByWorkerChartVM.AddXAxis(
                        ChartAxisDataType.DateTime,
                        ChartAxisType.X,
                        ChartAxisAlignment.Bottom,
                        Visibility.Visible,
                        "XDataDateTime",
                        "",
                        "dd일",
                        "HH시mm분");
                _ispTypeByWorkerChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxLeft", "", "###0'건'", "HH시mm분ss초");
                _ispTypeByWorkerChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRight", "", "###0'명'", "HH시mm분ss초");

                _ispTypeByWorkerChartVM.ClearRenderableSeriesVM();
                _ispTypeByWorkerChartVM.CustomLegends.Clear();

                if (InstallProgressTrend is not null)
                {
                    // These Select calls are deferred queries, so each one walks
                    // InstallProgressTrend again when it is consumed. Every series shares xValues,
                    // which keeps their points lined up day by day.
                    var xValues = InstallProgressTrend.Select(i => i.InstallDateTime);
                    var yHeadCountValues = InstallProgressTrend.Select(i => i.HeadCnt);
                    // Brushes are picked as ChartSeriseIndexBrush1, 2, 3 and so on in list order,
                    // so the third type uses ChartSeriseIndexBrush3 when that resource exists.
                    var index = 1;
                    foreach (var type in IspCommTypeList)
                    {
                        var theme = (SolidColorBrush)App.Current.TryFindResource($"ChartSeriseIndexBrush{index++}");
                        // TryFindResource returns null for a missing key instead of throwing. This
                        // branch logs the miss and looks up DefaultFallbackBrush instead.
                        if (theme == null)
                        {
                            LogUtil.AddLog($"리소스찾기 실패(대체 리소스 사용): ChartSeriseIndexBrush{index++}");
                            theme = (SolidColorBrush)App.Current.TryFindResource("DefaultFallbackBrush");
                        }
                        // For each day, takes the first PerDayInstalledList entry whose type
                        // matches and uses its Cnt. A day with no entry for this type gives NaN
                        // instead of zero, which keeps "no data" apart from a count of zero.
                        var yTypeValues = InstallProgressTrend.Select(c => c.PerDayInstalledList.Where(a => a.IspCommType == type).FirstOrDefault()).Select(d => d == null ? double.NaN : d.Cnt);
                        // One tooltip entry per day carrying the unit suffix, so there are as many
                        // tooltips as X values.
                        var tInst = InstallProgressTrend.Select(i => new ToolTipMetadata("건"));
                        _ispTypeByWorkerChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xValues, yTypeValues, tInst, ChartGraphType.Bar, theme, theme.Color, $"{type.ToString()}", "YDataRxLeft", "YDataRxLeft");
                        _ispTypeByWorkerChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, $"설치완료/{type.ToString()}", theme));
                    }
                    var tHead = InstallProgressTrend.Select(i => new ToolTipMetadata("명"));
                    // FindResource, unlike TryFindResource above, throws when the key is missing,
                    // so these base brushes must exist in the application resources.
                    var orange = (SolidColorBrush)App.Current.FindResource("BaseOrangeSeriseBrush");
                    // Worker counts are drawn as a line bound to the right-hand axis, alongside
                    // the per-type bars bound to the left.
                    _ispTypeByWorkerChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, xValues, yHeadCountValues, tHead, ChartGraphType.Line, orange, orange.Color, "작업자수","","YDataRight");
                    _ispTypeByWorkerChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "작업자수", orange));

                    // The two legend entries below describe series that exist only in
                    // InstallStatusChartVM. They use the same brush resources as that chart, so
                    // the colors match.
                    var gold = (SolidColorBrush)App.Current.FindResource("BaseGoldSeriseBrush");
                    var sun = (SolidColorBrush)App.Current.FindResource("BaseBrightSunSeriseBrush");
                    _ispTypeByWorkerChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "설치가능 수전", gold));
                    _ispTypeByWorkerChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "설치보류 수전", sun));
                }
                return _ispTypeByWorkerChartVM;
            }
        }
        public SeriesChartViewModel InstallStatusChartVM
        {
            get 
            {
                // Same create-once-then-rebuild pattern as IspTypeByWorkerChartVM, but with both
                // the built-in and custom legends turned off and a single left Y axis whose key is
                // empty.
                _installStatusChartVM ??= new SeriesChartViewModel(this, SeriseChartDataType.INSTALL_PROGRESS) { ChartTitle = "" };
                _installStatusChartVM.ShowLegend = false;
                _installStatusChartVM.ShowCustomLegend = false;
                _installStatusChartVM.ClearAxesX();
                _installStatusChartVM.ClearAxesY();
                _installStatusChartVM.AddXAxis(
                        ChartAxisDataType.DateTime,
                        ChartAxisType.X,
                        ChartAxisAlignment.Bottom,
                        Visibility.Visible,
                        "XDataDateTime",
                        "",
                        "dd일",
                        "HH시mm분");
                _installStatusChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "", "", "###0'전'", "HH시mm분ss초");

                _installStatusChartVM.ClearRenderableSeriesVM();
                if (InstallProgressTrend is not null)
                {
                    var xValues = InstallProgressTrend.Select(i => i.InstallDateTime);
                    // Each day gives one install-possible count and one install-hold count from
                    // BuildStatusCountInfo. The two bar series share xValues and the same tooltip
                    // sequence.
                    var installPossibleValues = InstallProgressTrend.Select(i => i.BuildStatusCountInfo.InstallPossibleCnt);
                    var installHoldValues = InstallProgressTrend.Select(i => i.BuildStatusCountInfo.InstallHoldCnt);
                    var toolTips = InstallProgressTrend.Select(i => new ToolTipMetadata("전"));
                    var gold = (SolidColorBrush)App.Current.FindResource("BaseGoldSeriseBrush");
                    var sun = (SolidColorBrush)App.Current.FindResource("BaseBrightSunSeriseBrush");
                    
                    _installStatusChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, xValues, installPossibleValues, toolTips, ChartGraphType.Bar, gold, gold.Color, "설치가능 수전", "YDataRxLeft", "");
                    _installStatusChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, xValues, installHoldValues, toolTips, ChartGraphType.Bar, sun, sun.Color, "설치보류 수전", "YDataRxLeft", "");
                }
                return _installStatusChartVM;
            }
        }

        public List<InstallProgressTrendByGridData> InstallProgressTrendByGridData 
        {
            get
            {
                // A new list is built on every read, so callers get a fresh snapshot of the
                // current InstallProgressTrend. With no trend the result is an empty list, not
                // null.
                _installProgressTrendByGridData = [];
                if(InstallProgressTrend is null)
                {
                    return _installProgressTrendByGridData;
                }
                // One grid row per trend day, in the same order as InstallProgressTrend. The
                // constructor carries the per-type counts plus the cumulative count and percent.
                // The initializer adds the date, the status counts and the worker count.
                var data = InstallProgressTrend.Select(c =>
                    new InstallProgressTrendByGridData(c.PerDayInstalledList, c.StackedCnt, c.StackedPer)
                    { BaseDate = c.InstallDateTime ,
                      InstallPossibleCount = c.BuildStatusCountInfo.InstallPossibleCnt,
                      InstallHoldCount = c.BuildStatusCountInfo.InstallHoldCnt,
                      HeadCount = c.HeadCnt}
                    );
                _installProgressTrendByGridData.AddRange(data);
                return _installProgressTrendByGridData;
            }
        }
        #endregion

    }


}
