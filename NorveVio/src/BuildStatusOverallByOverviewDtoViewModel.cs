/*
 * Holds the data behind the overview panel of the installation status summary. Other code assigns
 * raw status collections, and each collection setter turns its data into label item lists or
 * grouped lists that views bind to. Two chart properties rebuild their axes and series on every
 * read from the current work and communication overview collections. Five link commands log,
 * mostly build a filter from SelectedProjectId and SelectedProjectCompanyMapId, and ask the shared
 * MainVM to open another menu; the device alarm link asks for confirmation first.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using MelvaNex;
using PellaRen;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Model.DataSeries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NorveVio.Localization;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// View model for the overview section. It owns one summary child view model, several label
    /// lists derived from raw ItemStatusInfo sequences, two chart view models, and navigation
    /// commands.
    /// </summary>
    public class BuildStatusOverallByOverviewDtoViewModel : ServiceBaseViewModel
    {
        #region Construction
        /// <summary>
        /// Runs the base constructor with the optional parent (null by default), then fills every
        /// bindable list with an empty instance so views never bind to null before data arrives.
        /// Each assignment goes through its property setter, so change notification fires for it.
        /// </summary>
        public BuildStatusOverallByOverviewDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "설치현황 종합정보: 개요 VM";

            // 부모 생성자에서 애초에 ViewModelMain을 바로 접근하거나 이 시점에 ViewModelMain.Instance를 멤버에 직접 할당하지 않는 이유는
            // ViewModelMain 생성자 완료 전 인스턴스 접근 시도시 null 로 반환됨 
            MainVM = ViewModelMain.Instance;
            // Creating the summary through the property setter, not the field, is what turns on
            // its IsRegisterSuyonggaLinkEnabled flag.
            if (InstallStatusInfoSummary == null)
            {
                InstallStatusInfoSummary = new InstallStatusInfoSummaryViewModel(this);
            }
            if (WorkStatusByDayLabel == null)
            {
                WorkStatusByDayLabel = new List<LabelValueRatioChangedItemViewModel>();
            }
            if (CommStatusByDayLabel == null)
            {
                CommStatusByDayLabel = new List<LabelValueRatioChangedItemViewModel>();
            }
            this.UiMsgType = UiMsgType.INFO;
            if (InstallManagementRequestStatusListLabel == null)
            {
                InstallManagementRequestStatusListLabel = new List<LabelValueItemViewModel>();
            }
            if (CivilComplaintStatusListLabel == null)
            {
                CivilComplaintStatusListLabel = new List<LabelValueItemViewModel>();
            }
            // The field initializer has already set this list before the constructor body runs, so
            // this branch is normally skipped; the check only matters if the base constructor
            // leaves it null.
            if (DeviceAlarmStatusGroupList == null)
            {
                DeviceAlarmStatusGroupList = new List<KeyValuePair<string, IEnumerable<LabelValueItemViewModel>>>();
            }

        }
        #endregion Construction


        #region Properties

        // 부모 생성자에서 애초에 ViewModelMain을 바로 접근하거나 이 시점에 ViewModelMain.Instance를 멤버에 직접 할당하지 않는 이유는
        // ViewModelMain 생성자 완료 전 인스턴스 접근 시도시 null 로 반환됨 
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Project id copied into the filter that most link commands pass to the target menu; it
        /// stays 0 until someone sets it.
        /// </summary>
        private int _selectedProjectId;
        public int SelectedProjectId
        {
            get { return _selectedProjectId; }
            set { SetProperty(ref _selectedProjectId, value); }
        }

        /// <summary>
        /// Second key sent with the project id in link filters; like SelectedProjectId, it defaults
        /// to 0.
        /// </summary>
        private int _selectedProjectCompanyMapId;
        public int SelectedProjectCompanyMapId
        {
            get { return _selectedProjectCompanyMapId; }
            set { SetProperty(ref _selectedProjectCompanyMapId, value); }
        }

        private InstallStatusInfoSummaryViewModel _installStatusInfoSummary;
        public InstallStatusInfoSummaryViewModel InstallStatusInfoSummary
        {
            get { return _installStatusInfoSummary; }
            set
            {
                // SetProperty returns false when the same instance is assigned again, so the link
                // flag is set only on a real change to a non-null summary.
                if (SetProperty(ref _installStatusInfoSummary, value))
                {
                    if (_installStatusInfoSummary != null)
                    {
                        _installStatusInfoSummary.IsRegisterSuyonggaLinkEnabled = true; // HeaderComboBarView  진행상황 누계표 열기 링크 활성화
                    }
                }
            }
        }


        /// <summary>
        /// Source for WorkStatusOverviewByDayChartVM. The setter notifies only this property; the
        /// chart is rebuilt from this field the next time the chart property is read.
        /// </summary>
        private IEnumerable<BuildStatusCountInfoDtoViewModel> _workStatusOverview;
        public IEnumerable<BuildStatusCountInfoDtoViewModel> WorkStatusOverview
        {
            get { return _workStatusOverview; }
            set { SetProperty(ref _workStatusOverview, value); }
        }


        private IEnumerable<ItemStatusInfo> _workStatusByDay;
        public IEnumerable<ItemStatusInfo> WorkStatusByDay
        {
            get { return _workStatusByDay; }
            set
            {
                // The label list is rebuilt only when the sequence reference changes, and ToList
                // makes it a snapshot, so later changes inside the same source enumerable are not
                // reflected.
                if (SetProperty(ref _workStatusByDay, value))
                {
                    if (_workStatusByDay != null)
                    {

                        // Cnt1 fills the value slot and Cnt2 the ratio slot. Both display as
                        // integers with the increase/decrease icon hidden. For example, an item
                        // with Cnt1=120 and Cnt2=95 shows 120 and 95 under its ItemName.
                        WorkStatusByDayLabel =
                        _workStatusByDay.Select(i => new LabelValueRatioChangedItemViewModel(
                            i.ItemName,
                            null,

                            i.Cnt1, // 세대수
                            false,
                            null,
                            null,

                            0d,
                            i.Cnt2,  //원격검침 세대수
                            null,
                            "명",
                            "건",

                            false,
                            false,
                            false,
                            true)
                        {
                            IsValueNumericInteger = true,
                            IsRatioNumericInteger = true,
                            IsIncDecIconVisible = false,

                        }).ToList();
                    }
                    else
                    {
                        // Assigning null leaves an empty list rather than null, so bound controls
                        // just show nothing.
                        WorkStatusByDayLabel = new List<LabelValueRatioChangedItemViewModel>();
                    }
                }
            }
        }


        /// <summary>
        /// Display list derived from WorkStatusByDay. It is normally replaced by that setter, not
        /// edited in place.
        /// </summary>
        private List<LabelValueRatioChangedItemViewModel> _workStatusByDayLabel;
        public List<LabelValueRatioChangedItemViewModel> WorkStatusByDayLabel
        {
            get { return _workStatusByDayLabel; }
            set
            {
                SetProperty(ref _workStatusByDayLabel, value);
            }
        }





        private SeriesChartViewModel _workStatusOverviewByDayChartVM;
        /// <summary>
        /// The chart object is created lazily once, but every read clears and re-adds both axes and
        /// all series. Reading the property twice does the full rebuild twice, and each read
        /// reflects the current _workStatusOverview.
        /// </summary>
        public SeriesChartViewModel WorkStatusOverviewByDayChartVM
        {
            get
            {
                if (_workStatusOverviewByDayChartVM == null)
                {
                    _workStatusOverviewByDayChartVM = new SeriesChartViewModel(this, SeriseChartDataType.INSTALL_PROGRESS, SeriseChartToolTipType.BASE_KEYVALUE) { ChartTitle = FensaTia.Localization.Res.common_WorkStatus_DailyWorkDelivery };
                }

                _workStatusOverviewByDayChartVM.ClearAxesX();
                _workStatusOverviewByDayChartVM.ClearAxesY();

                _workStatusOverviewByDayChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, axisAlignment: ChartAxisAlignment.Bottom, axisVisible: Visibility.Collapsed, axisId: "XDataDateTime", axisTitle: "", textFormatting: "dd일", subTextFormatting: "HH시mm분");
                _workStatusOverviewByDayChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, axisAlignment: ChartAxisAlignment.Left, axisId: "YDataRxMeterRate", axisTitle: "", textFormatting: "###0'%'", subTextFormatting: "HH시mm분ss초");
                _workStatusOverviewByDayChartVM.ClearRenderableSeriesVM();

                // With no data, the caller still gets the chart with its axes but no series.
                if (_workStatusOverview == null)
                {
                    return _workStatusOverviewByDayChartVM;
                }

                // These Select calls are deferred queries over the same source, so x and y values
                // pair up by index. For example, three days of data give three timestamps, three
                // head counts and three installed counts.
                var xDataSeries = _workStatusOverview.Select(i => i.WorkDateTime);
                var yDataWorkerCount = _workStatusOverview.Select(i => i.HeadCount);
                var yDataInstallCount = _workStatusOverview.Select(i => i.InstalledCount);

                // One tooltip metadata entry is produced per data point, carrying the unit string
                // shown next to that point's value.
                var toolTipMetadataWokerCount = _workStatusOverview.Select(i => new ToolTipMetadata("명"));
                var toolTipMetadataInceptCount = _workStatusOverview.Select(i => new ToolTipMetadata("건"));

                // FindResource throws if the key is missing, and the cast throws if the resource
                // is not a SolidColorBrush. Neither is caught here, so either failure escapes the
                // getter.
                SolidColorBrush brushCommItemNormalBackground = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");
                SolidColorBrush brushMeterRateItemNormalBackground = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

                // Worker counts are drawn as a line series. It is inserted before the install bar
                // series, so it is the first renderable series.
                _workStatusOverviewByDayChartVM.InsertXyDataSeries(
                        SeriesChartDataType.DateTimeInt,
                        xData: xDataSeries,
                        yData: yDataWorkerCount,
                        metaData: toolTipMetadataWokerCount,
                        ChartGraphType.Line,
                        brushCommItemNormalBackground, brushCommItemNormalBackground.Color,
                        "작업자수");


                // Installed counts for each day are drawn as bars, sharing the same x values as
                // the worker line.
                _workStatusOverviewByDayChartVM.InsertXyDataSeries(
                    SeriesChartDataType.DateTimeInt,
                    xData: xDataSeries,
                    yData: yDataInstallCount,
                    metaData: toolTipMetadataInceptCount,
                    ChartGraphType.Bar,
                    brushMeterRateItemNormalBackground, brushMeterRateItemNormalBackground.Color,
                    FensaTia.Localization.Res.common_InstallDone + "(일)");

                return _workStatusOverviewByDayChartVM;
            }


        }


        /// <summary>
        /// Source for CommStatusAnalysisByDayChartVM. As with WorkStatusOverview, only this
        /// property is notified, and the chart rereads the field on its next get.
        /// </summary>
        private IEnumerable<CommunicationStatusInfoDtoViewModel> _commStatusOverview;
        public IEnumerable<CommunicationStatusInfoDtoViewModel> CommStatusOverview
        {
            get { return _commStatusOverview; }
            set { SetProperty(ref _commStatusOverview, value); }
        }


        private IEnumerable<ItemStatusInfo> _commStatusByDay;
        public IEnumerable<ItemStatusInfo> CommStatusByDay
        {
            get { return _commStatusByDay; }
            set
            {
                // The label list is rebuilt only when a different sequence is assigned. Null
                // yields an empty list.
                if (SetProperty(ref _commStatusByDay, value))
                {
                    if (_commStatusByDay != null)
                    {
                       
                        // Per1 is the value and Per2 the change ratio, both shown as decimals with
                        // the increase/decrease icon visible. The direction flag is true when Per2
                        // is above zero, false when below, and null when exactly zero; for
                        // example, Per2=1.5 gives true, -2 gives false, and 0 gives null, so no
                        // direction is shown.
                        CommStatusByDayLabel = 
                        _commStatusByDay.Select(i => new LabelValueRatioChangedItemViewModel(
                            i.ItemName,
                            null,
                            i.Per1,
                            (i.Per2 > 0 ? true : i.Per2 < 0 ? false : null),
                            null,
                            null,

                            0d,
                            i.Per2,
                            null,
                            "%",
                            "%",

                            false,
                            false,
                            false,
                            true)
                        {
                            IsValueNumericInteger = false,
                            IsRatioNumericInteger = false,
                            IsIncDecIconVisible = true,

                        }).ToList();

                        //모양새 기입
                        var toolTipMsgD00 = CommStatusByDayLabel.Where(c => c.Label == "전일").FirstOrDefault();
                        // Tooltips go only to the first item whose Label equals this exact string.
                        // If no item carries that label, nothing is set, and a duplicate label
                        // gets no tooltip.
                        if (toolTipMsgD00 != null)
                        {
                            // The same text is assigned to the value, ratio and label tooltips by
                            // chained assignment.
                            toolTipMsgD00.ValueToolTip = toolTipMsgD00.RatioToolTip = toolTipMsgD00.LabelToolTip = "전일 수신율(%) 및 전전일 " + FensaTia.Localization.Res.common_VsPartition +  " 대비 증감율(%)";
                            
                        }
                        // Same tooltip step for the next earlier day's item, matched by its exact
                        // label.
                        var toolTipMsgD01 = CommStatusByDayLabel.Where(c => c.Label == "전전일").FirstOrDefault();
                        if (toolTipMsgD01 != null)
                        {
                            toolTipMsgD01.ValueToolTip = toolTipMsgD01.RatioToolTip = toolTipMsgD01.LabelToolTip = "전전일 수신율(%) 및 전전전일 " + FensaTia.Localization.Res.common_VsPartition + " 대비 증감율(%)";
                           
                        }

                    }
                    else
                    {
                        CommStatusByDayLabel = new List<LabelValueRatioChangedItemViewModel>();
                    }
                }
            }
        }


        /// <summary>
        /// Display list derived from CommStatusByDay, including the tooltips set after it is built.
        /// </summary>
        private List<LabelValueRatioChangedItemViewModel> _commStatusByDayLabel;
        public List<LabelValueRatioChangedItemViewModel> CommStatusByDayLabel
        {
            get { return _commStatusByDayLabel; }
            set
            {
                SetProperty(ref _commStatusByDayLabel, value);
            }
        }






        private SeriesChartViewModel _commStatusAnalysisByDayChartVM;
        /// <summary>
        /// Built like WorkStatusOverviewByDayChartVM: it is created once, then on every read the
        /// axes and series are cleared and rebuilt from _commStatusOverview.
        /// </summary>
        public SeriesChartViewModel CommStatusAnalysisByDayChartVM
        {
            get
            {
                if (_commStatusAnalysisByDayChartVM == null)
                {
                    _commStatusAnalysisByDayChartVM = new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS, SeriseChartToolTipType.BASE_KEYVALUE) { ChartTitle = FensaTia.Localization.Res.common_WorkAnalysis_CommRateTrend };
                }

                _commStatusAnalysisByDayChartVM.ClearAxesX();
                _commStatusAnalysisByDayChartVM.ClearAxesY();

                _commStatusAnalysisByDayChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, axisAlignment: ChartAxisAlignment.Bottom, axisVisible: Visibility.Collapsed, axisId: "XDataDateTime", axisTitle: "", textFormatting: "dd일", subTextFormatting: "HH시mm분");
                _commStatusAnalysisByDayChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, axisAlignment: ChartAxisAlignment.Left, axisId: "YDataRxMeterRate", axisTitle: "", textFormatting: "###0'%'", subTextFormatting: "HH시mm분ss초");
                _commStatusAnalysisByDayChartVM.ClearRenderableSeriesVM();

                // With no communication data, the chart keeps its fresh axes and has no series.
                if (_commStatusOverview == null)
                {
                    return _commStatusAnalysisByDayChartVM;
                }

                // All three y sequences and the x sequence are projected from the same source, so
                // each BaseDateTime lines up with its three rates by position.
                var xDataSeries = _commStatusOverview.Select(i => i.BaseDateTime);
                var yDataMeterRate = _commStatusOverview.Select(i => i.MeterRate);
                var yDataReceiveRate = _commStatusOverview.Select(i => i.ReceiveRate);
                var yDataCommunicationRate = _commStatusOverview.Select(i => i.CommunicationRate);

                // This single deferred query of "%" metadata is shared by all three series; each
                // consumer enumerates it on its own.
                var toolTipMetadataNormal = _commStatusOverview.Select(i => new ToolTipMetadata("%"));

                SolidColorBrush brushReceiveRateItemNormalBackground = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                SolidColorBrush brushMeterRateItemNormalBackground = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                SolidColorBrush brushCommItemNormalBackground = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush"); 

                // Meter rate is inserted first as a line, then receive rate as a line, then
                // communication rate as bars, all against the same x values.
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(
                        SeriesChartDataType.DateTimePercent,
                        xData: xDataSeries,
                        yData: yDataMeterRate,
                        metaData: toolTipMetadataNormal,
                        ChartGraphType.Line,
                        brushMeterRateItemNormalBackground, brushMeterRateItemNormalBackground.Color,
                        FensaTia.Localization.Res.common_MeterRate);

                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(
                        SeriesChartDataType.DateTimePercent,
                        xData: xDataSeries,
                        yData: yDataReceiveRate,
                        metaData: toolTipMetadataNormal,
                        ChartGraphType.Line,
                        brushReceiveRateItemNormalBackground, brushReceiveRateItemNormalBackground.Color,
                        FensaTia.Localization.Res.common_ReceiveRate);

                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(
                        SeriesChartDataType.DateTimePercent,
                        xData: xDataSeries,
                        yData: yDataCommunicationRate,
                        metaData: toolTipMetadataNormal,
                        ChartGraphType.Bar,
                        brushCommItemNormalBackground, brushCommItemNormalBackground.Color,
                        FensaTia.Localization.Res.common_CommunicationRate);

                return _commStatusAnalysisByDayChartVM;
            }

        }



        private IEnumerable<ItemStatusInfo> _installManagementRequestStatusList;
        public IEnumerable<ItemStatusInfo> InstallManagementRequestStatusList
        {
            get { return _installManagementRequestStatusList; }
            set
            {
                // Only a new sequence reference triggers the rebuild; null gives an empty label
                // list.
                if (SetProperty(ref _installManagementRequestStatusList, value))
                {
                    if (_installManagementRequestStatusList != null)
                    {

                        // ItemId is cast to TaskType, and the cast itself does not check that the
                        // value is defined. The label text comes from that enum's description
                        // attribute, Cnt2 is the value, and IsNew is passed through to each item.
                        InstallManagementRequestStatusListLabel =
                        _installManagementRequestStatusList.Select(i => new LabelValueItemViewModel(
                            ((TaskType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION),
                            null,

                            i.Cnt2, // 건수
                            null,
                            "건",

                            false,
                            false,
                            i.IsNew,
                            true)
                        {
                            IsValueNumericInteger = true,

                        }).ToList();
                    }
                    else
                    {
                        InstallManagementRequestStatusListLabel = new List<LabelValueItemViewModel>();
                    }
                }
            }
        }


        /// <summary>
        /// Display list derived from InstallManagementRequestStatusList.
        /// </summary>
        private List<LabelValueItemViewModel> _installManagementRequestStatusListLabel;
        public List<LabelValueItemViewModel> InstallManagementRequestStatusListLabel
        {
            get { return _installManagementRequestStatusListLabel; }
            set
            {
                SetProperty(ref _installManagementRequestStatusListLabel, value);
            }
        }



        /// <summary>
        /// Each command is created on first access and then cached. Its CanExecute method always
        /// returns true, so the bound control is never disabled by it.
        /// </summary>
        private RelayCommand<object> _workProgressTrendLinkCommand;
        public ICommand WorkProgressTrendLinkCommand { get => _workProgressTrendLinkCommand ?? (_workProgressTrendLinkCommand = new RelayCommand<object>(OnWorkProgressTrendLink, CanWorkProgressTrendLink)); }
        private RelayCommand<object> _commStatusAnalysisLinkCommand;
        public ICommand CommStatusAnalysisLinkCommand { get => _commStatusAnalysisLinkCommand ?? (_commStatusAnalysisLinkCommand = new RelayCommand<object>(OnCommStatusAnalysisLink, CanCommStatusAnalysisLink)); }
        private RelayCommand<object> _installChangeRequestStatusLinkCommand;
        public ICommand InstallChangeRequestStatusLinkCommand { get => _installChangeRequestStatusLinkCommand ?? (_installChangeRequestStatusLinkCommand = new RelayCommand<object>(OnInstallChangeRequestStatusLink, CanInstallChangeRequestStatusLink)); }
        private RelayCommand<object> _civilComplaintStatusLinkCommand;
        public ICommand CivilComplaintStatusLinkCommand { get => _civilComplaintStatusLinkCommand ?? (_civilComplaintStatusLinkCommand = new RelayCommand<object>(OnCivilComplaintStatusLink, CanCivilComplaintStatusLink)); }
        private RelayCommand<object> _deviceStatusNoticeAnalysisLinkCommand;
        public ICommand DeviceStatusNoticeAnalysisLinkCommand { get => _deviceStatusNoticeAnalysisLinkCommand ?? (_deviceStatusNoticeAnalysisLinkCommand = new RelayCommand<object>(OnDeviceStatusNoticeAnalysisLink, CanDeviceStatusNoticeAnalysisLink)); }



        /// <summary>
        /// Same conversion as InstallManagementRequestStatusList, except ItemId is read as a
        /// ComplaintType for the label.
        /// </summary>
        private IEnumerable<ItemStatusInfo> _civilComplaintStatusList;
        public IEnumerable<ItemStatusInfo> CivilComplaintStatusList
        {
            get { return _civilComplaintStatusList; }
            set
            {
                if (SetProperty(ref _civilComplaintStatusList, value))
                {
                    if (_civilComplaintStatusList != null)
                    {

                        CivilComplaintStatusListLabel =
                        _civilComplaintStatusList.Select(i => new LabelValueItemViewModel(
                            ((ComplaintType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION),
                            null,

                            i.Cnt2, // 건수
                            null,
                            "건",

                            false,
                            false,
                            i.IsNew,
                            true)
                        {
                            IsValueNumericInteger = true,

                        }).ToList();

                    }
                    else
                    {
                        CivilComplaintStatusListLabel = new List<LabelValueItemViewModel>();
                    }
                }
            }
        }


        /// <summary>
        /// Display list derived from CivilComplaintStatusList.
        /// </summary>
        private List<LabelValueItemViewModel> _civilComplaintStatusListLabel;
        public List<LabelValueItemViewModel> CivilComplaintStatusListLabel
        {
            get { return _civilComplaintStatusListLabel; }
            set
            {
                SetProperty(ref _civilComplaintStatusListLabel, value);
            }
        }



        // 설비장애
        private IEnumerable<ItemStatusInfo> _deviceAlarmStatusList;
        /// <summary>
        /// Replaces DeviceAlarmStatusGroupList with one entry per alarm group. The group name comes
        /// from the GROUPNAME display attribute of the DeviceAlarmStatus cast from ItemId.
        /// </summary>
        public IEnumerable<ItemStatusInfo> DeviceAlarmStatusList
        {
            get { return _deviceAlarmStatusList; }
            set
            {
                if (SetProperty(ref _deviceAlarmStatusList, value))
                {
                    // A new empty list is assigned before the null check, so assigning null leaves
                    // an empty group list rather than the previous groups.
                    DeviceAlarmStatusGroupList = new List<KeyValuePair<string, IEnumerable<LabelValueItemViewModel>>>();

                    if (_deviceAlarmStatusList != null)
                    {
                        // GroupBy keeps groups in the order their names first appear, and keeps
                        // items in input order within each group. For example, A in group X, B in
                        // group Y and C in group X give X with A and C, then Y with B.
                        var groups =  _deviceAlarmStatusList.GroupBy(i => ((DeviceAlarmStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME));

                        foreach (IGrouping<string, ItemStatusInfo> g in groups)
                        {
                            // Unlike the other label lists, this one uses Cnt1 as the count and
                            // copies ItemId onto each item. The Select is not materialized, so
                            // every enumeration of a group builds fresh item objects.
                            var dsiaplayVM = g.Select(i => new LabelValueItemViewModel(
                            ((DeviceAlarmStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION),// 설비장애 요약항목 명칭
                            null,
                            i.Cnt1, // 건수
                            null,
                            "건",

                            false,
                            false,
                            i.IsNew,
                            true)
                            {
                                IsValueNumericInteger = true,
                                ItemId = i.ItemId,

                            });

                            var val = new KeyValuePair<string, IEnumerable<LabelValueItemViewModel>>(g.Key, dsiaplayVM);
                            DeviceAlarmStatusGroupList.Add(val);
                        }
                    }
                }
            }
                    
        }

        /// <summary>
        /// Initialized here, so the getter returns an empty list even before the constructor or the
        /// DeviceAlarmStatusList setter runs.
        /// </summary>
        private List<KeyValuePair<string, IEnumerable<LabelValueItemViewModel>>> _deviceAlarmStatusGroupList = new List<KeyValuePair<string, IEnumerable<LabelValueItemViewModel>>>();
        public List<KeyValuePair<string, IEnumerable<LabelValueItemViewModel>>> DeviceAlarmStatusGroupList
        {
            get { return _deviceAlarmStatusGroupList; }
            set
            {
                SetProperty(ref _deviceAlarmStatusGroupList, value);
            }
        }

        
        // 계량기 경보 현황
        private string _meterUnitAlertTitle = "계량기 경보";
        /// <summary>
        /// Title for the meter alert list. It starts with a fixed text and can be replaced through
        /// the setter.
        /// </summary>
        public string MeterUnitAlertTitle
        {
            get { return _meterUnitAlertTitle; }
            set{ SetProperty(ref _meterUnitAlertTitle, value); }
        }
        /// <summary>
        /// Starts as an empty sequence, so bindings get no items rather than null until other code
        /// assigns a list.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _meterUnitAlertList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> MeterUnitAlertList
        {
            get { return _meterUnitAlertList; }
            set{ SetProperty(ref _meterUnitAlertList, value); }
        }

        // 계량기 오류 현황
        private string _meterUnitInfoErrorTitle = "계량기 정보오류 경보";
        public string MeterUnitInfoErrorTitle
        {
            get { return _meterUnitInfoErrorTitle; }
            set { SetProperty(ref _meterUnitInfoErrorTitle, value); }
        }
        /// <summary>
        /// Same empty default as the other alert lists.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _meterUnitInfoErrorList= Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> MeterUnitInfoErrorList
        {
            get { return _meterUnitInfoErrorList;}
            set { SetProperty(ref _meterUnitInfoErrorList, value); }
        }

        // 단말기 경보 현황
        private string _remoteUnitAlertTitle  = "단말기 경보";
        public string RemoteUnitAlertTitle
        {
            get { return _remoteUnitAlertTitle; }
            set { SetProperty(ref _remoteUnitAlertTitle, value); }
        }
        /// <summary>
        /// Same empty default as the other alert lists.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _remoteUnitAlertList= Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> RemoteUnitAlertList
        {
            get { return _remoteUnitAlertList;}
            set { SetProperty(ref _remoteUnitAlertList, value); }
        }

        // 단말기 오류 현황
        private string _remoteUnitInfoErrorTitle = " 단말기 정보오류 경보";
        public string RemoteUnitInfoErrorTitle
        {
            get { return _remoteUnitInfoErrorTitle; }
            set { SetProperty(ref _remoteUnitInfoErrorTitle, value); }
        }
        /// <summary>
        /// Same empty default as the other alert lists.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _remoteUnitInfoErrorList= Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> RemoteUnitInfoErrorList
        {
            get { return _remoteUnitInfoErrorList;}
            set { SetProperty(ref _remoteUnitInfoErrorList, value); }
        }




        #endregion Properties


        #region Method
        /// <summary>
        /// Always true, so the guard at the start of OnWorkProgressTrendLink never returns early.
        /// </summary>
        private bool CanWorkProgressTrendLink(object obj)
        {
            return true;
        }

        /// <summary>
        /// This is async void, so an unhandled exception would go to the dispatcher rather than to
        /// the caller. The try/catch logs every failure, including one from RequestMenu.
        /// </summary>
        private async void OnWorkProgressTrendLink(object obj)
        {
            try
            {
                if (!CanWorkProgressTrendLink(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Localization.Res.app_ToolTip_WorkProgressTrend}: obj={obj}");

                // The target menu receives a filter DTO carrying the two selected ids.
                var param = new QueryFilterByProgressTrendDtoViewModel()
                {
                    ProjectId = SelectedProjectId,
                    ProjectCompanyMapId = SelectedProjectCompanyMapId
                };


                await MainVM.RequestMenu(MenuType.작업진행트렌드, loadParam: param);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        private bool CanCommStatusAnalysisLink(object obj)
        {
            return true;
        }

        /// <summary>
        /// Follows the same guard, log and navigate sequence as OnWorkProgressTrendLink.
        /// </summary>
        private async void OnCommStatusAnalysisLink(object obj)
        {
            try
            {
                if (!CanCommStatusAnalysisLink(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Localization.Res.app_ToolTip_AnalysisCommStatus}: obj={obj}");

                // Unlike the other links, this filter is a value tuple. Tuple element names exist
                // only at compile time, so the receiving menu has to read it as an (int, int) pair
                // by position.
                var param = (projectId: SelectedProjectId, projectCompanyMapId: SelectedProjectCompanyMapId); 

                await MainVM.RequestMenu(MenuType.통신현황분석, loadParam: param);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }


        private bool CanInstallChangeRequestStatusLink(object obj)
        {
            return true;
        }

        /// <summary>
        /// Passes a DTO filter plus fromMenu, which tells the target which menu the request came
        /// from.
        /// </summary>
        private async void OnInstallChangeRequestStatusLink(object obj)
        {
            try
            {
                if (!CanInstallChangeRequestStatusLink(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Localization.Res.app_ToolTip_InstallChangeRequestManagement}: obj={obj}");

                var param = new InstallChangeManagementQueryParameterDtoViewModel()
                {
                    ProjectId = SelectedProjectId,
                    ProjectCompanyMapId = SelectedProjectCompanyMapId
                };

                await MainVM.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, loadParam: param, fromMenu: MenuType.설치현황종합정보);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        private bool CanCivilComplaintStatusLink(object obj)
        {
            return true;
        }

        /// <summary>
        /// No load parameter is sent, so the complaint board opens without the selected project
        /// filter; only the origin menu is passed.
        /// </summary>
        private async void OnCivilComplaintStatusLink(object obj)
        {
            try
            {
                if (!CanCivilComplaintStatusLink(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_CivilComplaintManagementWorkBoard}: obj={obj}");

                await MainVM.RequestMenu(MenuType.유지관리종합정보_민원관리게시판, fromMenu: MenuType.설치현황종합정보);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        private bool CanDeviceStatusNoticeAnalysisLink(object obj)
        {
            return true;
        }


        /// <summary>
        /// The only link that asks the user before navigating.
        /// </summary>
        private async void OnDeviceStatusNoticeAnalysisLink(object obj)
        {
            try
            {
                if (!CanDeviceStatusNoticeAnalysisLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Localization.Res.app_ToolTip_DeviceStatusNoticeAnalysis}: obj={obj}");

                // If MainVM is null, confirmVal is null, which matches neither YES nor OK, so no
                // navigation happens. Any other dialog result also skips it.
                var confirmVal = MainVM?.Confirm($"'[메뉴: 검침관리 종합정보] 의 '경보/이상/알림 분석현황' 메뉴로 이동하시겠습니까?");
                if (confirmVal == DialogReturnType.YES || confirmVal == DialogReturnType.OK)
                {
                    // MainVM is used without a null check here, but this line is reached only
                    // after MainVM returned YES or OK from the confirmation.
                    await MainVM.RequestMenu(MenuType.검침관리종합정보_경보이상알람분석현황, fromMenu: MenuType.설치현황종합정보);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }


        #endregion Method

        #region Messaging


        /// <summary>
        /// Delegates to the base initialization, forwarding the caller name captured by
        /// CallerMemberName.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Returns the base load task unchanged; loadParam is not inspected here.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        /// <summary>
        /// The base setup runs first, then MessagingService is set to the shared MessagingManager
        /// instance, so this assignment replaces any value the base call set.
        /// </summary>
        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
        }
        /// <summary>
        /// Adds nothing to the base teardown.
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();
        }



        #endregion Messaging

    }
}
