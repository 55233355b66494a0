/*
 * Holds the completion-status figures for one selected project and its mapped company, and turns
 * them into display objects. The label view models are built fresh on every read. The two chart
 * view models are kept but have their axes and series cleared and rebuilt from the series
 * collections on every read. Before/after remote unit figures produce the increase/decrease label,
 * and target/final receive figures produce the error label and the success flag. Four commands
 * navigate through the shared main view model; two of them refuse to navigate unless both selected
 * IDs are positive.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using PellaRen;
using DorleZo;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.Input;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Media;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public class CompletionManagementStatusDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Divisor applied to every charge before it is shown with the 천원 unit; integer division
        /// truncates toward zero, so 2,500 becomes 2 and -2,500 becomes -2.
        /// </summary>
        const int _baseCurrency = 1000;

        /// <summary>
        /// The parent view model is handed to the base; the link handlers later try to use it as an
        /// IOverlay to show toasts.
        /// </summary>
        public CompletionManagementStatusDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "준공관리현황  DTO VM";
            // Every navigation command below goes through this singleton's RequestMenu.
            MainVM = ViewModelMain.Instance;
        }

        public ViewModelMain MainVM { get; init; }

        private int _installCount;
        public int InstallCount
        {
            get => _installCount;
            set => SetProperty(ref _installCount, value);
        }

        /// <summary>
        /// Zero means no project selected; the dump-stage and table-view links stop with a toast
        /// while this is not positive.
        /// </summary>
        private int _selectedProjectId = 0;
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set => SetProperty(ref _selectedProjectId, value);
        }

        private ProjectInfoDtoViewModel _selectedProjectInfo = default;
        public ProjectInfoDtoViewModel SelectedProjectInfo
        {
            get => _selectedProjectInfo;
            set => SetProperty(ref _selectedProjectInfo, value);
        }

        /// <summary>
        /// Must also be positive for those two links; it is the only target ID passed to the table
        /// view.
        /// </summary>
        private int _selectedProjectCompanyMapId = 0;
        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set => SetProperty(ref _selectedProjectCompanyMapId, value);
        }

        private ProjectCompanyInfoDtoViewModel _selectedProjectCompanyInfo = default;
        public ProjectCompanyInfoDtoViewModel SelectedProjectCompanyInfo
        {
            get => _selectedProjectCompanyInfo;
            set => SetProperty(ref _selectedProjectCompanyInfo, value);
        }

        private IEnumerable<CommChargeChangesSeries> _commChargeChangeStatusSeries;
        public IEnumerable<CommChargeChangesSeries> CommChargeChangeStatusSeries
        {
            get => _commChargeChangeStatusSeries;
            set => SetProperty(ref _commChargeChangeStatusSeries, value);
        }
        private int _projectBeforeRmCount;
        public int ProjectBeforeRmCount
        {
            get => _projectBeforeRmCount;
            set => SetProperty(ref _projectBeforeRmCount, value);
        }
        private int _projectBeforeRmCommCharge;
        public int ProjectBeforeRmCommCharge
        {
            get => _projectBeforeRmCommCharge;
            set => SetProperty(ref _projectBeforeRmCommCharge, value);
        }
        /// <summary>
        /// A new label object is built on every read, so the view only shows current values when it
        /// re-reads this property. The charge passes through the 1000 divisor and the count is
        /// passed as is, e.g. 12,345 becomes 12.
        /// </summary>
        public LabelValueRatioItemViewModel ProjectBeforeRmInfoLabel { get => new LabelValueRatioItemViewModel(
            NorveVio.Localization.Res.app_ProjectBeforeChargedRemoteUnitCount, null, ProjectBeforeRmCommCharge / _baseCurrency, ProjectBeforeRmCount,
            null, "EA", "천원", false, false, false, true)
        { IsValueNumericInteger = true, IsRatioNumericInteger = true, IsIncDecIconVisible = false }; }

        private int _projectAfterRmCount;
        public int ProjectAfterRmCount
        {
            get => _projectAfterRmCount;
            set => SetProperty(ref _projectAfterRmCount, value);
        }
        private int _projectAfterRmCommCharge;
        public int ProjectAfterRmCommCharge
        {
            get => _projectAfterRmCommCharge;
            set => SetProperty(ref _projectAfterRmCommCharge, value);
        }
        public LabelValueRatioItemViewModel ProjectAfterRmInfoLabel { get => new LabelValueRatioItemViewModel(
            NorveVio.Localization.Res.app_ProjectAfterChargedRemoteUnitCount, null, ProjectAfterRmCommCharge / _baseCurrency, ProjectAfterRmCount,
            null, "EA", "천원", false, false, false, true)
        { IsValueNumericInteger = true, IsRatioNumericInteger = true, IsIncDecIconVisible = false }; }

        /// <summary>
        /// Computed on each read from the after and before counts, e.g. 40 after and 35 before
        /// gives 5.
        /// </summary>
        public int ProjectRmDiffCount { get => ProjectAfterRmCount - ProjectBeforeRmCount; }
        public int ProjectRmDiffCommCharge { get => ProjectAfterRmCommCharge - ProjectBeforeRmCommCharge; }
        /// <summary>
        /// The third argument is null when the charge difference is zero, true when it grew and
        /// false when it shrank. For example, before 3,000 and after 5,500 give a difference of
        /// 2,500, shown as 2 with the flag true.
        /// </summary>
        public LabelValueRatioItemViewModel ProjectRmDiffInfoLabel { get => new LabelValueRatioItemViewModel(
           Res.common_IncDec, null, ProjectRmDiffCommCharge / _baseCurrency, ProjectRmDiffCount,
           ProjectRmDiffCommCharge != 0 ? ProjectRmDiffCommCharge > 0 : null, "EA", "천원", false, false, false, true)
        { LabelWidth = 140, IsValueNumericInteger = true, IsRatioNumericInteger = true, IsIncDecIconVisible = true }; }

        private int _unnecessaryRmCount;
        public int UnnecessaryRmCount
        {
            get => _unnecessaryRmCount;
            set => SetProperty(ref _unnecessaryRmCount, value);
        }

        private SeriesChartViewModel _commChargeChangeStatusChartVM;
        /// <summary>
        /// The chart view model is created once and reused. Each read clears its axes and series
        /// and adds them again, so repeated reads never stack duplicates.
        /// </summary>
        public SeriesChartViewModel CommChargeChangeStatusChartVM
        {
            get
            {

                _commChargeChangeStatusChartVM ??= new SeriesChartViewModel(this, SeriseChartDataType.COMM_CHARGE_TREND, SeriseChartToolTipType.COMM_CHARGE_STATUS)
                {
                    ChartTitle = ""
                };
                // Axes are cleared before the two Y axes are added; the bar series are attached to
                // the right axis "YDataCount" and the charge line to the left axis "YDataCharge".
                _commChargeChangeStatusChartVM.ClearAxesX();
                _commChargeChangeStatusChartVM.ClearAxesY();

                _commChargeChangeStatusChartVM.AddXAxis(
                     ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, System.Windows.Visibility.Visible, "XDataDateTime", "", "yyyy년\n   MM월", "HH시mm분");
                _commChargeChangeStatusChartVM.AddYAxis(
                    ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataCharge", "", "###0'천원'", "HH시mm분ss초", System.Windows.Visibility.Visible, 0);
                _commChargeChangeStatusChartVM.AddYAxis(
                    ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataCount", "", "###0'EA'", "HH시mm분ss초", System.Windows.Visibility.Visible, 0);
                _commChargeChangeStatusChartVM.ClearRenderableSeriesVM();

                // With no series data the caller gets a chart that has axes but no series.
                if (CommChargeChangeStatusSeries == null) return _commChargeChangeStatusChartVM;

                // These are deferred LINQ queries; they enumerate CommChargeChangeStatusSeries
                // again each time the chart consumes them. All series share these x values.
                var xDatetems = CommChargeChangeStatusSeries.Select(i => i.BaseDateTime);
                // FindResource throws when the key is missing. The per-item brushes below use
                // TryFindResource with a logged fallback instead.
                var normalBrush = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");
                var yDataCharge = CommChargeChangeStatusSeries.Select(i => i.CommCharge / _baseCurrency);
                var toolTipProviderCommChargeUnit = CommChargeChangeStatusSeries.Select(i => new ToolTipMetadata( "천원"));
                var toolTipProviderCountUnit = CommChargeChangeStatusSeries.Select(i => new ToolTipMetadata( "EA"));

                // One bar series is added per distinct (ItemName, ItemId) pair found across all
                // dates, named after the item and coloured by a brush resource keyed on its
                // ItemId.
                foreach (var type in CommChargeChangeStatusSeries.SelectMany(c=>c.IspCommTypeRmCountList).GroupBy(c => new { c.ItemName, c.ItemId }))
                {
                    var brush = (SolidColorBrush)App.Current.TryFindResource($"ChartSeriseIndexBrush{type.Key.ItemId}");
                    if (brush == null)
                    {
                        LogUtil.AddLog($"리소스찾기 실패(대체 리소스 사용): ChartSeriseIndexBrush{type.Key.ItemId}", LogType.ERROR);
                        brush = (SolidColorBrush)App.Current.TryFindResource("DefaultFallbackBrush");
                    }

                    // The counts for an item are looked up per date, so an item missing on some
                    // date shows 0 there and the series matches the x values in length.
                    var yDataCount = CommChargeChangeStatusSeries.Select(i => i.IspCommTypeRmCountList.FirstOrDefault(c => c.ItemId == type.Key.ItemId)?.Cnt1 ?? 0);
                    _commChargeChangeStatusChartVM.InsertXyDataSeries<DateTime, int>
                        ( SeriesChartDataType.DateTimeInt, xDatetems, yDataCount, toolTipProviderCountUnit
                        , ChartGraphType.Bar, brush, brush.Color, type.Key.ItemName, "YDataCount", "YDataCount");
                }
                // The charge line is inserted after the bars, using the charge values already
                // divided by 1000.
                _commChargeChangeStatusChartVM.InsertXyDataSeries<DateTime, int>
                    (SeriesChartDataType.DateTimeInt, xDatetems, yDataCharge, toolTipProviderCommChargeUnit
                    , ChartGraphType.Line, normalBrush, normalBrush.Color, Res.common_CommunicationCost, "", "YDataCharge");

                return _commChargeChangeStatusChartVM;
            }
        }

        private IEnumerable<CommStatusSeries> _commStatusSeries;
        public IEnumerable<CommStatusSeries> CommStatusSeries
        {
            get => _commStatusSeries;
            set => SetProperty(ref _commStatusSeries, value);
        }

        //receive Rate
        private int _contractCount;
        public int ContractCount
        {
            get => _contractCount;
            set => SetProperty(ref _contractCount, value);
        }

        private int _targetRcvCnt;
        /// <summary>
        /// Paired with TargetRcvRate; RcvRateDiffCount subtracts this from FinalRcvRateCount.
        /// </summary>
        public int TargetRcvCnt                         // 수신율 기준
        {
            get => _targetRcvCnt;
            set => SetProperty(ref _targetRcvCnt, value);
        }
        private double _targetRcvRate;
        public double TargetRcvRate                     // 수신율 기준 %
        {
            get => _targetRcvRate;
            set => SetProperty(ref _targetRcvRate, value);
        }
        /// <summary>
        /// Unlike the charge labels, the rate is passed undivided and the ratio is not forced to an
        /// integer, so fractional percentages are kept.
        /// </summary>
        public LabelValueRatioItemViewModel TargetRcvRateInfoLabel => new LabelValueRatioItemViewModel(
            Res.common_ReceiveRateTarget, null, TargetRcvRate, TargetRcvCnt,
            null, "전", "%", false, false, false, true)
        { IsValueNumericInteger = true, IsRatioNumericInteger = false, IsIncDecIconVisible = false };

        private int _finalRcvRateCount;
        public int FinalRcvRateCount                    // 최종설치수신 
        {
            get => _finalRcvRateCount;
            set => SetProperty(ref _finalRcvRateCount, value);
        }
        private double _finalRcvRate;
        public double FinalRcvRate                      // 최종설치수신 %
        {
            get => _finalRcvRate;
            set => SetProperty(ref _finalRcvRate, value);
        }
        public LabelValueRatioItemViewModel FinalRcvRateInfoLabel => new LabelValueRatioItemViewModel(
            Res.common_ReceiveRateFinal, null, FinalRcvRate, FinalRcvRateCount,
            null, "전", "%", false, false, false, true)
        { IsValueNumericInteger = true, IsRatioNumericInteger = false, IsIncDecIconVisible = false };
        /// <summary>
        /// For example, a final count of 190 against a target of 196 gives -6.
        /// </summary>
        public int RcvRateDiffCount => FinalRcvRateCount - TargetRcvCnt;// 최종수신 - 기준수신
        /// <summary>
        /// For example, a final rate of 95.5 against a target of 98.0 gives -2.5. That makes the
        /// label flag false and IsSuccessByReceiveRate false.
        /// </summary>
        public double RcvRateDiffRate => FinalRcvRate - TargetRcvRate;  // 오차
        /// <summary>
        /// The direction flag follows the same rule as the charge difference: null at zero, true
        /// above the target, false below it.
        /// </summary>
        public LabelValueRatioItemViewModel RcvRateDiffInfoLabel => new LabelValueRatioItemViewModel(
            Res.common_ErrorDiff, null, RcvRateDiffRate, RcvRateDiffCount,
            RcvRateDiffRate != 0 ? RcvRateDiffRate > 0 : null, "전", "%", false, false, false, true)
        { LabelWidth = 70, IsValueNumericInteger = true, IsRatioNumericInteger = false, IsIncDecIconVisible = true };


        private bool _isSuccessByReceiveRate;        // 수신율 도달여부
        public bool IsSuccessByReceiveRate
        {
            // Reading does not return a stored value; it stores and returns whether the final rate
            // reached the target, so a value set earlier is replaced on the next read.
            get => _isSuccessByReceiveRate = RcvRateDiffRate >= 0;
            set
            {
                // UiMsgType switches between INFO and ERROR only when SetProperty reports an
                // actual change.
                if (SetProperty(ref _isSuccessByReceiveRate, value))
                    UiMsgType = _isSuccessByReceiveRate ? UiMsgType.INFO : UiMsgType.ERROR;
            }
        }

        private string? _completionConfirmReason;       // 준공확정사유
        public string? CompletionConfirmReason
        {
            get => _completionConfirmReason;
            set => SetProperty(ref _completionConfirmReason, value);
        }
        private RelayCommand<object>? _unitCostManagementLinkCommand;
        /// <summary>
        /// Each command is created on its first read and the same instance is returned after that.
        /// </summary>
        public ICommand UnitCostManagementLinkCommand =>
           _unitCostManagementLinkCommand ??= new RelayCommand<object>(OnUnitCostManagementLink, CanUnitCostManagementLink);

        private RelayCommand<object>? _commCostAnalysisLinkCommand;
        public ICommand CommCostAnalysisLinkCommand =>
           _commCostAnalysisLinkCommand ??= new RelayCommand<object>(OnCommCostAnalysisLink, CanCommCostAnalysisLink);

        private RelayCommand<object>? _moveToDumpStageLinkCommand;
        public ICommand MoveToDumpStageLinkCommand =>
           _moveToDumpStageLinkCommand ??= new RelayCommand<object>(OnMoveToDumpStageLink, CanMoveToDumpStageLink);

        private RelayCommand<object>? _commAnalysisByDateWithTableLinkCommand;
        public ICommand CommAnalysisByDateWithTableLinkCommand =>
           _commAnalysisByDateWithTableLinkCommand ??= new RelayCommand<object>(OnCommAnalysisByDateWithTableLink, CanCommAnalysisByDateWithTableLink);

        /// <summary>
        /// Always true, so the command is always enabled and the guard repeated inside the handler
        /// never returns early.
        /// </summary>
        private bool CanUnitCostManagementLink(object obj) => true;
        /// <summary>
        /// As async void, any exception not caught here would not reach the command's caller, so
        /// the try/catch logs failures instead.
        /// </summary>
        private async void OnUnitCostManagementLink(object obj)
        {
            try
            {
                if (CanUnitCostManagementLink(obj) == false) { return; }

                LogUtil.AddLog($"단가관리 링크: obj={obj}");
                // Navigates to the menu with no load parameter.
                await MainVM.RequestMenu(MenuType.통신비단가관리);
            }
            catch (Exception e) { LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR); }
        }

        private bool CanCommCostAnalysisLink(object obj) => true;
        private async void OnCommCostAnalysisLink(object obj)
        {
            try
            {
                if (CanCommCostAnalysisLink(obj) == false) { return; }

                LogUtil.AddLog($"통신비분석 링크: obj={obj}");
                await MainVM.RequestMenu(MenuType.통신비트렌드분석);
            }
            catch (Exception e) { LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR); }
        }

        private bool CanMoveToDumpStageLink(object obj) => true;
        /// <summary>
        /// Unlike the first two links, this one needs a project context.
        /// </summary>
        private async void OnMoveToDumpStageLink(object obj)
        {
            try
            {
                if (CanMoveToDumpStageLink(obj) == false) { return; }

                LogUtil.AddLog($"폐기처리로 이동 링크: obj={obj}");

                // 사업/매핑 컨텍스트 체크
                if (SelectedProjectId <= 0 || SelectedProjectCompanyMapId <= 0)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync($"사업ID 또는 매핑업체ID가 없습니다! SelectedProjectId={SelectedProjectId}, SelectedProjectCompanyMapId={SelectedProjectCompanyMapId}", NotiLevel.IMPORTANT);
                    return;
                }
                // 탭 이름
                string pageTitle = "요금절감 폐기처리";
                // 튜플 (title, projectId, projectMapId)
                var initParam = (pageTitle, SelectedProjectId, SelectedProjectCompanyMapId);
                await MainVM.RequestMenu(MenuType.관리필요단말기현황, loadParam: initParam);
            }
            catch (Exception e) { LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR); }
        }

        private bool CanCommAnalysisByDateWithTableLink(object obj) => true;
        /// <summary>
        /// Opens the daily analysis table filtered to the single selected company mapping.
        /// </summary>
        private async void OnCommAnalysisByDateWithTableLink(object obj)
        {
            try
            {
                if (CanCommAnalysisByDateWithTableLink(obj) == false) { return; }

                LogUtil.AddLog($"표보기 링크: obj={obj}");

                // 전제: 사업/매핑 선택 상태
                if (SelectedProjectId <= 0 || SelectedProjectCompanyMapId <= 0)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync($"사업ID 또는 매핑업체ID가 없습니다! SelectedProjectId={SelectedProjectId}, SelectedProjectCompanyMapId={SelectedProjectCompanyMapId}", NotiLevel.IMPORTANT);
                    return;
                }

                // parameter 생성: 건물/호실 단독선택
                var companyName = SelectedProjectCompanyInfo?.BuildCompanyName ?? SelectedProjectCompanyInfo?.ManufacturerCompanyName ?? "";
                // The query parameter is built with no parent view model; the filter type and
                // one-element ID list restrict the table to this mapping.
                var param = new  CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel(null)
                {
                    TargetFilter = TargetFilterType.사업_단말기업체,
                    TargetIdList = new List<int>() { SelectedProjectCompanyMapId },
                    TargetDisplayText = companyName,
                    TargetDisplayTooltipText = companyName,
                };

                await MainVM.RequestMenu(MenuType.통신현황분석_일_표보기, loadParam: param);
            }
            catch (Exception e) { LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR); }

        }

        private SeriesChartViewModel _commStatusAnalysisByDayChartVM;
        /// <summary>
        /// Same rebuild-on-read pattern as the charge chart, with one left percentage axis and
        /// three line series.
        /// </summary>
        public SeriesChartViewModel CommStatusAnalysisByDayChartVM
        {
            get
            {

                _commStatusAnalysisByDayChartVM ??= new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS, SeriseChartToolTipType.BASE_KEYVALUE)
                {
                    ChartTitle = ""
                };
                _commStatusAnalysisByDayChartVM.ClearAxesX();
                _commStatusAnalysisByDayChartVM.ClearAxesY();

                _commStatusAnalysisByDayChartVM.AddXAxis(
                     ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, System.Windows.Visibility.Visible, "XDataDateTime", "", "dd일", "HH시mm분");
                _commStatusAnalysisByDayChartVM.AddYAxis(
                    ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0'%'", "HH시mm분ss초", System.Windows.Visibility.Visible, 0);
                _commStatusAnalysisByDayChartVM.ClearRenderableSeriesVM();

                // Null data again leaves a chart with the axis only.
                if (CommStatusSeries == null) return _commStatusAnalysisByDayChartVM;

                var xDatetems = CommStatusSeries.Select(i => i.DateTime);
                // The variable names do not follow the fields: yDataRxRate takes MeterRate and is
                // drawn as the meter series, while yDataTxRate takes RcvRate and is drawn as the
                // receive series.
                var yDataRxRate = CommStatusSeries.Select(i => i.MeterRate);
                var yDataTxRate = CommStatusSeries.Select(i => i.RcvRate);
                var yDataCommRate = CommStatusSeries.Select(i => i.CommRate);
                var toolTipProviderRateUnit = CommStatusSeries.Select(i => new ToolTipMetadata( "%"));

                var rcvBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var meterBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                var commBrush = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                // Series are inserted in the order receive, meter, communication, each coloured by
                // its own brush resource.
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries<DateTime, double>(
                    SeriesChartDataType.DateTimePercent, xDatetems, yDataTxRate, toolTipProviderRateUnit, ChartGraphType.Line, rcvBrush, rcvBrush.Color, Res.common_ReceiveRate);
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries<DateTime, double>(
                    SeriesChartDataType.DateTimePercent, xDatetems, yDataRxRate, toolTipProviderRateUnit, ChartGraphType.Line, meterBrush, meterBrush.Color, Res.common_MeterRate);
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries<DateTime, double>(
                    SeriesChartDataType.DateTimePercent, xDatetems, yDataCommRate, toolTipProviderRateUnit, ChartGraphType.Line, commBrush, commBrush.Color, Res.common_CommunicationRate);

                return _commStatusAnalysisByDayChartVM;
            }
        }

        /// <summary>
        /// When caller is omitted, CallerMemberName fills it with the calling member's name, and
        /// that name is forwarded to the base.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Adds no loading of its own; the load parameter and caller name are passed straight to
        /// the base, whose task is returned.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
