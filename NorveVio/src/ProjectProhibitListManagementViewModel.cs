/*
 * Drives a dialog that shows a paged list of SuyonggaTotalInfoDtoViewModel rows fetched through
 * MainVM.DataQueryProjectProhibitList. It offers commands that act on the rows the view passes in:
 * viewing and registering memos, Excel export, releasing the prohibit flag, applying bookmark
 * changes and opening detail menus. The constructor wires the list, its filter and its weak event
 * handlers, the column selector and the attached-file viewer, and Dispose removes those handlers
 * and the message registrations. QueryAsync issues the first-page query and records it in
 * LastPageQueryParam, which ItemsLoaded later refreshes from the list. Commands that change server
 * data broadcast a DataReloadRequestMessageWithTarget, and the handler registered in InitMessaging
 * reloads this view whenever its own menu type is among the targets.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection.Metadata.Ecma335;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using BaseItemsControl = DorleZo.ItemsControlViewModel<NorveVio.ProjectProhibitListManagementQueryParameterDtoViewModel, NorveVio.SuyonggaTotalInfoDtoViewModel>;
using Res = FensaTia.Localization.Res;
using Path = System.IO.Path;
namespace NorveVio
{
    /// <summary>
    /// 원격사업 지정금지 목록관리 View ViewModel 클래스
    /// <para/>
    /// </summary>
    public class ProjectProhibitListManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public ProjectProhibitListManagementViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // Everything after the base constructor depends on ViewModelMain.Instance already
            // existing, because UserInfo and the list's page query delegate are both taken from
            // it.
            WhoAmI = "원격사업 지정금지 목록관리 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "원격사업 지정금지 목록관리";
            // The query panel receives this view model's query and Excel commands, so its buttons
            // run OnQuery and OnExcelExport here. Reading those properties at this point creates
            // and caches the RelayCommand instances.
            QueryParameterVM = new ProjectProhibitListManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };

            //원격사업지정금지목록관리 QueryFilter 높이조정
            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 150;
            // These flags start enabled while IsExcelExportEnabled is switched off here,
            // overriding its field default of true; views bind to them for button enablement.
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;

            // The backing field is still null on a fresh instance, so this block builds the list
            // during construction. PageQueryDelegate is what the list's PageQueryCommand calls,
            // which is how QueryAsync and paging reach MainVM.DataQueryProjectProhibitList.
            if (SuyonggaTotalInfoListVM == null)
            {
                // Rows are labelled by SuyonggaTitle and grouped by SuyonggaNumber; a null number
                // becomes an empty category instead of null.
                SuyonggaTotalInfoListVM = new BaseItemsControl(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => { return item.SuyonggaInfo.SuyonggaTitle; },
                    GetItemCategoryDelegate = (item) => { return item.SuyonggaInfo.SuyonggaNumber ?? ""; },
                    PageQueryDelegate = MainVM.DataQueryProjectProhibitList,
                };

                // The filter keeps every row when the list's SearchKeyword is blank, otherwise it
                // does a case-insensitive substring match on SuyonggaTitle. For example the
                // keyword "AB" keeps a row titled "xaby" and drops one titled "xyz". Objects that
                // are not SuyonggaTotalInfoDtoViewModel always pass.
                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        // SearchKeyword is read on each call, so changing the keyword takes effect
                        // the next time the list re-applies its filter without rebuilding this
                        // delegate.
                        var filter = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(filter))
                        {
                            return true;
                        }
                        // Both the keyword and the title are lowered with the same current-culture
                        // rule, which is what makes the match case-insensitive.
                        filter = filter.ToLower();
                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(filter);
                    }
                    return true;
                };

                // InitiaizeVM runs before LoadAsync so the list is initialised before it loads.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                // A constructor cannot await, so loading continues in the background and the
                // constructor returns before the list has finished loading.
                SuyonggaTotalInfoListVM.LoadAsync();

                // Handing the same ShowMemoCommand to the list lets per-row memo buttons route a
                // single row into OnShowMemo, where the single-item branch handles it.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                //--------------------
                WeakEventManager<BaseItemsControl, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted); //마지막 이력
                // Weak subscriptions let the list raise events without keeping this view model
                // alive. WeakEventManager looks the events up by the name strings, so each string
                // must match the list's event name exactly, and each AddHandler here has a
                // matching RemoveHandler in Dispose.
                WeakEventManager<BaseItemsControl, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<BaseItemsControl, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<BaseItemsControl, BaseItemsControl.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<BaseItemsControl, BaseItemsControl.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<BaseItemsControl, BaseItemsControl.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<BaseItemsControl, BaseItemsControl.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<BaseItemsControl, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                // The initial selection is whatever the list has selected now, or null when
                // nothing is selected; ItemSelectionChanged and SelectedCellCollectionChanged keep
                // it current afterwards.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }
            //================================================================================================
            //열선택 초기화
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.준공사진저장_기간별);
            // The column selector shares the same list instance built just above, so columns
            // checked in the selector are exactly the ones OnExcelExport reads from
            // ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems. That list is built from
            // the configuration entry for DataGridColumnFilterTarget.준공사진저장_기간별.
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                //열선택 대상 전달
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
            };
            // A null MainVM or a missing flag makes the shrink setting default to false instead of
            // throwing.
            var filesize = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // QueryAttatchedFile builds this same configuration again whenever it runs, so a
            // change to these arguments or property values needs to be made in both places.
            AttatchedFilesVM = new FileItemsViewModel(false, false, false, true,  5,  null,  null,  true,  null,  false,  filesize,  this)
            {
                TitleText = "이미지보기",
                Title = "",
                MainItemTitle = "사진설명",
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = true,
                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,
                OkContents = Res.common_Download,
                CancelContents = Res.common_Exit
            };
            // The viewer starts with no raw file data; QueryAttatchedFile replaces the whole
            // instance when files are loaded.
            AttatchedFilesVM.FileRawDataList.Clear();
            //---------------
            if (MainVM.SettingByMenuDict == null) { MainVM.SettingByMenuDict = new(); } //새로 생성
        }
        /// <summary>
        /// MainVM is set once in the constructor and cannot be reassigned afterwards, so every
        /// query and reload in this class goes through that one instance.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// UserInfo comes from MainVM.AppConfig at construction and is not refreshed automatically
        /// if the application's user changes later.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }
        private QueryFilterByRemoteUnitDtoViewModel _queryFilterByRemoteUnitVM;
        public QueryFilterByRemoteUnitDtoViewModel QueryFilterByRemoteUnitVM
        {
            get { return _queryFilterByRemoteUnitVM; }
            set { SetProperty(ref _queryFilterByRemoteUnitVM, value); }
        }
        private ProjectProhibitListManagementQueryParameterDtoViewModel _queryParameterVM;
        public ProjectProhibitListManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }
        private ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get { return _columnSelectorVM; }
            set { SetProperty(ref _columnSelectorVM, value); }
        }
        private bool _columnSelectorVisible = false;
        public bool ColumnSelectorVisible
        {
            get { return _columnSelectorVisible; }
            set { SetProperty(ref _columnSelectorVisible, value); }
        }
        private bool _showBookMarkGroupPopup = false;
        public bool ShowBookMarkGroupPopup
        {
            get { return _showBookMarkGroupPopup; }
            set { SetProperty(ref _showBookMarkGroupPopup, value); }
        }
        private bool _hasOnlyRemoveItems = false;
        public bool HasOnlyRemoveItems
        {
            get { return _hasOnlyRemoveItems; }
            set { SetProperty(ref _hasOnlyRemoveItems, value); }
        }
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        /// <summary>
        /// The list of rows waiting to be added to a bookmark group. Setting a non-empty list opens
        /// the bookmark group popup, and setting an empty or null list closes it.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
            set
            {
                // SetProperty reports a change only when the new reference differs.
                // BookMarkStatusChanged assigns a fresh LINQ query each time, so this branch runs
                // on every bookmark toggle.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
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
        /// The list of rows waiting to be removed from a bookmark group. HasOnlyRemoveItems becomes
        /// true only when removals exist and the add popup is closed; for example 0 adds and 3
        /// removals give true, while 2 adds and 1 removal give false.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get { return _suyonggaInfoListToBookmarkRemove; }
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
                        // ShowBookMarkGroupPopup is read at this moment, so
                        // SuyonggaInfoListToBookmarkAdd must be assigned before this property;
                        // BookMarkStatusChanged keeps that order.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }

        private bool _isExcelExportEnabled = true;
        public bool IsExcelExportEnabled
        {
            get { return _isExcelExportEnabled; }
            set { SetProperty(ref _isExcelExportEnabled, value); }
        }
        private bool _isShowMemoEnabled;
        public bool IsShowMemoEnabled
        {
            get { return _isShowMemoEnabled; }
            set { SetProperty(ref _isShowMemoEnabled, value); }
        }
        private bool _isRegisterMemoEnabled;
        public bool IsRegisterMemoEnabled
        {
            get { return _isRegisterMemoEnabled; }
            set { SetProperty(ref _isRegisterMemoEnabled, value); }
        }
        private bool _isRegisterASEnabled;
        public bool IsRegisterASEnabled
        {
            get { return _isRegisterASEnabled; }
            set { SetProperty(ref _isRegisterASEnabled, value); }
        }
        private bool _isInstallDoneManagementEnabled;
        public bool IsInstallDoneManagementEnabled
        {
            get { return _isInstallDoneManagementEnabled; }
            set { SetProperty(ref _isInstallDoneManagementEnabled, value); }
        }
        private bool _isInstallChangeManagementEnabled;
        public bool IsInstallChangeManagementEnabled
        {
            get { return _isInstallChangeManagementEnabled; }
            set { SetProperty(ref _isInstallChangeManagementEnabled, value); }
        }
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get { return _isRemoteUnitDumpAsNotAvailableEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }
        }
        private bool _isRemoteUnitDumpAsLostEnabled;
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get { return _isRemoteUnitDumpAsLostEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }
        }
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get { return _isRemoteUnitInstallCancelRetrieveEnabled; }
            set { SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }
        }

        private BaseItemsControl _suyonggaTotalInfoListVM;
        public BaseItemsControl SuyonggaTotalInfoListVM
        {
            get { return _suyonggaTotalInfoListVM; }
            set { SetProperty(ref _suyonggaTotalInfoListVM, value); }
        }
        private SuyonggaTotalInfoDtoViewModel? _selectedSuyongga;
        /// <summary>
        /// When the list holds exactly one row, the getter overwrites the stored selection with the
        /// first of RawItems, so a single-row list always reports that row whatever was set before.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // HasSingleSuyongga is re-evaluated on every read of SelectedSuyongga, so the
                // override follows the list's current item count.
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                SetProperty(ref _selectedSuyongga, value);
            }
        }
        private bool _hasSingleSuyongga;
        /// <summary>
        /// The value is recomputed from Items.Count on each read and raises no change notification,
        /// so bindings only see an updated value when they read the property again.
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }
        /// <summary>
        /// True when the list has zero items. Like HasSingleSuyongga, it is computed on demand and
        /// raises no change notification.
        /// </summary>
        public bool HasNoSuyongga
        {
            get { return SuyonggaTotalInfoListVM.Items.Count <= 0; }
        }

        private PaginationQueryItemViewModel<ProjectProhibitListManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Holds the most recent page query. QueryAsync sets it to page 1 before querying, and
        /// ItemsLoaded replaces it with the list's own PageQueryDelegateParameter after each load.
        /// </summary>
        public PaginationQueryItemViewModel<ProjectProhibitListManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }
        //================================================================================================================
        /// <summary>
        /// DataGrid컬럼 선택대상 = ItemsControlViewModel<object, DataColumnItem>
        /// </summary>
        private ItemsControlViewModel<object, DataColumnItem>? _dataGridColumnFilterListVM;
        /// <summary>
        /// Built once in the constructor by CreateDataGridColumnFilterListViewModel and shared with
        /// ColumnSelectorVM.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem>? DataGridColumnFilterListVM
        {
            get { return _dataGridColumnFilterListVM; }
            set { SetProperty(ref _dataGridColumnFilterListVM, value); }
        }
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        /// <summary>
        /// Updated from the column list's ItemCheckedChanged handler with the ColumnType of every
        /// checked column. SaveFileItems reads MainVM's property of the same name instead of this
        /// one.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get { return _checkedDataGridColumnTypeList; }
            set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
        }

        //================================================================================================================
        private FileItemsViewModel _attatchedFilesVM;
        /// <summary>
        /// Replaced with a new instance by QueryAttatchedFile, so anything that holds a reference
        /// to the old instance stops seeing updates.
        /// </summary>
        public FileItemsViewModel AttatchedFilesVM
        {
            get { return _attatchedFilesVM; }
            set { SetProperty(ref _attatchedFilesVM, value); }
        }
        private List<FileInfoViewModel> _attatchedFileList = new List<FileInfoViewModel>();
        /// <summary>
        /// Filled by QueryAttatchedFile, which clears it at the start of each call, so it only ever
        /// holds the files from the latest successful query.
        /// </summary>
        public List<FileInfoViewModel> AttatchedFileList
        {
            get { return _attatchedFileList; }
            set { SetProperty(ref _attatchedFileList, value); }
        }
        private List<Dictionary<string, string>> _dics = new();
        /// <summary>
        /// Each dictionary is one exported row. OnExcelExport resets the list at the start of each
        /// export and fills it in the current-page or the all-pages path before converting it to a
        /// DataTable.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }


        /// <summary>
        /// 열선택 RelayCommand
        /// <para></para>
        /// </summary>
        private RelayCommand<object> _selectColumnCommand;
        /// <summary>
        /// Each command is created on first access and cached in its backing field through ??=, so
        /// every later read returns the same instance. The On handlers re-check their Can methods
        /// themselves.
        /// </summary>
        public ICommand SelectColumnCommand
        {
            get
            {
                return _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
            }
        }
        /// <summary>
        /// 관심수용가 적용 RelayCommand
        /// <para></para>
        /// </summary>
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        /// <summary>
        /// CanExecute follows IsDirty. BookMarkStatusChanged calls NotifyCanExecuteChanged on the
        /// backing field after updating IsDirty, and the ?. means no notification is sent before
        /// the command has been created.
        /// </summary>
        public ICommand ApplyInterestSuyonggaCommand
        {
            get
            {
                return _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
            }
        }

        /// <summary>
        /// 메모보기 RelayCommand
        /// <para></para>
        /// </summary>
        private RelayCommand<object> _showMemoCommand;
        /// <summary>
        /// The constructor passes this command to the list, so it already exists before the view
        /// binds to it.
        /// </summary>
        public ICommand ShowMemoCommand
        {
            get
            {
                return _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
            }
        }
        /// <summary>
        /// ExcelExport RelayCommand
        /// <para></para>
        /// </summary>
        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// Both ExcelExportCommand and QueryCommand are handed to QueryParameterVM in the
        /// constructor, so the query panel and this view trigger the same instances.
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get
            {
                return _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
            }
        }
        /// <summary>
        /// 조회 RelayCommand
        /// <para></para>
        /// </summary>
        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand
        {
            get
            {
                return _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
            }
        }
        /// <summary>
        /// 메모등록 RelayCommand
        /// <para></para>
        /// </summary>
        private RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand
        {
            get
            {
                return _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
            }
        }
        /// <summary>
        /// 원격사업지정금지해제 RelayCommand
        /// <para></para>
        /// </summary>
        private RelayCommand<object> _projectProhibitRestoreCommand;
        /// <summary>
        /// As with the memo-registration, history and maintenance-detail commands, CanExecute is
        /// true only for a non-empty collection of rows passed as the command parameter. A single
        /// row or null disables the command.
        /// </summary>
        public ICommand ProjectProhibitRestoreCommand
        {
            get
            {
                return _projectProhibitRestoreCommand ??= new RelayCommand<object>(OnProjectProhibitRestore, CanProjectProhibitRestore);
            }
        }
        /// <summary>
        /// 수용가별이력 RelayCommand
        /// <para></para>
        /// </summary>
        private RelayCommand<object> _overallBySuyonggaCommand;
        public ICommand OverallBySuyonggaCommand
        {
            get
            {
                return _overallBySuyonggaCommand ??= new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga);
            }
        }
        /// <summary>
        /// 유지관리상세보기 RelayCommand
        /// <para></para>
        /// </summary>
        private RelayCommand<object> _maintenanceManagementDetailViewCommand;
        public ICommand MaintenanceManagementDetailViewCommand
        {
            get
            {
                return _maintenanceManagementDetailViewCommand ??= new RelayCommand<object>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView);
            }
        }
        /// <summary>
        /// 매뉴얼보기 커멘드 Can
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        /// <summary>
        /// 매뉴얼보기 커멘드 On
        /// </summary>
        /// <param name="obj"></param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // ManualLinkUrl is passed as the load parameter, so the manual web menu opens at this
            // view's own page.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl); // 메뉴변경은 꼭 RunActionInProgressAsync 바깥에서
        }
        /// <summary>
        /// 열선택 RelayCommand Can 핸들러
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        /// <summary>
        /// 열선택 RelayCommand On 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectColumn(object obj)
        {
            try
            {
                // RelayCommand.Execute does not consult CanExecute, so each On handler repeats its
                // Can check before acting in case it is executed directly.
                if (CanSelectColumn(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                // Each call flips the selector panel's visibility, so the same command both opens
                // and closes it.
                ColumnSelectorVisible = !ColumnSelectorVisible;
                var items = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        /// <summary>
        /// 관심수용가 적용 RelayCommand Can 핸들러
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanApplyInterestSuyongga(object obj)
        {
            // Only pending bookmark changes, which BookMarkStatusChanged tracks through IsDirty,
            // make the apply command available.
            if (IsDirty) { return true; }
            return false;
        }
        /// <summary>
        /// 관심수용가 적용(관심그룹 자산항목 수정 Process) RelayCommand On 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnApplyInterestSuyongga(object obj)
        {
            // This is async void, so an unhandled exception would escape to the dispatcher; the
            // surrounding catch logs it instead, as in every other async void handler in this
            // class.
            try
            {
                if (CanApplyInterestSuyongga(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");
                string? errorLog = null;
                // HasOnlyRemoveItems is true when only removals are pending, which sends the rows
                // through a single server call that removes them from the interest group.
                if (HasOnlyRemoveItems == true)
                {// 지정삭제 Process
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");

                    // The awaited lambda runs inside this view's progress indicator, and the final
                    // string is used as its caption.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        // The pending removal list is a deferred LINQ query over RawItems, so it
                        // is evaluated at call time and reflects the bookmark states at that
                        // moment.
                        var queryResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true, false);
                        var runResult = queryResult.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            var successList = queryResult.ResultData.SuccessList;
                            var failList = queryResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure still counts as a successful run. Successful rows
                            // are kept, the user gets a success/fail count, and the reload message
                            // is still sent.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }
                            // The reload targets the current menu, the last accessed menu (MAIN
                            // when either is null), this menu and 원격단말기검색결과, with duplicates
                            // removed. For example, with the current menu set to this one and no
                            // last menu, the list becomes this menu, MAIN and 원격단말기검색결과.
                            var reloadMsg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.MAIN, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.MAIN, MenuType.원격사업_지정금지_목록관리, MenuType.원격단말기검색결과 }.Distinct().ToList(), MenuType.원격사업_지정금지_목록관리);
                            // Because this menu is among the targets, the handler registered in
                            // InitMessaging reloads this list once the message is delivered.
                            MessagingService.SendMessage(reloadMsg);
                        }
                        else
                        {
                            // A failed run shows the query's own error log followed by the result
                            // code, its display form and the reason, each on its own line.
                            errorLog = $"{queryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog);
                            BeginInvoke(() => { DialogManager.Alert(Overlay, errorLog); });
                        }

                        // The end report is sent on both the success and the failure path, so the
                        // progress text always finishes.
                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }, Res.common_BookmarkSuyongga);
                }
                else
                {
                    if (ShowBookMarkGroupPopup == true)
                    {// 지정추가 Process
                        var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                        if (bookmarkTargetItems.Count() <= 0)
                        {
                            throw new System.Reflection.TargetParameterCountException("bookmarkTargetItems count is 0");
                        }
                        LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        /// <summary>
        /// 메모보기 RelayCommand Can 핸들러
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanShowMemo(object obj)
        {
            // Memo viewing accepts either a non-empty collection from a toolbar button or a single
            // row from the per-row button the constructor wires into the list.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel item)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 메모보기 RelayCommand On 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (CanShowMemo(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                // In the collection case the passed items only enable the command; the row
                // actually shown is taken from the list's CheckedRawItems.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && items.IsNullOrEmpty() == false)
                {
                    // Exactly one checked row is required. With 0 checked the user sees the
                    // no-selection toast, and with 3 checked the single-item toast, and nothing
                    // opens in either case.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var selectedVM = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The memo board opens only when the row's memo is valid; otherwise a toast
                    // reports that no memo is registered.
                    if (selectedVM.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: selectedVM);
                    }
                    else
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    // The single-row path applies the same memo check to the row it was given and
                    // ignores the checked rows.
                    if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item);
                    }
                    else
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        /// <summary>
        /// ExcelExport RelayCommand Can 핸들러
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// ExcelExport RelayCommand On 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj) == false)
                {
                    return;
                }
                // An empty list stops the export before any dialog is shown.
                if(SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                //현재 조회분 저장 또는 전체조회 및 저장 중 선택.
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
                // Rows from any earlier export are discarded so that both export paths start from
                // an empty row list.
                dics = new List<Dictionary<string, string>>();

                // The three button labels map to dialog results that are checked below, and only
                // those two results start an export.
                var answer = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);

                // The button labels are current, all, and cancel. Here OK runs the current-page
                // export and Apply runs the full export. Any other answer exports nothing.
                if (answer.Value == DialogReturnType.OK)
                {
                    // An empty path means the save dialog was cancelled, and the method returns
                    // without writing anything.
                    var filepath = UtilExcel.OpenExcelSaveDialog("원격사업_지정금지_목록관리_현재", false);
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    // The current-page export covers only the rows now loaded in Items, which is
                    // the page on screen rather than the whole result set.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        // Row dictionaries are built on a thread-pool thread, and the await brings
                        // control back before the DataTable is built.
                        await Task.Run(() =>
                        {
                            // For each row, every checked column contributes the first entry
                            // returned by CheckColumnByDic, and then FixColumnAdd adds the columns
                            // common to this menu. If ColumnSelectorVM is null, only those common
                            // columns are exported.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                if (ColumnSelectorVM != null)
                                {
                                    //열을선택( 왼쪽에서 check된 열리스트와 매핑다.)
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }
                                //공통으로 열추가 항목
                                ExcelConvertManager.FixColumnAdd(MenuType.원격사업_지정금지_목록관리, dic, row);
                                dics.Add(dic);
                            }
                        });
                        //AllExcelExportData DatatableData 가공
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);
                        // The header parameters hold a single entry: the current filter's start
                        // and end dates in yyyy-MM-dd form, joined by a hyphen.
                        Dictionary<string, string> m_parms = new Dictionary<string, string>();
                        //전체 조회 파라미터 딕셔너리 ==> 제목아래 출력 m_parms
                        m_parms.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                        // The file is written inside the progress action, after every row has been
                        // converted.
                        UtilExcel.PagingExcelExport(filepath, "원격사업_지정금지_목록관리", m_parms, dt);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    }, "");
                }
                else if (answer.Value == DialogReturnType.APPLY)
                {
                    // The full export re-queries the server page by page with the same filter
                    // instead of using the rows loaded on screen.
                    var filepath = UtilExcel.OpenExcelSaveDialog("원격사업_지정금지_목록관리_전체", false);
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    // This path runs inside the overlay's progress indicator rather than this view
                    // model's own.
                    await Overlay.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{Res.common_Begin}");
                        //500개 단위 페이지로 전체 조회
                        var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / (double)500);
                        foreach (var pagenum in Enumerable.Range(1, totalpage))
                        {
                            // Each request reuses QueryParameterVM, so filters match the on-screen
                            // query, and asks for page pagenum at 500 rows with AsAsync set.
                            var pQueryParam = new PaginationQueryItemViewModel<ProjectProhibitListManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, pagenum, 500, QueryParameterVM) { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {pagenum}/{totalpage}");
                            // The awaited query returns a result whose QueryResult reports success
                            // and whose ResultData.Items holds the rows of that page.
                            var result = await MainVM.DataQueryProjectProhibitList(pQueryParam);
                            // A failed page stops the export with an alert, and no file is
                            // written.
                            if (result.QueryResult.IsSuccess)
                            {
                                var resultD = result.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");
                                // An empty page contributes no rows but does not stop the loop.
                                if (!resultD.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in resultD)
                                        {
                                            Dictionary<string, string> dic = new Dictionary<string, string>();
                                            if (ColumnSelectorVM != null)
                                            {
                                                //열을선택( 왼쪽에서 check된 열리스트와 매핑다.)
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }
                                            //공통으로 열추가 항목
                                            ExcelConvertManager.FixColumnAdd(MenuType.원격사업_지정금지_목록관리, dic, row);
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pagenum}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            // Each page is followed by a 100 ms pause before the next request.
                            await Task.Delay(100);
                        }

                        // By this point every page has succeeded, because a failure returns before
                        // this line, so dics holds the rows of all pages.
                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // The rows are converted to a DataTable asynchronously and written in one
                        // call, using the display title and the remaining arguments as passed.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "원격사업 지정금지 목록관리", null, 10000);
                    }, "");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        /// <summary>
        /// 조회 RelayCommand Can 핸들러
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// 조회 RelayCommand On 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnQuery(object obj)
        {
            try
            {
                if (CanQuery(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"조회: obj={obj}");
                var skinCompanyRole = UserInfo.AsCompanyRole;
                // Querying always uses this view model's own QueryParameterVM, whatever parameter
                // the command received.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        /// <summary>
        /// 메모등록 RelayCommand Can 핸들러
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterMemo(object obj)
        {
            // Registration needs a non-empty collection of rows, and the same collection is passed
            // as the load parameter of the memo registration menu.
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 메모등록 RelayCommand On 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (CanRegisterMemo(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"메모등록: obj={obj}");
                var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (items != null)
                {
                    // The memo board receives the whole selection, so several rows can be
                    // registered at once.
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: items);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        /// <summary>
        /// 원격사업지정금지해제 RelayCommand Can 핸들러
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanProjectProhibitRestore(object obj)
        {
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 원격사업지정금지해제 RelayCommand On 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnProjectProhibitRestore(object obj)
        {
            try
            {
                if (CanProjectProhibitRestore(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"원격사업 지정금지 해제(선택 수용가에 대하여, 원격사업 지정금지 해제 처리): obj={obj}");
                var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (items != null)
                {
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    string msg = "지정금지 해제 가능 수용가 없음";
                    if (items.IsNullOrEmpty())
                    {
                        DialogManager.Alert(Overlay, msg);
                        SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                        return;
                    }
                    // The N0 format adds group separators and no decimals, so 1234 rows show as
                    // 1,234 under a culture that uses comma grouping.
                    var cnt = items.Count();
                    var msg1 = $"총 {cnt:N0}건 지정 해제 하시겠습니까?";
                    // Only an OK answer continues; any other answer, or none, leaves the rows
                    // unchanged.
                    var resultDlg = DialogManager.ConfirmUnregister(Overlay, msg1);
                    if (resultDlg.HasValue && resultDlg.Value == DialogReturnType.OK)
                    {
                        #region : ProjectProhibitParameterViewModel QueryParameter 설정  
                        // The request names the selected rows, the release flag, this menu as the
                        // source, and DELETE as the edit mode.
                        var queryParam = new ProjectProhibitSuyonggaQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfoList = items,
                            ProjectProhibitStatus = RmProhibitFlag.원격사업지정금지해제,//해제
                            SelectedMenuType = MenuType.원격사업_지정금지_목록관리,
                            EditMode = EditModeType.DELETE
                        };
                        #endregion

                        string? errorLog = null;
                        // errorLog is filled inside the progress action and read after it
                        // completes, so the alert appears once the progress indicator has closed.
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            progress?.Report($"{Res.common_Begin}");

                            // One server call handles the whole selection and reports per-row
                            // success and failure lists.
                            var result = await MainVM.DataQueryProjectProhibitSetReset(queryParam);

                            var runResult = result.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                var successList = result.ResultData.SuccessList;
                                var failList = result.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // A partial failure is still followed by the reload message; only
                                // the success/fail count is kept for the alert shown afterwards.
                                if (failList != null && failList.Any())
                                {
                                    errorLog = $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }
                                // The reload targets the current menu, the last accessed menu and
                                // this menu, with MAIN substituted for missing menus and
                                // duplicates removed.
                                var reloadMsg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() {                                    
                                    MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.MAIN,
                                    MainVM.LastAccessMenuItem?.MenuID ?? MenuType.MAIN,
                                    MenuType.원격사업_지정금지_목록관리 }.Distinct().ToList(),
                                    MenuType.원격사업_지정금지_목록관리);
                                MessagingService.SendMessage(reloadMsg);
                            }
                            else
                            {
                                errorLog = result.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                            }

                            progress?.Report($"{Res.common_End}");
                        }, Res.common_OnQuery);

                        // The alert is shown on both partial failure and failure, after the
                        // awaited progress action has finished.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog);
                            DialogManager.Alert(Overlay, errorLog);
                        }
                    }
                }
                else
                {
                    var overlay = ParentViewModel as IOverlay;
                    if (overlay == null) { return; }
                    overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        /// <summary>
        /// 수용가별이력 RelayCommand Can 핸들러
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanOverallBySuyongga(object obj)
        {
            // History opening needs a non-empty collection, and the handler further requires
            // exactly one row.
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 수용가별이력 RelayCommand On 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnOverallBySuyongga(object obj)
        {
            try
            {
                if (CanOverallBySuyongga(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"수용가별이력: obj={obj}");
                var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (items != null)
                {
                    // Zero rows give the no-selection toast, and more than one row gives the
                    // single-item toast; only a single row continues.
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (items.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var selectedSuyongga = items.FirstOrDefault();
                    // The history view receives the one-row list and that same row as its selected
                    // row.
                    var param = new OverallBySuyonggaQueryParameterDtoViewModel() { SuyonggaTotalInfoList = items, SelectedSuyonggaInfo = selectedSuyongga };

                    var curQueryFilterItem = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    // The new filter item copies the current query's start and end dates, so the
                    // history view opens on the same period as this list.
                    param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                    {
                        StartDate = curQueryFilterItem.StartDate,
                        EndDate = curQueryFilterItem.EndDate
                    };
                    // Navigation happens through the overlay, so the history menu takes over the
                    // display with the parameter built above.
                    await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: param);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        /// <summary>
        /// 유지관리상세보기 RelayCommand Can 핸들러
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMaintenanceManagementDetailView(object obj)
        {
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && items.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 유지관리상세보기 RelayCommand On 핸들러
        /// </summary>
        /// <param name="obj"></param>
        private async void OnMaintenanceManagementDetailView(object obj)
        {
            try
            {
                if (CanMaintenanceManagementDetailView(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"유지관리상세보기: obj={obj}");

                var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (items != null)
                {
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (items.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var selectedSuyongga = items.FirstOrDefault();

                    // The row's maintenance history entry decides the target; a row without one
                    // gets an alert and nothing opens.
                    var targetMnt = selectedSuyongga.HistoryBySuyonggaMaintenance;
                    if (targetMnt != null)
                    {
                        var mntKey = targetMnt.MaintenanceKey ;
                        var mtngType = targetMnt.MngType;

                        // The five AS management types open the AS board detail with the one-row
                        // list and the maintenance key.
                        if(mtngType == MngType.AS요청 || mtngType == MngType.AS승인 || mtngType == MngType.AS거절 || mtngType == MngType.AS처리 || mtngType == MngType.AS이력)
                        {
                            var param1 = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
                            {
                                TargetSuyonggaInfoList = items,
                                MaintenanceKey = mntKey
                            };
                            await Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: param1);
                        }
                        else
                        {
                            // Any other management type opens the maintenance board detail with
                            // the single row, its key and its type.
                            var param = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel()
                            {
                                SuyonggaTotalInfo = selectedSuyongga,
                                MaintenanceKey = mntKey,
                                MngType = mtngType
                            };
                            await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, loadParam: param);
                        }
                        
                    }
                    else
                    {
                        // The alert text includes the property name, which helps trace which data
                        // was missing.
                        DialogManager.Alert(Overlay, "수용가 변경 이력 정보가 없습니다!: HistoryBySuyonggaMaintenance");
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        //================================================================================================================
        /// <summary>
        /// 기본 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// 로딩
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first, and the query below runs whatever parameter was passed.
            await base.LoadAsync(loadParam, caller);
            // The validation checks this view model's own QueryParameterVM filter items, not the
            // passed parameter's.
            if (loadParam is ProjectProhibitListManagementQueryParameterDtoViewModel Param)
            {
                // At least one filter item of group DATETIME_BEGIN_END_WITH_REASON is required.
                var periodFilterStartEndDates = QueryParameterVM.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REASON);
                // Groups are compared by display name, so any group whose display name equals that
                // of 수용가 satisfies the check. If either set is empty, an ArgumentNullException
                // leaves LoadAsync to its caller before any query runs.
                var supplier1FilterStartEndDates = QueryParameterVM.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                if (periodFilterStartEndDates.IsNullOrEmpty() || supplier1FilterStartEndDates.IsNullOrEmpty())
                {
                    throw new ArgumentNullException("기간, 수용가,  NULL");
                }
            }
            else if (loadParam == null)
            {
                LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                LogStr = null;
            }
            else
            {
                LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                LogStr = null;
            }

            // The initial query is issued from here, through the same QueryAsync the query command
            // uses.
            await QueryAsync(this.QueryParameterVM);

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        /// <summary>
        /// 리로드
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The LoadParam property is forwarded instead of the loadParam argument, so a reload
            // uses the parameter kept by the earlier load.
            await base.ReLoadAsync(LoadParam, caller);
        }
        //================================================================================================
        /// <summary>
        /// 메시징 초기화
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The messaging service is assigned after base.InitMessaging, so the registrations
            // below and the unregistrations in Dispose use the MessagingManager instance.
            MessagingService = MessagingManager.Instance;

            // Reload requests from any sender, including this class's own restore and bookmark
            // commands, are received here.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                // Only messages whose target list contains this menu trigger a reload, so messages
                // meant for other menus are ignored.
                if (message != null && message.TargetList.Contains(MenuType.원격사업_지정금지_목록관리))
                {
                    await ReLoadAsync();
                }
            });

            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null)
                {
                    var menuTypes = message.TargetMenus;
                    var items = message.Items;
                    menuTypes.Contains(MenuType.원격사업_지정금지_목록관리);
                }
            });
        }
        /// <summary>
        /// Destructor
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so handlers and message registrations are
            // removed before the base tears down.
            Dispose();
            base.Destroyed();
        }
        /// <summary>
        /// Dispose Pattern 구현
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposedValue guards against removing handlers twice when Dispose is called more
            // than once.
            if (!disposedValue)
            {
                // Handlers are removed only on an explicit dispose; when disposing is false, no
                // other managed objects are touched.
                if (disposing)
                {
                    WeakEventManager<BaseItemsControl, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted); //마지막 이력
                    WeakEventManager<BaseItemsControl, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<BaseItemsControl, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<BaseItemsControl, BaseItemsControl.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<BaseItemsControl, BaseItemsControl.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<BaseItemsControl, BaseItemsControl.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<BaseItemsControl, BaseItemsControl.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<BaseItemsControl, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // Both message types registered in InitMessaging are unregistered for this
                    // recipient.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            // The base dispose runs on every call, including repeated ones and the non-disposing
            // path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fluent탭 또는 Content Window의 X(닫기버튼)을 클릭시 호출됨.
        /// <para/> 
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        /// <summary>
        /// 비동기 View 데이터 조회 처리
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only the expected parameter type runs the query; any other type adds a message
                // to LogStr, which is alerted below.
                if (loadParam is ProjectProhibitListManagementQueryParameterDtoViewModel)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{Res.common_Begin}");

                        //수용가 불러오기
                        if (SuyonggaTotalInfoListVM != null)
                        {
                            var curIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var maxIndex = SuyonggaTotalInfoListVM.TotalPagesCount;
                            var oldParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }
                        // 재조회를 위해 최초의 1페이지를 기억하여, 재조회 시 이를 호출하도록 Command 실행 매개변수 설정.
                        var parameter = new PaginationQueryItemViewModel<ProjectProhibitListManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };
                        // The page-1, 100-row request is stored before execution so that other
                        // code reading LastPageQueryParam sees it immediately.
                        LastPageQueryParam = parameter;
                        // The list's PageQueryCommand runs on a thread-pool thread and calls the
                        // list's PageQueryDelegate, that is MainVM.DataQueryProjectProhibitList,
                        // with this parameter.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery);
                }
                else
                {//업무 로직상 발생 불가.
                    // A second message is appended after a separator line instead of replacing
                    // what LogStr already held.
                    var msg = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr)) { LogStr = msg; }
                    else { LogStr += $"\r\n---------------\r\n{msg}"; }
                }

                // Any text in LogStr clears IsBusy and is both logged and shown as an alert.
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
                return;
            }
            finally
            {
                // The finally block clears LogStr and IsBusy on every path, including the early
                // returns inside try and the catch.
                LogStr = ""; IsBusy = false;
            }
        }
        /// <summary>
        /// 준공사진 파일정보 조회
        /// </summary>
        /// <param name="maintenanceKeyList"></param>
        /// <returns></returns>
        public async Task<RunResult?> QueryAttatchedFile(IEnumerable<string> maintenanceKeyList)
        {
            string? errorLog = null;

            // An empty or null key list returns a failed RunResult at once, before the viewer or
            // file list is touched.
            if (maintenanceKeyList.IsNullOrEmpty())
            {
                errorLog = $"maintenanceKeyList is NULL";
                return new RunResult(false, errorLog);
            }
            // Old files are dropped and the viewer is rebuilt on each call, so results never mix
            // between queries.
            AttatchedFileList.Clear();

            var filesize = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // This matches the viewer configuration built in the constructor; a new instance is
            // assigned through the property, so views bound to AttatchedFilesVM are notified.
            AttatchedFilesVM = new FileItemsViewModel(false, false, false, true,  5,  null,  null,  true,  null,  false,  filesize,  this)
            {
                TitleText = "이미지보기",
                Title = "",
                MainItemTitle = "사진설명",
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = true,
                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,
                OkContents = Res.common_Download,
                CancelContents = Res.common_Exit
            };
            AttatchedFilesVM.FileRawDataList.Clear();

            RunResult? runResult = null;
            int fileCount = 0;
            // runResult and fileCount are captured by the lambda and read after the progress
            // action completes.
            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                progress?.Report($"{Res.common_Begin}");

                var queryResult = await MainVM.DataQueryCompletionPhotoOutputByPeriodByAttatchedFiles(maintenanceKeyList);
                runResult = queryResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    var loadedFileList = queryResult.ResultData.DataList;
                    fileCount = loadedFileList.Count();
                    var totalCount = queryResult.ResultData.TotalCount;
                    LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}");

                    // A successful query that returns zero files becomes a failed RunResult, so
                    // callers can treat "no files" like an error.
                    if (fileCount <= 0)
                    {
                        errorLog = "조회결과 파일이 없습니다!";
                        runResult = new RunResult(false, errorLog);
                    }
                    else
                    {
                        // The viewer's capacity is set to the number loaded; for example 7 files
                        // give a capacity of 7.
                        AttatchedFilesVM.MaxFileItemsCapacity = fileCount;
                        if (!loadedFileList.IsNullOrEmpty())
                        {
                            AttatchedFileList.AddRange(loadedFileList);
                        }
                    }
                }
                else
                {
                    errorLog = queryResult.ErrorLog;
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                    else
                    {
                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                }

                progress?.Report($"{Res.common_End}");
            }, Res.common_OnQuery);

            // Errors are only logged here; the caller decides what to show from the returned
            // RunResult.
            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog(errorLog);
            }
            // runResult is the query result, the replacement "no files" result, or null if the
            // progress action never assigned it.
            return runResult;
        }
        /// <summary>
        /// 조회된 준공사진 파일정보를 DB로부터 선택한 경로에 저장
        /// <para/> ex) path/(하위폴더)/(파일저장)
        /// </summary>
        /// <param name="attatchedFileList"></param>
        /// <param name="suyonggaList"></param>
        /// <returns></returns>
        public async Task SaveFileItems(IEnumerable<FileInfoViewModel> attatchedFileList, IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
        {
            string? errorLog = null;
            // Without files, the user gets an alert and nothing is written.
            if (attatchedFileList.IsNullOrEmpty())
            {
                errorLog = $"attatchedFileList is NULL";
                LogUtil.AddLog(errorLog);
                DialogManager.Alert(Overlay, errorLog);
                return;
            }

            // Subfolder parts follow the columns checked in MainVM.CheckedDataGridColumnTypeList:
            // 시군구 adds the city name, 고객번호 the customer number, and either 수용가번호 or 관리번호 the
            // SuyonggaNumber.
            bool useSiGunGu = false;
            if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.시군구))
            {
                useSiGunGu = true;
            }
            bool useCustomerNumber = false;
            if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.고객번호))
            {
                useCustomerNumber = true;
            }
            bool useSuyonggaNumber = false;
            // Either of the two column types enables the same SuyonggaNumber part, so checking
            // both still adds it only once.
            if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.수용가번호) || MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.관리번호))
            {
                useSuyonggaNumber = true;
            }

            string? saveFilePath = null, newFileName = null;
            var isAllFileSaved = true;
            List<string> saveFailList = new List<string>();
            var targetFileCount = attatchedFileList.Count();
            // All file writes happen inside this progress action; the summary messages follow once
            // it ends.
            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                progress?.Report($"{Res.common_Begin}");

                if (suyonggaList.IsNullOrEmpty() == false)
                {
                    // Files are grouped by SuyPkMain so each group can be matched to its row and
                    // saved under that row's folder.
                    var suyGroup = attatchedFileList.GroupBy(i => i.SuyPkMain);
                    var suyCnt = suyGroup.Count();

                    await Task.Run(() =>
                    {
                        foreach (var suyGp in suyGroup)
                        {
                            // The first row whose SuyonggaInfo.SuyPkMain equals the group key is
                            // used; a group with no matching row is skipped.
                            var targetRow = suyonggaList.Where(i => i.SuyonggaInfo.SuyPkMain == suyGp.Key).FirstOrDefault();
                            if (targetRow != null)
                            {
                                // 저장파일위치(하위폴더) 설정
                                // path > 시군구_고객번호_수용가번호 (선택된 항목만 조합)
                                string? subFolderName = null;
                                // Parts are added in the order city, customer number, suyongga
                                // number, joined by underscores, with blank parts skipped. For
                                // example, city "CityX", a blank customer number and number "123"
                                // give the folder "CityX_123".
                                if (useSiGunGu == true)
                                {
                                    if (!string.IsNullOrWhiteSpace(targetRow.CityCdInfo?.MstDisplayName))
                                    {
                                        subFolderName = $"{targetRow.CityCdInfo?.MstDisplayName}";
                                    }
                                }
                                if (useCustomerNumber == true)
                                {
                                    if (!string.IsNullOrWhiteSpace(targetRow.SuyonggaInfo?.CustomerNumber))
                                    {
                                        if (string.IsNullOrWhiteSpace(subFolderName))
                                        {
                                            subFolderName = $"{targetRow.SuyonggaInfo?.CustomerNumber}";
                                        }
                                        else
                                        {
                                            subFolderName += $"{"_"}{targetRow.SuyonggaInfo?.CustomerNumber}";
                                        }
                                    }
                                }
                                if (useSuyonggaNumber == true)
                                {
                                    if (!string.IsNullOrWhiteSpace(targetRow.SuyonggaInfo?.SuyonggaNumber))
                                    {
                                        if (string.IsNullOrWhiteSpace(subFolderName))
                                        {
                                            subFolderName = $"{targetRow.SuyonggaInfo?.SuyonggaNumber}";
                                        }
                                        else
                                        {
                                            subFolderName += $"{"_"}{targetRow.SuyonggaInfo?.SuyonggaNumber}";
                                        }
                                    }
                                }
                                // Every file is saved under the folder chosen in the viewer, or in
                                // a subfolder of it when a valid name was built.
                                var currentFolderPath = AttatchedFilesVM.FileSaveFolderPath;// 선택된 기본 저장경로
                                if (!string.IsNullOrWhiteSpace(subFolderName))
                                {
                                    // An invalid subfolder name is logged and the files go into
                                    // the base folder instead.
                                    if (UtilExtensions.IsValidFolderName(subFolderName))
                                    {
                                        currentFolderPath = System.IO.Path.Combine(currentFolderPath, subFolderName);
                                    }
                                    else
                                    {
                                        LogStr = $"subFolderName is INVALID! = {subFolderName}";
                                        LogUtil.AddLog(LogStr);
                                    }
                                }

                                //대상 DataGridItemViewModel.PayLoad:DataItem으로 파일저장 처리 loop
                                var cnt = suyGp.Count();
                                // Each file in the group is checked and written in turn, and every
                                // rejected or failed file is added to saveFailList.
                                foreach (var fileItem in suyGp)
                                {
                                    var fileCntFolder = suyGp.Count();
                                    // Null items, items with metadata only and items with empty
                                    // data are each counted as failures and skipped without
                                    // stopping the loop.
                                    if (fileItem == null)
                                    {
                                        LogStr = $"fileItem is NULL";
                                        LogUtil.AddLog(LogStr);
                                        isAllFileSaved = false;
                                        saveFailList.Add($"{fileItem}");
                                        continue;
                                    }
                                    else if (fileItem.IsFileMetaDataExistsOnly == true)
                                    {
                                        LogStr = $"실제 파일 데이터가 없습니다(파일 메타데이터만 존재)! fileItem={fileItem}";
                                        LogUtil.AddLog(LogStr);
                                        isAllFileSaved = false;
                                        saveFailList.Add($"{fileItem}");
                                        continue;
                                    }
                                    else if (fileItem == null || fileItem.FileData.IsNullOrEmpty())
                                    {
                                        LogStr = $"fileItem is NULL or EMPTY! fileItem={fileItem}";
                                        LogUtil.AddLog(LogStr);
                                        isAllFileSaved = false;
                                        saveFailList.Add($"{fileItem}");
                                        continue;
                                    }

                                    // The test is on FileName, but when a name exists the saved
                                    // name is built from DisplayName.
                                    if (string.IsNullOrWhiteSpace(fileItem.FileName))
                                    {
                                        // The generated name is the current time in yyyyMMddHHmmss
                                        // form, a hyphen, the FileKey, a dot and the FileType.
                                        newFileName = $"{DateTime.Now.ToString("yyyyMMddHHmmss-")}{fileItem.FileKey}.{fileItem.FileType}";
                                        saveFilePath = System.IO.Path.Combine(currentFolderPath, newFileName);
                                    }
                                    else
                                    {
                                        // DisplayName에 확장자가 없을 시 확장자 추가
                                        if (string.IsNullOrEmpty(Path.GetExtension(fileItem.DisplayName)))
                                        {
                                            // FilePath에서 특수문자 변경 -> "/" 기준 파일설명과 파일정보 분리
                                            saveFilePath = System.IO.Path.Combine(currentFolderPath, fileItem.DisplayName.Replace('/', '_'));
                                            // Slashes in DisplayName become underscores, and the
                                            // FileType is appended only when there is no
                                            // extension, so "front/door" of type "jpg" is saved as
                                            // "front_door.jpg".
                                            saveFilePath += $".{fileItem.FileType}";
                                        }
                                        else
                                        {
                                            // FilePath에서 특수문자 변경 -> "/" 기준 파일설명과 파일정보 분리
                                            saveFilePath = System.IO.Path.Combine(currentFolderPath, fileItem.DisplayName.Replace('/', '_'));
                                        }
                                    }
                                    // A null result from the conversion counts the file as a
                                    // failure.
                                    var fileInfo = Util.ConvertByteArrayToFile(fileItem.FileData, saveFilePath, false);
                                    if (fileInfo == null)
                                    {
                                        isAllFileSaved = false;
                                        saveFailList.Add($"{fileItem}");
                                    }
                                }
                            }
                        }
                    });
                }

                progress?.Report($"{Res.common_End}");
            }, Res.common_FileSave);

            // The completion toast is shown before the success or failure summary.
            LogStr = "파일저장이 완료되었습니다!";
            Overlay.ToastAsync(LogStr);

            // Any failure switches to the alert, which lists each failed item by its string form.
            if (!isAllFileSaved)
            {
                string msg = null;
                foreach (var item in saveFailList)
                {
                    msg += $"\r\n -{item}";
                }
                var failCnt = saveFailList.Count();
                // Successes are the target count minus failures; for example 10 files with 2
                // failures report 8 successes and 2 failures.
                var sum = targetFileCount - failCnt;
                LogStr = $"{Res.common_FileSaveFailed} \r\n- 성공:{sum}개 \r\n- 실패:{failCnt}개 \r\n- {msg}";
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
            else
            {
                LogStr = $"{Res.common_FileSave} {Res.common_Success}\r\n- {targetFileCount}개";
                LogUtil.AddLog(LogStr);
                DialogManager.DisplayMessage(Overlay, LogStr);
            }
            // LogStr is cleared so later code that checks it does not see this method's message.
            LogStr = null;
        }
        //========================================================================================
        /// <summary>
        /// DataGridColumnFilterList 화면 List 구성
        /// </summary>
        /// <param name="filterTarget"></param>
        /// <returns></returns>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                var listVM = new ItemsControlViewModel<object, DataColumnItem>(null!);
                // Columns are labelled by ColumnName and grouped by ColumnGroup.
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    //메뉴 세팅 값을 읽어서 리스트 항목에 세팅.
                    GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
                    GetItemCategoryDelegate = (item) => { return item.ColumnGroup; }
                };
                // The column search matches the keyword case-insensitively against either
                // ColumnName or ColumnGroup, and a blank keyword keeps every column.
                listVM.Filter = (obj) =>
                {
                    if (obj is DataColumnItem item)
                    {
                        var filter = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(filter))
                        {
                            return true;
                        }
                        filter = filter.ToLower();
                        return item.ColumnName.ToLower().Contains(filter) || item.ColumnGroup.ToLower().Contains(filter);
                    }
                    return true;
                };
                // InitiaizeVM runs before the handler is attached and before LoadData below.
                listVM.InitiaizeVM("CreateDataGridColumnFilterListViewModel");

                // Each check change rewrites CheckedDataGridColumnTypeList and pushes the
                // selection back into the configuration entry for this filter target.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    var checkedItems = listVM?.CheckedItems.Select(i => i.Payload);
                    this.CheckedDataGridColumnTypeList = checkedItems.Select(i => i.ColumnType).ToList();

                    // A configuration column stays selected if it is fixed-selected or checked
                    // now, and is deselected otherwise, which changes the shared AppConfig entry.
                    foreach (var col in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (col.IsFixedSelected == true || this.CheckedDataGridColumnTypeList.Contains(col.ColumnType))
                        {
                            col.IsSelected = true;
                        }
                        else
                        {
                            col.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected == true).Count();
                    var notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    // The list's PaginationInfo shows the names of the checked columns.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();//선택항목 표시
                };
                // The initial column list comes from the configuration entry for the given target.
                var cols = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!cols.IsNullOrEmpty())
                {
                    // After loading, each item's IsSelected is copied from the configuration
                    // column with the same ColumnType, so a duplicated ColumnType leaves the last
                    // match's value.
                    listVM.LoadData(cols);
                    foreach (var vmItem in listVM.Items)
                    {
                        foreach (var col in cols)
                        {
                            if (col.ColumnType == vmItem.Payload.ColumnType)
                            {
                                // The chained assignment gives the same value to both the item
                                // wrapper and its payload.
                                vmItem.Payload.IsSelected = vmItem.IsSelected = col.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY");
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                // Any exception while building the list is logged, and an empty list view model
                // with a null parent is returned instead.
                return new ItemsControlViewModel<object, DataColumnItem>(null!);
            }
        }
        //========================================================================================
        //Runcompleted이벤트 핸들러
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var runResult = e.RunResult;
            // Only failed runs produce output: an alert with the run's Reason, queued through
            // BeginInvoke.
            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;
                // The alert is posted through BeginInvoke rather than shown from inside the event
                // callback.
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
                return;
            }
        }
        //이벤트 핸들러 등록
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            if (SuyonggaTotalInfoListVM != null)
            {
                var itemsCount = SuyonggaTotalInfoListVM.Items.Count();
                // After each load the list's latest page parameter replaces LastPageQueryParam, so
                // it tracks paging done inside the list; a null parameter leaves the previous
                // value.
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // 자동으로 첫 번째 행 선택을 비활성...[수용가 상세정보, 수용가 고객 통신사 이력정보 연동처리를 사용자 조회요청을 통해서만 하도록 UI 수용]
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";//리스트 명칭 세팅
            }
        }
        private void ItemCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (collectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object? sender, BaseItemsControl.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // Only the first item of the selection event matters: it sets the list's
            // PaginationInfo to its title and MeterManId, and becomes SelectedSuyongga. An empty
            // event leaves SelectedSuyongga unchanged.
            var targetVM = e.Items.FirstOrDefault();
            if (targetVM != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{targetVM.Payload.SuyonggaInfo.SuyonggaTitle}/{targetVM.Payload.SuyonggaInfo.MeterManId}";//리스트 명칭 세팅
                // When the list holds a single row, the SelectedSuyongga getter still returns that
                // row.
                SelectedSuyongga = targetVM.Payload;
            }
        }

        private void ItemCheckedChanged(object? sender, BaseItemsControl.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
            var targetVM = e.Items.FirstOrDefault();
            // The list's PaginationInfo shows all checked titles, not only the items in this
            // event.
            SuyonggaTotalInfoListVM.PaginationInfo = $"{SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint()}";// 리스트 명칭 세팅
        }

        private void SelectedCellCollectionChanged(object? sender, BaseItemsControl.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            //------------
            var columnDisplayIndex = -1;
            bool isFrozen = false;
            string? displanName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? dataItemVM = null;
            // The is-var pattern always matches, so the IsValid check alone decides whether a
            // current cell is read.
            if (SuyonggaTotalInfoListVM.CurrentCell is var currentCell && currentCell.IsValid == true)
            {
                var column = currentCell.Column;//ContentProperty
                dataItemVM = currentCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = column.IsFrozen;
                columnDisplayIndex = column.DisplayIndex;
                displanName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={columnDisplayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // Only in cell selection mode does the selected row follow the current cell, becoming
            // null when no valid cell exists.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = dataItemVM?.Payload;
            }
        }

        private async void CellDoubleClick(object? sender, BaseItemsControl.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // The double-click handler only logs the cell's column details and the row's SuyName.
            var dataItemVM = e.RowItem;
            var cell = e.Cells.FirstOrDefault();
            var isValue = cell.IsValid;
            var column = cell.Column;
            var item = cell.Item;
            var isFrozen = column.IsFrozen;
            var displayIndex = column.DisplayIndex;
            var displayName = column.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            if (dataItemVM != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={dataItemVM?.SuyonggaInfo.SuyName}");
            }

            List<SuyonggaTotalInfoDtoViewModel> tmpList = new List<SuyonggaTotalInfoDtoViewModel>();
            tmpList.Add(dataItemVM);
        }

        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
            // This reads the list's SelectedItem only for the log line; it may be null when the
            // toggled row was not selected first.
            var item = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row counts as pending when its status equals NO|INTERIM_ADD or YES|INTERIM_REMOVE
            // exactly, so a status with any other flag added does not count.
            this.IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            if (this.IsDirty == true)
            {
                //지정선택항목만 dirty msg 추가.
                var selCountAll = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                // Adds are assigned before removals because the removal setter reads
                // ShowBookMarkGroupPopup, which the add setter has just updated.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var selCountAdd = SuyonggaInfoListToBookmarkAdd.Count();
                // Both lists are deferred Where queries over RawItems, so each Count() and each
                // later enumeration re-reads the current bookmark states.
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var selCountRemove = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> tmpList = new List<string>();
                var add1 = $"- {Res.common_InterestGroup}";
                var dirtyMsgAll = $"{Res.common_All}: {selCountAll}";
                string? dirtyMsgAdd = null;
                string? dirtyMsgRemove = null;
                if (selCountAdd > 0)
                {
                    dirtyMsgAdd = $" / {Res.common_Add}: {selCountAdd}";
                }
                if (selCountRemove > 0)
                {
                    dirtyMsgRemove = $" / {Res.common_Delete}: {selCountRemove}";
                }
                // For example, 3 adds and 1 removal give "- " followed by the interest group text,
                // then "(", the All text and ": 4 / ", the Add text and ": 3 / ", the Delete text
                // and ": 1)". A zero count drops its part.
                add1 += $"({dirtyMsgAll}{dirtyMsgAdd}{dirtyMsgRemove})";
                tmpList.Add(add1);
                //----------------
                IsDirtyMessageList = tmpList;
            }
            else
            {
                // With nothing pending, the dirty message list becomes empty rather than null.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }
            // The apply command is re-evaluated after every toggle, so it is enabled exactly while
            // IsDirty is true.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
    }
}
