/*
 * Holds the state and commands for a screen that files, lists, approves and rejects
 * install-transfer requests, where data moves from a base suyongga to a target suyongga. The user
 * picks both through two SuyonggaSearchViewModel instances. Their DataItemSelected handlers store
 * the picks in QueryParameterVM and set validation flags. The computed IsRequestEnable reads those
 * flags. OnRequest turns the shared RequestRmUnitMaintenance record into one submission through
 * MainVM. The paged request list is filled by QueryAsync through the list VM's PageQueryDelegate.
 * After a successful request, approve or reject, a DataReloadRequestMessageWithTarget is sent; the
 * handler registered in InitMessaging answers it by calling ReLoadAsync. Handlers attached with
 * WeakEventManager in the constructor are detached in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using CommunityToolkit.Mvvm.Input;

using LanvoRix;
using FensaTia;
using EldaVio;
using ObvoTo;
using DorleZo;

using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// 설치변경요청관리 - 설치이전 VM
    /// </summary>
    public class InstallChangeReqestManagementByInstallTransferViewModel : DialogViewModel
    {
        /// <summary>
        /// Main VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 고객사
        /// </summary>
        private ServerCode _customerSite;
        /// <summary>
        /// Set once in the constructor from MainVM.CustomerSite. SetProperty raises PropertyChanged
        /// only when the new value differs from the stored one.
        /// </summary>
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set { SetProperty(ref _customerSite, value); }
        }

        /// <summary>
        /// 고객사명
        /// </summary>
        private string _customerSiteName;
        /// <summary>
        /// Copied from MainVM.CustomerSiteName in the constructor, next to CustomerSite, so the
        /// view can show the site name without going through MainVM.
        /// </summary>
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set { SetProperty(ref _customerSiteName, value); }
        }

        /// <summary>
        /// Starts as an empty sequence rather than null, so bindings and LINQ callers have
        /// something to enumerate before LoadAsync assigns initParam.ProjectList.
        /// </summary>
        private IEnumerable<ProjectInfoDtoViewModel> _projectList = Enumerable.Empty<ProjectInfoDtoViewModel>();
        /// <summary>
        /// 프로젝트 목록
        /// </summary>
        public IEnumerable<ProjectInfoDtoViewModel> ProjectList
        {
            get { return _projectList; }
            set { SetProperty(ref _projectList, value); }
        }

        private ProjectInfoDtoViewModel _selectedProject;
        /// <summary>
        /// 선택된 프로젝트
        /// </summary>
        public ProjectInfoDtoViewModel SelectedProject
        {
            get { return _selectedProject; }
            set
            {
                // The sync into QueryParameterVM runs only when SetProperty reports a real change,
                // so assigning the same project again leaves QueryParameterVM.ProjectId alone.
                if (SetProperty(ref _selectedProject, value))
                {
                    // A null selection writes 0 into QueryParameterVM.ProjectId, so the query
                    // parameters never keep the id of a project that is no longer selected.
                    if (_selectedProject == null)
                    {
                        // QueryParameter에 싱크 : Null이 되면 QueryParameter에도 null 처리
                        QueryParameterVM.ProjectId = 0;
                    }
                    else
                    {
                        // LoadAsync assigns QueryParameterVM.ProjectId again from initParam right
                        // after setting this property, so on first entry that value wins over the
                        // one written here.
                        QueryParameterVM.ProjectId = _selectedProject.ProjectId;
                    }
                }
            }
        }

        /// <summary>
        /// Created in the constructor. Its DataItemSelected event runs DataItemSelected, which sets
        /// QueryParameterVM.SelectedBaseSuyongga and the base validation flags.
        /// </summary>
        private SuyonggaSearchViewModel _baseSuyonggaSearchVM;
        /// <summary>
        /// 기준 수용가 검색 VM
        /// </summary>
        public SuyonggaSearchViewModel BaseSuyonggaSearchVM
        {
            get { return _baseSuyonggaSearchVM; }
            set { SetProperty(ref _baseSuyonggaSearchVM, value); }
        }

        /// <summary>
        /// Created in the constructor with IsActive set. Its DataItemSelected event runs
        /// DataItemSelectedByTargetSuyonggaSearch. The base handler may narrow its ProjectId, reset
        /// it to 0, or clear its selection.
        /// </summary>
        private SuyonggaSearchViewModel _targetSuyonggaSearchVM;
        /// <summary>
        /// 대상 수용가 검색 VM
        /// </summary>
        public SuyonggaSearchViewModel TargetSuyonggaSearchVM
        {
            get { return _targetSuyonggaSearchVM; }
            set { SetProperty(ref _targetSuyonggaSearchVM, value); }
        }

        /// <summary>
        /// Set only by the two selection handlers. It compares the SuyPkMain strings of the
        /// selected base and target, and two blank keys count as not equal.
        /// </summary>
        private bool _isBaseTargetSuyonggaEqual;
        /// <summary>
        /// 기준/대상 수용가 동일여부 <br/>
        /// true: 동일
        /// </summary>
        public bool IsBaseTargetSuyonggaEqual
        {
            get { return _isBaseTargetSuyonggaEqual; }
            set
            {
                // IsRequestEnable has no setter and is recomputed on every read, so each input
                // flag has to raise its PropertyChanged by hand. Without this call the request
                // button binding would keep a stale value.
                if (SetProperty(ref _isBaseTargetSuyonggaEqual, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// True only when the base build status is AS점검 or 설치완료. It starts false, so
        /// IsRequestEnable is false until a base suyongga has been selected and judged.
        /// </summary>
        private bool _isBaseSuyonggaValidByBuildStatus;
        /// <summary>
        /// 기준 수용가 유효성(건물상태가 설치중, 설치완료인지) <br/>
        /// true: 유효성만족함
        /// </summary>
        public bool IsBaseSuyonggaValidByBuildStatus
        {
            get { return _isBaseSuyonggaValidByBuildStatus; }
            set
            {
                if (SetProperty(ref _isBaseSuyonggaValidByBuildStatus, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// Stays null until the base selection handler assigns true or false. It is not one of the
        /// inputs that IsRequestEnable reads.
        /// </summary>
        private bool? _isBaseSuyonggaInstalled = null;
        /// <summary>
        /// 기준 수용가 설치여부(건물상태가 설치중, 설치완료인지 판단) <br/>
        /// true: 설치완료
        /// </summary>
        public bool? IsBaseSuyonggaInstalled
        {
            get { return _isBaseSuyonggaInstalled; }
            set
            {
                if (SetProperty(ref _isBaseSuyonggaInstalled, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// Defaults to true, unlike the target counterpart. Before any base selection
        /// IsRequestEnable is still false, because IsBaseSuyonggaValidByBuildStatus starts false.
        /// </summary>
        private bool _isBaseSuyonggaValidByCaliCodeAndMeterType = true;
        /// <summary>
        /// 기준 수용가 유효성(검침방식코드, 계량기타입 판단하여 실통, 수전이 AMR인 경우가 유효성을 충족하는지) <br/>
        /// true: 유효성 만족함
        /// </summary>
        public bool IsBaseSuyonggaValidByCaliCodeAndMeterType
        {
            get { return _isBaseSuyonggaValidByCaliCodeAndMeterType; }
            set
            {
                if (SetProperty(ref _isBaseSuyonggaValidByCaliCodeAndMeterType, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// False when the target build status is 사업제외 or nothing is selected, true for every other
        /// status.
        /// </summary>
        private bool _isTargetSuyonggaValidByBuildStatus;
        /// <summary>
        /// 타겟 수용가 유효성(건물상태로 판단) <br/>
        /// true: 유효성 만족함
        /// </summary>
        public bool IsTargetSuyonggaValidByBuildStatus
        {
            get { return _isTargetSuyonggaValidByBuildStatus; }
            set
            {
                if (SetProperty(ref _isTargetSuyonggaValidByBuildStatus, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// IsRequestEnable tests this with == true, so both null and false count as not installed.
        /// In that case the base calibration and meter check is skipped.
        /// </summary>
        private bool? _isTargetSuyonggaInstalled = null;
        /// <summary>
        /// 타겟 수용가 설치여부(건물상태가 설치중, 설치완료인지 판단) <br/>
        /// true: 설치완료
        /// </summary>
        public bool? IsTargetSuyonggaInstalled
        {
            get { return _isTargetSuyonggaInstalled; }
            set
            {
                if (SetProperty(ref _isTargetSuyonggaInstalled, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// Starts false, so IsRequestEnable stays false until a target is selected whose
        /// calibration code is not faucet closure and whose meter type is AMR.
        /// </summary>
        private bool _isTargetSuyonggaValidByCaliCodeAndMeterType;
        /// <summary>
        /// 타겟 수용가 유효성(검침방식코드, 계량기타입 판단하여 실통, 수전이 AMR인 경우가 유효성을 충족하는지) <br/>
        /// true: 유효성 만족함
        /// </summary>
        public bool IsTargetSuyonggaValidByCaliCodeAndMeterType
        {
            get { return _isTargetSuyonggaValidByCaliCodeAndMeterType; }
            set
            {
                if (SetProperty(ref _isTargetSuyonggaValidByCaliCodeAndMeterType, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// Exposed for binding. None of the handlers shown assigns it.
        /// </summary>
        private string _baseTargetSuyonggaInvalidMessage;
        /// <summary>
        /// 기준/대상 수용가 유효성 메세지
        /// </summary>
        public string BaseTargetSuyonggaInvalidMessage
        {
            get { return _baseTargetSuyonggaInvalidMessage; }
            set { SetProperty(ref _baseTargetSuyonggaInvalidMessage, value); }
        }

        /// <summary>
        /// Scratch storage only. The getter overwrites it on every read, so setting the field
        /// directly has no lasting effect.
        /// </summary>
        private bool _isRequestEnable = false;
        /// <summary>
        /// 신청 가능여부 <br/>
        /// true: 신청버튼 활성화
        /// </summary>
        public bool IsRequestEnable
        {
            // Begins at true and takes the first failing rule in order. For example, base build
            // status valid, target calibration valid, target installed and base calibration
            // invalid gives false. The same case with the target not installed gives true, unless
            // base and target are the same suyongga.
            get
            {
                _isRequestEnable = true;
                if (!IsBaseSuyonggaValidByBuildStatus)
                {
                    // 기준 수용가 건물상태 유효성 불만족
                    _isRequestEnable = false;
                }
                else if (!IsTargetSuyonggaValidByCaliCodeAndMeterType)
                {
                    // 대상 수용가 검침방식/계량기 유효성 불만족
                    _isRequestEnable = false;
                }
                else if (IsTargetSuyonggaInstalled == true && !IsBaseSuyonggaValidByCaliCodeAndMeterType)
                {
                    // 대상 설치여부 true(건물상태==설치완료)에서, 기준 수용가 검침방식/계량기 유효성 불만족
                    // ※ 대상이 설치 아닐 경우는 이전(Transfer)의 의미가 없으니 기준 유효성 검증 하지 않음
                    _isRequestEnable = false;
                }
                else if (IsBaseTargetSuyonggaEqual == true)
                {
                    // 기준과 타겟 수용가가 같을 경우
                    _isRequestEnable = false;
                }

                return _isRequestEnable;
            }
        }

        private bool _isAutoAuthSelected = false;
        /// <summary>
        /// 자동승인 선택여부
        /// </summary>
        public bool IsAutoAuthSelected
        {
            get { return _isAutoAuthSelected; }
            set { SetProperty(ref _isAutoAuthSelected, value); }
        }

        private bool _isIncludeRemoteUnitInfo = true;
        /// <summary>
        /// 단말기정보 포함
        /// </summary>
        public bool IsIncludeRemoteUnitInfo
        {
            get { return _isIncludeRemoteUnitInfo; }
            set { SetProperty(ref _isIncludeRemoteUnitInfo, value); }
        }

        private bool _isIncludeInstallPhotos = true;
        /// <summary>
        /// 설치사진 포함
        /// </summary>
        public bool IsIncludeInstallPhotos
        {
            get { return _isIncludeInstallPhotos; }
            set { SetProperty(ref _isIncludeInstallPhotos, value); }
        }

        private bool _isIncludeRegulerMeteringValues = false;
        /// <summary>
        /// 정기검침값 포함
        /// </summary>
        public bool IsIncludeRegulerMeteringValues
        {
            get { return _isIncludeRegulerMeteringValues; }
            // Assigning the same value again returns false from SetProperty, so the notice appears
            // only when the value changes.
            set
            {
                // Only a change to true shows the notice that every regular metering value of the
                // unit will be moved. Turning it off is silent.
                if (SetProperty(ref _isIncludeRegulerMeteringValues, value))
                    if (_isIncludeRegulerMeteringValues)
                    {
                        // 단말기의 정기검침값 전체 이전주의 안내(토스트메시지)
                        var ov = ParentViewModel as IOverlay ?? Overlay;
                        // The toast goes to the parent when it implements IOverlay and to this
                        // VM's own Overlay otherwise. It is not awaited, so the setter returns at
                        // once.
                        ov?.ToastAsync("단말기의 정기검침값 전체가 이전 됩니다");
                    }
            }
        }

        /// <summary>
        /// Defaults to true through the field, so the restore notice appears only when the user
        /// turns the option back on after clearing it.
        /// </summary>
        private bool _isRestorePrevRemoteUnit = true;
        /// <summary>
        /// 이전 단말기로 복구(=신규설치 복구)
        /// </summary>
        public bool IsRestorePrevRemoteUnit
        {
            get { return _isRestorePrevRemoteUnit; }
            set
            {
                // As with the metering values option, only a real change to true shows a toast.
                // This one says the base unit information will be restored to the previous unit.
                if (SetProperty(ref _isRestorePrevRemoteUnit, value))
                    if (_isRestorePrevRemoteUnit)
                    {
                        var ov = ParentViewModel as IOverlay ?? Overlay;
                        ov?.ToastAsync("기준 수용가 단말기 정보를 이전 단말기 정보로 복구합니다");
                    }
            }
        }

        /// <summary>
        /// Not one of the three items OnRequest requires. If it is the only option selected,
        /// OnRequest still refuses with the minimum-selection toast.
        /// </summary>
        private bool _isIncludeMeteringHistory = false;
        /// <summary>
        /// 검침이력 포함
        /// </summary>
        public bool IsIncludeMeteringHistory
        {
            get { return _isIncludeMeteringHistory; }
            set { SetProperty(ref _isIncludeMeteringHistory, value); }
        }

        private bool _isRequestAreaVisible = true;
        /// <summary>
        /// 신청영역 표시 여부
        /// </summary>
        public bool IsRequestAreaVisible
        {
            get { return _isRequestAreaVisible; }
            set { SetProperty(ref _isRequestAreaVisible, value); }
        }

        /// <summary>
        /// The single request record this VM submits. The selection handlers fill its original and
        /// target SuyPkMain values and keys, and OnRequest refreshes its keys, flags and dates
        /// before sending it.
        /// </summary>
        private HistoryByRmUnitMaintenanceDtoViewModel _requestRmUnitMaintenance;
        /// <summary>
        /// 이력관리(신청)
        /// </summary>
        public HistoryByRmUnitMaintenanceDtoViewModel RequestRmUnitMaintenance
        {
            get { return _requestRmUnitMaintenance; }
            set { SetProperty(ref _requestRmUnitMaintenance, value); }
        }

        /// <summary>
        /// Shared by QueryAsync, the Excel export and both selection handlers. Dispose disposes it
        /// and sets it to null, which is why the selection handlers test it for null first.
        /// </summary>
        private InstallChangeManagementQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// 설치 요청관리 쿼리 파라미터 VM
        /// </summary>
        public InstallChangeManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }

        private ColumnSelectorViewModel _columnSelectorVM;
        /// <summary>
        /// 컬럼선택기 VM
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get { return _columnSelectorVM; }
            set { SetProperty(ref _columnSelectorVM, value); }
        }

        /// <summary>
        /// Flipped by OnSelectColumn on each invocation, so the same command both opens and closes
        /// the column selector.
        /// </summary>
        private bool _columnSelectorVisible;
        /// <summary>
        /// 컬럼 선택창 펼침여부
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get { return _columnSelectorVisible; }
            set { SetProperty(ref _columnSelectorVisible, value); }
        }

        private bool _showBookMarkGroupPopup = false;
        /// <summary>
        /// 즐겨찾기 항목 설정 팝업 표시여부
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get { return _showBookMarkGroupPopup; }
            set { SetProperty(ref _showBookMarkGroupPopup, value); }
        }

        private bool _hasOnlyRemoveItems = false;
        /// <summary>
        /// 즐겨찾기 제거될 항목만 있는 경우
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get { return _hasOnlyRemoveItems; }
            set { SetProperty(ref _hasOnlyRemoveItems, value); }
        }

        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        /// <summary>
        /// 즐겨찾기에 등록될 수용가 목록
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
            set
            {
                // A non-empty list opens the bookmark group popup and a null or empty list closes
                // it. Only a real change of the reference runs this logic.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    if (SuyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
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

        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        /// <summary>
        /// 즐겨찾기에서 제거될 수용가 목록
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get { return _suyonggaInfoListToBookmarkRemove; }
            set
            {
                // HasOnlyRemoveItems reads ShowBookMarkGroupPopup at the moment this is set, so
                // the add list has to be assigned first. For example, an empty add list and two
                // items to remove give true, while a non-empty add list gives false.
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (SuyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        HasOnlyRemoveItems = !(ShowBookMarkGroupPopup);
                    }
                }
            }
        }

        /// <summary>
        /// Starts true, but the constructor sets it to false for this screen. OnExcelExport and
        /// CanExcelExport do not read it themselves.
        /// </summary>
        private bool _isExcelExportEnabled = true;
        /// <summary>
        /// EXCEL 출력기능 활성화여부
        /// </summary>
        public bool IsExcelExportEnabled
        {
            get { return _isExcelExportEnabled; }
            set { SetProperty(ref _isExcelExportEnabled, value); }
        }

        private bool _isShowMemoEnabled;
        /// <summary>
        /// 메모보기 활성화여부
        /// </summary>
        public bool IsShowMemoEnabled
        {
            get { return _isShowMemoEnabled; }
            set { SetProperty(ref _isShowMemoEnabled, value); }
        }

        private bool _isRegisterMemoEnabled;
        /// <summary>
        /// 메모등록 활성화여부
        /// </summary>
        public bool IsRegisterMemoEnabled
        {
            get { return _isRegisterMemoEnabled; }
            set { SetProperty(ref _isRegisterMemoEnabled, value); }
        }

        private bool _isMeterHistoryByDayEnabled;
        /// <summary>
        /// 검침이력(Day) 활성화여부
        /// </summary>
        public bool IsMeterHistoryByDayEnabled
        {
            get { return _isMeterHistoryByDayEnabled; }
            set { SetProperty(ref _isMeterHistoryByDayEnabled, value); }
        }

        private bool _isRegisterASEnabled;
        /// <summary>
        /// AS등록 활성화여부
        /// </summary>
        public bool IsRegisterASEnabled
        {
            get { return _isRegisterASEnabled; }
            set { SetProperty(ref _isRegisterASEnabled, value); }
        }

        private ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel> _installChangeRequestListVM;
        /// <summary>
        /// 설치 요청 목록 VM
        /// </summary>
        public ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel> InstallChangeRequestListVM
        {
            get { return _installChangeRequestListVM; }
            set { SetProperty(ref _installChangeRequestListVM, value); }
        }

        private HistoryByRmUnitMaintenanceDtoViewModel _selectedInstallChangeRequest;
        /// <summary>
        /// 선택된 수용가정보
        /// </summary>
        public HistoryByRmUnitMaintenanceDtoViewModel SelectedInstallChangeRequest
        {
            get { return _selectedInstallChangeRequest; }
            set { SetProperty(ref _selectedInstallChangeRequest, value); }
        }

        /// <summary>
        /// QueryAsync sets it to a page-1, 100-row query. ItemsLoaded replaces it with the list
        /// VM's PageQueryDelegateParameter whenever that is not null.
        /// </summary>
        private PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// 마지막 페이지에 대한 조회쿼리 파라미터
        /// </summary>
        public PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }

        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        /// <summary>
        /// 그리드 컬럼 기본값 필터 목록 VM
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get { return _dataGridColumnFilterListVM; }
            set { SetProperty(ref _dataGridColumnFilterListVM, value); }
        }

        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        /// <summary>
        /// 선택된 그리드 컬럼 Type 목록
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get { return _checkedDataGridColumnTypeList; }
            set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
        }

        /// <summary>
        /// Set by QueryAsync. It is true only when the current query filter's selected request
        /// result is 요청, because only pending requests are meant to be approved or rejected.
        /// </summary>
        private bool _isUseApproveAndReject;
        /// <summary>
        /// 승인 거절 가능여부
        /// </summary>
        public bool IsUseApproveAndReject
        {
            get { return _isUseApproveAndReject; }
            set { SetProperty(ref _isUseApproveAndReject, value); }
        }

        /// <summary>
        /// Replaced with a new list at the start of each export. Each entry is one Excel row,
        /// mapping column captions to cell text, and is built by ExcelConvertManager.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        /// <summary>
        /// 엑셀 카드뷰 연동 리스트
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }

        private RelayCommand<object> _selectColumnCommand;
        /// <summary>
        /// Each command is created lazily on first access through ??= and then cached, so later
        /// reads return the same instance and its CanExecute delegate.
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);

        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);

        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

        private RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);

        private RelayCommand<object> _requestCommand;
        public ICommand RequestCommand => _requestCommand ??= new RelayCommand<object>(OnRequest, CanRequest);

        private RelayCommand<object> _approveCommand;
        public ICommand ApproveCommand => _approveCommand ??= new RelayCommand<object>(OnApprove, CanApprove);

        private RelayCommand<object> _rejectCommand;
        public ICommand RejectCommand => _rejectCommand ??= new RelayCommand<object>(OnReject, CanReject);


        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public InstallChangeReqestManagementByInstallTransferViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // The order matters in what follows: QueryParameterVM must exist before the commands
            // are handed to it, and the search VMs must exist before their events are hooked. The
            // list VM also needs MainVM for its page query delegate.
            WhoAmI = "설치변경요청관리 - 설치이전 VM";

            // Takes the singleton ViewModelMain. UserInfo, CustomerSite and CustomerSiteName are
            // copied from it here and are not refreshed later.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;

            // Reading QueryCommand and ExcelExportCommand here creates them, so the query panel's
            // buttons run this VM's OnQuery and OnExcelExport.
            QueryParameterVM = new InstallChangeManagementQueryParameterDtoViewModel(this);
            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 460;
            QueryParameterVM.QueryCommand = QueryCommand;
            QueryParameterVM.ExcelExportCommand = ExcelExportCommand;

            // Pre-fills the request record with 설치이전, 요청 and the requesting user. OnRequest writes
            // the same values again at submit time.
            RequestRmUnitMaintenance = new HistoryByRmUnitMaintenanceDtoViewModel(this)
            {
                TaskType = TaskType.설치이전,
                TaskStatus = ReqTaskStatus.요청,
                ReqUserSeqId = UserInfo.UserSeqId,
                ReqUserInfo = UserInfo,
            };

            // 기준 수용가 검색 
            BaseSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = true,
                LayoutType = ControlLayoutType.VERTICAL_NARROW,
                Title = "기준\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true
            };

            // The weak subscription lets the search VM raise events without keeping this VM alive.
            // Dispose removes the same handler by the same event name.
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(BaseSuyonggaSearchVM, "DataItemSelected", DataItemSelected);

            // 대상 수용가 검색
            TargetSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = false,
                LayoutType = ControlLayoutType.VERTICAL_NARROW,
                Title = "대상\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true,
                IsActive = true,
                IsAllFaucetTargetedVisible = true
            };
            // For a user with AsCompanyRole, the all-faucet option on the target search is hidden
            // again after being turned on above.
            if (UserInfo.AsCompanyRole)
            {
                // 관리사업자 로그인일 경우 활성화해서 지우기 실행하지 않기
                TargetSuyonggaSearchVM.IsAllFaucetTargetedVisible = false;
            }

            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(TargetSuyonggaSearchVM, "DataItemSelected", DataItemSelectedByTargetSuyonggaSearch);

            #region 기능별 권한 여부
            this.IsMeterHistoryByDayEnabled = true;
            this.IsRegisterMemoEnabled = true;
            this.IsShowMemoEnabled = true;
            this.IsRegisterASEnabled = true;
            // Memo, AS and daily history actions are enabled. Export is turned off for this screen
            // through this flag only.
            this.IsExcelExportEnabled = false; // 설치이전은 출력기능 비활성화
            #endregion

            #region 설치 요청 목록
            if (InstallChangeRequestListVM == null)
            {
                // The list VM is created with ParentViewModel rather than this as its parent.
                // Paging goes through MainVM.DataQueryInstallChangeByRequestManagementList, which
                // QueryAsync triggers through PageQueryCommand.
                InstallChangeRequestListVM = new ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>(this.ParentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item =>
                    {
                        return item.RmMaintenanceKey;
                    },
                    GetItemCategoryDelegate = item =>
                    {
                        return item.RmMaintenanceKey ?? "";
                    },
                    PageQueryDelegate = MainVM.DataQueryInstallChangeByRequestManagementList
                };
                // Client-side filter over loaded rows: a blank SearchKeyword shows every row,
                // otherwise a case-insensitive substring match on RmMaintenanceKey decides. For
                // example, the keyword "AB" keeps key "xab12", and a null key is matched as an
                // empty string.
                InstallChangeRequestListVM.Filter = (obj) =>
                {
                    if (obj is HistoryByRmUnitMaintenanceDtoViewModel item)
                    {
                        var regiterNo = InstallChangeRequestListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(regiterNo))
                            return true;
                        else
                        {
                            return ((item.RmMaintenanceKey ?? "").ToLower().Contains(regiterNo.ToLower()));
                        }
                    }
                    else
                    {
                        return true;
                    }
                };
                // InitiaizeVM runs before LoadAsync. LoadAsync is started without being awaited,
                // so the constructor finishes while the list loads.
                InstallChangeRequestListVM.InitiaizeVM();
                InstallChangeRequestListVM.LoadAsync();

                // Shares this VM's memo command with the list, so the list's memo action goes
                // through CanShowMemo and OnShowMemo.
                InstallChangeRequestListVM.ShowMemoCommand = ShowMemoCommand;

                // Seven list events are hooked weakly. Each one has a matching RemoveHandler in
                // Dispose, so a new event added here needs its removal added there too.
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, RunResultEventArgs>.AddHandler(InstallChangeRequestListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, EventArgs>.AddHandler(InstallChangeRequestListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(InstallChangeRequestListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // 초기 진입 시, 첫 번째 항목 선택 상태로 설정
                SelectedInstallChangeRequest = InstallChangeRequestListVM.SelectedItem?.Payload;
            }
            #endregion

            // 그리드 컬럼 기본값 관련
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.설치관리_설치변경요청관리_설치이전);

            // 컬럼선택 Selector
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 380,
            };
        }

        /// <summary>
        /// 매뉴얼 이동 허용여부
        /// </summary>
        public override bool CanManualView(object obj)
        {
            // No extra rule is added. The base decides whether the manual can be opened.
            return base.CanManualView(obj);
        }

        /// <summary>
        /// 매뉴얼 이동페이지 열기 처리
        /// </summary>
        /// <param name="obj"></param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, asks the overlay to open the web manual menu at
            // ManualLinkUrl, with no return menu and no parameter VM.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }

        #region Command

        private bool CanSelectColumn(object obj)
        {
            return true;
        }

        /// <summary>
        /// 컬럼 선택기 열기
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectColumn(object obj)
        {
            try
            {
                // 처리가능여부 확인
                if (!CanSelectColumn(obj))
                    return;

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                // Logs the state before flipping it, so the log shows the value from before the
                // toggle.
                ColumnSelectorVisible = !ColumnSelectorVisible;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanShowMemo(object obj)
        {
            // Accepts a non-empty collection of rows or a single row. Null, an empty collection or
            // any other type returns false, and OnShowMemo then does nothing.
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> multiItem)
            {
                if (!multiItem.IsNullOrEmpty())
                    return true;
            }
            else if (obj is HistoryByRmUnitMaintenanceDtoViewModel item)
            {
                return true;
            }

            return false;
        }

        private async void OnShowMemo(object obj)
        {
            try
            {
                // 처리가능여부 확인
                if (!CanShowMemo(obj))
                    return;

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                // For a collection, the checks use the list VM's CheckedRawItems rather than the
                // passed collection. With nothing checked it shows the no-selection toast, and
                // with more than one checked it shows the single-item-only toast.
                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> multiItem)
                {
                    if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        var ov = ParentViewModel as IOverlay ?? Overlay;
                        ov?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    if (InstallChangeRequestListVM.CheckedRawItems.Count() > 1)
                    {
                        var ov = ParentViewModel as IOverlay ?? Overlay;
                        ov?.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var item = InstallChangeRequestListVM.CheckedRawItems.FirstOrDefault();
                }
                else if (!(obj is HistoryByRmUnitMaintenanceDtoViewModel))
                {
                    var ov = ParentViewModel as IOverlay ?? Overlay;
                    ov?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// EXCEL 출력
        /// </summary>
        /// <param name="obj"></param>
        private async void OnExcelExport(object obj)
        {
            try
            {
                // 처리가능여부 확인
                if (!CanExcelExport(obj))
                    return;

                // Returns before any dialog when the loaded page has no rows, so no empty file is
                // offered in the current-page case.
                if (InstallChangeRequestListVM.Items.Count == 0)
                {
                    var ov = ParentViewModel as IOverlay ?? Overlay;
                    ov?.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // A new list for each export keeps rows from an earlier export out of this one.
                dics = new List<Dictionary<string, string>>(); //EXCEL출력에 쓰이는 리스트


                // Three custom buttons: current, all, cancel. Only OK and APPLY are handled below,
                // so cancelling or closing falls through with no action.
                DialogReturnType? result = DialogManager.ConfirmAlt(Overlay,
                    Localization.Res.app_ExcelExportTypeQuestion, altButtonTextList: new List<string> { "현재", "전체", "취소" },
                    iconType: MessageBoxIconType.INFO);

                // OK corresponds to the first button, "현재", which exports only the rows
                // currently loaded in the list.
                if (result.Value == DialogReturnType.OK)
                {
                    #region 현재
                    // An empty path means the save dialog was cancelled, and the method returns
                    // before any busy overlay is shown.
                    string filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_설치이전_현재");
                    if (String.IsNullOrEmpty(filepath))
                        return;

                    // Busy : UI 바인딩 프로퍼티처리(wrapInProgress파라미터 false처리)
                    // UI Overlay : fullOverlay 파라미터(true, false 모두 gif는 화면전면에 출력, false처리하면 wrap border만 에니메이션처리)
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        // Rows are built on a worker thread. Fixed columns come first. Then, for
                        // each checked grid column, the first pair from CheckColumnByHistoryDic is
                        // added in one pass and the last pair in a second pass.
                        await Task.Run(() =>
                        {
                            foreach (var row in InstallChangeRequestListVM.Items.Select(c => c.Payload))
                            {
                                var keyValuePairs = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_설치이전, keyValuePairs, row);
                                if (ColumnSelectorVM != null)
                                {
                                    keyValuePairs.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                            .Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                    keyValuePairs.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                            .Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                                }

                                dics.Add(keyValuePairs);
                            }
                        });
                        // The collected dictionaries become a DataTable, which is written in pages
                        // to the chosen path under the sheet name given.
                        System.Data.DataTable dt = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "설치변경요청관리_설치이전", null, dt);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    }, message: "");
                    #endregion
                }
                else if (result.Value == DialogReturnType.APPLY)
                {
                    #region 전체
                    // This path exports every page. It runs when the dialog returns Apply.
                    string filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_설치이전_전체");
                    if (String.IsNullOrEmpty(filepath))
                        return;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin ?? ""}");

                        // 500페이지로 끊어서 조회함.
                        int totalpage = (int)Math.Ceiling((double)InstallChangeRequestListVM.TotalItemsCount / 500);
                        // IEnumerable 지연실행. 밑에 foreach문 사용해야 페이지 숫자만큼 for실행함. 
                        var pages = Enumerable.Range(1, totalpage);
                        // Pages hold 500 rows. For example, a TotalItemsCount of 1234 gives
                        // ceiling(2.468) = 3 pages, and a count of 0 gives no pages, so an empty
                        // dics is written.
                        foreach (var page in pages)
                        {
                            // Each page query reuses the live QueryParameterVM, so the export
                            // follows the filters currently on screen rather than the rows loaded
                            // in the grid.
                            var queryParam = new PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, page, 500, QueryParameterVM)
                            {
                                AsAsync = true,
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");

                            var queryResult = await MainVM.DataQueryInstallChangeByRequestManagementList(queryParam, false);
                            // A page whose query fails stops the export with an alert, and no
                            // file is written.
                            if (!queryResult.QueryResult.IsSuccess)
                            {
                                // The alert text gathers the error log, result code, display error
                                // code and reason. BeginInvoke puts the alert on the UI dispatcher
                                // from inside the progress callback.
                                string errLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                this.BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            if (queryResult.QueryResult.IsSuccess)
                            {
                                // Only the rows of this page are converted. The same
                                // fixed-plus-checked-column layout as the current-page export
                                // keeps both files' columns the same.
                                var cntList = queryResult.ResultData.Items;
                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                                if (!cntList.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in cntList)
                                        {
                                            var keyValuePairs = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_설치이전, keyValuePairs, row);
                                            if (ColumnSelectorVM != null)
                                            {
                                                keyValuePairs.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                                        .Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                                keyValuePairs.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                                        .Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                                            }

                                            dics.Add(keyValuePairs);
                                        }
                                    });
                                }
                            }
                            // A 100 ms pause after each page, so a three-page export adds about
                            // 0.3 s in total.
                            await Task.Delay(100); // 0.1초 멈춤
                        }

                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // The table is built and saved only after every page succeeds. The
                        // progress text changes first, and a 10 ms delay comes before the save
                        // starts.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "설치변경요청관리_설치이전");
                    }, message: "");
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// 조회
        /// </summary>
        /// <param name="obj"></param>
        private async void OnQuery(object obj)
        {
            try
            {

                // 처리가능여부 확인
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");

                // The command parameter is logged but not used. The query always runs with the
                // shared QueryParameterVM.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterMemo(object obj)
        {
            // Unlike CanShowMemo, a single row is not accepted here. Only a non-empty collection
            // lets memo registration run.
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> multiItem)
            {
                if (!multiItem.IsNullOrEmpty())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 메모등록 처리
        /// </summary>
        /// <param name="obj">대상 선택항목</param>
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                // 처리가능여부 확인
                if (!CanRegisterMemo(obj))
                    return;

                LogUtil.AddLog($"메모등록: obj={obj}");

                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> multiItem)
                {
                    // Opens the memo board registration menu and passes the collection of rows as
                    // its parameter.
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null,
                        false, null, MenuType.NONE, multiItem);
                }
                else
                {
                    var ov = ParentViewModel as IOverlay ?? Overlay;
                    ov?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRequest(object obj)
        {
            return true;
        }

        /// <summary>
        /// 신청 <br/>
        /// - 이력관리에 설치 요청목록(기존 검침값 목록) 및 단말기정보, 설치사진 추가 <br/>
        /// - 신청에 대한 정기구간 업데이트 배포
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRequest(object obj)
        {
            try
            {
                // 처리가능여부 확인
                if (!CanRequest(obj))
                    return;

                LogUtil.AddLog($"신청: obj={obj}");

                // Both come from QueryParameterVM, filled by the selection handlers. Selecting in
                // the search panels is what makes a request possible here.
                var baseSuyongga = QueryParameterVM.SelectedBaseSuyongga;
                var targetSuyongga = QueryParameterVM.SelectedTargetSuyongga;
                var ov = ParentViewModel as IOverlay ?? Overlay;

                if (baseSuyongga != null && targetSuyongga != null)
                {
                    // At least one of unit info, install photos or regular metering values is
                    // required. Metering history and previous-unit restore do not count toward
                    // this minimum.
                    if (!IsIncludeRemoteUnitInfo && !IsIncludeInstallPhotos && !IsIncludeRegulerMeteringValues)
                    {
                        if (ov != null)
                        {
                            ov.ToastAsync("단말기정보, 설치사진, 정기검침값 중 최소 1 항목은 선택해야합니다");
                        }
                        return;
                    }

                    string autoAuthStr = IsAutoAuthSelected ? "자동승인" : null;
                    string remoteUnitStr = IsIncludeRemoteUnitInfo ? "단말기 정보" : null;
                    string installPhotoStr = IsIncludeInstallPhotos ? "설치 사진" : null;
                    string regulerMeteringValuesStr = IsIncludeRegulerMeteringValues ? "정기 검침값" : null;
                    string meteringHistoryStr = IsIncludeMeteringHistory ? "검침이력" : null;
                    string restorePrevRemoteUnitStr = IsRestorePrevRemoteUnit ? "이전단말기 복구" : null;

                    // Adding to a null string in C# treats it as empty. For example, unit info and
                    // photos only give "단말기 정보,설치 사진,", which becomes "단말기 정보,설치 사진" after TrimEnd
                    // and then gets " 이전" appended.
                    string mixedRequestStr = null;
                    if (!string.IsNullOrWhiteSpace(remoteUnitStr))
                        mixedRequestStr = remoteUnitStr + ",";
                    if (!string.IsNullOrWhiteSpace(installPhotoStr))
                        mixedRequestStr += installPhotoStr + ",";
                    if (!string.IsNullOrWhiteSpace(regulerMeteringValuesStr))
                        mixedRequestStr += regulerMeteringValuesStr + ",";
                    if (!string.IsNullOrWhiteSpace(meteringHistoryStr))
                        mixedRequestStr += meteringHistoryStr;
                    if (!string.IsNullOrWhiteSpace(mixedRequestStr))
                    {
                        mixedRequestStr = mixedRequestStr.TrimEnd(',');
                        mixedRequestStr += " 이전";
                    }

                    // One "-" line per part. For example, auto approval plus the line above plus
                    // restore gives three lines: 자동승인, the joined items with " 이전", and 이전단말기 복구.
                    string requestStr = null;
                    if (!string.IsNullOrWhiteSpace(autoAuthStr))
                        requestStr = "\r\n-" + autoAuthStr;
                    if (!string.IsNullOrWhiteSpace(mixedRequestStr))
                        requestStr += "\r\n-" + mixedRequestStr;
                    if (!string.IsNullOrWhiteSpace(restorePrevRemoteUnitStr))
                        requestStr += "\r\n-" + restorePrevRemoteUnitStr.ToString();

                    // Either YES or OK is taken as consent by the check that follows. Any other
                    // result ends the request silently.
                    var result = DialogManager.Confirm(Overlay, $"신청하시겠습니까? {requestStr}", iconType: MessageBoxIconType.INFO);
                    // Either YES or OK counts as consent, so this works whichever button set the
                    // confirm dialog returns.
                    if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report($"{Res.common_Begin ?? ""}");

                            string errorLog = null;
                            // The same timestamp feeds ReqDate and UpdateBaseDmlData, so request
                            // date and last-modified date agree.
                            var transDate = DateTime.Now;
                            // 관리번호 출력
                            RequestRmUnitMaintenance.RmMaintenanceKey = Util.CreateUniqueKeyOnUUID(); // 신청하면서 동시에 Unique키 생성(관리번호 등록작업이 없기 때문)
                            // The original and target keys made during selection are replaced here
                            // too, so every submission, including a repeated one, carries three
                            // fresh keys.
                            RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                            RequestRmUnitMaintenance.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();

                            var oriStatus = baseSuyongga.SuyonggaInfo.BuildStatus;
                            var tgtStatus = targetSuyongga.SuyonggaInfo.BuildStatus;

                            // These fields are written again, although the constructor set them,
                            // so the record is complete even if it was changed after construction.
                            RequestRmUnitMaintenance.TaskType = TaskType.설치이전;
                            RequestRmUnitMaintenance.TaskStatus = ReqTaskStatus.요청;
                            RequestRmUnitMaintenance.ReqUserSeqId = UserInfo.UserSeqId;
                            RequestRmUnitMaintenance.ReqUserInfo = UserInfo;
                            RequestRmUnitMaintenance.ReqDate = transDate;
                            RequestRmUnitMaintenance.IsTransImg = IsIncludeInstallPhotos; // DB_GPM01_TRANSFER_HIST table에 등록
                            RequestRmUnitMaintenance.IsTransRm = IsIncludeRemoteUnitInfo; // DB_GPM01_TRANSFER_HIST table에 등록
                            RequestRmUnitMaintenance.IsTransGumchim = IsIncludeRegulerMeteringValues; // DB_GPM01_TRANSFER_HIST table에 등록
                            RequestRmUnitMaintenance.IsRestoreRm = IsRestorePrevRemoteUnit; // DB_GPM01_TRANSFER_HIST table에 등록

                            // IsTransProject is false only when both sides have ProjectCompanyInfo
                            // with the same ProjectCompanyMapId. For example, 7 and 7 give false,
                            // and 7 and 9, or a missing side, give true.
                            if (baseSuyongga.ProjectCompanyInfo == null || targetSuyongga.ProjectCompanyInfo == null)
                            {
                                RequestRmUnitMaintenance.IsTransProject = true; // DB_GPM01_TRANSFER_HIST table에 등록
                            }
                            else
                            {
                                if (baseSuyongga.ProjectCompanyInfo.ProjectCompanyMapId != 
                                    targetSuyongga.ProjectCompanyInfo.ProjectCompanyMapId)
                                {
                                    RequestRmUnitMaintenance.IsTransProject = true; // DB_GPM01_TRANSFER_HIST table에 등록
                                }
                                else
                                {
                                    RequestRmUnitMaintenance.IsTransProject = false; // DB_GPM01_TRANSFER_HIST table에 등록
                                }
                            }

                            // 최종 수정자 갱신 메소드
                            RequestRmUnitMaintenance.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, transDate, UserInfo);

                            // The submission API takes a list, so the single request record is
                            // wrapped in a one-element list.
                            var selectedItems = new List<HistoryByRmUnitMaintenanceDtoViewModel>() { RequestRmUnitMaintenance };

                            #region 이력관리에 설치 요청
                            // isAutoAuth passes the checkbox state, so with auto approval on the
                            // request is filed and approved in the same call.
                            var setResult = await MainVM.DataQueryInstallChangeByRequest(selectedItems,
                                isAutoAuth: IsAutoAuthSelected);
                            var runResult = setResult.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                // 설치 요청 결과
                                var successList = setResult.ResultData.SuccessList;
                                var failList = setResult.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                                // 자동승인일 경우 설치 요청목록을 "승인" 상태로 보여주기
                                if (IsAutoAuthSelected)
                                {
                                    // With auto approval, the request-result filter of the date
                                    // filter is switched to 승인, so the reload triggered below
                                    // lists the new record, which is already approved.
                                    if (QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem is QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel)
                                    {
                                        var queryFilterVM = QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem as QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel;
                                        if (queryFilterVM != null && !queryFilterVM.RequestResultList.IsNullOrEmpty())
                                            queryFilterVM.SelectedRequestResult = queryFilterVM.RequestResultList.Where(i => i.Payload == ReqTaskStatus.승인).First();
                                    }
                                }

                                // Invoke waits for the UI thread, so the partial-failure alert or
                                // the success message is shown before the reload message is sent.
                                this.Invoke(() =>
                                {
                                    if (failList.Any())
                                        DialogManager.Alert(Overlay, $"작업 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                    else
                                        DialogManager.DisplayMessage(Overlay, "작업 성공!");
                                });

                                // The reload is targeted only at this menu. The handler registered
                                // in InitMessaging matches on TargetList and calls ReLoadAsync.
                                var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치관리_설치변경요청관리_설치이전 }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치이전);
                                MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(msg);
                            }
                            else
                            {
                                // The failure text joins ErrorLog, ResultCode and the display
                                // error code. Nothing is reloaded, so the form keeps the user's
                                // selections.
                                errorLog = $"{setResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                this.BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog);
                                });
                            }

                            #endregion

                            progress?.Report($"{Res.common_End ?? ""}");
                        }, message: "신청"); // 적용 버튼 유무, 배경 블러처리(false로 하면 전면 gif가 화면을 return하지않고 wrap border만 에니메이션 처리)
                    }
                }
                else if (ov != null)
                {
                    // Shown when either the base or the target is missing.
                    ov.ToastAsync("기준/대상 수용가를 지정하세요");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanApprove(object obj)
        {
            // Needs a non-empty collection of rows. A single row or null disables approval.
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> multiItem)
            {
                if (!multiItem.IsNullOrEmpty())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 승인
        /// </summary>
        /// <param name="obj"></param>
        private async void OnApprove(object obj)
        {
            try
            {
                // 처리가능여부 확인
                if (!CanApprove(obj))
                    return;

                LogUtil.AddLog($"승인: obj={obj}");

                var ov = ParentViewModel as IOverlay ?? Overlay;
                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> multiItem)
                {
                    // The check and the count shown in the confirmation come from CheckedRawItems,
                    // while the batch sent below is the collection passed as the command
                    // parameter.
                    if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        if (ov != null)
                        {
                            ov.ToastAsync(Res.common_NoSelectedItems);
                        }
                        return;
                    }

                    var installChangeRequestList = multiItem;
                    var count = InstallChangeRequestListVM.CheckedRawItems.Count();
                    var selTxt = $"선택 요청: {count}건";

                    var result = DialogManager.Confirm(Overlay, $"승인하시겠습니까?\r\n{selTxt}", iconType: MessageBoxIconType.INFO);
                    if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report($"{Res.common_Begin ?? ""}");

                            string errorLog = null;

                            // Approval is sent in one batch. Partial failures are logged and
                            // alerted.
                            var setResult = await MainVM.DataQueryInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.승인,
                                reason: null);
                            // A failed overall call gives an error alert with the reason. A
                            // successful call can still carry per-item failures, which are alerted
                            // separately.
                            var runResult = setResult.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                // 설치 요청 결과
                                var successList = setResult.ResultData.SuccessList;
                                var failList = setResult.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                if (failList.Any())
                                {
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                }

                                // On approval the reload also targets the GIS work-progress board
                                // menu, so both screens refresh. Reject reloads only this menu.
                                var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치관리_설치변경요청관리_설치이전, MenuType.단말기작업진행GIS상황판 }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치이전);
                                MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(msg);
                            }
                            else
                            {
                                errorLog = $"{setResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                this.BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog);
                                });
                            }

                            progress?.Report($"{Res.common_End ?? ""}");
                        }, message: "승인"); // 저장 버튼 유무, 배경 블러처리(false로 하면 전면 gif가 화면을 return하지않고 wrap border만 에니메이션 처리)
                    }
                }
                else if (ov != null)
                {
                    ov.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanReject(object obj)
        {
            // Same rule as CanApprove: a non-empty row collection only.
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> multiItem)
            {
                if (!multiItem.IsNullOrEmpty())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 거절
        /// </summary>
        /// <param name="obj"></param>
        private async void OnReject(object obj)
        {
            try
            {
                // 처리가능여부 확인
                if (!CanReject(obj))
                    return;

                LogUtil.AddLog($"거절: obj={obj}");

                var ov = ParentViewModel as IOverlay ?? Overlay;
                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> multiItem)
                {
                    if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        if (ov != null)
                        {
                            ov.ToastAsync(Res.common_NoSelectedItems);
                        }
                        return;
                    }

                    var installChangeRequestList = multiItem;
                    var count = InstallChangeRequestListVM.CheckedRawItems.Count();
                    var selTxt = $"선택 요청: {count}건";

                    var result = DialogManager.Confirm(Overlay, $"거절하시겠습니까?\r\n{selTxt}", iconType: MessageBoxIconType.INFO);
                    if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                    {
                        // 설치거절 사유입력
                        RegisterRejectReasonViewModel vm = new RegisterRejectReasonViewModel(this) // 저장 버튼 명칭 바꿈
                        { 
                            OkContents = Res.common_Save ?? ""
                        };

                        // The awaited menu request returns before vm.IsOk is read below, which is
                        // how the typed reason reaches the reject call.
                        await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_거절사유등록, vm, true);
                        if (vm != null) // pop-up의 vm객체가 null이 아닐 때만 거절사유처리
                        {
                            // When the popup was not confirmed, nothing is sent. The popup's
                            // SelectedRestult is only logged.
                            if (vm.IsOk)
                            {
                                var reason = vm.Contents;
                                LogUtil.AddLog("거절사유=" + reason);

                                await RunActionInProgressAsync(async (progress) =>
                                {
                                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                                    progress?.Report($"{Res.common_Begin ?? ""}");

                                    string errorLog = null;

                                    // The same batch API as approval, with status 거절 and the
                                    // reason typed by the user.
                                    var setResult = await MainVM.DataQueryInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.거절,
                                            reason: reason);
                                    var runResult = setResult.QueryResult;
                                    if (runResult.IsSuccess)
                                    {
                                        // 설치 요청 결과
                                        var successList = setResult.ResultData.SuccessList;
                                        var failList = setResult.ResultData.FailList;
                                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                        if (failList.Any())
                                        {
                                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                        }

                                        // 이력관리(WithOriginal, WihtTarget포함) 및 단말기정보 데이터 초기화
                                        var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치관리_설치변경요청관리_설치이전 }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치이전);
                                        MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(msg);
                                    }
                                    else
                                    {
                                        errorLog = $"{setResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                        LogUtil.AddLog(errorLog, LogType.ERROR);
                                        this.BeginInvoke(() =>
                                        {
                                            DialogManager.Alert(Overlay, errorLog);
                                        });
                                    }

                                    progress?.Report($"{Res.common_End ?? ""}");
                                }, message: "거절");
                            }
                            else
                            {
                                LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                            }
                        }
                    }
                }
                else if (ov != null)
                {
                    ov.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion Command

        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialization. It is called on itself but kept as the
            // override point.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 뷰모델 초기 데이터 로딩 <br />
        /// Busy처리의 경우.
        /// LoadAsync는 RunInProgressAsync가 이미 Busy 중(Disabled화면, gif이미지 실행)
        /// </summary>
        /// <param name="loadParam">초기화 파라미터</param>
        /// <param name="caller">호출부 프로퍼티&메소드명</param>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first. A parameter of the query-parameter type means first entry
            // into the menu; anything else, including null, only runs the query again with the
            // current QueryParameterVM.
            await base.LoadAsync(loadParam, caller);

            // 쿼리 파라미터 세팅
            if (loadParam is InstallChangeManagementQueryParameterDtoViewModel initParam) // 초기 진입
            {
                LogUtil.AddLog("메뉴 초기 진입");
                // Lists and selections are copied to both QueryParameterVM and this VM. Setting
                // SelectedProject here also writes QueryParameterVM.ProjectId, which is then set
                // explicitly from initParam.
                QueryParameterVM.ProjectList = initParam.ProjectList;
                ProjectList = initParam.ProjectList; // 프로젝트 목록 UI바인딩과 쿼리조건부 연동

                QueryParameterVM.SelectedProject = initParam.SelectedProject;
                SelectedProject = initParam.SelectedProject; // 선택프로젝트 UI바인딩을 프로젝트 목록 선택으로 연동
                
                QueryParameterVM.TaskType = initParam.TaskType;
                QueryParameterVM.ProjectId = initParam.ProjectId;
                // Both search panels start unrestricted by project. The base selection handler
                // narrows the target panel later.
                BaseSuyonggaSearchVM.ProjectId = 0;
                TargetSuyonggaSearchVM.ProjectId = 0;
                if (initParam.SelectedBaseSuyongga != null) // 수용가별(QueryFilterDtoViewModel 상속한 해당VM) 초기 진입 시
                {
                    //바인딩 처리 추가
                    BaseSuyonggaSearchVM.SelectedSuyongga = initParam.SelectedBaseSuyongga;
                    // Setting the selection on the search VM and on its result VM both makes the
                    // preselected base show in the panel's result view.
                    BaseSuyonggaSearchVM.SuyonggaSearchResultVM.SelectedSuyongga = initParam.SelectedBaseSuyongga;

                    QueryParameterVM.SelectedBaseSuyongga = BaseSuyonggaSearchVM.SelectedSuyongga;

                    // 이력관리(WIthOriginal, WithTarget) 수용가정보를 위한 속성초기화
                    if (BaseSuyonggaSearchVM.SelectedSuyongga != null)
                    {
                        // Records the base key in the request record and gives it a fresh original
                        // key, the same as the base selection handler does.
                        RequestRmUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                        RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID(); //관리번호 초기화
                    }

                    // 설치여부 건물상태로 판단
                    if (QueryParameterVM.SelectedBaseSuyongga != null)
                    {
                        // On first entry, calibration and meter validity is set only when the
                        // build status is AS점검 or 설치완료. For example, 설치완료 with no faucet closure
                        // and IsMeterTypeByAMR true gives isAMRMeterType false and marks it valid.
                        BuildStatus baseBuildStatus = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.BuildStatus;
                        bool isCaliCodeByFaucet = QueryParameterVM.SelectedBaseSuyongga.IsCalibrationCodeByFaucetClosure;
                        bool isAMRMeterType = !QueryParameterVM.SelectedBaseSuyongga.IsMeterTypeByAMR;
                        if (baseBuildStatus == BuildStatus.AS점검 || baseBuildStatus == BuildStatus.설치완료)
                        {
                            IsBaseSuyonggaValidByBuildStatus = true;
                            if (isCaliCodeByFaucet || isAMRMeterType)
                            {
                                IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                            }
                            else
                            {
                                IsBaseSuyonggaValidByCaliCodeAndMeterType = true;
                            }
                        }
                        else
                        {
                            IsBaseSuyonggaValidByBuildStatus = false;
                            IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                        }
                    }
                    else
                    {
                        IsBaseSuyonggaValidByBuildStatus = false;
                        IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                    }
                }
                // The four auto-approval flags are copied as passed. IsAutoAuthSelected on this VM
                // is not set from them.
                QueryParameterVM.IsAutoAuthSelectedByTransfer = initParam.IsAutoAuthSelectedByTransfer;
                QueryParameterVM.IsAutoAuthSelectedByExchange = initParam.IsAutoAuthSelectedByExchange;
                QueryParameterVM.IsAutoAuthSelectedByCancel = initParam.IsAutoAuthSelectedByCancel;
                QueryParameterVM.IsAutoAuthSelectedByBatchRegister = initParam.IsAutoAuthSelectedByBatchRegister;
                // First entry ends with a query built from the copied parameters, so the list
                // matches the project and task type passed in.
                await QueryAsync(QueryParameterVM);
            }
            else // 초기진입은 아니지만 재조회를 수행할 경우(ex: 영역너비변경에 따른 재조회, 관리번호로 조회한 이력관리 탭에서 재조회, 프로젝트 컬럼 표시여부 업데이트)
            {
                await QueryAsync(QueryParameterVM);
            }

            // Anything left in LogStr is logged as an error and shown in an alert. QueryAsync
            // clears LogStr in its finally block.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// 뷰모델 재시작
        /// </summary>
        /// <param name="loadParam">재시작 파라미터</param>
        /// <param name="caller">호출부 프로퍼티&메소드명</param>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Forwards the LoadParam property to the base, not the loadParam argument, so the
            // value a caller passes does not reach the base reload.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// "메뉴간 메시지" 초기화/해지
        /// </summary>
        /// <param name="caller"></param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The handler runs for every DataReloadRequestMessageWithTarget, but reloads only when
            // this menu is in TargetList. Dispose unregisters it so a closed screen stops
            // reloading.
            MessagingService = MessagingManager.Instance;
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message != null && message.TargetList.Contains(MenuType.설치관리_설치변경요청관리_설치이전))
                {
                    await ReLoadAsync();
                }                
            });
        }

        /// <summary>
        /// 창닫기 신호 처리
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// 종료전 처리
        /// </summary>
        public override void Destroyed()
        {
            // Disposal happens before the base teardown, so handlers and messaging are released
            // while the base state is still present.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 자원해제
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes repeated calls do nothing. With disposing set, every
            // weak handler added in the constructor is removed before QueryParameterVM is disposed
            // and set to null.
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(BaseSuyonggaSearchVM, "DataItemSelected", DataItemSelected);
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(TargetSuyonggaSearchVM, "DataItemSelected", DataItemSelectedByTargetSuyonggaSearch);

                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, RunResultEventArgs>.RemoveHandler(InstallChangeRequestListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, EventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(InstallChangeRequestListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // Once this is null, both selection handlers skip their work through their
                    // null checks, even if a late event arrives.
                    QueryParameterVM?.Dispose();
                    QueryParameterVM = null;

                    // 메시지 받는 것(Unregister) 해지
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            // The base disposal runs in every case, including when disposedValue was already true.
            base.Dispose(disposing);
        }        

        #region AsyncRelayCommand IAsyncRelayCommand EventHandler/Method

        /// <summary>
        /// 쿼리 비동기 처리
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only a query-parameter object runs the query. Any other value adds a mismatch
                // message to LogStr, which is shown as an alert below.
                if (loadParam is InstallChangeManagementQueryParameterDtoViewModel queryParam)
                {
                    // Busy : UI 바인딩 프로퍼티처리(wrapInProgress파라미터 false처리)
                    // UI Overlay : fullOverlay 파라미터(true, false 모두 gif는 화면전면에 출력, false처리하면 wrap border만 에니메이션처리)
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin ?? ""}");

                        if (InstallChangeRequestListVM != null)
                        {
                            var currentPageIndex = InstallChangeRequestListVM.CurrentPageIndex;
                            var totalPagesCount = InstallChangeRequestListVM.TotalPagesCount;
                            var lastPageQueryParam = InstallChangeRequestListVM.PageQueryDelegateParameter;
                            // Approve and reject are offered only when the current filter's
                            // request result is 요청. When there is no current filter item, the
                            // previous IsUseApproveAndReject value stays.
                            var qv = queryParam.QueryFilterVM.CurrentQueryFilterItem;
                            if (qv != null)
                            {
                                if (qv.SelectedRequestResult.Payload == ReqTaskStatus.요청)
                                {
                                    IsUseApproveAndReject = true;
                                }
                                else
                                {
                                    IsUseApproveAndReject = false;
                                }
                            }
                        }

                        // Every query starts on page 1 with 100 rows and AsAsync false, built from
                        // QueryParameterVM. Every caller here passes QueryParameterVM as
                        // loadParam, so the two are the same object.
                        var pageQueryParam = new PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        LastPageQueryParam = pageQueryParam;

                        // The list's page command runs on a worker thread through Task.Run.
                        // Loading results come back through the RunCompleted and ItemsLoaded
                        // handlers.
                        await Task.Run(() => InstallChangeRequestListVM.PageQueryCommand.Execute(LastPageQueryParam));
                        progress?.Report($"{Res.common_End ?? ""}");
                    }, message: Res.common_OnQuery); // 저장 버튼 유무, 배경 블러처리(false로 하면 전면 gif가 화면을 return하지않고 wrap border만 에니메이션 처리)
                }
                else
                {
                    var msg = $"loadParam type mismatch: {loadParam}";
                    // Messages build up. For example, an existing "A" becomes "A", a dashed
                    // separator line, then "loadParam type mismatch: X".
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = msg ?? "";
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + msg;
                    }
                }

                // 내부에서 loading실패, 또는 분기, 조건에 따라 기능 실패할 경우(차후 기능실패한 위치별 메시지커스텀 처리고려)
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is cleared before the alert, so the busy overlay does not cover the
                    // dialog.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr and IsBusy are reset whether the query succeeded, failed or threw, so the
                // next call starts with a clean log.
                LogStr = "";
                IsBusy = false;
            }
        }        

        #endregion AsyncRelayCommand IAsyncRelayCommand EventHandler/Method

        #region Filter:DataColumnItemList

        /// <summary>
        /// 데이터 그리드 컬럼 필터 리스트 만들기 <br/>
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                // Builds the column-picker list: display name is ColumnName, category is
                // ColumnGroup, and the search keyword matches ColumnName only, case-insensitively.
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item =>
                    {
                        return item.ColumnName;
                    },
                    GetItemCategoryDelegate = item =>
                    {
                        return item.ColumnGroup;
                    }
                };
                listVM.Filter = (obj) =>
                {
                    if (obj is DataColumnItem item)
                    {
                        var searchkeyword = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchkeyword)) return true;
                        else
                        {
                            searchkeyword = searchkeyword.ToLower();

                            var columnName = item.ColumnName.ToLower();
                            var columnGroup = item.ColumnGroup.ToLower();

                            return columnName.Contains(searchkeyword);
                        }
                    }

                    return true;
                };
                listVM.InitiaizeVM();
                // Each check change rebuilds CheckedDataGridColumnTypeList, shows the checked
                // names as status text, and writes the selection back into the shared AppConfig
                // list for this target.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems?.Select(i => i.Payload).Select(i => i.ColumnType).ToList();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={listVM.Items.Where(i => i.IsSelected).Count()} / notSelItemsCount={listVM.Items.Where(i => !i.IsSelected).Count()}");
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();

                    // Entries with IsFixedSelected stay selected whatever the user checks. For
                    // example, unchecking a fixed column in the picker leaves its config entry
                    // selected.
                    foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (item.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }
                };

                // The dictionary indexer throws when filterTarget has no entry. The catch below
                // then logs the error and returns an empty list VM.
                var filterListDict = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!filterListDict.IsNullOrEmpty())
                {
                    // After loading, every item's check state is copied from the config entry with
                    // the same ColumnType, on both the wrapper and its payload, so the picker
                    // opens as last saved.
                    listVM.LoadData(filterListDict, false, true);

                    foreach (var i in listVM.Items)
                    {
                        foreach (var j in filterListDict)
                        {
                            if (j.ColumnType == i.Payload.ColumnType)
                            {
                                i.Payload.IsSelected = i.IsSelected = j.IsSelected;
                            }
                        }
                    }
                }
                else
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The fallback list has no parent, delegates or items, so the column selector
                // opens empty instead of failing the constructor.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #endregion Filter:DataColumnItemList

        #region 수용가 검색 이벤트 처리

        /// <summary>
        /// 기준 수용가 선택 이벤트 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataItemSelected(object sender, DataItemSelectedEventArgs e)
        {
            if (QueryParameterVM != null)
            {
                // The base pick is stored first. Every flag below is read back from
                // QueryParameterVM, not from the search VM.
                QueryParameterVM.SelectedBaseSuyongga = BaseSuyonggaSearchVM.SelectedSuyongga;

                // 이력관리(WIthOriginal, WithTarget) 수용가정보를 위한 속성초기화
                if (BaseSuyonggaSearchVM.SelectedSuyongga != null)
                {
                    // A fresh original key is made on each base pick. OnRequest replaces it again
                    // at submit time.
                    RequestRmUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                    RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID(); //관리번호 초기화
                }

                if (QueryParameterVM.SelectedBaseSuyongga != null)
                {
                    BuildStatus baseBuildStatus = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.BuildStatus;
                    bool isCaliCodeByFaucet = QueryParameterVM.SelectedBaseSuyongga.IsCalibrationCodeByFaucetClosure;
                    bool isNotAMRMeterType = !QueryParameterVM.SelectedBaseSuyongga.IsMeterTypeByAMR;
                    // Faucet-closure calibration or a non-AMR meter makes the base calibration and
                    // meter check fail. The value is set again below, and it ends up false when
                    // the build status check fails.
                    if (isCaliCodeByFaucet || isNotAMRMeterType)
                    {
                        IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                    }
                    else
                    {
                        IsBaseSuyonggaValidByCaliCodeAndMeterType = true;
                    }

                    // 설치여부 건물상태로 판단
                    if (baseBuildStatus == BuildStatus.AS점검 || baseBuildStatus == BuildStatus.설치완료)
                    {
                        IsBaseSuyonggaValidByBuildStatus = true;
                        IsBaseSuyonggaInstalled = true;
                        if (isCaliCodeByFaucet || isNotAMRMeterType)
                        {
                            IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                        }
                        else
                        {
                            IsBaseSuyonggaValidByCaliCodeAndMeterType = true;

                            // When a target is already chosen, a 사업제외 target is marked invalid and
                            // not installed. A target from a different project has its selection
                            // cleared in both the panel and its result view.
                            if (TargetSuyonggaSearchVM.SelectedSuyongga != null)
                            {
                                if (QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.BuildStatus == BuildStatus.사업제외)
                                {
                                    IsTargetSuyonggaValidByBuildStatus = false;
                                    IsTargetSuyonggaInstalled = false;
                                }
                                else if (TargetSuyonggaSearchVM.SelectedSuyongga.ProjectInfo?.ProjectId != QueryParameterVM.SelectedBaseSuyongga.ProjectInfo?.ProjectId)
                                {
                                    // 대상 수용가가 다른 프로젝트인 경우 선택 해제
                                    TargetSuyonggaSearchVM.SuyonggaSearchResultVM.SelectedSuyongga = null;
                                    TargetSuyonggaSearchVM.SelectedSuyongga = null;
                                }

                                // Whether or not the target was kept, the target search is then
                                // narrowed to the base suyongga's project.
                                TargetSuyonggaSearchVM.ProjectId = QueryParameterVM.SelectedBaseSuyongga.ProjectInfo.ProjectId;
                            }
                            else
                            {
                                // 대상 수용가는 기준 수용가와 동일 프로젝트만 검색
                                TargetSuyonggaSearchVM.ProjectId = QueryParameterVM.SelectedBaseSuyongga.ProjectInfo.ProjectId;
                            }
                        }
                    }
                    else
                    {
                        IsBaseSuyonggaValidByBuildStatus = false;
                        IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                        IsBaseSuyonggaInstalled = false;
                    }

                    // For example, base "A1" and target "A1" are equal, while base "A1" with no
                    // target, or both keys blank, are not equal.
                    var baseSuyongga = QueryParameterVM.SelectedBaseSuyongga?.SuyonggaInfo?.SuyPkMain;
                    var targetSuyongga = QueryParameterVM.SelectedTargetSuyongga?.SuyonggaInfo?.SuyPkMain;

                    if (string.IsNullOrWhiteSpace(baseSuyongga) && string.IsNullOrWhiteSpace(targetSuyongga))
                    {
                        IsBaseTargetSuyonggaEqual = false;
                    }
                    else if (baseSuyongga == targetSuyongga)
                    {
                        IsBaseTargetSuyonggaEqual = true;
                    }
                    else
                    {
                        IsBaseTargetSuyonggaEqual = false;
                    }
                }
                else
                {
                    IsBaseSuyonggaValidByBuildStatus = false;
                    IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                    IsBaseSuyonggaInstalled = false;
                    IsBaseTargetSuyonggaEqual = false;
                }

                // When the base fails the calibration and meter check, the target search's project
                // restriction is set back to 0, which also undoes any narrowing done above.
                if (!IsBaseSuyonggaValidByCaliCodeAndMeterType)
                {
                    TargetSuyonggaSearchVM.ProjectId = 0;
                }
            }
        }

        /// <summary>
        /// 대상 수용가 선택 이벤트 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataItemSelectedByTargetSuyonggaSearch(object sender, DataItemSelectedEventArgs e)
        {
            if (QueryParameterVM != null)
            {
                // The target pick is stored first, and its key and a fresh target key go into the
                // request record. This handler does not change any project restriction.
                QueryParameterVM.SelectedTargetSuyongga = TargetSuyonggaSearchVM.SelectedSuyongga;

                if (TargetSuyonggaSearchVM.SelectedSuyongga != null)
                {
                    RequestRmUnitMaintenance.TgtSuyPkMain = QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.SuyPkMain;
                    RequestRmUnitMaintenance.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID(); //관리번호 초기화
                }

                if (QueryParameterVM.SelectedTargetSuyongga != null)
                {
                    BuildStatus targetBuildStatus = QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.BuildStatus;
                    bool isCaliCodeByFaucet = QueryParameterVM.SelectedTargetSuyongga.IsCalibrationCodeByFaucetClosure;
                    bool isNotAMRMeterType = !QueryParameterVM.SelectedTargetSuyongga.IsMeterTypeByAMR;
                    // Faucet-closure calibration or a non-AMR meter makes the target fail this
                    // check, which IsRequestEnable requires in every case.
                    if (isCaliCodeByFaucet || isNotAMRMeterType)
                    {
                        IsTargetSuyonggaValidByCaliCodeAndMeterType = false;
                    }
                    else
                    {
                        IsTargetSuyonggaValidByCaliCodeAndMeterType = true;
                    }

                    // 사업제외 is the only status that makes the target invalid. Any other status is
                    // valid, and only AS점검 and 설치완료 count as installed, which turns on the base
                    // calibration check in IsRequestEnable.
                    if (targetBuildStatus == BuildStatus.사업제외)
                    {
                        IsTargetSuyonggaValidByBuildStatus = false;
                        IsTargetSuyonggaInstalled = false;
                    }
                    else
                    {
                        IsTargetSuyonggaValidByBuildStatus = true;
                        if (targetBuildStatus == BuildStatus.AS점검 || targetBuildStatus == BuildStatus.설치완료)
                        {
                            IsTargetSuyonggaInstalled = true;
                        }
                        else
                        {
                            IsTargetSuyonggaInstalled = false;
                        }
                    }

                    // The same equality rule as the base handler, run again here because either
                    // pick can change the result.
                    var baseSuyongga = QueryParameterVM.SelectedBaseSuyongga?.SuyonggaInfo?.SuyPkMain;
                    var targetSuyongga = QueryParameterVM.SelectedTargetSuyongga?.SuyonggaInfo?.SuyPkMain;

                    if (string.IsNullOrWhiteSpace(baseSuyongga) && string.IsNullOrWhiteSpace(targetSuyongga))
                    {
                        IsBaseTargetSuyonggaEqual = false;
                    }
                    else if (baseSuyongga == targetSuyongga)
                    {
                        IsBaseTargetSuyonggaEqual = true;
                    }
                    else
                    {
                        IsBaseTargetSuyonggaEqual = false;
                    }
                }
                else
                {
                    // With no target, every target flag is cleared, which leaves IsRequestEnable
                    // false.
                    IsTargetSuyonggaValidByBuildStatus = false;
                    IsTargetSuyonggaValidByCaliCodeAndMeterType = false;
                    IsTargetSuyonggaInstalled = false;
                    IsBaseTargetSuyonggaEqual = false;
                }
            }
        }

        #endregion 수용가 검색 이벤트 처리

        #region 설치 요청 목록 AsyncCommand 바인딩 이벤트 호출

        /// <summary>
        /// 대상 우측 설치요청리스트 RunCompleted 이벤트 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only failures are reported: the result's Reason is shown in an alert on the UI
            // dispatcher. A successful run produces no message.
            var runResult = e.RunResult;

            if (!runResult.IsSuccess)
            {
                string errLog = null;

                // 에러메시지
                errLog = runResult.Reason;

                this.BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        /// <summary>
        /// AutoSelectMode.FrontItems 일 경우: 대상 우측 설치요청리스트 ItemsLoaded 이벤트 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {InstallChangeRequestListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (InstallChangeRequestListVM != null)
            {
                var count = InstallChangeRequestListVM.Items.Count();
                // The latest page parameter used by the list is kept in LastPageQueryParam, so it
                // follows the list's paging and not only the page-1 query built in QueryAsync.
                if (InstallChangeRequestListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = InstallChangeRequestListVM.PageQueryDelegateParameter;
                }

                // The status text shows the count of loaded rows, plus "AttachedData" when the
                // list has attached data.
                InstallChangeRequestListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(InstallChangeRequestListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// 대상 우측 설치요청리스트 ItemCollectionChanged 이벤트 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Diagnostics only: logs the view's total count and the change action with its old and
            // new item counts.
            ListCollectionView view = InstallChangeRequestListVM.ItemCollectionView;
            if (view != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        /// <summary>
        /// 대상 우측 설치요청리스트 ItemSelectionChanged 이벤트 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {InstallChangeRequestListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // The first item of the change becomes SelectedInstallChangeRequest, and the status
            // bar shows its key and task type. An empty change leaves both as they were.
            var item = e.Items.FirstOrDefault();

            // UI 상태바 업데이트
            if (item != null)
            {
                InstallChangeRequestListVM.PaginationInfo = $"{item.Payload.RmMaintenanceKey}/{item.Payload.TaskType}";

                SelectedInstallChangeRequest = item.Payload;
            }
        }

        /// <summary>
        /// 대상 우측 설치요청리스트 ItemCheckedChanged 이벤트 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // The status bar lists the task types of every checked row, joined by AggregatedPrint,
            // however many rows the event itself carried.
            var item = e.Items.FirstOrDefault();

            // UI 상태바 업데이트
            InstallChangeRequestListVM.PaginationInfo = ((Enumerable.Select(InstallChangeRequestListVM.CheckedItems, i => i.Payload.TaskType)).AggregatedPrint());
        }

        /// <summary>
        /// 대상 우측 설치요청리스트 SelectedCellCollectionChanged 이벤트 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;

            SelectableItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel> selectedInstallChangeRequest = null;

            // Column details are read only when the current cell is valid, that is, bound to a
            // real row. A template column without a header is logged as "TemplateCol".
            var selectedCell = InstallChangeRequestListVM.CurrentCell; 
            if (selectedCell.IsValid) // 실제 행항목이 바인딩되었다면
            {
                var dtClm = selectedCell.Column;
                selectedInstallChangeRequest = selectedCell.Item as SelectableItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>;

                isFrozen = dtClm.IsFrozen;
                displayIndex = dtClm.DisplayIndex;
                displanName = dtClm.Header?.ToString() ?? "TemplateCol"; // displanName가 DataGridTemplateColumn의 경우는 NULL이므로 TemplateCol로 설정
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // In cell selection mode the selected request follows the current cell's row and
            // becomes null for an invalid cell. In other modes ItemSelectionChanged sets it.
            if (InstallChangeRequestListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedInstallChangeRequest = selectedInstallChangeRequest?.Payload;
            }
        }

        /// <summary>
        /// 대상 우측 설치요청리스트 CellDoubleClick 이벤트 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Diagnostics only: logs the clicked column's index, header and frozen state, notes
            // dynamically generated template columns, and logs the row's RmMaintenanceKey.
            var row = e.RowItem;

            var selCell = e.Cells.FirstOrDefault();
            var dtClm = selCell.Column;
            var isFrozen = dtClm.IsFrozen;
            var selItemDisplayIndex = dtClm.DisplayIndex;
            var displanName = dtClm.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={selItemDisplayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            if (dtClm is DataGridBindingTemplateColumn && AttachedProperties.GetIsDynamicallyGenerated(dtClm))
            {
                LogUtil.AddLog($"동적생성컬럼: {displanName}");
            }

            if(row != null)
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={row?.RmMaintenanceKey}");
        }
        #endregion 설치 요청 목록 AsyncCommand 바인딩 이벤트 호출

        #region FavorItem 이벤트 처리
        /// <summary>
        /// 즐겨찾기 여부 변경시 이벤트 발생(버튼 클릭시)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }
        #endregion
    }
}
