/*
 * A dialog view model for the meter-unit install-cancel request screen. It lets a user pick a base
 * customer and a target customer through two search view models. The user then chooses a cancel
 * reason and a recall return location from common codes and submits one request built on
 * RequestMeterUnitMaintenance. The same screen lists existing requests in a paged grid, approves
 * or rejects the checked ones, and exports the grid to Excel a page at a time or in full. The
 * constructor wires the search and list view models through weak events, and the selection
 * handlers copy choices into QueryParameterVM and the request record that OnRequest later reads.
 * After a request, approval or rejection succeeds, a reload message is sent, and the handler
 * registered in InitMessaging reloads this screen when the message targets its menu.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;


using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using PellaRen;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using FenteTro;
using NorveVio.Localization;

using CommunityToolkit.Mvvm.Input;

using DevExpress.Xpf.Map;

using static LanvoRix.Util;
using static FensaTia.ViewModelBase;


using MelvaNex;

using MainRes = FensaTia.Localization.Res;
namespace NorveVio;

public class MeterUnitInstallChangeReqestManagementByInstallCancelViewModel : DialogViewModel
{

    /// <summary>
    /// Assigned from ViewModelMain.Instance in the constructor before anything else reads it. It
    /// supplies the user, the customer site, the common code list, the query delegates and the
    /// toast used throughout this class.
    /// </summary>
    public ViewModelMain MainVM { get; init; } = null!;

    /// <summary>
    /// Taken from MainVM.AppConfig at construction. Its UserSeqId, UserID and the object itself are
    /// stamped onto the request record on every submit in OnRequest.
    /// </summary>
    public UserItemInfo UserInfo { get; set; } = null!;  //- 로그인 사용자 정보



    /// <summary>
    /// Copied from MainVM together with CustomerSiteName when the view model is constructed.
    /// </summary>
    private ServerCode? _customerSite;
    /// <summary>
    /// 기관구분
    /// </summary>
    public ServerCode? CustomerSite
    {
        get => _customerSite;
        set => SetProperty(ref _customerSite, value);
    }

    private string? _customerSiteName;
    /// <summary>
    /// 기관명
    /// </summary>
    public string? CustomerSiteName
    {
        get => _customerSiteName;
        set => SetProperty(ref _customerSiteName, value);
    }

    /// <summary>
    /// Starts as an empty sequence rather than null, so bindings have something to enumerate before
    /// LoadAsync copies the project list from the menu parameter. Dispose sets it to null.
    /// </summary>
    private IEnumerable<ProjectInfoDtoViewModel> _projectList = Enumerable.Empty<ProjectInfoDtoViewModel>();
    /// <summary>
    /// 구역정보목록
    /// </summary>
    public IEnumerable<ProjectInfoDtoViewModel> ProjectList
    {
        get => _projectList;
        set => SetProperty(ref _projectList, value);
    }

    private ProjectInfoDtoViewModel? _selectedProject;
    /// <summary>
    /// 구역정보
    /// </summary>
    public ProjectInfoDtoViewModel? SelectedProject
    {
        get => _selectedProject;
        set
        {
            // The inner branch runs only when SetProperty reports a real change. Both the null and
            // the non-null case write 0 to QueryParameterVM.ProjectId, so choosing a project here
            // leaves the query parameter's project id at 0. The setter also dereferences
            // QueryParameterVM, which Dispose relies on by clearing the project before it clears
            // QueryParameterVM.
            if (SetProperty(ref _selectedProject, value))
            {
                if (_selectedProject is null)
                {
                    QueryParameterVM.ProjectId = 0;
                }
                else
                {
                    QueryParameterVM.ProjectId = 0;  //ProjectInfo
                }
            }
        }
    }

    /// <summary>
    /// Created in the constructor as the base-customer search panel. Its DataItemSelected event is
    /// routed weakly to DataItemSelected, which copies the chosen customer into QueryParameterVM
    /// and the Ori fields of the request record.
    /// </summary>
    private SuyonggaSearchViewModel _baseSuyonggaSearchVM = null!;
    /// <summary>
    /// 기준수용가 조회 ViewModel
    /// </summary>
    public SuyonggaSearchViewModel BaseSuyonggaSearchVM
    {
        get => _baseSuyonggaSearchVM;
        set => SetProperty(ref _baseSuyonggaSearchVM, value);
    }

    /// <summary>
    /// Created in the constructor as the target-customer search panel. Its DataItemSelected event
    /// goes to DataItemSelectedByTargetSuyonggaSearch, which fills the Tgt fields of the request
    /// record.
    /// </summary>
    private SuyonggaSearchViewModel _targetSuyonggaSearchVM = null!;
    /// <summary>
    /// 대상수용가 조회 ViewModel
    /// </summary>
    public SuyonggaSearchViewModel TargetSuyonggaSearchVM
    {
        get => _targetSuyonggaSearchVM;
        set => SetProperty(ref _targetSuyonggaSearchVM, value);
    }

    /// <summary>
    /// True when the selected base customer's meter status is 완료, and false otherwise or when no
    /// base is selected. DataItemSelected and LoadAsync set it. Each real change also raises
    /// IsRequestEnable's change notice, because that property has no setter of its own to raise it.
    /// </summary>
    private bool _isBaseSuyonggaValidByBuildStatus;
    /// <summary>
    /// 기준수용가: 설치상태 체크 (설치완료)
    /// </summary>
    public bool IsBaseSuyonggaValidByBuildStatus
    {
        get => _isBaseSuyonggaValidByBuildStatus;
        set 
        { 
            if (SetProperty(ref _isBaseSuyonggaValidByBuildStatus, value))
                OnPropertyChanged(nameof(IsRequestEnable));
        }
    }
    /// <summary>
    /// Tri-state flag written by DataItemSelected: it becomes true when a base customer is selected
    /// and null when the selection is cleared. It also refreshes IsRequestEnable on change.
    /// </summary>
    private bool? _isBaseSuyonggaInstalled;
    /// <summary>
    /// 기준수용가: 설치상태 (개폐전 타입)
    /// </summary>
    public bool? IsBaseSuyonggaInstalled
    {
        get => _isBaseSuyonggaInstalled;
        set 
        { 
            if (SetProperty(ref _isBaseSuyonggaInstalled, value))
                OnPropertyChanged(nameof(IsRequestEnable));
        }
    }

    /// <summary>
    /// Starts true. Its setter raises IsRequestEnable's change notice like the other base-customer
    /// flags do.
    /// </summary>
    private bool _isBaseSuyonggaValidByCaliCodeAndMeterType = true;
    /// <summary>
    /// 기준수용가: 차단해제 or AMR 체크
    /// </summary>
    public bool IsBaseSuyonggaValidByCaliCodeAndMeterType
    {
        get => _isBaseSuyonggaValidByCaliCodeAndMeterType;
        set 
        { 
            if (SetProperty(ref _isBaseSuyonggaValidByCaliCodeAndMeterType, value))
                OnPropertyChanged(nameof(IsRequestEnable));
        }
    }

    private string? _baseTargetSuyonggaInvalidMessage;
    /// <summary>
    /// 기준, 대상 수용가 조건 검증 결과 메시지
    /// </summary>
    public string? BaseTargetSuyonggaInvalidMessage
    {
        get => _baseTargetSuyonggaInvalidMessage;
        set => SetProperty(ref _baseTargetSuyonggaInvalidMessage, value);
    }

    private bool _isRequestEnable = false;
    /// <summary>
    /// 신청버튼 활성화
    /// </summary>
    public bool IsRequestEnable
    {
        // The getter recomputes the value on every read and stores the result in the backing
        // field. The value equals IsBaseSuyonggaValidByBuildStatus. For example, a base customer
        // whose meter status is 완료 makes this true. The two other base flags only trigger a
        // re-read through their change notices.
        get 
        {
            _isRequestEnable = IsBaseSuyonggaValidByBuildStatus;
            return _isRequestEnable; 
        }
    }

    /// <summary>
    /// Defaults to true. On submit it is copied to RequestMeterUnitMaintenance.IsTransMeter.
    /// </summary>
    private bool _isIncludeMeterUnitInfo = true;
    /// <summary>
    /// 계량기 정보 이관
    /// </summary>
    public bool IsIncludeMeterUnitInfo
    {
        get => _isIncludeMeterUnitInfo;
        set => SetProperty(ref _isIncludeMeterUnitInfo, value);
    }

    /// <summary>
    /// Defaults to true. On submit it is copied to RequestMeterUnitMaintenance.IsTransImg.
    /// </summary>
    private bool _isIncludeInstallPhotos = true;
    /// <summary>
    /// 현장사진 이관
    /// </summary>
    public bool IsIncludeInstallPhotos
    {
        get => _isIncludeInstallPhotos;
        set => SetProperty(ref _isIncludeInstallPhotos, value);
    }

    /// <summary>
    /// Read by OnRequest in three places. It adds a "-자동승인" line to the confirmation text, it is
    /// passed to the request query, and after success it switches the date filter's request result
    /// to 승인.
    /// </summary>
    private bool _isAutoAuthSelected;
    /// <summary>
    /// 자동승인 
    /// </summary>
    public bool IsAutoAuthSelected
    {
        get => _isAutoAuthSelected;
        set => SetProperty(ref _isAutoAuthSelected, value);
    }

    private bool _isIncludeRegulerMeteringValues = true;
    /// <summary>
    /// 지침 이전 유무 (True: 이전, False: 이전하지 않음)
    /// </summary>
    public bool IsIncludeRegulerMeteringValues
    {
        get => _isIncludeRegulerMeteringValues;
        set => SetProperty(ref _isIncludeRegulerMeteringValues, value);
    }

    /// <summary>
    /// A single request record is created in the constructor with TaskType 작업취소 and status 요청. The
    /// selection handlers fill its Ori and Tgt fields. OnRequest overwrites the keys, status, user
    /// and date on every submit, so the same instance is reused across submits.
    /// </summary>
    private HistoryByMeterUnitInstallMaintenanceDtoViewModel _requestMeterUnitMaintenance = null!;
    /// <summary>
    /// 계량기 설치변경 요청 입력 항목
    /// </summary>
    public HistoryByMeterUnitInstallMaintenanceDtoViewModel RequestMeterUnitMaintenance
    {
        get => _requestMeterUnitMaintenance;
        set => SetProperty(ref _requestMeterUnitMaintenance, value);
    }

    private bool _isRequestAreaVisible = true;
    // <summary>
    // 신청버튼
    // </summary>
    public bool IsRequestAreaVisible
    {
        get => _isRequestAreaVisible;
        set => SetProperty(ref _isRequestAreaVisible, value);
    }

    /// <summary>
    /// Created in the constructor with this view model's QueryCommand and ExcelExportCommand
    /// attached. It carries the selected base and target customers and the query filter, and it is
    /// embedded in every pagination parameter that QueryAsync and the full Excel export build.
    /// </summary>
    private MeterUnitInstallChangeManagementQueryParameterDtoViewModel _queryParameterVM = null!;
    /// <summary>
    /// 계량기 설치변경 요청을 위한 ViewModel (by 기준대상 수용가)
    /// </summary>
    public MeterUnitInstallChangeManagementQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }


    /// <summary>
    /// Built after DataGridColumnFilterListVM and shares that same list instance. Its checked items
    /// decide which extra columns each exported Excel row receives.
    /// </summary>
    private ColumnSelectorViewModel _columnSelectorVM = null!;
    /// <summary>
    /// 그리드 컬럼 필터 목록 VM
    /// </summary>
    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }

    /// <summary>
    /// Flipped by OnSelectColumn every time the column-selector command runs.
    /// </summary>
    private bool _columnSelectorVisible;
    /// <summary>
    /// 컬럼 선택목록 팝업 표시 상태
    /// </summary>
    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }

    private bool _showBookMarkGroupPopup = false;
    /// <summary>
    /// 수용가 즐겨찾기 그룹 팝업 표시 Flag
    /// </summary>
    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        set => SetProperty(ref _showBookMarkGroupPopup, value);
    }


    private bool _hasOnlyRemoveItems = false;
    /// <summary>
    /// 즐겨찾기 제거만 수행하는지 여부 Flag
    /// </summary>
    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }

    private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
    /// <summary>
    /// 즐겨찾기 그룹 팝업에서 수행할 때 사용하는 수용가 목록
    /// </summary>
    public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        set
        {
            // Setting a non-empty list opens the bookmark group popup, and setting a null or empty
            // list closes it. The popup state is therefore driven entirely by changes to this
            // list.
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

    private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
    /// <summary>
    /// 즐겨찾기 삭제 시 사용하는 수용가 목록
    /// </summary>
    public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? SuyonggaInfoListToBookmarkRemove
    {
        get => _suyonggaInfoListToBookmarkRemove;
        set
        {
            // A non-empty remove list sets HasOnlyRemoveItems to the inverse of
            // ShowBookMarkGroupPopup, and an empty list clears it. Because of this, the order of
            // assignment matters. If the add list is set first and opens the popup, a later remove
            // list yields false. If no add list is open, the same remove list yields true.
            if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
            {
                if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                {
                    HasOnlyRemoveItems = false;

                }
                else
                {
                    HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }
    }



    /// <summary>
    /// Defaults to true, but the constructor sets it to false.
    /// </summary>
    private bool _isExcelExportEnabled = true;
    /// <summary>
    /// 엑셀출력 버튼 토글
    /// </summary>
    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        set => SetProperty(ref _isExcelExportEnabled, value);
    }

    private bool _isShowMemoEnabled;
    /// <summary>
    /// 메모보기 버튼 스위치
    /// </summary>
    public bool IsShowMemoEnabled
    {
        get { return _isShowMemoEnabled; }
        set { SetProperty(ref _isShowMemoEnabled, value); }
    }

    private bool _isRegisterMemoEnabled;
    /// <summary>
    /// 메모등록 버튼 스위치
    /// </summary>
    public bool IsRegisterMemoEnabled
    {
        get { return _isRegisterMemoEnabled; }
        set { SetProperty(ref _isRegisterMemoEnabled, value); }
    }
    private bool _isMeterHistoryByDayEnabled ;
    /// <summary>
    /// 압력, 유량...등의 일별 조회 스위치
    /// </summary>
    public bool IsMeterHistoryByDayEnabled
    {
        get { return _isMeterHistoryByDayEnabled; }
        set { SetProperty(ref _isMeterHistoryByDayEnabled, value); }
    }

    private bool _isRegisterASEnabled;
    /// <summary>
    /// A/S 접수 버튼 스위치
    /// </summary>
    public bool IsRegisterASEnabled
    {
        get => _isRegisterASEnabled;
        set => SetProperty(ref _isRegisterASEnabled, value);
    }


    /// <summary>
    /// The paged request grid, built in the constructor. Its PageQueryDelegate is
    /// MainVM.DataQueryMeterUnitInstallChangeByRequestManagementList, and its events are forwarded
    /// to the handlers at the end of this class. QueryAsync drives it through PageQueryCommand.
    /// </summary>
    private ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel> _installChangeRequestListVM = null!;
    /// <summary>
    /// 계량기 설치변경 요청 목록 ViewModel
    /// </summary>
    public ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel> InstallChangeRequestListVM
    {
        get => _installChangeRequestListVM;
        set => SetProperty(ref _installChangeRequestListVM, value);
    }

    /// <summary>
    /// Updated from ItemSelectionChanged with the first selected row's payload. When the grid's
    /// selection unit is Cell, SelectedCellCollectionChanged also updates it.
    /// </summary>
    private HistoryByMeterUnitInstallMaintenanceDtoViewModel? _selectedInstallChangeRequest;
    /// <summary>
    /// 선택된 설치 변경 요청
    /// </summary>
    public HistoryByMeterUnitInstallMaintenanceDtoViewModel? SelectedInstallChangeRequest
    {
        get => _selectedInstallChangeRequest;
        set => SetProperty(ref _selectedInstallChangeRequest, value);
    }

    /// <summary>
    /// QueryAsync replaces this with a fresh first-page parameter. ItemsLoaded then overwrites it
    /// with the list's own PageQueryDelegateParameter whenever that is set.
    /// </summary>
    private PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>? _lastPageQueryParam;
    /// <summary>
    /// 마지막 조회에 사용된 QueryParameter
    /// </summary>
    public PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>? LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM = null!;
    /// <summary>
    /// 그리드 컬럼 필터 목록 VM
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }

    /// <summary>
    /// Recomputed in the column filter list's checked-changed handler as the ColumnType of each
    /// checked item. It is then used to mark matching entries in the application's stored column
    /// list.
    /// </summary>
    private IEnumerable<DataColumnType>? _checkedDataGridColumnTypeList;
    /// <summary>
    /// DataGridColumnFilterList에서 체크된 항목 ColumnType
    /// </summary>
    public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }


    /// <summary>
    /// QueryAsync sets this to true when the current filter's selected request result is 요청, and to
    /// false for any other result. It leaves the value unchanged when there is no current filter
    /// item.
    /// </summary>
    private bool _isUseApproveAndReject = false;
    /// <summary>
    /// 승인, 거절 버튼 스위치
    /// </summary>
    public bool IsUseApproveAndReject
    {
        get => _isUseApproveAndReject;
        set => SetProperty(ref _isUseApproveAndReject, value);
    }

    /// <summary>
    /// Rebuilt by OnRequest from the reason and recall selections just before confirmation, and
    /// passed with the request to the server call.
    /// </summary>
    private JobCancelRequestInfoDtoViewModel? _jobCancelRequest = null!;
    /// <summary>
    /// 작업 취소 요청: 단말 회수, 사유 정보
    /// </summary>
    public JobCancelRequestInfoDtoViewModel? JobCancelRequest
    {
        get => _jobCancelRequest;
        set => SetProperty(ref _jobCancelRequest, value);
    }

    /// <summary>
    /// Assigned a deferred LINQ Where over MainVM.CommonCodeList. Each enumeration therefore
    /// filters that list again for the InstallCancelReason index.
    /// </summary>
    private IEnumerable<CommonCodeInfoDtoViewModel>? _commonCodeByInstallCancelReasonList;
    /// <summary>
    /// 기초코드: 설치 취소 요청 사유
    /// </summary>
    public IEnumerable<CommonCodeInfoDtoViewModel>? CommonCodeByInstallCancelReasonList
    {
        get => _commonCodeByInstallCancelReasonList;
        set => SetProperty(ref _commonCodeByInstallCancelReasonList, value);
    }

    private CommonCodeInfoDtoViewModel? _selectedCommonCodeByInstallCancelReason = null!;
    /// <summary>
    /// 선택된 기초코드: 설치 취소 요청 사유
    /// </summary>
    public CommonCodeInfoDtoViewModel? SelectedCommonCodeByInstallCancelReason
    {
        get => _selectedCommonCodeByInstallCancelReason;
        set
        {
            // The result of SetProperty is ignored, so the enabled flag is re-derived even when
            // the same reason is set again. A reason with IsNeedNoteType turns the detail field
            // on. Any other reason, or null, turns it off, and turning it off clears the typed
            // detail.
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

    private bool _isInstallCancelRequestReasonEnabled = false;
    /// <summary>
    /// 설치 취소 요청 사유 상세 활성화
    /// </summary>
    public bool IsInstallCancelRequestReasonEnabled
    {
        get => _isInstallCancelRequestReasonEnabled;
        set
        {
            // When the flag changes to false, the detail text is set to null. This keeps a note
            // typed under an earlier reason from being sent as JobCancelReasonNote after the
            // reason has changed.
            if (SetProperty(ref _isInstallCancelRequestReasonEnabled, value))
            {
                if (_isInstallCancelRequestReasonEnabled is false)
                {
                    InstallCancelRequestReason = null;
                }
            }
        }
    }

    private string? _installCancelRequestReason;
    /// <summary>
    /// 설치 취소 요청 사유 상세
    /// </summary>
    public string? InstallCancelRequestReason
    {
        get => _installCancelRequestReason;
        set => SetProperty(ref _installCancelRequestReason, value);
    }

    /// <summary>
    /// Filled in the constructor with every value of the IsMeterUnitRecall enum. Its first value is
    /// used as the initial selection.
    /// </summary>
    private IEnumerable<LanvoRix.IsMeterUnitRecall>? _isMeterUnitRecallType;
    /// <summary>
    /// 회수 단말 처리 유무 목록
    /// </summary>
    public IEnumerable<LanvoRix.IsMeterUnitRecall>? IsMeterUnitRecallType
    {
        get => _isMeterUnitRecallType;
        set => SetProperty(ref _isMeterUnitRecallType, value);
    }

    /// <summary>
    /// Copied into JobCancelRequest.IsMeterUnitRecall when a request is submitted.
    /// </summary>
    private LanvoRix.IsMeterUnitRecall _selectedIsMeterUnitRecall;
    /// <summary>
    /// 선택된 회수 단말 처리 유무
    /// </summary>
    public LanvoRix.IsMeterUnitRecall SelectedIsMeterUnitRecall
    {
        get => _selectedIsMeterUnitRecall;
        set => SetProperty(ref _selectedIsMeterUnitRecall, value);
    }

    private IEnumerable<CommonCodeInfoDtoViewModel>? _commonCodeByMeterUnitRecallLocationList;
    /// <summary>
    /// 기초코드: 계량기 회수 위치
    /// </summary>
    public IEnumerable<CommonCodeInfoDtoViewModel>? CommonCodeByMeterUnitRecallLocationList
    {
        get => _commonCodeByMeterUnitRecallLocationList;
        set => SetProperty(ref _commonCodeByMeterUnitRecallLocationList, value);
    }

    private CommonCodeInfoDtoViewModel? _selectedCommonCodeByMeterUnitRecallLocation = null!;
    /// <summary>
    /// 선택된 기초코드: 계량기 회수 위치
    /// </summary>
    public CommonCodeInfoDtoViewModel? SelectedCommonCodeByMeterUnitRecallLocation
    {
        get => _selectedCommonCodeByMeterUnitRecallLocation;
        set
        {
            // This follows the same pattern as the cancel-reason setter. A location code with
            // IsNeedNoteType enables the free-text return location. Any other code, or null,
            // disables it, and disabling clears MeterUnitRecallLocation.
            SetProperty(ref _selectedCommonCodeByMeterUnitRecallLocation, value);
            if (_selectedCommonCodeByMeterUnitRecallLocation is not null)
            {
                if (_selectedCommonCodeByMeterUnitRecallLocation.IsNeedNoteType)
                {
                    IsMeterUnitRecallLocationEnabled = true;
                }
                else
                {
                    IsMeterUnitRecallLocationEnabled = false;
                }
            }
            else
            {
                IsMeterUnitRecallLocationEnabled = false;
            }
        }
    }

    private bool _isMeterUnitRecallLocationEnabled = false;
    /// <summary>
    /// 회수 단말 반납처 상세 활성화
    /// </summary>
    public bool IsMeterUnitRecallLocationEnabled
    {
        get => _isMeterUnitRecallLocationEnabled;
        set
        {
            // When the flag changes to false, MeterUnitRecallLocation is cleared, so
            // MeterUnitRecallLocationNote on the cancel request holds no stale text.
            if (SetProperty(ref _isMeterUnitRecallLocationEnabled, value))
            {
                if (_isMeterUnitRecallLocationEnabled is false)
                {
                    MeterUnitRecallLocation = null;
                }
            }
        }
    }

    private string? _meterUnitRecallLocation;
    /// <summary>
    /// 회수 단말 반납처 상세
    /// </summary>
    public string? MeterUnitRecallLocation
    {
        get => _meterUnitRecallLocation;
        set => SetProperty(ref _meterUnitRecallLocation, value);
    }


    /// <summary>
    /// The export buffer. OnExcelExport replaces it with a new list at the start of each export and
    /// then adds one dictionary per exported row. The list is converted to a DataTable before
    /// writing.
    /// </summary>
    private List<Dictionary<string, string>> _dics = [];
    //엑셀 Export를 위한 추가 변수
    public List<Dictionary<string, string>> dics
    {
        get => _dics;
        set => SetProperty(ref _dics, value);
    }


    private ICommand? _selectColumnCommand;
    /// <summary>
    /// 그리드 컬럼 필터 토글
    /// </summary>
    public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);

    private ICommand? _showMemoCommand;
    /// <summary>
    /// 메모보기 커맨드
    /// </summary>
    public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);

    private ICommand? _excelExportCommand;
    /// <summary>
    /// 엑셀내보내기
    /// </summary>
    public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

    private ICommand? _queryCommand;
    /// <summary>
    /// 조회
    /// </summary>
    public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

    private ICommand? _registerMemoCommand;
    /// <summary>
    /// 메모등록
    /// </summary>
    public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);

    private ICommand? _requestCommand;
    /// <summary>
    /// 신청
    /// </summary>
    public ICommand RequestCommand => _requestCommand ??= new RelayCommand<object>(OnRequest, CanRequest);

    private ICommand? _approveCommand;
    /// <summary>
    /// 승인
    /// </summary>
    public ICommand ApproveCommand => _approveCommand ??= new RelayCommand<object>(OnApprove, CanApprove);

    private ICommand? _rejectCommand;
    /// <summary>
    /// 거절
    /// </summary>
    public ICommand RejectCommand => _rejectCommand ??= new RelayCommand<object>(OnReject, CanReject);


    #region Constructor

    /// <summary>
    /// Builds the screen state in dependency order. It takes the main view model and user, creates
    /// the query parameter and the request template, loads the common code choices, then creates
    /// the two search panels and the request grid with their weak event subscriptions. The column
    /// filter list and the column selector are built last.
    /// </summary>
    public MeterUnitInstallChangeReqestManagementByInstallCancelViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {


        WhoAmI = "계량기 설치변경요청관리 - 설치취소 VM";

        // MainVM must be set first, because every following assignment reads the user, the site or
        // the common codes from it.
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
        CustomerSite = MainVM.CustomerSite;
        CustomerSiteName = MainVM.CustomerSiteName;

        // Reading QueryCommand and ExcelExportCommand here creates the cached relay commands. The
        // query panel's buttons then run this view model's OnQuery and OnExcelExport handlers.
        QueryParameterVM = new MeterUnitInstallChangeManagementQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand,
        };

        // The initial request template. OnRequest sets TaskType, TaskStatus and the user fields
        // again before sending.
        RequestMeterUnitMaintenance = new HistoryByMeterUnitInstallMaintenanceDtoViewModel(this)
        {
            TaskType = MeterTaskType.작업취소,  // 설치변경(생성 사유가 설치취소)
            TaskStatus = ReqTaskStatus.요청,
            ReqUserSeqId = UserInfo.UserSeqId,
            ReqUserInfo = UserInfo,
        };

        CommonCodeByInstallCancelReasonList = MainVM.CommonCodeList.Where(i => i.MstIndex == CommonIndex.InstallCancelReason);   // 설치 취소 사유
        // Selecting the first reason runs the setter, which may enable the detail field. If the
        // common code list has no cancel reasons, the selection is null and OnRequest refuses with
        // a toast.
        SelectedCommonCodeByInstallCancelReason = CommonCodeByInstallCancelReasonList.FirstOrDefault();

        IsMeterUnitRecallType = Enum.GetValues<IsMeterUnitRecall>();
        // FirstOrDefault over the enum values gives the first declared member. An enum with no
        // members would give default(IsMeterUnitRecall).
        SelectedIsMeterUnitRecall = IsMeterUnitRecallType.FirstOrDefault();

        CommonCodeByMeterUnitRecallLocationList = MainVM.CommonCodeList.Where(i => i.MstIndex == CommonIndex.MeterUnitRecallLocation);   // 계량기 회수 위치
        // This works like the reason default: the first recall location is selected, and a null
        // selection blocks OnRequest with its own toast.
        SelectedCommonCodeByMeterUnitRecallLocation = CommonCodeByMeterUnitRecallLocationList.FirstOrDefault();

        BaseSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
        {
            AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
            HasUpperRoundCorner = true,
            LayoutType = ControlLayoutType.VERTICAL,
            Title = "기준\r\n수용가",
            IsBorderVisible = true,
            IsResultViewVisible = true,
            SuyonggaSearchResultViewType = SuyonggaSearchResultViewType.METER_UNIT_PROJECT
        };
        // WeakEventManager keeps the subscription without the search panel holding a strong
        // reference to this view model. Dispose removes the handler with the same three arguments.
        WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(BaseSuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelected);

        // Unlike the base panel, the target panel is created with IsActive set and the all-faucet
        // option visible, and without the upper round corner.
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
            SuyonggaSearchResultViewType = SuyonggaSearchResultViewType.METER_UNIT_PROJECT
        };
        WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(TargetSuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelectedByTargetSuyonggaSearch);

        // Enables the memo, daily-history and A/S switches and disables Excel export.
        IsMeterHistoryByDayEnabled = true;
        IsRegisterMemoEnabled = true;
        IsShowMemoEnabled = true;
        IsRegisterASEnabled = true;
        IsExcelExportEnabled = false;






        // The backing field is still null during construction, so this block runs and creates the
        // grid.
        if (InstallChangeRequestListVM is null)
        {
            // The grid is parented to ParentViewModel rather than this. Each row shows its
            // MeterMaintenanceKey, and page queries go through the main view model's
            // request-management list query.
            InstallChangeRequestListVM = new ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>(ParentViewModel)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (HistoryByMeterUnitInstallMaintenanceDtoViewModel item) =>
                {
                    return item.MeterMaintenanceKey;
                },
                PageQueryDelegate = MainVM.DataQueryMeterUnitInstallChangeByRequestManagementList
            };
            // A case-insensitive substring match on MeterMaintenanceKey. A null, non-string, empty
            // or whitespace keyword keeps every row. For example, the keyword "AB" keeps a row
            // whose key is "x-ab-1" because both sides are lowercased before Contains.
            InstallChangeRequestListVM.Filter = new Predicate<HistoryByMeterUnitInstallMaintenanceDtoViewModel>((obj) =>
            {
                if (obj is HistoryByMeterUnitInstallMaintenanceDtoViewModel item)
                {
                    if (InstallChangeRequestListVM.SearchKeyword is string keyword)
                    {
                        if (string.IsNullOrWhiteSpace(keyword)) return true;
                        keyword = keyword.ToLower();
                        return item.MeterMaintenanceKey.ToLower().Contains(keyword);
                    }
                }
                return true;
            });
            InstallChangeRequestListVM.InitiaizeVM();
            // LoadAsync is started and discarded, so the constructor does not wait for it and any
            // exception it throws is not observed here.
            _ = InstallChangeRequestListVM.LoadAsync();
            // The grid shares this view model's memo command, so its own memo button runs
            // OnShowMemo.
            InstallChangeRequestListVM.ShowMemoCommand = ShowMemoCommand;
            // Each grid event is subscribed weakly. Dispose removes every one of these
            // subscriptions with matching type arguments and handlers.
            WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, RunResultEventArgs>
                .AddHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.RunCompleted), RunCompleted);
            WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, EventArgs>
                .AddHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.ItemsLoaded), ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>
                .AddHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.ItemCollectionChanged), ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.ItemSelectionChanged), ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.ItemCheckedChanged), ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>
                .AddHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs>
                .AddHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.CellDoubleClick), CellDoubleClick);
            // Takes the grid's current selection if it has one. Otherwise this is null until a
            // selection event arrives.
            SelectedInstallChangeRequest = InstallChangeRequestListVM.SelectedItem?.Payload;
        }


        // The column filter list is created from the application's stored column list for this
        // screen's filter target. The selector popup then wraps that same list with a fixed height
        // of 380.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기_설치변경요청관리_설치취소);
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = this.DataGridColumnFilterListVM,
            ColumnSelectorHeight = 380
        };

    }
    #endregion


    public override bool CanManualView(object? obj)
    {
        return base.CanManualView(obj);
    }
    /// <summary>
    /// After the base handling, asks the overlay, if present, to open the MANUAL_WEB menu with
    /// ManualLinkUrl.
    /// </summary>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        Overlay?.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
    }

    #region Command
    private bool CanSelectColumn(object? obj) { return true; }
    /// <summary>
    /// Toggles the column selector popup. Both the command argument and the visibility before the
    /// toggle are logged. Exceptions are caught and logged, so a failure leaves the popup state as
    /// it was.
    /// </summary>
    private void OnSelectColumn(object? obj)
    {
        try
        {
            if (!CanSelectColumn(obj))
                return;


            LogUtil.AddLog(
                    $"{MainRes.common_SelectColumn}: obj={obj}", LogType.INFO, LogSrcType.PC, true);
            LogUtil.AddLog(
                    $"ColumnSelectorVisible={ColumnSelectorVisible}", LogType.INFO, LogSrcType.PC, true);

            ColumnSelectorVisible = !ColumnSelectorVisible;
            var checkTypes = ColumnSelectorVM.DataGridColumnFilterListVM;


        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }

    /// <summary>
    /// Enables the memo command for a non-empty collection of request rows or for a single request
    /// row. A null argument, an empty collection or any other type disables it.
    /// </summary>
    private bool CanShowMemo(object? obj)
    {
        if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
            {
                return true;
            }
        }
        else if (obj is HistoryByMeterUnitInstallMaintenanceDtoViewModel)
            return true;
        return false;
    }
    /// <summary>
    /// For a collection argument, the checks look at the grid's CheckedRawItems rather than at the
    /// passed items. No checked rows gives the no-selection toast, and more than one gives the
    /// single-item toast. An argument that is neither a collection nor a single row also gets the
    /// no-selection toast.
    /// </summary>
    private async void OnShowMemo(object? obj)
    {
        try
        {
            if (!CanShowMemo(obj))
                return;
            LogUtil.AddLog($"{MainRes.common_MemoShow}: obj={obj}", LogType.INFO, LogSrcType.PC, true);
            if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> items)
            {
                if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(MainRes.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }
                if (InstallChangeRequestListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(MainRes.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                    return;
                }
                _ = InstallChangeRequestListVM.CheckedRawItems.FirstOrDefault();
            }
            else if (obj is not HistoryByMeterUnitInstallMaintenanceDtoViewModel)
            {
                MainVM.ToastAsync(MainRes.common_NoSelectedItems, NotiLevel.NORMAL);
                return;
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }

    private bool CanExcelExport(object? obj)
    {
        return true;
    }
    /// <summary>
    /// Exports the request grid to Excel after a three-way choice. The current choice converts the
    /// rows already loaded in the grid. The all choice re-queries the whole result set page by page
    /// and writes every row, and cancel does nothing.
    /// </summary>
    private async void OnExcelExport(object? obj)
    {
        try
        {
            if (!CanExcelExport(obj))
                return;
            LogUtil.AddLog($"{MainRes.common_Excel} 내보내기: obj={obj}", LogType.INFO, LogSrcType.PC, true);

            // The Items collection is dereferenced with a null-forgiving operator. An empty grid
            // stops the export with a toast through the parent overlay, before any dialog opens.
            if (InstallChangeRequestListVM.Items!.Count == 0)
            {
                (this.ParentViewModel as IOverlay)!.ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }
            LogUtil.AddLog($"{MainRes.common_Excel} 내보내기: obj={obj}", LogType.INFO, LogSrcType.PC, true);
            // A new list is assigned so rows from an earlier export are not mixed into this one.
            dics = new List<Dictionary<string, string>>();

            // The three buttons map to OK (current page), Apply (all pages) and
            // cancel. Cancel or closing the dialog falls through and does nothing.
            var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });
            if (result == DialogReturnType.OK)
            {
                //현재 페이지
                string? filepath = UtilExcel.OpenExcelSaveDialog("계량기_설치변경요청관리_설치취소_현재");
                // A null or empty path means the save dialog was cancelled, and the export ends
                // without writing.
                if (string.IsNullOrEmpty(filepath))
                    return;

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);
                    progress?.Report($"{MainRes.common_Excel}: {MainRes.common_Begin}");

                    // The row dictionaries are built on a thread-pool thread, keeping the
                    // conversion off the calling thread while the progress runner shows its
                    // message.
                    await Task.Run(() =>
                    {
                        foreach (var row in InstallChangeRequestListVM.Items.Select(c => c.Payload))
                        {
                            var dic = new Dictionary<string, string>();
                            // Adds the fixed columns for this menu first. Then, for each checked
                            // column in the selector, it adds the first entry and afterwards the
                            // last entry returned by CheckColumnByHistoryDic for the row.
                            ExcelConvertManager.FixColumnAdd(MenuType.계량기_설치변경요청관리_설치취소, dic, row!);
                            if (ColumnSelectorVM is not null)
                            {
                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                    i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                    i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                            }


                            dics.Add(dic);
                        }
                    }
                        );

                    // The current-page export converts the buffer synchronously and writes it with
                    // PagingExcelExport, using the sheet title shown.
                    var dataTable = UtilExcel.ConvertToDataTable(dics);
                    UtilExcel.PagingExcelExport(filepath, "계량기_설치변경요청관리_설치취소",
                    subTitle: null,
                    table: dataTable);
                    progress?.Report($"{MainRes.common_Excel}: {MainRes.common_End}");
                }, string.Empty, true);
            }
            //목록조회 and 액셀 다운
            else if (result == DialogReturnType.APPLY)
            {
                //전체
                string? filepath = UtilExcel.OpenExcelSaveDialog("계량기_설치변경요청관리_설치취소_전체");
                if (string.IsNullOrEmpty(filepath))
                    return;

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);
                    progress?.Report($"{MainRes.common_Begin}");

                    // The page count comes from the grid's total item count at 500 rows per page.
                    // For example, 1234 items give 1234 / 500.0 = 2.468, rounded up to 3, so pages
                    // 1, 2 and 3 are queried. A total of 0 gives no pages, and an empty buffer is
                    // written.
                    int totalpage = (int)(Math.Ceiling(InstallChangeRequestListVM.TotalItemsCount / (double)500));
                    var totalPageList = Enumerable.Range(1, totalpage);
                    foreach (var Page in totalPageList)
                    {
                        // Each page gets its own parameter with page size 500 and AsAsync set. It
                        // wraps the same QueryParameterVM, so every page uses the filter that is
                        // current when the export starts.
                        PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel> tmpMisapPageQueryParam
                            = new PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, Page, 500, this.QueryParameterVM)
                            {
                                AsAsync = true
                            };
                        progress?.Report($"엑셀 출력자료 조회중 {Page}/{totalpage}");
                        var queryResult = await MainVM.DataQueryMeterUnitInstallChangeByRequestManagementList(tmpMisapPageQueryParam, false);
                        // If a page query fails, the export stops with an alert and no file is
                        // written.
                        if (!queryResult.QueryResult.IsSuccess)
                        {
                            var rst = queryResult.QueryResult;
                            string errLog = queryResult.ErrorLog + "\r\n"
                                + $"- {rst.ResultCode}({MainRes.common_ErrorCode}: {rst.ResultErrorCodeDisplay})" + "\r\n"
                                + $"- {rst.Reason}";
                            LogUtil.AddLog(errLog, LogType.ERROR, LogSrcType.PC, true);
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {Page}/{totalpage}\r\n{errLog}");
                            });
                            return;
                        }
                        if (queryResult.QueryResult.IsSuccess)
                        {
                            var installChangeList = queryResult.ResultData.Items;
                            LogUtil.AddLog(("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")"), LogType.ERROR, LogSrcType.PC, true);
                            // An empty or null page adds nothing. The loop still waits and
                            // continues with the next page.
                            if (installChangeList.IsNullOrEmpty() == false)
                            {
                                await Task.Run(() =>
                                {
                                    foreach (var row in installChangeList)
                                    {
                                        var dic = new Dictionary<string, string>();
                                        ExcelConvertManager.FixColumnAdd(MenuType.계량기_설치변경요청관리_설치취소, dic, row!);
                                        if (ColumnSelectorVM is not null)
                                        {
                                            dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                                i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                            dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(
                                                i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                                        }


                                        dics.Add(dic);
                                    }
                                }
                                    );
                            }
                        }
                        // Waits 100 ms between page queries before requesting the next page.
                        await Task.Delay(100);
                    }

                    progress?.Report($"엑셀파일로 저장중...");


                    await Task.Delay(10);
                    // After all pages are collected, the buffer is converted asynchronously and
                    // written in a single AllRowExcelExport call, with 10000 passed as sheetRow.
                    var dataTable = await UtilExcel.ConvertToDataTableAsync(dics);
                    await UtilExcel.AllRowExcelExport(dataTable,
                        filepath, "계량기_설치변경요청관리_설치취소",
                        subTitle: null,
                        sheetRow: 10000
                        );

                }, string.Empty, true);


            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }

    private bool CanQuery(object? obj) { return true; }
    /// <summary>
    /// Runs QueryAsync with the current QueryParameterVM. Any exception is logged rather than
    /// rethrown, because an async void handler has no caller to receive it.
    /// </summary>
    private async void OnQuery(object? obj)
    {
        try
        {
            if (!CanQuery(obj))
                return;


            LogUtil.AddLog($"조회: obj={obj}", LogType.INFO, LogSrcType.PC, true);

            await QueryAsync(QueryParameterVM);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }


    /// <summary>
    /// Memo registration is enabled only for a non-empty collection of request rows. A single row
    /// or null disables it.
    /// </summary>
    private bool CanRegisterMemo(object? obj)
    {
        if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
                return true;
        }
        return false;
    }

    private async void OnRegisterMemo(object? obj)
    {
        try
        {


            if (!CanRegisterMemo(obj))
                return;
            LogUtil.AddLog($"메모등록: obj={obj}", LogType.INFO, LogSrcType.PC, true);



            if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> items)
            {
                // Memo registration passes the base customers of the given items to the memo menu.
                await Overlay!.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, items.Select(i => i.OriginalSuyonggaTotalInfo).ToList());
            }
            else
            {
                if (this.ParentViewModel is not IOverlay IOverlay)
                    return;
                IOverlay.ToastAsync(MainRes.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }

    private bool CanRequest(object? obj) { return true; }
    /// <summary>
    /// Submits one install-cancel request. A base customer must be selected. The reason and recall
    /// location are then checked in a fixed order, the first failing check shows a toast and stops,
    /// and the user must confirm before the server call runs inside the progress runner.
    /// </summary>
    private async void OnRequest(object? obj)
    {
        try
        {
            if (!CanRequest(obj))
                return;

            LogUtil.AddLog($"신청: obj={obj}", LogType.INFO, LogSrcType.PC, true);
            if (QueryParameterVM.SelectedBaseSuyongga is not null)
            {
                // The checks run in this order: a reason is chosen, then its note if the reason
                // needs one, then a recall location, then its note if needed. For example, a
                // reason that needs a note with a blank note stops at the second check, and the
                // location is never examined.
                if (SelectedCommonCodeByInstallCancelReason is null)
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync("설치 취소 요청 사유를 선택하세요");


                    return;
                }
                else if (IsInstallCancelRequestReasonEnabled && string.IsNullOrWhiteSpace(InstallCancelRequestReason))
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync("설치 취소 요청 사유를 입력하세요");
                    return;
                }
                else if (SelectedCommonCodeByMeterUnitRecallLocation is null)
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync("회수 단말 반납처를 선택하세요");

                    return;
                }
                else if (IsMeterUnitRecallLocationEnabled && string.IsNullOrWhiteSpace(MeterUnitRecallLocation))
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync("회수 단말 반납처를 입력하세요");

                    return;
                }

                // MstCode is taken with a null-forgiving operator from both selections, which the
                // checks above have proven non-null. The note fields may be null when their detail
                // inputs are disabled.
                JobCancelRequest = new JobCancelRequestInfoDtoViewModel(null)
                {
                    JobCancelReason = SelectedCommonCodeByInstallCancelReason.MstCode!,
                    JobCancelReasonNote = InstallCancelRequestReason,
                    IsMeterUnitRecall = SelectedIsMeterUnitRecall,
                    MeterUnitRecallLocation = SelectedCommonCodeByMeterUnitRecallLocation.MstCode!,
                    MeterUnitRecallLocationNote = MeterUnitRecallLocation
                };

                // With auto-approval the confirmation reads "신청하시겠습니까?" followed by a line
                // "-자동승인". Without it the text is followed by an empty line, because null
                // concatenates as an empty string.
                var IsAutoAuthContent = IsAutoAuthSelected ? "자동승인" : null;
                string? autoAuthContent = null;
                if (!string.IsNullOrWhiteSpace(IsAutoAuthContent))
                    autoAuthContent = $"-{IsAutoAuthContent}";
                var msgCon = "신청하시겠습니까?\r\n" + autoAuthContent;

                var result = DialogManager.Confirm(Overlay, msgCon);
                // Either YES or OK counts as consent. Any other dialog result ends the command
                // without a request.
                if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                {

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);
                        progress?.Report($"{MainRes.common_Begin}");
                        string? errorLog = null;

                        var reqDate = DateTime.Now;
                        // Three fresh UUID-based keys are generated on every submit. These replace
                        // the Ori and Tgt keys that the selection handlers set earlier.
                        RequestMeterUnitMaintenance.MeterMaintenanceKey = CreateUniqueKeyOnUUID();
                        RequestMeterUnitMaintenance.OriMaintenanceKey = CreateUniqueKeyOnUUID();
                        RequestMeterUnitMaintenance.TgtMaintenanceKey = CreateUniqueKeyOnUUID();

                        // The map keys are read again from the current selections. If no target
                        // customer is selected, TgtMeterMapKey becomes null.
                        RequestMeterUnitMaintenance.OriMeterMapKey = QueryParameterVM?.SelectedBaseSuyongga?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                        RequestMeterUnitMaintenance.TgtMeterMapKey = QueryParameterVM?.SelectedTargetSuyongga?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;

                        // Type, status, requesting user, date and the two transfer flags are
                        // stamped again on every submit. This keeps a reused request record
                        // consistent with the current checkbox state.
                        RequestMeterUnitMaintenance.TaskType = MeterTaskType.작업취소;
                        RequestMeterUnitMaintenance.TaskStatus = LanvoRix.ReqTaskStatus.요청;
                        RequestMeterUnitMaintenance.ReqUserSeqId = UserInfo.UserSeqId;
                        RequestMeterUnitMaintenance.ReqUserInfo = UserInfo;
                        RequestMeterUnitMaintenance.ReqDate = reqDate;
                        RequestMeterUnitMaintenance.IsTransImg = IsIncludeInstallPhotos;
                        RequestMeterUnitMaintenance.IsTransMeter = IsIncludeMeterUnitInfo;


                        //DMl Data Update
                        RequestMeterUnitMaintenance.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, reqDate, UserInfo);

                        var addMeterMaintenanceList = new List<HistoryByMeterUnitInstallMaintenanceDtoViewModel>()
                        {
                            RequestMeterUnitMaintenance
                        };
                        // The single record is sent as a one-element list, together with the
                        // auto-approval flag and the cancel details.
                        var queryResult = await MainVM.DataQueryMeterUnitInstallChangeByRequest(addMeterMaintenanceList,
                                                                                            IsAutoAuthSelected,
                                                                                            JobCancelRequest);
                        var rst = queryResult.QueryResult;
                        // IsSuccess covers the call as a whole. Individual records can still fail,
                        // and they are reported through FailList.
                        if (rst.IsSuccess)
                        {
                            var successList = queryResult.ResultData.SuccessList;
                            var failList = queryResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO, LogSrcType.PC, true);

                            //자동 승인일 때, 조회 조건의 신청 결과를 승인으로 변경해 준다
                            if (IsAutoAuthSelected)
                            {
                                // After an auto-approved request, the date filter's request result
                                // is switched to the 승인 entry, so the reload that follows shows
                                // approved requests. This happens only when the current filter
                                // item is of the date-with-install-change type and has a non-empty
                                // result list.
                                if (QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem is QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel qfItem)
                                {
                                    if (qfItem.RequestResultList is not null && !qfItem.RequestResultList.IsNullOrEmpty())
                                        qfItem.SelectedRequestResult = qfItem.RequestResultList.Where(i => i.Payload == ReqTaskStatus.승인).First();
                                }
                            }

                            // Invoke runs synchronously, so the partial-failure alert or the
                            // success message is shown before the reload message is sent.
                            Invoke(() =>
                            {
                                if (failList.Any())
                                    DialogManager.Alert(Overlay, $"작업 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                else
                                    DialogManager.DisplayMessage(Overlay, "작업 성공!");
                            });

                            // The reload message targets this screen's menu. The handler
                            // registered in InitMessaging receives it and calls ReLoadAsync.
                            var dt = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.계량기_설치변경요청관리_설치취소 }.Distinct().ToList(), MenuType.계량기_설치변경요청관리_설치취소);
                            MessagingService.SendMessage(dt);
                        }
                        else
                        {
                            errorLog = queryResult.ErrorLog + "\r\n"
                                + $"- {rst.ResultCode}({MainRes.common_ErrorCode}: {rst.ResultErrorCodeDisplay})" + "\r\n"
                                + $"- {rst.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);

                            // On failure, the formatted error is logged and shown through
                            // BeginInvoke. No reload message is sent.
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }
                        progress?.Report($"{MainRes.common_End}");

                    }, "신청", true);
                }
            }
            else
            {
                (this.ParentViewModel as IOverlay)?.ToastAsync("기준/대상 수용가를 지정하세요");
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }

    /// <summary>
    /// Approval is enabled only for a non-empty collection of request rows.
    /// </summary>
    private bool CanApprove(object? obj)
    {
        if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
                return true;
        }
        return false;
    }

    /// <summary>
    /// The confirmation counts the grid's CheckedRawItems, but the server call receives the passed
    /// collection. Approval sends status 승인 with no reason.
    /// </summary>
    private async void OnApprove(object? obj)
    {
        try
        {
            if (!CanApprove(obj))
                return;

            LogUtil.AddLog($"승인: obj={obj}", LogType.INFO, LogSrcType.PC, true);
            if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> installChangeRequestList)
            {
                if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(MainRes.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }


                var checkedCount = InstallChangeRequestListVM.CheckedRawItems.Count();
                var msgCon = $"선택 요청: {checkedCount}건";

                var result = DialogManager.Confirm(Overlay, "승인하시겠습니까?\r\n" + msgCon);
                if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                {
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);
                        progress?.Report($"{MainRes.common_Begin}");
                        string? errorLog = null;
                        var queryResult = await MainVM.DataQueryyMeterUnitInstallChangeByApproveReject(installChangeRequestList,
                                                                                    LanvoRix.ReqTaskStatus.승인,
                                                                                    null);
                        var rst = queryResult.QueryResult;
                        if (rst.IsSuccess)
                        {

                            var successList = queryResult.ResultData.SuccessList;
                            var failList = queryResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO, LogSrcType.PC, true);
                            // Only partial failure produces an alert. A fully successful approval
                            // shows no message and just sends the reload.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            var dt = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.계량기_설치변경요청관리_설치취소 }.Distinct().ToList(), MenuType.계량기_설치변경요청관리_설치취소);
                            MessagingService.SendMessage(dt);
                        }
                        else
                        {
                            errorLog = queryResult.ErrorLog + "\r\n"
                                + $"- {rst.ResultCode}({MainRes.common_ErrorCode}: {rst.ResultErrorCodeDisplay})" + "\r\n"
                                + $"- {rst.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);

                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }
                        progress?.Report($"{MainRes.common_End}");

                    }, "승인", true);
                }
            }
            else
            {
                if (this.ParentViewModel is not IOverlay IOverlay)
                    return;
                IOverlay.ToastAsync(MainRes.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }

    private bool CanReject(object? obj)
    {
        if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
                return true;
        }
        return false;
    }

    /// <summary>
    /// Rejection needs a confirmation, then a reason entered in a modal reject-reason menu. Only
    /// after that menu returns with IsOk does the server call run, sending status 거절 with the
    /// entered text.
    /// </summary>
    private async void OnReject(object? obj)
    {
        try
        {
            if (!CanReject(obj))
                return;

            LogUtil.AddLog($"거절: obj={obj}", LogType.INFO, LogSrcType.PC, true);
            if (obj is IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> installChangeRequestList)
            {

                if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(MainRes.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }

                var checkedCount = InstallChangeRequestListVM.CheckedRawItems.Count();
                var msgCon = $"선택 요청: {checkedCount}건";


                var result = DialogManager.Confirm(Overlay, "거절하시겠습니까?\r\n" + msgCon);
                if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                {


                    var registerRejectReason = new RegisterRejectReasonViewModel(this)
                    {
                        OkContents = MainRes.common_Save
                    };
                    // The menu is awaited with the modal flag set, so IsOk and Contents are read
                    // only after the user closes the reason dialog.
                    await Overlay!.RequestMenu(MenuType.설치관리_설치변경요청관리_거절사유등록, registerRejectReason, true, null, MenuType.NONE, null);

                    if (registerRejectReason is not null)
                    {
                        if (registerRejectReason.IsOk)
                        {
                            var reason = registerRejectReason.Contents;
                            LogUtil.AddLog($"거절사유={reason}", LogType.INFO, LogSrcType.PC, true);
                            await RunActionInProgressAsync(async progress =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);
                                progress?.Report($"{MainRes.common_Begin}");

                                string? errorLog = null;
                                var queryResult = await MainVM.DataQueryyMeterUnitInstallChangeByApproveReject(installChangeRequestList,
                                                                                            LanvoRix.ReqTaskStatus.거절,
                                                                                            reason);
                                var rst = queryResult.QueryResult;
                                if (rst.IsSuccess)
                                {


                                    var successList = queryResult.ResultData.SuccessList;
                                    var failList = queryResult.ResultData.FailList;
                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO, LogSrcType.PC, true);
                                    if (failList.Any())
                                    {
                                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                    }

                                    var dt = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.계량기_설치변경요청관리_설치취소 }.Distinct().ToList(), MenuType.계량기_설치변경요청관리_설치취소);
                                    MessagingService.SendMessage(dt);
                                }
                                else
                                {
                                    errorLog = queryResult.ErrorLog + "\r\n"
                                        + $"- {rst.ResultCode}({MainRes.common_ErrorCode}: {rst.ResultErrorCodeDisplay})" + "\r\n"
                                        + $"- {rst.Reason}";
                                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);

                                    BeginInvoke(() =>
                                    {
                                        DialogManager.Alert(Overlay, errorLog);
                                    });
                                }
                                progress?.Report($"{MainRes.common_End}");

                            }, "거절", true);
                        }
                        else
                        {
                            // If the reason dialog is cancelled, the selection result is logged
                            // and nothing is sent.
                            LogUtil.AddLog($"SelectedRestult={registerRejectReason.SelectedRestult}", LogType.INFO, LogSrcType.PC, true);
                        }
                    }
                }
            }
            else
            {
                if (this.ParentViewModel is not IOverlay IOverlay)
                    return;
                IOverlay.ToastAsync(MainRes.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }





    #endregion Command


    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// When opened from a menu with a query parameter, this copies the projects, the task type, any
    /// preselected base customer and the auto-approval flags into this view model. It then queries
    /// the list. Without such a parameter it queries immediately.
    /// </summary>
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        //Menu로 진입 시 QueryParameterDataVM(MeterUnitInstallChangeManagementQueryParameterDtoViewModel) 전달
        //전달되는 객체가 있을 때, 값을 속성에 반영해 주고 Binding이 되도록 초기값을 지정해 준다.
        if (loadParam is MeterUnitInstallChangeManagementQueryParameterDtoViewModel queryParamDataVM)
        {
            LogUtil.AddLog($"메뉴 초기 진입", LogType.INFO, LogSrcType.PC, true);

            QueryParameterVM.ProjectList = queryParamDataVM.ProjectList;
            ProjectList = queryParamDataVM.ProjectList;

            QueryParameterVM.SelectedProject = queryParamDataVM.SelectedProject;
            SelectedProject = queryParamDataVM.SelectedProject;

            // The task type from the caller becomes the base-customer search condition of this
            // screen.
            QueryParameterVM.TaskType = queryParamDataVM.TaskType; // 받아온 taskType 정보를 현재 SM 쪽에서 set 해줌(기준 수용가에 대한 검색 조건)

            // The project id is set to 0 on the query parameter and on both search panels, the
            // same value the SelectedProject setter writes.
            QueryParameterVM.ProjectId = 0;  //ProjectInfo
            BaseSuyonggaSearchVM.ProjectId = 0;
            TargetSuyonggaSearchVM.ProjectId = 0;


            if (queryParamDataVM.SelectedBaseSuyongga is not null)
            {
                // The preselected base customer is pushed into both the search panel and its
                // result view, then copied into QueryParameterVM, mirroring what DataItemSelected
                // does after a user pick.
                BaseSuyonggaSearchVM.SelectedSuyongga = queryParamDataVM.SelectedBaseSuyongga;
                BaseSuyonggaSearchVM.SuyonggaSearchResultVM.SelectedSuyongga = queryParamDataVM.SelectedBaseSuyongga;


                QueryParameterVM.SelectedBaseSuyongga = BaseSuyonggaSearchVM.SelectedSuyongga;
                if (BaseSuyonggaSearchVM.SelectedSuyongga is not null)
                {
                    RequestMeterUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                    RequestMeterUnitMaintenance.OriMaintenanceKey = CreateUniqueKeyOnUUID();
                }


                // The same status rule as in DataItemSelected applies: only a meter status of 완료
                // makes the base customer valid. Unlike DataItemSelected, this path leaves
                // IsBaseSuyonggaInstalled unchanged.
                if (QueryParameterVM.SelectedBaseSuyongga is not null)
                {
                    var meterStatus = QueryParameterVM.SelectedBaseSuyongga.HistoryByMeterUnitMaintenance?.MeterStatus;
                    var isCaliCodeAndMeterType = (QueryParameterVM.SelectedBaseSuyongga.IsCalibrationCodeByFaucetClosure
                                                 || QueryParameterVM.SelectedBaseSuyongga.IsMeterTypeByAMR);
                    if (meterStatus is not null && meterStatus == MeterStatus.완료)
                    {
                        IsBaseSuyonggaValidByBuildStatus = true;
                    }
                    else
                    {
                        IsBaseSuyonggaValidByBuildStatus = false;
                    }
                }
                else
                {
                    IsBaseSuyonggaValidByBuildStatus = false;
                }
            }


            QueryParameterVM.IsAutoAuthSelectedByTransfer = queryParamDataVM.IsAutoAuthSelectedByTransfer;
            QueryParameterVM.IsAutoAuthSelectedByCancel = queryParamDataVM.IsAutoAuthSelectedByCancel;
            QueryParameterVM.IsAutoAuthSelectedByBatchRegister = queryParamDataVM.IsAutoAuthSelectedByBatchRegister;
            await QueryAsync(QueryParameterVM);
        }
        else
        {
            await QueryAsync(QueryParameterVM);
        }

        // QueryAsync sets LogStr to an empty string in its finally block, so this alert fires only
        // if LogStr is set again after that reset.
        if (string.IsNullOrWhiteSpace(LogStr) is false)
        {
            LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC, true);
            DialogManager.Alert(Overlay, LogStr);
        }
    }

    /// <summary>
    /// The reload message handler calls this with a null argument, and the base reload receives the
    /// stored LoadParam instead.
    /// </summary>
    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // This passes the LoadParam property, not the loadParam argument.
        await base.ReLoadAsync(LoadParam, caller);
    }

    /// <summary>
    /// MessagingService is set to the singleton before registering, and Dispose unregisters the
    /// same message type for this recipient. The handler reloads this view model when the message's
    /// TargetList contains this screen's menu, whichever view model sent it.
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        MessagingService = MessagingManager.Instance;
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (r, message) =>
        {
            LogUtil.AddLog($"recipient={r} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}",
                LogType.INFO, LogSrcType.PC, true);

            if (message is not null)
            {
                if (message.TargetList.Contains(MenuType.계량기_설치변경요청관리_설치취소))
                {
                    await ReLoadAsync(null, nameof(InitMessaging));
                }
            }

        });
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    /// <summary>
    /// Runs the base Dispose before the base Destroyed step.
    /// </summary>
    public override void Destroyed()
    {
        base.Dispose();

        base.Destroyed();
    }

    /// <summary>
    /// The disposedValue flag keeps a second call from repeating the cleanup. Weak handlers are
    /// removed with the same arguments used to add them, child view models are disposed or
    /// released, and message registration is dropped before the base cleanup runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(BaseSuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelected);
                WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(TargetSuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelectedByTargetSuyonggaSearch);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, RunResultEventArgs>
                    .RemoveHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, EventArgs>
                    .RemoveHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .RemoveHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel,
                                                       HistoryByMeterUnitInstallMaintenanceDtoViewModel>,
                                                       ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel,
                                                       HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel,
                                                       HistoryByMeterUnitInstallMaintenanceDtoViewModel>,
                                                       ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel,
                                                       HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel,
                                                       HistoryByMeterUnitInstallMaintenanceDtoViewModel>,
                                                       ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel,
                                                       HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel,
                                                       HistoryByMeterUnitInstallMaintenanceDtoViewModel>,
                                                       ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel,
                                                       HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(InstallChangeRequestListVM, nameof(InstallChangeRequestListVM.CellDoubleClick), CellDoubleClick);
                // The search panels are disposed after their handlers are removed, so no selection
                // event reaches this view model while they shut down.
                BaseSuyonggaSearchVM?.Dispose();
                BaseSuyonggaSearchVM = null!;

                TargetSuyonggaSearchVM?.Dispose();
                TargetSuyonggaSearchVM = null!;

                ProjectList = null!;
                // This setter writes QueryParameterVM.ProjectId when the project changes.
                // QueryParameterVM is therefore cleared later in this method, not earlier.
                SelectedProject = null!;

                RequestMeterUnitMaintenance?.Dispose();
                RequestMeterUnitMaintenance = null!;


                ColumnSelectorVM = null!;
                InstallChangeRequestListVM = null!;
                SelectedInstallChangeRequest?.Dispose();
                SelectedInstallChangeRequest = null;

                LastPageQueryParam = null;

                JobCancelRequest?.Dispose();
                JobCancelRequest = null;

                CommonCodeByInstallCancelReasonList = null;
                // Nulling the selections runs their setters, which disable the detail flags and
                // clear the typed notes as well.
                SelectedCommonCodeByInstallCancelReason = null;
                CommonCodeByMeterUnitRecallLocationList = null;
                SelectedCommonCodeByMeterUnitRecallLocation = null;

                if (QueryParameterVM is not null)
                {
                    QueryParameterVM = null!;
                }
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Refreshes the request grid for a query-parameter argument. It sets the approve and reject
    /// switch from the current filter, then executes the grid's page query for page 1 with 100
    /// rows. Any other argument type is recorded in LogStr and shown in an alert.
    /// </summary>
    public async System.Threading.Tasks.Task QueryAsync(object? loadParam)
    {
        try
        {
            if (loadParam is MeterUnitInstallChangeManagementQueryParameterDtoViewModel queryParam)
            {
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);
                    progress?.Report($"{MainRes.common_Begin}");

                    if (InstallChangeRequestListVM is not null)
                    {
                        int oldCurPage = InstallChangeRequestListVM.CurrentPageIndex;
                        int oldTotalPage = InstallChangeRequestListVM.TotalPagesCount;
                        int? oldPageQueryDelegateParameter = null;


                        if (InstallChangeRequestListVM.PageQueryDelegateParameter is not null)
                        {
                            oldPageQueryDelegateParameter = InstallChangeRequestListVM.PageQueryDelegateParameter!.TargetPageIndex;
                        }

                        // For example, a filter whose selected request result is 요청 shows the
                        // approve and reject buttons, and 승인 or 거절 hides them.
                        var wantedStatusInfo = queryParam.QueryFilterVM.CurrentQueryFilterItem;
                        if (wantedStatusInfo is not null)
                        {
                            if (wantedStatusInfo.SelectedRequestResult.Payload == ReqTaskStatus.요청)
                            {   //기본값: 신청 현황
                                IsUseApproveAndReject = true;
                            }
                            else
                            {
                                IsUseApproveAndReject = false;
                            }
                        }
                    }
                    // Every query starts again from the first page with a page size of 100. The
                    // parameter wraps this view model's QueryParameterVM rather than the argument.
                    LastPageQueryParam = new PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, this.QueryParameterVM)
                    {
                        AsAsync = false
                    };

                    // The page query command is executed on a thread-pool thread. Results come
                    // back through the grid's ItemsLoaded and RunCompleted events.
                    await Task.Run(() =>
                    {
                        InstallChangeRequestListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    }
                        );

                    progress?.Report($"{MainRes.common_End}");
                }, MainRes.common_OnQuery, true);

            }
            else
            {
                // Errors accumulate in LogStr. The first message is stored as it is, and each
                // later one is appended after a dashed separator line, so two failures show as two
                // blocks in one alert.
                var errmsg = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = errmsg;
                }
                else
                {
                    LogStr += "\r\n---------------\r\n" + errmsg;
                }

            }
            if (string.IsNullOrWhiteSpace(LogStr) is false)
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC, true);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            IsBusy = false;
        }
        finally
        {
            // The finally block always clears LogStr and IsBusy, whether the query succeeded,
            // failed or threw, so the next call starts with an empty error text.
            LogStr = "";
            IsBusy = false;
        }
    }


    #region Dynamic Columns


    /// <summary>
    /// Data Grid에 노출되는 컬럼의 필터링 정보를 관리하기 위한 ColumnFilterItemViewModel
    /// </summary>
    /// <returns></returns>
    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
    {
        // The first instance is a fallback that the try block replaces.
        ItemsControlViewModel<object, DataColumnItem> listVM = new(null!);

        try
        {
            listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = (DataColumnItem item) =>
                {
                    return item.ColumnName;
                },
                GetItemCategoryDelegate = (DataColumnItem item) =>
                {
                    return item.ColumnGroup;
                },
            };
            // Same filter rule as the request grid: a case-insensitive substring match on
            // ColumnName, where an empty or missing keyword keeps every column.
            listVM.Filter = new Predicate<DataColumnItem>((obj) =>
            {
                if (obj is DataColumnItem item)
                {
                    if (listVM.SearchKeyword is string keyword)
                    {
                        if (string.IsNullOrWhiteSpace(keyword)) return true;
                        keyword = keyword.ToLower();
                        return item.ColumnName.ToLower().Contains(keyword);
                    }
                }
                return true;
            });
            listVM.InitiaizeVM();

            // This handler is attached directly with +=, not through WeakEventManager, and the
            // lambda captures listVM, filterTarget and this view model.
            listVM.ItemCheckedChanged += (object? sender, ItemsControlViewModel<object, DataColumnItem>.ItemSelectionChangedEventArgs e) =>
            {
                CheckedDataGridColumnTypeList = listVM.CheckedItems?.Select(i => i.Payload)?.ToList().Select(i => i.ColumnType);

                // Each stored column for this target is marked selected if it is fixed or if its
                // ColumnType is among the checked types. For example, with only a date column
                // checked, a fixed key column and the date column become selected and the rest are
                // cleared.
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
                var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                var notSelItemsCount = listVM.Items.Where(i => i.IsSelected is false).Count();
                LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}"
                    , LogType.INFO, LogSrcType.PC, true);

                // Shows the checked columns' display names as the list's pagination text.
                listVM.PaginationInfo = listVM.CheckedItems!.Select(i => i.DisplayName).AggregatedPrint(false);
            };


            var selColumns = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            if (selColumns.IsNullOrEmpty() is false)
            {
                listVM.LoadData(selColumns);
                // Matching by ColumnType copies each stored IsSelected onto both the list row and
                // its payload. This way the list opens with the checks saved for this target.
                foreach (var en in listVM.Items)
                {
                    foreach (var br in selColumns)
                    {
                        if (br.ColumnType == en.Payload.ColumnType)
                        {
                            en.Payload.IsSelected = en.IsSelected = br.IsSelected;
                        }
                    }
                }
            }
            else
            {
                LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR, LogSrcType.PC, true);
            }
            return listVM;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return new ItemsControlViewModel<object, DataColumnItem>(null!);
        }
    }
    #endregion Dynamic Columns




    /// <summary>
    /// Handles a pick in the base search panel. It copies the pick into QueryParameterVM, gives the
    /// request record the base customer's key and a fresh Ori key and map key, and recomputes the
    /// install flag and the build-status validity that drive the request button.
    /// </summary>
    private void DataItemSelected(object? sender, DataItemSelectedEventArgs e)
    {
        if (QueryParameterVM is not null)
        {
            QueryParameterVM.SelectedBaseSuyongga = BaseSuyonggaSearchVM.SelectedSuyongga;
            if (BaseSuyonggaSearchVM.SelectedSuyongga is not null)
            {
                RequestMeterUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                RequestMeterUnitMaintenance.OriMaintenanceKey = CreateUniqueKeyOnUUID();
                RequestMeterUnitMaintenance.OriMeterMapKey = QueryParameterVM?.SelectedBaseSuyongga?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
            }


            if (QueryParameterVM.SelectedBaseSuyongga is not null)
            {
                IsBaseSuyonggaInstalled = true;
                var meterStatus = QueryParameterVM.SelectedBaseSuyongga.HistoryByMeterUnitMaintenance?.MeterStatus;
                var isCaliCodeAndMeterType = (QueryParameterVM.SelectedBaseSuyongga.IsCalibrationCodeByFaucetClosure
                                             || QueryParameterVM.SelectedBaseSuyongga.IsMeterTypeByAMR);
                // Only a non-null meter status equal to 완료 counts as installed and complete. A
                // missing maintenance history gives a null status and marks the base customer
                // invalid.
                if (meterStatus is not null && meterStatus == MeterStatus.완료)
                {
                    IsBaseSuyonggaValidByBuildStatus = true;
                }
                else
                {
                    IsBaseSuyonggaValidByBuildStatus = false;
                }
            }
            else
            {
                // When the base selection is cleared, the customer is marked invalid and the
                // install flag becomes null.
                IsBaseSuyonggaValidByBuildStatus = false;
                IsBaseSuyonggaInstalled = null;
            }

        }
    }

    /// <summary>
    /// Handles a pick in the target search panel by filling the request record's Tgt customer key,
    /// a fresh Tgt key and the map key. Clearing the target changes only QueryParameterVM and
    /// leaves the earlier Tgt values on the record.
    /// </summary>
    private void DataItemSelectedByTargetSuyonggaSearch(object? sender, DataItemSelectedEventArgs e)
    {
        if (QueryParameterVM is not null)
        {
            QueryParameterVM.SelectedTargetSuyongga = TargetSuyonggaSearchVM.SelectedSuyongga;
            if (TargetSuyonggaSearchVM.SelectedSuyongga is not null)
            {
                RequestMeterUnitMaintenance.TgtSuyPkMain = QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.SuyPkMain;
                RequestMeterUnitMaintenance.TgtMaintenanceKey = CreateUniqueKeyOnUUID();
                RequestMeterUnitMaintenance.TgtMeterMapKey = QueryParameterVM?.SelectedTargetSuyongga?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
            }
        }
    }
    /// <summary>
    /// Fires after a grid page query. A failed result is shown as an alert with the server's
    /// reason, queued with BeginInvoke.
    /// </summary>
    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
            LogType.INFO, LogSrcType.PC, true);

        var result = e.RunResult;
        if (result.IsSuccess is false)
        {
            string? errLog = null;
            errLog = result.Reason;  //서버 정상호출 후 쿼리 조회결과가 실패한 경우
            BeginInvoke(() =>
            {
                DialogManager.Alert(Overlay, errLog);
            });
        }
    }
    /// <summary>
    /// Logs the number of loaded rows and records the grid's last page parameter as
    /// LastPageQueryParam when it is set. It then writes a load summary into the grid's pagination
    /// text.
    /// </summary>
    private void ItemsLoaded(object? sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {InstallChangeRequestListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
            LogType.INFO, LogSrcType.PC, true);
        if (InstallChangeRequestListVM is not null)
        {
            var count = InstallChangeRequestListVM.Items.Count();
            if (InstallChangeRequestListVM.PageQueryDelegateParameter is not null)
            {
                LastPageQueryParam = InstallChangeRequestListVM.PageQueryDelegateParameter;
            }

            InstallChangeRequestListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {((InstallChangeRequestListVM.AttachedData is not null) ? "AttachedData" : null)} ";
        }
    }
    /// <summary>
    /// Only logs the collection change, with the view count, the action and the old and new item
    /// counts.
    /// </summary>
    private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        var infoCollectionView = InstallChangeRequestListVM.ItemCollectionView;
        if (infoCollectionView is not null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {infoCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC, true);
        }
    }

    /// <summary>
    /// The first selected row becomes SelectedInstallChangeRequest, and its key and task type go
    /// into the pagination text. An event with no items leaves the previous selection unchanged.
    /// </summary>
    private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {InstallChangeRequestListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
                                                  LogType.INFO, LogSrcType.PC, true);
        var selectedItem = e.Items.FirstOrDefault();
        if (selectedItem is not null)
        {
            InstallChangeRequestListVM.PaginationInfo = $"{selectedItem.Payload.MeterMaintenanceKey}/{selectedItem.Payload.TaskType}";


            SelectedInstallChangeRequest = selectedItem.Payload;
        }
    }
    /// <summary>
    /// Rewrites the pagination text with the task types of all checked rows, regardless of which
    /// rows the event reports.
    /// </summary>
    private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}",
            LogType.INFO, LogSrcType.PC, true);

        var selectedItem = e.Items.FirstOrDefault();


        InstallChangeRequestListVM.PaginationInfo = $"{InstallChangeRequestListVM.CheckedItems!.Select(i => i.Payload.TaskType).AggregatedPrint(false)}";


    }


    /// <summary>
    /// Logs the current cell's column details. In Cell selection mode it sets
    /// SelectedInstallChangeRequest to that cell's row payload, or to null when the current cell is
    /// invalid or is not a row view model.
    /// </summary>
    private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
            LogType.INFO, LogSrcType.PC, true);
        int? displayIndex = -1;
        bool? isFrozen = false;
        string? displanName = null;
        SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? data = null;
        if (InstallChangeRequestListVM.CurrentCell.IsValid)
        {
            var dataGridColumn = InstallChangeRequestListVM.CurrentCell.Column;
            data = InstallChangeRequestListVM.CurrentCell.Item as SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;
            isFrozen = dataGridColumn.IsFrozen;
            displayIndex = dataGridColumn.DisplayIndex;
            displanName = dataGridColumn.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}"
                , LogType.INFO, LogSrcType.PC, true);

        }
        if (InstallChangeRequestListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedInstallChangeRequest = data?.Payload;
        }
    }
    /// <summary>
    /// Logs the double-clicked cell and row. For a dynamically generated binding column it reads
    /// the binding's path, target, data item and resolved source.
    /// </summary>
    private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
            LogType.INFO, LogSrcType.PC, true);
        var data = e.RowItem;
        var cell = e.Cells.FirstOrDefault();
        var isValid = cell.IsValid;
        var col = cell.Column;
        var itm = cell.Item;
        var isFrozen = col.IsFrozen;
        var displayIndex = col.DisplayIndex;
        var displanName = col.Header ?? "TemplateCol";
        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}"
                , LogType.INFO, LogSrcType.PC, true);

        if (col is DataGridBindingTemplateColumn dataGridBindingTemplateColumn
            && DorleZo.AttachedProperties.GetIsDynamicallyGenerated(dataGridBindingTemplateColumn))
        {
            LogUtil.AddLog($"동적생성컬럼: {displanName}", LogType.INFO, LogSrcType.PC, true);
            string? bindingPath = dataGridBindingTemplateColumn.BindingPath;
            if (dataGridBindingTemplateColumn.BindingExp is System.Windows.Data.BindingExpression bindingExp)
            {
                DependencyObject target = bindingExp.Target;
                object? item = bindingExp.DataItem;
                object? resolvedSource = bindingExp.ResolvedSource;
                string? resolvedSourcePropertyName = bindingExp.ResolvedSourcePropertyName;
                if (target is FrameworkElement targetElement)
                {
                    var dataContext = targetElement.DataContext;
                }
            }
        }

        if (data is not null)
        {
            LogUtil.AddLog("Selected RowItem By DoubleClick:  MeterMaintenanceKey=" + data?.MeterMaintenanceKey, LogType.INFO, LogSrcType.PC, true);
        }
    }

    #region book mark

    private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
    }


    #endregion book mark
}
