/*
 * Backs the result dialog for a Suyongga search. The constructor needs customer info. It builds a
 * paged list view model that fetches pages through MainVM.FundamentalDataQuerySuyonggaInfoTotal,
 * attaches this class to the list's events with weak handlers, and creates a column filter list
 * that it shares with a column selector. It then sets the column headers and the frozen column
 * count from CustomerSite. Grid selection events feed SelectedSuyonggaOnList and SelectedSuyongga,
 * and Ok reads them. Bookmark status changes set IsDirty and build the pending add and remove
 * lists, which turn ApplyInterestSuyonggaCommand on. Ok and Cancel check IsDirty before closing. A
 * reload message whose target list includes MenuType.수용가검색결과 re-runs the last page query, and
 * Dispose detaches all of this wiring.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using MelvaNex;
using EldaVio;
using FenteTro;
using DorleZo;
using System.Collections.Specialized;

namespace NorveVio
{
    /// <summary>
    /// Dialog view model for the Suyongga search result grid. Its state falls into four groups:
    /// bindable header titles, the main list view model, selection mirrors of that list, and
    /// bookmark dirty tracking. The commands and list event handlers act on these groups.
    /// </summary>
    public class SuyonggaSearchResultViewModel : DialogViewModel
    {

        /// <summary>
        /// Starts from a resource string. Nothing in this class assigns Title afterwards, and the
        /// constructor sets TitleText separately.
        /// </summary>
        private string _title = Res.common_SuyonggaSearchResult;

        /// <summary>
        /// Set to ViewModelMain.Instance in the constructor and cleared in Dispose. It supplies the
        /// page query delegate, menu navigation, toasts, the app config column lists and the
        /// checked column list used by the Excel export.
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }


        private SuyonggaSearchResultViewType _suyonggaSearchResultViewType;
        /// <summary>
        /// The setter rewrites five column headers, and only when the value actually changes, so
        /// assigning the same view type twice leaves any later manual title changes in place.
        /// </summary>
        public SuyonggaSearchResultViewType SuyonggaSearchResultViewType
        {
            get => _suyonggaSearchResultViewType;
            set
            {
                if (SetProperty(ref _suyonggaSearchResultViewType, value))
                {
                    // METER_UNIT_INFO and the final else branch set identical titles.
                    // METER_UNIT_PROJECT differs only in the build status header, and
                    // REMOTE_UNIT_PROJECT replaces all five headers with its own literals.
                    if (_suyonggaSearchResultViewType == SuyonggaSearchResultViewType.METER_UNIT_INFO)
                    {
                        ProjectNameTitle = Res.common_Project;
                        CompanyTitle = "구축사";
                        ManufacturerCompanyTitle = Res.common_Manufacturer;
                        ASCompanyTitle = "AS 업체";
                        BuildStatusTitle = Res.common_BuildStatus;
                    }
                    else if (_suyonggaSearchResultViewType == SuyonggaSearchResultViewType.METER_UNIT_PROJECT)
                    {
                        ProjectNameTitle = Res.common_Project;
                        CompanyTitle = "구축사";
                        ManufacturerCompanyTitle = Res.common_Manufacturer;
                        ASCompanyTitle = "AS 업체";
                        BuildStatusTitle = "작업결과";
                    }
                    else if (_suyonggaSearchResultViewType == SuyonggaSearchResultViewType.REMOTE_UNIT_PROJECT)
                    {
                        ProjectNameTitle = "단말기 사업";
                        CompanyTitle = "단말기 구축사";
                        ManufacturerCompanyTitle = "계량기 제조사";
                        ASCompanyTitle = "계량기 AS 업체";
                        BuildStatusTitle = "단말기 설치현황";
                    }
                    else
                    {
                        ProjectNameTitle = Res.common_Project;
                        CompanyTitle = "구축사";
                        ManufacturerCompanyTitle = Res.common_Manufacturer;
                        ASCompanyTitle = "AS 업체";
                        BuildStatusTitle = Res.common_BuildStatus;
                    }
                }
            }
        }



        private ColumnSelectorViewModel _columnSelectorVM;
        /// <summary>
        /// Built once in the constructor around the same DataGridColumnFilterListVM instance that
        /// this class holds, so column checks made in the selector reach the handler set up in
        /// CreateDataGridColumnFilterListViewModel.
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }


        private bool _columnSelectorVisible;
        /// <summary>
        /// Flipped on each run of SelectColumnCommand; this class sets it nowhere else.
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }

        private bool _showBookMarkGroupPopup;
        /// <summary>
        /// Derived state: the SuyonggaInfoListToBookmarkAdd setter writes it, true when that list
        /// has any item.
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }


        private bool _hasOnlyRemoveItems;
        /// <summary>
        /// Derived state: true only when there are pending removals and no pending additions.
        /// OnApplyInterestSuyongga uses it to choose the direct delete path.
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }


        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        /// <summary>
        /// BookMarkStatusChanged assigns a fresh Where query each time, so SetProperty always sees
        /// a new reference and the popup flag is recomputed on every bookmark change.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // IsNullOrEmpty enumerates the deferred query here, so the flag reflects the
                    // bookmark statuses at the moment of assignment.
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                    }
                    else
                    {
                        ShowBookMarkGroupPopup = true;
                    }
                }
            }
        }


        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        /// <summary>
        /// This setter reads ShowBookMarkGroupPopup, so the add list must be assigned before this
        /// one, or HasOnlyRemoveItems would be computed from the previous add state.
        /// BookMarkStatusChanged keeps that order.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // Worked example: 0 pending adds and 2 pending removes make the popup flag
                        // false, so this is true. 1 add and 2 removes make the popup flag true, so
                        // this is false and the group menu path handles both.
                        HasOnlyRemoveItems = (!ShowBookMarkGroupPopup) ? true : false;
                    }
                }
            }
        }


        #region ★★★ Bookmark & Group & Tree ★★★

        /// <summary>
        /// This flag and the other Is...Enabled flags below are only declared here with change
        /// notification; this class never assigns them.
        /// </summary>
        private bool _isExcelExportEnabled;
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }



        private bool _isInterestGroupApplyEnabled;
        public bool IsInterestGroupApplyEnabled
        {
            get => _isInterestGroupApplyEnabled;
            set => SetProperty(ref _isInterestGroupApplyEnabled, value);
        }

        private bool _isShowMemoEnabled;
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }

        private bool _isRegisterMemoEnabled;
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }


        private bool _isRegisterASEnabled;
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }


        private bool _isInstallDoneManagementEnabled;
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }


        private bool _isInstallChangeManagementEnabled;
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }


        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }


        private bool _isRemoteUnitDumpAsLostEnabled;
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }


        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }


        private ServerCode _customerSite;
        /// <summary>
        /// Copied from the constructor's customerInfo. It selects the header and frozen column
        /// branch in the constructor, and the per-site branch in Ok.
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }


        private string _customerSiteName;
        /// <summary>
        /// Copied from customerInfo in the constructor; this class does not read it.
        /// </summary>
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        private bool _asCompanyRole;
        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value);
        }

        private QueryFilterGroupType _queryFilterGroup;
        /// <summary>
        /// Every branch of the constructor's CustomerSite switch sets this to
        /// QueryFilterGroupType.수용가, including default.
        /// </summary>
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value);
        }

        private ControlLayoutType _layoutType;
        public ControlLayoutType LayoutType
        {
            get => _layoutType;
            set => SetProperty(ref _layoutType, value);
        }

        #endregion ★★★ Bookmark & Group & Tree ★★★






        #region ★★★ UI Title ★★★

        /// <summary>
        /// Each header below starts at a default here. The constructor's site switch overrides some
        /// of them, and the SuyonggaSearchResultViewType setter overrides five others.
        /// </summary>
        private string _projectNameTitle = Res.common_Project;
        public string ProjectNameTitle { get => _projectNameTitle; set => SetProperty(ref _projectNameTitle, value); }


        private string _companyTitle = "구축사";
        public string CompanyTitle { get => _companyTitle; set => SetProperty(ref _companyTitle, value); }


        private string _suyonggaNameTitle = Res.common_SuyonggaName;
        public string SuyonggaNameTitle { get => _suyonggaNameTitle; set => SetProperty(ref _suyonggaNameTitle, value); }


        /// <summary>
        /// The 인천 branch is the only one in the constructor that writes this header, with the same
        /// resource as its default. Ok uses it for 인천 sites and for the default case.
        /// </summary>
        private string _customerNumberTitle = Res.common_CustomerNumber;
        public string CustomerNumberTitle { get => _customerNumberTitle; set => SetProperty(ref _customerNumberTitle, value); }


        /// <summary>
        /// Depends most on site. The constructor sets it to the Suyongga number, management number
        /// or customer number resource depending on CustomerSite.
        /// </summary>
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        public string SuyonggaManagementNumberTitle { get => _suyonggaManagementNumberTitle; set => SetProperty(ref _suyonggaManagementNumberTitle, value); }


        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        public string SuyonggaThingNumberTitle { get => _suyonggaThingNumberTitle; set => SetProperty(ref _suyonggaThingNumberTitle, value); }


        /// <summary>
        /// Not changed by the constructor. Ok uses it for the sites whose branches add a SiGunGu
        /// line.
        /// </summary>
        private string _siGunGuTitle = Res.common_SiGunGu;
        public string SiGunGuTitle { get => _siGunGuTitle; set => SetProperty(ref _siGunGuTitle, value); }


        private string _addressTitle = Res.common_Address;
        public string AddressTitle { get => _addressTitle; set => SetProperty(ref _addressTitle, value); }


        private string _manufacturerCompanyTitle = Res.common_Manufacturer;
        public string ManufacturerCompanyTitle { get => _manufacturerCompanyTitle; set => SetProperty(ref _manufacturerCompanyTitle, value); }


        private string _aSCompanyTitle = "AS 업체";
        public string ASCompanyTitle { get => _aSCompanyTitle; set => SetProperty(ref _aSCompanyTitle, value); }


        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        public string MeterUnitNumberTitle { get => _meterUnitNumberTitle; set => SetProperty(ref _meterUnitNumberTitle, value); }


        private string _caliberTypeTitle = Res.common_Caliber;
        public string CaliberTypeTitle { get => _caliberTypeTitle; set => SetProperty(ref _caliberTypeTitle, value); }


        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        public string MeterUnitTypeTitle { get => _meterUnitTypeTitle; set => SetProperty(ref _meterUnitTypeTitle, value); }


        private string _meterCategoryTitle = Res.common_Classification;
        public string MeterCategoryTitle { get => _meterCategoryTitle; set => SetProperty(ref _meterCategoryTitle, value); }


        private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        public string MeterUnitReplaceDateTitle { get => _meterUnitReplaceDateTitle; set => SetProperty(ref _meterUnitReplaceDateTitle, value); }


        /// <summary>
        /// Defaults to the control code resource. The 인천 and default branches switch it to the
        /// faucet status resource.
        /// </summary>
        private string _faucetStatusTitle = Res.common_ControlCode;
        public string FaucetStatusTitle { get => _faucetStatusTitle; set => SetProperty(ref _faucetStatusTitle, value); }


        private string _businessSectorTitle = Res.common_BusinessSector;
        public string BusinessSectorTitle { get => _businessSectorTitle; set => SetProperty(ref _businessSectorTitle, value); }


        /// <summary>
        /// A fixed literal that no site branch overrides.
        /// </summary>
        private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        public string RemoteUnitUniqueIdTitle { get => _remoteUnitUniqueIdTitle; set => SetProperty(ref _remoteUnitUniqueIdTitle, value); }


        private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
        public string RemoteUnitTypeTitle { get => _remoteUnitTypeTitle; set => SetProperty(ref _remoteUnitTypeTitle, value); }


        private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
        public string RemoteUnitInstallDateTitle { get => _remoteUnitInstallDateTitle; set => SetProperty(ref _remoteUnitInstallDateTitle, value); }


        private string _commTypeTitle = Res.common_CommunicationType;
        public string CommTypeTitle { get => _commTypeTitle; set => SetProperty(ref _commTypeTitle, value); }


        private string _buildStatusTitle = Res.common_BuildStatus;
        public string BuildStatusTitle { get => _buildStatusTitle; set => SetProperty(ref _buildStatusTitle, value); }


        private string _blockTitle = Res.common_Block;
        public string BlockTitle { get => _blockTitle; set => SetProperty(ref _blockTitle, value); }


        /// <summary>
        /// A fixed literal header that this class never changes.
        /// </summary>
        private string _meteringDateTitle = "정례일";
        public string MeteringDateTitle { get => _meteringDateTitle; set => SetProperty(ref _meteringDateTitle, value); }


        #endregion ★★★ UI Title ★★★






        #region ★★★ ItmesControl ★★★


        private bool _isRunCompleted;
        /// <summary>
        /// RunCompleted sets this to true after each query result, whether the query succeeded or
        /// failed; this class never resets it to false.
        /// </summary>
        public bool IsRunCompleted { get => _isRunCompleted; set => SetProperty(ref _isRunCompleted, value); }


        private bool _isSearchSuccess;
        /// <summary>
        /// Declared for binding only; this class never assigns it.
        /// </summary>
        public bool IsSearchSuccess { get => _isSearchSuccess; set => SetProperty(ref _isSearchSuccess, value); }


        private bool _hasSingleSuyongga;
        /// <summary>
        /// Recomputed from Items.Count on every read and stored in the backing field, so the field
        /// is only current just after a read. RunCompleted reads it to decide whether to pick the
        /// only row automatically.
        /// </summary>
        public bool HasSingleSuyongga { get => (_hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1); }


        /// <summary>
        /// Ok reads this to close at once when the search returned no rows, with no selection
        /// needed.
        /// </summary>
        public bool HasNoSuyongga { get => SuyonggaTotalInfoListVM.Items.Count <= 0; }


        private ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        /// <summary>
        /// The paged grid list. The constructor creates it once and wires it to this class through
        /// weak event handlers, and Dispose clears its delegates and sets it to null.
        /// </summary>
        public ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }


        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// Raises OnDataItemSelected only when the reference changes, so setting the same row again
        /// raises nothing. The list selection handlers, RunCompleted and Ok all write it, and the
        /// install management commands read it.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get => _selectedSuyongga;
            set
            {
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    // Outside listeners learn the chosen row through this event rather than
                    // through property change alone.
                    OnDataItemSelected(new DataItemSelectedEventArgs(_selectedSuyongga));
                }
            }
        }


        private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaOnList;
        /// <summary>
        /// The row the grid currently points at. It has no side effects, and Ok validates it before
        /// copying it into SelectedSuyongga.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaOnList { get => _selectedSuyonggaOnList; set => SetProperty(ref _selectedSuyonggaOnList, value); }


        private CommonCodeInfoDtoViewModel _selectedSiGunGu;
        public CommonCodeInfoDtoViewModel SelectedSiGunGu
        {
            get => _selectedSiGunGu;
            set
            {
                if (SetProperty(ref _selectedSiGunGu, value))
                {
                    var mstIndex = _selectedSiGunGu.MstIndex;
                }
            }
        }


        private ItemsControlViewModel<Object, DataColumnItem> _dataGridColumnFilterListVM;
        /// <summary>
        /// Built by CreateDataGridColumnFilterListViewModel and shared with ColumnSelectorVM.
        /// </summary>
        public ItemsControlViewModel<Object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }


        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        /// <summary>
        /// Rebuilt by the column list's check handler. The Excel export reads
        /// MainVM.CheckedDataGridColumnTypeList, not this property.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList { get => _checkedDataGridColumnTypeList; set => SetProperty(ref _checkedDataGridColumnTypeList, value); }



        #endregion ★★★ ItmesControl ★★★





        #region ★★★ Command ★★★

        private RelayCommand<object> _selectColumnCommand;
        /// <summary>
        /// Each command property is created on first access with ??=, so every binding gets the
        /// same RelayCommand instance. Calling NotifyCanExecuteChanged on the backing field then
        /// reaches all of them.
        /// </summary>
        public ICommand SelectColumnCommand
        {
            get
            {
                return _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
            }
        }
        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        /// <summary>
        /// Each call flips the selector's visibility, so two calls in a row restore the original
        /// state. Exceptions are logged, not rethrown.
        /// </summary>
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) return;
                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;

                var filterListVM = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }



        private RelayCommand<object> _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand
        {
            get
            {
                return _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
            }
        }
        /// <summary>
        /// Enabled only while IsDirty is true. BookMarkStatusChanged and LoadAsync change IsDirty
        /// and then call NotifyCanExecuteChanged so the bound button refreshes.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty == true) return true;

            return false;
        }

        /// <summary>
        /// async void, so no caller can observe failures. Everything is inside the try, so errors,
        /// including the count exception below, end up only in the log. When BookMarkStatusChanged
        /// has set IsDirty, one of the two branches always applies, because dirty means at least
        /// one pending add or remove.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            string errorLog = null;
            try
            {
                // Re-checks the guard because the command can be invoked directly without the UI
                // consulting CanExecute first.
                if (!CanApplyInterestSuyongga(obj)) return;
                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                // Remove-only path: it deletes the bookmarks on the server here, inside a progress
                // overlay, without opening the interest group screen.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", logType: LogType.DEBUG);

                    await RunActionInProgressAsync(
                            async progress =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                                progress?.Report(Res.common_Delete + ": " + Res.common_Begin);

                                // Sends the pending remove items with SetType.DELETE. The result
                                // carries a QueryResult status plus success and failure lists.
                                var itemsCRUDResult =
                                                            await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                                var result = itemsCRUDResult.QueryResult;
                                if (result.IsSuccess)
                                {
                                    var successList = itemsCRUDResult.ResultData.SuccessList;
                                    var failList = itemsCRUDResult.ResultData.FailList;

                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                    // A partial failure is reported with counts, but execution
                                    // continues to the reload broadcast. That way, successful
                                    // deletions show in the grid even when some items failed.
                                    if (failList.Any())
                                    {
                                        // The alert is queued through BeginInvoke instead of being
                                        // shown directly from inside the progress action.
                                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                    }

                                    // InitMessaging registers this class for this message type and
                                    // responds to a target of MenuType.수용가검색결과 with ReLoadAsync.
                                    // Sending it re-queries the list and clears IsDirty.
                                    var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.수용가검색결과 }.Distinct().ToList(), MenuType.수용가검색결과);
                                    MessagingService.SendMessage(msg);
                                }
                                else
                                {
                                    // Built before the lambda captures it, so the logged text and
                                    // the alert show the same error log, result code, error code
                                    // and reason.
                                    errorLog = $"{itemsCRUDResult.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                    LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                                    BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                                }

                                // Runs on both the success and failure branches, so the overlay
                                // always receives the end marker.
                                progress?.Report(Res.common_Delete + ": " + Res.common_End);
                            },
                            message: Res.common_BookmarkSuyongga);
                }
                else if (ShowBookMarkGroupPopup)
                {
                    // Union drops duplicate references. The two sources already differ in bookmark
                    // status, so for 2 pending adds and 1 pending remove, 3 items are passed on.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        // This exception is caught by the outer handler and only logged; the user
                        // sees nothing.
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", logType: LogType.DEBUG);

                    // Hands both pending adds and removes to the MenuType.관심그룹 screen, with this
                    // menu as its origin. The call is not awaited, so this method returns once
                    // navigation is requested.
                    MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.수용가검색결과, loadParam: bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }


        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand
        {
            get
            {
                return _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
            }
        }
        /// <summary>
        /// Accepts either a non-empty collection, from a toolbar binding, or a single row view
        /// model, from the list's own memo action.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            if ((obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty()) ||
                    obj is SuyonggaTotalInfoDtoViewModel)
            {
                return true;
            }
            else return false;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) return;
                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                // In the collection case the passed items only enable the command. The target
                // actually comes from the list's checked rows, which must number exactly one.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty())
                {
                    // With 0 checked rows the user gets a no-selection toast, and with 3 checked
                    // rows a single-item-only toast. Either way nothing opens.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty()) { MainVM.ToastAsync(Res.common_NoSelectedItems); return; }
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1) { MainVM.ToastAsync(Res.common_SelectSingleItemOnly); return; }

                    var targetObj = SuyonggaTotalInfoListVM.CheckedRawItems?.FirstOrDefault();
                    // The memo detail screen opens only when the row already has a valid memo;
                    // otherwise the command quietly does nothing.
                    if (targetObj.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        // Opens through this view model's Overlay rather than MainVM, so the
                        // detail screen belongs to this dialog.
                        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: targetObj);
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel suyonggaInfo)
                {
                    if (suyonggaInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyonggaInfo);
                    }
                }
                else
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }


        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get
            {
                return _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
            }
        }
        /// <summary>
        /// Enables for any non-null argument, but OnExcelExport acts only when that argument is the
        /// grid's list view model; any other type is ignored.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            if (obj == null) return false;
            else return true;
        }
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                var itemsControlVM = obj as ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>;
                if (itemsControlVM != null)
                {
                    await RunActionInProgressAsync(
                            async progress => {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                                progress?.Report(Res.common_Excel + ": " + Res.common_Begin);


                                // Headers come from MainVM's checked column types, using each
                                // column's display-name attribute, in the order of that list.
                                List<string> colHeaders = new List<string>();
                                var checkedItems = MainVM.CheckedDataGridColumnTypeList;
                                double itemIdx = 0.0;
                                var chkCnt = (double)checkedItems.Count();
                                foreach (var item in checkedItems)
                                {
                                    colHeaders.Add(item.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                                    // The 300 ms pause runs once per column, so 10 checked columns
                                    // keep the overlay up for at least 3 seconds.
                                    await Task.Delay(300);
                                    itemIdx++;
                                    // Progress is the column index over the column count. With 4
                                    // columns it reports 25, 50, 75 and 100 percent. With no
                                    // checked columns the loop never runs, so no division by zero
                                    // happens.
                                    progress?.Report($"{itemIdx / chkCnt * 100.0: ##0} {"%"}");
                                }

                                List<string> dataRows = new List<string>();
                                foreach (var i in itemsControlVM.RawItems)
                                {
                                    var suyongga = i.SuyonggaInfo;
                                    var meter = i.MeterUnitInfo;
                                    var remote = i.RemoteUnitInfo;
                                    var project = i.ProjectInfo;
                                    var project_company = i.ProjectCompanyInfo;
                                    var project_manager = i.MeterManInfo;
                                }

                                progress?.Report(Res.common_Excel + ": " + Res.common_End);
                            },
                            message: Res.common_Excel);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }



        private RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand
        {
            get
            {
                return _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
            }
        }
        /// <summary>
        /// Enabled only for a non-empty collection of rows; a single row or null disables it.
        /// </summary>
        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty())
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Passes the whole collection to the memo registration menu, with this menu as its origin,
        /// through MainVM rather than this dialog's Overlay.
        /// </summary>
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) return;
                LogUtil.AddLog($"메모등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty())
                {
                    await MainVM.RequestMenu(MenuType.수용가메모게시판_등록, fromMenu: MenuType.수용가검색결과, loadParam: targetItems);
                }
                else
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }




        private RelayCommand<object> _registerASCommand;
        public ICommand RegisterASCommand
        {
            get
            {
                return _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS);
            }
        }
        /// <summary>
        /// Same rule as CanRegisterMemo: only a non-empty row collection enables AS registration.
        /// </summary>
        private bool CanRegisterAS(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty())
            {
                return true;
            }
            else return false;
        }
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj)) return;
                LogUtil.AddLog($"AS접수등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty())
                {
                    // The load parameter is a tuple of the target rows and EditModeType.NEW, so
                    // the receiving menu must unpack both values.
                    await MainVM.RequestMenu(MenuType.AS요청게시판_접수, fromMenu: MenuType.수용가검색결과, loadParam: (targetItems, EditModeType.NEW));
                }
                else
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }




        private RelayCommand<object> _installDoneManagementCommand;
        public ICommand InstallDoneManagementCommand
        {
            get
            {
                return _installDoneManagementCommand ??= new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement);
            }
        }
        /// <summary>
        /// Always enabled. OnInstallDoneManagement itself checks SelectedSuyongga and shows a toast
        /// instead of failing.
        /// </summary>
        private bool CanInstallDoneManagement(object obj)
        {
            return true;
        }
        private async void OnInstallDoneManagement(object obj)
        {
            try
            {
                if (!CanInstallDoneManagement(obj)) return;
                LogUtil.AddLog($"설치완료관리: obj={obj}");

                // Uses SelectedSuyongga, the last row chosen in the grid, and ignores the command
                // argument.
                if (SelectedSuyongga == null)
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                else
                {
                    // Install completion is registered on the unit installation record of this customer.
                    await Overlay.RequestMenu(MenuType.단말기설치정보, loadParam: new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                    {
                        SuyonggaTotalInfo = SelectedSuyongga,
                        MngType = MngType.원격단말기_신규설치,
                    });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }



        private RelayCommand<object> _installChangeManagementCommand;
        public ICommand InstallChangeManagementCommand
        {
            get
            {
                return _installChangeManagementCommand ??= new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement);
            }
        }
        private bool CanInstallChangeManagement(object obj)
        {
            return true;
        }
        private async void OnInstallChangeManagement(object obj)
        {
            try
            {
                if (!CanInstallChangeManagement(obj)) return;
                LogUtil.AddLog($"설치변경관리: obj={obj}");

                // Same selection check as install done; the command argument is ignored.
                if (SelectedSuyongga == null)
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                else
                {
                    // A missing ProjectInfo or ProjectCompanyInfo becomes id 0. A row with no
                    // project info therefore sends ProjectId 0 and the receiving screen sees no
                    // project.
                    await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, loadParam: new InstallChangeManagementQueryParameterDtoViewModel()
                    {
                        ProjectId = SelectedSuyongga.ProjectInfo?.ProjectId ?? 0,
                        ProjectCompanyMapId = SelectedSuyongga.ProjectCompanyInfo?.ProjectCompanyMapId ?? 0,
                        SelectedBaseSuyongga = SelectedSuyongga
                    });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }




        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
        public ICommand RemoteUnitDumpAsNotAvailableCommand
        {
            get
            {
                return _remoteUnitDumpAsNotAvailableCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable);
            }
        }
        /// <summary>
        /// Needs a non-empty row collection. The three disposal and cancel commands below all use
        /// this same guard.
        /// </summary>
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty())
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Opens a confirmation dialog for the passed rows. The dialog is given this view model as
        /// parent and an OK label built from resources. After the awaited dialog closes, the method
        /// only logs its outcome.
        /// </summary>
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsNotAvailable(obj)) return;
                LogUtil.AddLog($"폐기처리(불용): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems)
                {
                    RemoteUnitDumpAsNotAvailableTargetConfirmViewModel confirmVM = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this) { OkContents = $"{Res.common_CancelRegistered}({Res.common_Delete})" };
                    // asDialog is always true here because confirmVM was constructed just above.
                    // The await returns once the confirmation menu has finished.
                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, confirmVM, asDialog: (confirmVM != null), loadParam: targetItems);

                    if (confirmVM != null)
                    {
                        // IsOk tells which button closed the dialog. On OK the count of
                        // ExportTargetSuyonggaList is logged; otherwise SelectedRestult is.
                        if (confirmVM.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={confirmVM.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={confirmVM.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }




        private RelayCommand<object> _remoteUnitDumpAsLostCommand;
        public ICommand RemoteUnitDumpAsLostCommand
        {
            get
            {
                return _remoteUnitDumpAsLostCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost);
            }
        }
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty())
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Same flow as OnRemoteUnitDumpAsNotAvailable, but with the lost-device confirmation view
        /// model and its menu type.
        /// </summary>
        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsLost(obj)) return;
                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems)
                {
                    RemoteUnitDumpAsLostTargetConfirmViewModel confirmVM = new RemoteUnitDumpAsLostTargetConfirmViewModel(this) { OkContents = $"{Res.common_CancelRegistered}({Res.common_Delete})" };
                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, confirmVM, asDialog: (confirmVM != null), loadParam: targetItems);

                    if (confirmVM != null)
                    {
                        if (confirmVM.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={confirmVM.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={confirmVM.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }



        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;
        public ICommand RemoteUnitInstallCancelRetrieveCommand
        {
            get
            {
                return _remoteUnitInstallCancelRetrieveCommand ??= new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve);
            }
        }
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty())
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Same flow again, using the install-cancel confirmation view model, its menu type and an
        /// OK label built from the cancel-install and retrieve resources.
        /// </summary>
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                if (!CanRemoteUnitInstallCancelRetrieve(obj)) return;
                LogUtil.AddLog($"설치취소(회수): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems)
                {
                    RemoteUnitInstallCancelTargetConfirmViewModel confirmVM = new RemoteUnitInstallCancelTargetConfirmViewModel(this) { OkContents = $"{Res.common_CancelInstall}({Res.common_Retrieve})" };
                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, confirmVM, asDialog: (confirmVM != null), loadParam: targetItems);

                    if (confirmVM != null)
                    {
                        if (confirmVM.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={confirmVM.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={confirmVM.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }




        private static RelayCommand<object> _testCommand;
        public ICommand TestCommand
        {
            get
            {
                return _testCommand ??= new RelayCommand<object>(async obj =>
                {
                    return;
                });
            }
        }


        #endregion ★★★ Command ★★★





        #region ★★★ Methods ★★★

        /// <summary>
        /// Needs a non-null customerInfo, or it throws. isPaginationEnabled goes to the list.
        /// isSearchResultViewEmbedded decides whether the list is parented to the caller's parent
        /// or to this dialog.
        /// </summary>
        public SuyonggaSearchResultViewModel(CustomerInfoViewModel customerInfo, bool isPaginationEnabled = true, ViewModelBase parent = null, bool isSearchResultViewEmbedded = false) : base(parent)
        {
            WhoAmI = "수용가 검색 결과 VM";

            // MainVM must be set before the list is built, because the list's PageQueryDelegate
            // reads MainVM.FundamentalDataQuerySuyonggaInfoTotal.
            MainVM = ViewModelMain.Instance;

            TitleText = $"수용가 검색결과";


            if (customerInfo == null) throw new ArgumentNullException($"customerInfo is NULL");

            // CustomerSite must be set before the site switch at the end of the constructor, which
            // branches on it.
            CustomerSite = customerInfo.CustomerSite;
            CustomerSiteName = customerInfo.CustomerSiteName;


            #region ★★★ Main List (Suyongga List) ★★★

            // The backing field is still null at this point in construction, so this block always
            // runs here.
            if (SuyonggaTotalInfoListVM == null)
            {
                // When embedded, the list reports to the caller's parent instead of this dialog.
                var listParent = (isSearchResultViewEmbedded == true) ? parent : this;
                // Display name is the row's SuyonggaTitle. The category is SuyonggaNumber, with
                // null turned into an empty string.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>(listParent)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => { return item.SuyonggaInfo.SuyonggaTitle; },
                    GetItemCategoryDelegate = (item) => { return item.SuyonggaInfo.SuyonggaNumber ?? ""; },
                    IsPaginationEnabled = isPaginationEnabled,
                    ShowMessagePopup = false,
                    PageQueryDelegate =  MainVM.FundamentalDataQuerySuyonggaInfoTotal,
                };

                // Case-insensitive substring match on SuyonggaTitle. A blank keyword passes every
                // row, and objects that are not rows always pass. Example: keyword "Apt" matches
                // the title "Central APT 101".
                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        var newFilterVal = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(newFilterVal))
                        {
                            return true;
                        }
                        newFilterVal = newFilterVal!.ToLower();

                        return (item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(newFilterVal));
                    }
                    return true;
                };

                // InitiaizeVM runs before LoadAsync. LoadAsync is not awaited because a
                // constructor cannot await, so results arrive later through the events attached
                // below.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();
                // The list's own memo action runs this view model's ShowMemoCommand, which is why
                // CanShowMemo accepts a single row.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // Weak handlers keep the list from holding this view model alive. Events are named
                // by string, so a renamed event fails at run time rather than compile time.
                // Dispose removes each of these handlers.
                WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);

                WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Takes whatever the list has selected at this point, or null when it has no
                // selection.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            #endregion ★★★ Main List (Suyongga List) ★★★


            #region ★★★ ColumnSelector ★★★

            // Column choices come from the app config entry for
            // DataGridColumnFilterTarget.수용가검색결과. The resulting list is the same instance handed
            // to the selector below.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.수용가검색결과);

            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM
            };

            #endregion ★★★ ColumnSelector ★★★


            // Sets per-site headers and the frozen column count. Each branch sets QueryFilterGroup
            // to 수용가. 인천 and default freeze 6 leading columns; every other site freezes 8.
            switch (CustomerSite)
            {
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    CustomerNumberTitle = Res.common_CustomerNumber;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_FaucetStatus;

                    // Count of leading grid columns kept frozen. 인천 uses 6 because it is the one
                    // named site whose headers keep the customer number title.
                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 6;
                    break;
                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_ControlCode;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_ControlCode;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    // 고양, 구리, 충주, 안성 and the development and porting servers share this header
                    // set: management number, unique number, type, meter unit type 2 and control
                    // code.
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.충주:
                case ServerCode.충주_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.담양:
                case ServerCode.담양_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    // 담양 mixes the sets. It uses the Suyongga and meter unit number headers with
                    // the plain type header and the meter unit category header.
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.안성:
                case ServerCode.안성_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.시연:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_ControlCode;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                default:
                    // Unknown sites use the customer number resource for the management number
                    // header and the faucet status header, and freeze 6 columns.
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    SuyonggaManagementNumberTitle = Res.common_CustomerNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus;

                    this.SuyonggaTotalInfoListVM.FrozenColumnCount = 6;
                    break;
            }
        }


        /// <summary>
        /// Close path, also reached by cell double-click. A pending dirty prompt answered Yes keeps
        /// the dialog open. With no rows it closes at once. With no selected row it asks before
        /// closing, and SelectedSuyongga stays as it was. With an invalid row it alerts and stays
        /// open. Otherwise it commits the row and closes.
        /// </summary>
        public override void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");
                // CheckIsDirty returning true means the user chose to stay, so the method stops
                // before any selection logic.
                if (CheckIsDirty() == true) return;



                if (HasNoSuyongga)
                {
                    base.Ok(obj);
                }
                else if (SelectedSuyonggaOnList == null)
                {
                    // Confirm blocks until answered. Only YES closes the dialog; any other answer
                    // returns with the dialog still open.
                    var result = DialogManager.Confirm(Overlay, Res.common_NoSelectedItems + "\r\n" + Res.common_ProceedAsk);
                    LogUtil.AddLog($"확인메시지 결과={result}");
                    if (result == DialogReturnType.YES)
                    {
                        base.Ok(obj);
                    }
                    else
                        return;
                }
                else
                {
                    // A row counts as valid only with SuyonggaInfo present and a non-blank
                    // SuyPkMain; anything less stops the close.
                    if (SelectedSuyonggaOnList.SuyonggaInfo == null || string.IsNullOrWhiteSpace(SelectedSuyonggaOnList.SuyonggaInfo.SuyPkMain))
                    {
                        DialogManager.Alert(Overlay, "수용가 정보가 유효하지 않습니다!");
                        return;
                    }

                    var customerNumber = SelectedSuyonggaOnList.SuyonggaInfo.CustomerNumber;
                    var managementNumber = SelectedSuyonggaOnList.SuyonggaInfo.SuyonggaNumber;
                    var suyonggaNumber = SelectedSuyonggaOnList.SuyonggaInfo.SuyName;
                    var siGunGuName = SelectedSuyonggaOnList.CityCdInfo?.MstDisplayName;
                    var msg = Res.common_SelectedSuyongga + "\r\n" + $"-{SuyonggaNameTitle}: {suyonggaNumber}\r\n";
                    switch (CustomerSite)
                    {
                        case ServerCode.인천:
                        case ServerCode.인천_외부:
                            msg += $"-{CustomerNumberTitle}: {customerNumber}\r\n-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n";
                            break;
                        case ServerCode.부천:
                        case ServerCode.부천_외부:
                        case ServerCode.부천_운영:
                            msg += $"-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n";
                            break;
                        case ServerCode.시흥:
                        case ServerCode.시흥_외부:
                            msg += $"-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n-{SiGunGuTitle}: {siGunGuName}\r\n";
                            break;
                        case ServerCode.고양:
                        case ServerCode.고양_외부:
                        case ServerCode.고양_DMZ:
                            msg += $"-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n-{SiGunGuTitle}: {siGunGuName}\r\n";
                            break;
                        case ServerCode.구리:
                        case ServerCode.구리_외부:
                        case ServerCode.구리_DMZ:
                            msg += $"-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n-{SiGunGuTitle}: {siGunGuName}\r\n";
                            break;
                        case ServerCode.충주:
                        case ServerCode.충주_외부:
                            msg += $"-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n-{SiGunGuTitle}: {siGunGuName}\r\n";
                            break;
                        case ServerCode.담양:
                        case ServerCode.담양_외부:
                            msg += $"-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n";
                            break;
                        case ServerCode.안성:
                        case ServerCode.안성_외부:
                            msg += $"-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n-{SiGunGuTitle}: {siGunGuName}\r\n";
                            break;
                        case ServerCode.시연:
                            msg += $"-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n";
                            break;
                        case ServerCode.개발서버:
                        case ServerCode.포팅서버:
                            msg += $"-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n-{SiGunGuTitle}: {siGunGuName}\r\n";
                            break;
                        default:
                            msg += $"-{CustomerNumberTitle}: {customerNumber}\r\n-{SuyonggaManagementNumberTitle}: {managementNumber}\r\n";
                            break;
                    }


                    // Committing the grid row here raises OnDataItemSelected if it differs from
                    // the previous choice, before base.Ok closes the dialog.
                    SelectedSuyongga = SelectedSuyonggaOnList;
                    base.Ok(obj);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// Cancel honours the same dirty prompt as Ok, so pending bookmark changes can keep the
        /// dialog open.
        /// </summary>
        public override void Cancel(object obj)
        {
            if (CheckIsDirty() == true) return;
            base.Cancel(obj);
        }



        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// After the base load, it clears the dirty messages and flag and refreshes the apply
        /// command, so a freshly loaded dialog starts with bookmark apply disabled.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Re-runs the list's PageQueryCommand with the last parameter, inside the parent's
        /// progress overlay, and clears IsDirty. It does nothing when no query has run yet, because
        /// the parameter is then null.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            OverlayByParent.RunActionInProgressAsync(
                    async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                        if (SuyonggaTotalInfoListVM != null)
                        {
                            var currentPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var totalPage = SuyonggaTotalInfoListVM.TotalPagesCount;
                            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                            {
                                var parameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                                SuyonggaTotalInfoListVM.PageQueryCommand.Execute(parameter);

                                IsDirty = false;
                            }
                        }
                    },
                    message: Res.common_OnQuery);
        }



        /// <summary>
        /// MessagingService must be set before the registration, which uses it. Dispose unregisters
        /// this message type.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                // Reloads only for messages whose target list includes MenuType.수용가검색결과; any other
                // target is ignored.
                if (message != null && message.TargetList.Contains(MenuType.수용가검색결과))
                {
                    ReLoadAsync();
                }
            });
        }



        public override void Destroyed()
        {
            base.Destroyed();
        }

        /// <summary>
        /// The disposedValue guard makes repeat calls skip the cleanup, though base.Dispose still
        /// runs every time. Clearing the list's delegates, filter and command removes its
        /// references to this instance's lambdas and MainVM before the list is disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);

                    WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    if (SuyonggaTotalInfoListVM != null)
                    {
                        SuyonggaTotalInfoListVM.PageQueryDelegateParameter = null;
                        SuyonggaTotalInfoListVM.PageQueryDelegate = null;
                        SuyonggaTotalInfoListVM.Filter = null;
                        SuyonggaTotalInfoListVM.ShowMemoCommand = null;
                        SuyonggaTotalInfoListVM.Dispose();
                        SuyonggaTotalInfoListVM = null;
                    }

                    ColumnSelectorVM?.Dispose();
                    ColumnSelectorVM = null;

                    DataGridColumnFilterListVM?.Dispose();
                    DataGridColumnFilterListVM = null;

                    // MainVM is nulled before the messaging unregistration, which uses
                    // MessagingService rather than MainVM.
                    MainVM = null;
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// This returns true when the user answers Yes to the unsaved-changes prompt. Callers treat
        /// true as "stay on this screen", so Ok and Cancel do not close the dialog. It returns
        /// false right away when nothing is dirty.
        /// </summary>
        private Boolean CheckIsDirty(string msg = null)
        {
            // Every caller in this class passes no msg, so the prompt shows the list that
            // BookMarkStatusChanged last built.
            if (IsDirty != true) return false;

            List<string> msgList = new List<string>();
            // A non-empty msg replaces IsDirtyMessageList entirely and stays there for later
            // prompts.
            if (!string.IsNullOrEmpty(msg))
            {
                msgList.Add(msg!);
                IsDirtyMessageList = msgList;
            }

            var result = DialogManager.ConfirmSaveIsDirty(this.Overlay, IsDirtyMessageList);
            LogUtil.AddLog($"확인메시지 결과={result}");
            if (result == DialogReturnType.YES)
                return true;
            else
                return false;
        }




        /// <summary>
        /// Builds the checkable column list for one filter target from MainVM.AppConfig. Checking a
        /// column writes the choice back into the shared config entries. If anything throws, an
        /// empty list view model with no parent is returned, so the caller always gets an object.
        /// </summary>
        public ItemsControlViewModel<Object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<Object, DataColumnItem> listVM = new ItemsControlViewModel<Object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<Object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
                    GetItemCategoryDelegate = (item) => { return item.ColumnGroup; }
                };


                // Filters columns by case-insensitive substring of ColumnName only; a blank
                // keyword shows every column.
                listVM.Filter = obj =>
                {
                    if (obj is DataColumnItem item)
                    {
                        var newFilterVal = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(newFilterVal))
                        {
                            return true;
                        }
                        newFilterVal = newFilterVal!.ToLower();

                        var columnName = item.ColumnName.ToLower();
                        var columnGroup = item.ColumnGroup.ToLower();
                        return (columnName.Contains(newFilterVal));
                    }
                    return true;
                };

                listVM.InitiaizeVM();
                // On each check change it rebuilds CheckedDataGridColumnTypeList and then marks
                // the app config entries. Example: columns A (fixed), B and C with only C checked
                // leave A and C selected and B unselected.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload)
                                                                        .Select(i => i.ColumnType)
                                                                        .ToList();

                    foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        // IsFixedSelected columns stay selected even when unchecked, so they
                        // cannot be removed from the grid.
                        if (item.IsFixedSelected == true || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected == true).Count();
                    var notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    // The footer text becomes the checked column names joined by AggregatedPrint.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };



                // Only a non-empty config entry is loaded. Otherwise the list stays empty and an
                // error is logged.
                if (!MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget].IsNullOrEmpty())
                {
                    listVM.LoadData(MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget]);

                    // clone from 'main vm' to 'popup vm'
                    foreach (var item in listVM.Items)
                    {
                        foreach (var mainItem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                        {
                            if (mainItem.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = mainItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", logType: LogType.ERROR);
                }


                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                return new ItemsControlViewModel<Object, DataColumnItem>(null);
            }
        }



        /// <summary>
        /// Handles a finished list query. On failure it clears the selection and alerts with the
        /// reason. On success it auto-selects when exactly one row came back. Either way it sets
        /// IsRunCompleted and re-raises the result through OnRunCompleted for this view model's own
        /// listeners.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            RunResult runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                SelectedSuyongga = null;
                string errLog = runResult.Reason;
                BeginInvoke(() => DialogManager.Alert(this.Overlay, errLog));
            }
            else
            {
                // Example: a search that returns exactly one row selects it, so Ok can close
                // without the no-selection prompt.
                if (HasSingleSuyongga)
                {
                    SelectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
            }

            IsRunCompleted = true;
            OnRunCompleted(new RunResultEventArgs(runResult));
        }

        /// <summary>
        /// Refreshes the footer with the loaded item count, for example 25 items, and adds an
        /// AttachedData marker when the list carries attached data.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                var cnt = SuyonggaTotalInfoListVM.Items.Count();
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    var reqCondition = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }
                var isNullOrEmpty = SuyonggaTotalInfoListVM.Items.IsNullOrEmpty();
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {cnt}항목 / " +
                                                            $"{((SuyonggaTotalInfoListVM.AttachedData != null) ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Only logs the change with the view's total count; it changes no state.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var cView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (cView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {cView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var refreshQuery = SuyonggaTotalInfoListVM.IsLoaded;
                }
            }
        }


        /// <summary>
        /// The first selected item becomes both the grid row and the committed selection. An empty
        /// selection clears both, which leads Ok into the no-selection prompt.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var sel = e.Items.FirstOrDefault();
            if (sel != null)
            {
                // The footer shows the row's SuyonggaTitle and MeterManId separated by a slash.
                SuyonggaTotalInfoListVM.PaginationInfo = $"{sel.Payload.SuyonggaInfo.SuyonggaTitle}/{sel.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyonggaOnList = sel.Payload;
                SelectedSuyongga = SelectedSuyonggaOnList;
            }
            else
            {
                SelectedSuyonggaOnList = null;
                SelectedSuyongga = SelectedSuyonggaOnList;
            }
        }

        /// <summary>
        /// Checking rows only changes the footer to the checked titles; it does not touch
        /// SelectedSuyongga.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
            var chkd = e.Items.FirstOrDefault();
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }


        /// <summary>
        /// Logs the current cell's column details. Only when the grid selects by cell does it also
        /// move the selection to the current cell's row, because item selection events cover the
        /// other modes.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> curItem = null;
            var cellInfo = SuyonggaTotalInfoListVM.CurrentCell;
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                curItem = cellInfo.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displanName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                // When the current cell is invalid curItem is still null, so in cell mode this
                // clears both selections.
                SelectedSuyonggaOnList = curItem?.Payload;
                SelectedSuyongga = SelectedSuyonggaOnList;
            }
        }


        /// <summary>
        /// Double-clicking a cell sets the grid row and calls Ok(null), so it goes through the same
        /// dirty, empty and validity checks as the OK button.
        /// </summary>
        private void CellDoubleClick(object sender, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            SuyonggaTotalInfoDtoViewModel curRowData = e.RowItem;


            var cellInfo = e.Cells.FirstOrDefault();
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                object item = cellInfo.Item;

                bool isFrozen = column.IsFrozen;
                int displayIndex = column.DisplayIndex;
                object displayName = (column.Header == null) ? "TemplateCol" : column.Header;
                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }

            // The row must be set before Ok runs, because Ok reads SelectedSuyonggaOnList. A null
            // row makes Ok show the no-selection prompt.
            SelectedSuyonggaOnList = curRowData;
            Ok(null);

            if (curRowData != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={curRowData?.SuyonggaInfo.SuyName}");
            }
        }


        /// <summary>
        /// Recomputes pending bookmark changes across all raw rows. A row counts as a pending add
        /// only when its status equals NO|INTERIM_ADD exactly, and as a pending remove only when it
        /// equals YES|INTERIM_REMOVE exactly.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            var suyonggaInfo = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={suyonggaInfo?.SuyonggaInfo.IsBookmarked} / BookMarkStat={suyonggaInfo?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            // IsDirty is true when any row is a pending add or a pending remove; any other status
            // combination does not count.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)) ||
                                                                (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)));
            if (IsDirty)
            {
                var allCnt = SuyonggaTotalInfoListVM.RawItems.Count(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)) ||
                                                                        (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)));
                // The add list is assigned before the remove list because the remove setter reads
                // the popup flag that this assignment sets. Both are deferred queries over
                // RawItems.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var addCnt = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var delCnt = SuyonggaInfoListToBookmarkRemove.Count();


                List<string> msgList = new List<string>();
                string msg = $"- {Res.common_InterestGroup}";
                string allMsg = null;
                string addMsg = null;
                string delMsg = null;

                // Example: 1 pending add and 2 pending removes produce the interest group label
                // followed by All 3, Add 1 and Delete 2. A zero count drops its segment.
                allMsg = $"{Res.common_All}: {allCnt}";
                if (addCnt > 0) addMsg = $" / {Res.common_Add}: {addCnt}";
                if (delCnt > 0) delMsg = $" / {Res.common_Delete}: {delCnt}";

                msg += $"({allMsg}{addMsg}{delMsg})";
                msgList.Add(msg);
                IsDirtyMessageList = msgList;
            }
            else
            {
                // When nothing is pending, only the prompt text is cleared here; the add and
                // remove lists keep their last values.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Refreshes the apply command because CanApplyInterestSuyongga depends on the IsDirty
            // value that was just recomputed.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }


        #endregion ★★★ Methods ★★★

    }
}
