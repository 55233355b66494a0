/*
 * Lets the user pick a device type and one of its devices, fetches that device's metering history,
 * charts it and exports the same readings to Excel. The constructor builds the query panel, hands
 * it the two commands and picks a default type, which fills DeviceList. LoadAsync with a
 * DeviceInfo preselects that device and queries at once; otherwise the query runs from
 * QueryCommand. QueryAsync builds MainChartVM from the first returned item through SeriesChartInit
 * and stores its rows in dics, which OnExcelExport later writes. LogStr carries messages from the
 * query steps to a final alert and is cleared after every query.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace NorveVio
{
    public class WaterDeviceHistoryViewModel : DialogViewModel
    {
        private CODE__DEVICE_TYPE _selectedDeviceTypes;
        private IEnumerable<DeviceInfoDtoViewModel> _deviceList;
        private DeviceInfoDtoViewModel _selectedDevice;
        private DeviceHistoryQueryParameterDtoViewModel _queryParameterVM;
        private SeriesChartViewModel _mainChartVM;
        private SeriesChartViewModel _subChartVM;
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _queryCommand;
        /// <summary>
        /// Offered type choices in enum declaration order, with NONE filtered out.
        /// </summary>
        private IEnumerable<CODE__DEVICE_TYPE> _deviceTypes = Enum.GetValues<CODE__DEVICE_TYPE>().Where(c => c != CODE__DEVICE_TYPE.NONE && c != CODE__DEVICE_TYPE.NONE);
        /// <summary>
        /// Export rows, one dictionary of column name to cell text per reading; it holds no rows
        /// until a query succeeds.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        public WaterDeviceHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "장비별 이력조회 VM";
            MainVM = ViewModelMain.Instance;
            // The command getters create the RelayCommands on first access, so the panel and this
            // view model share the same command instances.
            QueryParameterVM = new DeviceHistoryQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };
            QueryParameterVM.QueryFilterVM.ResetFilter();
            // The setter replaces DeviceList with MainVM's devices of this type, so MainVM must be
            // assigned before this line.
            SelectedDeviceTypes = CODE__DEVICE_TYPE.유량계;
        }
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public IEnumerable<CODE__DEVICE_TYPE> DeviceTypes
        {
            get => _deviceTypes;
            set => SetProperty(ref _deviceTypes, value);
        }

        public CODE__DEVICE_TYPE SelectedDeviceTypes
        {
            get => _selectedDeviceTypes;
            set
            {
                // The filter only re-runs when the type actually changes; Where is deferred, so
                // the list is read from MainVM.DeviceModelInfoList each time DeviceList is
                // enumerated.
                if (SetProperty(ref _selectedDeviceTypes, value))
                    DeviceList = MainVM.DeviceModelInfoList.Where(c => c.DeviceType == _selectedDeviceTypes);
            }
        }
        public IEnumerable<DeviceInfoDtoViewModel> DeviceList
        {
            get => _deviceList;
            set => SetProperty(ref _deviceList, value);
        }
        public DeviceInfoDtoViewModel SelectedDevice
        {
            get => _selectedDevice;
            set => SetProperty(ref _selectedDevice, value);
        }

        public DeviceHistoryQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        public SeriesChartViewModel MainChartVM
        {
            get => _mainChartVM;
            set => SetProperty(ref _mainChartVM, value);
        }

        public SeriesChartViewModel SubChartVM
        {
            get => _subChartVM;
            set => SetProperty(ref _subChartVM, value);
        }
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }
        #region Commmand
        public ICommand ExcelExportCommand
        {
            // Created once on first access and reused.
            get => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        }

        private bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// Writes the rows of the last successful query; as an async void handler it catches and
        /// logs its own exceptions, since none can reach the caller.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                    return;

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                IsBusy = true;

                // Keeps the conversion below from receiving null if dics was set to null from
                // outside.
                dics ??= new List<Dictionary<string, string>>();

                // A null or empty path ends the export with the busy flag cleared and no file
                // written.
                var filepath = UtilExcel.OpenExcelSaveDialog($"검침관리종합정보_장비별이력관리");
                if (string.IsNullOrEmpty(filepath))
                {
                    IsBusy = false;
                    return;
                }
               
                 await RunActionInProgressAsync(async progress =>
                 {
                     LogUtil.AddLog($"RunActionInProgressAsync: " +
                                             $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                     progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                     // Converts the saved rows into a table for the paging export.
                     var json = UtilExcel.ConvertToDataTable(dics);
                     var hFilter = new Dictionary<string, string>();
                     // The header entry holds the filter's start and end dates, each as
                     // yyyy-MM-dd, joined by a single hyphen.
                     hFilter.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));

                     UtilExcel.PagingExcelExport(filepath, "검침관리종합정보_장비별이력관리", hFilter, json, true);
         
                     progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                 });
                IsBusy = false;
             
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }
        public ICommand QueryCommand
        {
            get => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        }

        private bool CanQuery(object obj)
        {
            return true;
        }
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");
                // QueryAsync checks this argument's type, so any other object would only produce a
                // mismatch message.
                await QueryAsync(QueryParameterVM);
          
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }
        /// <summary>
        /// Only a DeviceInfo parameter preselects a device and starts a query; any other value just
        /// loads the base dialog.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            if (loadParam is DeviceInfo device)
            {
                SelectedDeviceTypes = device.DeviceType;
                // The type is set first so DeviceList already holds that type's devices; if no id
                // matches, SelectedDevice becomes null and QueryAsync reports that no device is
                // selected.
                SelectedDevice = DeviceList.Where(c => c.DeviceId == device.DeviceId).FirstOrDefault();

                
                await QueryAsync(QueryParameterVM);
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {   
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Assigned after the base call.
            MessagingService = FensaTia.MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        /// <summary>
        /// Runs the history query inside the progress wrapper, and on success replaces both
        /// MainChartVM and dics. Failures reach the user through LogStr. The finally block always
        /// clears LogStr and IsBusy, so one query's messages never carry into the next.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is DeviceHistoryQueryParameterDtoViewModel queryParam)
                {
                    string errorLog = null;
                    // Without a device nothing is fetched; the message is logged and alerted
                    // further below.
                    if (SelectedDevice == null)
                    {
                        LogStr = $"장비가 선택되지 않았습니다.";
                    }
                    else
                    {
                        await RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            progress?.Report($"장비 이력조회 시작");

                            var meter = SelectedDevice;

                            // The parameter view model itself is the query input; its filter
                            // carries the period.
                            var result = await MainVM.DataQueryArFlowDeviceHistory(queryParam);

                            if (result.QueryResult.IsSuccess)
                            {
                                // Only the first returned item is charted; with no items
                                // SeriesChartInit receives null and returns a chart with axes
                                // only.
                                MainChartVM = SeriesChartInit(result.ResultData.Items?.Select(i => new SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>(i.DisplayName, false, i)).FirstOrDefault());
                                // Run on every new chart, since each query replaces the previous
                                // chart object.
                                MainChartVM.YaxisVisibleRangeInitialize();
                                // The export writes the readings that the chart shows.
                                dics = result.ResultData.Items?.FirstOrDefault()?.MeteringResultInfo?.MeteringResultItemList?
                                    .Select(i => { var dic = new Dictionary<string, string>(); ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_검침이력_시, dic, i); return dic; })
                                    .ToList() ?? new List<Dictionary<string, string>>();
                            }
                            else
                            {
                                errorLog = result.ErrorLog;
                                // When the result has no error text, the message is built from the
                                // result code, the displayed error code and the reason, each on
                                // its own line.
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                }
                                else 
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                }
                            }
                            
                            // Copied into LogStr so the alert below and the final check both see
                            // it.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogStr = errorLog ?? "";
                            }

                            if (!string.IsNullOrWhiteSpace(LogStr))
                            {
                                DialogManager.Alert(Overlay, LogStr, null, false);
                            }
                          
                            progress?.Report($"{Res.common_End}" ?? "");
                        }, Res.common_OnQuery);
                    }
                }
                else
                {
                    // Any other argument type is recorded as a message, appended under a separator
                    // line if LogStr already holds text.
                    var log = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = log ?? "";
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + log;
                    }
                }

                // Any message left at this point is logged as an error and alerted, and the busy
                // flag is cleared.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr, null, false);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Runs on success, failure and exception alike.
                LogStr = "";
                IsBusy = false;
            }
        }


        /// <summary>
        /// Builds a chart with a date-category X axis and an integer Y axis, then adds a usage
        /// line, a pattern bar series, legends and alarm markers from the item's readings. A null
        /// item or a failure partway through still returns the chart built so far.
        /// </summary>
        public SeriesChartViewModel SeriesChartInit(SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem)
        {
            var chartVm = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_DAY)
            {
                ChartTitle = "",
                ShowLegend = false,
                ShowCustomLegend = true
            };

            // Axes are cleared before the two below are added, so the chart starts with exactly
            // one X and one Y axis.
            chartVm.ClearAxesX("");
            chartVm.ClearAxesY("");
            chartVm.AddXAxis(ChartAxisDataType.CategoryDateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "MM-dd", "HH시mm분");
            chartVm.AddYAxis(ChartAxisDataType.NumericInt, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0", "HH시mm분ss초", Visibility.Visible);

            try
            {
                // Returning here gives an empty chart with axes, so callers never receive null.
                if (rowItem == null)
                {
                    return chartVm;
                }

                var xdata = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringDateTime);
                // Missing values become NaN instead of being dropped, so each y value stays paired
                // with the x value at the same index.
                var ydata1 = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringUsage.HasValue? c.MeteringUsage : double.NaN);
                var ydata2 = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringPattern.HasValue? c.MeteringPattern : double.NaN);

                // One tooltip per reading; readings without abnormal-use text get null.
                var tooltipList = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => new ToolTipMetadata(string.IsNullOrEmpty(c.AbnormalUsageListString)? null : c.AbnormalUsageListString));

                // FindResource throws if a key is missing; the catch below then returns the chart
                // without series.
                var avgMeteringMeter = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var avgMeteringMeter2 = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                // These legend entries are added by hand because the chart shows its custom legend
                // rather than the built-in one.
                chartVm.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "지침값", dataSeriesBrush: avgMeteringMeter, isEnd: false));
                chartVm.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "월사용량", dataSeriesBrush: (SolidColorBrush)App.Current.FindResource("SaturdayNormalBackgroundBrush"), isEnd: false));

                // Both series share the same x values and tooltips, one drawn as a line and one as
                // bars.
                chartVm.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xdata, ydata1, tooltipList, ChartGraphType.Line, avgMeteringMeter, avgMeteringMeter.Color, "사용량");
                chartVm.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xdata, ydata2, tooltipList, ChartGraphType.Bar, avgMeteringMeter2, avgMeteringMeter2.Color, "사용량 패턴");

                // Markers go on readings that carry a leak alarm or are flagged as zero use,
                // placed at the pattern value, or at 0 when it is missing, with the abnormal-use
                // text as the note.
                chartVm.InsertAnnotaionData(
                    rowItem.Payload.MeteringResultInfo.MeteringResultItemList
                                    .Where(c => (c.DeviceAlarmList?.Contains(DeviceAlarmStatus.계량기_누수이상 ) == true)
                                                    || (c.AbnormalUsageList?.Contains(AbnormalUsedType.ZERO_USE ) == true))
                                            .Select(i => new MarkerAnnotation
                                            {
                                                X1 = i.MeteringDateTime,
                                                Y1 = i.MeteringPattern == null? 0 : i.MeteringPattern,
                                                Note = i.AbnormalUsageListString,
                                            })
                                            );

                return chartVm;
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
                // The caller calls YaxisVisibleRangeInitialize on the result right away, so a
                // chart object is returned even after an error.
                return chartVm;
            }
        }
    }
}
