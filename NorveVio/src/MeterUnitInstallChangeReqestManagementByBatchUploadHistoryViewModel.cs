/*
 * Backs a dialog that lists upload-history records for batch meter-unit installation-change
 * uploads and lets the user query them, export them to Excel, download an uploaded file and open
 * memo registration. The constructor builds a paged list view model whose pages come from
 * MainVM.DataQueryMeterUnitInstallChangeByBatchUploadHistory and subscribes to its events through
 * weak handlers; Dispose removes the same handlers and the messaging registrations. A query runs
 * when the screen is entered with a MenuType, when the shared Query button fires, or when a reload
 * message names this menu, and each path goes through QueryAsync, which asks the list for page 1.
 * Long work runs inside RunActionInProgressAsync. LogStr collects error text during that work so
 * that one alert can show it once the work ends, and dics gathers Excel rows across an export.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf;
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Path = System.IO.Path;

namespace NorveVio
{
    /// <summary>
    /// 계량기 설치변경 요청관리 교체목록 일괄등록 업로드 이력 조회 VM
    /// </summary>
    public partial class MeterUnitInstallChangeReqestManagementByBatchUploadHistoryViewModel : DialogViewModel
    {
        #region Constructor
        /// <summary>
        /// The order matters here: MainVM must be set before the list is built, because the list's
        /// PageQueryDelegate reads MainVM.DataQueryMeterUnitInstallChangeByBatchUploadHistory.
        /// Reading QueryCommand and ExcelExportCommand in the initializer creates those lazy
        /// RelayCommands at construction time.
        /// </summary>
        public MeterUnitInstallChangeReqestManagementByBatchUploadHistoryViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {
            this.WhoAmI = "계량기 설치변경 요청관리 교체목록 일괄등록 업로드 이력 조회 VM";
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = MainVM.AppConfig.UserInfo;
            // The query-parameter view model gets this view model's QueryCommand and
            // ExcelExportCommand. Buttons placed on the parameter panel therefore run OnQuery and
            // OnExcelExport here, and both use this same QueryParameterVM instance.
            this.QueryParameterVM = new MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel(this)
            {
                QueryCommand = this.QueryCommand,
                ExcelExportCommand = this.ExcelExportCommand,
            };
            // The list is built and wired only when it does not exist yet. If it were already set,
            // none of the event subscriptions below would be made, and SelectedSuyongga would not
            // be seeded.
            if (SuyonggaTotalInfoListVM == null)
            {
                // The list receives parentViewModel rather than this. Its display-name and
                // category delegates show the upload status and upload step names of each row.
                // PageQueryDelegate is the server call that PageQueryCommand invokes when
                // QueryAsync runs.
                this.SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.UploadStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME), // SelectedItemDisplayName
                    GetItemCategoryDelegate = item => item.UploadStep.GetDisplayAttributeInfo(DisplayAttrType.NAME), // SelectedItemCategorized
                    BindingPath = "Payload.MeteringResultInfo.MeteringResultItemList", // ScrollStateInfo init bingingPath
                    PageQueryDelegate = MainVM.DataQueryMeterUnitInstallChangeByBatchUploadHistory,
                };
                // The search filter keeps every row when the keyword is blank or whitespace, and
                // it keeps any object that is not an upload-info row. Otherwise it does a
                // case-insensitive substring match on the status display name: the keyword "ERR"
                // becomes "err" and matches a name "Error" after that name is lowered to "error".
                this.SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is MeterUnitChangeUploadInfoDtoViewModel vm)
                    {
                        string str = this.SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(str)) return true;

                        str = str.ToLower();
                        return vm.UploadStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME).ToLower().Contains(str);
                    }
                    return true;
                };

                // InitiaizeVM must run before LoadAsync. The constructor cannot await, so
                // LoadAsync runs until its first incomplete await and the rest finishes later; the
                // returned task is not observed here.
                this.SuyonggaTotalInfoListVM.InitiaizeVM();
                this.SuyonggaTotalInfoListVM.LoadAsync();

                // WeakEventManager subscribes by event name, so every string must match an event
                // declared on the list type exactly. Because the subscription is weak, the list
                // does not keep this view model alive. Dispose removes these eight pairs with the
                // same names and handlers.
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, RunResultEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, EventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                // This seeds the selection from whatever the list already has selected, which may
                // be null. After this point, only ItemSelectionChanged updates SelectedSuyongga.
                this.SelectedSuyongga = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Init-only; the constructor assigns it from the ViewModelMain singleton, and the list's
        /// page query and the full Excel export both call into it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu? MenuSetting { get; set; }

        /// <summary>
        /// 조회조건 VM
        /// </summary>
        private MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel _queryParameterVM = null!;
        /// <summary>
        /// This holds the query conditions shared with the parameter panel. QueryAsync and the full
        /// Excel export wrap this instance in a PaginationQueryItemViewModel instead of copying it,
        /// so values the user edits on the panel are the values that get sent.
        /// </summary>
        public MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set { SetProperty(ref _queryParameterVM, value); }
        }

        /// <summary>
        /// 고객사 속성
        /// </summary>
        private ServerCode _customerSite;
        /// <summary>
        /// The setter raises a change notification through SetProperty, like every property below,
        /// so bound views refresh when it is assigned.
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set { SetProperty(ref _customerSite, value); }
        }
        private string? _customerSiteName;
        public string? CustomerSiteName
        {
            get => _customerSiteName;
            set { SetProperty(ref _customerSiteName, value); }
        }

        private bool _asCompanyRole;
        /// <summary>
        /// 업체 역활로서 처리 할지
        /// </summary>
        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set { SetProperty(ref _asCompanyRole, value); }
        }

        /// <summary>
        /// 필터 그룹
        /// </summary>
        private QueryFilterGroupType _queryFilterGroup;
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set { SetProperty(ref _queryFilterGroup, value); }
        }

        /// <summary>
        /// 프로젝트
        /// </summary>
        private string _projectNameTitle = Res.common_Project;
        /// <summary>
        /// This header property and the ones that follow hold column titles, each defaulting to a
        /// localized resource string. Because they have notifying setters, a column can be renamed
        /// at runtime by assigning a new text.
        /// </summary>
        public string ProjectNameTitle
        {
            get => _projectNameTitle;
            set { SetProperty(ref _projectNameTitle, value); }
        }
        /// <summary>
        /// 회사
        /// </summary>
        private string _companyTitle = Res.common_CompanyName;
        public string CompanyTitle
        {
            get => _companyTitle;
            set { SetProperty(ref _companyTitle, value); }
        }
        /// <summary>
        /// 수용가명
        /// </summary>
        private string _suyonggaNameTitle = Res.common_SuyonggaName;
        public string SuyonggaNameTitle
        {
            get => _suyonggaNameTitle;
            set { SetProperty(ref _suyonggaNameTitle, value); }
        }
        /// <summary>
        /// 고객번호
        /// </summary>
        private string _customerNumberTitle = Res.common_CustomerNumber;
        public string CustomerNumberTitle
        {
            get => _customerNumberTitle;
            set { SetProperty(ref _customerNumberTitle, value); }
        }
        /// <summary>
        /// 수용가번호
        /// </summary>
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle;
            set { SetProperty(ref _suyonggaManagementNumberTitle, value); }
        }
        /// <summary>
        /// 사물번호
        /// </summary>
        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        public string SuyonggaThingNumberTitle
        {
            get => _suyonggaThingNumberTitle;
            set { SetProperty(ref _suyonggaThingNumberTitle, value); }
        }
        /// <summary>
        /// 시군구
        /// </summary>
        private string _siGunGuTitle = Res.common_SiGunGu;
        public string SiGunGuTitle
        {
            get => _siGunGuTitle;
            set { SetProperty(ref _siGunGuTitle, value); }
        }
        /// <summary>
        /// 주소
        /// </summary>
        private string _addressTitle = Res.common_Address;
        public string AddressTitle
        {
            get => _addressTitle;
            set { SetProperty(ref _addressTitle, value); }
        }
        /// <summary>
        /// 제조사
        /// </summary>
        private string _manufacturerCompanyTitle = Res.common_Manufacturer;
        public string ManufacturerCompanyTitle
        {
            get => _manufacturerCompanyTitle;
            set { SetProperty(ref _manufacturerCompanyTitle, value); }
        }
        /// <summary>
        /// 계량기번호
        /// </summary>
        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set { SetProperty(ref _meterUnitNumberTitle, value); }
        }
        /// <summary>
        /// 구경
        /// </summary>
        private string _caliberTypeTitle = Res.common_Caliber;
        public string CaliberTypeTitle
        {
            get => _caliberTypeTitle;
            set { SetProperty(ref _caliberTypeTitle, value); }
        }
        /// <summary>
        /// 형식
        /// </summary>
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle;
            set { SetProperty(ref _meterUnitTypeTitle, value); }
        }
        /// <summary>
        /// 분류
        /// </summary>
        private string _meterCategoryTitle = Res.common_Classification;
        public string MeterCategoryTitle
        {
            get => _meterCategoryTitle;
            set { SetProperty(ref _meterCategoryTitle, value); }
        }
        /// <summary>
        /// 교체일시
        /// </summary>
        private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        public string MeterUnitReplaceDateTitle
        {
            get => _meterUnitReplaceDateTitle;
            set { SetProperty(ref _meterUnitReplaceDateTitle, value); }
        }
        /// <summary>
        /// 개폐전 상태
        /// </summary>
        private string _faucetStatusTitle = Res.common_ControlCode;
        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle;
            set { SetProperty(ref _faucetStatusTitle, value); }
        }
        /// <summary>
        /// 업종
        /// </summary>
        private string _businessSectorTitle = Res.common_BusinessSector;
        public string BusinessSectorTitle
        {
            get => _businessSectorTitle;
            set { SetProperty(ref _businessSectorTitle, value); }
        }

        /// <summary>
        /// IMEI/UUID
        /// </summary>
        private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        /// <summary>
        /// This title is the one literal default in the group and is not taken from the resource
        /// strings.
        /// </summary>
        public string RemoteUnitUniqueIdTitle
        {
            get => _remoteUnitUniqueIdTitle;
            set { SetProperty(ref _remoteUnitUniqueIdTitle, value); }
        }
        /// <summary>
        /// 계량방식
        /// </summary>
        private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
        public string RemoteUnitTypeTitle
        {
            get => _remoteUnitTypeTitle;
            set { SetProperty(ref _remoteUnitTypeTitle, value); }
        }
        /// <summary>
        /// 상차일시 -> 원격단말기최초설치일시
        /// </summary>
        private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
        public string RemoteUnitInstallDateTitle
        {
            get => _remoteUnitInstallDateTitle;
            set { SetProperty(ref _remoteUnitInstallDateTitle, value); }
        }
        /// <summary>
        /// 통신방식
        /// </summary>
        private string _commTypeTitle = Res.common_CommunicationType;
        public string CommTypeTitle
        {
            get => _commTypeTitle;
            set { SetProperty(ref _commTypeTitle, value); }
        }
        /// <summary>
        /// 건축물구분
        /// </summary>
        private string _buildStatusTitle = Res.common_BuildStatus;
        public string BuildStatusTitle
        {
            get => _buildStatusTitle;
            set { SetProperty(ref _buildStatusTitle, value); }
        }
        /// <summary>
        /// 동
        /// </summary>
        private string _blockTitle = Res.common_Block;
        public string BlockTitle
        {
            get => _blockTitle;
            set { SetProperty(ref _blockTitle, value); }
        }

        /// <summary>
        /// 일괄수용가 히스토리 리스트 VM
        /// </summary>
        private ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel> _suyonggaTotalInfoListVM;
        /// <summary>
        /// This paged list holds the history rows shown in the grid. Its Items are wrapper entries
        /// whose Payload is the upload-info view model, which is why the export and the selection
        /// handlers read c.Payload. Most members of this class assume the list is not null.
        /// </summary>
        public ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set { SetProperty(ref _suyonggaTotalInfoListVM, value); }
        }

        /// <summary>
        /// 선택된 수용가정보
        /// </summary>
        private MeterUnitChangeUploadInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// SelectedSuyongga is set in the constructor from the list's current selection and then
        /// replaced by the first item of each non-empty selection change.
        /// </summary>
        public MeterUnitChangeUploadInfoDtoViewModel SelectedSuyongga
        {
            get => _selectedSuyongga;
            set { SetProperty(ref _selectedSuyongga, value); }
        }

        /// <summary>
        /// 수용가 정보가 단건인지 여부
        /// </summary>
        private bool _hasSingleSuyongga;
        /// <summary>
        /// The value is recomputed from Items.Count on every read, and the backing field only keeps
        /// the last result. For example, one loaded row gives true, while zero or two rows give
        /// false. No change notification is raised when the count changes.
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = this.SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }
        /// <summary>
        /// 수용가 정보가 없는지 여부
        /// </summary>
        public bool HasNoSuyongga
        {
            get
            {
                // This is true only when no rows are loaded, because a count can never be
                // negative.
                return this.SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }

        /// <summary>
        /// 이전 페이지 조회 조건
        /// </summary>
        private PaginationQueryItemViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel>? _lastPageQueryParam = null!;
        /// <summary>
        /// QueryAsync sets this to the page-1 request it sends, and ItemsLoaded replaces it with
        /// the list's PageQueryDelegateParameter once rows have arrived.
        /// </summary>
        public PaginationQueryItemViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel>? LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set { SetProperty(ref _lastPageQueryParam, value); }
        }

        private List<Dictionary<string, string>> _dics = new();
        /// <summary>
        /// dics holds the Excel rows, one dictionary per row filled by
        /// ExcelConvertManager.FixColumnAdd. OnExcelExport replaces it with a new empty list at the
        /// start of each export, and both export branches append to it.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set { SetProperty(ref _dics, value); }
        }
        #endregion

        #region Commnads
        /// <summary>
        /// 엑셀 내보내기 커맨드
        /// </summary>
        private RelayCommand<object>? _excelExportCommand;
        /// <summary>
        /// This command and the three below are created the first time their property is read and
        /// then reused. Only the first two are read in the constructor.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand
            ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        /// <summary>
        /// 쿼리 커맨드
        /// </summary>
        private RelayCommand<object>? _queryCommand;
        public ICommand QueryCommand => _queryCommand
            ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        /// <summary>
        /// 교체목록 일괄등록 업로드 이력 UploadFile 파일다운로드 커맨드
        /// </summary>
        private RelayCommand<object>? _fileDownloadCommand;
        /// <summary>
        /// CanExecute depends on the command parameter: it has to be the clicked upload-info row
        /// with a non-blank UploadFileName.
        /// </summary>
        public ICommand FileDownloadCommand => _fileDownloadCommand
            ?? (_fileDownloadCommand = new RelayCommand<object>(OnFileDownload, CanFileDownload));

        /// <summary>
        /// 메모 입력 이벤트
        /// </summary>
        private RelayCommand<object>? _registerMemoCommand;
        public ICommand RegisterMemoCommand => _registerMemoCommand
            ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
        #endregion

        #region Command Methods
        /// <summary>
        /// This override only defers to the base class; OnManualView below adds the step that
        /// actually opens the manual.
        /// </summary>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        /// <summary>
        /// After the base handling, this requests the manual web menu and passes ManualLinkUrl as
        /// its load parameter.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, loadParam: this.ManualLinkUrl);
        }

        #region ExportExcel
        /// <summary>
        /// 엑셀 내보내기 커맨드 활성화 여부 판단
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExcelExport(Object obj)
        {
            // Export is always enabled. The empty-grid check is done inside OnExcelExport instead,
            // so that it can show a toast explaining why nothing happens.
            return true;
        }

        /// <summary>
        /// This method is async void, so the caller gets no task and no exception back; the outer
        /// catch is the only handler, and it only logs without showing a dialog. Returning early on
        /// an empty grid avoids opening a save dialog that could only produce an empty file.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;
                if (this.SuyonggaTotalInfoListVM.Items.Count == 0) { this.Overlay.ToastAsync("조회된 이력정보가 없습니다."); return; }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // A fresh list is made before the type dialog is shown, so rows from an earlier
                // export never carry over into this one.
                dics = new List<Dictionary<string, string>>();

                // The three buttons map in order: the first (현재) returns OK, the second (전체)
                // returns Apply, and the third (취소) matches neither branch, so the method simply
                // ends.
                var result_Type = DialogManager.ConfirmAlt(this.Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" });
                // The "current" branch exports only the rows loaded in the grid right now, which
                // is the current page and not every matching record.
                if (result_Type.Value == DialogReturnType.OK)
                {
                #region 엑셀 내보내기 (현재 그리드)
                    // An empty path means the save dialog was cancelled, so the method returns and
                    // no progress UI is shown.
                    string filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_교체목록일괄등록 업로드이력_현재", false);
                    if (string.IsNullOrEmpty(filepath)) return;

                    // 비동기 작업 시작 (TaskCompleteNotification 이용)
                    await this.RunActionInProgressAsync
                    (
                        async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                            // Rows are built on a thread-pool task. The loop appends to dics one
                            // item at a time, and the file is written only after the task has been
                            // awaited.
                            await Task.Run(() =>
                            {
                                foreach (var item in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                                {
                                    Dictionary<string, string> new_row = new Dictionary<string, string>();
                                    // FixColumnAdd fills new_row with the column layout registered
                                    // for this menu type, taking the values from the row's
                                    // payload.
                                    ExcelConvertManager.FixColumnAdd(MenuType.계량기_설치변경요청관리_교체목록일괄등록_업로드이력, new_row, item);
                                    dics.Add(new_row);
                                }
                            });

                            // The collected dictionaries become a DataTable, and PagingExcelExport
                            // writes it to the chosen path under the fixed title.
                            DataTable dt = UtilExcel.ConvertToDataTable(dics);
                            UtilExcel.PagingExcelExport(path: filepath,
                                    title: "설치변경요청관리_교체목록일괄등록 업로드이력",
                                    subTitle: null,
                                    table: dt);

                            progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                        }
                        , Res.common_OnExport, true
                    );
                #endregion
                }
                else if (result_Type.Value == DialogReturnType.APPLY) // 전체
                {
                #region 엑셀 내보내기 (전체)
                    // The "all" branch asks the server again for every matching record instead of
                    // reading the grid, so it does not depend on which page is currently shown.
                    string filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_교체목록일괄등록 업로드이력_전체", false);
                    if (string.IsNullOrEmpty(filepath)) return;

                    // 비동기 작업 시작 (TaskCompleteNotification 이용)
                    await this.RunActionInProgressAsync
                    (
                        async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report($"{Res.common_Begin}");
                            // The page count is the total divided by 500, rounded up. For example,
                            // 1234 items gives 1234 / 500 = 2.468, which rounds to 3 pages
                            // covering rows 1–500, 501–1000 and 1001–1234. With 0 items, totalpage
                            // is 0, Enumerable.Range(1, 0) is empty, and no query is sent.
                            var totalpage = (int)Math.Ceiling(((double)SuyonggaTotalInfoListVM.TotalItemsCount / 500));

                            var pageNumber = Enumerable.Range(1, totalpage);
                            foreach (var page in pageNumber)
                            {
                                // The page size of 500 has to match the divisor in the totalpage
                                // formula; if the two differed, pages would be skipped or fetched
                                // more than once. The requests also carry QueryParameterVM, so
                                // they use whatever conditions are set on the panel at that
                                // moment.
                                PaginationQueryItemViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel> queryParam = new (PageMoveType.DesignatedPage, 0, page, 500, QueryParameterVM);
                                queryParam.AsAsync = true;

                                progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
                                // This calls the same server method the list uses as its
                                // PageQueryDelegate, but calls it directly, so the fetched rows go
                                // only into dics and the grid stays unchanged.
                                var result = await this.MainVM.DataQueryMeterUnitInstallChangeByBatchUploadHistory(queryParam);
                                // A page whose query fails stops the export with an alert, so no
                                // partial file is written.
                                if (result.QueryResult.IsSuccess)
                                {
                                    var items = result.ResultData.Items;
                                    LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                                    // A page that succeeds but returns no items adds nothing, and
                                    // the loop moves on to the next page.
                                    if (!items.IsNullOrEmpty())
                                    {
                                        await Task.Run(() =>
                                        {
                                            foreach (var item in items)
                                            {
                                                Dictionary<string, string> new_row = new Dictionary<string, string>();
                                                ExcelConvertManager.FixColumnAdd(MenuType.계량기_설치변경요청관리_교체목록일괄등록_업로드이력, new_row, item);
                                                dics.Add(new_row);
                                            }
                                        });
                                    }
                                }
                                else
                                {
                                    // The error text joins the query's ErrorLog, its result code
                                    // with the displayed error code, and the reason, each on its
                                    // own line. The same text is logged and then shown.
                                    string errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    // The alert is queued through BeginInvoke rather than shown
                                    // inline, and it names the failing page as page/total, for
                                    // example "2/3".
                                    BeginInvoke(() => DialogManager.Alert(this.Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}"));
                                    return;
                                }
                                // Each page is followed by a 100 ms pause, so an export of N pages
                                // takes at least N × 100 ms on top of the query time.
                                await Task.Delay(100);
                            }

                            progress?.Report($"엑셀파일로 저장중...");
                            await Task.Delay(10);

                            // After every page has been fetched, the whole of dics is converted
                            // once and written by AllRowExcelExport, with a sheetRow value of
                            // 10000 passed along.
                            DataTable dt = await UtilExcel.ConvertToDataTableAsync(dics);
                            await UtilExcel.AllRowExcelExport(dt: dt, filepath: filepath, sheetName: "설치변경요청관리_교체목록일괄등록 업로드이력", subTitle: null, sheetRow: 10000);
                        }
                        , Res.common_OnExport, true
                    );
                #endregion
                }
            }
            catch (Exception ee)
            {
                LogUtil.AddLog($"{ee.GetType()}\r\n{ee.Message}\r\n{ee.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Query
        /// <summary>
        /// 조회 커맨드 활성화 여부 판단
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanQuery(Object obj)
        {
            // Querying is always allowed; QueryAsync checks the parameter type itself.
            return true;
        }
        
        /// <summary>
        /// 조회 이벤트
        /// </summary>
        /// <param name="obj"></param>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;

                LogUtil.AddLog($"조회: obj={obj}");

                // QueryParameterVM is always of the type QueryAsync accepts, so this path never
                // produces the "type mismatch" message.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ee)
            {
                LogUtil.AddLog($"{ee.GetType()}\r\n{ee.Message}\r\n{ee.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region FileDownload
        /// <summary>
        /// A null parameter, any other type, or an upload record with a blank file name makes this
        /// return false, which disables download for that row.
        /// </summary>
        bool CanFileDownload(object obj)
        {
            if (obj is MeterUnitChangeUploadInfoDtoViewModel payload)
            {
                if (!string.IsNullOrWhiteSpace(payload.UploadFileName)) return true;
            }
            return false;
        }

        /// <summary>
        /// 교체목록 일괄등록 업로드 이력 UploadFile 파일다운로드 이벤트
        /// </summary>
        /// <param name="obj"></param>
        private async void OnFileDownload(object obj)
        {
            try
            {
                if (!CanFileDownload(obj)) return;
                LogUtil.AddLog($"파일 다운로드");

                // LogStr is cleared first so that text from an earlier run is not shown; the
                // progress action fills it, and the alert at the end reads it.
                this.LogStr = null!;

                if (obj is MeterUnitChangeUploadInfoDtoViewModel payload)
                {
                    var fileName = payload.UploadFileName;
                    // The file bytes come from the record's MeterUnitChangeUploadFileInfo. When
                    // that is missing, the user gets an alert and no save dialog is opened.
                    var fileData = payload.MeterUnitChangeUploadFileInfo;
                    if (fileData == null) { DialogManager.Alert(this.Overlay, "파일 데이터가 없습니다!"); return; }
                    
                    // Desktop 경로 가져오기
                    string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    var now = System.DateTime.Now;
                    // The suggested name drops the extension and adds a timestamp in
                    // yyyyMMddHHmmss form. For example, "list.xlsx" becomes "list(" followed by
                    // the 14 timestamp digits and ")", and the validation-result suffix is added
                    // when the record has row results.
                    fileName = Path.GetFileNameWithoutExtension(fileName);
                    fileName += $"({now:yyyyMMddHHmmss})";
                    if (!payload.MeterUnitChangeUploadRowInfoList.IsNullOrEmpty()) fileName += "-검증결과";

                    // 엑셀 파일을 사용자가 저장할 수 있도록 경로 설정
                    string selectedFilePath = UtilUI.SaveFileDialog(Res.common_FileSave, desktopPath,
                        "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", fileName);

                    // A blank path means the user cancelled the save dialog, and it is reported
                    // with an alert instead of being ignored silently.
                    if (string.IsNullOrWhiteSpace(selectedFilePath)) { DialogManager.Alert(this.Overlay, "유효한 파일 경로를 선택하세요!"); return; }

                    // 작업 시작 (TaskCompleteNotification 이용)
                    await RunActionInProgressAsync
                    (
                        async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report($"{Res.common_Begin}");
                            // 파일 다운로드 처리
                            FileInfo fileInfo = Util.ConvertByteArrayToFile(fileData.FileData, selectedFilePath, true);
                            // A null FileInfo means the bytes were not written. The message is
                            // appended to LogStr so that the alert after the progress action shows
                            // it together with the target path.
                            if (fileInfo == null)
                            {
                                LogStr += $"{Res.common_FileSaveFailed}\r\n - fileInfo is NULL\r\n - {selectedFilePath}\r\n";
                                LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                            }
                            else
                            {
                                string successLog = $"{Res.common_FileSave} {Res.common_Success}\r\n- {selectedFilePath}\r\n";
                                LogUtil.AddLog($"{successLog}");
                                // The success toast is shown right after the raw bytes are saved,
                                // before any validation columns are added.
                                ToastAsync(successLog);

                                // When row results exist, the saved workbook is processed a second
                                // time so that the old and new validation status of each row is
                                // added as extra columns.
                                var rowResults = payload.MeterUnitChangeUploadRowInfoList;
                                if (!rowResults.IsNullOrEmpty())
                                {
                                    // 1. 기존 검증결과
                                    List<string> datas_1 = new() { "기존 검증결과" };
                                    // Each column list starts with its header text and then has
                                    // one status display name per row, in row order. For example,
                                    // 3 row results give datas_1 four entries: the header followed
                                    // by three names.
                                    var oldResults = rowResults.Select(i => i.OldValidStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME)!);
                                    if (oldResults.IsNullOrEmpty())
                                    {
                                        var msg = "기존 검증결과 목록이 없습니다!";
                                        LogUtil.AddLog($"{msg}", LogType.ERROR);
                                        Overlay.ToastAsync(msg);
                                    }
                                    else
                                    {
                                        datas_1.AddRange(oldResults);
                                    }

                                    // 2. 신규 검증결과
                                    List<string> datas_2 = new() { "신규 검증결과" };
                                    var newResults = rowResults.Select(i => i.NewValidStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME)!);
                                    if (newResults.IsNullOrEmpty())
                                    {
                                        var msg = "신규 검증결과 목록이 없습니다!";
                                        LogUtil.AddLog($"{msg}", LogType.ERROR);
                                        Overlay.ToastAsync(msg);
                                    }
                                    else
                                    {
                                        datas_2.AddRange(newResults);
                                    }

                                    // The old results go to column index 5 and the new results to
                                    // index 6, both counted the way ResultExcelDown counts them.
                                    var options = new List<(int colIndex, IEnumerable<string> datas)>
                                    {
                                        (5, datas_1),   // 기존 검증결과
                                        (6, datas_2)    // 신규 검증결과
                                    };

                                    // ResultExcelDown reads the FileInfo that was just written and
                                    // writes to selectedFilePath. When it returns false, LogStr is
                                    // replaced with a save-failed message.
                                    var success = UtilExcel.ResultExcelDown(fileInfo.FullName, selectedFilePath, options);
                                    if (!success) LogStr = $"{Res.common_FileSaveFailed}";
                                }
                                else
                                {
                                    // When a record has no row results, this sets a message, so an
                                    // alert appears even though the success toast has already been
                                    // shown.
                                    LogStr = "검증결과 정보가 없습니다!";
                                }
                            }

                            progress?.Report($"{Res.common_End}");
                        }
                        ,
                        Res.common_AttachedFile);

                    // This runs after the progress action has finished and shows whatever LogStr
                    // holds at that point: a save failure, a validation-column failure, or missing
                    // row results.
                    if (!string.IsNullOrWhiteSpace(LogStr)) DialogManager.Alert(this.Overlay, LogStr);
                }
            }
            catch (Exception ee)
            {
                LogUtil.AddLog($"{ee.GetType()}\r\n{ee.Message}\r\n{ee.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region MenoRegister
        /// <summary>
        /// 메모 입력 이벤트 활성화 판단
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterMemo(object obj)
        {
            // Memo registration is enabled only when the parameter is a non-empty sequence of
            // SuyonggaTotalInfoDtoViewModel. A null parameter, any other type, or an empty
            // sequence gives false.
            var payload = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (payload != null)
            {
                if (!payload.IsNullOrEmpty()) return true;
            }
            return false;
        }

        /// <summary>
        /// 메모 입력 이벤트
        /// </summary>
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) return;

                LogUtil.AddLog($"메모등록: obj={obj}");

                var payload = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (payload != null)
                {
                    // This opens the memo board registration menu, passes the selected items as
                    // its load parameter, and waits for the request to finish.
                    await this.Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: payload);
                }
                else
                    this.Overlay.ToastAsync($"{Res.common_NoSelectedItems}");
            }
            catch (Exception ee)
            {
                LogUtil.AddLog($"{ee.GetType()}\r\n{ee.Message}\r\n{ee.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #endregion

        #region Methods
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// The base class loads first. A MenuType parameter starts the first query with the panel's
        /// conditions, any other non-null parameter is handed to QueryAsync as it is, and null runs
        /// no query at all.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // 진입경로 : 메뉴 최초 진입 커맨드 호출 시
            if (loadParam is MenuType)
            {
                var menu = (MenuType)loadParam;
                LogUtil.AddLog("메뉴 초기 진입");

                await QueryAsync(QueryParameterVM);
            }
            // 진입경로 : 메뉴 최초 진입 커맨드 호출 시 null이 아닌데 넘어오는 경우 수동 새로고침 호출 시
            else if (loadParam != null)
            {
                await QueryAsync(loadParam);
            }

            // QueryAsync's finally block always clears LogStr. After either QueryAsync call LogStr
            // is therefore empty, so this alert can show only text that was left in LogStr when no
            // query ran.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog($"{this.LogStr}", LogType.ERROR);
                DialogManager.Alert(this.Overlay, $"{this.LogStr}");
            }
        }

        /// <summary>
        /// The incoming loadParam is ignored and the base reload gets the stored base.LoadParam.
        /// The reload message handler calls this with null and still reloads with the original
        /// parameter.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(base.LoadParam, caller);
        }

        /// <summary>
        /// MessagingService is assigned after the base setup and before the registrations below use
        /// it. Both registrations are keyed to this instance, and Dispose unregisters the same two
        /// message types.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            base.MessagingService = MessagingManager.Instance;

            #region  ◎ [DataReloadRequestMessageWithTarget<MenuType> 애 대한 메시지 수신]
            // Reload messages are broadcast to many screens, so this reloads only when TargetList
            // contains this screen's menu type.
            this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
                // ◎ 이 화면을 대상으로 한 메시지만 수신.
                if (message != null
                    && message.TargetList.Contains(MenuType.계량기_설치변경요청관리_교체목록일괄등록_업로드이력))
                {
                    // Reload
                    await ReLoadAsync(null);
                }
            });
            #endregion

            #region  ◎ [MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel> 애 대한 메시지 수신]
            // The multi-selection message is also matched on this menu type, using TargetMenus
            // instead of TargetList.
            this.MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
               LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
               // ◎ 대상- 공용 조회조건 VM의 경우 : 이 화면을 대상으로 한 메시지만 수신.
               if (message != null
                   && message.TargetMenus.Contains(MenuType.계량기_설치변경요청관리_교체목록일괄등록_업로드이력))
               {
                   var items = message.Items;
               }
           });
            #endregion
        }

        /// <summary>
        /// Dispose runs before base.Destroyed, so the event handlers and message registrations are
        /// removed before the base teardown.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// The disposedValue guard and the disposing flag control whether the eight weak handlers
        /// and the two message registrations added earlier are removed. base.Dispose is called in
        /// every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, EventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    this.MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnCloseRequested()
        { 
            base.OnCloseRequested();
        }

        /// <summary>
        /// 데이터 조회
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            // A query runs only when the parameter is a
            // MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel. Any other
            // value adds a "type mismatch" line to LogStr, separated by a dashed line when LogStr
            // already has text. For example, the string "x" gives "loadParam type mismatch: x",
            // which the alert below then shows.
            try
            {
                // 실행
                if (loadParam is MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel)
                {
                    // 비동기 작업 시작 (TaskCompleteNotification 이용)
                    await this.RunActionInProgressAsync
                    (
                        async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report($"{Res.common_Begin}");

                            if (this.SuyonggaTotalInfoListVM != null)
                            {
                                var tempCurrentPage = this.SuyonggaTotalInfoListVM.CurrentPageIndex;
                                var totalPageCount = this.SuyonggaTotalInfoListVM.TotalPagesCount;
                                if (this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                                {
                                    var tempParam = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                                }
                            }

                            // The request is always for page 1 with 100 rows, and it wraps
                            // QueryParameterVM; loadParam itself is used only for the type check
                            // above.
                            PaginationQueryItemViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel> queryParam = new (PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM);
                            queryParam.AsAsync = false;
                            // The request is stored before it is sent, and ItemsLoaded later
                            // overwrites it with the list's own PageQueryDelegateParameter.
                            this.LastPageQueryParam = queryParam;

                            // 1. [데이터그리드 조회]
                            await Task.Run(() =>
                            {
                                // 데이터 조회 요청 (Paging VM(or IItemsControl) → ViewModelMain 의 DataQuery  / PageQueryCommand > PageQueryDelegate 호출)
                                this.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                            });

                            progress?.Report($"{Res.common_End}");
                        }
                        , Res.common_OnQuery, true
                    );
                }
                else
                {
                    string LogBuf = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(this.LogStr)) this.LogStr = LogBuf;
                    else this.LogStr = this.LogStr + "\r\n---------------\r\n" + LogBuf;
                }

                // IsBusy is cleared before the alert, so the busy state is already off while the
                // alert is shown.
                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog($"{this.LogStr}", LogType.ERROR);
                    DialogManager.Alert(this.Overlay, $"{this.LogStr}");
                }
                return;
            }
            catch (Exception ee)
            {
                LogUtil.AddLog($"{ee.GetType()}\r\n{ee.Message}\r\n{ee.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
                return;
            }
            finally
            {
                // The finally block runs after the normal return and after the catch, so every
                // call ends with LogStr set to "" and IsBusy set to false.
                LogStr = "";
                this.IsBusy = false;
            }
        }
        #endregion

        #region Helper Methods
        #region Series Hour Chart
        /// <summary>
        /// 시 단위 차트 초기화
        /// </summary>
        public SeriesChartViewModel SeriesHourChartInit(IEnumerable<MeteringResultItemDtoViewModel> rowItem)
        {
            // Builds a chart with one DateTime X axis and one numeric Y axis. Any default axes are
            // cleared first, so only these two exist, and the two series bind to them by the
            // property names given. If a step inside the try throws, the exception is logged and
            // the chart is returned as far as it was built.
            var chartVM = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_HOUR, SeriseChartToolTipType.USAGE_TREND_HOUR)
            {
                ChartTitle = ""          // 타이틀
                ,
                ShowLegend = false,      // 차트 범례 표시
                ShowCustomLegend = true
            };
            chartVM.ClearAxesX();
            chartVM.ClearAxesY();

            chartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible
                    , "XDataDateTime"           // 바인딩 속성명
                    , ""                        // 축제목
                    , "dd일/HH시"               // 축표시형식
                    , "dd일/HH시"               // 마우스오버툴팁포맷
            );

            chartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left    // 왼쪽
                , "YDataRxMeterRate"/*원격계침율*/
                , ""                    // 축제목
                , "###0"                // 축표시형식
                , "HH시mm분ss초"        // 차트마우스오버툴팁포맷
                , Visibility.Visible
                );

            try
            {
                // All three projections come from the same rows in the same order, so the Nth x
                // value, the Nth usage value and the Nth pattern value describe the same row.
                IEnumerable<DateTime?> xDataDateTime = rowItem.Select(c => c.MeteringDateTime);

                // Missing values become NaN instead of being dropped, so the series keep one point
                // per row. For example, usages 1.5, null and 2.0 become 1.5, NaN and 2.0 against
                // three timestamps.
                IEnumerable<double?> yDataReceiveRate = rowItem.Select(c => c.MeteringUsage.HasValue ? c.MeteringUsage : double.NaN);

                IEnumerable<double?> yDataMeterRate = rowItem.Select(c => c.MeteringPattern.HasValue ? c.MeteringPattern : double.NaN);

                var ptMetas = rowItem.Select(c => new ToolTipMetadata());

                // FindResource looks each brush up by key in the application resources, and the
                // result is cast to SolidColorBrush because its Color is passed to the series
                // below.
                var usageBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var patternBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

                // The custom legend entries are added here by hand, because ShowLegend is false
                // and ShowCustomLegend is true.
                chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "시단위 사용량", usageBrush, false));
                chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "시단위 사용량(01~05시)", (SolidColorBrush)App.Current.FindResource("MidnightNormalBackgroundBrush"), false));
                chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "사용량패턴", patternBrush, false));

                #region 범례 시리즈
                // XY 시리즈 추가
                {
                    // Usage is drawn as bars and the pattern as a line, and both use the same x
                    // values and the same empty tooltip metadata.
                    chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble,
                        xDataDateTime, yDataReceiveRate, ptMetas,
                        ChartGraphType.Bar, usageBrush, usageBrush.Color,
                        "사용량", "", "", false);
                    chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble,
                        xDataDateTime, yDataMeterRate, ptMetas,
                        ChartGraphType.Line, patternBrush, patternBrush.Color,
                        "사용량 패턴", "", "", false);
                }
                #endregion

                return chartVM;
            }
            catch (Exception ee)
            {
                LogUtil.AddLog($"{ee.GetType()}\r\n{ee.Message}\r\n{ee.StackTrace}", LogType.ERROR);
                return chartVM;
            }
        }
        #endregion
        #endregion

        #region Event Handler
        /// <summary>
        /// Only a failed run does anything here: its Reason is shown in an alert queued through
        /// BeginInvoke. A successful run is ignored.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;
                BeginInvoke(() => DialogManager.Alert(this.Overlay, errLog));
            }
        }
        /// <summary>
        /// This runs when the list has loaded a page. It records the request that produced the page
        /// as LastPageQueryParam and refreshes the status text in PaginationInfo.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)     // no binding
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (this.SuyonggaTotalInfoListVM != null)
            {
                var newItemCount = this.SuyonggaTotalInfoListVM.Items.Count();

                // 이전 페이지 조회조건 저장
                if (this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                    this.LastPageQueryParam = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;

                // Toggling DynamicColumnNoti changes its value on every load, so a change
                // notification fires even though the empty header sequence assigned above is the
                // same each time.
                if (!this.SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                {
                    // disable UI 요소 구성
                    IEnumerable<object> disableUIElements = Enumerable.Empty<object>();

                    this.SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence = disableUIElements;
                    // 변경 노티에 변경횟수 표시
                    this.SuyonggaTotalInfoListVM.DynamicColumnNoti = !this.SuyonggaTotalInfoListVM.DynamicColumnNoti;
                }
                // The status text shows how many items were loaded and adds the word
                // "AttachedData" only when the list carries attached data.
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {newItemCount}항목 / {((this.SuyonggaTotalInfoListVM.AttachedData == null) ? null : $"AttachedData")} ";
            }
        }

        /// <summary>
        /// This handler and the other empty handlers below are there only as targets for the
        /// weak-event subscriptions made in the constructor.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only the first selected item is used. Its status and step names are shown as
        /// "status/step", and it becomes SelectedSuyongga. An empty selection leaves the previous
        /// SelectedSuyongga in place.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var singleItem = e.Items.FirstOrDefault();
            if (singleItem != null)
            {
                this.SuyonggaTotalInfoListVM.PaginationInfo = singleItem.Payload.UploadStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME) + $"/" + singleItem.Payload.UploadStep.GetDisplayAttributeInfo(DisplayAttrType.NAME);

                // 선택된 수용가 정보 업데이트
                SelectedSuyongga = singleItem.Payload;
            }
        }

        /// <summary>
        /// The status text lists the status names of all checked rows, combined by AggregatedPrint.
        /// It is recomputed from CheckedItems rather than from the event's own items.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            this.SuyonggaTotalInfoListVM.PaginationInfo = this.SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.UploadStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME)!).AggregatedPrint();
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {

        }

        private async void CellDoubleClick(object sender, ItemsControlViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel, MeterUnitChangeUploadInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }
        #endregion
    }
}
