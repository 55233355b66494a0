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
using SciChart.Charting.Model.ChartSeries;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using static FensaTia.Localization.Res;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region -- Property : Local Path & File Info --
        /// <summary>
        /// App (실행파일) 폴더 위치
        /// </summary>
        public string AppFolderPath { get => _appFolderPath; set => SetProperty(ref _appFolderPath, value); }

        /// <summary>
        /// Log 저장 경로
        /// </summary>
        public string LogFolderPath { get => _logFolderPath; set => SetProperty(ref _logFolderPath, value); }

        /// <summary>
        /// BackUp 저장 경로
        /// </summary>
        public string BackupFolderPath { get => _backUpFolderPath; set => SetProperty(ref _backUpFolderPath, value); }

        /// <summary>
        /// Util 폴드 경로 (외부 프로세스 실행파일(adb 등) 존재)
        /// </summary>
        public string UtilFolderPath { get => _utilFolderPath; set => SetProperty(ref _utilFolderPath, value); }

        /// <summary>
        /// 다운로드(Manual 등) 폴더 경로
        /// </summary>
        public string DownloadFolderPath { get => _downloadFolderPath; set => SetProperty(ref _downloadFolderPath, value); }

        /// <summary>
        /// 업데이트 다운로드 폴더 경로
        /// </summary>
        public string UpdateDownloadFolderPath { get => _updateDownloadFolderPath; set => SetProperty(ref _updateDownloadFolderPath, value); }

        /// <summary>
        /// 업데이트 압축 파일 해제 폴더 경로
        /// </summary>
        public string UpdateExtractFolderPath { get => _updateExtractFolderPath; set => SetProperty(ref _updateExtractFolderPath, value); }

        /// <summary>
        /// 다운로드/실행 중인 폴더 경로
        /// </summary>
        public string RunningDownloadFolderPath { get => _runningDownloadFolderPath; set => SetProperty(ref _runningDownloadFolderPath, value); }

        /// <summary>
        /// 메뉴 등의 실행의 Config 캐시 > 다운로드 처리후 최종 체크된 폴더 경로
        /// </summary>
        public string DownloadAssetsSaveFolderPath { get => _downloadAssetsSaveFolderPath; set => SetProperty(ref _downloadAssetsSaveFolderPath, value); }

        /// <summary>
        /// App 내부 데이터(JSON 캐시 등) 저장 폴더 경로
        /// </summary>
        public string AppInnerDataFolderPath { get => _appInnerDataFolderPath; set => SetProperty(ref _appInnerDataFolderPath, value); }
        #endregion

        #region -- Property : App & Config Info --
        /// <summary>
        /// App의 Config 로드 성공
        /// </summary>
        public bool IsConfigLoadSuccess { get => _isConfigLoadSuccess; set => SetProperty(ref _isConfigLoadSuccess, value); }

        /// <summary>
        /// App의 Config 저장 성공
        /// </summary>
        public bool IsConfigSaveSuccess { get => _isConfigSaveSuccess; set => SetProperty(ref _isConfigSaveSuccess, value); }

        /// <summary>
        /// App의 새로운 Config 생성 시 초기값으로 파일 생성 (Config 로드시 파일을 찾지못한 경우)
        /// </summary>
        public bool IsNewConfigFileCreated { get => _isNewConfigFileCreated; set => SetProperty(ref _isNewConfigFileCreated, value); }

        /// <summary>
        /// App 종료 예정
        /// </summary>
        public bool IsAppToShutdown { get => _isAppToShutdown; set => SetProperty(ref _isAppToShutdown, value); }

        /// <summary>
        /// App 초기화 완료
        /// </summary>
        public bool IsInitComplete { get => _isInitComplete; set => SetProperty(ref _isInitComplete, value); }
        #endregion

        #region -- Property : Window Screen Info --
        /// <summary>
        /// Strong binding을 위한 AppWindow의 현재 Screen 정보 설정용 (e.g., AppWindow.FocusScoped)
        /// </summary>
        public DependencyObject MainFocusScope { get => _mainFocusScope; set => SetProperty(ref _mainFocusScope, value); }

        /// <summary>
        /// AppWindow의 현재 Screen 정보중 X 비율
        /// </summary>
        public double ScreenScaleX { get => _screenScaleX; set => SetProperty(ref _screenScaleX, value); }

        /// <summary>
        /// AppWindow의 현재 Screen 정보중 Y 비율
        /// </summary>
        public double ScreenScaleY { get => _screenScaleY; set => SetProperty(ref _screenScaleY, value); }

        /// <summary>
        /// AppWindow의 현재 Screen 정보중 ScaleTransform 비율
        /// </summary>
        public ScaleTransform ScreenScaleTransform { get => _screenScaleTransform; set => SetProperty(ref _screenScaleTransform, value); }

        /// <summary>
        /// AppWindow의 현재 Screen 갯수
        /// </summary>
        public int ScreenCount { get => _screenCount; set => SetProperty(ref _screenCount, value); }

        /// <summary>
        /// AppWindow의 현재 Screen Rect
        /// </summary>
        public Rect CurrentScreenSize { get => _currentScreenSize; set => SetProperty(ref _currentScreenSize, value); }
        #endregion

        #region -- Property : Local Service Status --
        /// <summary>
        /// DUMP 생성 서비스를 위한 툴 경로
        /// </summary>
        public string ProcDumpToolPath { get => _procDumpToolPath; set => SetProperty(ref _procDumpToolPath, value); }
        #endregion

        #region -- Property : Data Convert Column  --
        /// <summary>
        /// 일반 엑셀 변환시 포함되는 Column (활성화)
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList 
        { 
            // The sequence is stored as given, so a lazy query passed in is re-run every time it
            // is enumerated.
            get => _checkedDataGridColumnTypeList; 
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        /// <summary>
        /// DragDrop 처리중인 File 목록
        /// </summary>
        public IEnumerable<string> DroppedFileList
        {
            // Replacing the sequence notifies bindings; changing the contents of the same instance
            // does not.
            get => _droppedFileList;
            set => SetProperty(ref _droppedFileList, value);
        }
        #endregion

        #region -- Property : Local Service Status --
        /// <summary>
        /// Menu, Portal 통신 상태
        /// </summary>
        public StateLevel CommStatus { get =>_commStatus; set => SetProperty(ref _commStatus, value); }

        /// <summary>
        /// Has no summary; it is the text shown alongside CommStatus and is raised separately, so
        /// callers must set both.
        /// </summary>
        public string CommStatusTooltip { get => _commStatusTooltip; set => SetProperty(ref _commStatusTooltip, value); }

        /// <summary>
        /// 회사 홈페이지 Url
        /// </summary>
        public string CompanyHomepage { get => _companyHomepage; set => SetProperty(ref _companyHomepage, value); }

        /// <summary>
        /// App 변경 이력(사항) 홈페이지 Url
        /// </summary>
        public string AppReleaseInfoHomepage { get => _appReleaseInfoHomepage; set => SetProperty(ref _appReleaseInfoHomepage, value); }

        /// <summary>
        /// Communication 서비스 시작 여부
        /// </summary>
        public bool CommunicationServiceSetupSuccess { get => _communicationServiceSetupSuccess; set => SetProperty(ref _communicationServiceSetupSuccess, value); }

        /// <summary>
        /// Communication 서비스 종료 여부
        /// </summary>
        public bool CommunicationServiceTearDownSuccess { get => _communicationServiceTearDownSuccess; set => SetProperty(ref _communicationServiceTearDownSuccess, value); }
        #endregion

        #region -- Property : Local Key Status --
        /// <summary>
        /// KeyLock 파일 유무 (잠금)
        /// </summary>
        public bool IsKeyLockExists { get => _isKeyLockExists; set => SetProperty(ref _isKeyLockExists, value); }

        /// <summary>
        /// KeyLock Check 시간
        /// </summary>
        public DateTime KeyLockCheckedTime { get => _keyLockCheckedTime; set => SetProperty(ref _keyLockCheckedTime, value); }
        #endregion        

        #region -- Property : UI Setting --

        /// <summary>
        /// Menu Type에 따라 저장되는 설정들 [Menu별 설정 사항 딕셔너리]
        /// </summary>
        public Dictionary<MenuType, SettingByMenu> SettingByMenuDict
        {
            // Setting a new dictionary notifies bindings; adding or removing entries in the
            // existing one does not.
            get => _settingByMenuDict;
            set => SetProperty(ref _settingByMenuDict, value);
        }

        /// <summary>
        /// 현재 활성화된 View Menu의 딕셔너리 [MenuType, MenuVM과 연결시킴]
        /// </summary>
        public Dictionary<MenuType, BaseFunctionMenuItemViewModel<MenuType>> ActiveViewMenuDict
        {
            // Holds the menu item view model for each open MenuType; replacing the dictionary is
            // the only change bindings see.
            get => _activeViewMenuDict;
            set => SetProperty(ref _activeViewMenuDict, value);
        }

        /// <summary>
        /// Main Window Menu에서 TargetFilterType의 Side Menu에 대한 Value on/off 처리된 Dictionary (Total Or Alarm or Event 별)
        /// </summary>
        public Dictionary<MenuType, Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>> SideFilterSelectionStateDict
        {
            // Nested by menu, then by filter type; edits inside the nested dictionaries raise no
            // change notification.
            get => _sideFilterSelectionStateDict;
            set => SetProperty(ref _sideFilterSelectionStateDict, value);
        }
        #endregion
        #region -- Property : Authentication --

        /// <summary>
        /// 인증 서비스 여부
        /// </summary>
        public bool IsAuthenticationCheck { get => _isAuthenticationCheck; set => SetProperty(ref _isAuthenticationCheck, value); }

        /// <summary>
        /// 고객(인증) Type
        /// </summary>
        public CODE__CLIENT_AUTHENTICATION AuthType
        {
            get => _authType;
            set
            {
                // Hand-written equivalent of SetProperty: notifies only when the value differs,
                // compared through object.Equals, which boxes the value.
                if (!Equals(_authType, value))
                {
                    _authType = value;
                    OnPropertyChanged(nameof(AuthType));
                }
            }
        }

        /// <summary>
        /// 인증 문자열
        /// </summary>
        public string Authentication { get => _authentication; set => SetProperty(ref _authentication, value); }

        /// <summary>
        /// 인증 Client Type (PC or Mobile)
        /// </summary>
        public CODE__CLIENT_TYPE ClientType { get => _clientType; set => SetProperty(ref _clientType, value); }

        /// <summary>
        /// 인증 결과로 돌려받은 서버 타입
        /// </summary>
        public CODE__LOGIN_SERVER ServerType { get => _serverType; set => SetProperty(ref _serverType, value); }

        /// <summary>
        /// 인증 결과로 돌려받은 권한 Type
        /// </summary>
        public CODE__AUTHORITY_TARGET AuthorityType { get => _authorityType; set => SetProperty(ref _authorityType, value); }

        /// <summary>
        /// 질의 기반 서비스 제공시 필요한 대표 Division Id
        /// </summary>
        public int QueryDivisionId { get => _queryDivisionId; set => SetProperty(ref _queryDivisionId, value); }

        /// <summary>
        /// 고객사 사이트 목표 값
        /// </summary>
        public ServerCode CustomerSite
        {
            // Setting the site also rewrites the column titles and match overrides below, so
            // bindings to those titles update together with it.
            get => _customerSite;
            set
            {
                // 값이 변경될때
                if (SetProperty(ref _customerSite, value))
                {
                    // Server Name도 함께 처리
                    CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                    CustomerSiteGroupName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME);

                    // The override list is cleared on every real change so a site that sets no
                    // list of its own (Gumi, Daegu, Ulsan and the others without an assignment) is
                    // left with null rather than the previous site's names.
                    TargetCustomerSiteNameMatchOverrideList = null;
                }

                // The switch sits outside the SetProperty check, so the titles are reassigned on
                // every set, even when the site value is unchanged; the override list is cleared
                // above only when the value actually changes.
                switch (_customerSite)
                {
                    case ServerCode.인천:
                    case ServerCode.인천_외부:
                        // Only this group and the default branch assign CustomerNumberTitle and
                        // SuyonggaThingNumberTitle; every other branch leaves them holding
                        // whatever an earlier site set, or null if none was ever set.
                        CustomerNumberTitle = common_CustomerNumber;
                        SuyonggaManagementNumberTitle = common_SuyonggaNumber;
                        SuyonggaThingNumberTitle = common_ThingNumber;
                        MeterUnitNumberTitle = common_MeterUnitNumber;
                        MeterUnitTypeTitle = common_Type2;
                        MeterCategoryTitle = common_Classification;
                        FaucetStatusTitle = common_FaucetStatus;

                        // Yields a one-element sequence; it is a lazy Append over an empty array,
                        // so every enumeration rebuilds it and the property holds an IEnumerable,
                        // not an array.
                        TargetCustomerSiteNameMatchOverrideList = Array.Empty<string>().Append("김포");
                        break;
                    case ServerCode.부천:
                    case ServerCode.부천_외부:
                    case ServerCode.부천_운영:
                        // Branches from here on set five titles only; SiGunGuTitle,
                        // CaliberTypeTitle and BusinessSectorTitle are never assigned by this
                        // setter for any site.
                        SuyonggaManagementNumberTitle = common_SuyonggaNumber;
                        MeterUnitNumberTitle = common_MeterUnitNumber;
                        MeterUnitTypeTitle = common_Type2;
                        MeterCategoryTitle = common_Classification;
                        FaucetStatusTitle = common_ControlCode;

                        break;
                    case ServerCode.시흥:
                    case ServerCode.시흥_외부:
                        SuyonggaManagementNumberTitle = common_SuyonggaNumber;
                        MeterUnitNumberTitle = common_MeterUnitNumber;
                        MeterUnitTypeTitle = common_Type2;
                        MeterCategoryTitle = common_Classification;
                        FaucetStatusTitle = common_ControlCode;
                        break;
                    case ServerCode.고양:
                    case ServerCode.고양_외부:
                    case ServerCode.고양_DMZ:
                        // Ulsan, Geoje, Integrated, Wonju and KMeter share this title set:
                        // management number, unique number, Type, MeterUnitType2 and ControlCode.
                        SuyonggaManagementNumberTitle = common_ManagementNumber;
                        MeterUnitNumberTitle = common_UniqueNumber;
                        MeterUnitTypeTitle = common_Type;
                        MeterCategoryTitle = common_MeterUnitType2;
                        FaucetStatusTitle = common_ControlCode;
                        break;
                    case ServerCode.구리:
                    case ServerCode.구리_외부:
                    case ServerCode.구리_DMZ:
                        SuyonggaManagementNumberTitle = common_ManagementNumber;
                        MeterUnitNumberTitle = common_UniqueNumber;
                        MeterUnitTypeTitle = common_Type;
                        MeterCategoryTitle = common_MeterUnitType2;
                        FaucetStatusTitle = common_ControlCode;
                        break;
                    case ServerCode.충주:
                    case ServerCode.충주_외부:
                        SuyonggaManagementNumberTitle = common_ManagementNumber;
                        MeterUnitNumberTitle = common_UniqueNumber;
                        MeterUnitTypeTitle = common_Type;
                        MeterCategoryTitle = common_MeterUnitType2;
                        FaucetStatusTitle = common_ControlCode;
                        break;
                    case ServerCode.담양:
                    case ServerCode.담양_외부:
                        // Yecheon differs from the Gumi group only in using Type and
                        // MeterUnitCategory for the type and category titles.
                        SuyonggaManagementNumberTitle = common_SuyonggaNumber;
                        MeterUnitNumberTitle = common_MeterUnitNumber;
                        MeterUnitTypeTitle = common_Type;
                        MeterCategoryTitle = common_MeterUnitCategory;
                        FaucetStatusTitle = common_ControlCode;
                        break;
                    case ServerCode.안성:
                    case ServerCode.안성_외부:
                        SuyonggaManagementNumberTitle = common_ManagementNumber;
                        MeterUnitNumberTitle = common_UniqueNumber;
                        MeterUnitTypeTitle = common_Type;
                        MeterCategoryTitle = common_MeterUnitType2;
                        FaucetStatusTitle = common_ControlCode;
                        break;
                    // KplusUlsan takes the Gumi-style titles, not the Ulsan ones, despite the
                    // similar site code name.
                    case ServerCode.시연:
                        SuyonggaManagementNumberTitle = common_SuyonggaNumber;
                        MeterUnitNumberTitle = common_MeterUnitNumber;
                        MeterUnitTypeTitle = common_Type2;
                        MeterCategoryTitle = common_Classification;
                        FaucetStatusTitle = common_ControlCode;
                        break;
                    case ServerCode.개발서버:
                    case ServerCode.포팅서버:
                        SuyonggaManagementNumberTitle = common_ManagementNumber;
                        MeterUnitNumberTitle = common_UniqueNumber;
                        MeterUnitTypeTitle = common_Type;
                        MeterCategoryTitle = common_MeterUnitType2;
                        FaucetStatusTitle = common_ControlCode;

                        // KMeter sites match against four names instead of the single name used by
                        // the SuwonGwangyo group and the default branch.
                        TargetCustomerSiteNameMatchOverrideList = new[] { "김포", "인천", "대구", "제주" };
                        break;
                    default:
                        // The default branch sets the same seven titles as the SuwonGwangyo group,
                        // so any site code not listed here falls back to that full title set.
                        CustomerNumberTitle = common_CustomerNumber;
                        SuyonggaManagementNumberTitle = common_SuyonggaNumber;
                        SuyonggaThingNumberTitle = common_ThingNumber;
                        MeterUnitNumberTitle = common_MeterUnitNumber;
                        MeterUnitTypeTitle = common_Type2;
                        MeterCategoryTitle = common_Classification;
                        FaucetStatusTitle = common_FaucetStatus;

                        TargetCustomerSiteNameMatchOverrideList = Array.Empty<string>().Append("김포");
                        break;
                }
            }
        }

        /// <summary>
        /// 고객사 사이트 이름
        /// </summary>
        public string CustomerSiteName { get => _customerSiteName; set => SetProperty(ref _customerSiteName, value); }

        /// <summary>
        /// 고객사 사이트 그룹 이름
        /// </summary>
        public string CustomerSiteGroupName { get => _customerSiteGroupName; set => SetProperty(ref _customerSiteGroupName, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (고객번호)
        /// </summary>
        public string CustomerNumberTitle { get => _customerNumberTitle; set => SetProperty(ref _customerNumberTitle, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (수용가관리번호)
        /// </summary>
        public string SuyonggaManagementNumberTitle { get => _suyonggaManagementNumberTitle; set => SetProperty(ref _suyonggaManagementNumberTitle, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (수용가물건번호)
        /// </summary>
        public string SuyonggaThingNumberTitle { get => _suyonggaThingNumberTitle; set => SetProperty(ref _suyonggaThingNumberTitle, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (시군구)
        /// </summary>
        public string SiGunGuTitle { get => _siGunGuTitle; set => SetProperty(ref _siGunGuTitle, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (검침기관리번호)
        /// </summary>
        public string MeterUnitNumberTitle { get => _meterUnitNumberTitle; set => SetProperty(ref _meterUnitNumberTitle, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (검침기분류)
        /// </summary>
        public string MeterCategoryTitle { get => _meterCategoryTitle; set => SetProperty(ref _meterCategoryTitle, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (구경 종류)
        /// </summary>
        public string CaliberTypeTitle { get => _caliberTypeTitle; set => SetProperty(ref _caliberTypeTitle, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (업종)
        /// </summary>
        public string BusinessSectorTitle { get => _businessSectorTitle; set => SetProperty(ref _businessSectorTitle, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (수전상태)
        /// </summary>
        public string FaucetStatusTitle { get => _faucetStatusTitle; set => SetProperty(ref _faucetStatusTitle, value); }

        /// <summary>
        /// 고객사 사이트에 따른 제목 (검침기유형2)
        /// </summary>
        public string MeterUnitTypeTitle { get => _meterUnitTypeTitle; set => SetProperty(ref _meterUnitTypeTitle, value); }

        /// <summary>
        /// 검색 대상 고객사 사이트 Match 검사에 대한 Override 처리할 데이터 (OBIS, MenuType 등에 대한 키를 제외함)
        /// </summary>
        public IEnumerable<string> TargetCustomerSiteNameMatchOverrideList { get => _targetCustomerSiteNameMatchOverrideList; set => SetProperty(ref _targetCustomerSiteNameMatchOverrideList, value); }
        #endregion

        #region -- Property : Common Filter Option  --
        /// <summary>
        /// 공용 필터 컬럼 Option 
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            // The column options shared by every grid filter; replacing it affects all views bound
            // to it at once.
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        #endregion

        #region -- Property : App Config Info --
        /// <summary>
        /// App Config 통합설정 화면의 VM
        /// </summary>
        public AppConfigInfo AppConfig { get => _appConfig; set => SetProperty(ref _appConfig, value); }
        #endregion

        #region -- Property : Capture Query History Batch Info --
        /// <summary>
        /// 측정값 Capture 질의
        /// </summary>
        public CaptureQueryViewModel CaptureQueryVM { get => _captureQueryVM; set => SetProperty(ref _captureQueryVM, value); }
        #endregion

        /// <summary>
        /// 공통 시스템/공지 메시지를 제공하는 VM
        /// </summary>
        public ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItem> SystemMessagesVM { get => _systemMessagesVM; set => SetProperty(ref _systemMessagesVM, value); }

        /// <summary>
        /// 공통 시스템/공지 메시지를 제공하는 VM (원본)
        /// </summary>
        public ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItemViewModel> NoticeMessagesVM { get => _noticeMessagesVM; set => SetProperty(ref _noticeMessagesVM, value); }

        /// <summary>
        /// 공통 시스템/공지 메시지를 제공하는 VM (원본) [선택된 항목의 정보]
        /// </summary>
        public SystemMessageItemViewModel NoticeMessageSelected { get => _noticeMessageSelected; set => SetProperty(ref _noticeMessageSelected, value); }

        #region -- Property : Customer Supporter Info --
        /// <summary>
        /// App 정보 설정 화면의 VM
        /// </summary>
        public ProductInfoViewModel ProductInfoVM { get => _productInfoVM; set => SetProperty(ref _productInfoVM, value); }
        #endregion

        #region -- Property : Customer Supporter Info --
        /// <summary>
        /// 고객(사용자)정보 화면의 VM
        /// </summary>
        public CustomerInfoViewModel CustomerInfoVM { get => _customerInfoVM; set => SetProperty(ref _customerInfoVM, value); }

        /// <summary>
        /// 고객(사용자)정보 리스트
        /// </summary>
        protected object _customerInfoListLock
        {
            // Lock object for CustomerInfoList; it starts null, so it must be assigned before any
            // lock statement uses it or that lock throws ArgumentNullException.
            get;
            set;
        }

        /// <summary>
        /// Replacing the collection raises a change for the property itself; item changes inside it
        /// are raised by the ObservableCollection.
        /// </summary>
        public ObservableCollection<CustomerInfoViewModel> CustomerInfoList
        {
            // Returns the backing field directly; a null field reaches bindings as null.
            get => _customerInfoList
            ;
            set => SetProperty(ref _customerInfoList, value);
        }

        public HierarchicalCustomerInfoDtoViewModel HierarchicalCustomerInfoVM
        {
            // Returns the backing field; no instance is created here on first access.
            get
            => _hierarchicalCustomerInfoVM;
            set => SetProperty(ref _hierarchicalCustomerInfoVM, value);
        }
        #endregion

        #region -- Property : Customer Supporter Info --
        /// <summary>
        /// 고객 지원 정보 화면의 VM
        /// </summary>
        public CustomerSupportViewModel CustomerSupportVM { get => _customerSupportVM; set => SetProperty(ref _customerSupportVM, value); }
        #endregion
        #region -- Property : Function Menu Info --

        /// <summary>
        /// 기능 메뉴 Item 컨트롤 VM
        /// </summary>
        public FunctionMenuViewModel FunctionMenuVM { get => _functionMenuVM; set => SetProperty(ref _functionMenuVM, value); }

        /// <summary>
        /// 기능 메뉴에 들어가 있는 Menu Item 들
        /// </summary>
        public IEnumerable<BaseFunctionMenuItemViewModel<MenuType>> FunctionMenuItemsList { get => _functionMenuItemsList; set => SetProperty(ref _functionMenuItemsList, value); }

        /// <summary>
        /// FM에서 관리하는 모든 Menu Item Group 들의 메뉴 (App에서 관리하는)
        /// </summary>
        public ObservableCollection<BaseFunctionMenuItemGroupViewModel<MenuType>> AllMenuGroupList { get => _allMenuGroupList; set => SetProperty(ref _allMenuGroupList, value); }

        /// <summary>
        /// FM에서 관리하는 모든 Menu Item Group 들의 메뉴 타입 (App에서 관리하는)
        /// </summary>
        public IEnumerable<MenuType> AllMenuGroupTypeList => _allMenuGroupTypeList = AllMenuGroupList.Select(i => i.MenuGroupID).ToList();

        /// <summary>
        /// FM에서 관리하는 모든 Menu Item 들의 메뉴 (App에서 관리하는)
        /// </summary>
        public ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>> AllMenuList { get => _allMenuList; set => SetProperty(ref _allMenuList, value); }

        /// <summary>
        /// FM에서 관리하는 모든 Menu Item 들의 메뉴 타입 (App에서 관리하는)
        /// </summary>
        public IEnumerable<MenuType> AllMenuTypeList => _allMenuTypeList = AllMenuList.Select(i => i.MenuID).ToList();
        #endregion

        #region -- Property : Manual Info --
        /// <summary>
        /// Menu Type에 따른 ManualVM 딕셔너리
        /// </summary>
        public Dictionary<MenuType, ManualConfigInfo> MenuTypeManualConfigDict
        {
            // Looked up by MenuType; menus without an entry have no manual configuration here.
            get => _menuTypeManualConfigDict;
            set => SetProperty(ref _menuTypeManualConfigDict, value);
        }

        /// <summary>
        /// PC 버전에서 사용 중인 전체 매뉴얼 설정 딕셔너리
        /// </summary>
        public Dictionary<string, ManualConfigInfo> TotalManualConfigDictByPc 
        { 
            // Keyed by string, unlike MenuTypeManualConfigDict which is keyed by MenuType.
            get => _totalManualConfigDictByPc;
            set => SetProperty(ref _totalManualConfigDictByPc, value);
        }

        /// <summary>
        /// PC 버전에서 사용 중인 전체 매뉴얼 설정
        /// </summary>
        public ManualConfigInfo TotalManualConfigByPc
        {
            // The single combined PC manual setting, kept alongside the keyed dictionary above.
            get => _totalManualConfigByPc;
            set => SetProperty(ref _totalManualConfigByPc, value);
        }

        /// <summary>
        /// 모바일 버전에서 사용 중인 전체 매뉴얼 설정 딕셔너리
        /// </summary>
        public Dictionary<string, ManualConfigInfo> TotalManualConfigDictByMobile
        {
            // Mobile counterpart of TotalManualConfigDictByPc, also keyed by string.
            get => _totalManualConfigDictByMobile;
            set => SetProperty(ref _totalManualConfigDictByMobile, value);
        }

        /// <summary>
        /// 모바일 버전에서 사용 중인 전체 매뉴얼 설정
        /// </summary>
        public ManualConfigInfo TotalManualConfigByMobile
        {
            // The single combined mobile manual setting.
            get => _totalManualConfigByMobile;
            set => SetProperty(ref _totalManualConfigByMobile, value);
        }
        #endregion

        #region -- Property : Mobile Menu Info --

        /// <summary>
        /// MCFM에서 관리하는 모든 Menu Item Group 들의 메뉴 (App에서 관리하는)
        /// </summary>
        public ObservableCollection<BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>> AllMenuGroupByMobileList
        {
            // Group type is MenuTypeMobile, so mobile groups are kept apart from AllMenuGroupList,
            // which uses MenuType.
            get => _allMenuGroupByMobileList;
            set => SetProperty(ref _allMenuGroupByMobileList, value);
        }
        #endregion
    }
}
