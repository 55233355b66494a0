using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Reflection.Metadata;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using static System.Net.Mime.MediaTypeNames;
using static System.Net.WebRequestMethods;

namespace NorveVio
{
    /// <summary>
    /// 『유지관리』- 수용가별종합정보(AS요청현황)
    /// </summary>
    public class ASRequestStatusBySuyonggaViewModel
        : DialogViewModel
    {
        #region Services

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; } = null;

        public SettingByMenu MenuSetting { get; set; } = null;
        #endregion


        #region ViewModel properties

        private string _description = "유지관리 종합정보 - AS요청 게시판 화면 설명문";
        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        private NoticeBoardByAsRequestManagementQueryParameterDtoViewModel _queryParameterVM = null;
        public NoticeBoardByAsRequestManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        private ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }

        private bool _columnSelectorVisible = false;
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }

        private bool _showBookMarkGroupPopup = false;
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }

        private bool _hasOnlyRemoveItems = false;
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd = null;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                // The popup flag changes only when the reference changes, so assigning the same
                // sequence again does not reopen or close it.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // A null or empty add list hides the group popup, and any addition shows it.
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
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove = null;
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
                        // The flag is true only when there are removals and no additions, since
                        // the popup is shown for any addition. OnApplyInterestSuyongga then
                        // deletes directly instead of opening the group popup.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }


        /// <summary>
        /// Excel내보내기 기능 해당 VM에서 사용여부
        /// </summary>
        private bool _isExcelExportEnabled = true;
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        /// <summary>
        /// 메모보기 기능 해당 VM에서 사용여부
        /// </summary>
        private bool _isShowMemoEnabled = false;
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }

        /// <summary>
        /// 메모등록 기능 해당 VM에서 사용여부
        /// </summary>
        private bool _isRegisterMemoEnabled = false;
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }

        private bool _isRegisterASEnabled = false;
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }
        private bool _isInstallDoneManagementEnabled = false;
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }

        private bool _isInstallChangeManagementEnabled = false;
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }

        private bool _isRemoteUnitDumpAsNotAvailableEnabled = false;
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }

        private bool _isRemoteUnitDumpAsLostEnabled = false;
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }

        private bool _isRemoteUnitInstallCancelRetrieveEnabled = false;
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }

        #region LIST VM
        private ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM = null;
        public ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga = null;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // With exactly one row listed, the getter always returns that row and overwrites
                // any selection stored through the setter.
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    // Every accepted selection change is pushed to the main window's sub panel, so
                    // that panel follows this list.
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }




        private bool _hasSingleSuyongga = false;
        public bool HasSingleSuyongga
        {
            get
            {
                // Counts the displayed Items collection, while the getter above reads from
                // RawItems.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1 ? true : false;
                return _hasSingleSuyongga;
            }
        }

        public bool HasNoSuyongga
        {
            get => SuyonggaTotalInfoListVM.Items.Count <= 0;
        }

        private PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel> _lastPageQueryParam = null;
        public PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }




        #endregion
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }
        #endregion


        #region Commands
        private RelayCommand<object> _selectColumnCommand;
        public ICommand SelectColumnCommand => _selectColumnCommand
            ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));


        private RelayCommand<object> _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand
            ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand => _showMemoCommand
            ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));

        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand
            ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand => _queryCommand
            ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
        public ICommand MeterHistoryByDayPerSuyonggaCommand => _meterHistoryByDayPerSuyonggaCommand
            ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));

        private RelayCommand<object> _registerASCommand;
        /// <summary>
        /// AS요청 등록
        /// </summary>
        public ICommand RegisterASCommand => _registerASCommand
            ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));

        private RelayCommand<object> _registerASHistoryCommand;
        /// <summary>
        /// AS이력 등록
        /// </summary>
        public ICommand RegisterASHistoryCommand => _registerASHistoryCommand
            ?? (_registerASHistoryCommand = new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory));

        private RelayCommand<object> _asResultRegisterCommand;
        /// <summary>
        /// AS결과 등록
        /// </summary>
        public ICommand AsResultRegisterCommand => _asResultRegisterCommand
            ?? (_asResultRegisterCommand = new RelayCommand<object>(OnAsResultRegister, CanAsResultRegister));

        private RelayCommand<object> _asDetailCommand;
        /// <summary>
        /// AS상세 보기 
        /// </summary>
        public ICommand AsDetailCommand => _asDetailCommand
            ?? (_asDetailCommand = new RelayCommand<object>(OnAsDetail, CanAsDetail));

        private RelayCommand<object> _asRemoveCommand;
        /// <summary>
        /// AS요청 삭제
        /// </summary>
        public ICommand AsRemoveCommand => _asRemoveCommand
            ?? (_asRemoveCommand = new RelayCommand<object>(OnAsRemove, CanAsRemove));

        private RelayCommand<object> _toggleTargetResultItemsCommand;
        /// <summary>
        /// 요청대상 처리결과 필터 항목토글 커맨드
        /// </summary>
        public ICommand ToggleTargetResultItemsCommand => _toggleTargetResultItemsCommand
            ?? (_toggleTargetResultItemsCommand = new RelayCommand<object>(OnToggleTargetResultItems, CanToggleTargetResultItems));
        #endregion

        #region Constructors

        public ASRequestStatusBySuyonggaViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
        {
            WhoAmI = "수용가별종합정보-AS요청 현황 VM";
            // For Service
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;


            // states
            this.QueryParameterVM = new NoticeBoardByAsRequestManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };
            // The query filter is limited to its basic options and is not the default button on
            // this screen.
            this.QueryParameterVM.QueryFilterVM.HasMoreFilters = false;
            this.QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;
            this.IsRegisterMemoEnabled = true;
            this.IsShowMemoEnabled = true;
            this.IsRegisterASEnabled = true;
            // Excel export is turned off for this screen, while memo and AS registration are
            // turned on.
            this.IsExcelExportEnabled = false;

            if (SuyonggaTotalInfoListVM == null)
            {
                this.SuyonggaTotalInfoListVM = new ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => { return item.SuyonggaInfo.SuyonggaTitle; },
                    GetItemCategoryDelegate = (item) => { return $"{item.AfterServiceItem.RequestDateTime}"; },
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementBySuyonggaASRequestStatus,
                };
                // The text filter compares case-insensitively against the customer title. A blank
                // keyword or a null object shows every row.
                this.SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is not null)
                    {
                        string keyword = this.SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword)) { return true; }
                        keyword = keyword.ToLower();
                        return (obj.SuyonggaInfo.SuyonggaTitle).ToLower().Contains(keyword);
                    }
                    return true;
                };
                this.SuyonggaTotalInfoListVM.InitiaizeVM();
                // The list starts loading here, before the event handlers below are attached.
                this.SuyonggaTotalInfoListVM.LoadAsync();
                this.SuyonggaTotalInfoListVM.ShowMemoCommand = this.ShowMemoCommand;

                // The list events are subscribed through WeakEventManager, so the list VM's
                // subscriptions do not by themselves keep this view model alive. The matching
                // RemoveHandler calls are in Dispose.
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // The selection is set up from whatever the list already has selected, and stays
                // null if nothing is selected.
                this.SelectedSuyongga = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = MainVM.DataGridColumnFilterListVM,
            };
            // The per-menu settings dictionary is created on demand so later lookups have a
            // dictionary to read.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<LanvoRix.MenuType, SettingByMenu>();
            }
        }
        #endregion // Constructors

        #region ViewModelBase members


        #region Commands action

        private bool CanSelectColumn(object obj) { return true; }
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) { return; }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                // Each call flips the column selector panel between shown and hidden.
                ColumnSelectorVisible = !ColumnSelectorVisible;
                var cnt = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// 수용가 즐겨찾기 적용 커맨드 수행 가능조건 검사 함수
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanApplyInterestSuyongga(object obj)
        {
            // Applying bookmarks is allowed only while there are pending bookmark changes.
            if (this.IsDirty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 수용가 즐겨찾기 적용 커맨드 수행 처리 함수
        /// </summary>
        /// <param name="obj"></param>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) { return; }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;
                // Removal-only changes are deleted straight away through the interest-group save.
                // When additions are present, the popup is opened instead so a group can be
                // chosen.
                if (this.HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");

                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_Begin}");

                        // The delete result is checked before the reload message is sent, so the
                        // other screens reload only after a successful save.
                        var saveResult = await this.MainVM.FundamentalDataSaveInterestGroupItem(this.SuyonggaInfoListToBookmarkRemove,
                            SetType.DELETE);
                        var runResult = saveResult.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            var successList = saveResult.ResultData.SuccessList;
                            var failList = saveResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            //메시지 호출
                            DataReloadRequestMessageWithTarget<MenuType> message = new(new List<MenuType>() { MenuType.수용가별종합정보_AS요청현황, MenuType.관심그룹, }.Distinct().ToList(), MenuType.수용가별종합정보_AS요청현황);
                            MessagingService.SendMessage(message);
                        }
                        else // runResult.IsSuccess == false
                        {
                            errorLog = $"{saveResult.ErrorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            // The alert is raised on the UI thread because this code runs inside
                            // the progress action.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.Alert(this.Overlay, errorLog);
                            });
                        }
                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_End}");
                    }, FensaTia.Localization.Res.common_BookmarkSuyongga);
                }
                else
                {
                    if (this.ShowBookMarkGroupPopup)
                    {
                        // Union removes duplicates, so a row that appears in both lists is sent to
                        // the popup only once.
                        var bookmarkTargetItems = this.SuyonggaInfoListToBookmarkAdd.Union(this.SuyonggaInfoListToBookmarkRemove);

                        var bookMarkTargetItemCount = bookmarkTargetItems.Count();
                        if (bookMarkTargetItemCount > 0)
                        {
                            LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookMarkTargetItemCount}");

                            _ = MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.수용가별종합정보_AS요청현황, bookmarkTargetItems);
                        }
                        else
                        {
                            // This exception is caught by the catch below and only logged, so the
                            // user sees nothing when the list is empty.
                            throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }





        #region !
        private bool CanShowMemo(object obj)
        {
            // The command accepts either a non-empty checked list or a single row object. Anything
            // else disables it.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems &&
                !checkedItems.IsNullOrEmpty())
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel selectedItem)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) { return; }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems &&
                    !checkedItems.IsNullOrEmpty())
                {
                    // The checks use the list's current checked rows rather than the argument.
                    // Exactly one checked row is required.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        if (this.ParentViewModel as IOverlay is not null)
                        {
                            (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                        }
                        return;
                    }
                    else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        if (this.ParentViewModel as IOverlay is not null)
                        {
                            (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.NORMAL); ;
                        }
                        return;
                    }

                    var target = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The memo view opens only when the customer has a valid memo. Otherwise a
                    // toast reports that there is no memo.
                    if (target.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await base.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, target); ;
                    }
                    else
                    {
                        (this.ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
                        return;
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel selectedItem)
                {
                    if (selectedItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await base.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, selectedItem); ;
                    }
                    else
                    {
                        (this.ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
                        return;
                    }
                }
                else
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion


        #region 엑셀내보내기
        private bool CanExcelExport(object obj) { return true; }
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) { return; }

                // An empty list stops the export before the dialog is shown.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL); return;
                }
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");
                dics = new List<Dictionary<string, string>>();
                // The three buttons map to OK for "current", APPLY for "all" and the rest for
                // cancel. Any other result exports nothing.
                var dialogSelect = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" });
                if (dialogSelect.Value == DialogReturnType.OK)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("수용가별종합정보_AS요청현황_현재");
                    // An empty path means the save dialog was cancelled, and nothing is written.
                    if (string.IsNullOrEmpty(filepath)) return;
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_Begin);
                        DataTable dt;
                        // This local list shadows the field, so the "current" export uses only the
                        // rows collected here.
                        List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();
                        await Task.Run(() =>
                        {

                            // Only the rows already loaded on screen are exported in this branch,
                            // not the full server result.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();
                                if (ColumnSelectorVM != null)
                                {
                                    // The selected grid columns come first and the fixed columns
                                    // for this menu are appended after them, so column order
                                    // follows the column selector.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }
                                ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_AS요청현황, dic, row);
                                dics.Add(dic);
                            };
                        });

                        // Rows are sorted descending by the value of their second column as text.
                        // Every row dictionary must therefore have at least two entries, or
                        // indexing [1] throws.
                        dt = UtilExcel.ConvertToDataTable(dics.OrderByDescending(c => c.ToList()[1].Value).ToList());

                        var addInfo = new Dictionary<string, string>()
                        {
                            {"조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")+"-"+QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd") },
                        };
                        UtilExcel.PagingExcelExport(filepath, "수용가별종합정보_AS요청현황", addInfo, dt, true);


                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_End);
                    });
                }
                else if (dialogSelect.Value == DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("수용가별종합정보_AS요청현황_전체");
                    if (string.IsNullOrEmpty(filepath)) return;
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        // The total is split into 500-row pages, rounding up. For example, 1234
                        // items give ceil(2.468) = 3 pages, and 0 items give an empty range, so no
                        // query is sent.
                        var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);
                        var page = Enumerable.Range(1, totalpage);
                        foreach (var item in page)
                        {
                            // Each page is requested with the current query parameters and a fixed
                            // size of 500, so the page count above must use the same size.
                            var param = new PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, item, 500, this.QueryParameterVM) { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {item}/{totalpage}");
                            var result = await MainVM.DataQueryMaintenanceManagementBySuyonggaASRequestStatus(param);
                            if (!result.QueryResult.IsSuccess)
                            {
                                string errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                this.BeginInvoke(() => DialogManager.Alert(this.Overlay, $"엑셀 출력자료 조회 실패 {item}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            if (result.QueryResult.IsSuccess)
                            {
                                IEnumerable<SuyonggaTotalInfoDtoViewModel> resultSet = result.ResultData.Items;
                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                                if (!resultSet.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in resultSet)
                                        {
                                            var dic = new Dictionary<string, string>();
                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }
                                            ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_AS요청현황, dic, row);
                                            // This branch appends to the field, not to a local
                                            // list. The field is reset to a new list at the start
                                            // of the export, so rows from an earlier export are
                                            // not carried over.
                                            this.dics.Add(dic);
                                        };
                                    });

                                }
                            }
                            // A short pause between page requests spaces out calls to the server.
                            await Task.Delay(100);
                        }
                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);

                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "수용가별종합정보_AS요청현황", null, 10000);
                    });
                }



            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanQuery(object obj) { return true; }
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) { return; }

                LogUtil.AddLog($"조회: obj={obj}");

                DateTime dt = DateTime.MinValue;
                await QueryAsync(QueryParameterVM);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }

        private bool CanToggleTargetResultItems(object obj) { return true; }
        private async void OnToggleTargetResultItems(object obj)
        {
            try
            {
                if (!CanToggleTargetResultItems(obj)) { return; }

                LogUtil.AddLog($"요청대상 처리결과 항목 토글필터 항목 토글: obj={obj}");

                // Toggling clears the selection of every processing-result item in every group.
                // Null or empty groups are skipped.
                if (!QueryParameterVM.ToggleFilterVM.ProcessingResultByRequestTargetStatusList.IsNullOrEmpty())
                {
                    foreach (var itemList in QueryParameterVM.ToggleFilterVM.ProcessingResultByRequestTargetStatusList)
                    {
                        if (!itemList.Payload.IsNullOrEmpty())
                        {
                            foreach (var item in itemList.Payload)
                            {
                                item.IsSelected = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// 일단위 수용가 검침이력 기능 수행 가능조건 검사 함수
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMeterHistoryByDayPerSuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems &&
                !checkedItems.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 일단위 수용가 검침이력 기능 수행 처리 함수
        /// </summary>
        /// <param name="obj"></param>
        private async void OnMeterHistoryByDayPerSuyongga(object obj)
        {
            try
            {
                if (!CanMeterHistoryByDayPerSuyongga(obj)) { return; }

                LogUtil.AddLog($"일단위 수용가 검침이력: obj={obj}");

                // Exactly one checked row is required, and the popup receives the full row list
                // with that row marked as selected.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    if (this.ParentViewModel as IOverlay is not null)
                    {
                        (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                    }
                    return;
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    if (this.ParentViewModel as IOverlay is not null)
                    {
                        (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.NORMAL); ;
                    }
                    return;
                }

                var suyong = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                OverallBySuyonggaQueryParameterDtoViewModel meterParam =
                    new OverallBySuyonggaQueryParameterDtoViewModel
                    {
                        SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                        SelectedSuyonggaInfo = suyong,
                    };

                var baseQueryFilter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                // The meter history popup inherits this screen's current start and end dates.
                meterParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true)
                {
                    StartDate = baseQueryFilter.StartDate,
                    EndDate = baseQueryFilter.EndDate,
                };


                await base.Overlay.RequestMenu(
                    MenuType.수용가별종합정보,
                    null,
                    false,
                    null,
                    MenuType.NONE,
                    meterParam);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterAS(object obj)
        {
            return true;
        }

        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj)) { return; }

                LogUtil.AddLog($"AS접수: obj={obj}");

                // AS registration uses the customer chosen in the query parameters, not the
                // checked rows. It opens in ADD mode with a single-item list.
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    List<SuyonggaTotalInfoDtoViewModel> selectedTargtItems = new List<SuyonggaTotalInfoDtoViewModel>() { QueryParameterVM.SelectedSuyongga };
                    await base.Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, MenuType.NONE, (selectedTargtItems, EditModeType.NEW));

                }
                else
                {
                    if (this.ParentViewModel as IOverlay is not null)
                    {
                        (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanRegisterASHistory(object obj)
        {
            return true;
        }

        private async void OnRegisterASHistory(object obj)
        {
            try
            {
                if (!CanRegisterASHistory(obj)) { return; }

                LogUtil.AddLog($"AS이력등록: obj={obj}");

                // AS history registration follows the same rule, opening in ADD mode for the
                // customer chosen in the query parameters.
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    List<SuyonggaTotalInfoDtoViewModel> selectedTargtItems = new List<SuyonggaTotalInfoDtoViewModel>() { QueryParameterVM.SelectedSuyongga };
                    await base.Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, null, false, null, MenuType.NONE, (selectedTargtItems, EditModeType.NEW));

                }
                else
                {
                    if (this.ParentViewModel as IOverlay is not null)
                    {
                        (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanAsResultRegister(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems &&
                !checkedItems.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private async void OnAsResultRegister(object obj)
        {
            try
            {
                if (!CanAsResultRegister(obj)) { return; }

                LogUtil.AddLog($"AS결과등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems)
                {

                    if (checkedItems.IsNullOrEmpty())
                    {
                        if (this.ParentViewModel as IOverlay is not null)
                        {
                            (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                        }
                        return;
                    }
                    else if (checkedItems.Count() > 1)
                    {
                        if (this.ParentViewModel as IOverlay is not null)
                        {
                            (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.NORMAL); ;
                        }
                        return;
                    }

                    var selectedItem = checkedItems.FirstOrDefault();
                    // 이미 AS처리 완료된 건이면, AS처리 상세UI 출력
                    if (selectedItem?.AfterServiceItem?.IsDone == true)
                    {
                        AfterServiceItemDetailViewQueryParameterDtoViewModel resultListQueryParam =
                            new AfterServiceItemDetailViewQueryParameterDtoViewModel
                            {
                                TargetSuyonggaInfoList = checkedItems
                            };
                        await base.Overlay.RequestMenu(MenuType.AS요청게시판_상세, null, false, null, MenuType.NONE, resultListQueryParam);

                    }
                    else
                    {
                        // In debug mode the test screen opens in place of the result entry form.
                        if (this.IsDebugMode)
                        {
                            await base.Overlay.RequestMenu(MenuType.AS요청게시판_결과등록, null, false, null, MenuType.NONE, checkedItems);
                        }
                        else
                        {
                            await base.Overlay.RequestMenu(MenuType.AS요청게시판_결과등록, null, false, null, MenuType.NONE, (checkedItems, EditModeType.NEW));
                        }
                    }
                }
                else
                {
                    if (this.ParentViewModel as IOverlay is not null)
                    {
                        (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanAsDetail(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems &&
                !checkedItems.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private async void OnAsDetail(object obj)
        {
            try
            {
                if (!CanAsDetail(obj)) { return; }

                LogUtil.AddLog($"AS상세: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems)
                {

                    if (checkedItems.IsNullOrEmpty())
                    {
                        if (this.ParentViewModel as IOverlay is not null)
                        {
                            (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                        }
                        return;
                    }
                    else if (checkedItems.Count() > 1)
                    {
                        if (this.ParentViewModel as IOverlay is not null)
                        {
                            (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.NORMAL); ;
                        }
                        return;
                    }

                    // 디테일뷰 조회조건
                    AfterServiceItemDetailViewQueryParameterDtoViewModel resultListQueryParam =
                        new AfterServiceItemDetailViewQueryParameterDtoViewModel
                        {
                            TargetSuyonggaInfoList = checkedItems
                        };
                    await base.Overlay.RequestMenu(MenuType.AS요청게시판_상세, null, false, null, MenuType.NONE, resultListQueryParam);
                }
                else
                {
                    if (this.ParentViewModel as IOverlay is not null)
                    {
                        (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanAsRemove(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems &&
                !checkedItems.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private async void OnAsRemove(object obj)
        {
            try
            {
                if (!CanAsRemove(obj)) { return; }

                LogUtil.AddLog($"AS요청삭제: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems)
                {

                    if (checkedItems.IsNullOrEmpty())
                    {
                        if (this.ParentViewModel as IOverlay is not null)
                        {
                            (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                        }
                        return;
                    }

                    AfterServiceItemDtoViewModel? selectedViewModel = checkedItems.FirstOrDefault()?.AfterServiceItem;
                    // Each checked row's AS item goes through AfterServiceItemDtoViewModel.From
                    // and is then marked for removal. The delete call below receives these AS
                    // items, not the rows themselves.
                    List<AfterServiceItemDtoViewModel> asItemList = checkedItems.Select(i => AfterServiceItemDtoViewModel.From(i.AfterServiceItem)).ToList();
                    if (asItemList.IsNullOrEmpty())
                    {
                        if (this.ParentViewModel as IOverlay is not null)
                        {
                            (this.ParentViewModel as IOverlay).ToastAsync($"원본 AS 객체가 없습니다!", NotiLevel.NORMAL);
                        }
                        return;
                    }
                    else
                    {
                        asItemList.ForEach(i => i.EditMode = EditModeType.DELETE);
                    }

                    var dialogSelect = DialogManager.Confirm(base.Overlay,
                        message: $"삭제된 AS요청 건은, 복구 불가능 합니다." +
                            $"삭제하시겠습니까?" +
                            $"\r\n" +
                            $"AS요청 삭제",
                        iconType: MessageBoxIconType.INFO);
                    Console.WriteLine($"확인메시지 결과={dialogSelect}");

                    switch (dialogSelect)
                    {
                        case DialogReturnType.YES:
                        case DialogReturnType.OK:
                            string? errorLog = null;
                            await base.RunActionInProgressAsync(async (progress) =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                                progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
                                progress?.Report($"AS요청 삭제");

                                // All checked items are deleted in one call. Success and failure
                                // counts are logged, and failures are alerted.
                                var result = await this.MainVM.DataQueryMaintenanceManagementAfterServiceRegister(asItemList, false, true, setType: SetType.DELETE
                                , setDetailType: BoardDmlDetailType.요청_삭제
                                );

                                var runResult = result.QueryResult;
                                if (runResult.IsSuccess)
                                {
                                    var successList = result.ResultData.SuccessList;
                                    var failList = result.ResultData.FailList;
                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                    if (failList.Any())
                                    {
                                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                    }
                                }
                                else // runResult.IsSuccess == false
                                {
                                    errorLog = result.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                    }
                                    else
                                    {
                                        errorLog += "\r\n---------------\r\n" + errorLog + $"\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                    }
                                }
                                progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                            }, FensaTia.Localization.Res.common_OnQuery);

                            // An error is alerted only after the progress action ends. With no
                            // error, the reload message is sent.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogUtil.AddLog(errorLog, LogType.ERROR);

                                DialogManager.Alert(base.Overlay, errorLog, null, false);
                            }
                            else
                            {
                                //메시지 호출
                                DataReloadRequestMessageWithTarget<MenuType> message = new(new List<MenuType>() { MenuType.유지관리종합정보_AS요청게시판 }.Distinct().ToList(), MenuType.수용가별종합정보_AS요청현황);
                                base.MessagingService.SendMessage(message);
                            }

                            break;
                        case DialogReturnType.NO: break;
                        default: break;
                    }
                }
                else
                {
                    if (this.ParentViewModel as IOverlay is not null)
                    {
                        (this.ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.NORMAL); ;
                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion



        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 외부 데이터 로드 수행 함수(조회조건 파라미터 전달 시에 대한 처리)
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The dirty state and the bookmark message list are cleared on every load. The apply
            // command is then re-evaluated because its CanExecute depends on IsDirty.
            await base.LoadAsync(loadParam, caller);

            // 데이터 초기화
            this.IsDirtyMessageList = Enumerable.Empty<string>();
            this.IsDirty = false;

            this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // Only a NoticeBoardByAsRequestManagementQueryParameterDtoViewModel triggers a query.
            // Any other parameter, including null, only appends a mismatch message to LogStr,
            // which is alerted below.
            if (loadParam is NoticeBoardByAsRequestManagementQueryParameterDtoViewModel queryParam)
            {
                this.QueryParameterVM.SelectedSuyongga = queryParam.SelectedSuyongga;

                // A date range passed in by the caller replaces the start date, end date and
                // checkbox state of this screen's current filter before querying.
                if (queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    var thisFilter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    thisFilter.StartDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    thisFilter.EndDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                    thisFilter.IsCheckBoxSelected = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.IsCheckBoxSelected;
                }
                await QueryAsync(this.QueryParameterVM);
            }
            else
            {
                string errorLog = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    this.LogStr = errorLog ?? "";
                }
                else
                {
                    this.LogStr = this.LogStr + "\r\n---------------\r\n" + errorLog;
                }
            }

            if (!string.IsNullOrWhiteSpace(this.LogStr))
            {
                LogUtil.AddLog(this.LogStr, LogType.ERROR);
                DialogManager.Alert(base.Overlay, this.LogStr);
            }
        }
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reloads with the stored LoadParam. The loadParam argument passed in is not used.
            await base.ReLoadAsync(this.LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            base.MessagingService = MessagingManager.Instance;
            //서브-메인 데이터 로드
            base.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this,
                async (recipient, message) =>
                {
                    if (message != null)
                    {
                        //필터링 조건 확인 - 타겟 메뉴 타입 등
                        if (message.TargetList.Contains(MenuType.수용가별종합정보_AS요청현황))
                        {
                            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={base.ClassInstanceID}");
                            await ReLoadAsync();
                        }
                    }
                });

            //서브UI(선택삭제 - 즐겨찾기 그룹)
            base.MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this,
                async (recipient, message) =>
                {
                    if (message != null)
                    {
                        //필터링 조건 확인 - 타겟 메뉴 타입 등
                        IEnumerable<MenuType> targetMenus = message.TargetMenus;
                        IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems = message.Items;

                        if (targetMenus.Contains(MenuType.수용가별종합정보_AS요청현황))
                        {
                            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={base.ClassInstanceID}");
                        }
                    }
                });
        }
        #region !
        public override void Destroyed()
        {
            base.Dispose();
            base.Destroyed();
        }
        #endregion

        #region Dispose

        #region !
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Handlers are removed through the same WeakEventManager registrations used in
                    // the constructor. This must happen before the list VM is disposed and set to
                    // null, because removal needs the source object.
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    if (this.SuyonggaTotalInfoListVM != null)
                    {
                        this.SuyonggaTotalInfoListVM.Dispose();
                        this.SuyonggaTotalInfoListVM = null;
                    }

                    if (this.QueryParameterVM != null)
                    {
                        this.QueryParameterVM = null;

                    }
                    //메시징 해제
                    base.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    base.MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// 수행 조회처리 함수
        /// </summary>
        /// <param name="loadParam">조회 필터 조건정보가 있는 구조체</param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is NoticeBoardByAsRequestManagementQueryParameterDtoViewModel queryParam)
                {
                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        // 페이지네이션 기반 조회
                        this.LastPageQueryParam = new PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, this.QueryParameterVM) { AsAsync = false };
                        // The page query command is executed off the UI thread inside the progress
                        // action.
                        await Task.Run(() =>
                        {
                            this.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(this.LastPageQueryParam);
                        });

                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }, FensaTia.Localization.Res.common_OnQuery);
                }
                else
                {
                    string errorLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        this.LogStr = errorLog ?? "";
                    }
                    else
                    {
                        this.LogStr = this.LogStr + "\r\n---------------\r\n" + errorLog;
                    }
                }

                // An error text collected above is shown once here, after being logged.
                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    base.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(base.Overlay, this.LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                base.IsBusy = false;
            }
            finally
            {
                base.LogStr = "";
                base.IsBusy = false;
            }
        }

        #region !
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            RunResult runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;
                this.BeginInvoke(() =>
                {
                    DialogManager.Alert(base.Overlay, errLog);
                });
            }
        }

        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (this.SuyonggaTotalInfoListVM != null)
            {

                int itemCount = this.SuyonggaTotalInfoListVM.Items.Count();
                // The parameter of the last page the list actually loaded replaces the stored one,
                // so later paging continues from it.
                if (this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    this.LastPageQueryParam = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // Toggle filter data attached by the list's query replaces this screen's toggle
                // filter when present.
                ASRequestNoticeBoardToggleFilterDtoViewModel? filterVM = this.SuyonggaTotalInfoListVM.AttachedData as ASRequestNoticeBoardToggleFilterDtoViewModel;

                // 전달 받은 필터 객체 전달
                if (filterVM is not null)
                {
                    this.QueryParameterVM.ToggleFilterVM = filterVM;
                }

                this.SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemCount}항목 / {(this.SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";

            }
        }

        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var itemCollectionVM = this.SuyonggaTotalInfoListVM.ItemCollectionView;
            if (itemCollectionVM != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionVM.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";
                // Changing the row selection also updates SelectedSuyongga, which is pushed to the
                // main sub panel.
                this.SelectedSuyongga = item.Payload;
            }
        }

        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            var checkList = this.SuyonggaTotalInfoListVM.CheckedItems;
            this.SuyonggaTotalInfoListVM.PaginationInfo = checkList.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }

        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string? displayName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? clickedRowItem = null;

            // 단일셀
            var selectedCell = SuyonggaTotalInfoListVM.CurrentCell;
            if (selectedCell.IsValid)
            {
                DataGridColumn column = selectedCell.Column;
                clickedRowItem = selectedCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displayName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }

            // In cell selection mode the selected customer follows the clicked cell's row, and
            // becomes null when no valid cell is current.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                this.SelectedSuyongga = clickedRowItem?.Payload;
            }
        }

        private void CellDoubleClick(object? sender, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var clickedRowItem = e.RowItem;
            var clickedCell = e.Cells.FirstOrDefault();
            var column = clickedCell.Column;
            var args = clickedCell.Item;
            bool isFrozen = column.IsFrozen;
            int displayIndex = column.DisplayIndex;
            object displayName = column.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

            if (clickedRowItem != null)
            {
                LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName=" + clickedRowItem?.SuyonggaInfo.SuyName);
            }
        }

        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
            // The event is handled against the list's currently selected item.
            var clickedItem = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;

            var assignBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={clickedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={clickedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Dirty means at least one loaded row carries a pending bookmark add or removal. The
            // apply command's CanExecute reads this flag, so the NotifyCanExecuteChanged call at
            // the end of this handler must stay after it.
            this.IsDirty = this.SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (this.IsDirty)
            {
                var bookmarkDirtyCount = this.SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                // The add list must be assigned before the remove list. The remove setter computes
                // HasOnlyRemoveItems from ShowBookMarkGroupPopup, and the add setter is what
                // updates that flag.
                this.SuyonggaInfoListToBookmarkAdd = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                int bookmarkAddCount = this.SuyonggaInfoListToBookmarkAdd.Count();
                // These Where queries are deferred. Each Count() or later enumeration re-reads
                // BookMarkStat from the rows, so the lists follow later status changes until they
                // are reassigned.
                this.SuyonggaInfoListToBookmarkRemove = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                int bookmarkRemoveCount = this.SuyonggaInfoListToBookmarkRemove.Count();

                string groupDisplay = $"- {FensaTia.Localization.Res.common_InterestGroup}";
                string? groupDisplayAll = null;
                string? groupDisplayAdd = null;
                string? groupDisplayRemove = null;

                // The summary shows only the non-zero parts. For example, 3 dirty rows made of 2
                // adds and 1 removal give "(All: 3 / Add: 2 / Delete: 1)", and 2 adds alone give
                // "(All: 2 / Add: 2)".
                groupDisplayAll = $"{FensaTia.Localization.Res.common_All}: {bookmarkDirtyCount}";
                if (bookmarkAddCount > 0)
                {
                    groupDisplayAdd = $" / {FensaTia.Localization.Res.common_Add}: {bookmarkAddCount}";
                }
                if (bookmarkRemoveCount > 0)
                {
                    groupDisplayRemove = $" / {FensaTia.Localization.Res.common_Delete}: {bookmarkRemoveCount}";
                }
                groupDisplay += $"({groupDisplayAll}{groupDisplayAdd}{groupDisplayRemove})";
                List<string> dirtyMessageList = new List<string>()
                {
                    groupDisplay,
                };
                this.IsDirtyMessageList = dirtyMessageList;
            }
            else
            {
                this.IsDirtyMessageList = Enumerable.Empty<string>();
            }
            this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        #endregion
        #endregion
    }
}
