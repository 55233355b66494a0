/*
 * Backs a dialog that queries SuyonggaTotalInfoDtoViewModel rows with alert, abnormal and alarm
 * status for a date window, shows them in a paged list, and opens follow-up menus for the selected
 * or checked rows. The constructor builds the query parameter view model, seeds its date filter
 * and creates the list view model. Weak event handlers on that list feed selection, checked items
 * and bookmark state back into this class. QueryAsync sends a first-page request built around
 * QueryParameterVM through the list's PageQueryCommand. The reload message, the bookmark apply
 * command and LoadAsync all lead back to that query, and Dispose(bool) unhooks the same handlers
 * and message registrations the constructor and InitMessaging add.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// 검침관리 종합화면
/// </summary>
public class AlertAndAbnormalStatusBySuyonggaViewModel : DialogViewModel
{
    /// <summary>
    /// Initial text for the Description property; it changes only when Description is assigned.
    /// </summary>
    private string _description = "검침관리종합화면 - 경보/이상/알람 분석현황 화면 설명문";

    /// <summary>
    /// 경보,이상,알람 속성
    /// </summary>
    private MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel _queryParameterVM;

    /// <summary>
    /// 고객사 사이트
    /// </summary>
    private ServerCode _customerSite;

    /// <summary>
    /// 고객사 사이트명
    /// </summary>
    private string _customerSiteName;

    /// <summary>
    /// 회사 역할 사용 여부
    /// </summary>
    private bool _asCompanyRole;

    /// <summary>
    /// 조회 필터 그룹 타입
    /// </summary>
    private QueryFilterGroupType _queryFilterGroup;

    #region [ 프로젝트별 컬럼명/특성에 따른 컬럼 표시명 셋팅 ]

    /// <summary>
    /// 프로젝트 명
    /// </summary>
    private string _projectNameTitle = FensaTia.Localization.Res.common_Project;

    /// <summary>
    /// 고객사
    /// </summary>
    private string _companyTitle = FensaTia.Localization.Res.common_CompanyName;

    /// <summary>
    /// 수용가명
    /// </summary>
    private string _suyonggaNameTitle = FensaTia.Localization.Res.common_SuyonggaName;

    /// <summary>
    /// 고객번호
    /// </summary>
    private string _customerNumberTitle = FensaTia.Localization.Res.common_CustomerNumber;

    /// <summary>
    /// 수용가번호
    /// </summary>
    private string _suyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;

    /// <summary>
    /// 수용가자원번호
    /// </summary>
    private string _suyonggaThingNumberTitle = FensaTia.Localization.Res.common_ThingNumber;

    /// <summary>
    /// 시군구
    /// </summary>
    private string _siGunGuTitle = FensaTia.Localization.Res.common_SiGunGu;

    /// <summary>
    /// 주소
    /// </summary>
    private string _addressTitle = FensaTia.Localization.Res.common_Address;

    /// <summary>
    /// 제조사
    /// </summary>
    private string _manufacturerCompanyTitle = FensaTia.Localization.Res.common_Manufacturer;

    /// <summary>
    /// 계량기번호
    /// </summary>
    private string _meterUnitNumberTitle = FensaTia.Localization.Res.common_MeterUnitNumber;

    /// <summary>
    /// 구경사이즈
    /// </summary>
    private string _caliberTypeTitle = FensaTia.Localization.Res.common_Caliber;

    /// <summary>
    /// 계량기사이즈
    /// </summary>
    private string _meterUnitTypeTitle = FensaTia.Localization.Res.common_MeterUnitType;

    /// <summary>
    /// 분류
    /// </summary>
    private string _meterCategoryTitle = FensaTia.Localization.Res.common_Classification;

    /// <summary>
    /// 계량기교체일시
    /// </summary>
    private string _meterUnitReplaceDateTitle = FensaTia.Localization.Res.common_MeterUnitReplaceDateTime;

    /// <summary>
    /// 제어상태
    /// </summary>
    private string _faucetStatusTitle = FensaTia.Localization.Res.common_ControlCode;

    /// <summary>
    /// 업종
    /// </summary>
    private string _businessSectorTitle = FensaTia.Localization.Res.common_BusinessSector;

    /// <summary>
    /// 통신장비 IMEI
    /// </summary>
    private string _remoteUnitUniqueIdTitle = "IMEI/UUID";

    /// <summary>
    /// 통신단말기 모델
    /// </summary>
    private string _remoteUnitTypeTitle = FensaTia.Localization.Res.common_RemoteUnitType;

    /// <summary>
    /// 통신단말기 설치(철거)일시
    /// </summary>
    private string _remoteUnitInstallDateTitle = FensaTia.Localization.Res.common_RemoteUnitInstallDateTime;

    /// <summary>
    /// 통신구분
    /// </summary>
    private string _commTypeTitle = FensaTia.Localization.Res.common_CommunicationType;

    /// <summary>
    /// 건물유형
    /// </summary>
    private string _buildStatusTitle = FensaTia.Localization.Res.common_BuildStatus;

    /// <summary>
    /// 블록
    /// </summary>
    private string _blockTitle = FensaTia.Localization.Res.common_Block;
    #endregion

    /// <summary>
    /// 컬럼 선택자
    /// </summary>
    private ColumnSelectorViewModel _columnSelectorVM;

    /// <summary>
    /// 컬럼 선택 컨트롤 보임/안보임 여부
    /// </summary>
    private bool _columnSelectorVisible;

    /// <summary>
    /// 관심 그룹 등록/삭제 팝업창 보여야 하는지 여부
    /// </summary>
    private bool _showBookMarkGroupPopup;

    /// <summary>
    /// 관심 그룹 삭제만 있는지 여부
    /// </summary>
    private bool _hasOnlyRemoveItems;

    /// <summary>
    /// 관심 그룹 추가 대상 수용가 정보 목록
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;

    /// <summary>
    /// 관심 그룹 삭제 대상 수용가 정보 목록
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

    /// <summary>
    /// 메모 보기 가능
    /// </summary>
    private bool _isShowMemoEnabled;

    /// <summary>
    /// 경보 제외 등록
    /// </summary>
    private bool _isRegisterAlertExcludeEnabled;

    /// <summary>
    /// 이상 예외 등록
    /// </summary>
    private bool _isRegisterAbnormalExceptionEnabled;

    /// <summary>
    /// 메모 등록 
    /// </summary>
    private bool _isRegisterMemoEnabled;

    // 일단위 수용가 검침이력
    private bool _isMeterHistoryByDayEnabled;

    /// <summary>
    /// AS 등록
    /// </summary>
    private bool _isRegisterASEnabled;

    /// <summary>
    /// 설치 변경 처리 
    /// </summary>
    private bool _isInstallChangeManagementEnabled;

    /// <summary>
    /// 설치 완료 처리
    /// </summary>
    private bool _isInstallDoneManagementEnabled;

    /// <summary>
    /// 폐기처리-불용
    /// </summary>
    private bool _isRemoteUnitDumpAsNotAvailableEnabled;

    /// <summary>
    /// 폐기처리-분실
    /// </summary>
    private bool _isRemoteUnitDumpAsLostEnabled;

    /// <summary>
    /// 설치 취소-회수
    /// </summary>
    private bool _isRemoteUnitInstallCancelRetrieveEnabled;

    /// <summary>
    /// 엑셀 내보내기 가능
    /// </summary>
    private bool _isExcelExportEnabled = true;

    /// <summary>
    /// 수용가 정보 VM 목록
    /// </summary>
    private ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>
        _suyonggaTotalInfoListVM;

    /// <summary>
    /// 선택된 수용가 정보 VM
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;

    /// <summary>
    /// 수용가 정보 목록에 항목이 단 1개인지(true) 체크 
    /// </summary>
    private bool _hasSingleSuyongga;

    /// <summary>
    /// 마지막 페이지에 대한 쿼리 조건
    /// </summary>
    private PaginationQueryItemViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel>
        _lastPageQueryParam;

    /// <summary>
    /// parentViewModel goes to the base class and also becomes the parent of the list view model,
    /// so both share the same parent, which is null by default. QueryParameterVM must exist before
    /// its date filter is seeded, and the commands are read here, which creates them before any
    /// binding asks for them.
    /// </summary>
    public AlertAndAbnormalStatusBySuyonggaViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "수용가별종합정보-경보/이상/알람 분석현황 VM";

        // Every data query, menu request and side-panel update in this class goes through this
        // singleton, so it is captured before anything else uses it.
        MainVM = ViewModelMain.Instance;
        // Captured once. The role check below reads it, so a later change to the user's role does
        // not re-evaluate the exclusion flags.
        UserInfo = MainVM.AppConfig.UserInfo;

        // Reading QueryCommand and ExcelExportCommand here creates the lazily built RelayCommands.
        // Buttons bound on the parameter view model then run this class's OnQuery and
        // OnExcelExport.
        QueryParameterVM = new MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand
        };

        // StartOfDay trims yesterday to midnight. For example, at 14:00 on day 10, searchStart is
        // day 9 at 00:00, and the window below is built from it.
        DateTime searchStart = DateTime.Now.AddDays(-1).StartOfDay();
        // 3 × 31 gives a cap of 93 days on how wide a date range the filter accepts.
        int queryDays = 3 * 31; // 중장기 조회기간 (전체 조회기간 기본값)
        // Sets the cap on the filter item that QueryAsync later sends, so a range chosen by the
        // user is limited by this value, not by a constant in this class.
        QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DayRangeMax = queryDays;
        // Seven days before searchStart. In the day 10 example the window starts on day 2 at
        // 00:00.
        QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate = searchStart.AddDays(-7);
        // EndOfDay of yesterday closes the window. Day 2 00:00 to the end of day 9 covers eight
        // calendar days, well inside the 93-day cap.
        QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate = searchStart.EndOfDay();
        // These two flags only configure the filter control. What they change is decided inside
        // the filter view model.
        QueryParameterVM.QueryFilterVM.HasMoreFilters = false;
        QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;

        //일단위 수용가 검침이력 조회 가능
        IsMeterHistoryByDayEnabled = true;

        //경보제외 등록 버튼 권한 여부 설정
        if (UserInfo.AsCompanyRole)
        {
            // Users in a company role get neither exclusion registration, and every other user
            // gets both. The flags drive bindings only: CanAlertExclude and CanAbnormalException
            // do not read them.
            IsRegisterAlertExcludeEnabled = false;
            IsRegisterAbnormalExceptionEnabled = false;
        }
        else
        {
            IsRegisterAlertExcludeEnabled = true;
            IsRegisterAbnormalExceptionEnabled = true;
        }

        //메모 등록 가능
        IsRegisterMemoEnabled = true;
        //메모 보기 가능
        IsShowMemoEnabled = true;
        //AS 등록 가능
        IsRegisterASEnabled = true;
        //엑셀 내보내기 불가
        IsExcelExportEnabled = false;

        // The list is built only while the property is still null. Everything that depends on it,
        // including the weak handlers, is set up inside this block.
        if (SuyonggaTotalInfoListVM == null)
        {
            // Each row's display name comes from its SuyonggaTitle, and its category is the status
            // timestamp as text. Pages are fetched through MainVM's alert/abnormal/alarm query
            // delegate. Pagination is on, but the list's own page actions are off, so paging
            // starts from QueryAsync.
            SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = i => i.SuyonggaInfo.SuyonggaTitle,
                GetItemCategoryDelegate = i => $"{i.AlertAbnormalAlarmStatusDateTime}",
                IsPaginationEnabled = true,
                IsPaginationActionEnabled = false,
                PageQueryDelegate = MainVM.DataQueryMaintenanceManagementBySuyonggaAlertAbnormalAlarmStatus
            };
            // Client-side row filter driven by the list's SearchKeyword. A blank keyword, or an
            // object that is not a row view model, keeps the row.
            SuyonggaTotalInfoListVM.Filter = obj =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    string filterText = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(filterText)) return true;
                    // Both sides are lower-cased before Contains, so the match ignores case. For
                    // example, the keyword "AB" matches the title "cab".
                    filterText = filterText.ToLower();
                    return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(filterText);
                }
                return true;
            };
            // The list is initialized before loading so its internal state exists when LoadAsync
            // runs.
            SuyonggaTotalInfoListVM.InitiaizeVM();
            // Started without await, so the constructor returns while the list may still be
            // loading.
            SuyonggaTotalInfoListVM.LoadAsync();

            // The list uses the same memo command instance, so a memo action raised from a row
            // runs OnShowMemo here.
            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // WeakEventManager subscriptions do not keep this view model alive through the list.
            // Dispose(bool) removes each one with the same event name and handler.
            WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
            // ItemsLoaded records the list's last page query and toggle filter after each page
            // arrives.
            WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            // Row selection drives SelectedSuyongga and, through its setter, the main window's
            // side panel.
            WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            // Check-box changes only rewrite the list's PaginationInfo text with the checked
            // titles.
            WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            // Cell selection updates SelectedSuyongga only when the grid selects by cell; row
            // selection is handled by ItemSelectionChanged.
            WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            // Bookmark toggles in the list recompute IsDirty and the add/remove lists that
            // ApplyInterestSuyonggaCommand acts on.
            WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

            // Seeds the selection from whatever the list already has. The null-conditional yields
            // null when nothing is selected, and the setter pushes to the side panel only if the
            // value differs.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

        // The column selector works on MainVM's shared column filter list, so column choices are
        // not private to this dialog.
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = MainVM.DataGridColumnFilterListVM
        };

        // 설정값 사전에 등록하도록 조치
        if (MainVM.SettingByMenuDict == null)
            MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
    }

    /// <summary>
    /// Main ViewModel
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 사용자정보
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    /// <summary>
    /// 화면 설명
    /// </summary>
    public string Description
    {
        get => _description;
        // SetProperty returns whether the value changed. The bookmark list setters below rely on
        // that result to decide whether to recompute their dependent flags.
        set => SetProperty(ref _description, value);
    }

    /// <summary>
    /// 설정 정보
    /// </summary>
    public SettingByMenu MenuSetting { get; set; }

    /// <summary>
    /// 조회 조건
    /// </summary>
    public MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        // Holds the filter, the query-side SelectedSuyongga and the toggle filter. QueryAsync
        // always pages with this instance, and Dispose(bool) sets it to null.
        set => SetProperty(ref _queryParameterVM, value);
    }
    
    /// <summary>
    /// 고객사 사이트
    /// </summary>
    public ServerCode CustomerSite
    {
        get => _customerSite;
        set => SetProperty(ref _customerSite, value);
    }

    /// <summary>
    /// 고객사 사이트명
    /// </summary>
    public string CustomerSiteName
    {
        get => _customerSiteName;
        set => SetProperty(ref _customerSiteName, value);
    }

    /// <summary>
    /// 회사 역할 사용 여부
    /// </summary>
    public bool AsCompanyRole
    {
        // A bindable flag separate from UserInfo.AsCompanyRole; the constructor's permission check
        // reads UserInfo, not this property.
        get => _asCompanyRole;
        set => SetProperty(ref _asCompanyRole, value);
    }

    /// <summary>
    /// 조회 필터 그룹
    /// </summary>
    public QueryFilterGroupType QueryFilterGroup
    {
        get => _queryFilterGroup;
        set => SetProperty(ref _queryFilterGroup, value);
    }

    #region [ 프로젝트별 컬럼명/특성에 따른 컬럼 표시명 셋팅 ]

    /// <summary>
    /// 프로젝트 명
    /// </summary>
    public string ProjectNameTitle
    {
        // Each column title starts from its field's localized resource and notifies bindings when
        // replaced, so the grid header follows any reassignment.
        get => _projectNameTitle;
        set => SetProperty(ref _projectNameTitle, value);
    }

    /// <summary>
    /// 고객사
    /// </summary>
    public string CompanyTitle
    {
        get => _companyTitle;
        set => SetProperty(ref _companyTitle, value);
    }

    /// <summary>
    /// 수용가명
    /// </summary>
    public string SuyonggaNameTitle
    {
        get => _suyonggaNameTitle;
        set => SetProperty(ref _suyonggaNameTitle, value);
    }

    /// <summary>
    /// 고객번호
    /// </summary>
    public string CustomerNumberTitle
    {
        get => _customerNumberTitle;
        set => SetProperty(ref _customerNumberTitle, value);
    }

    /// <summary>
    /// 수용가번호
    /// </summary>
    public string SuyonggaManagementNumberTitle
    {
        get => _suyonggaManagementNumberTitle;
        set => SetProperty(ref _suyonggaManagementNumberTitle, value);
    }

    /// <summary>
    /// 수용가자원번호
    /// </summary>
    public string SuyonggaThingNumberTitle
    {
        get => _suyonggaThingNumberTitle;
        set => SetProperty(ref _suyonggaThingNumberTitle, value);
    }

    /// <summary>
    /// 시군구
    /// </summary>
    public string SiGunGuTitle
    {
        get => _siGunGuTitle;
        set => SetProperty(ref _siGunGuTitle, value);
    }

    /// <summary>
    /// 주소
    /// </summary>
    public string AddressTitle
    {
        get => _addressTitle;
        set => SetProperty(ref _addressTitle, value);
    }

    /// <summary>
    /// 제조사
    /// </summary>
    public string ManufacturerCompanyTitle
    {
        get => _manufacturerCompanyTitle;
        set => SetProperty(ref _manufacturerCompanyTitle, value);
    }

    /// <summary>
    /// 계량기번호
    /// </summary>
    public string MeterUnitNumberTitle
    {
        get => _meterUnitNumberTitle;
        set => SetProperty(ref _meterUnitNumberTitle, value);
    }

    /// <summary>
    /// 구경사이즈
    /// </summary>
    public string CaliberTypeTitle
    {
        get => _caliberTypeTitle;
        set => SetProperty(ref _caliberTypeTitle, value);
    }

    /// <summary>
    /// 계량기 구분
    /// </summary>
    public string MeterUnitTypeTitle
    {
        get => _meterUnitTypeTitle;
        set => SetProperty(ref _meterUnitTypeTitle, value);
    }

    /// <summary>
    /// 분류
    /// </summary>
    public string MeterCategoryTitle
    {
        get => _meterCategoryTitle;
        set => SetProperty(ref _meterCategoryTitle, value);
    }

    /// <summary>
    /// 계량기 교체일시
    /// </summary>
    public string MeterUnitReplaceDateTitle
    {
        get => _meterUnitReplaceDateTitle;
        set => SetProperty(ref _meterUnitReplaceDateTitle, value);
    }

    /// <summary>
    /// 제어상태
    /// </summary>
    public string FaucetStatusTitle
    {
        get => _faucetStatusTitle;
        set => SetProperty(ref _faucetStatusTitle, value);
    }

    /// <summary>
    /// 업종
    /// </summary>
    public string BusinessSectorTitle
    {
        get => _businessSectorTitle;
        set => SetProperty(ref _businessSectorTitle, value);
    }

    /// <summary>
    /// 통신장비 IMEI
    /// </summary>
    public string RemoteUnitUniqueIdTitle
    {
        // This title starts from a fixed literal instead of a localized resource, so it reads the
        // same in every language.
        get => _remoteUnitUniqueIdTitle;
        set => SetProperty(ref _remoteUnitUniqueIdTitle, value);
    }

    /// <summary>
    /// 통신단말기 모델
    /// </summary>
    public string RemoteUnitTypeTitle
    {
        get => _remoteUnitTypeTitle;
        set => SetProperty(ref _remoteUnitTypeTitle, value);
    }

    /// <summary>
    /// 통신단말기 설치(철거)일시
    /// </summary>
    public string RemoteUnitInstallDateTitle
    {
        get => _remoteUnitInstallDateTitle;
        set => SetProperty(ref _remoteUnitInstallDateTitle, value);
    }

    /// <summary>
    /// 통신구분
    /// </summary>
    public string CommTypeTitle
    {
        get => _commTypeTitle;
        set => SetProperty(ref _commTypeTitle, value);
    }

    /// <summary>
    /// 건물유형
    /// </summary>
    public string BuildStatusTitle
    {
        get => _buildStatusTitle;
        set => SetProperty(ref _buildStatusTitle, value);
    }

    /// <summary>
    /// 블록
    /// </summary>
    public string BlockTitle
    {
        get => _blockTitle;
        set => SetProperty(ref _blockTitle, value);
    }
    #endregion

    /// <summary>
    /// 컬럼 선택자
    /// </summary>
    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }
    
    /// <summary>
    /// 컬럼 선택 컨트롤 보임/안보임 여부
    /// </summary>
    public bool ColumnSelectorVisible
    {
        // Flipped by OnSelectColumn each time the column selection command runs.
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }

    /// <summary>
    /// 관심 그룹 등록/삭제 팝업창 보여야 하는지 여부
    /// </summary>
    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        // Written only by the SuyonggaInfoListToBookmarkAdd setter. It decides whether
        // OnApplyInterestSuyongga opens the interest group menu.
        set => SetProperty(ref _showBookMarkGroupPopup, value);
    }

    /// <summary>
    /// 관심 그룹 삭제만 있는지 여부
    /// </summary>
    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        // Written by the SuyonggaInfoListToBookmarkRemove setter. When true,
        // OnApplyInterestSuyongga deletes bookmarks directly instead of opening a menu.
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }

    /// <summary>
    /// 관심 그룹 추가 대상 수용가 정보 목록
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        set
        {
            // BookMarkStatusChanged assigns a deferred Where query over RawItems. IsNullOrEmpty
            // below therefore enumerates the rows' current bookmark states.
            if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
            {
                // An empty add list (or null) hides the popup, and any pending addition shows it.
                // The remove-list setter reads this result, so the add list must be assigned
                // first.
                if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                {
                    ShowBookMarkGroupPopup = false;
                    return;
                }
                ShowBookMarkGroupPopup = true;
            }
        }
    }

    /// <summary>
    /// 관심 그룹 삭제 대상 수용가 정보 목록
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
    {
        get => _suyonggaInfoListToBookmarkRemove;
        set
        {
            if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
            {
                // With nothing to remove, the remove-only mode is turned off no matter what the
                // add list holds.
                if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                {
                    HasOnlyRemoveItems = false;
                    return;
                }
                // Remove-only is true exactly when the popup is hidden, that is, when the add list
                // was empty. For example, 0 adds with 2 removes gives popup false and remove-only
                // true; 1 add with 2 removes gives popup true and remove-only false.
                HasOnlyRemoveItems = !ShowBookMarkGroupPopup ? true : false;
            }
        }
    }

    /// <summary>
    /// 엑셀 내보내기 가능
    /// </summary>
    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        // The field starts true, but the constructor sets it to false. CanExcelExport does not
        // read this flag; it only checks whether the list has items.
        set => SetProperty(ref _isExcelExportEnabled, value);
    }
    

    /// <summary>
    /// 메모 가능
    /// </summary>
    public bool IsShowMemoEnabled
    {
        get => _isShowMemoEnabled;
        set => SetProperty(ref _isShowMemoEnabled, value);
    }


    /// <summary>
    /// 경보제외 등록
    /// </summary>
    public bool IsRegisterAlertExcludeEnabled
    {
        get => _isRegisterAlertExcludeEnabled;
        // Set once in the constructor from the user's company role.
        set => SetProperty(ref _isRegisterAlertExcludeEnabled, value);
    }

    /// <summary>
    /// 이상 예외 등록
    /// </summary>
    public bool IsRegisterAbnormalExceptionEnabled
    {
        get => _isRegisterAbnormalExceptionEnabled;
        set => SetProperty(ref _isRegisterAbnormalExceptionEnabled, value);
    }

    /// <summary>
    /// 메모 등록 
    /// </summary>
    public bool IsRegisterMemoEnabled
    {
        get => _isRegisterMemoEnabled;
        set => SetProperty(ref _isRegisterMemoEnabled, value);
    }

    /// <summary>
    /// 일단위 수용가 검침이력
    /// </summary>
    public bool IsMeterHistoryByDayEnabled
    {
        get => _isMeterHistoryByDayEnabled;
        set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
    }

    /// <summary>
    /// AS 등록
    /// </summary>
    public bool IsRegisterASEnabled
    {
        get => _isRegisterASEnabled;
        set => SetProperty(ref _isRegisterASEnabled, value);
    }

    /// <summary>
    /// 설치 완료 처리 
    /// </summary>
    public bool IsInstallDoneManagementEnabled
    {
        get => _isInstallDoneManagementEnabled;
        set => SetProperty(ref _isInstallDoneManagementEnabled, value);
    }


    /// <summary>
    /// 설치 변경 처리 
    /// </summary>
    public bool IsInstallChangeManagementEnabled
    {
        get => _isInstallChangeManagementEnabled;
        set => SetProperty(ref _isInstallChangeManagementEnabled, value);
    }

    /// <summary>
    /// 폐기처리-불용
    /// </summary>
    public bool IsRemoteUnitDumpAsNotAvailableEnabled
    {
        get => _isRemoteUnitDumpAsNotAvailableEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
    }

    /// <summary>
    /// 폐기처리-분실
    /// </summary>
    public bool IsRemoteUnitDumpAsLostEnabled
    {
        get => _isRemoteUnitDumpAsLostEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
    }

    /// <summary>
    /// 설치취소-회수
    /// </summary>
    public bool IsRemoteUnitInstallCancelRetrieveEnabled
    {
        get => _isRemoteUnitInstallCancelRetrieveEnabled;
        set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
    }


    /// <summary>
    /// 수용가 정보 VM 목록
    /// </summary>
    public ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>
        SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }

    /// <summary>
    /// 선택된 수용가 정보 VM
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get
        {
            // When the list shows exactly one row, that row is returned regardless of the stored
            // selection. HasSingleSuyongga counts Items, while the row itself comes from RawItems.
            if (HasSingleSuyongga == true)
            {
                // Writes the backing field directly, not through the setter, so this path raises
                // no change notification and does not update the side panel.
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }
            return _selectedSuyongga;
        }
        set
        {
            // The side panel is updated only when the selection actually changes, so assigning the
            // same row twice pushes it once.
            var isChanged = SetProperty(ref _selectedSuyongga, value);
            if (isChanged)
            {
                // Keeps the main window's sub panel showing the same row that this dialog has
                // selected.
                MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
            }
        }
    }

    /// <summary>
    /// 수용가 정보 목록에 항목이 단 1개인지(true) 체크 
    /// </summary>
    public bool HasSingleSuyongga
    {
        get
        {
            // Recomputed from Items.Count on every read. The field only keeps the last result, and
            // no change notification is raised when the count changes.
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1 ? true : false;
            return _hasSingleSuyongga;
        }
    }

    /// <summary>
    /// 수용가 정보가 없는지(=true) 체크
    /// </summary>
    public bool HasNoSuyongga
    {
        // Like HasSingleSuyongga, this is evaluated on each read and does not notify bindings when
        // the item count changes.
        get => SuyonggaTotalInfoListVM.Items.Count <= 0;
    }

    /// <summary>
    /// 마지막 페이지에 대한 쿼리 조건
    /// </summary>
    public PaginationQueryItemViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel>
        LastPageQueryParam
    {
        get => _lastPageQueryParam;
        // Set by QueryAsync before each first-page request and replaced by ItemsLoaded with the
        // list's own parameter after a page loads.
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    /// <summary>
    /// 조회 필터 뷰모델
    /// </summary>
    private QueryFilterViewModel _queryFilterVM;

    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    #region [Command Section]

    /// <summary>
    /// 컬럼 선택 명령
    /// </summary>
    private RelayCommand<object> _selectColumnCommand;

    /// <summary>
    /// Each command is created on first read and cached in its field. The CommunityToolkit
    /// RelayCommand re-queries its CanExecute predicate only when NotifyCanExecuteChanged is called
    /// on it.
    /// </summary>
    public ICommand SelectColumnCommand =>
        _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));

    /// <summary>
    /// 관심 수용가 등록/삭제 명령
    /// </summary>
    private RelayCommand<object> _applyInterestSuyonggaCommand;

    /// <summary>
    /// Its CanExecute depends on IsDirty. LoadAsync and BookMarkStatusChanged call
    /// NotifyCanExecuteChanged on the cached field so the button follows bookmark edits.
    /// </summary>
    public ICommand ApplyInterestSuyonggaCommand =>
        _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

    /// <summary>
    /// This command is also assigned to the list in the constructor, so rows and this dialog share
    /// one instance.
    /// </summary>
    private RelayCommand<object> _showMemoCommand;

    /// <summary>
    /// 메모 보기 명령
    /// </summary>
    public ICommand ShowMemoCommand =>
        _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));

    /// <summary>
    /// 엑셀 내보내기
    /// </summary>
    private RelayCommand<object> _excelExportCommand;

    /// <summary>
    /// Passed to QueryParameterVM in the constructor. OnExcelExport re-checks CanExcelExport before
    /// doing any work.
    /// </summary>
    public ICommand ExcelExportCommand =>
        _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));





    /// <summary>
	/// 조회 명령
	/// </summary>
    private RelayCommand<object> _queryCommand;

    /// <summary>
    /// Passed to QueryParameterVM in the constructor. It runs QueryAsync with the current
    /// QueryParameterVM.
    /// </summary>
    public ICommand QueryCommand =>
        _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));


    /// <summary>
    /// 경보제외 등록 명령
    /// </summary>
    private RelayCommand<object> _registerAlertExcludeCommand;

    /// <summary>
    /// Its CanExecute requires a non-empty sequence of rows as the parameter, but the handler then
    /// works from the list's checked rows.
    /// </summary>
    public ICommand RegisterAlertExcludeCommand =>
        _registerAlertExcludeCommand ?? (_registerAlertExcludeCommand = new RelayCommand<object>(OnAlertExclude, CanAlertExclude));

    /// <summary>
    /// 이상 예외 등록 명령
    /// </summary>
    private RelayCommand<object> _registerAbnormalExceptionCommand;

    /// <summary>
    /// Its CanExecute accepts any parameter. The handler treats a row sequence, even an empty one,
    /// as a request to open the registration menu.
    /// </summary>
    public ICommand RegisterAbnormalExceptionCommand =>
        _registerAbnormalExceptionCommand ?? (_registerAbnormalExceptionCommand = new RelayCommand<object>(OnAbnormalException, CanAbnormalException));

    /// <summary>
    /// 메모 등록 명령
    /// </summary>
    private RelayCommand<object> _registerMemoCommand;

    public ICommand RegisterMemoCommand =>
        _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));

    /// <summary>
    /// 원본 통신 분석 명령
    /// </summary>
    private RelayCommand<object> _originalCommunicationAnalysisCommand;

    public ICommand OriginalCommunicationAnalysisCommand =>
        _originalCommunicationAnalysisCommand ?? (_originalCommunicationAnalysisCommand = new RelayCommand<object>(OnOriginalCommunicationAnalysis, CanOriginalCommunicationAnalysis));

    /// <summary>
    /// AS 등록 명령
    /// </summary>
    private RelayCommand<object> _registerASCommand;

    public ICommand RegisterASCommand =>
        _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));

    /// <summary>
    /// AS 이력 등록 명령
    /// </summary>
    private RelayCommand<object> _registerASHistoryCommand;

    public ICommand RegisterASHistoryCommand =>
        _registerASHistoryCommand ?? (_registerASHistoryCommand = new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory));

    
    /// <summary>
    /// 설치 변경 처리 명령
    /// </summary>
    private RelayCommand<object> _installChangeManagementCommand;

    /// <summary>
    /// Its CanExecute always allows it. The handler reads this class's SelectedSuyongga rather than
    /// the parameter.
    /// </summary>
    public ICommand InstallChangeManagementCommand =>
        _installChangeManagementCommand ?? (_installChangeManagementCommand = new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement));
 
    /// <summary>
    /// 폐기처리-불용 처리 명령
    /// </summary>
    private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;

    public ICommand RemoteUnitDumpAsNotAvailableCommand =>
        _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable));

    /// <summary>
    /// 폐기처리-분실 처리 명령
    /// </summary>
    private RelayCommand<object> _remoteUnitDumpAsLostCommand;

    public ICommand RemoteUnitDumpAsLostCommand =>
        _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost));

    /// <summary>
    /// 설치취소-회수 명령
    /// </summary>
    private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;

    public ICommand RemoteUnitInstallCancelRetrieveCommand =>
        _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve));
    
    /// <summary>
    /// 일단위 수용가 검침이력 명령
    /// </summary>
    private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;

    /// <summary>
    /// Its CanExecute needs a non-empty row sequence, and the handler additionally requires exactly
    /// one checked row in the list.
    /// </summary>
    public ICommand MeterHistoryByDayPerSuyonggaCommand =>
        _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));
    
        
    /// <summary>
    /// 경보감시 제외대상 관리 명령
    /// </summary>
    private RelayCommand<object> _alertWatchTargetManagementCommand;

    public ICommand AlertWatchTargetManagementCommand =>
        _alertWatchTargetManagementCommand ?? (_alertWatchTargetManagementCommand = new RelayCommand<object>(OnAlertWatchTargetManagement, CanAlertWatchTargetManagement));

    /// <summary>
    /// 이상 사용량 감지 예외관리  
    /// </summary>
    private RelayCommand<object> _abnormalUsageWatchExceptionManagementCommand;

    public ICommand AbnormalUsageWatchExceptionManagementCommand =>
        _abnormalUsageWatchExceptionManagementCommand ?? (_abnormalUsageWatchExceptionManagementCommand = new RelayCommand<object>(OnAbnormalUsageWatchExceptionManagement, CanAbnormalUsageWatchExceptionManagement));

    /// <summary>
    /// 이상 사용량 감지 기준 설정관리  
    /// </summary>
    private RelayCommand<object> _abnormalUsageWatchThresholdManagementCommand;

    public ICommand AbnormalUsageWatchThresholdManagementCommand =>
        _abnormalUsageWatchThresholdManagementCommand ?? (_abnormalUsageWatchThresholdManagementCommand = new RelayCommand<object>(OnAbnormalUsageWatchThresholdManagement, CanAbnormalUsageWatchThresholdManagement));

    /// <summary>
    /// 사용량/지침 이상 감지 예외관리/등록
    /// </summary>
    private RelayCommand<object> _abnormalUsagedDetectExceptionManagementCommand;

    /// <summary>
    /// Unlike the other row commands, this one expects a single row view model as its parameter,
    /// not a sequence.
    /// </summary>
    public ICommand AbnormalUsagedDetectExceptionManagementCommand =>
        _abnormalUsagedDetectExceptionManagementCommand ?? (_abnormalUsagedDetectExceptionManagementCommand = new RelayCommand<object>(OnAbnormalUsagedDetectExceptionManagement, CanAbnormalUsagedDetectExceptionManagement));

    #endregion

    #region [ Command Method Section ]


    /// <summary>
    /// 컬럼 선택 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanSelectColumn(object obj)
    {
        // Column selection is never blocked.
        return true;
    }

    /// <summary>
    /// 컬럼 선택 실행
    /// </summary>
    /// <param name="obj"></param>
    private void OnSelectColumn(object obj)
    {
        try
        {
            // Each handler repeats its Can check because Execute can be called without a prior
            // CanExecute, for example from code or a key binding. A failing check makes the call a
            // silent no-op.
            if (!CanSelectColumn(obj)) return;

            LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

            LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

            // Each run flips the flag, so two runs restore the original visibility. The state
            // logged above is the value before the flip.
            ColumnSelectorVisible = !ColumnSelectorVisible;
        }
        catch (Exception e)
        {
            // These handlers are async void or run from bindings, so each catches everything and
            // logs type, message and stack as ERROR. No exception leaves the handler.
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 관심 수용가 등록/삭제 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanApplyInterestSuyongga(object obj)
    {
        // IsDirty is set by BookMarkStatusChanged when at least one row has a pending bookmark
        // addition or removal, and reset by LoadAsync.
        if (IsDirty == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 관심 수용가 등록/삭제 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnApplyInterestSuyongga(object obj)
    {
        try
        {
            if (!CanApplyInterestSuyongga(obj)) return;

            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

            //관심 수용가 드롭다운 버튼 제어
            string errorLog = null;

            // Remove-only mode sends the deletion straight to MainVM. Any pending addition instead
            // goes through the interest group menu in the else branch.
            if (HasOnlyRemoveItems == true)
            {
                // Count enumerates the deferred query, so it reflects the rows' bookmark states at
                // this moment.
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                // 관심그룹 삭제 시작!
                await RunActionInProgressAsync(async progress =>
                {
                    // Logs the thread the progress action runs on, which is why the alerts below
                    // are posted through BeginInvoke.
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    // progress may be null, so every report uses the null-conditional call.
                    progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");
                    // One request carries all rows pending removal with SetType.DELETE. The result
                    // splits per-row outcomes into success and failure lists.
                    var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                    // IsSuccess describes the request as a whole. Individual rows can still fail
                    // inside a successful request, which the next block reports.
                    if (result.QueryResult.IsSuccess)
                    {
                        var successList = result.ResultData.SuccessList;
                        var failList = result.ResultData.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        // A partial failure shows success and failure counts but still falls
                        // through to the reload, so the list reflects what the server accepted.
                        if (failList.Any())
                        {
                            // The alert is posted to the dispatcher through BeginInvoke and is not
                            // awaited, so the reload message below goes out right away.
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // 수용가 목록을 다시 쿼리해야 하고 + 관심그룹 컨트롤 뷰모델 값도 갱신해야 한다!!
                        var reQueryExecute = new DataReloadRequestMessageWithTarget<MenuType>(
                            new List<MenuType>() { MenuType.수용가별종합정보_경보_이상_알람, MenuType.관심그룹 }.Distinct().ToList(),
                            MenuType.수용가별종합정보_경보_이상_알람);
                        // The message names both this menu and the interest group menu. This
                        // instance's own registration in InitMessaging receives it and calls
                        // ReLoadAsync. Distinct has no effect on the two different values.
                        MessagingService.SendMessage(reQueryExecute);
                    }
                    else
                    {
                        // Builds one alert text from the call's error log, the result code, its
                        // display error code and the reason, each on its own line.
                        errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                    }
                    // Reported on both the success and the failure path, so the progress display
                    // always gets an end message.
                    progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                }, Res.common_BookmarkSuyongga, true);
            }
            else
            {
                // Mixed edits reach the menu only when the add list is non-empty. With neither
                // flag set, the command ends after logging.
                if (ShowBookMarkGroupPopup)
                {
                    // Union merges the pending additions and removals into one sequence and drops
                    // duplicates by default equality. It stays deferred over RawItems.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    // An empty target set throws, and the catch below turns that into an ERROR log
                    // entry rather than a dialog.
                    if (bookmarkTargetItems.Count() <= 0) throw new TargetParameterCountException("bookmarkTargetItems count is 0");

                    // Both counts enumerate the deferred union again, so the target set can change
                    // between the check above and here.
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

                    // 관심그룹 등록/삭제 진행하도록 팝업 메뉴 요청
                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.수용가별종합정보_경보_이상_알람, bookmarkTargetItems);

                }
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 메모 보기 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanShowMemo(object obj)
    {
        // Showing memos is never blocked by the command; the handler decides what to show.
        return true;
    }

    /// <summary>
    /// 메모 보기 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnShowMemo(object obj)
    {
        try
        {
            // The memo, AS and analysis handlers read QueryParameterVM.SelectedSuyongga, which
            // LoadAsync copies from its load parameter. List selection updates this class's
            // SelectedSuyongga instead.
            if (!CanShowMemo(obj)) return;

            LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

            //선택된 수용가 정보
            if (QueryParameterVM.SelectedSuyongga != null)
            {
                var suyonggaInfo = QueryParameterVM.SelectedSuyongga;

                //선택된 수용가 메모 정보가 있는지 확인
                if (suyonggaInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                {
                    // The whole row view model goes to the memo detail menu, but only when
                    // IsValidSuyonggaMemo is true for its memo.
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyonggaInfo);
                }
                else
                {
                    // Toasts need the parent to be an IOverlay. With any other parent the handler
                    // returns without telling the user anything.
                    if (ParentViewModel is not IOverlay overlay)
                        return;

                    // ToastAsync is not awaited, so the handler finishes while the toast is still
                    // showing.
                    overlay.ToastAsync("등록된 메모가 없습니다!");
                }
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                // Reached when no selection has been copied into QueryParameterVM, even if rows
                // are selected in the list.
                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 엑셀 내보내기 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanExcelExport(object obj)
    {
        // An empty list disables export. The handler re-checks this because the command is not
        // re-evaluated when rows arrive.
        if (SuyonggaTotalInfoListVM.Items.Count == 0)
            return false;

        return true;
    }

    /// <summary>
    /// 엑셀 내보내기 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj)) return;

            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

            // Asks the user for a target path. The boolean argument is passed through to UtilExcel
            // unchanged.
            var filepath = UtilExcel.OpenExcelSaveDialog("수용가별종합정보_경보이상알람", false);

            // An empty path means the dialog was cancelled, so nothing is exported and no progress
            // display is shown.
            if (string.IsNullOrEmpty(filepath))
                return;

            await RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                //검침이력 수용가 목록 Export DataTable 생성
                var exportDataTable = UtilExcel.ConvertToDataTable(
                    await Task.Run(() =>
                    {
                        // Rows are built on the thread pool, one dictionary of column name to text
                        // per payload in Items, so only currently shown rows are exported.
                        var list = new List<Dictionary<string, string>>();
                        foreach (var tce in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            Dictionary<string, string> dic = [];
                            // The column set and order for each row come from
                            // ExcelConvertManager's definition for this menu type, not from the
                            // grid's visible columns.
                            ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_경보_이상_알람, dic, tce);
                            list.Add(dic);
                        }
                        // Rows are sorted by their first column's text. A row with no columns
                        // yields a null value from the default KeyValuePair, and it sorts first.
                        return list.OrderBy(c => c.FirstOrDefault().Value).ToList();
                    })
                );

                // The header block names the query-side selected row. The null-coalescing turns a
                // missing name or number into an empty cell.
                var suyonggaInfo = new Dictionary<string, string>
                {
                    { "수용가명", QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyName ?? "" },
                    { "수용가번호", QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyonggaNumber ?? "" },
                };
                // Writes the header block and the table to the chosen file. The sheet title
                // matches the default file name passed to the save dialog.
                UtilExcel.PagingExcelExport(filepath, "수용가별종합정보_경보이상알람", suyonggaInfo, exportDataTable);

                progress?.Report($"{Res.common_Excel}: {Res.common_End}");

            }, "", true);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }







    /// <summary>
    /// 조회 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanQuery(object obj)
    {
        // Querying is never blocked.
        return true;
    }

    /// <summary>
    /// 조회 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj)) return;

            LogUtil.AddLog($"조회: obj={obj}");

            // Always passes QueryParameterVM, so QueryAsync's type check succeeds and it pages
            // with the current filter.
            await QueryAsync(QueryParameterVM);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }


    /// <summary>
    /// 경보 제외 등록 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj">선택된 수용가 정보 목록</param>
    /// <returns></returns>
    private bool CanAlertExclude(object obj)
    {
        //선택된 수용가 정보 목록과 체크박스 체크된 경보 상태 정보 목록
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedSuyonggaInfos
            && !checkedSuyonggaInfos.IsNullOrEmpty())
            return true;

        // Anything other than a non-empty sequence of rows, including null, leaves the command
        // disabled.
        return false;
    }

    /// <summary>
    /// 경보 제외 등록 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnAlertExclude(object obj)
    {
        try
        {
            if (!CanAlertExclude(obj)) return;

            LogUtil.AddLog($"경보 제외  등록: obj={obj}");
            
            
            // 선택및 체크된 항목이 없을 경우 경보를 세부항목을 추출 못하므로
            // 일단 Selected 혹은 Checked 항목이 비어있는지 검사하여
            // 비어 있으면 에러 메시지를 던지고 넘어간다.

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel>)
            {
                // The parameter only enables the command. The work uses the list's checked rows,
                // so a selection without checks ends with this toast.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    if (ParentViewModel is not IOverlay overlay)
                        return;

                    overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                // 체크된 항목을 담아면서 수용가 번호에 따른 경보 세부항목을 추출하여 모든 항목을 가져온다.
                var checkedDeviceAlarmStatus = SuyonggaTotalInfoListVM.CheckedRawItems.SelectMany(i => i.AlertAbnormalAlarmStatusByDeviceAlarmStatusList);

                // SelectMany flattens every checked row's device alarm status list. Checked rows
                // with no statuses produce an empty sequence and this toast.
                if (checkedDeviceAlarmStatus.IsNullOrEmpty())
                {
                    if (ParentViewModel is not IOverlay overlay)
                        return;

                    overlay.ToastAsync($"경보 항목이 없습니다!");
                    return;
                }

                // A query-side selected row is also required, because every status is registered
                // against that row.
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    // 중복된 항목 제거
                    checkedDeviceAlarmStatus = checkedDeviceAlarmStatus.Distinct();
                    // Each pair joins the same QueryParameterVM.SelectedSuyongga with one status.
                    // For example, 2 checked rows holding 2 and 3 distinct statuses give 5 pairs,
                    // all for that one row.
                    List<(SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus)> alertExcludeRegisterDtoViewModel = [];
                    // 모든 항목을 제어판단 요청하는 뷰모델 리스트에 추가
                    foreach (var checkedDeviceAlarmStatusItem in checkedDeviceAlarmStatus)
                    {
                        (SuyonggaTotalInfoDtoViewModel suyongga, DeviceAlarmStatus status) item = (QueryParameterVM.SelectedSuyongga, checkedDeviceAlarmStatusItem);
                        // The list is passed as loadParam, so the exclusion registration menu must
                        // accept this tuple list type.
                        alertExcludeRegisterDtoViewModel.Add(item);
                    }

                    //경보제외 등록 팝업창 요청
                    await Overlay.RequestMenu(MenuType.경보감지_제외등록, loadParam: alertExcludeRegisterDtoViewModel);
                }
                else
                {
                    if (ParentViewModel is not IOverlay overlay)
                        return;

                    overlay.ToastAsync($"수용가 정보가 없습니다!");
                }
                // Both inner branches end here, so the else toast below runs only for a parameter
                // that is not a row sequence.
                return;
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }


    /// <summary>
    /// 이상 예외 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj">선택된 수용가 정보 목록</param>
    /// <returns></returns>
    private bool CanAbnormalException(object obj)
    {
        // Always enabled. The handler itself separates row sequences from other parameters.
        return true;
    }

    /// <summary>
    /// 이상 예외 등록 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnAbnormalException(object obj)
    {
        try
        {
            if (!CanAbnormalException(obj)) return;

            LogUtil.AddLog($"이상 예외  등록: obj={obj}");

            // 선택된 수용가 항목이 없으면 빈 조회 조건으로 팝업 메뉴를 호출한다.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedSuyonggaInfos)
            {
                // The parameter view model is created with this dialog as its parent before the
                // empty check, so both menu calls receive the same type.
                var vmParam = new AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel(this);
                // An empty sequence still opens the registration menu, just without target rows.
                if (selectedSuyonggaInfos.IsNullOrEmpty())
                {
                    await Overlay.RequestMenu(MenuType.이상사용량감지예외등록, loadParam: vmParam);
                    return;
                }
                // 선택된 수용가의 갯수가 1개 이상일 수 있으므로 완전 동일한 수용가가 있는 경우도 고려하여 
                // 둘중 하나만 넣어서 처리하도록 리스트에서 중복 항목 제거!
                var firstSeletedSuyonggaList = selectedSuyonggaInfos.ToList();
                // DistinctBy keeps the first row for each SuyPkMain in original order.
                var distSeletedSuyonggaList = selectedSuyonggaInfos.DistinctBy(i => i.SuyonggaInfo.SuyPkMain).ToList();
                // For example, 5 selected rows where two share one SuyPkMain give 4 distinct rows
                // and a difference of 1.
                int cntDiff = (firstSeletedSuyonggaList.Count) - (distSeletedSuyonggaList.Count);
                // The warning goes through the null-conditional, so without an overlay parent the
                // duplicates are still removed, just silently.
                if (cntDiff > 0)
                    (ParentViewModel as IOverlay)?.ToastAsync($"중복 수용가({cntDiff}건) 존재! 중복을 제거하여 처리합니다!");

                // Only the de-duplicated rows reach the registration menu.
                vmParam.SuyonggaTotalInfoList = distSeletedSuyonggaList.ToList();

                //이상예외 등록 팝업창 요청
                await Overlay.RequestMenu(MenuType.이상사용량감지예외등록, loadParam: vmParam);
                return;
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }


    /// <summary>
    /// 메모 등록 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRegisterMemo(object obj)
    {
        // Memo registration is never blocked by the command.
        return true;
    }

    /// <summary>
    /// 메모 등록 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterMemo(object obj)
    {
        try
        {
            if (!CanRegisterMemo(obj)) return;

            LogUtil.AddLog($"메모등록: obj={obj}");

            //선택된 수용가 정보
            if (QueryParameterVM.SelectedSuyongga != null)
            {
                // The memo menu receives a one-row list built from the query-side selection, not
                // the list's checked rows.
                List<SuyonggaTotalInfoDtoViewModel> suyonggaInfos = [QueryParameterVM.SelectedSuyongga];

                //메모 등록 팝업창 요청
                await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: suyonggaInfos);
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {

            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }


    /// <summary>
    /// 원본 통신 분석 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj">선택된 수용가 정보 목록</param>
    /// <returns></returns>
    private bool CanOriginalCommunicationAnalysis(object obj)
    {
        // Always enabled; the handler checks the query-side selection.
        return true;
    }

    /// <summary>
    /// 원본 통신 분석 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnOriginalCommunicationAnalysis(object obj)
    {
        try
        {
            if (!CanOriginalCommunicationAnalysis(obj)) return;

            LogUtil.AddLog($"통신 원본 분석: obj={obj}");

            //선택된 수용가 정보
            if (QueryParameterVM.SelectedSuyongga != null)
            {
                var suyonggaInfo = QueryParameterVM.SelectedSuyongga;

                // Unlike the memo menu, this request also passes this dialog as the second
                // argument, along with the selected row.
                await Overlay.RequestMenu(MenuType.통신원본분석, this, loadParam: suyonggaInfo);
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// AS 등록 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj">선택된 수용가 정보 목록</param>
    /// <returns></returns>
    private bool CanRegisterAS(object obj)
    {
        // Always enabled; the handler checks the query-side selection.
        return true;
    }

    /// <summary>
    /// AS 등록 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterAS(object obj)
    {
        try
        {
            if (!CanRegisterAS(obj)) return;

            LogUtil.AddLog($"AS접수: obj={obj}");

            //선택된 수용가 정보
            if (QueryParameterVM.SelectedSuyongga != null)
            {
                List<SuyonggaTotalInfoDtoViewModel> suyonggaInfos = [QueryParameterVM.SelectedSuyongga];

                // The load parameter is a named tuple of a one-row list and EditModeType.NEW, so
                // the AS intake menu must read that tuple shape.
                await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (TargetItems: suyonggaInfos, AsMode: EditModeType.NEW));
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// AS 이력 등록 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj">선택된 수용가 정보 목록</param>
    /// <returns></returns>
    private bool CanRegisterASHistory(object obj)
    {
        return true;
    }

    /// <summary>
    /// AS 이력 등록 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterASHistory(object obj)
    {
        try
        {
            if (!CanRegisterASHistory(obj)) return;

            LogUtil.AddLog($"AS이력등록: obj={obj}");

            //선택된 수용가 정보
            if (QueryParameterVM.SelectedSuyongga != null)
            {
                List<SuyonggaTotalInfoDtoViewModel> suyonggaInfos = [QueryParameterVM.SelectedSuyongga];

                // Same tuple shape as AS intake, sent to the AS history registration menu.
                await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, loadParam: (TargetItems: suyonggaInfos, AsMode: EditModeType.NEW));
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Always enabled.
    /// </summary>
    private bool CanInstallChangeManagement(object obj)
    {
        return true;
    }

    /// <summary>
    /// 설치변경관리 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnInstallChangeManagement(object obj)
    {
        try
        {
            if(!CanInstallChangeManagement(obj)) return;

            LogUtil.AddLog($"설치변경관리: obj={obj}");

            // This handler reads this class's SelectedSuyongga, which follows list selection and,
            // with a single row, returns that row.
            if (SelectedSuyongga == null)
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }




    /// <summary>
    /// Requires a non-empty row sequence, the same rule the install-cancel and the other disposal
    /// command use.
    /// </summary>
    private bool CanRemoteUnitDumpAsNotAvailable(object obj)
    {
        //선택된 수용가 정보 목록
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedSuyonggaInfos 
            && !checkedSuyonggaInfos.IsNullOrEmpty())
            return true;

        return false;
    }


    /// <summary>
    /// 폐기처리-불용 처리 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRemoteUnitDumpAsNotAvailable(object obj)
    {
        try
        {
            if (!CanRemoteUnitDumpAsNotAvailable(obj)) return;

            LogUtil.AddLog($"폐기처리(불용): obj={obj}");

            //선택된 대상 수용가 정보 목록
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedSuyonggaInfos)
            {
                // The confirm view model is created here so this handler can read IsOk and its
                // result lists after the menu call returns.
                var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                {
                    OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                };
                // The rows from the parameter, not the list's checked rows, go to the confirmation
                // menu along with the prepared view model.
                await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, vm, loadParam: checkedSuyonggaInfos);

                if (vm != null)
                {
                    // The confirmed branch logs how many rows the confirm view model returned;
                    // otherwise it logs the recorded selection result.
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                    }
                }
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Same rule as the not-available disposal: a non-empty row sequence.
    /// </summary>
    private bool CanRemoteUnitDumpAsLost(object obj)
    {
        //선택된 수용가 정보 목록
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedSuyonggaInfos
            && !checkedSuyonggaInfos.IsNullOrEmpty())
            return true;

        return false;
    }

    /// <summary>
    /// 폐기처리-분실 처리 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRemoteUnitDumpAsLost(object obj)
    {
        try
        {
            if (!CanRemoteUnitDumpAsLost(obj)) return;

            LogUtil.AddLog($"폐기처리(분실): obj={obj}");

            //선택된 대상 수용가 정보 목록
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedSuyonggaInfos)
            {
                // Built with the same OK label as the not-available disposal, but sent to the
                // lost-item confirmation menu.
                var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                {
                    OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                };
                await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, vm, loadParam: checkedSuyonggaInfos);

                if (vm != null)
                {
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                    }
                }
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Requires a non-empty row sequence.
    /// </summary>
    private bool CanRemoteUnitInstallCancelRetrieve(object obj)
    {
        //선택된 수용가 정보 목록
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedSuyonggaInfos
            && !checkedSuyonggaInfos.IsNullOrEmpty())
            return true;

        return false;
    }

    /// <summary>
    /// 설치취소-회수 처리 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRemoteUnitInstallCancelRetrieve(object obj)
    {
        try
        {
            if (!CanRemoteUnitInstallCancelRetrieve(obj)) return;

            LogUtil.AddLog($"설치취소(회수): obj={obj}");

            //선택된 대상 수용가 정보 목록
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedSuyonggaInfos)
            {
                // The OK label combines the install-cancel and retrieve resources, unlike the two
                // disposal handlers.
                var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                {
                    OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")"
                };
                await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, loadParam: checkedSuyonggaInfos);

                if (vm != null)
                {
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                    }
                }
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }






    /// <summary>
    /// 일단위 수용가 검침이력 명령 실행 조건 확인
    /// </summary>
    /// <param name="obj">선택된 수용가 정보 목록</param>
    /// <returns></returns>
    private bool CanMeterHistoryByDayPerSuyongga(object obj)
    {
        //선택된 수용가 정보 목록
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedSuyonggaInfos 
            && !checkedSuyonggaInfos.IsNullOrEmpty())
            return true;

        // Anything other than a non-empty row sequence disables the command.
        return false;
    }

    /// <summary>
    /// 일단위 수용가 검침이력 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnMeterHistoryByDayPerSuyongga(object obj)
    {
        try
        {
            if (!CanMeterHistoryByDayPerSuyongga(obj)) return;

            LogUtil.AddLog($"일단위 수용가 검침이력: obj={obj}");

            // As in OnAlertExclude, the parameter only gates the command. This check looks at the
            // list's checked rows.
            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
                return;
            }

            // Exactly one checked row is required because the target screen opens on a single
            // selected row.
            if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                return;
            }

            // The only checked row; the earlier checks guarantee it exists.
            var selectedSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
            // The target screen gets the whole raw row list plus the chosen row, so it can move
            // between rows without querying again.
            var vm = new OverallBySuyonggaQueryParameterDtoViewModel(null)
            {
                //검침관리현황 수용가 목록을 설정한다.
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                //선택된 수용가
                SelectedSuyonggaInfo = selectedSuyongga,
            };

            // 경보/이상/알람 분석현황 조회 조건의 기간을 추가 조회 조건으로 전달한다.
            var currentFilter = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
            // Copies this screen's start and end date into ExtraInfoDeliveryQueryFilterItem.
            // LoadAsync reads the same property when a screen opens this one with a date window.
            vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
            {
                StartDate = currentFilter.StartDate,
                EndDate = currentFilter.EndDate
            };

            // Opens the per-row overview screen with the prepared view model as its load
            // parameter.
            await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: vm);
            
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Always enabled; the menu opens without a parameter.
    /// </summary>
    private bool CanAlertWatchTargetManagement(object obj)
    {
        return true;
    }

    /// <summary>
    /// 경보감시제외 대상 관리 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnAlertWatchTargetManagement(object obj)
    {
        try
        {
            if (!CanAlertWatchTargetManagement(obj)) return;

            LogUtil.AddLog($"경보감시 제외대상 관리: obj={obj}");


            // Opens the alert watch target menu with no load parameter, so it starts from its own
            // defaults.
            await Overlay.RequestMenu(MenuType.경보감지_대상관리);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Always enabled.
    /// </summary>
    private bool CanAbnormalUsageWatchExceptionManagement(object obj)
    {
        return true;
    }

    /// <summary>
    /// 이상 사용량 감지 예외관리 명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnAbnormalUsageWatchExceptionManagement(object obj)
    {
        try
        {
            if (!CanAbnormalUsageWatchExceptionManagement(obj)) return;

            LogUtil.AddLog($"이상 사용량 감지 예외관리 : obj={obj}");

            await Overlay.RequestMenu(MenuType.이상사용량감지예외관리);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Always enabled.
    /// </summary>
    private bool CanAbnormalUsageWatchThresholdManagement(object obj)
    {
        return true;
    }

    /// <summary>
    /// 이상 사용량 감지 기준 설정관리  명령 실행
    /// </summary>
    /// <param name="obj"></param>
    private async void OnAbnormalUsageWatchThresholdManagement(object obj)
    {
        try
        {
            if (!CanAbnormalUsageWatchThresholdManagement(obj)) return;

            LogUtil.AddLog($"이상 사용량 감지기준 설정관리  : obj={obj}");

            await Overlay.RequestMenu(MenuType.이상사용량감지기준설정관리);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Only a single row view model enables the command; a sequence of rows does not.
    /// </summary>
    private bool CanAbnormalUsagedDetectExceptionManagement(object obj)
    {
        if (obj is SuyonggaTotalInfoDtoViewModel)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 사용량/지침 이상 감지 예외관리/등록
    /// </summary>
    /// <param name="obj"></param>
    private async void OnAbnormalUsagedDetectExceptionManagement(object obj)
    {
        try
        {
            if (!CanAbnormalUsagedDetectExceptionManagement(obj)) return;

            LogUtil.AddLog($"사용량/지침 이상 감지 예외관리/등록: obj={obj}");

            if (obj is SuyonggaTotalInfoDtoViewModel selectedSuyongga)
            {
                // The threshold menu is the default. The switch below keeps it for Default and
                // unknown setting types and picks the exception menu otherwise.
                var menuType = MenuType.이상사용량감지기준설정관리;
                // Created without a parent. Its filter item supplies the city, caliber and
                // business sector lists that the lookups below search.
                var vm = new AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel(null);
                                

                #region [ 선택된 수용가 정보로 조회 조건을 만든다 ]

                // Stays null when the row has no city code or the filter offers no cities.
                CommonCodeInfoDtoViewModel? city = null;

                var customerNumber = selectedSuyongga.SuyonggaInfo.CustomerNumber;
                var suyonggaNumber = selectedSuyongga.SuyonggaInfo.SuyonggaNumber;
                // Stays 0 when the row has no meter information, so no caliber is looked up.
                int _meterCaliber = 0;
                string? _businessSectorCode = null;

                //시군구 코드 정보는 수용가에서 선택된 시군구 정보를 대입한다.
                if (selectedSuyongga.CityCdInfo != null
                    && vm.QueryFilterVM.CurrentQueryFilterItem.SiGunGuList.IsNullOrEmpty() is false)
                {                    
                    // Matches the row's city by MstCode among non-null entries and takes the first
                    // match, or null when none matches.
                    city = vm.QueryFilterVM.CurrentQueryFilterItem.SiGunGuList.Where(i=>i is not null && i.MstCode == selectedSuyongga.CityCdInfo.MstCode).FirstOrDefault();
                }

                //구경 사이즈 정보는 선택된 수용가에서 구경 정보를 대입한다.
                CommonCodeInfoDtoViewModel? businessSector = null;
                MeterCaliberInfoDtoViewModel? caliber = null;
                if (selectedSuyongga.MeterUnitInfo != null)
                {
                    // The row's caliber number is kept so the filter's caliber entry can be found
                    // by MeterCaliberNumber.
                    _meterCaliber = selectedSuyongga.MeterUnitInfo.Caliber;
                    if (vm.QueryFilterVM.CurrentQueryFilterItem.CaliberTypeList.IsNullOrEmpty() is false)
                    {
                        // The first caliber entry with the same number, or null when none matches.
                        caliber = vm.QueryFilterVM.CurrentQueryFilterItem.CaliberTypeList.Where(i => i.MeterCaliberNumber == _meterCaliber).FirstOrDefault();
                    }

                    // The row's business sector code, looked up by MstCode in the filter's sector
                    // list below.
                    _businessSectorCode = selectedSuyongga.MeterUnitInfo.BusinessSectorCode;
                    //업종 정보는 선택된 수용가에서 업종 코드를 대입한다.
                    if (vm.QueryFilterVM.CurrentQueryFilterItem.BusinessSectorList.IsNullOrEmpty() is false)
                    {
                        // The first sector entry with a matching MstCode, or null when none
                        // matches.
                        businessSector = vm.QueryFilterVM.CurrentQueryFilterItem.BusinessSectorList.Where(i => i.MstCode == _businessSectorCode).FirstOrDefault();
                    }
                }

                // The filter item viewed as the abnormal-usage exception type, so that SettingType
                // can be set on it in the cases below.
                var queryFilter =
                    vm.QueryFilterVM.CurrentQueryFilterItem as
                        QueryFilterByAbnormalUsageExceptionManagementDtoViewModel;

                // The row's setting detail picks the menu and prefills the filter. For example,
                // PerUpjong with a matched sector selects that sector, clears the caliber and
                // opens the exception menu.
                switch (selectedSuyongga.AlertAbnormalAlarmStatusSettingTypeDetail)
                {
                    case SettingTypeDetail.Default:
                        menuType = MenuType.이상사용량감지기준설정관리;
                        break;
                    // Per-row settings are found by city, customer number and row number, so all
                    // three are copied into the filter.
                    case SettingTypeDetail.PerSuyongga:
                        menuType = MenuType.이상사용량감지예외관리;
                        queryFilter.SettingType = SettingType.PerSuyongga;
                        vm.QueryFilterVM.CurrentQueryFilterItem.SelectedSiGunGu = city;
                        vm.QueryFilterVM.CurrentQueryFilterItem.SuyonggaCustomerNumber = customerNumber;
                        vm.QueryFilterVM.CurrentQueryFilterItem.SuyonggaManagementNumber = suyonggaNumber;
                        break;
                    // Meter-size settings share the combined SettingType, with only the caliber
                    // set and the sector cleared.
                    case SettingTypeDetail.PerMeterGu:
                        menuType = MenuType.이상사용량감지예외관리;
                        queryFilter.SettingType = SettingType.PerUpjongMetergu;
                        vm.QueryFilterVM.CurrentQueryFilterItem.SelectedBusinessSector = null;
                        vm.QueryFilterVM.CurrentQueryFilterItem.SelectedCaliberType = caliber;
                        break;
                    // Sector-only settings also use the combined SettingType, with the caliber
                    // cleared.
                    case SettingTypeDetail.PerUpjong:
                        menuType = MenuType.이상사용량감지예외관리;
                        queryFilter.SettingType = SettingType.PerUpjongMetergu;
                        vm.QueryFilterVM.CurrentQueryFilterItem.SelectedBusinessSector = businessSector;
                        vm.QueryFilterVM.CurrentQueryFilterItem.SelectedCaliberType = null;
                        break;
                    // Combined settings prefill both the sector and the caliber from the row.
                    case SettingTypeDetail.PerUpjongMetergu:
                        menuType = MenuType.이상사용량감지예외관리;
                        queryFilter.SettingType = SettingType.PerUpjongMetergu;
                        vm.QueryFilterVM.CurrentQueryFilterItem.SelectedBusinessSector = businessSector;
                        vm.QueryFilterVM.CurrentQueryFilterItem.SelectedCaliberType = caliber;
                        break;
                    default:
                        menuType = MenuType.이상사용량감지기준설정관리;
                        break;
                }

                #endregion
                
                // Whichever menu was picked gets the same prefilled view model.
                await Overlay.RequestMenu(menuType, loadParam: vm);
            }
            else
            {
                if (ParentViewModel is not IOverlay overlay)
                    return;

                overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion


    /// <summary>
    /// Only forwards to the base class.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // The base load runs first. Then the dirty state is reset, so bookmark edits from an
        // earlier load do not carry over.
        await base.LoadAsync(loadParam, caller);

        IsDirtyMessageList = Enumerable.Empty<string>();
        IsDirty = false;
        // Refreshes the apply command's enabled state now that IsDirty is false.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        // Only this parameter type triggers a query. Any other value, including null, is recorded
        // as a type mismatch below.
        if (loadParam is MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel queryParam)
        {
            // Copies the caller's selected row into QueryParameterVM, which the memo, AS and
            // analysis handlers read.
            QueryParameterVM.SelectedSuyongga = queryParam.SelectedSuyongga;
            // A caller that fills ExtraInfoDeliveryQueryFilterItem, as
            // OnMeterHistoryByDayPerSuyongga does for its target screen, moves this screen's date
            // window and check box state to its own.
            if (queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
            {
                var thisFilter = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                thisFilter.StartDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                thisFilter.EndDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                // The check box state travels with the dates, so the receiving filter matches the
                // caller's choice.
                thisFilter.IsCheckBoxSelected = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.IsCheckBoxSelected;
            }

            //다시 조회
            await QueryAsync(loadParam);
        }
        else
        {
            #region "Log Section"

            // Describes the unexpected parameter so it can be logged and shown below.
            var logErr = $"loadParam type mismatch: {loadParam}";
            // A blank log is replaced and a non-empty one is appended after a separator line, so
            // several mismatches show as separate blocks.
            if (string.IsNullOrWhiteSpace(LogStr))
            {
                LogStr = logErr ?? "";
            }
            else
            {
                LogStr += "\r\n---------------\r\n" + logErr;
            }

            #endregion
        }

        // In the query branch, QueryAsync's finally has already reset LogStr to empty, so this log
        // and alert run only after a type mismatch.
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(Overlay, LogStr);
        }
    }

    /// <summary>
    /// Called by the reload message handler in InitMessaging; it forwards to the base reload with
    /// the inherited LoadParam.
    /// </summary>
    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }

    /// <summary>
    /// 번들 메시지 전송 표준화
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        // The base registrations run first. MessagingService must be assigned before the
        // registrations below, and Dispose(bool) unregisters both message types.
        base.InitMessaging(caller);

        MessagingService = MessagingManager.Instance;

        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            // Reacts only when this menu is among the message's targets, as in the message sent
            // after a bookmark deletion.
            if (message != null && message.TargetList.Contains(MenuType.수용가별종합정보_경보_이상_알람))
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                // Reloads through ReLoadAsync. Reloads can overlap if several matching messages
                // arrive close together.
                await ReLoadAsync();
            }
        });
        // Multi-row selection messages aimed at this menu are logged and nothing else.
        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this,
            async (recipient, message) =>
            {
                if (message is not null)
                {
                    var targetMenuType = message.TargetMenus;
                    var suyonggaTotalInfos = message.Items;
                    if (targetMenuType.Contains(MenuType.수용가별종합정보_경보_이상_알람))
                    {
                        LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                    }
                }
            });
    }

    /// <summary>
    /// Disposes through the base Dispose before running the base teardown.
    /// </summary>
    public override void Destroyed()
    {
        base.Dispose();
        base.Destroyed();
    }

    /// <summary>
    /// 조회 실행
    /// </summary>
    /// <param name="loadParam">조회 조건</param>
    public async Task QueryAsync(object loadParam)
    {
        // The caller's LogStr contents are shown after the query attempt and always cleared in the
        // finally block.
        try
        {
            // Only the parameter's type is checked. The request below is built from
            // QueryParameterVM, not from loadParam.
            if (loadParam is MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel)
            {
                await RunActionInProgressAsync(async progress =>
                {
                    // Logs the thread the progress action runs on, for tracing.
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    // Builds a pagination request around QueryParameterVM with AsAsync turned off.
                    var pageQueryParam = new PaginationQueryItemViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel>(default(PageMoveType), 0, 1, 100, QueryParameterVM)
                    {
                        AsAsync = false
                    };
                    // Stored before the request so other features can read the latest query.
                    // ItemsLoaded replaces it with the list's own parameter after loading.
                    LastPageQueryParam = pageQueryParam;

                    // PageQueryCommand runs on the thread pool, and the list's PageQueryDelegate
                    // on MainVM performs the fetch.
                    await Task.Run(() =>
                    {
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery, true);
            }
            else
            {
                // Mismatches are appended to LogStr the same way LoadAsync does.
                var logErr = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = logErr ?? "";
                }
                else
                {
                    LogStr += "\r\n---------------\r\n" + logErr;
                }
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                // IsBusy is cleared before the alert so the busy indicator does not sit behind the
                // dialog.
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            // Errors are logged and swallowed, so callers such as OnQuery and LoadAsync continue
            // normally.
            IsBusy = false;
        }
        finally
        {
            // Runs on every path, so no log text or busy state carries over into the next query.
            LogStr = "";
            IsBusy = false;
        }
    }

    
    #region [ Inherited Member Section ]


    /// <summary>
    /// Only forwards to the base class.
    /// </summary>
    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    protected override void Dispose(bool disposing)
    {
        // disposedValue makes repeated disposal skip the cleanup block, while the base Dispose
        // below is still called each time.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Each removal must match the event name and handler used in the constructor, or
                // the weak subscription stays registered.
                WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                if (SuyonggaTotalInfoListVM != null)
                {
                    // The list owns page data and events, so it is disposed together with this
                    // dialog.
                    SuyonggaTotalInfoListVM.Dispose();
                }

                if (QueryParameterVM != null)
                {
                    // Clearing the parameter view model raises a change notification, which lets
                    // bindings release it.
                    QueryParameterVM = null;
                }

                // Removes the two registrations made in InitMessaging so the messaging singleton
                // stops calling this instance.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }

        // The base cleanup runs last, after this class's own resources are released.
        base.Dispose(disposing);
    }

    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var runResult = e.RunResult;
        // Successful runs are ignored; a failed run shows its Reason in an alert.
        if (!runResult.IsSuccess)
        {
            string errLog = null!;
            errLog = runResult.Reason!;
            // The alert is posted through BeginInvoke because this event may arrive off the UI
            // thread.
            BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
        }
    }

    private void ItemsLoaded(object? sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        //보고 있는 페이지에 속한 수용가 목록이 변경되었기 때문에 하단에 표시된 페이지 정보 텍스트도 변경되어야 한다.
        if (SuyonggaTotalInfoListVM != null)
        {
            // The count of the newly loaded items is used in the pagination text below.
            var totalTargets = SuyonggaTotalInfoListVM.Items.Count;

            //마지막 페이지에 대한 쿼리 파라메터를 기억 - 일부기능 (예. 컬럼선택)을 수행시 영향을 받기 위한 목적
            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is
                { } pageQueryDelegateParamVM)
            {
                // Remembers the list's own page query parameter so later features, such as column
                // selection, see the query that produced the rows.
                LastPageQueryParam = pageQueryDelegateParamVM;
            }

            //스마트 검침결과값에 대한 추가 셋팅 값
            if (SuyonggaTotalInfoListVM.AttachedData is
                    MeterHistoryByAlertAbnormalAlarmStatusToggleFilterDtoViewModel toggleFilterVM)
            {
                // A toggle filter attached to the loaded page replaces the one on
                // QueryParameterVM.
                QueryParameterVM.ToggleFilterVM = toggleFilterVM;
            }

            // For example, 37 rows with attached data give the text with 37 and "AttachedData";
            // without attached data the null interpolates as empty.
            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {totalTargets}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
        }
    }

    private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Logs collection changes only; the item count comes from the view, so it includes the
        // effect of any filtering.
        var itemsList = SuyonggaTotalInfoListVM.ItemCollectionView;
        if (itemsList != null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemsList.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
    }

    private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


        // The first item in the event is taken as the new selection. An empty selection leaves
        // SelectedSuyongga and the text unchanged.
        var lastSelected = e.Items.FirstOrDefault();
        if (lastSelected != null)
        {
            // The pagination text shows the selected row's title and MeterManId.
            SuyonggaTotalInfoListVM.PaginationInfo = $"{lastSelected.Payload.SuyonggaInfo.SuyonggaTitle}/{lastSelected.Payload.SuyonggaInfo.MeterManId}";
            // Goes through the setter, so the main window side panel follows the list selection.
            SelectedSuyongga = lastSelected.Payload;
        }
    }

    private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        // The text lists the titles of every checked row, not just the rows in this event,
        // combined by AggregatedPrint.
        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems
               .Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle)
               .ToList()
               .AggregatedPrint();

    }

    private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // These defaults stay in place when the current cell is not valid, so the log line is
        // skipped and the row data is null.
        int currentCellDisplayIndex = -1;
        bool currentCellIsFrozen = false;
        string? currentCellDisplanName = null;
        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> currentCellRowData = null;

        var currentCell = SuyonggaTotalInfoListVM.CurrentCell;
        if (currentCell.IsValid)
        {
            var column = currentCell.Column;
            // The row data is read only when the cell's item is a SelectableItemViewModel;
            // otherwise it stays null.
            currentCellRowData = currentCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
            currentCellIsFrozen = column.IsFrozen;
            currentCellDisplayIndex = column.DisplayIndex;
            // Template columns without a header are logged as "TemplateCol".
            currentCellDisplanName = column.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={currentCellDisplayIndex} / displanName={currentCellDisplanName} / isFrozen={currentCellIsFrozen}");
        }

        // In cell selection mode the current cell's row becomes the selection, and an invalid
        // current cell clears it to null.
        if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSuyongga = currentCellRowData?.Payload;
        }
    }

    private void CellDoubleClick(object? sender, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        // Double-click handling only logs the cell and row details.
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        //row item info.
        var cellItem = e.RowItem;

        //selected cell info
        var currentCell = e.Cells.FirstOrDefault();
        var column = currentCell.Column;
        bool currentCellIsFrozen = column.IsFrozen;
        int currentCellDisplayIndex = column.DisplayIndex;
        // A header-less column is logged as "TemplateCol".
        var currentCellDisplanName = column.Header ?? "TemplateCol";
        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={currentCellDisplayIndex} / displanName={currentCellDisplanName} / isFrozen={currentCellIsFrozen}");


        if (cellItem != null)
        {
            LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={cellItem?.SuyonggaInfo.SuyName}");
        }
    }

    private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
    {
        // Reads the current selection for logging only. With no selection the logged item
        // details are empty and the dirty state is still updated.
        var item = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        // The assigned bookmark group from the event is used only in the log line.
        var bookMarkGroup = e.AssignBookmarkGroup;

        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={bookMarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // A row counts as pending when its BookMarkStatus equals exactly NO|INTERIM_ADD or
        // YES|INTERIM_REMOVE. Any other flag combination does not match.
        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any( i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
        if (IsDirty)
        {
            // The total uses the same two combinations, so it equals the number of additions plus
            // removals.
            int allItemCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // 먼저 등록대상 수용가 리스트를 구한다.
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            // The add list is assigned before the remove list because the remove setter reads the
            // popup flag that the add setter sets.
            var addCnt = SuyonggaInfoListToBookmarkAdd.Count();
            // 다음으로 삭제대상 수용가 리스트를 구한다.
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            // Both lists are deferred queries, so OnApplyInterestSuyongga later enumerates them
            // against the rows' bookmark states at that time.
            var removeCnt = SuyonggaInfoListToBookmarkRemove.Count();

            var msgList = new List<string>();
            var strDes = "- " + Res.common_InterestGroup;
            var strAllCnt = $"{Res.common_All}: {allItemCount}";
            string? strAdd = null;
            string? strDel = null;
            if (addCnt > 0)
            {
                strAdd = $" / {Res.common_Add}: {addCnt}";
            }
            if (removeCnt > 0)
            {
                strDel = $" / {Res.common_Delete}: {removeCnt}";
            }
            // For example, 1 addition and 2 removals give the group label followed by (all: 3 /
            // add: 1 / delete: 2). A zero count leaves its part out because null interpolates as
            // empty.
            strDes += $"({strAllCnt}{strAdd}{strDel})";
            msgList.Add(strDes);

            // The dirty message list carries one line summarizing the pending bookmark edits.
            IsDirtyMessageList = msgList;
        }
        else
        {
            // With no pending edits, the dirty messages are cleared. The add and remove lists keep
            // their previous values.
            IsDirtyMessageList = Enumerable.Empty<string>();
        }

        // Re-evaluates the apply command, whose CanExecute follows IsDirty.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
    }
    #endregion
}
