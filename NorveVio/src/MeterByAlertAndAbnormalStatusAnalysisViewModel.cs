/*
 * Backs a screen that pages through meter-reading records filtered by alert, abnormal-usage and
 * alarm status, shows them as a checkable grid, and opens follow-up screens for the rows the user
 * picks. The constructor sets the default date range and builds the result list, whose page query
 * calls MainVM.DataQueryMeterHistoryByAlertAbnormalAlarmStatus. It also builds one column filter
 * list, which the column selector and the Excel export both read. QueryAsync starts a query by
 * executing the list's page command; the list then raises events that this class handles to update
 * the selected row, the status text and the bookmark dirty state. Commands hand the checked rows
 * or SelectedSuyongga to other menus through Overlay.RequestMenu, and a reload message naming this
 * menu triggers ReLoadAsync.
 */
using LanvoRix;
using FensaTia;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    //#1. [검침관리>검침관리종합정보 > 경보/이상감지 분석현황] 탭의 DataContext(ViewModel)
    public class MeterByAlertAndAbnormalStatusAnalysisViewModel : DialogViewModel
    {
        #region Commands

        /// <summary>
        /// Each command field stays null until its public ICommand property is first read; the ??=
        /// in that property then creates the RelayCommand once and keeps it, so bindings and code
        /// share one instance. _applyInterestSuyonggaCommand is read directly elsewhere with ?.
        /// because it stays null until its property has been read.
        /// </summary>
        private RelayCommand<object>? _selectColumnCommand;
        private RelayCommand<object>? _applyInterestSuyonggaCommand;
        private RelayCommand<object>? _showMemoCommand;
        private RelayCommand<object>? _excelExportCommand;
        private RelayCommand<object>? _queryCommand;
        private RelayCommand<object>? _registerAlertExcludeCommand;
        private RelayCommand<object>? _registerAbnormalExceptionCommand;
        private RelayCommand<object>? _registerMemoCommand;
        private RelayCommand<object>? _registerASCommand;

        //AS 이력등록
        private RelayCommand<object>? _registerASHistoryCommand;

        private RelayCommand<object>? _installChangeManagementCommand;
        private RelayCommand<object>? _remoteUnitDumpAsNotAvailableCommand;
        private RelayCommand<object>? _remoteUnitDumpAsLostCommand;
        private RelayCommand<object>? _remoteUnitInstallCancelRetrieveCommand;
        private RelayCommand<object>? _meterHistoryByDayPerSuyonggaCommand;
        private RelayCommand<object>? _alertWatchTargetManagementCommand;
        private RelayCommand<object>? _abnormalUsageWatchExceptionManagementCommand;
        private RelayCommand<object>? _abnormalUsageWatchThresholdManagementCommand;
        private RelayCommand<object>? _abnormalUsagedDetectExceptionManagementCommand;

        /// <summary>
        /// Each property pairs an On method with its Can method; the RelayCommand raises
        /// CanExecuteChanged only when NotifyCanExecuteChanged is called, and this class calls it
        /// only for the bookmark apply command.
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);

        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);

        public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);

        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

        public ICommand RegisterAlertExcludeCommand => _registerAlertExcludeCommand ??= new RelayCommand<object>(OnAlertExclude, CanAlertExclude);

        public ICommand RegisterAbnormalExceptionCommand => _registerAbnormalExceptionCommand ??= new RelayCommand<object>(OnAbnormalException, CanAbnormalException);

        public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);

        public ICommand RegisterASCommand => _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS);

        public ICommand RegisterASHistoryCommand => _registerASHistoryCommand ??= new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory);

        public ICommand InstallChangeManagementCommand => _installChangeManagementCommand ??= new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement);

        public ICommand RemoteUnitDumpAsNotAvailableCommand => _remoteUnitDumpAsNotAvailableCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable);

        public ICommand RemoteUnitDumpAsLostCommand => _remoteUnitDumpAsLostCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost);

        public ICommand RemoteUnitInstallCancelRetrieveCommand => _remoteUnitInstallCancelRetrieveCommand ??= new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve);

        public ICommand MeterHistoryByDayPerSuyonggaCommand => _meterHistoryByDayPerSuyonggaCommand ??= new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga);

        public ICommand AlertWatchTargetManagementCommand => _alertWatchTargetManagementCommand ??= new RelayCommand<object>(OnAlertWatchTargetManagement, CanAlertWatchTargetManagement);

        public ICommand AbnormalUsageWatchExceptionManagementCommand => _abnormalUsageWatchExceptionManagementCommand ??= new RelayCommand<object>(OnAbnormalUsageWatchExceptionManagement, CanAbnormalUsageWatchExceptionManagement);

        public ICommand AbnormalUsageWatchThresholdManagementCommand => _abnormalUsageWatchThresholdManagementCommand ??= new RelayCommand<object>(OnAbnormalUsageWatchThresholdManagement, CanAbnormalUsageWatchThresholdManagement);

        public ICommand AbnormalUsagedDetectExceptionManagementCommand => _abnormalUsagedDetectExceptionManagementCommand ??= new RelayCommand<object>(OnAbnormalUsagedDetectExceptionManagement, CanAbnormalUsagedDetectExceptionManagement);

		#endregion

		#region Field

		/// <summary>
		/// 조회 파라메터 
		/// </summary>
		private MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel _queryParameterVM;


		/// <summary>
		/// Server code of the customer site, copied once from MainVM at the end of the constructor;
		/// later changes on MainVM are not followed here.
		/// </summary>
		private ServerCode _customerSite;
		private string _customerSiteName;

		private bool _asCompanyRole;

		/// <summary>
		/// 기본선택 도시가스-수도 멀티량(M3)-가스(m3)
		/// </summary>
		private QueryFilterGroupType _queryFilterGroup;

		/// <summary>
		/// 검침구분범위안내 이미지소스
		/// </summary>
		private BitmapSource _deviceStatusTooltipLegendByMeterUnitNumberMismatchImageSource;

		/// <summary>
		/// 컬럼 선택 컨트롤 VM 자체생성 및 XAML 출력 플래그 
		/// </summary>
		private ColumnSelectorViewModel _columnSelectorVM;

		/// <summary>
		/// Flipped on each run of SelectColumnCommand; nothing else in this class writes it.
		/// </summary>
		private bool _columnSelectorVisible;

		private ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;

		/// <summary>
		/// Cache of the last HasSingleSuyongga result; the getter recomputes and overwrites it on
		/// every read, so in this class the stored value is never read on its own.
		/// </summary>
		private bool _hasSingleSuyongga;

		/// <summary>
		/// One shared column list: the same instance is handed to ColumnSelectorVM, and the Excel
		/// export reads its checked items through ColumnSelectorVM, so the selector and the
		/// exported columns always agree.
		/// </summary>
		private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

		/// <summary>
		/// Column types of the grid columns currently checked, rebuilt as a list by the
		/// checked-changed handler that CreateDataGridColumnFilterListViewModel attaches; that
		/// handler reads it back at once to mark the shared column settings as selected.
		/// </summary>
		private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

		private QueryFilterViewModel _queryFilterVM;

		private string _description = "검침관리종합화면 - 경보/이상/알람 분석현황 화면 설명문";

		#endregion //Field

		#region Constructor

		/// <summary>
		/// Builds the screen state in a fixed order: the main VM and user first, then the query
		/// parameters whose filter the list query reads, then the result list and its handlers, and
		/// last the column filter list, which must exist before ColumnSelectorVM is given it.
		/// parentViewModel is passed to the base class and may be null.
		/// </summary>
		public MeterByAlertAndAbnormalStatusAnalysisViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {

            WhoAmI = "경보/이상/알람 분석현황 VM";

            //1. 메인 윈도우 VM 객체 참조 설정
            MainVM = ViewModelMain.Instance;

			// MainVM must be assigned before this line and before the list is built, since the
			// user info, the page query delegate, the column settings dictionary and the customer
			// site are all read from it.
			UserInfo = MainVM.AppConfig.UserInfo;

			//3. 조회파라메터 DTO 객체 생성
			QueryParameterVM = new MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel(this)
            {
				QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

			//조회기간
			DateTime currentDateTime = DateTime.Now.StartOfDay();
			// DayRangeMax is set to 31. The start is seven days before currentDateTime and the end
			// is currentDateTime.EndOfDay(), so for a run on day D the window runs from day D-7 to
			// the end of day D.
			int dayRangeValue = 31; //조회기간 31일로 수정
			QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DayRangeMax = dayRangeValue;
			QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate = currentDateTime.AddDays(-7);
			QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate = currentDateTime.EndOfDay();

			// QueryFilterGroupType.NONE: 공통필터메뉴설정, 자동완성검색 콤보박스/시작일/종료일/저장 컨트롤 True
			QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE);

			// The row action buttons start enabled. Export starts disabled even though its field
			// initializer is true, because this constructor value is the one in effect when the
			// view first binds.
			IsMeterHistoryByDayEnabled = true;
			IsRegisterAlertExcludeEnabled = true;
			IsRegisterAbnormalExceptionEnabled = true;
			IsRegisterMemoEnabled = true;
			IsShowMemoEnabled = true;
			IsRegisterASEnabled = true;//AS접수
			IsExcelExportEnabled = false;

			//10. 수용가별 계량기정보 ItemsControlViewModel (조회결과1)
			if (SuyonggaTotalInfoListVM == null)
            {
                // The check above always passes during construction because the backing field is
                // still null, so this block runs once per instance. The list pages through results
                // with MainVM.DataQueryMeterHistoryByAlertAbnormalAlarmStatus, the same function
                // the all-pages Excel export calls page by page.
                SuyonggaTotalInfoListVM = new(MainVM)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,
                    PageQueryDelegate = MainVM.DataQueryMeterHistoryByAlertAbnormalAlarmStatus, //조회함수
                };

                //Filter는 항상 메소드로 사용해야 한다.
                SuyonggaTotalInfoListVM.Filter = item =>
                {
                    // A null row is kept visible rather than hidden. For a non-null row the
                    // keyword is lowered and matched as a substring of the lowered SuyonggaTitle,
                    // so "abc" and "ABC" both match a title containing "xAbCy".
                    if (item != null)
                    {
                        var seachKeyword = SuyonggaTotalInfoListVM.SearchKeyword;

                        // 검색어가 없으면 모든 항목을 반환
                        if (string.IsNullOrWhiteSpace(seachKeyword))
                            return true;

                        seachKeyword = seachKeyword.ToLower();

                        // 수용가명이 검색어를 포함하는지 검사
                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(seachKeyword); 
                    }
                    return true;
                };

                // InitiaizeVM and LoadAsync run before the handlers below are attached, so events
                // the list raises before that point do not reach this class. LoadAsync is not
                // awaited, so the constructor continues while it runs.
                SuyonggaTotalInfoListVM.InitiaizeVM();

                SuyonggaTotalInfoListVM.LoadAsync();

				// The list is given this same ShowMemoCommand instance, so a memo request raised
				// from inside the grid runs OnShowMemo here.
				SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

				// Handlers are attached through WeakEventManager by event name, so the list does
				// not keep this view model alive. Each name string must match an event the list
				// declares, or WeakEventManager throws. Dispose removes the same eight name and
				// handler pairs, and the two sets must stay in step.
				WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
				WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
				WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
				WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
				WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
				WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
				WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

				//110 관심수용가 추가 삭제 선택 콤보상자 팝업 표출 여부 설정 프로퍼티
				WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Seeds the summary row from whatever row the list already reports as selected.
                // SetProperty ignores null-to-null, so only a non-null value here reaches the main
                // window sub panel.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            //8. [DataGrid] 컬럼 필터 목록 ItemsControlViewModel
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.검침관리종합정보_경보이상알람분석현황);

            //9. 컬럼 선택 컨트롤 UserControl 생성 (자체생성 및 DetectFilterListViewModel 객체 넘김) -> xaml에서 연결.
            ColumnSelectorVM = new(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM, ColumnSelectorHeight = 500 };

            // Creates an empty per-menu settings dictionary on the shared main view model only
            // when none exists yet; an existing dictionary is left untouched.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = [];
            }


            CustomerSite = MainVM.CustomerSite;
		}



		#endregion //Constructor

		#region Public & Protected Properties

		/// <summary>
		/// 메인 윈도우 VM 객체
		/// </summary>
		public ViewModelMain MainVM
        {
            // MainVM is init-only, so it is set here in the constructor or an object initializer
            // and nowhere else; every later use in this class assumes it is non-null.
            get;
            init;
        }




        public UserItemInfo? UserInfo { get; set; }

		/// <summary>
		/// 설명문
		/// </summary>
		public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public SettingByMenu? MenuSetting
        {
	        get;
	        set;
        }

		/// <summary>
		/// 조회 파라메터 
		/// </summary>
		/// 
		public MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }



		/// <summary>
		/// 고객사 서버구분
		/// </summary>
		public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }

        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

		public bool AsCompanyRole
		{
			get => _asCompanyRole;
			set => SetProperty(ref _asCompanyRole, value);
		}



		/// <summary>
		/// 기본선택 도시가스-수도 멀티량(M3)-가스(m3)
		/// </summary>
		public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value);
        }

        /// <summary>
		/// 검침구분범위안내 이미지소스
		/// </summary>
		public BitmapSource DeviceStatusTooltipLegendByMeterUnitNumberMismatchImageSource
        {
            get => _deviceStatusTooltipLegendByMeterUnitNumberMismatchImageSource;
            set => SetProperty(ref _deviceStatusTooltipLegendByMeterUnitNumberMismatchImageSource, value);
        }


		// 프로젝트명
		private string _projectNameTitle = Res.common_Project;
		/// <summary>
		/// Each column title below starts from a localized resource string, except the IMEI/UUID
		/// title, which is a fixed literal. Their setters raise change notification, so a title can
		/// be replaced at run time.
		/// </summary>
		public string ProjectNameTitle
		{
			get => _projectNameTitle;
			set => SetProperty(ref _projectNameTitle, value);
		}

		// 업체명
		private string _companyTitle = Res.common_CompanyName;
		public string CompanyTitle
		{
			get => _companyTitle;
			set => SetProperty(ref _companyTitle, value);
		}

		// 수용가 명
		private string _suyonggaNameTitle = Res.common_SuyonggaName;
		public string SuyonggaNameTitle
		{
			get => _suyonggaNameTitle;
			set => SetProperty(ref _suyonggaNameTitle, value);
		}

		// 고객번호(지사고객번호) 
		private string _customerNumberTitle = Res.common_CustomerNumber;
		public string CustomerNumberTitle
		{
			get => _customerNumberTitle;
			set => SetProperty(ref _customerNumberTitle, value);
		}

		// 수용가 관리번호(내부제조번호)
		private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
		public string SuyonggaManagementNumberTitle
		{
			get => _suyonggaManagementNumberTitle;
			set => SetProperty(ref _suyonggaManagementNumberTitle, value);
		}

		// 수용가 번호(사물번호)
		private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
		public string SuyonggaThingNumberTitle
		{
			get => _suyonggaThingNumberTitle;
			set => SetProperty(ref _suyonggaThingNumberTitle, value);
		}

		// 시군구
		private string _siGunGuTitle = Res.common_SiGunGu;
		public string SiGunGuTitle
		{
			get => _siGunGuTitle;
			set => SetProperty(ref _siGunGuTitle, value);
		}

		// 주소
		private string _addressTitle = Res.common_Address;
		public string AddressTitle
		{
			get => _addressTitle;
			set => SetProperty(ref _addressTitle, value);
		}

		// 제조사
		private string _manufacturerCompanyTitle = Res.common_Manufacturer;
		public string ManufacturerCompanyTitle
		{
			get => _manufacturerCompanyTitle;
			set => SetProperty(ref _manufacturerCompanyTitle, value);
		}

		// 계량기번호(내부제조번호)
		private string _meterUnitNumberTitle = Res.common_MeterUnitNumber; 
		public string MeterUnitNumberTitle
		{
			get => _meterUnitNumberTitle;
			set => SetProperty(ref _meterUnitNumberTitle, value);
		}

		// 구경
		private string _caliberTypeTitle = Res.common_Caliber;
		public string CaliberTypeTitle
		{
			get => _caliberTypeTitle;
			set => SetProperty(ref _caliberTypeTitle, value);
		}

		// 계량기종류
		private string _meterUnitTypeTitle = Res.common_MeterUnitType;
		public string MeterUnitTypeTitle
		{
			get => _meterUnitTypeTitle;
			set => SetProperty(ref _meterUnitTypeTitle, value);
		}

		// 검침구분
		private string _meterCategoryTitle = Res.common_Classification;
		public string MeterCategoryTitle
		{
			get => _meterCategoryTitle;
			set => SetProperty(ref _meterCategoryTitle, value);
		}

		// 계량기 교체일시
		private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
		public string MeterUnitReplaceDateTitle
		{
			get => _meterUnitReplaceDateTitle;
			set => SetProperty(ref _meterUnitReplaceDateTitle, value);
		}

		// 개폐전 과거 최종상태
		private string _faucetStatusTitle = Res.common_ControlCode;
		public string FaucetStatusTitle
		{
			get => _faucetStatusTitle;
			set => SetProperty(ref _faucetStatusTitle, value);
		}

		// 업종
		private string _businessSectorTitle = Res.common_BusinessSector;
		public string BusinessSectorTitle
		{
			get => _businessSectorTitle;
			set => SetProperty(ref _businessSectorTitle, value);
		}

		// IMEI/UUID
		private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
		public string RemoteUnitUniqueIdTitle
		{
			get => _remoteUnitUniqueIdTitle;
			set => SetProperty(ref _remoteUnitUniqueIdTitle, value);
		}

		// 무선기기타입
		private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
		public string RemoteUnitTypeTitle
		{
			get => _remoteUnitTypeTitle;
			set => SetProperty(ref _remoteUnitTypeTitle, value);
		}

		// 기기 설치일시
		private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
		public string RemoteUnitInstallDateTitle
		{
			get => _remoteUnitInstallDateTitle;
			set => SetProperty(ref _remoteUnitInstallDateTitle, value);
		}

		// 통신 방법
		private string _commTypeTitle = Res.common_CommunicationType;
		public string CommTypeTitle
		{
			get => _commTypeTitle;
			set => SetProperty(ref _commTypeTitle, value);
		}

		// 건물유무
		private string _buildStatusTitle = Res.common_BuildStatus;
		public string BuildStatusTitle
		{
			get => _buildStatusTitle;
			set => SetProperty(ref _buildStatusTitle, value);
		}

		// 블록
		private string _blockTitle = Res.common_Block;
		public string BlockTitle
		{
			get => _blockTitle;
			set => SetProperty(ref _blockTitle, value);
		}

		/// <summary>
		/// 컬럼 선택 컨트롤 VM 자체생성 및 XAML 출력 플래그 
		/// </summary>
		public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }


		public bool ColumnSelectorVisible
		{
			get => _columnSelectorVisible;
			set => SetProperty(ref _columnSelectorVisible, value);
		}



		/// <summary>
		/// Set only by the SuyonggaInfoListToBookmarkAdd setter. It is true when at least one row
		/// waits to be added to a bookmark group, and OnApplyInterestSuyongga then sends both the
		/// add and the remove rows to the interest group menu.
		/// </summary>
		private bool _showBookMarkGroupPopup;

		/// <summary>
		/// Bookmark Group 그룹할당 여부(demension item과 group 구분)
		/// </summary>
		public bool ShowBookMarkGroupPopup
		{
			get => _showBookMarkGroupPopup;
			set => SetProperty(ref _showBookMarkGroupPopup, value);
		}

		/// <summary>
		/// True only when rows wait for bookmark removal and none wait for addition.
		/// OnApplyInterestSuyongga checks it first and then deletes those rows on the server
		/// directly instead of opening the group menu.
		/// </summary>
		private bool _hasOnlyRemoveItems;

		public bool HasOnlyRemoveItems
		{
			get => _hasOnlyRemoveItems;
			set => SetProperty(ref _hasOnlyRemoveItems, value);
		}

		IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;

		/// <summary>
		///  Bookmark 추가 대상 수용가 
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
		{
			get => _suyonggaInfoListToBookmarkAdd;
			set
			{
				// Runs only when SetProperty reports a new value. BookMarkStatusChanged assigns a
				// deferred Where query over RawItems, so each enumeration re-reads the current
				// bookmark states, while the popup flag is fixed at assignment from whether the
				// query was empty at that moment.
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

		IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

		/// <summary>
		/// Bookmark 해제 대상 수용가 
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
		{
			get => _suyonggaInfoListToBookmarkRemove;
			set
			{
				// This reads ShowBookMarkGroupPopup, so the add list must be assigned before the
				// remove list for the flag to match the same bookmark pass. For example, 0 adds
				// and 2 removes give true; 1 add and 2 removes give false, and apply then goes to
				// the group menu.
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
		/// 엑셀 내보내기 UI 버튼 활성/비활성 플래그
		/// </summary>
		bool _isExcelExportEnabled = true;
		public bool IsExcelExportEnabled
		{
			get => _isExcelExportEnabled;
			set => SetProperty(ref _isExcelExportEnabled, value);
		}

		/// <summary>
		/// ShowMemo UI 버튼 활성/비활성 플래그
		/// </summary>
		bool _isShowMemoEnabled;
		public bool IsShowMemoEnabled
		{
			get => _isShowMemoEnabled;
			set => SetProperty(ref _isShowMemoEnabled, value);
		}

		/// <summary>
		/// 경보제외등록 UI 버튼 활성/비활성 플래그
		/// </summary>
		bool _isRegisterAlertExcludeEnabled;
		public bool IsRegisterAlertExcludeEnabled
		{
			get => _isRegisterAlertExcludeEnabled;
			set => SetProperty(ref _isRegisterAlertExcludeEnabled, value);
		}

		/// <summary>
		/// 이상예외등록 UI 버튼 활성/비활성 플래그
		/// </summary>
		bool _isRegisterAbnormalExceptionEnabled;
		public bool IsRegisterAbnormalExceptionEnabled
		{
			get => _isRegisterAbnormalExceptionEnabled;
			set => SetProperty(ref _isRegisterAbnormalExceptionEnabled, value);
		}

		/// <summary>
		/// 메모등록 UI 버튼 활성/비활성 플래그
		/// </summary>
		bool _isRegisterMemoEnabled;
		public bool IsRegisterMemoEnabled
		{
			get => _isRegisterMemoEnabled;
			set => SetProperty(ref _isRegisterMemoEnabled, value);
		}

		/// <summary>
		/// 검침이력정보 UI 버튼 활성/비활성 플래그
		/// </summary>
		bool _isMeterHistoryByDayEnabled;
		public bool IsMeterHistoryByDayEnabled
		{
			get => _isMeterHistoryByDayEnabled;
			set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
		}


		/// <summary>
		/// AS접수/AS이력
		/// </summary>
		bool _isRegisterASEnabled;
		public bool IsRegisterASEnabled
		{
			get => _isRegisterASEnabled;
			set => SetProperty(ref _isRegisterASEnabled, value);
		}

		// 설치완료처리
		private bool _isInstallDoneManagementEnabled;
		public bool IsInstallDoneManagementEnabled
		{
			get => _isInstallDoneManagementEnabled;
			set => SetProperty(ref _isInstallDoneManagementEnabled, value);
		}

		// 설치변경관리
		private bool _isInstallChangeManagementEnabled;
		public bool IsInstallChangeManagementEnabled
		{
			get => _isInstallChangeManagementEnabled;
			set => SetProperty(ref _isInstallChangeManagementEnabled, value);
		}

		// 폐기(불용)
		private bool _isRemoteUnitDumpAsNotAvailableEnabled;
		public bool IsRemoteUnitDumpAsNotAvailableEnabled
		{
			get => _isRemoteUnitDumpAsNotAvailableEnabled;
			set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
		}

		// 폐기(분실)
		private bool _isRemoteUnitDumpAsLostEnabled;
		public bool IsRemoteUnitDumpAsLostEnabled
		{
			get => _isRemoteUnitDumpAsLostEnabled;
			set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
		}

		// 설치 취소(회수)
		private bool _isRemoteUnitInstallCancelRetrieveEnabled;
		public bool IsRemoteUnitInstallCancelRetrieveEnabled
		{
			get => _isRemoteUnitInstallCancelRetrieveEnabled;
			set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
		}

		//[조회 결과] 수용가별 계량기정보 목록 VM (ItemsControlViewModel)
		public ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        /// <summary>
        /// Backing field for the row shown in the summary panel. It is written by the setter and,
        /// when Items holds one entry, overwritten by the getter.
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel? _selectedSuyongga;

        /// <summary>
        /// 선택된 수용가 정보
        /// </summary>
        //[요약정보 탭뷰의 SuyonggaTotalInfo - 웹 브라우저 HTML mapping할때 주로 참조된다.]
        public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
        {
            // When Items holds exactly one entry, the getter takes the first raw item and stores
            // it straight into the field without going through SetProperty. That path raises no
            // change notification and does not update the main window sub panel. Otherwise the
            // getter returns the last value set.
            get
            {
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _selectedSuyongga;
            }
            set
            {
                // On an actual change the new row is pushed to the main window sub panel. The
                // constructor seed, row selection and cell selection each assign this property, so
                // each of them updates the summary panel through here.
                if (SetProperty(ref _selectedSuyongga, value))
                {
					var _ = SuyonggaTotalInfoListVM.SelectedItemIndex;
					MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga; //내부에서 null체크함.
                }
            }
        }

		/// <summary>
		/// 조회 결과가 1개일 경우 첫번째 수용가
		/// </summary>
		public bool HasSingleSuyongga
		{
			// Recomputed on every read from Items.Count == 1 and cached in _hasSingleSuyongga; the
			// property raises no notification of its own.
			get
			{
				_hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
				var _ = _hasSingleSuyongga;
				return _hasSingleSuyongga;
			}
		}

		/// <summary>
		/// True for zero items; a count is never negative, so &lt;= 0 behaves as == 0.
		/// </summary>
		public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

		/// <summary>
		/// Holds the last page request. QueryAsync stores its own request here before running it,
		/// and ItemsLoaded replaces it with the parameter the list actually used, so after a load
		/// it describes the page on screen.
		/// </summary>
		private PaginationQueryItemViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel>? _lastPageQueryParam;
		public PaginationQueryItemViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel>? LastPageQueryParam
		{
			get => _lastPageQueryParam;
			set => SetProperty(ref _lastPageQueryParam, value);
		}

		/// <summary>
		/// [DataGrid] 컬럼 필터 목록 ItemsControlViewModel
		/// </summary>
		public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        /// <summary>
        /// 체크된 DataGrid 컬럼 목록
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }


        /// <summary>
        /// 조회 입력조건(필터종합) VM 객체 (지역, 수용가, 타이머)
        /// [Source Binding합니다.] XAML에서 QueryFilterViewModel 객체 별도로 설정안함
        /// </summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

		/// <summary>
		/// Rows gathered for the Excel export, one string dictionary per grid row. OnExcelExport
		/// replaces it with a new empty list at the start of each export, fills it and converts it
		/// to a DataTable; it keeps the last export's rows until the next export starts.
		/// </summary>
		List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

		#endregion //Public & Protected Properties

		#region Command Entry Methods

		/// <summary>
		/// Always true, so this command never disables the column selector button.
		/// </summary>
		private bool CanSelectColumn(object? obj)
        {
            return true;
        }
        private void OnSelectColumn(object? obj)
        {
            try
            {
                if (!CanSelectColumn(obj))
                    return;

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                // Each run inverts the selector state, closed to open or open to closed; the log
                // line above records the state before the change.
                ColumnSelectorVisible = !ColumnSelectorVisible;


                var v = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


		/// <summary>
		/// Enabled only while IsDirty is true. BookMarkStatusChanged sets IsDirty when some row has
		/// a pending bookmark add or remove, and LoadAsync clears it. Both places call
		/// NotifyCanExecuteChanged afterwards so that the button state follows the flag.
		/// </summary>
		private bool CanApplyInterestSuyongga(object? obj)
		{
			if (IsDirty) //산출물 출력쎗팅 및 DataGrid컬럼쎗팅 변경 여부
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Chooses one of two paths from flags set by the bookmark handler: pure removals are
		/// deleted on the server here, while any set that includes additions is passed to the
		/// interest group menu. When neither flag is set nothing happens. Exceptions, including the
		/// empty-target one thrown below, are only logged.
		/// </summary>
		private async void OnApplyInterestSuyongga(object? obj)
		{
			try
			{
				if (!CanApplyInterestSuyongga(obj))
					return;

				LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

				// Filled inside the progress callback on failure and captured by the alert
				// closure, so the alert shows the message built for this run.
				string? errorLog = null;


				if (HasOnlyRemoveItems)
				{
					LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", logType: LogType.DEBUG);

					await RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

						progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

						// Sends the pending removal rows with SetType.DELETE. Because the remove
						// list is a deferred query, it is evaluated against the bookmark states at
						// the time of this call, not at the time the list was assigned.
						var serverRequestBookmarkRm = MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true);

						var response = await serverRequestBookmarkRm;

						var result = response.QueryResult;
						// A successful request can still carry failed rows. Any failure shows both
						// counts, for example 8 successes and 2 failures, but it does not stop the
						// reload message below.
						if (result.IsSuccess)
						{
							var successList = response.ResultData.SuccessList;
							var failList = response.ResultData.FailList;

							LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
							if (failList.Any())
							{
								BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
							}

							// The reload targets the current menu, the last accessed menu,
							// MenuType.검침관리종합정보_경보이상알람분석현황 and MenuType.검침관리종합정보, with missing
							// menus mapped to NONE and duplicates removed by Distinct. The
							// InitMessaging handler matches the third entry, so this screen
							// reloads itself after the deletion.
							var msg = new DataReloadRequestMessageWithTarget<MenuType>(
								new[] {
									MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
									MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
									MenuType.검침관리종합정보_경보이상알람분석현황,
									MenuType.검침관리종합정보
								}
								.Distinct()
								.ToList(),
								MenuType.검침관리종합정보_경보이상알람분석현황);

							MessagingService.SendMessage(msg);

						}
						else
						{
							// On failure the alert text joins the response log, the result code,
							// the displayed error code and the reason on separate lines, and no
							// reload is sent.
							errorLog = $"{response.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
							LogUtil.AddLog(errorLog, LogType.ERROR);

							this.BeginInvoke(() =>
							{
								DialogManager.Alert(Overlay, errorLog, null);
							});
						}

						progress?.Report($"{Res.common_Delete}: {Res.common_End}");

					}, Res.common_BookmarkSuyongga);
				}
				else if (ShowBookMarkGroupPopup)
				{
					// Union drops duplicates, so a row that is in both lists is sent once; 3 adds
					// and 2 removes with no overlap give 5 target rows. The throw below turns an
					// empty union into a logged exception instead of an empty menu request.
					var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
					if (bookmarkTargetItems.Count() <= 0)
					{
						throw new TargetParameterCountException("bookmarkTargetItems count is 0");
					}

					LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", logType: LogType.DEBUG);

					MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.검침관리종합정보_경보이상알람분석현황, loadParam: bookmarkTargetItems);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// Accepts either a non-empty collection of rows or a single row; anything else, including
		/// null or an empty collection, disables memo display.
		/// </summary>
		private bool CanShowMemo(object? obj)
		{
			if(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoListToShowMemo && !suyonggaInfoListToShowMemo.IsNullOrEmpty())
			{
				//수용가 인식완료
				return true;
			}
			else if (obj is SuyonggaTotalInfoDtoViewModel suyonggaInfoToShowMemo)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// For a collection argument, the memo shown comes from the single checked row of the list,
		/// not from the collection's contents. A single-row argument is used directly. In both
		/// cases the memo screen opens only when IsValidSuyonggaMemo is true; otherwise a toast
		/// reports that no memo exists.
		/// </summary>
		private async void OnShowMemo(object? obj)
		{
			try
			{
				if (!CanShowMemo(obj))
					return;


				LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

				// 여러 수용가가 합쳐진 enumerable을 받을 수 있는 구조로 변경

				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoListToShowMemo && !suyonggaInfoListToShowMemo.IsNullOrEmpty())
				{
					// 체크된 수용가가 있는지 확인
					if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
					{
						MainVM.ToastAsync(Res.common_NoSelectedItems);
						return;
					}
					// 체크된 수용가가 2개 이상인지 확인 - 메모 띄우기는 1개씩만 있게
					if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
					{
						// For example, with three rows checked this toast appears and no memo
						// opens, whatever the collection argument held.
						MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
						return;
					}
					// 체크된 수용가 중 첫 번째 항목 가져오기
					var checkedSUyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
					if (checkedSUyonggaInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
					{
						await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: checkedSUyonggaInfo);
					}
					else//NoMemoInfo
					{
						MainVM.ToastAsync("등록된 메모가 없습니다!");
					}
				}
				else if (obj is SuyonggaTotalInfoDtoViewModel suyonggaInfo)
				{
					if (suyonggaInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
					{
						await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyonggaInfo);
					}
					else//NoMemoInfo
					{
						MainVM.ToastAsync("등록된 메모가 없습니다!");
					}
				}
				else
				{
					MainVM.ToastAsync(Res.common_NoSelectedItems);
				}


			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanExcelExport(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Exports rows to an Excel file chosen in a save dialog, either only the loaded page or
        /// every page fetched again from the server. Both paths turn each row into a string
        /// dictionary built from the checked columns plus the entries FixColumnAdd adds, collect
        /// the dictionaries in dics, and convert that list to a DataTable before writing.
        /// </summary>
        private async void OnExcelExport(object? obj)
        {
            {
                try
                {
                    if (!CanExcelExport(obj))
                        return;

                    // The check uses Items, the loaded page, so an empty page stops both export
                    // modes, including the all-pages mode that would otherwise query the server.
                    if (SuyonggaTotalInfoListVM.Items.Count == 0)
                    {
                        ToastAsync($"조회된 이력정보가 없습니다.");
                        return;
                    }


					LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
					// dics is replaced before the dialog opens, so a cancelled choice still leaves
					// it empty.
					dics = new List<Dictionary<string, string>>();
					var result = DialogManager.ConfirmAlt(Overlay
	                        , Localization.Res.app_ExcelExportTypeQuestion //"현재 화면만 출력하시겠습니까 ?"
	                        , null, false, false, false, ["현재", "전체", "취소"]
	                        , null, MessageBoxIconType.WARN);

					// OK maps to the first button (current screen) and Apply to the second (all
					// rows). Any other result, including cancel, ends with no export.
					if (result.Value == DialogReturnType.OK)
					{
						// An empty or null path ends the export before any progress display
						// starts.
						string filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_경보이상알람분석현황_현재", false); //ExportMessage
						if (string.IsNullOrEmpty(filepath))
						{
							return;
						}
						// The current-page path runs under this view model's progress display,
						// while the all-pages path below runs under MainVM's.
						await RunActionInProgressAsync(async (progress) =>
						{
							LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG); //로그 : 백그라우드는 UI스레드가 아니다.

							progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

							

							await Task.Run(() =>
							{
								// Only Items, the rows the list holds now, are exported, and dics
								// follows their order; the loop runs inside Task.Run, off the UI
								// thread.
								foreach (var row in SuyonggaTotalInfoListVM.Items.Select(x => x.Payload))
								{
									Dictionary<string, string> col = new Dictionary<string, string>();

									if (ColumnSelectorVM != null)
									{
										// For each checked column the first entry that
										// CheckColumnByDic returns for this row is added.
										// Unchecked columns add nothing, and FixColumnAdd then
										// adds further entries for this menu type.
										col.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
									}

									ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_경보이상알람분석현황, col, row);

									dics.Add(col);
								}
							});

							
							DataTable dt = UtilExcel.ConvertToDataTable(dics);

							// 엑셀에 출력할 검색 조건 텍스트 리스트
							Dictionary<string, string> condition = new Dictionary<string,string>();
							// The condition row reads "현재발생중" when the filter checkbox is
							// selected. Otherwise it holds the start and end dates, each formatted
							// as yyyy-MM-dd, joined by a hyphen.
							condition.Add("조회조건",(QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.IsCheckBoxSelected) ? "현재발생중" : $"{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}");

							// PagingExcelExport is called synchronously inside the progress
							// callback with the file path, the title string, the condition row and
							// the table.
							UtilExcel.PagingExcelExport(filepath, "검침관리종합정보_경보이상알람분석현황", condition, dt);

							progress?.Report($"{Res.common_Excel}: {Res.common_End}");
						}
						, "");
					}
					else if (result.Value == DialogReturnType.APPLY)
					{
						// The all-pages path ignores the loaded rows and rebuilds every row from
						// the server with the current QueryParameterVM, so it can export rows that
						// are not on screen.
						string filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_경보이상알람분석현황_전체", false); //ExportMessage
						if (string.IsNullOrEmpty(filepath))
						{
							return;
						}

						await MainVM.RunActionInProgressAsync(async (progress) =>
						{
							LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG); //로그 : 백그라우드는 UI스레드가 아니다.

							progress?.Report(Res.common_Begin);

							// The page count is the list's total item count divided by 500 and
							// rounded up, using the same 500 passed with each request below. For
							// example, 1,234 items give ceil(2.468) = 3, so pages 1, 2 and 3 are
							// fetched; 0 items give an empty range, no requests and an empty dics.
							int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / (double)500);
							IEnumerable<int> totalpagelist = Enumerable.Range(1, totalpage);

							// Pages are fetched one at a time and their rows appended to dics in
							// page order, so the sheet keeps server order. A page that returns no
							// items adds nothing; a page that fails stops the export with an alert,
							// and no file is written.
							foreach (int lpage in totalpagelist)
							{
								var queryParam = new PaginationQueryItemViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, lpage, 500, QueryParameterVM)
								{
									AsAsync = true,  //백그라운드 조회
								};
								progress?.Report($"엑셀 출력자료 조회중 {lpage}/{totalpage}");
								var response = await MainVM.DataQueryMeterHistoryByAlertAbnormalAlarmStatus(queryParam);
								var result = response.QueryResult;
								if (result.IsSuccess)
								{
									var items = response.ResultData.Items; //현재 로드된 페이지 리스트

									LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

									if (!items.IsNullOrEmpty())
									{
										await Task.Run(() =>
										{
											foreach (var row in items)
											{
												Dictionary<string, string> col = new Dictionary<string, string>();

												if (ColumnSelectorVM != null)
												{
													col.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
												}

												ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_경보이상알람분석현황, col, row);

												dics.Add(col);
											}
										});
									}
								}
								else
								{
									string errLog = $"{response.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
									LogUtil.AddLog(errLog, LogType.ERROR);
									this.BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {lpage}/{totalpage}\r\n{errLog}", null));
									// This return leaves only the progress callback, not
									// OnExcelExport, so the awaited call completes and no
									// exception is logged for the failed page.
									return;
								}

								// Each successful page is followed by a 100 ms pause before the
								// next request is sent.
								await Task.Delay(100);
							}
							progress?.Report("엑셀파일로 저장중...");


							await Task.Delay(10); //이거 없으면 느림

							// Excel 파일로 내보내기

							await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "검침관리종합정보_경보이상알람분석현황");
						} , "");
					}
				}
				catch (Exception ex)
				{
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				}
			}
		}

		/// <summary>
		/// Always true; whether a query runs is decided inside QueryAsync by the type of its
		/// argument.
		/// </summary>
		private bool CanQuery(object? obj)
        {
            return true;
        }

        private async void OnQuery(object? obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");


                // Always queries with QueryParameterVM, the object whose filter the user edits;
                // the command argument is only logged.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

		/// <summary>
		/// Requires a non-empty row collection, so a single row or null disables this command.
		/// </summary>
		private bool CanAlertExclude(object? obj)
		{
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList
				&& !suyonggaTotalInfoList.IsNullOrEmpty())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds one entry for each distinct device alarm of each selected row and opens the
		/// alert-exclusion registration menu with those pairs. Nothing opens when none of the
		/// selected rows carries a device alarm.
		/// </summary>
		private async void OnAlertExclude(object? obj)
		{

			try
			{
				if (!CanAlertExclude(obj)) return;

				LogUtil.AddLog($"경보 제외  등록: obj={obj}");

				//선택된 수용가가 있으면 단건, 다건등록(큐)화면 Open
				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
				{
					//1. 선택한 수용가에 경보가 있는지 여부 확인
					var allDeviceAlarms = suyonggaTotalInfoList.SelectMany(i => i.AlertAbnormalAlarmStatusByDeviceAlarmStatusList);
					//기기상태 경보정보(팝업표출에 필요함)
					if (allDeviceAlarms.IsNullOrEmpty())
					{
						MainVM.ToastAsync("기기상태 경보 항목이 없습니다!");
						return;
					}


					var allUsageAlarms = suyonggaTotalInfoList.SelectMany(i => i.AlertAbnormalAlarmStatusByDeviceAlarmStatusList);
					//기기상태 경보정보
					allUsageAlarms.IsNullOrEmpty();


					var allCommAlarms = suyonggaTotalInfoList.SelectMany(i => i.AlertAbnormalAlarmStatusByDeviceAlarmStatusList);
					//기기상태 경보정보
					allCommAlarms.IsNullOrEmpty();



					// **조건 체크 (모든 리스트가 비어 있으면 Toast 메시지 표시)**
					if (allDeviceAlarms.IsNullOrEmpty() && allUsageAlarms.IsNullOrEmpty() && allCommAlarms.IsNullOrEmpty())
					{
						MainVM.ToastAsync("기기상태/이상 사용량/통신알람 경보 항목이 없습니다!");
						return;
					}

					// Pairs are added group by group on SuyPkMain, with groups in the order their
					// key first appears, so rows sharing a key end up next to each other. For
					// example, rows A with alarms x, x, y and B with z give (A,x), (A,y), (B,z).
					// Rows sharing a key are not merged; each keeps its own pairs.
					var alertAbnormalList = new List<(SuyonggaTotalInfoDtoViewModel Suyongga, DeviceAlarmStatus AlarmStatus)>();

					// 수용가 리스트 처리
					foreach (var suyongga in suyonggaTotalInfoList.GroupBy(i => i.SuyonggaInfo.SuyPkMain))
					{
						foreach (var suyonggaInfo in suyongga)
						{
							var suyonggaAlerts = suyonggaInfo.AlertAbnormalAlarmStatusByDeviceAlarmStatusList;
							if (!suyonggaAlerts.IsNullOrEmpty())
							{
								// Distinct removes repeated alarm values within one row only; the
								// same alarm on two rows still yields two pairs.
								suyonggaAlerts = suyonggaAlerts.Distinct();
								if (!suyonggaAlerts.IsNullOrEmpty())
								{
									// The tuple elements take their names from the list's declared
									// type, so suyonggaInfo and i end up as Suyongga and
									// AlarmStatus.
									var list = suyonggaAlerts.Select(i => (suyonggaInfo, i));
									alertAbnormalList.AddRange(list);
								}
							}
						}
					}

					await this.Overlay.RequestMenu(MenuType.경보감지_제외등록, loadParam: alertAbnormalList);//118
				}
				else
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanAbnormalException(object? obj)
		{
			//선택될 경우가 많지 않을것 같아... 일단 임시로 제약을 두지 않음
			return true;
		}

		/// <summary>
		/// CanAbnormalException always allows the call, so the type check here decides what
		/// happens. A row collection opens the abnormal-usage exception registration menu, and
		/// anything else shows a toast. An empty collection still opens the menu, with no rows
		/// attached to the parameter.
		/// </summary>
		private async void OnAbnormalException(object? obj)
		{
			try
			{
				if (!CanAbnormalException(obj)) return;

				LogUtil.AddLog($"이상 예외  등록: obj={obj}");

				//선택된 수용가가 있으면 단건, 다건등록(큐)화면 Open
				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
				{
					var queryParam = new AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel(this);

					if (suyonggaTotalInfoList.IsNullOrEmpty()) //null or Empty
					{
						await this.Overlay.RequestMenu(MenuType.이상사용량감지예외등록, loadParam: queryParam);//117
					}
					else
					{
						var allItems = suyonggaTotalInfoList.ToList();
						// DistinctBy keeps the first row for each SuyPkMain in input order. For
						// example, 5 rows with keys K1, K2, K1, K3, K2 leave 3 rows and a toast
						// reporting 2 removed duplicates.
						var distinctItems = suyonggaTotalInfoList.DistinctBy(x => x.SuyonggaInfo.SuyPkMain).ToList();
						int removedCount = allItems.Count - distinctItems.Count;

						if (removedCount>0)
						{
							MainVM.ToastAsync($"중복 수용가({removedCount}건) 존재! 중복을 제거하여 처리합니다!");
						}	

						queryParam.SuyonggaTotalInfoList = distinctItems.ToList();
						await this.Overlay.RequestMenu(MenuType.이상사용량감지예외등록, loadParam: queryParam);//116
					}
				}
				else
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// Requires a non-empty row collection, so the execute method only ever receives such a
		/// collection.
		/// </summary>
		private bool CanRegisterMemo(object? obj)
		{
			//선택된 수용가가 있을때
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList && !suyonggaInfoList.IsNullOrEmpty())
			{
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

				LogUtil.AddLog($"메모등록: obj={obj}");


				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
				{
					// The collection is passed on unchanged; any duplicate or multiple rows are
					// left for the memo registration menu to handle.
					await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: suyonggaInfoList);//128
				}
				else
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanRegisterAS(object? obj)
		{
			//AS접수 등록은 선택된 수용가가 있을때만
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList && !suyonggaInfoList.IsNullOrEmpty())
			{
				return true;
			}

			return false;
		}

		private async void OnRegisterAS(object? obj)
		{
			try
			{
				if (!CanRegisterAS(obj))
					return;

				LogUtil.AddLog($"AS접수: obj={obj}");


				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
				{
					if (suyonggaInfoList.IsNullOrEmpty())
					{
						Overlay.ToastAsync(Res.common_NoSelectedItems);
						return;
					}

					// The load parameter is a tuple of the rows and EditModeType.NEW, and the
					// receiving menu must accept exactly that shape.
					await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (suyonggaInfoList, EditModeType.NEW) );//121
				}
				else
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}


		private bool CanRegisterASHistory(object? obj)
		{
			//AS이력 등록은 선택된 수용가가 있을때만
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList && !suyonggaInfoList.IsNullOrEmpty())
			{
				return true;
			}

			return false;
		}

		private async void OnRegisterASHistory(object? obj)
		{
			try
			{
				if (!CanRegisterASHistory(obj))
					return;

				LogUtil.AddLog($"AS이력등록: obj={obj}");


				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
				{
					if (suyonggaInfoList.IsNullOrEmpty())
					{
						Overlay.ToastAsync(Res.common_NoSelectedItems);
						return;
					}

					// AS history registration takes exactly one row; with two or more rows the
					// single-item toast is shown and no menu opens.
					if (suyonggaInfoList.Count() > 1)
					{
						MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
						return;
					}

					await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, loadParam: (suyonggaInfoList, EditModeType.NEW));//124

				}
				else
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}


		/// <summary>
		/// Always true; the execute method checks SelectedSuyongga instead and shows a toast when
		/// it is null.
		/// </summary>
		private bool CanInstallChangeManagement(object? obj)
		{
			//항상 변경관리 버튼 활성화 상태는 유지, 
			return true;
		}

		private async void OnInstallChangeManagement(object? obj)
		{
			try
			{
				if (!CanInstallChangeManagement(obj))
					return;

				LogUtil.AddLog($"설치변경관리: obj={obj}");

				//검침관리종합정보 메뉴에서는 무조건 단건이 나와야한다.

				//선택이 없으면 끝
				if (SelectedSuyongga == null)
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems);
					return;
				}
				// Uses SelectedSuyongga, not the command argument. Missing project or
				// project-company information becomes id 0 in the parameter rather than stopping
				// the request.
				await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, loadParam: new InstallChangeManagementQueryParameterDtoViewModel()
				{
					ProjectId = SelectedSuyongga.ProjectInfo?.ProjectId ?? 0,
					ProjectCompanyMapId = SelectedSuyongga.ProjectCompanyInfo?.ProjectCompanyMapId ?? 0,
					SelectedBaseSuyongga = SelectedSuyongga
				});
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanRemoteUnitDumpAsNotAvailable(object? obj)
		{
			//선택된 수용가가 있을때
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList && !suyonggaInfoList.IsNullOrEmpty())
			{
				return true;
			}

			return false;
		}

		private async void OnRemoteUnitDumpAsNotAvailable(object? obj)
		{
			try
			{
				if (!CanRemoteUnitDumpAsNotAvailable(obj))
					return;

				LogUtil.AddLog($"폐기처리(불용): obj={obj}");


				//쿼리 조건 입력 화면사용
				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
				{
					// The three disposal and cancel commands share one flow: create a confirmation
					// view model with its OK button text, pass it to RequestMenu together with the
					// rows, and read IsOk after the await. Here the outcome is only logged: the
					// export target count when confirmed, otherwise the selected result.
					var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
					{
						OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
					};

					await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, vm, loadParam: suyonggaInfoList);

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
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanRemoteUnitDumpAsLost(object? obj)
		{
			//선택된 수용가가 있을때
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList && !suyonggaInfoList.IsNullOrEmpty())
			{
				return true;
			}

			return false;
		}

		private async void OnRemoteUnitDumpAsLost(object? obj)
		{
			try
			{
				if (!CanRemoteUnitDumpAsLost(obj))
					return;

				LogUtil.AddLog($"폐기처리(분실): obj={obj}");


				//쿼리 조건 입력 화면사용
				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
				{
					// Same flow as the not-available disposal, using the lost-device confirmation
					// view model and menu.
					var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
					{
						OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
					};

					await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, vm, loadParam: suyonggaInfoList);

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
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanRemoteUnitInstallCancelRetrieve(object? obj)
		{
			//선택된 수용가가 있을때
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList && !suyonggaInfoList.IsNullOrEmpty())
			{
				return true;
			}

			return false;
		}

		private async void OnRemoteUnitInstallCancelRetrieve(object? obj)
		{
			try
			{
				if (!CanRemoteUnitInstallCancelRetrieve(obj))
					return;

				LogUtil.AddLog($"설치취소(회수): obj={obj}");


				//쿼리 조건 입력 화면사용
				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList)
				{
					// Same flow again; the OK text is built from the install-cancel and retrieve
					// resource strings.
					var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
					{
						OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")"
					};

					await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, loadParam: suyonggaInfoList);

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
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanMeterHistoryByDayPerSuyongga(object? obj)
		{

			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList && !suyonggaInfoList.IsNullOrEmpty())
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// The argument only enables the command. The screen that opens is for the single row
		/// checked in the list, and zero or several checked rows stop with a toast.
		/// </summary>
		private async void OnMeterHistoryByDayPerSuyongga(object? obj)
		{
			try
			{
				if (!CanMeterHistoryByDayPerSuyongga(obj))
					return;

				LogUtil.AddLog($"일단위 수용가 검침이력: obj={obj}");


				// 체크된 수용가가 있는지 확인
				if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
				{
					MainVM.ToastAsync(Res.common_NoSelectedItems);
					return;
				}
				// 체크된 수용가가 2개 이상인지 확인 - 1개씩만 조회
				if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
				{
					MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
					return;
				}
				// 체크된 수용가 중 첫 번째 항목 가져오기
				var selectedSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

				// All raw rows are passed along with the chosen row. The current start date, end
				// date and checkbox flag are copied into ExtraInfoDeliveryQueryFilterItem, so the
				// opened screen reuses this screen's period and option.
				var queryParam = new OverallBySuyonggaQueryParameterDtoViewModel(null)
				{
					SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
					SelectedSuyonggaInfo = selectedSuyongga
				};

				var filter = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

				//조회기간 고정
				queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem =
					new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
					{
						StartDate = filter.StartDate,
						EndDate = filter.EndDate,
						IsCheckBoxSelected = filter.IsCheckBoxSelected,
					};

				await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryParam);

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// These three management commands are always enabled and open their menu with no row data.
		/// </summary>
		private bool CanAlertWatchTargetManagement(object? obj)
		{
			return true;
		}

		private async void OnAlertWatchTargetManagement(object? obj)
		{
			try
			{
				if (!CanAlertWatchTargetManagement(obj))
					return;

				LogUtil.AddLog($"경보감시 제외대상 관리: obj={obj}");

				await Overlay.RequestMenu(MenuType.경보감지_대상관리);//119
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanAbnormalUsageWatchExceptionManagement(object? obj)
		{
			return true;
		}

		private async void OnAbnormalUsageWatchExceptionManagement(object? obj)
		{
			try
			{
				if (!CanAbnormalUsageWatchExceptionManagement(obj))
					return;


				LogUtil.AddLog($"이상 사용량 감지 예외관리 : obj={obj}");

				await Overlay.RequestMenu(MenuType.이상사용량감지예외관리);//114
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		private bool CanAbnormalUsageWatchThresholdManagement(object? obj)
		{
			return true;
		}

		private async void OnAbnormalUsageWatchThresholdManagement(object? obj)
		{
			try
			{
				if (!CanAbnormalUsageWatchThresholdManagement(obj))
					return;

				LogUtil.AddLog($"이상 사용량 감지기준 설정관리  : obj={obj}");

				await Overlay.RequestMenu(MenuType.이상사용량감지기준설정관리);//113
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// Enabled only for a single row object; a collection of rows disables it.
		/// </summary>
		private bool CanAbnormalUsagedDetectExceptionManagement(object? obj)
		{
			//선택된 수용가가 있을때
			if (obj is SuyonggaTotalInfoDtoViewModel)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Opens either the abnormal-usage threshold menu or the exception management menu, chosen
		/// by the row's AlertAbnormalAlarmStatusSettingTypeDetail, with a new query parameter whose
		/// filter is filled from the row. Lookups that find no match leave the matching selections
		/// null rather than failing.
		/// </summary>
		private async void OnAbnormalUsagedDetectExceptionManagement(object? obj)
		{
			try
			{
				if (!CanAbnormalUsagedDetectExceptionManagement(obj))
					return;



				LogUtil.AddLog($"사용량/지침 이상 감지 예외관리/등록: obj={obj}");

				if (obj is SuyonggaTotalInfoDtoViewModel selectedSuyongga)
				{
					var alarmType = selectedSuyongga.AlertAbnormalAlarmStatusAlarmType;
					var menuType = MenuType.이상사용량감지기준설정관리;
					var queryParam = new AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel(null);

					// These hold what the chosen case copies into the filter. The customer number
					// and management number come straight from the row; district, caliber and
					// business sector are matched against the option lists of the new filter.
					var tempSiGunGuObj = default(CommonCodeInfoDtoViewModel?);
					var tempSuyonggaCustomerNumberObj = selectedSuyongga.SuyonggaInfo.CustomerNumber;
					var tempSuyonggaManagementNumberObj = selectedSuyongga.SuyonggaInfo.SuyonggaNumber;
					var tempMeterCaliberObj = 0;
					var tempBusinessSectorObj = default(string?);
					var tempCaliberTypeObj = default(MeterCaliberInfoDtoViewModel?);
					var tempBusinessSectorData = default(CommonCodeInfoDtoViewModel?);

					//빈값이 아니라면 수용가 시군구 정보 동일로 가져가기.
					if (selectedSuyongga.CityCdInfo != null
					  && !queryParam.QueryFilterVM.CurrentQueryFilterItem.SiGunGuList.IsNullOrEmpty())
					{
						// The district is matched by MstCode against the new filter's SiGunGu
						// list; with no CityCdInfo or an empty list it stays null.
						tempSiGunGuObj = queryParam.QueryFilterVM.CurrentQueryFilterItem.SiGunGuList.Where(i => i != null
											   && i.MstCode == selectedSuyongga.CityCdInfo.MstCode).FirstOrDefault();
					}

					//빈값이 아니라면 계량기 구경/업종 정보 동일로 가져가기.
					if (selectedSuyongga.MeterUnitInfo != null)
					{
						tempMeterCaliberObj = selectedSuyongga.MeterUnitInfo.Caliber;
						tempBusinessSectorObj = selectedSuyongga.MeterUnitInfo.BusinessSectorCode;
						if ( !queryParam.QueryFilterVM.CurrentQueryFilterItem.CaliberTypeList.IsNullOrEmpty())
						{
							// Caliber is matched by MeterCaliberNumber and business sector by
							// MstCode. When the row has no MeterUnitInfo, both stay null and
							// tempMeterCaliberObj stays 0.
							tempCaliberTypeObj = queryParam.QueryFilterVM.CurrentQueryFilterItem.CaliberTypeList.Where(i => i.MeterCaliberNumber == tempMeterCaliberObj).FirstOrDefault();
						}
							
						if(!queryParam.QueryFilterVM.CurrentQueryFilterItem.BusinessSectorList.IsNullOrEmpty())
						{
							tempBusinessSectorData = queryParam.QueryFilterVM.CurrentQueryFilterItem.BusinessSectorList.Where(i => i.MstCode == tempBusinessSectorObj).FirstOrDefault();
						}
							
					}

					var currentQueryFilterItem = queryParam.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByAbnormalUsageExceptionManagementDtoViewModel;

					// Default and any value not listed go to the threshold menu and leave the
					// filter untouched. PerSuyongga sets the district, customer number and
					// management number. PerMeterGu, PerUpjong and PerUpjongMetergu all use
					// SettingType.PerUpjongMetergu and differ only in which fields they set:
					// caliber only, sector only, or both.
					switch (selectedSuyongga.AlertAbnormalAlarmStatusSettingTypeDetail)
					{
						case SettingTypeDetail.Default:
							{
								menuType = MenuType.이상사용량감지기준설정관리;//113

								break;
							}
						case SettingTypeDetail.PerSuyongga:
							{
								menuType = MenuType.이상사용량감지예외관리;//114
								// currentQueryFilterItem is the same filter object reached through
								// an as cast, so the SettingType set through it and the fields set
								// through queryParam land on one item.
								currentQueryFilterItem.SettingType = SettingType.PerSuyongga;

								//수용가 일단위 이상감지옵션을 쿼리한다.
								queryParam.QueryFilterVM.CurrentQueryFilterItem.SelectedSiGunGu = tempSiGunGuObj;
								queryParam.QueryFilterVM.CurrentQueryFilterItem.SuyonggaCustomerNumber = tempSuyonggaCustomerNumberObj;
								queryParam.QueryFilterVM.CurrentQueryFilterItem.SuyonggaManagementNumber = tempSuyonggaManagementNumberObj;

								break;
							}
						case SettingTypeDetail.PerMeterGu:
							{
								menuType = MenuType.이상사용량감지예외관리;//114
								currentQueryFilterItem.SettingType = SettingType.PerUpjongMetergu;

								queryParam.QueryFilterVM.CurrentQueryFilterItem.SelectedBusinessSector = null;
								queryParam.QueryFilterVM.CurrentQueryFilterItem.SelectedCaliberType = tempCaliberTypeObj;

								break;
							}
						case SettingTypeDetail.PerUpjong:
							{
								menuType = MenuType.이상사용량감지예외관리;//114
								currentQueryFilterItem.SettingType = SettingType.PerUpjongMetergu;

								queryParam.QueryFilterVM.CurrentQueryFilterItem.SelectedBusinessSector = tempBusinessSectorData;
								queryParam.QueryFilterVM.CurrentQueryFilterItem.SelectedCaliberType = null;


								break;
							}
						case SettingTypeDetail.PerUpjongMetergu:
							{
								menuType = MenuType.이상사용량감지예외관리;//114
								currentQueryFilterItem.SettingType = SettingType.PerUpjongMetergu;

								queryParam.QueryFilterVM.CurrentQueryFilterItem.SelectedBusinessSector = tempBusinessSectorData;
								queryParam.QueryFilterVM.CurrentQueryFilterItem.SelectedCaliberType = tempCaliberTypeObj;

								break;
							}

						default:
							{
								menuType = MenuType.이상사용량감지기준설정관리;//113

								break;
							}
					}

					await Overlay.RequestMenu(menuType, loadParam: queryParam);
				}

				else
				{
					MainVM.ToastAsync(Res.common_NoSelectedItems);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#endregion //Command Entry Methods

		#region Override Methods

		/// <summary>
		/// ViewModel 리소스 해제를 위한 클래스 소멸자 메소드
		/// </summary>
		public override void Destroyed()
        {
            // This class's Dispose runs first and removes the list handlers and message
            // registrations; the base teardown follows.
            this.Dispose();
            base.Destroyed();
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


		/// <summary>
		/// ViewModel이 처음 사용자 화면과 바인딩 되었을 때 수행되는 로딩 로직
		/// </summary>
		/// <param name="loadParam"></param>
		/// <param name="caller"></param>
		public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
			// After the base load, the dirty warning is cleared and the apply command is
			// re-queried, so each load starts with no pending bookmark message. A MenuType
			// argument marks first entry and queries with QueryParameterVM. Any other non-null
			// argument goes to QueryAsync, which queries only for the query parameter type, and
			// null runs no query.
			await base.LoadAsync(loadParam: loadParam, caller: caller);

			IsDirtyMessageList = Enumerable.Empty<string>(); //경고행 숨김
			IsDirty = false; //경고 표출 스위치

			_applyInterestSuyonggaCommand?.NotifyCanExecuteChanged(); //Can Command 설정이 변경됨을 현재 Command에 알림(UI갱신용 IsDirty에 영향)


			if (loadParam is MenuType menuType) //초기 메뉴 진입
			{
				var _ = menuType;

				LogUtil.AddLog($"메뉴 초기 진입");

				await QueryAsync(QueryParameterVM);


			}
            else if (loadParam != null)
            {
				await QueryAsync(loadParam);
			}

            // QueryAsync clears LogStr in its finally block, so this alert only shows text left
            // over from the base load or from a run in which QueryAsync was not called.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base call receives the LoadParam property, not this method's own argument, so
            // the reload message handler, which passes nothing, reloads with whatever LoadParam
            // holds.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// 서비스간 메시징 핸들링 등록 작업
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // Registers two message handlers on MessagingManager.Instance, and Dispose unregisters
            // both message types for this instance.
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            //핸들러 1.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");


				//데이터 다시 로드 요청 메시지 핸들링
				var isConstainedInMessage = false;

                var targetList = message?.TargetList;
                if (targetList != null)
                {
                    // The handler reloads only when the target list contains this menu type; a
                    // message with a null list is ignored. OnApplyInterestSuyongga sends such a
                    // message after deleting bookmarks, which is how this screen refreshes itself.
                    isConstainedInMessage = targetList.Contains(MenuType.검침관리종합정보_경보이상알람분석현황);
                }


                if (message != null && isConstainedInMessage)
                {
                    await ReLoadAsync();
                }
            });



            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                var isConstainedInMessage = false;

                if (message != null)
                {
                    var targetMenus = message?.TargetMenus;
                    if (targetMenus != null)
                    {
                        isConstainedInMessage = targetMenus.Contains(MenuType.검침관리종합정보_경보이상알람분석현황);
                    }

                    var items = message?.Items;  //null이 안들어옴
                }
			});
		}

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

		/// <summary>
		/// disposedValue guards the handler removal, so a second Dispose does not repeat it, and
		/// removal happens only when disposing is true; base.Dispose is called on every call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					//여기에 Unregister 관련 코드 넣기 (이벤트 연결 해제)
					WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
					WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
					WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
					WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
					WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
					WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
					WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

					//110 관심수용가 추가 삭제 선택 콤보상자 팝업 표출 여부 설정 프로퍼티
					WeakEventManager<ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

					// Each call removes every handler of that message type registered for this
					// instance, matching the two registrations made in InitMessaging.
					MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);//reload
					MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);//multiItem
				}
			}

			base.Dispose(disposing);
		}

		#region QueryAsync

		/// <summary>
		/// Device 조회
		/// </summary>
		/// <param name="loadParam"></param>
		public async Task QueryAsync(object loadParam)
		{
			// Only a MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel starts a
			// query; any other argument is added to LogStr and shown as an alert. The finally
			// block always clears LogStr and IsBusy, so a failed or mismatched call leaves no busy
			// lock or stale message behind.
			try
			{
				//loadParam type cast Find
				if (loadParam is MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel smartMeteringIot)
				{
					//조회 버튼 메시지 출력 문제 수정함.
					await RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG); //로그 : 백그라우드는 UI스레드가 아니다.

						progress?.Report($"{Res.common_Begin}");

						if (SuyonggaTotalInfoListVM != null)
						{

							var currPage = SuyonggaTotalInfoListVM.CurrentPageIndex;
							var totalPage = SuyonggaTotalInfoListVM.TotalPagesCount; //까만 글씨 페이지 숫자
							if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
							{
								var pageParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
							}
						}

						//페이지 조회는 서버에서 조회 공용함수 적용 사항임: PaginationQueryItemViewModel
						var queryParam = new PaginationQueryItemViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
						{
							AsAsync = false,
						};

						// The request asks for page 1, with 100 in the position where the
						// all-pages Excel export passes its page size, and is built from
						// QueryParameterVM rather than from the matched argument. It is stored
						// before it runs; ItemsLoaded later replaces it with the list's own
						// parameter.
						LastPageQueryParam = queryParam;
						// PageQueryCommand runs on a thread-pool thread; the list reports its
						// results through the ItemsLoaded and RunCompleted events handled below.
						await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));


						progress?.Report($"{Res.common_End}");
					}
						, Res.common_OnQuery);//조회
				}
                else
                {
                    string errInType = $"loadParam type mismatch: {loadParam}";

                    // Several mismatches within one LogStr lifetime are joined with a dashed
                    // separator, but because the finally block clears LogStr, each call reports
                    // only its own text.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = errInType ?? "";
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + errInType;
                    }
                }
                
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                if (IsBusy)
                {
                    IsBusy = !true; //lock 풀기
                }
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion //QueryAsync

        #region BindColumnsUsageVariousStatisticCustomerInfoAndMessageCenterInfo

        /// <summary>
        /// DataGrid 컬럼 필터 목록 컨트롤뷰 모델 리턴
        /// </summary>
        /// <param name="filterTarget"></param>
        /// <returns></returns>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            // Builds the grid column list for one filter target from
            // MainVM.AppConfig.DataGridColumnFilteListDict. Checking a column here also sets
            // IsSelected on the DataColumnItem objects in that shared dictionary. Any exception is
            // logged and yields an empty list view model with no parent.
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new(null);

                listVM = new ItemsControlViewModel<object, DataColumnItem>(this) //서브 화면의 데이터 컨텍스 지정
                {
                    GetItemDisplayNameDelegate = (item) => item.ColumnName,
                    GetItemCategoryDelegate = (item) => item.ColumnGroup,
                };
                // Objects that are not DataColumnItem always pass. A keyword matches when it
                // appears, ignoring case, in either the column name or the column group; "temp"
                // matches a column named "Temperature" or one in a group named "Temp values".
                listVM.Filter = obj =>
                {
                    if (obj is DataColumnItem item)
                    {

                        var seachKeyword = listVM.SearchKeyword;

                        // 검색어가 없으면 모든 항목을 반환
                        if (string.IsNullOrWhiteSpace(seachKeyword))
                            return true;

                        seachKeyword = seachKeyword.ToLower();

                        // 컬럼명 또는 컬럼그룹이 검색어를 포함하는지 검사
                        return item.ColumnName.ToLower().Contains(seachKeyword) ||
                               item.ColumnGroup.ToLower().Contains(seachKeyword);
                    }
                    return true;
                };

                listVM.InitiaizeVM();

                // ItemsControlViewModel ItemCheckedChanged 메소드 연결
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    // 체크된 DataGrid 컬럼 목록 갱신
                    CheckedDataGridColumnTypeList = listVM.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

					// 고정 컬럼 또는 체크된 컬럼은 선택
					foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
					{
						// Fixed columns stay selected whatever the user unchecks, and every other
						// column in the shared list is selected exactly when its ColumnType is
						// among the checked types. For example, checked types A and B with C fixed
						// leave A, B and C selected and the rest cleared.
						if (item.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
						{
							item.IsSelected = true;
						}
						else
						{
							item.IsSelected = false;
						}
					}


					int selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    int notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();

                    LogUtil.AddLog($"{nameof(ItemCheckedChanged)} / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    // The list's status text lists the display names of all checked columns.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };


                var DataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!DataGridColumnFilterList.IsNullOrEmpty())
                {
                    listVM.LoadData(DataGridColumnFilterList);

                    // 컬럼 필터 갱신정보 반영
                    foreach (var itemUserTouch in listVM.Items)
                    {
                        foreach (var itemUserTouchColumnFilter in DataGridColumnFilterList)
                        {
                            if (itemUserTouchColumnFilter.ColumnType == itemUserTouch.Payload.ColumnType)
                            {
                                // After LoadData, each list item and its payload take IsSelected
                                // from the settings entry with the same ColumnType, so the list
                                // opens with the saved choices. Every item is compared with every
                                // setting, so 40 columns mean 1,600 comparisons.
                                itemUserTouch.Payload.IsSelected = itemUserTouch.IsSelected = itemUserTouchColumnFilter.IsSelected;
                            }
                        }
                    }
                }
                else//NoDataFound
                {
                    // An empty settings list still returns the list view model, empty but with its
                    // filter and checked handler attached.
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", logType: LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #endregion //BindColumnsUsageVariousStatisticCustomerInfoAndMessageCenterInfo

        #region Itemas State Change

        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"{nameof(RunCompleted)} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"); //로그 : 백그라우드는 UI스레드가 아니다.


            var runResult = e.RunResult;
            // Only failures are acted on: the reason is shown in an alert posted with BeginInvoke,
            // because this handler may run on a background thread, as its own log line records.
            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;
                //Overlay 참조되는 경우가 외부의 RunActionInProgressAsync(메인상태바) 호출일때 null처리 될 수 있다. 방어처리 필요.
                this.BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog, null);
                });
            }
        }

        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"{nameof(ItemsLoaded)} / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"); //로그 : 백그라우드는 UI스레드가 아니다.

            if (SuyonggaTotalInfoListVM != null)
            {
                var count = SuyonggaTotalInfoListVM.Items.Count(); //로드 개수

                // The parameter the list actually used for this load becomes LastPageQueryParam,
                // so later reads see the page on screen rather than the request QueryAsync built.
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                {
                    var itemscount = SuyonggaTotalInfoListVM.Items.Count;

                    foreach (var item in SuyonggaTotalInfoListVM.Items)
                    {
                        if (item.Payload.SuyonggaInfo != null)
                        {
                            var _ = item.Payload.SuyonggaInfo;
                        }

                        if (item.Payload.MeterUnitInfo != null)
                        {
                            var _ = item.Payload.MeterUnitInfo;
                        }

                        if (item.Payload.MeteringResultInfo != null)
                        {
                            var _ = item.Payload.MeteringResultInfo;
                        }
                    }

                }

				//Toggle Filtering 쿼리조건 재적용
				var queryFilterOptionToggleFilteringViewModel = SuyonggaTotalInfoListVM.AttachedData as MeterHistoryByAlertAbnormalAlarmStatusToggleFilterDtoViewModel;
				// When the list's AttachedData holds a toggle filter view model, it replaces
				// QueryParameterVM.ToggleFilterVM, so the toggle choices match the data just
				// loaded; otherwise the existing one stays.
				if (queryFilterOptionToggleFilteringViewModel != null)
				{
					QueryParameterVM.ToggleFilterVM = queryFilterOptionToggleFilteringViewModel;
				}
				// The status text reports the loaded count, for example "신규 데이터 로드: 25항목 /
				// AttachedData " when AttachedData is set; the part after the slash is empty
				// otherwise.
				SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
		}

		/// <summary>
		/// Logs each change to the list's collection view with the action and the counts of old and
		/// new items.
		/// </summary>
		private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (SuyonggaTotalInfoListVM.ItemCollectionView != null)
            {
                LogUtil.AddLog($"{nameof(ItemCollectionChanged)} / Total Count: {SuyonggaTotalInfoListVM.ItemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"); //로그 : 백그라우드는 UI스레드가 아니다.

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    _ = SuyonggaTotalInfoListVM.IsLoaded;
                }
            }
        }

        /// <summary>
        /// 개별 아이템 선택 변경 처리 메소드
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"{nameof(ItemSelectionChanged)} / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            //index관련정보가 쿼리로 결과값 화면표출에 영향을 주고 넘...조심해서 수정해라

            var first = e.Items.FirstOrDefault();
            // Only the first item of the event is used, and an empty selection leaves
            // SelectedSuyongga and the status text unchanged. Otherwise the status text becomes
            // the title and MeterManId joined by a slash, and the setter updates the summary
            // panel.
            if (first != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $@"{first.Payload.SuyonggaInfo.SuyonggaTitle}/{first.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = first.Payload; //요약정보 변경
            }
		}

        /// <summary>
        /// 체크된 아이템 선택 변경 처리 메소드
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"{nameof(ItemCheckedChanged)} / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            //index관련정보가 쿼리로 결과값 화면표출에 영향을 주고 넘...조심해서 수정해라

            var first = e.Items.FirstOrDefault();

            // The status text is rebuilt from every checked row's title, not just the rows in this
            // event, so it always lists the full checked set.
            SuyonggaTotalInfoListVM.PaginationInfo = 
                SuyonggaTotalInfoListVM.CheckedItems
                    .Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle) // 필요한 텍스트 정보
                    .AggregatedPrint(false, ",", 1, "항목"); // 출력 포맷 설정 가능
		}

		/// <summary>
		/// 선택 된 셀컬렉션 변경되었을 때 처리 메소드
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
		{
			LogUtil.AddLog($"{nameof(SelectedCellCollectionChanged)} / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			var selectedColumnDisplayIndex = -1;
			var selectedColumnIsFrozen = false;
			string? selectedColumnHeaderName = null;
			SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? rowItem = null;

			//셀 선택되었을때 처리
			var cell = SuyonggaTotalInfoListVM.CurrentCell;
			// An invalid current cell, for example when no cell is selected, leaves rowItem null.
			// In cell selection mode that null is then assigned to SelectedSuyongga and clears the
			// summary row; in other modes this handler does not change the selection.
			if (cell.IsValid)
			{
				var column = cell.Column; //선택된 컬럼
				rowItem = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>; //선택된 행 항목(Raw + Filtering뷰 기준) - 태그, 검침시간 등의 컬럼 포함
				selectedColumnIsFrozen = column.IsFrozen; //select할 cell 기준, xaml서 수기로변경되있음
				selectedColumnDisplayIndex = column.DisplayIndex;
				selectedColumnHeaderName = column.Header?.ToString() ?? "TemplateCol"; //없을 수 있음 LazyColumn은 수도미터 관련 정보로 간주 - Template Template이라적힘
				LogUtil.AddLog($"Selected DataGridCell:  displayIndex={selectedColumnDisplayIndex} / displanName={selectedColumnHeaderName} / isFrozen={selectedColumnIsFrozen}");
			}


			if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell) //셀 단위 선택시 행 항목 셀렉션 처리 
			{
				SelectedSuyongga = rowItem?.Payload; //요약정보 Binding
			}
		}

		private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"{nameof(CellDoubleClick)} / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // The row passed in the event, not the cell's item, is what the opened screen
            // receives; the first cell only supplies the column used in the test below.
            var item = e.RowItem;

            //셀 선택되었을때 처리
            var cell = e.Cells.FirstOrDefault();

            var isValid = cell.IsValid;
            var column = cell.Column; //선택된 컬럼
            var rowItem = cell.Item; //선택된 행 항목(Raw + Filtering뷰 기준) - 태그, 검침시간 등의 컬럼 포함
            var isFrozen = column.IsFrozen; //select할 cell 기준, xaml서 수기로변경되있음
            var displayIndex = column.DisplayIndex;
            var displanName = column.Header?.ToString() ?? "TemplateCol"; //없을 수 있음 LazyColumn은 수도미터 관련 정보로 간주 - Template Template이라적힘
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");

            // Double-clicking a cell in a DataGridBindingTemplateColumn does nothing; any other
            // column opens the per-row overall screen. Unlike OnMeterHistoryByDayPerSuyongga, only
            // the start and end dates are copied here, not the checkbox flag.
            if (!(column is DataGridBindingTemplateColumn) && item != null)
            {
                var queryParam = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {

                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = item

				};

				var filter = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

				//조회기간 고정
				queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem =
					new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
					{
						StartDate = filter.StartDate,
						EndDate = filter.EndDate,
					};

				await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryParam);
            }
        }


		//110 관심수용가 추가 삭제 선택 콤보상자 팝업 표출 여부 설정 프로퍼티
		private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
		{
			// SelectedItem is read only for the log line below; it may be null when the toggled
			// row was not selected first.
			var selectedSuyongg = SuyonggaTotalInfoListVM.SelectedItem?.Payload ; ;
			var assignBookmarkGroup = e.AssignBookmarkGroup;

			// A row counts as pending when its BookMarkStat exactly equals NO|INTERIM_ADD or
			// YES|INTERIM_REMOVE; any other combination does not count. IsDirty is true when any
			// raw row is pending, and the same test drives the counts and lists below.
			LogUtil.AddLog($"{nameof(BookMarkStatusChanged)}:  IsBookmarked={selectedSuyongg?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedSuyongg?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			// 수용가의 DataGrid BookMark 상태 변화 --> IsDirty 처리
			IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));


			// 관심수용가 추가/해제 대상이 있으면 표출 메시지 갱신
			// NavigationBarView.xaml UI 갱신.
			if (IsDirty)
			{
				int selCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

				//ADDED4DETECTBOOKMARK
				SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
				// The add list is assigned before the remove list because the remove setter
				// derives HasOnlyRemoveItems from the popup flag that the add setter has just set.
				int addCount = SuyonggaInfoListToBookmarkAdd.Count();

				//REMOVED4DETECTBOOKMARK
				SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
				int delCount = SuyonggaInfoListToBookmarkRemove.Count();

				// This local list hides the inherited IsDirtyMessageList property inside this
				// block. The property is assigned from it below, and the else branch assigns the
				// property directly.
				List<string> IsDirtyMessageList = [];

				string combText = $"- {Res.common_InterestGroup}";
				string? msgTotal = null;
				string? msgAdd = null;
				string? msgDel = null;

				msgTotal = $"{Res.common_All}: {selCount}";
				if (addCount > 0)
				{
					msgAdd = $" / {Res.common_Add}: {addCount}";
				}
				if (delCount > 0)
				{
					msgDel = $" / {Res.common_Delete}: {delCount}";
				}

				// For example, 3 rows to add and 1 to remove give one line holding the interest
				// group label, then all 4, add 3 and delete 1, with the labels taken from
				// resources; a zero add or delete count drops that part.
				combText += $"({msgTotal}{msgAdd}{msgDel})";
				IsDirtyMessageList.Add(combText);

				this.IsDirtyMessageList = IsDirtyMessageList;


			}

            else
            {
                // When nothing is pending the warning lines are cleared, while the add and remove
                // lists keep their last values; apply stays disabled because IsDirty is false.
                IsDirtyMessageList = [];
            }

			// Re-queries the apply command so that its enabled state follows the new IsDirty
			// value.
			_applyInterestSuyonggaCommand?.NotifyCanExecuteChanged(); //Can Command 설정이 변경됨을 현재 Command에 알림(UI갱신용 IsDirty에 영향)
		}

		#endregion //ItemSource State Change Checker
		#endregion //Override Methods
	}
}
