/*
 * Drives a dialog screen that files install-cancel requests against a selected base Suyongga and
 * lists existing change requests so they can be approved or rejected. The constructor wires two
 * SuyonggaSearchViewModel pickers, a paged ItemsControlViewModel request list and a column
 * selector. Picker selections flow through the DataItemSelected handlers into QueryParameterVM and
 * RequestRmUnitMaintenance, which OnRequest completes, validates and sends through MainVM.
 * QueryAsync reloads page 1 of the list, OnExcelExport flattens rows into dictionaries for a
 * spreadsheet, and approve and reject act on the list's checked rows. After a write, a
 * DataReloadRequestMessageWithTarget is broadcast, which InitMessaging also listens for;
 * Dispose(bool) removes the handlers the constructor registered.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using JalbeNex;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using NorveVio.Localization;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Data.Common;
using System.Windows.Controls.Primitives;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// 설치변경요청관리 - 설치취소 ViewModel
    /// </summary>
    public class InstallChangeReqestManagementByInstallCancelViewModel : DialogViewModel
    {
        #region 항상 선언해야 하는 것 - START
        /// <summary>
        /// 메인 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// UserItemInfo
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 관리처
        /// </summary>
        private ServerCode _customerSite;
        /// <summary>
        /// Copied from MainVM once in the constructor; this class does not re-read
        /// MainVM.CustomerSite afterwards. Like the other simple properties here, the setter goes
        /// through SetProperty, whose true result the chained setters below treat as "the value
        /// actually changed".
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }

        /// <summary>
        /// 관리처명
        /// </summary>
        private string _customerSiteName;
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);

        }

        /// <summary>
        /// 프로젝트 목록
        /// </summary>
        private IEnumerable<ProjectInfoDtoViewModel> _projectList = Enumerable.Empty<ProjectInfoDtoViewModel>();
        /// <summary>
        /// Starts as an empty sequence rather than null, so a binding can enumerate it before
        /// LoadAsync replaces it with the ProjectList carried in the load parameter.
        /// </summary>
        public IEnumerable<ProjectInfoDtoViewModel> ProjectList
        {
            get => _projectList;
            set => SetProperty(ref _projectList, value);
        }

        /// <summary>
        /// 선택 프로젝트
        /// </summary>
        private ProjectInfoDtoViewModel _selectedProject;
        public ProjectInfoDtoViewModel SelectedProject
        {
            get => _selectedProject;
            set
            {
                if (SetProperty(ref _selectedProject, value))
                {
                    if (_selectedProject is null)
                    {
                        QueryParameterVM.ProjectId = 0;
                        return;
                    }

                    QueryParameterVM.ProjectId = 0;
                }
            }
        }

        /// <summary>
        /// 기준수용가 조회 VM
        /// </summary>
        private SuyonggaSearchViewModel _baseSuyonggaSearchVM;
        /// <summary>
        /// Created in the constructor with the base-picker layout. Its DataItemSelected event is
        /// routed to DataItemSelected, which copies the pick into
        /// QueryParameterVM.SelectedBaseSuyongga and recomputes the three base validity flags.
        /// LoadAsync can also push a selection into it directly from the load parameter.
        /// </summary>
        public SuyonggaSearchViewModel BaseSuyonggaSearchVM
        {
            get => _baseSuyonggaSearchVM;
            set => SetProperty(ref _baseSuyonggaSearchVM, value);
        }

        /// <summary>
        /// 대상수용가 조회 VM
        /// </summary>
        private SuyonggaSearchViewModel _targetSuyonggaSearchVM;
        /// <summary>
        /// Target counterpart of the base picker. Its DataItemSelected event goes to
        /// DataItemSelectedByTargetSuyonggaSearch, which fills
        /// QueryParameterVM.SelectedTargetSuyongga and the Tgt fields of RequestRmUnitMaintenance.
        /// </summary>
        public SuyonggaSearchViewModel TargetSuyonggaSearchVM
        {
            get => _targetSuyonggaSearchVM;
            set => SetProperty(ref _targetSuyonggaSearchVM, value);
        }

        /// <summary>
        /// 기준수용가 설치여부
        /// </summary>
        private bool _isBaseSuyonggaValidByBuildStatus;
        /// <summary>
        /// True only when the base selection's BuildStatus is 설치완료 or AS점검. It is set by
        /// DataItemSelected and by LoadAsync, and it is the one input IsRequestEnable reads, so a
        /// real change re-raises that property for bindings.
        /// </summary>
        public bool IsBaseSuyonggaValidByBuildStatus
        {
            get => _isBaseSuyonggaValidByBuildStatus;
            set
            {
                if (SetProperty(ref _isBaseSuyonggaValidByBuildStatus, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// 기준수용가 설치여부
        /// </summary>
        private bool? _isBaseSuyonggaInstalled;
        /// <summary>
        /// Nullable, so it stays null until DataItemSelected first evaluates a base selection;
        /// after that it holds true or false. LoadAsync evaluates the same rules but does not touch
        /// this flag.
        /// </summary>
        public bool? IsBaseSuyonggaInstalled
        {
            get => _isBaseSuyonggaInstalled;
            set
            {
                if (SetProperty(ref _isBaseSuyonggaInstalled, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// 기준수용가 설치여부(검침코드/검침기종 유효성)
        /// </summary>
        private bool _isBaseSuyonggaValidByCaliCodeAndMeterType;
        /// <summary>
        /// Computed only inside the valid-build-status branch: it becomes false when the base
        /// selection is flagged IsCalibrationCodeByFaucetClosure or its meter is not an AMR type.
        /// It is forced to false when there is no base selection at all.
        /// </summary>
        public bool IsBaseSuyonggaValidByCaliCodeAndMeterType
        {
            get => _isBaseSuyonggaValidByCaliCodeAndMeterType;
            set
            {
                if (SetProperty(ref _isBaseSuyonggaValidByCaliCodeAndMeterType, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        /// <summary>
        /// 기준/대상 수용가 유효하지 않은 경우 메시지
        /// </summary>
        private string _baseTargetSuyonggaInvalidMessage;
        public string BaseTargetSuyonggaInvalidMessage
        {
            get => _baseTargetSuyonggaInvalidMessage;
            set => SetProperty(ref _baseTargetSuyonggaInvalidMessage, value);
        }

        /// <summary>
        /// 요청가능여부
        /// </summary>
        private bool _isRequestEnable;
        /// <summary>
        /// Recomputed on every read from IsBaseSuyonggaValidByBuildStatus; the backing field just
        /// remembers the last value read. No setter exists, so bindings learn about changes only
        /// through the OnPropertyChanged calls made by the validity-flag setters above.
        /// </summary>
        public bool IsRequestEnable
        {
            get
            {
                _isRequestEnable = IsBaseSuyonggaValidByBuildStatus;
                return _isRequestEnable;

            }
        }

        /// <summary>
        /// 관리자 권한 자동승인여부
        /// </summary>
        private bool _isAutoAuthSelected;
        /// <summary>
        /// Read by OnRequest in three places: it adds "-자동승인" to the confirmation text, it is
        /// passed to DataQueryInstallChangeByRequest, and after a successful submit it switches the
        /// query filter's request result to 승인.
        /// </summary>
        public bool IsAutoAuthSelected
        {
            get => _isAutoAuthSelected;
            set => SetProperty(ref _isAutoAuthSelected, value);
        }

        /// <summary>
        /// 원격단말기 유닛 포함여부
        /// </summary>
        private bool _isIncludeRemoteUnitInfo = true;
        /// <summary>
        /// Defaults to true. OnRequest copies it into RequestRmUnitMaintenance.IsTransRm for each
        /// submit.
        /// </summary>
        public bool IsIncludeRemoteUnitInfo
        {
            get => _isIncludeRemoteUnitInfo;
            set => SetProperty(ref _isIncludeRemoteUnitInfo, value);
        }

        /// <summary>
        /// 설치사진 포함여부
        /// </summary>
        private bool _isIncludeInstallPhotos = true;
        /// <summary>
        /// Defaults to true. OnRequest copies it into RequestRmUnitMaintenance.IsTransImg for each
        /// submit.
        /// </summary>
        public bool IsIncludeInstallPhotos
        {
            get => _isIncludeInstallPhotos;
            set => SetProperty(ref _isIncludeInstallPhotos, value);
        }

        /// <summary>
        /// 정기검침정보 포함여부
        /// </summary>
        private bool _isIncludeRegulerMeteringValues = true;
        /// <summary>
        /// Defaults to true. OnRequest copies it into RequestRmUnitMaintenance.IsTransGumchim for
        /// each submit.
        /// </summary>
        public bool IsIncludeRegulerMeteringValues
        {
            get => _isIncludeRegulerMeteringValues;
            set => SetProperty(ref _isIncludeRegulerMeteringValues, value);
        }

        /// <summary>
        /// 요청영역 표시 여부
        /// </summary>
        private bool _isRequestAreaVisible = true;
        public bool IsRequestAreaVisible
        {
            get => _isRequestAreaVisible;
            set => SetProperty(ref _isRequestAreaVisible, value);
        }

        /// <summary>
        /// 요청 정보 (Active)
        /// </summary>
        private HistoryByRmUnitMaintenanceDtoViewModel _requestRmUnitMaintenance;
        /// <summary>
        /// The single request record this screen submits, reused across submits rather than
        /// rebuilt. The constructor seeds its task type, status and requesting user. The picker
        /// handlers write OriSuyPkMain, TgtSuyPkMain and fresh keys into it. OnRequest then
        /// overwrites all three keys and the metadata just before sending it as a one-element list.
        /// </summary>
        public HistoryByRmUnitMaintenanceDtoViewModel RequestRmUnitMaintenance
        {
            get => _requestRmUnitMaintenance;
            set => SetProperty(ref _requestRmUnitMaintenance, value);
        }

        /// <summary>
        /// 설치변경요청관리 질의 조건 ViewModel
        /// </summary>
        private InstallChangeManagementQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// The query state shared by the screen. The constructor hands it QueryCommand and
        /// ExcelExportCommand, and the picker handlers store the base and target selections on it.
        /// Dispose(bool) disposes it and sets it to null, which the picker handlers check so that
        /// late events do nothing.
        /// </summary>
        public InstallChangeManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// 컬럼 선택기 ViewModel
        /// </summary>
        private ColumnSelectorViewModel _columnSelectorVM;
        /// <summary>
        /// Wraps DataGridColumnFilterListVM. Its checked items decide which extra columns each
        /// Excel row gets in OnExcelExport.
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }

        /// <summary>
        /// 컬럼 선택기 목록 표시여부
        /// </summary>
        private bool _columnSelectorVisible;
        /// <summary>
        /// Toggled by OnSelectColumn each time the select-column command runs.
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }

        /// <summary>
        /// 북마크 그룹 명 등록 여부
        /// </summary>
        private bool _showBookMarkGroupPopup;
        /// <summary>
        /// Driven by the SuyonggaInfoListToBookmarkAdd setter, not set elsewhere in this class.
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }

        /// <summary>
        /// 북마크 삭제 항목만 있는 경우
        /// </summary>
        private bool _hasOnlyRemoveItems;
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }

        /// <summary>
        /// 북마크에 등록할 수용가 목록
        /// </summary>
        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        /// <summary>
        /// The popup flag follows whether this list has any items; IsNullOrEmpty treats null as
        /// empty. Because the check runs only when SetProperty reports a change, assigning the same
        /// reference again does not re-evaluate it.
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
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

        /// <summary>
        /// 북마크에서 삭제할 수용가 목록
        /// </summary>
        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        /// <summary>
        /// Becomes true only when this list has items and the add popup is not showing at the
        /// moment of assignment. For example, with the add list already holding two items (popup
        /// true), setting this list to one item gives false. Setting the add list afterwards does
        /// not recompute this flag, so the order of the two assignments matters.
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> SuyonggaInfoListToBookmarkRemove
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
                        HasOnlyRemoveItems = ShowBookMarkGroupPopup ? false : true;
                    }
                }
            }
        }

        /// <summary>
        /// 엑셀 출력 버튼을 활성화 여부
        /// </summary>
        private bool _isExcelExportEnabled = true;
        /// <summary>
        /// Defaults to true, but the constructor sets it to false.
        /// </summary>
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        /// <summary>
        /// 메모를 조회할 수 있는 권한을 설정합니다./ 메모조회 버튼 활성화 여부
        /// </summary>
        private bool _isShowMemoEnabled;
        /// <summary>
        /// The four permission flags below are all set to true in the constructor, and nothing else
        /// in this class changes them.
        /// </summary>
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }

        /// <summary>
        /// 메모를 등록할 수 있는 권한을 설정합니다/메모 등록 버튼 활성화 여부
        /// </summary>
        private bool _isRegisterMemoEnabled;
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }

        /// <summary>
        /// 계량기 이력 버튼 활성화 여부 
        /// </summary>
        private bool _isMeterHistoryByDayEnabled;
        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }

        /// <summary>
        /// A/S 등록 권한을 설정
        /// </summary>
        private bool _isRegisterASEnabled;
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }
        #endregion 항상 선언해야 하는 것 - END


        /// <summary>
        /// 설치변경신청 및 이력 조회 목록
        /// </summary>
        private ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel> _installChangeRequestListVM;
        /// <summary>
        /// The paged request list. Each row is a SelectableItemViewModel whose Payload is a
        /// HistoryByRmUnitMaintenanceDtoViewModel, and pages come from
        /// MainVM.DataQueryInstallChangeByRequestManagementList. It is created once in the
        /// constructor together with its filter and event subscriptions.
        /// </summary>
        public ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel> InstallChangeRequestListVM
        {
            get => _installChangeRequestListVM;
            set => SetProperty(ref _installChangeRequestListVM, value);
        }

        /// <summary>
        /// 선택된 설치변경요청정보
        /// </summary>
        private HistoryByRmUnitMaintenanceDtoViewModel _selectedInstallChangeRequest;
        /// <summary>
        /// Updated from ItemSelectionChanged. In cell-selection mode it is also updated from
        /// SelectedCellCollectionChanged, where an invalid current cell sets it to null.
        /// </summary>
        public HistoryByRmUnitMaintenanceDtoViewModel SelectedInstallChangeRequest
        {
            get => _selectedInstallChangeRequest;
            set => SetProperty(ref _selectedInstallChangeRequest, value);
        }

        /// <summary>
        /// 마지막 페이지 쿼리 실행 시점의 쿼리 파라미터
        /// </summary>
        private PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Set by QueryAsync just before it runs the page query, then replaced in ItemsLoaded by
        /// the parameter the list actually used. It therefore ends up describing the most recently
        /// loaded page.
        /// </summary>
        public PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        /// <summary>
        /// 데이터 열 필터 항목 목록 VM
        /// </summary>
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        /// <summary>
        /// Built by CreateDataGridColumnFilterListViewModel from the AppConfig entries for
        /// 설치관리_설치변경요청관리_설치취소, then shared with ColumnSelectorVM.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        /// <summary>
        /// 선택된 데이터 열 필터 항목
        /// </summary>
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        /// <summary>
        /// Recomputed from the checked column items each time a check changes in the column list;
        /// its ColumnType values decide which AppConfig column entries are marked selected.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        /// <summary>
        /// 승인/거절 사용여부
        /// - 질의필터 진행상태가 신청(0)인 경우에만 true
        /// </summary>
        private bool _isUseApproveAndReject;
        /// <summary>
        /// QueryAsync sets it on each query from the current query filter's SelectedRequestResult.
        /// </summary>
        public bool IsUseApproveAndReject
        {
            get => _isUseApproveAndReject;
            set => SetProperty(ref _isUseApproveAndReject, value);
        }


        /// <summary>
        /// 설치변경취소요청
        /// </summary>
        private InstallCancelRequestInfoDtoViewModel _installCancelRequest;
        /// <summary>
        /// Rebuilt in OnRequest on each submit, after validation, from the selected reason and
        /// recall-location codes and their note texts.
        /// </summary>
        public InstallCancelRequestInfoDtoViewModel InstallCancelRequest
        {
            get => _installCancelRequest;
            set => SetProperty(ref _installCancelRequest, value);
        }

        /// <summary>
        /// 설치취소요청 사유 목록
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByInstallCancelReasonList;
        /// <summary>
        /// Where is deferred, so this sequence is re-filtered from MainVM.CommonCodeList every time
        /// it is enumerated, and it keeps only entries whose MstIndex is
        /// CommonIndex.InstallCancelReason.
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByInstallCancelReasonList
        {
            get => _commonCodeByInstallCancelReasonList;
            set => SetProperty(ref _commonCodeByInstallCancelReasonList, value);
        }

        /// <summary>
        /// 선택된 설치취소요청 사유
        /// </summary>
        private CommonCodeInfoDtoViewModel _selectedCommonCodeByInstallCancelReason;
        /// <summary>
        /// The enable logic runs on every assignment, even when SetProperty reports no change. The
        /// free-text reason is enabled only for a non-null code with IsNeedNoteType. For example,
        /// picking a code that needs a note, typing "abc", then picking one that does not disables
        /// the input, and that true-to-false change clears InstallCancelRequestReason to null.
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedCommonCodeByInstallCancelReason
        {
            get => _selectedCommonCodeByInstallCancelReason;
            set
            {
                SetProperty(ref _selectedCommonCodeByInstallCancelReason, value);
                if (_selectedCommonCodeByInstallCancelReason is not null)
                {
                    if (_selectedCommonCodeByInstallCancelReason.IsNeedNoteType)
                    {
                        IsInstallCancelRequestReasonEnabled = true;
                    }
                    else
                    {
                        IsInstallCancelRequestReasonEnabled = false;
                    }
                }
                else
                {
                    IsInstallCancelRequestReasonEnabled = false;
                }
                
            }
        }

        /// <summary>
        /// 설치취소요청 사유 설정 가능여부
        /// </summary>
        private bool _isInstallCancelRequestReasonEnabled;
        /// <summary>
        /// Only a real true-to-false transition clears the typed reason. Setting false when it is
        /// already false makes SetProperty return false, so any existing text is left as is.
        /// </summary>
        public bool IsInstallCancelRequestReasonEnabled
        {
            get => _isInstallCancelRequestReasonEnabled;
            set
            {
                if (SetProperty(ref _isInstallCancelRequestReasonEnabled, value) && _isInstallCancelRequestReasonEnabled == false)
                {
                    InstallCancelRequestReason = null;
                }

            }
        }

        /// <summary>
        /// 설치 취소 요청 사유
        /// </summary>
        private string _installCancelRequestReason;
        /// <summary>
        /// Sent as InstallCancelReasonNote. OnRequest rejects a blank value only while
        /// IsInstallCancelRequestReasonEnabled is true; when the input is disabled it holds null.
        /// </summary>
        public string InstallCancelRequestReason
        {
            get => _installCancelRequestReason;
            set => SetProperty(ref _installCancelRequestReason, value);
        }

        /// <summary>
        /// 회수 단말 유형 콤보 표시 목록
        /// </summary>
        private IEnumerable<LanvoRix.IsRmUnitRecall> _isRmUnitRecallType;
        /// <summary>
        /// Filled in the constructor with every value of the IsRmUnitRecall enum.
        /// </summary>
        public IEnumerable<LanvoRix.IsRmUnitRecall> IsRmUnitRecallType
        {
            get => _isRmUnitRecallType;
            set => SetProperty(ref _isRmUnitRecallType, value);
        }

        /// <summary>
        /// 선택된 회수 단말 유형
        /// </summary>
        private LanvoRix.IsRmUnitRecall _selectedIsRmUnitRecall;
        /// <summary>
        /// Defaults to the first value Enum.GetValues returns, which is the lowest-valued member.
        /// It is copied to InstallCancelRequest.IsRmUnitRecall on submit.
        /// </summary>
        public LanvoRix.IsRmUnitRecall SelectedIsRmUnitRecall
        {
            get => _selectedIsRmUnitRecall;
            set => SetProperty(ref _selectedIsRmUnitRecall, value);
        }

        /// <summary>
        /// 원격 단말기 수거 장소 목록
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByRmUnitRecallLocationList;
        /// <summary>
        /// Deferred filter over MainVM.CommonCodeList on CommonIndex.RmUnitRecallLocation,
        /// re-evaluated on each enumeration like the reason list.
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByRmUnitRecallLocationList
        {
            get => _commonCodeByRmUnitRecallLocationList;
            set => SetProperty(ref _commonCodeByRmUnitRecallLocationList, value);
        }

        /// <summary>
        /// 선택된 원격 단말기 수거 장소
        /// </summary>
        private CommonCodeInfoDtoViewModel _selectedCommonCodeByRmUnitRecallLocation;
        /// <summary>
        /// Mirrors the reason selector: the location note input is enabled only for a non-null code
        /// with IsNeedNoteType, and this check runs on every assignment. A null pick, such as an
        /// empty code list at construction, disables it.
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedCommonCodeByRmUnitRecallLocation
        {
            get => _selectedCommonCodeByRmUnitRecallLocation;
            set
            {
                SetProperty(ref _selectedCommonCodeByRmUnitRecallLocation, value);
                if (_selectedCommonCodeByRmUnitRecallLocation is not null)
                {
                    if (_selectedCommonCodeByRmUnitRecallLocation.IsNeedNoteType)
                    {
                        IsRmUnitRecallLocationEnabled = true;
                    }
                    else
                    {
                        IsRmUnitRecallLocationEnabled = false;
                    }
                }
                else
                {
                    IsRmUnitRecallLocationEnabled = false;
                }
            }
        }

        /// <summary>
        /// 수거장소 입력 가능여부
        /// </summary>
        private bool _isRmUnitRecallLocationEnabled;
        /// <summary>
        /// A true-to-false change clears RmUnitRecallLocation to null. Re-setting false when it is
        /// already false leaves the text alone.
        /// </summary>
        public bool IsRmUnitRecallLocationEnabled
        {
            get => _isRmUnitRecallLocationEnabled;
            set
            {
                if (SetProperty(ref _isRmUnitRecallLocationEnabled, value) && _isRmUnitRecallLocationEnabled == false)
                {
                    RmUnitRecallLocation = null;
                }
            }

        }

        /// <summary>
        /// 원격 단말기 수거 장소
        /// </summary>
        private string _rmUnitRecallLocation;
        /// <summary>
        /// Sent as RmUnitRecallLocationNote. It must be non-blank at submit only while
        /// IsRmUnitRecallLocationEnabled is true.
        /// </summary>
        public string RmUnitRecallLocation
        {
            get => _rmUnitRecallLocation;
            set => SetProperty(ref _rmUnitRecallLocation, value);
        }

        #region Excel Export Fields
        /// <summary>
        /// Excel 내보내기 데이터를 담는 Dictionary 리스트
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        /// <summary>
        /// Replaced with a fresh list at the start of each export. Rows are appended from Task.Run
        /// workers, one dictionary per row, and the whole list is then converted to a DataTable. In
        /// the all-pages branch it accumulates every page in page order.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }
        #endregion
        #region Commands
        /// <summary>
        /// Each command property creates its RelayCommand on first read and returns the same
        /// instance afterwards, so bindings and the QueryParameterVM assignment share one object
        /// whose CanExecute is the paired Can method.
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
        private RelayCommand<object> _selectColumnCommand;

        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
        private RelayCommand<object> _showMemoCommand;

        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private RelayCommand<object> _excelExportCommand;

        /// <summary>
        /// The constructor reads this property while building QueryParameterVM, so the query
        /// command exists before any binding asks for it.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        private RelayCommand<object> _queryCommand;

        public ICommand RegisterMemoCommand => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
        private RelayCommand<object> _registerMemoCommand;

        /// <summary>
        /// 신청 커맨드
        /// </summary>
        public ICommand RequestCommand => _requestCommand ?? (_requestCommand = new RelayCommand<object>(OnRequest, CanRequest));
        /// <summary>
        /// CanRequest always returns true, so the request button is never disabled by the command;
        /// the input checks happen inside OnRequest and show up as toasts.
        /// </summary>
        private RelayCommand<object> _requestCommand;

        /// <summary>
        /// 승인 커맨드
        /// </summary>
        public ICommand ApproveCommand => _approveCommand ?? (_approveCommand = new RelayCommand<object>(OnApprove, CanApprove));
        /// <summary>
        /// CanApprove enables this only for a non-empty sequence of request rows passed as the
        /// command parameter.
        /// </summary>
        private RelayCommand<object> _approveCommand;

        /// <summary>
        /// 거절 커맨드
        /// </summary>
        public ICommand RejectCommand => _rejectCommand ?? (_rejectCommand = new RelayCommand<object>(OnReject, CanReject));
        /// <summary>
        /// CanReject uses the same rule as CanApprove: only a non-empty sequence of request rows
        /// enables it.
        /// </summary>
        private RelayCommand<object> _rejectCommand;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public InstallChangeReqestManagementByInstallCancelViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Identifying label for this view model instance, set before any other setup.
            WhoAmI = "설치변경요청관리 - 설치취소 VM";
            // MainVM is the shared singleton. UserInfo, CustomerSite and CustomerSiteName are read
            // from it once here.
            this.MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;

            // The query parameter object must exist before the pickers and list are wired, because
            // their handlers and QueryAsync read from it. Passing QueryCommand and
            // ExcelExportCommand lets the query panel's buttons run OnQuery and OnExcelExport.
            QueryParameterVM = new InstallChangeManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 460;

            // Seeds the reusable request with 설치취소, 요청 and the current user. OnRequest sets the
            // same fields again before each submit, so these values matter mainly for bindings
            // shown before the first submit.
            RequestRmUnitMaintenance = new HistoryByRmUnitMaintenanceDtoViewModel(this)
            {
                TaskType = TaskType.설치취소,
                TaskStatus = ReqTaskStatus.요청,
                ReqUserSeqId = UserInfo.UserSeqId,
                ReqUserInfo = UserInfo,
            };

            CommonCodeByInstallCancelReasonList = MainVM.CommonCodeList
                .Where(i => i.MstIndex == CommonIndex.InstallCancelReason);
            // FirstOrDefault returns null when no code matches. That leaves the reason note
            // disabled and makes OnRequest stop with the "select a reason" toast.
            SelectedCommonCodeByInstallCancelReason = CommonCodeByInstallCancelReasonList.FirstOrDefault();


            // The generic Enum.GetValues returns the enum's members ordered by underlying value.
            IsRmUnitRecallType = Enum.GetValues<IsRmUnitRecall>();
            SelectedIsRmUnitRecall = IsRmUnitRecallType.FirstOrDefault();

            CommonCodeByRmUnitRecallLocationList = MainVM.CommonCodeList
                .Where(i => i.MstIndex == CommonIndex.RmUnitRecallLocation);
            // As with the reason list, an empty location list gives a null selection, and
            // OnRequest then refuses to submit.
            SelectedCommonCodeByRmUnitRecallLocation = CommonCodeByRmUnitRecallLocationList.FirstOrDefault();


            // The base picker is laid out vertically with a two-line title and a visible result
            // view.
            BaseSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = true,
                LayoutType = ControlLayoutType.VERTICAL,
                Title = "기준\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true,
            };
            // WeakEventManager looks up the event by its name string, so renaming DataItemSelected
            // on SuyonggaSearchViewModel would fail only at run time. The weak subscription does
            // not keep this view model alive through the picker, and Dispose(bool) removes it with
            // the same source, name and handler.
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(BaseSuyonggaSearchVM, "DataItemSelected", DataItemSelected);

            // The target picker starts active and shows the all-faucet option. Unlike the base
            // picker, it has no rounded upper corner.
            TargetSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = false,
                LayoutType = ControlLayoutType.VERTICAL,
                Title = "대상\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true,
                IsActive = true,
                IsAllFaucetTargetedVisible = true,
            };
            // Routed to a separate handler, so a target pick never touches the base validity
            // flags.
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(TargetSuyonggaSearchVM, "DataItemSelected", DataItemSelectedByTargetSuyonggaSearch);

            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;

            // The list and its subscriptions are built only when the property is still null.
            if (InstallChangeRequestListVM is null)
            {
                // The list is parented to ParentViewModel rather than to this instance, and each
                // page is fetched through MainVM.DataQueryInstallChangeByRequestManagementList.
                InstallChangeRequestListVM = new ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>(ParentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.RmMaintenanceKey,
                    GetItemCategoryDelegate = item => item.RmMaintenanceKey ?? "",
                    PageQueryDelegate = MainVM.DataQueryInstallChangeByRequestManagementList,
                };
                // Case-insensitive substring match on RmMaintenanceKey. A blank keyword or a null
                // item passes, and a null key is matched as "". For example, the keyword "AB"
                // keeps a row whose key is "x-ab-1".
                InstallChangeRequestListVM.Filter = (obj) =>
                {
                    if (obj is not null)
                    {
                        var item = obj;
                        var keyword = InstallChangeRequestListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();
                        return (item.RmMaintenanceKey ?? "").ToLower().Contains(keyword);
                    }
                    return true;
                };
                // InitiaizeVM runs before LoadAsync. LoadAsync is not awaited, so the constructor
                // continues while the first load may still be running.
                InstallChangeRequestListVM.InitiaizeVM();
                InstallChangeRequestListVM.LoadAsync();
                // The list's memo command is the same instance as this screen's ShowMemoCommand,
                // so a memo request from the grid goes through CanShowMemo and OnShowMemo.
                InstallChangeRequestListVM.ShowMemoCommand = this.ShowMemoCommand;

                // These eight subscriptions use event name strings, and each one has a matching
                // RemoveHandler call with the same arguments in Dispose(bool); any change here has
                // to be repeated there.
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, RunResultEventArgs>.AddHandler(InstallChangeRequestListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, EventArgs>.AddHandler(InstallChangeRequestListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(InstallChangeRequestListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // SelectedItem may be null at this point, in which case
                // SelectedInstallChangeRequest starts as null.
                SelectedInstallChangeRequest = InstallChangeRequestListVM.SelectedItem?.Payload;
            }
            // Built after the request list, then handed to the column selector below.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.설치관리_설치변경요청관리_설치취소);

            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 380,
            };
        }

        #region View Manual
        /// <summary>
        /// 메뉴얼 보기 커맨드의 CanExecute 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        /// <returns>View Manual 커맨드의 실행 가능 여부</returns>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// 메뉴얼 보기 커맨드의 Executed 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, opens the manual menu with ManualLinkUrl as its load
            // parameter.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
        #endregion

        #region Session Activate
        /// <summary>
        /// 관심 컬럼 선택 커맨드의 CanExecute 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        /// <returns>관심 컬럼 보기 커맨드의 실행 가능 여부</returns>
        private bool CanSelectColumn(object obj)
        {
            // Always enabled.
            return true;
        }

        /// <summary>
        /// 관심 컬럼 커맨드 Executed 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        private void OnSelectColumn(object obj)
        {
            try
            {
                // The re-check keeps a direct call to this method consistent with the command's
                // CanExecute.
                if (!CanSelectColumn(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                // Each run flips the selector's visibility, so two runs return it to its previous
                // state.
                ColumnSelectorVisible = !ColumnSelectorVisible;

                var vm = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 메모가기 커맨드의 CanExecute 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        /// <returns>메모 커맨드의 실행 가능 여부</returns>
        private bool CanShowMemo(object obj)
        {
            // True for a non-empty sequence of rows or for a single row. Null, an empty sequence
            // or any other type gives false.
            var result = false;

            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> items && !items.IsNullOrEmpty())
            {
                result = true;
            }
            else if (obj is HistoryByRmUnitMaintenanceDtoViewModel item)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 메모가기 커맨드의 Executed 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");

                // Toasts go to the parent when it implements IOverlay and to this instance's
                // Overlay otherwise. ToastAsync is not awaited.
                var overlay = ParentViewModel as IOverlay ?? this.Overlay;

                // For the sequence form, the checked rows in the list are what count, not the
                // passed sequence: none checked gives "no selected items", and more than one gives
                // "single item only".
                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> items && !items.IsNullOrEmpty())
                {
                    if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }
                    if (InstallChangeRequestListVM.CheckedRawItems.Count() > 1)
                    {
                        overlay?.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var selected = InstallChangeRequestListVM.CheckedRawItems.FirstOrDefault();
                }
                else if (obj is HistoryByRmUnitMaintenanceDtoViewModel item)
                {
                }
                else
                {
                    overlay?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                // OnShowMemo is async void, so exceptions are only logged here and never reach the
                // caller.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }

        }

        /// <summary>
        /// Excel 출력 커맨드의 CanExecute 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        /// <returns>Excel 출력 커맨드의 실행 가능 여부</returns>
        private bool CanExcelExport(object obj)
        {

            // Always enabled.
            return true;
        }

        /// <summary>
        /// Excel 출력 커맨드의 Executed 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");

                // 조회된 이력이 없을 경우 리턴
                if (InstallChangeRequestListVM.Items.Count == 0)
                {
                    var overlay = ParentViewModel as IOverlay ?? this.Overlay;
                    overlay?.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");
                // A fresh list is used per export, so rows from an earlier export never leak into
                // this file.
                dics = new List<Dictionary<string, string>>();

                // The button order maps to results: "현재" (current page) returns Ok, "전체" (all
                // pages) returns Apply, and "취소" (cancel) matches neither branch, so it ends
                // without exporting.
                var excelChoice = DorleZo.DialogManager.ConfirmAlt(
                    Overlay,
                    NorveVio.Localization.Res.app_ExcelExportTypeQuestion,
                    null,
                    false,
                    altButtonTextList: new List<string> { "현재", "전체", "취소" }
                    );

                // Current-page export: only the rows already loaded in
                // InstallChangeRequestListVM.Items are written.
                if (excelChoice.Value == DialogReturnType.OK)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog($"설치변경요청관리_설치취소_현재", false);
                    // A cancelled save dialog yields an empty path, which ends the export without
                    // writing anything.
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");

                        #region DataGridRow loop
                        await Task.Run(() =>
                        {
                            // Runs on a worker thread through Task.Run, producing one dictionary
                            // per loaded row in grid order.
                            foreach (var row in InstallChangeRequestListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_설치이전, dic, row);

                                // 콤보 컬럼 체크 및 칼럼 추가
                                if (ColumnSelectorVM != null)
                                {
                                    dic.AddRange(
                                        ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                            i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()
                                        )
                                    );

                                    // 항목 체크 및 DIC 만들기
                                    dic.AddRange(
                                        ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                            i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()
                                        )
                                    );
                                }

                                // 만들어진 DIC를 추가
                                dics.Add(dic);
                            }
                        });
                        #endregion

                        // Excel 연결
                        DataTable exportData = UtilExcel.ConvertToDataTable(dics);

                        UtilExcel.PagingExcelExport(
                            path: filepath,
                            title: "설치변경요청관리_설치취소",
                            subTitle: null,
                            table: exportData);

                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");
                    });
                }
                else if (excelChoice.Value == DialogReturnType.APPLY)
                {
                    // All-pages export re-queries the server instead of reusing the grid, so its
                    // rows are independent of which page is on screen.
                    string filepath = UtilExcel.OpenExcelSaveDialog($"설치변경요청관리_설치취소_전체", false);

                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                        // 전체 페이지 수 계산
                        int totalpage = (int)Math.Ceiling((double)InstallChangeRequestListVM.TotalItemsCount / 500);

                        // Pages are 1-based. A page whose query fails stops the export with an
                        // alert, and no file is written.
                        foreach (var pagenum in Enumerable.Range(1, totalpage))
                        {
                            // Each page is fetched with the shared QueryParameterVM, so the export
                            // uses whatever filter is set when the loop runs, with page size 500
                            // and AsAsync true.
                            var PaginationQueryitemVM = new PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel>(
                                      PageMoveType.DesignatedPage,
                                      0,
                                      pagenum,
                                      500,
                                      QueryParameterVM)
                            {
                                AsAsync = true
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {pagenum}/{totalpage}");
                            var dr = await MainVM.DataQueryInstallChangeByRequestManagementList(PaginationQueryitemVM, false);

                            if (!dr.QueryResult.IsSuccess)
                            {
                                string errLog = $"{dr.ErrorLog}\r\n- {dr.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {dr.QueryResult.ResultErrorCodeDisplay})\r\n- {dr.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                // The alert is queued through BeginInvoke because this code runs
                                // inside the progress action; returning ends the whole export
                                // lambda.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pagenum}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            if (dr.QueryResult.IsSuccess)
                            {
                                IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> result = dr.ResultData.Items;

                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");

                                // An empty page adds no rows but does not stop the loop.
                                if (!result.IsNullOrEmpty())
                                {
                                    // Each page's conversion is awaited before the next query, so
                                    // dics fills strictly in page order.
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in result)
                                        {
                                            Dictionary<string, string> dic = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_설치이전, dic, row);

                                            // 콤보 컬럼 체크 및 칼럼 추가
                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(
                                                    ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                                        i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()
                                                    )
                                                );

                                                // 항목 체크 및 DIC 만들기
                                                dic.AddRange(
                                                    ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                                        i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()
                                                    )
                                                );
                                            }

                                            // 만들어진 DIC를 추가
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            // A 100 ms pause between page queries.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");

                        await Task.Delay(10);

                        // Excel 연결
                        await UtilExcel.AllRowExcelExport(
                            dt: await UtilExcel.ConvertToDataTableAsync(dics),
                            filepath: filepath,
                            sheetName: "설치변경요청관리_설치취소",
                            subTitle: null);
                    });
                }                
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region Control Group Element
        /// <summary>
        /// 조회 커맨드의 CanExecute 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        /// <returns>조회 커맨드의 실행 가능 여부</returns>
        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// 조회 커맨드의 Executed 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}");

                // Always queries with the shared QueryParameterVM and ignores the command
                // parameter beyond logging it.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 메모등록 커맨드의 CanExecute 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        /// <returns>메모 커맨드의 실행 가능 여부</returns>
        private bool CanRegisterMemo(object obj)
        {
            var result = false;

            // Only a non-empty sequence of rows enables memo registration; a single row does not.
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> items && !items.IsNullOrEmpty())
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 메모등록 커맨드의 Executed 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj))
                {
                    return;
                }

                LogUtil.AddLog($"메모등록: obj={obj}");

                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> itemList)
                {
                    // Opens the memo-board registration menu with the passed rows as its load
                    // parameter and waits for RequestMenu to finish.
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: itemList);
                }
                else
                {
                    var overlay = ParentViewModel as IOverlay ?? this.Overlay;
                    overlay?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 신청 커맨드의 CanExecute 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        /// <returns>신청 커맨드의 실행 가능 여부</returns>
        private bool CanRequest(object obj)
        {
            return true;
        }

        /// <summary>
        /// 신청 커맨드의 Executed 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        private async void OnRequest(object obj)
        {
            try
            {
                if (!CanRequest(obj))
                {
                    return;
                }
                LogUtil.AddLog($"신청: obj={obj}");
                var overlay = ParentViewModel as IOverlay ?? this.Overlay;
                // Only the base selection is checked here. The later checks run in a fixed order:
                // reason code, reason note if enabled, recall-location code, location note if
                // enabled. The first failure shows a toast and stops.
                if (QueryParameterVM.SelectedBaseSuyongga is not null)
                {
                    if (SelectedCommonCodeByInstallCancelReason is null)
                    {
                        overlay?.ToastAsync($"설치 취소 요청 사유를 선택하세요");
                        return;
                    }
                    if (IsInstallCancelRequestReasonEnabled && string.IsNullOrWhiteSpace(InstallCancelRequestReason))
                    {
                        overlay?.ToastAsync($"설치 취소 요청 사유를 입력하세요");
                        return;
                    }


                    if (SelectedCommonCodeByRmUnitRecallLocation is null)
                    {
                        overlay?.ToastAsync($"회수 단말 반납처를 선택하세요");
                        return;
                    }
                    if (IsRmUnitRecallLocationEnabled && string.IsNullOrWhiteSpace(RmUnitRecallLocation))
                    {
                        overlay?.ToastAsync($"회수 단말 반납처를 입력하세요");
                        return;
                    }

                    // Built only after every check has passed. The note fields hold null when
                    // their inputs are disabled, because disabling clears them.
                    InstallCancelRequest = new InstallCancelRequestInfoDtoViewModel()
                    {
                        InstallCancelReason = SelectedCommonCodeByInstallCancelReason.MstCode,
                        InstallCancelReasonNote = InstallCancelRequestReason,
                        IsRmUnitRecall = SelectedIsRmUnitRecall,
                        RmUnitRecallLocation = SelectedCommonCodeByRmUnitRecallLocation.MstCode,
                        RmUnitRecallLocationNote = RmUnitRecallLocation,
                    };


                    // With auto-approve on, the confirmation reads "신청하시겠습니까?" followed by a line
                    // "-자동승인"; otherwise the second line is empty.
                    var auth = IsAutoAuthSelected ? "자동승인" : null;
                    string add = null;
                    if (!string.IsNullOrWhiteSpace(auth))
                    {
                        add = $"-{auth}";
                    }
                    var dr = DorleZo.DialogManager.Confirm(this.Overlay, $"신청하시겠습니까?\r\n{add}");
                    // Both YES and OK count as acceptance, so either dialog button style proceeds.
                    if (dr == DialogReturnType.YES || dr == DialogReturnType.OK)
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                            string errorLog = null;

                            var reqdate = DateTime.Now;
                            // Fresh UUID keys are created on every submit. They overwrite the Ori
                            // and Tgt keys the picker handlers set, so two submits never reuse a
                            // key.
                            RequestRmUnitMaintenance.RmMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                            RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                            RequestRmUnitMaintenance.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();

                            RequestRmUnitMaintenance.TaskType = TaskType.설치취소;
                            RequestRmUnitMaintenance.TaskStatus = ReqTaskStatus.요청;
                            RequestRmUnitMaintenance.ReqUserSeqId = UserInfo.UserSeqId;
                            RequestRmUnitMaintenance.ReqUserInfo = UserInfo;
                            RequestRmUnitMaintenance.ReqDate = reqdate;
                            RequestRmUnitMaintenance.IsTransImg = IsIncludeInstallPhotos;
                            RequestRmUnitMaintenance.IsTransRm = IsIncludeRemoteUnitInfo;
                            RequestRmUnitMaintenance.IsTransGumchim = IsIncludeRegulerMeteringValues;

                            // Stamps the same request time and user onto the record's DML fields
                            // before it is wrapped in a one-element list for the server call.
                            RequestRmUnitMaintenance.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, reqdate, UserInfo);
                            var dataList = new List<HistoryByRmUnitMaintenanceDtoViewModel>() { RequestRmUnitMaintenance };

                            // IsAutoAuthSelected and the freshly built InstallCancelRequest travel
                            // with the record.
                            var result = await MainVM.DataQueryInstallChangeByRequest(dataList, IsAutoAuthSelected, InstallCancelRequest, SetType.INSERT);
                            var queryResult = result.QueryResult;
                            if (queryResult.IsSuccess)
                            {
                                // A successful call can still carry failed records. The two lists
                                // decide whether a partial-failure alert or a success message is
                                // shown.
                                var successList = result.ResultData.SuccessList;
                                var failList = result.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                                if (IsAutoAuthSelected)
                                {
                                    // 자동승인 요청인 경우 질의화면의 진행상태를 "승인"으로 설정
                                    if (QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem is QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel qf)
                                    {
                                        if (!qf.RequestResultList.IsNullOrEmpty())
                                        {
                                            // Switches the query filter to 승인 when that entry
                                            // exists, so a later query lists the auto-approved
                                            // request. First() expects at least one 승인 entry.
                                            qf.SelectedRequestResult = qf.RequestResultList.Where(i => i.Payload == ReqTaskStatus.승인).First();
                                        }
                                    }
                                }
                                // Invoke runs the dialog synchronously on the UI context, unlike
                                // the error path, which queues it with BeginInvoke.
                                Invoke(() =>
                                {
                                    if (failList.Any())
                                        DorleZo.DialogManager.Alert(this.Overlay, $"작업 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                    else
                                        DorleZo.DialogManager.DisplayMessage(this.Overlay, $"작업 성공!");
                                });

                                // Broadcast with 설치관리_설치변경요청관리_설치이전 as the target. Receivers
                                // registered as in InitMessaging, which look for that target,
                                // reload.
                                var datareloadmsgs = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치관리_설치변경요청관리_설치이전 }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치이전);
                                MessagingService.SendMessage(datareloadmsgs);
                            }
                            else
                            {
                                errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                LogUtil.AddLog(errorLog);
                                BeginInvoke(() =>
                                {
                                    DorleZo.DialogManager.Alert(this.Overlay, errorLog);
                                });

                            }
                            progress?.Report($"{FensaTia.Localization.Res.common_End}");
                        }, "신청");
                    }
                }
                else
                {
                    // Reached when no base selection is stored on QueryParameterVM.
                    overlay?.ToastAsync("기준/대상 수용가를 지정하세요");
                }


            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 승인 커맨드의 CanExecute 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        /// <returns>승인 커맨드 활성화 여부</returns>
        private bool CanApprove(object obj)
        {
            var result = false;
            // Only a non-empty sequence of rows enables approval.
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> items && !items.IsNullOrEmpty())
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 승인 커맨드의 Executed 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        private async void OnApprove(object obj)
        {
            try
            {
                if (!CanApprove(obj))
                {
                    return;
                }
                LogUtil.AddLog($"승인: obj={obj}");
                var overlay = ParentViewModel as IOverlay ?? this.Overlay;


                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> installChangeRequestList)
                {
                    // The guard and the count shown in the confirmation come from the list's
                    // checked rows, while the server call below receives the sequence passed as
                    // the command parameter.
                    if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }
                    var chkReqCnt = InstallChangeRequestListVM.CheckedRawItems.Count();
                    var infomsg = $"선택 요청: {chkReqCnt}건";

                    var dr = DorleZo.DialogManager.Confirm(this.Overlay, $"승인하시겠습니까?\r\n{infomsg}");
                    if (dr == DialogReturnType.YES || dr == DialogReturnType.OK)
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                            string errorLog = null;
                            // Approval passes no reason text and uses SetType.INSERT.
                            var result = await MainVM.DataQueryInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.승인, null, SetType.INSERT);
                            var queryResult = result.QueryResult;
                            if (queryResult.IsSuccess)
                            {
                                var successList = result.ResultData.SuccessList;
                                var failList = result.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // A partial failure only alerts; the reload broadcast below is
                                // sent either way on a successful call.
                                if (failList.Any())
                                {
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                }

                                // Approval also targets 설치현황상세내역, so receivers listening for that
                                // menu can refresh too. Distinct has no effect on two different
                                // members.
                                var datareloadmsgs = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치관리_설치변경요청관리_설치이전, MenuType.설치현황상세내역 }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치이전);
                                MessagingService.SendMessage(datareloadmsgs);
                            }
                            else
                            {
                                errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                LogUtil.AddLog(errorLog);
                                BeginInvoke(() =>
                                {
                                    DorleZo.DialogManager.Alert(this.Overlay, errorLog);
                                });
                            }
                            progress?.Report($"{FensaTia.Localization.Res.common_End}");
                        }, "승인");

                    }
                }
                else
                {
                    overlay?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 거절 커맨드의 CanExecute 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        /// <returns>거절 커맨드 활성화 여부</returns>
        private bool CanReject(object obj)
        {
            var result = false;
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> items && !items.IsNullOrEmpty())
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 거절 커맨드의 Executed 메소드
        /// </summary>
        /// <param name="obj">매개 변수</param>
        private async void OnReject(object obj)
        {
            try
            {
                if (!CanReject(obj))
                {
                    return;
                }
                LogUtil.AddLog($"거절: obj={obj}");
                var overlay = ParentViewModel as IOverlay ?? this.Overlay;


                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> installChangeRequestList)
                {
                    // Same checked-row guard and confirmation count as OnApprove.
                    if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }
                    var chkReqCnt = InstallChangeRequestListVM.CheckedRawItems.Count();
                    var infomsg = $"선택 요청: {chkReqCnt}건";

                    var dr = DorleZo.DialogManager.Confirm(this.Overlay, $"거절하시겠습니까?\r\n{infomsg}");
                    if (dr == DialogReturnType.YES || dr == DialogReturnType.OK)
                    {
                        #region 거절사유 입력
                        var vm = new RegisterRejectReasonViewModel(this)
                        {
                            OkContents = $"{FensaTia.Localization.Res.common_Save}",
                        };

                        // Opens the reject-reason dialog modally and waits for it to close. Only
                        // IsOk == true continues, so cancelling or closing the dialog just logs
                        // SelectedRestult.
                        await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_거절사유등록, targetViewModel: vm, asDialog: true);

                        if (vm is not null && vm.IsOk == true)
                        {
                            var reason = vm.Contents;
                            LogUtil.AddLog($"거절사유={reason}");

                            await RunActionInProgressAsync(async (progress) =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                                progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                                string errorLog = null;
                                // The text from the reason dialog is sent with status 거절.
                                var result = await MainVM.DataQueryInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.거절, reason, SetType.INSERT);
                                var queryResult = result.QueryResult;
                                if (queryResult.IsSuccess)
                                {
                                    var successList = result.ResultData.SuccessList;
                                    var failList = result.ResultData.FailList;
                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                    if (failList.Any())
                                    {
                                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                    }

                                    var datareloadmsgs = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치관리_설치변경요청관리_설치이전 }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치이전);
                                    MessagingService.SendMessage(datareloadmsgs);
                                }
                                else
                                {
                                    errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                    LogUtil.AddLog(errorLog);
                                    BeginInvoke(() =>
                                    {
                                        DorleZo.DialogManager.Alert(this.Overlay, errorLog);
                                    });
                                }
                                progress?.Report($"{FensaTia.Localization.Res.common_End}");
                            }, "승인");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                        #endregion
                    }
                }
                else
                {
                    overlay?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region Initialize, Load, Reload, InitMessaging
        /// <summary>
        /// Initialize 메소드
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing beyond the base initialisation.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Load 메소드
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first, so the code below works on an already-initialised
            // instance.
            await base.LoadAsync(loadParam, caller);

            // A typed load parameter comes from the menu that opens this screen. Its projects,
            // selections, TaskType and auto-approve flags are copied in before the first query,
            // and every ProjectId is reset to 0.
            if (loadParam is InstallChangeManagementQueryParameterDtoViewModel param)
            {
                LogUtil.AddLog("메뉴 초기 진입");
                QueryParameterVM.ProjectList = param.ProjectList;
                this.ProjectList = param.ProjectList;
                QueryParameterVM.SelectedProject = param.SelectedProject;
                this.SelectedProject = param.SelectedProject;
                QueryParameterVM.TaskType = param.TaskType;
                QueryParameterVM.ProjectId = 0;
                BaseSuyonggaSearchVM.ProjectId = 0;
                TargetSuyonggaSearchVM.ProjectId = 0;

                if (param.SelectedBaseSuyongga is not null)
                {
                    // The base selection is pushed both into the picker and into its result view.
                    // It is then read back from the picker, so QueryParameterVM gets whatever the
                    // picker's setter keeps.
                    BaseSuyonggaSearchVM.SelectedSuyongga = param.SelectedBaseSuyongga;
                    BaseSuyonggaSearchVM.SuyonggaSearchResultVM.SelectedSuyongga = param.SelectedBaseSuyongga;
                    QueryParameterVM.SelectedBaseSuyongga = BaseSuyonggaSearchVM.SelectedSuyongga;

                    if (BaseSuyonggaSearchVM.SelectedSuyongga is not null)
                    {
                        RequestRmUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                        RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                    }
                    if (QueryParameterVM.SelectedBaseSuyongga is not null)
                    {
                        // Same validity rules as DataItemSelected. For example, BuildStatus 설치완료
                        // with no faucet-closure code and an AMR meter makes both flags true,
                        // while a non-AMR meter leaves build-status valid but meter-type invalid.
                        // IsBaseSuyonggaInstalled is not set on this path.
                        var buildstatus = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.BuildStatus;
                        var isaf = QueryParameterVM.SelectedBaseSuyongga.IsCalibrationCodeByFaucetClosure;
                        var amr = !QueryParameterVM.SelectedBaseSuyongga.IsMeterTypeByAMR;

                        if (buildstatus == BuildStatus.설치완료 || buildstatus == BuildStatus.AS점검)
                        {
                            IsBaseSuyonggaValidByBuildStatus = true;
                            if (isaf || amr)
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
                        }
                    }
                    else
                    {
                        IsBaseSuyonggaValidByBuildStatus = false;
                        IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                    }
                }
                // The four auto-approve flags are copied as given, one per request type.
                QueryParameterVM.IsAutoAuthSelectedByTransfer = param.IsAutoAuthSelectedByTransfer;
                QueryParameterVM.IsAutoAuthSelectedByExchange = param.IsAutoAuthSelectedByExchange;
                QueryParameterVM.IsAutoAuthSelectedByCancel = param.IsAutoAuthSelectedByCancel;
                QueryParameterVM.IsAutoAuthSelectedByBatchRegister = param.IsAutoAuthSelectedByBatchRegister;
                await QueryAsync(QueryParameterVM);
            }
            else
            {
                // Without a typed parameter, the screen still queries with its current
                // QueryParameterVM.
                await QueryAsync(QueryParameterVM);
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr);
                DorleZo.DialogManager.Alert(this.Overlay, LogStr);
            }
        }

        /// <summary>
        /// Reload 메소드
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base receives the stored LoadParam property, not the argument, so a reload
            // called with null, as the message handler does, still hands over the parameter from
            // the original load.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// MessageReceipt 메소드
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // 메시징 서비스 인스턴스 정의
            MessagingService = MessagingManager.Instance;

            // 타겟 메뉴타입으로 메세지 수신
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                // Any reload message that lists 설치관리_설치변경요청관리_설치이전 reloads this screen, including
                // one this instance sent after its own submit, approve or reject, if the service
                // delivers it back.
                if (message != null && message.TargetList.Contains(MenuType.설치관리_설치변경요청관리_설치이전))
                {
                    await this.ReLoadAsync(null);
                }
            });
        }
        #endregion

        #region OnCloseRequested, Destroyed, Dispose
        /// <summary>
        /// OnCloseRequested 메소드
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Destroyed 메소드
        /// </summary>
        public override void Destroyed()
        {
            // Disposal is started before the base teardown, so the handler removal in
            // Dispose(bool) is reached only if the base parameterless Dispose routes to it.
            base.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Dispose의 실제 작업 메서드
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes handler removal and message unregistering run at most
            // once, while base.Dispose(disposing) below still runs on every call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    #region Event Handler 제거
                    // Each RemoveHandler must use the same source, event name and handler as its
                    // AddHandler in the constructor, or the weak subscription stays registered.
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(BaseSuyonggaSearchVM, "DataItemSelected", DataItemSelected);
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(TargetSuyonggaSearchVM, "DataItemSelected", DataItemSelectedByTargetSuyonggaSearch);

                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, RunResultEventArgs>.RemoveHandler(InstallChangeRequestListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, EventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(InstallChangeRequestListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    #endregion Event Handler 제거

                    // Nulling QueryParameterVM after disposing it turns later picker events into
                    // no-ops, because both picker handlers check it for null first.
                    QueryParameterVM?.Dispose(); QueryParameterVM = null;

                    // 특정 수신자, 모든 토큰,모든 메시지 해지
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Async
        /// <summary>
        /// QueryAsync 메소드
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Any other parameter type skips the query and only appends a mismatch note to
                // LogStr.
                if (loadParam is InstallChangeManagementQueryParameterDtoViewModel queryParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                        if (InstallChangeRequestListVM is not null)
                        {
                            var currPageIdx = InstallChangeRequestListVM.CurrentPageIndex;
                            var totalPageCount = InstallChangeRequestListVM.TotalPagesCount;
                            var currPageQueryParam = InstallChangeRequestListVM.PageQueryDelegateParameter;

                            var currentPage = queryParam.QueryFilterVM.CurrentQueryFilterItem;
                            if (currentPage is not null)
                            {
                                // Approve and reject are offered only when the current filter's
                                // request result is 요청; any other status turns them off. If there
                                // is no current filter item, the flag keeps its previous value.
                                if (currentPage.SelectedRequestResult.Payload == ReqTaskStatus.요청)
                                {
                                    IsUseApproveAndReject = true;
                                }
                                else
                                {
                                    IsUseApproveAndReject = false;

                                }
                            }
                        }
                        // Always reloads page 1 with 100 rows, built from the QueryParameterVM
                        // property; the queryParam argument is used only for the type check and
                        // the filter read above.
                        var PaginationQueryitemVM = new PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel>(
                            PageMoveType.DesignatedPage,
                            0,
                            1,
                            100,
                            QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        // Stored before execution, so LastPageQueryParam points at this request
                        // even if the load fails. ItemsLoaded replaces it on success.
                        LastPageQueryParam = PaginationQueryitemVM;

                        await Task.Run(() =>
                        {
                            // PageQueryCommand is executed on a worker thread through Task.Run,
                            // and the await only waits for Execute to return.
                            InstallChangeRequestListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });
                        progress?.Report($"{FensaTia.Localization.Res.common_End}");
                    }, FensaTia.Localization.Res.common_OnQuery);
                }
                else
                {
                    var msg = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = msg ?? "";
                    }
                    else
                    {
                        // Messages pile up with a dashed separator. For example, LogStr "A" and
                        // message "B" become "A", a line break, the dashes, a line break, then
                        // "B".
                        LogStr = $"{LogStr}\r\n---------------\r\n{msg}";
                    }
                }
                // Any accumulated text is logged and shown as an alert, and the busy flag is
                // dropped first so the alert is not hidden behind the progress state.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DorleZo.DialogManager.Alert(this.Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                // LogStr and IsBusy are reset on every exit path, so messages from one query never
                // carry into the next.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion

        #region Other
        /// <summary>
        /// 데이터 열 필터(COLUM SELECTOR) 항목 목록 뷰모델 생성
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            ItemsControlViewModel<object, DataColumnItem> listVM = null;
            try
            {
                // Rows show ColumnName and are grouped by ColumnGroup.
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (DataColumnItem item) => item.ColumnName
                    ,
                    GetItemCategoryDelegate = (DataColumnItem item) => item.ColumnGroup
                };

                // 필터 추가
                listVM.Filter = (obj) =>
                {
                    if (obj is not null)
                    {
                        var item = obj;
                        var keyword = listVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();
                        var columnName = item.ColumnName.ToLower();
                        _ = item.ColumnGroup.ToLower();
                        return columnName.Contains(keyword);
                    }

                    return true;

                };
                listVM.InitiaizeVM("CreateDataGridColumnFilterListViewModel");

                // On each check change, the checked ColumnTypes are recomputed and written back as
                // IsSelected on the shared AppConfig entries for this target. Fixed-selected
                // entries stay selected whether or not they are checked, and the list's summary
                // text is rebuilt from the checked display names.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems?.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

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

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected == true).Count();
                    var notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();

                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", unit: FensaTia.Localization.Res.common_Items);
                };

                // 설정파일 불러오기
                var checkedDataColumnItemList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (!checkedDataColumnItemList.IsNullOrEmpty())
                {
                    // After loading, each row's IsSelected is copied from the config entry with
                    // the same ColumnType onto both the wrapper and its payload. For example, if
                    // config entry B is selected, the row with ColumnType B starts checked.
                    listVM.LoadData(checkedDataColumnItemList);

                    foreach (var item in listVM.Items)
                    {
                        foreach (var chkItem in checkedDataColumnItemList)
                        {
                            if (chkItem.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = chkItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY");
                }
                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                // The fallback list has a null parent and no filter, so the column selector still
                // gets a non-null list to bind.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        /// <summary>
        ///  기준 수용가 조회 - 수용가 검색이 유효할 때 이벤트 수신
        /// </summary>
        private void DataItemSelected(object sender, DataItemSelectedEventArgs e)
        {
            // After disposal QueryParameterVM is null, so a late picker event changes nothing.
            if (QueryParameterVM is not null)
            {
                QueryParameterVM.SelectedBaseSuyongga = BaseSuyonggaSearchVM.SelectedSuyongga;
                // A non-null pick records its SuyPkMain as the request's origin and generates a
                // new origin key. Clearing the pick leaves the earlier OriSuyPkMain in place.
                if (BaseSuyonggaSearchVM.SelectedSuyongga is not null)
                {
                    RequestRmUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                    RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                }
                if (QueryParameterVM.SelectedBaseSuyongga is not null)
                {
                    var buildstatus = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.BuildStatus;
                    var isaf = QueryParameterVM.SelectedBaseSuyongga.IsCalibrationCodeByFaucetClosure;
                    // amr is true when the meter is not an AMR type; together with isaf it marks
                    // the meter-type check as failed.
                    var amr = !QueryParameterVM.SelectedBaseSuyongga.IsMeterTypeByAMR;

                    // Installed states are 설치완료 and AS점검. For example, AS점검 with a faucet-closure
                    // calibration code gives build-status valid, installed true and meter-type
                    // invalid. Any other BuildStatus makes build-status invalid and installed
                    // false, leaving the meter-type flag as it was.
                    if (buildstatus == BuildStatus.설치완료 || buildstatus == BuildStatus.AS점검)
                    {
                        IsBaseSuyonggaValidByBuildStatus = true;
                        IsBaseSuyonggaInstalled = true;
                        if (isaf || amr)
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
                        IsBaseSuyonggaInstalled = false;
                    }
                }
                else
                {
                    IsBaseSuyonggaValidByBuildStatus = false;
                    IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                    IsBaseSuyonggaInstalled = false;
                }
            }
        }

        /// <summary>
        /// 대상수용가 조회 - 수용가 검색이 유효할 때 이벤트 수신
        /// </summary>
        private void DataItemSelectedByTargetSuyonggaSearch(object sender, DataItemSelectedEventArgs e)
        {
            if (QueryParameterVM is not null)
            {
                // Only the target fields are touched. A null pick stores null on QueryParameterVM
                // but keeps the previous TgtSuyPkMain and key.
                QueryParameterVM.SelectedTargetSuyongga = TargetSuyonggaSearchVM.SelectedSuyongga;
                if (TargetSuyonggaSearchVM.SelectedSuyongga is not null)
                {
                    RequestRmUnitMaintenance.TgtSuyPkMain = QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.SuyPkMain;
                    RequestRmUnitMaintenance.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                }
            }
        }

        /// <summary>
        /// RunComplete event handler
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;
            // A failed page load is shown as an alert queued with BeginInvoke, because this event
            // may arrive on a worker thread, as the thread id in the log shows.
            if (!runResult.IsSuccess)
            {
                string errLog = null;
                errLog = runResult.Reason;

                BeginInvoke(() =>
                {
                    DorleZo.DialogManager.Alert(this.Overlay, errLog);
                });

            }
        }

        /// <summary>
        /// ItemsLoaded event handler
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {InstallChangeRequestListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (InstallChangeRequestListVM is not null)
            {
                // Counts the rows loaded into the list now, which is the current page, not the
                // server total.
                var totalCount = InstallChangeRequestListVM.Items.Count();

                if (InstallChangeRequestListVM.PageQueryDelegateParameter is not null)
                {
                    // Keeps LastPageQueryParam in step with the parameter the list actually used,
                    // which may differ from the one QueryAsync built.
                    LastPageQueryParam = InstallChangeRequestListVM.PageQueryDelegateParameter;
                }

                InstallChangeRequestListVM.PaginationInfo = $"신규 데이터 로드: {totalCount}항목 / {(InstallChangeRequestListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// ItemCollectionChanged event handler
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only logs the collection change details.
            var gridview = InstallChangeRequestListVM.ItemCollectionView;
            if (gridview is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {gridview.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = InstallChangeRequestListVM.IsLoaded;
                }
            }
        }

        /// <summary>
        ///  ItemsControlViewModel ItemSelectionChanged event handler
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            var itemInfos = e.Items;
            LogUtil.AddLog($"ItemSelectionChanged / {InstallChangeRequestListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // The first item of the event becomes the selection. An event with no items leaves
            // SelectedInstallChangeRequest unchanged.
            var lastItem = e.Items.FirstOrDefault();
            if (lastItem is not null)
            {
                InstallChangeRequestListVM.PaginationInfo = $"{lastItem.Payload.RmMaintenanceKey}/{lastItem.Payload.TaskType}";
                SelectedInstallChangeRequest = lastItem.Payload;
            }
        }

        /// <summary>
        ///  ItemsControlViewModel ItemCheckedChanged event handler
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            var itemInfos = e.Items;
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
            var lastItem = e.Items.FirstOrDefault();

            // The summary lists the TaskType of every checked row in the list, not just the rows
            // in this event.
            InstallChangeRequestListVM.PaginationInfo = InstallChangeRequestListVM.CheckedItems.Select(i => i.Payload.TaskType).AggregatedPrint(false, ",", unit: "항목");
        }

        /// <summary>
        /// ItemsControlViewModel CellSelectionChanged event handler
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displayName = null;
            SelectableItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel> selectedItem = null;

            // Reads the list's CurrentCell rather than the changed cells in the event.
            var currCell = InstallChangeRequestListVM.CurrentCell;

            if (currCell.IsValid)
            {
                var col = currCell.Column;

                // Selected Cell에서 Payload 추출
                selectedItem = currCell.Item as SelectableItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>;
                isFrozen = col.IsFrozen;
                displayIndex = col.DisplayIndex;
                displayName = col.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }
            // Only in cell-selection mode does the current cell decide the selected request, so an
            // invalid cell there sets it to null. In row mode, ItemSelectionChanged alone drives
            // the selection.
            if (InstallChangeRequestListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                SelectedInstallChangeRequest = selectedItem?.Payload;
            }
        }

        /// <summary>
        ///  DataGrid 셀 더블클릭 이벤트
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs e)
        {

            LogUtil.AddLog($"CellDoubleClick / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Reads the double-clicked row and its first cell and logs their details; nothing on
            // the screen changes.
            var rowItem = e.RowItem;
            var currCell = e.Cells.FirstOrDefault();
            var isValid = currCell.IsValid;
            var col = currCell.Column;
            var itemInCell = currCell.Item;

            var isFrozen = col.IsFrozen;
            var displayIndex = col.DisplayIndex;
            var displayName = col.Header?.ToString() ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

            // Dynamic Generated Binding Source Test
            if (col is DataGridBindingTemplateColumn templateCol && AttachedProperties.GetIsDynamicallyGenerated(templateCol))
            {
                LogUtil.AddLog($"동적생성컬럼: {displayName}");

                var bindingPath = templateCol.BindingPath;

                if (templateCol.BindingExp is BindingExpression expression)
                {
                    DependencyObject target = expression.Target;
                    var dataItem = expression.DataItem;
                    var result = expression.ResolvedSource;
                    var resolvedSourcePropertyName = expression.ResolvedSourcePropertyName;

                    var resultDataContext = (target as FrameworkElement)?.DataContext;
                }
            }

            if (rowItem is not null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.RmMaintenanceKey}");
            }
        }

        /// <summary>
        /// 서버요청질의 BookMark 상태 변경 이벤트
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }
        #endregion
    }
}
