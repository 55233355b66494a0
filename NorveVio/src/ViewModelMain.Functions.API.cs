/*
 * Holds the main window view model's state as fields and runs two server queries: one for the
 * mini-view alarm summary and one for the menu-group list. Both query methods follow the same
 * path. On a thread-pool thread they send a new default request DTO through
 * App.Current.CommunicationService.SendMessage with an action type and JSON. They cast the
 * returned DtoDataObject to the expected type and wrap the run result, the cast object and any
 * error text in a DataQueryResult. A missing or failed run result is logged and can be shown in a
 * dialog queued to the UI thread. Exceptions raised inside the try block become a failed
 * DataQueryResult instead of faulting the task.
 */
#nullable enable

using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using MelvaNex;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf;
using ObvoTo;
using Microsoft.Web.WebView2;
using Microsoft.Web.WebView2.Wpf;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;


namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel  // ViewModelMain.Functions.API.cs
    {
        /// <summary>
        /// Four groups of three fields follow, for main, sub, test and mini-view alarm work. Each
        /// group pairs a Task, a run flag and a Func&lt;Task&gt;. Neither query method in this file
        /// reads or writes them.
        /// </summary>
        private Task _taskMain;
        private bool _isMainTaskRun;
        private Func<Task> _actionMain;
        private Task _taskSub;
        private bool _isSubTaskRun;
        private Func<Task> _actionSub;
        private Task _taskTest;
        private bool _isTestTaskRun;
        private Func<Task> _actionTest;
        private Task _taskMiniViewAlarm;
        private bool _isMiniViewAlarmRun;
        private Func<Task> _actionMiniViewAlarm;
        private bool _testBoolProp;
        private string _testProp;
        private string _extraInfoString;
        private string _extraLogOutMessage;
        private string _extraShutdownMessage;
        private ProductCode _productCode;
        private string _productName;
        private string _productDescription;
        private VersionInfo _swVer;
        private DateTime _buildDate;
        private string _commitInfo;
        private string _curLangSet;
        private string _extAppPath;
        private DateTime _curTime;
        private DateTime _machineOnTime;
        private DateTime _machineOffTime;
        private TimeSpan _upTime;
        private bool _isRunAsAdmin;
        private NameValueCollection _appSettings;
        private string _runPrivilege;
        private string _langSetting;
        private Assembly _exeAssembly;
        private string _appBaseDir;
        private string _appModuleName;
        private string _appModuleDirectoryName;
        private string _appFileName;
        private string _appName;
        /// <summary>
        /// Both timers are DispatcherTimer instances, so their Tick handlers run on the dispatcher
        /// thread that owns them and may touch UI-bound state directly.
        /// </summary>
        private DispatcherTimer _mainTimer;
        private DispatcherTimer _keyLockTimer;
        private string _configFileName;
        private string _configFolderPath;
        private string _configFilePath;
        private string _appFolderPath;
        private string _logFolderPath;
        private string _backUpFolderPath;
        private string _utilFolderPath;
        private string _downloadFolderPath;
        private string _updateDownloadFolderPath;
        private string _updateExtractFolderPath;
        private string _runningDownloadFolderPath;
        private string _downloadAssetsSaveFolderPath;
        private string _appInnerDataFolderPath;
        private bool _isConfigLoadSuccess;
        private bool _isConfigSaveSuccess;
        private bool _isNewConfigFileCreated;
        private bool _isAppToShutdown;
        private bool _isInitComplete;
        private DependencyObject _mainFocusScope;
        private double _screenScaleX;
        private double _screenScaleY;
        private ScaleTransform _screenScaleTransform;
        private int _screenCount;
        private Rect _currentScreenSize;
        private string _procDumpToolPath;
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        private IEnumerable<string> _droppedFileList;
        private StateLevel _commStatus;
        private string _commStatusTooltip;
        private string _companyHomepage;
        private string _appReleaseInfoHomepage;
        private bool _communicationServiceSetupSuccess;
        private bool _communicationServiceTearDownSuccess;
        private bool _isKeyLockExists;
        private DateTime _keyLockCheckedTime;
        /// <summary>
        /// Keyed by MenuType, so each menu has at most one entry, and adding the same menu again
        /// with Add throws instead of replacing it.
        /// </summary>
        private Dictionary<MenuType, SettingByMenu> _settingByMenuDict;
        private Dictionary<MenuType, BaseFunctionMenuItemViewModel<MenuType>> _activeViewMenuDict;
        /// <summary>
        /// Nested lookup: for each menu, a second dictionary maps each TargetFilterType to the
        /// sequence of tree items kept for that filter.
        /// </summary>
        private Dictionary<MenuType, Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>> _sideFilterSelectionStateDict;
        private bool _isAuthenticationCheck;
        private CODE__CLIENT_AUTHENTICATION _authType;
        private string _authentication;
        private CODE__CLIENT_TYPE _clientType;
        private CODE__LOGIN_SERVER _serverType;
        private CODE__AUTHORITY_TARGET _authorityType;
        private int _queryDivisionId;
        private ServerCode _customerSite;
        private string _customerSiteName;
        private string _customerSiteGroupName;
        private string _customerNumberTitle;
        private string _suyonggaManagementNumberTitle;
        private string _suyonggaThingNumberTitle;
        private string _siGunGuTitle;
        private string _meterUnitNumberTitle;
        private string _meterCategoryTitle;
        private string _caliberTypeTitle;
        private string _businessSectorTitle;
        private string _faucetStatusTitle;
        private string _meterUnitTypeTitle;
        private IEnumerable<string> _targetCustomerSiteNameMatchOverrideList;
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        private AppConfigInfo _appConfig;
        private CaptureQueryViewModel _captureQueryVM;
        /// <summary>
        /// Both message lists share the same date-range filter view model type but hold different
        /// item types: raw SystemMessageItem here and SystemMessageItemViewModel in the next field.
        /// </summary>
        private ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItem> _systemMessagesVM;
        private ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItemViewModel> _noticeMessagesVM;
        private SystemMessageItemViewModel _noticeMessageSelected;
        private ProductInfoViewModel _productInfoVM;
        private CustomerInfoViewModel _customerInfoVM;
        private ObservableCollection<CustomerInfoViewModel> _customerInfoList;
        private HierarchicalCustomerInfoDtoViewModel _hierarchicalCustomerInfoVM;
        private CustomerSupportViewModel _customerSupportVM;
        private FunctionMenuViewModel _functionMenuVM;
        private IEnumerable<BaseFunctionMenuItemViewModel<MenuType>> _functionMenuItemsList;
        private ObservableCollection<BaseFunctionMenuItemGroupViewModel<MenuType>> _allMenuGroupList;
        private IEnumerable<MenuType> _allMenuGroupTypeList;
        private ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>> _allMenuList;
        private IEnumerable<MenuType> _allMenuTypeList;
        /// <summary>
        /// These manual-config dictionaries are created empty by the collection expression, so
        /// lookups and Count work before any data is loaded instead of hitting a null reference.
        /// </summary>
        private Dictionary<MenuType, ManualConfigInfo> _menuTypeManualConfigDict = [];
        private Dictionary<string, ManualConfigInfo> _totalManualConfigDictByPc = [];
        private ManualConfigInfo _totalManualConfigByPc;
        private Dictionary<string, ManualConfigInfo> _totalManualConfigDictByMobile = [];
        private ManualConfigInfo _totalManualConfigByMobile;
        private ObservableCollection<BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>> _allMenuGroupByMobileList;
        private IEnumerable<MenuTypeMobile> _allMenuGroupByMobileTypeList;
        private ObservableCollection<BaseFunctionMenuItemViewModel<MenuTypeMobile>> _allMenuByMobileList;
        private IEnumerable<MenuTypeMobile> _allMenuByMobileTypeList;
        private QuarelixMapViewModel _mapVM;
        private ViewModelUiText _uiLangVM;
        private MiniViewViewModel _miniViewVM;
        private AuthenticationViewModel _authenticationVM;
        private LoginViewModel _loginVM;
        private InterestGroupManagementViewModel _interestGroupManagementVM;
        private CommunicationStatusSharpDeclineViewModel _commStatusSharpDeclineVM;
        private IEnumerable<UserItemInfo> _userInfoList;
        private Dictionary<int, IEnumerable<UserItemInfo>> _userInfoListDictByCompany;
        private IEnumerable<UserItemInfo> _userInfoByDivisionList;
        private IEnumerable<UserItemInfo> _userInfoByRemoteUnitCompanyList;
        private IEnumerable<UserItemInfo> _userInfoByMeterUnitCompanyList;
        private IEnumerable<UserItemInfo> _userInfoBySWCompanyList;
        private IEnumerable<MeterUnitModelInfoDtoViewModel> _meterUnitModelInfoList;
        private IEnumerable<CompanyInfoDtoViewModel> _manufacturerCompanyByRemoteUnitList;
        private IEnumerable<CompanyInfoDtoViewModel> _manufacturerCompanyByMeterUnitList;
        private IEnumerable<CompanyInfoDtoViewModel> _allCompanyList;
        private IEnumerable<ProjectCompanyInfoDtoViewModel> _companyByOperationSWList;
        private IEnumerable<MeterCaliberInfoDtoViewModel> _meterCaliberInfoList;
        private IEnumerable<MeterManInfoDtoViewModel> _meterManInfoList;
        private IEnumerable<ProjectInfoDtoViewModel> _projectInfoList;
        private IEnumerable<ProjectInfoDtoViewModel> _projectInfoListByRemoteUnit;
        private IEnumerable<ProjectInfoDtoViewModel> _projectInfoListByMeterUnit;
        private IEnumerable<ProjectCompanyInfoDtoViewModel> _projectCompanyInfoList;
        private ObservableCollection<SelectableItemViewModel<MenuGroupItemInfo>> _menuGroupInfoList;
        private IEnumerable<CommChargeInfoDtoViewModel> _comChargeModelInfoList;
        private IEnumerable<IspType> _ispTypeList;
        private IEnumerable<CommType> _commTypeList;
        private IEnumerable<ProtocolType> _protocolTypeList;
        /// <summary>
        /// The device, GIS layer and GIS attribute sequences start as empty collections, so
        /// enumerating them before the first load yields no items rather than throwing.
        /// </summary>
        private IEnumerable<DeviceInfoDtoViewModel> _deviceModelInfoList = [];
        private IEnumerable<GisLayerInfoDtoViewModel> _gisLayerModelInfoList = [];
        private IEnumerable<GisLayerAttMapInfoDtoViewModel> _gisLayerAttitudeModelInfoList = [];
        private IEnumerable<CompanyInfoDtoViewModel> _allCompanyTypeInfoList;
        private QuarelixObservableCollection<CommonCodeInfoDtoViewModel> _commonCodeList;
        /// <summary>
        /// A HashSet per CommonIndex, so adding a code that is already in the set for that index
        /// leaves the set unchanged.
        /// </summary>
        private Dictionary<CommonIndex, HashSet<string>> _mstIndexMstInnerMngCodeDict;
        private Dictionary<CommonIndex, Dictionary<string, string>> _commonIndexCommonCodeInnerTypeDict;
        private Dictionary<string, string> _mstIndexMstInnerMngCodeDescriptionDict;
        private bool _isMiniViewVisible;
        private bool _isMiniViewSubInfoVisible;
        private ProjectProgressSidePanelViewModel _progressStatusSidePanelVM;
        private ProjectManagementSidePanelViewModel _projectManagementSidePanelVM;
        private BuildStatusSidePanelViewModel _buildStatusSidePanelVM;
        private MeterManagementSidePanelViewModel _meterManagementSidePanelVM;
        private CommunicationManagementSidePanelViewModel _communicationManagementSidePanelVM;
        private MaintenanceManagementSidePanelViewModel _maintenanceManagementSidePanelVM;
        private RemoteUniitManagementSidePanelViewModel _remoteUniitManagementSidePanelVM;
        private VulnerableClassManagementSidePanelViewModel _vulnerableClassManagementSidePanelVM;
        private MeterUniitManagementOverallSidePanelViewModel _meterUniitManagementSidePanelVM;
        private ProjectProgressOverallViewModel _projectProgressOverallVM;
        private ProjectManagementOverallViewModel _projectManagementOverallVM;
        private BuildStatusOverallViewModel _buildStatusOverallVM;
        private MeterManagementOverallViewModel _meterHistoryOverallVM;
        private CommunicationManagementOverallViewModel _communicationManagementOverallVM;
        private MaintenanceManagementOverallViewModel _maintenanceManagementOverallVM;
        private RemoteUnitOverallViewModel _remoteUnitOverallVM;
        private VulnerableClassOverallViewModel _vulnerableClassOverallVM;
        private MeterUnitWorkOverallViewModel _meterUnitOverallVM;
        /// <summary>
        /// A public field rather than a property, so assigning it runs no setter and raises no
        /// change notification by itself.
        /// </summary>
        public MenuType DefaultTotalMenu;
        private BaseFunctionMenuItemViewModel<MenuType> _currentTotalMenuItem;
        private BaseFunctionMenuItemViewModel<MenuType> _lastAccessMenuItem;
        private BaseFunctionMenuItemGroupViewModel<MenuType> _functionMenuItemGroupVM;
        // _isStatNotiQuerySuccess: the copy built is in ViewModelMain.CodeListsAndPanels.cs (with IsStatNotiQuerySuccess)
        private bool _hasNewStatNoti;
        private CommonMiniViewAlarmDtoViewModel _commonMiniViewAlarmVM;
        private LabelValueItemViewModel _systemStatNotiVM;
        private LabelValueItemViewModel _jobRequestStatNotiVM;
        private LabelValueItemViewModel _afterServiceRequestStatNotiVM;
        private LabelValueItemViewModel _commDownStatNotiVM;
        private LabelValueItemViewModel _operationAbnormalStatNotiVM;
        private LabelValueItemViewModel _leakageAssumptionStatNotiVM;
        private BaseOverallViewModel _mainWindowCenterPanelVM;
        private SidePanelViewModel _mainWindowSidePanelVM;
        private SubPanelViewModel _mainWindowSubPanelVM;
        private ColumnSelectorViewModel _columnSelectorVM;
        private ObservableCollection<DataColumnItem> _dataColumnByDistrictList;
        private SuyonggaSearchViewModel _suyonggaSearchVM;
        private SuyonggaSearchViewModel _miniViewSuyonggaSearchVM;
        private SuyonggaSearchResultViewModel _suyonggaSearchResultVM;
        private IEnumerable<BookMarkGroupViewModel> _interestGroupList;
        private QueryFilterByDateTimeBeginEndWithAbnormalSignDtoViewModel _queryFilterByDateTimeBeginEndWithAbnormalSignDtoVM;
        private QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignDtoViewModel _queryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignVM;
        private QueryFilterByDateTimeBeginEndWithDivisionAndMetermanDtoViewModel _queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM;
        private QueryFilterByRemoteUnitDtoViewModel _queryFilterByRemoteUnitVM;
        private QueryFilterByDistrictAndBlockDtoViewModel _queryFilterByDistrictAndBlockVM;
        private QueryFilterByMeterUnitDtoViewModel _queryFilterByMeterUnitVM;
        private QueryFilterBySuyonggaInfoDtoViewModel _queryFilterBySuyonggaInfoVM;
        private QueryFilterByInstallTransferRequestManagementDtoViewModel _queryFilterByInstallTransferRequestManagementVM;
        private QueryFilterByChangeListBatchRegisterUploadHistoryDtoViewModel _queryFilterByChangeListBatchRegisterUploadHistoryVM;
        private QueryFilterByInstallStatusDetailDtoViewModel _queryFilterByInstallStatusDetailVM;
        private QueryFilterByAsCompanyStatusOnRemoteUnitDtoViewModel _queryFilterByAsCompanyStatusOnRemoteUnitVM;
        private QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel _queryFilterByAsCompanyStatusOnMeterUnitVM;
        private QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel _queryFilterByRegisterSuyonggaWithSuyonggaVM;
        private QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel _queryFilterByRegisterMeterUnitWithSuyonggaVM;
        private QueryFilterByIRegisterSuyonggaWithProjectDtoViewModel _queryFilterByIRegisterSuyonggaWithProjectVM;
        private QueryFilterByIRegisterMeterUnitWorkWithProjectDtoViewModel _queryFilterByIRegisterMeterUnitWorkWithProjectDtoVM;
        private QueryFilterByICancelRegisteredSuyonggaDtoViewModel _queryFilterByICancelRegisteredSuyonggaVM;
        private QueryFilterByICancelRegisteredMeterUnitWorkDtoViewModel _queryFilterByICancelRegisteredMeterUnitWorkDtoVM;
        private QueryFilterByChargeInfoDtoViewModel _queryFilterByChargeInfoDtoVM;
        private LabelValueItemViewModel _labelValueVM;
        private TextInputViewModel _textInputVM;
        private MainWindow _mainWnd;
        private WindowBase _authWnd;
        private bool _isFileSizeShrinkDisabled;
        private ICommand _closeCommand;
        private ICommand _logOutCommand;
        private ICommand _miniViewCommand;
        private ICommand _moveToScreenCommand;
        private ICommand _overviewDataRefreshCommand;
        private ICommand _showSystemMessagesCommand;
        private RelayCommand<object> _menuPopupVisibleChangedCommand;
        private ICommand _showManualCommand;
        private ICommand _showManualByWebCommand;
        /// <summary>
        /// Static, so one theme-change command instance is shared by every ViewModelMain, unlike
        /// the instance commands around it.
        /// </summary>
        private static RelayCommand<Uri> _themeChangeCommand;
        private RelayCommand<object> _openLinkCommand;
        private ICommand _captureQueryCommand;
        private ICommand _kakaoTalkQueryCommand;
        private RelayCommand<object> _testCommand;
        private RelayCommand<object> _testLoginWinCommand;
        /// <summary>
        /// Also static and shared across instances, unlike the other test commands.
        /// </summary>
        private static RelayCommand<object> _testCommand2;
        private RelayCommand<object> _testACommand;
        private const int _dataRefreshRequestMinimumInterval = 3;
        /// <summary>
        /// Starts at the Unix epoch rather than at startup time, so the gap between this stamp and
        /// the current time is decades long until the stamp is first assigned.
        /// </summary>
        private DateTime _dataRefreshRequestLastTimeStamp = DateTime.UnixEpoch;
        private string _dataRefreshRequestLog;

        /// <summary>
        /// Returns a task already started by Task.Run; awaiting it yields a DataQueryResult whose
        /// data is the alarm summary view model or null. showMessagePopup only matters in the
        /// branch for a missing or unsuccessful run result; exceptions are logged but never shown
        /// in a dialog here.
        /// </summary>
        public Task<DataQueryResult<CommonMiniViewAlarmDtoViewModel>> DataQueryMiniViewAlarm(bool showMessagePopup = false)
        {
            // The async lambda overload of Task.Run unwraps the inner task, so the caller gets
            // Task<DataQueryResult<...>>. The send, the cast and the logging run off the UI
            // thread.
            return Task.Run(async () =>
            {
                // Records the thread id and whether it is a background thread; thread-pool threads
                // report IsBackground as true. This call sits outside the try block, so an
                // exception from it faults the returned task instead of reaching the catch.
                LogUtil.AddLog($"DataQueryMiniViewAlarm (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                try
                {
                    // Stays null on the success path, so a working query hands callers a null
                    // error text.
                    string? errorLog = null;

                    var resultDataQO = new AlarmMiniViewRequestDTO(); // Action, Qry중 하나만의 파라미터만 필요한 Request는 Action 값을 따로 입력
                    // There is no synchronization context on the pool thread, so the code after
                    // this await can resume on any pool thread, not the UI thread.
                    var resultData = await App.Current.CommunicationService.SendMessage<AlarmMiniViewRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_ALARM_MINI_VIEW,
                            DtoDataType.JSON, resultDataQO);

                    var runResult = resultData.QueryResult;
                    var resultDataDtoObject = resultData.DtoDataObject;
                    // The as cast yields null when the payload is null or of another type, without
                    // throwing, which leaves the null check below to detect either case.
                    var trainfos = resultDataDtoObject as CommonMiniViewAlarmDtoViewModel;

                    // The && short-circuits, so a null QueryResult skips IsSuccess and falls into
                    // the same failure branch as an unsuccessful result.
                    if (runResult != null &&
                        // 옳은 응답 처리
                        runResult.IsSuccess)
                    {
                        // A successful run result with no usable payload is turned into an
                        // exception, which the catch below converts into a failed result. So a
                        // success returned from this method always carries non-null data.
                        if (trainfos == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The text is a fixed prefix plus the localized failure word from Res,
                        // logged as an error with PC as the source.
                        errorLog = "미니뷰 알람조회: " + Res.common_Fail;
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        if (showMessagePopup)
                        {
                            // BeginInvoke queues the dialog on the UI thread without waiting, so
                            // this method returns its result before the dialog appears. The lambda
                            // captures errorLog, which is not reassigned afterwards.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On the failure branch the cast result is passed through as it is, so data
                    // may be non-null even though the run result is null or reports failure.
                    // Callers should check the run result, not only the data.
                    return new DataQueryResult<CommonMiniViewAlarmDtoViewModel>(
                        runResult, trainfos, errorLog);
                }
                catch (Exception ex)
                {
                    // The log gets type, message and stack trace, separated by CRLF, while the
                    // returned RunResult below carries only type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                        LogType.ERROR, LogSrcType.PC);

                    // The exception path always yields a false RunResult, null data and the
                    // exception message as error text, and it never shows a popup whatever
                    // showMessagePopup says.
                    return new DataQueryResult<CommonMiniViewAlarmDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        // FundamentalDataQueryNotiAlarmStat(): in ViewModelMain.Functions.API.NotiAlarmStat.cs (left out of the build)


        public Task<DataQueryResult<IEnumerable<SelectableItemViewModel<MenuGroupItemInfo>>?>> FundamentalDataQueryMenuGroupInfo(
            bool showMessagePopup = false)
        {
            // Same shape as DataQueryMiniViewAlarm, but the payload is a sequence of selectable
            // menu-group items, declared nullable in the result type.
            return Task.Run(async () =>
            {
                // Logged before the try block, so a failure here faults the task rather than
                // producing a failed DataQueryResult.
                LogUtil.AddLog($"FundamentalDataQueryMenuGroupInfo: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                try
                {
                    string? errorLog = null;

                    // A new request with default values is sent every time, and the action
                    // and data type arguments select the menu-group query.
                    var resultDataQO = new MenuGroupRequestDTO(); // Action, Qry중 하나만의 파라미터만 필요한 Request는 Action 값을 따로 입력
                    // The only inputs that differ from the alarm query are the request DTO type
                    // and the menu-group action type. Transport, data type and awaiting behave the
                    // same.
                    var resultData = await App.Current.CommunicationService.SendMessage<MenuGroupRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_MENU_GROUP_TYPE_LIST,
                            DtoDataType.JSON, resultDataQO);

                    var runResult = resultData.QueryResult;
                    var resultDataDtoObject = resultData.DtoDataObject;
                    // The as cast to IEnumerable accepts any payload that implements it, such as a
                    // list or an array of these items. Because IEnumerable<T> is covariant for
                    // reference types, a sequence of a derived item type also passes.
                    var trainfos = resultDataDtoObject as IEnumerable<SelectableItemViewModel<MenuGroupItemInfo>>;

                    if (runResult != null &&
                        // 옳은 응답 처리
                        runResult.IsSuccess)
                    {
                        // Only null is rejected here, so an empty sequence counts as a successful
                        // query with zero menu groups.
                        if (trainfos == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text joins the localized query name and the failure word
                        // inside square brackets, for example "[<query name> <fail>]".
                        errorLog = $"[{Res.common_MenuGroupInfoQuery} {Res.common_Fail}]";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        if (showMessagePopup)
                        {
                            // As in the alarm query, the dialog is queued to the UI thread with
                            // the overlay as its host, and the method does not wait for it.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On success errorLog is null and the sequence is non-null. On the failure
                    // branch the sequence is whatever the cast produced and may be null.
                    return new DataQueryResult<IEnumerable<SelectableItemViewModel<MenuGroupItemInfo>>?>(
                        runResult, trainfos, errorLog);
                }
                catch (Exception ex)
                {
                    // Only the log keeps the stack trace; the returned RunResult keeps the type
                    // and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                        LogType.ERROR, LogSrcType.PC);

                    // A failed RunResult with null data is returned, so awaiting callers get a
                    // result object instead of an exception.
                    return new DataQueryResult<IEnumerable<SelectableItemViewModel<MenuGroupItemInfo>>?>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
