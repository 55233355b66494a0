/*
 * Backs a dialog that shows one customer record as a side panel of details and photos and a paged
 * grid of that customer's maintenance history. LoadAsync copies the customer from its parameter
 * into QueryParameterVM and SubPanelVM, sets the photo subtitles and date range, and then calls
 * QueryAsync, which runs the grid's page query command. Grid events feed back into
 * SelectedSuyonggaMaintenanceHistory and the grid's PaginationInfo text, and a cell double click
 * goes through MaintenanceBoardDetailViewCommand. Most commands read
 * QueryParameterVM.SelectedSuyongga and open another menu through Overlay.RequestMenu. Grid
 * handlers are attached with WeakEventManager in the constructor and removed, together with the
 * message registrations, in Dispose.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Model.DataSeries;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
	/// <summary>
	/// 수용가별종합정보-수용가정보 ViewModel
	/// </summary>
	public class SuyonggaInfoBySuyonggaViewModel : DialogViewModel
	{
		#region < Public, Private Field >

		/// <summary>
		/// Side panel that shows the selected customer's details and photos. It is created in the
		/// constructor, and LoadAsync hands it the customer through SuyonggaTotalInfo.
		/// </summary>
		private SubPanelSuyonggaInfoViewModel _subPanelVM;

		/// <summary>
		/// 조회 조건 Dto Data
		/// </summary>
		private SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel _queryParameterVM;

		/// <summary>
		/// 컬럼 선택 ViewModel
		/// </summary>
		private ColumnSelectorViewModel _columnSelectorVM;

		/// <summary>
		/// 컬럼 선택 사용 여부
		/// </summary>
		private bool _columnSelectorVisible;

		/// <summary>
		/// Only the SuyonggaInfoListToBookmarkAdd setter changes this value; it is true while that
		/// list has items.
		/// </summary>
		private bool _showBookMarkGroupPopup;

		/// <summary>
		/// Only the SuyonggaInfoListToBookmarkRemove setter derives this value. It is true when
		/// there are removals and the add popup is not showing.
		/// </summary>
		private bool _hasOnlyRemoveItems;

		private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;

		private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

		/// <summary>
		/// The initializer sets this to true, but the constructor sets it to false right after.
		/// </summary>
		private bool _isExcelExportEnabled = true;

		private bool _isShowMemoEnabled;

		private bool _isRegisterMemoEnabled;

		private bool _isMeterHistoryByDayEnabled;

		private bool _isRegisterASEnabled;

		private ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel,
			HistoryBySuyonggaMaintenanceDtoViewModel> _suyonggaMaintenanceHistoryListVM;

		private HistoryBySuyonggaMaintenanceDtoViewModel _selectedSuyonggaMaintenanceHistory;

		private bool _hasSingleSuyongga;
		/// <summary>
		/// Holds the page request last sent to the grid. QueryAsync sets the first-page request,
		/// and ItemsLoaded replaces it with the grid's own parameter.
		/// </summary>
		private PaginationQueryItemViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel> _lastPageQueryParam;
		private bool _isProjectProhibitEnabled;
		private bool _showMeterUnitWorkInfoManagementPopUp;
		private bool _meterUnitWorkInfoManagementPopUpStatusAsNew;

		/// <summary>
		/// 컬럼 선택 Command
		/// </summary>
		private RelayCommand<object> _selectColumnCommand;

		/// <summary>
		/// 관심그룹 적용 Command
		/// </summary>
		private RelayCommand<object> _applyInterestSuyonggaCommand;

		/// <summary>
		/// 엑셀 export Command
		/// </summary>
		private RelayCommand<object> _excelExportCommand;

		/// <summary>
		/// Backing fields for the commands below. Each stays null until its property is first read
		/// and then keeps that one instance.
		/// </summary>
		private RelayCommand<object> _queryCommand;
		private RelayCommand<object> _showMemoCommand;
		private RelayCommand<object> _registerMemoCommand;
		private RelayCommand<object> _registerASCommand;
		private RelayCommand<object> _registerASHistoryCommand;
		private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
		private RelayCommand<object> _projectProhibitCommand;
		private RelayCommand<object> _suyonggaChangeHistoryCommand;
		private RelayCommand<object> _remoteUnitChangeHistoryCommand;
		private RelayCommand<object> _maintenanceBoardDetailViewCommand;
		private ICommand _showAttatchedFilesCommand;
		private ICommand _showAttatchedFilesByMeterUnitCommand;


		#endregion


		#region < Constructor >

		/// <summary>
		/// Setup order matters: MainVM and UserInfo come first because the role check and the
		/// grid's page delegate read them, and the command properties are read here so the query
		/// panel, grid and photo panels share the same command instances.
		/// </summary>
		public SuyonggaInfoBySuyonggaViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {
			WhoAmI = "수용가별종합정보-수용가정보 VM";

			MainVM = ViewModelMain.Instance;
			UserInfo = MainVM.AppConfig.UserInfo;

			// Turns on project-prohibit only for a user with AsHighCouncil and without
			// AsCompanyRole; any other combination leaves the default false.
			if(!UserInfo.AsCompanyRole && UserInfo.AsHighCouncil) {
				IsProjectProhibitEnabled = true;
			}

			// Reading QueryCommand and ExcelExportCommand here creates them, so the query panel's
			// buttons call the same OnQuery and OnExcelExport handlers as this view model.
			QueryParameterVM = new SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel(this, false) {
				QueryCommand = QueryCommand,
				ExcelExportCommand = ExcelExportCommand
			};

			// 조회기간: 최근 3년
			DateTime today = DateTime.Today;
			QueryFilterBaseDtoViewModel currentFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
			// The cap is 1095 days, which is 3 × 365, and the start date is set three years before
			// DateTime.Today, so the default range sits at that cap.
			currentFilterItem.DayRangeMax = 1095;
			currentFilterItem.DateTimeRangeStart = today.AddYears(-3);
			QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;

			IsMeterHistoryByDayEnabled = true;
			IsRegisterMemoEnabled = true;
			IsShowMemoEnabled = true;
			IsRegisterASEnabled = true;
			// CanExcelExport does not read this flag; it decides by the grid's row count instead.
			IsExcelExportEnabled = false;

			// No earlier code in the constructor assigns the grid, so on a new instance this block
			// runs once.
			if(SuyonggaMaintenanceHistoryListVM is null) {
				// The grid is parented to the caller's parentViewModel rather than to this
				// instance. Rows are labelled by MaintenanceKey and grouped by BaseDateTime text,
				// and pages are fetched through MainVM.DataQueryMaintenanceManagementBySuyongga.
				SuyonggaMaintenanceHistoryListVM = new ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>(parentViewModel) {
					IsTitleVisible = false,
					GetItemDisplayNameDelegate = (item) => item.MaintenanceKey,
					GetItemCategoryDelegate = (item) => $"{item.BaseDateTime}",
					IsPaginationEnabled = true,
					IsPaginationActionEnabled = false,
					FrozenColumnCount = 1,
					PageQueryDelegate = MainVM.DataQueryMaintenanceManagementBySuyongga
				};

				// Search is a case-insensitive substring test on MaintenanceKey. For example, the
				// keyword "Ab" matches the key "xab12". A null row or a blank keyword lets every
				// row through.
				SuyonggaMaintenanceHistoryListVM.Filter = (obj) => {
					if(obj is not null) {
						string keyword = SuyonggaMaintenanceHistoryListVM.SearchKeyword;
						if(string.IsNullOrWhiteSpace(keyword)) {
							return true;
						}

						keyword = keyword.ToLower();
						return obj.MaintenanceKey.ToLower().Contains(keyword);
					}
					return true;
				};

				// The grid is initialized and loaded before ShowMemoCommand and the event handlers
				// are attached.
				SuyonggaMaintenanceHistoryListVM.InitiaizeVM();
				SuyonggaMaintenanceHistoryListVM.LoadAsync();
				SuyonggaMaintenanceHistoryListVM.ShowMemoCommand = ShowMemoCommand;

				// hook event
				WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.RunCompleted), RunCompleted);
				// Weak subscriptions keep the grid from holding this view model alive through its
				// events. Dispose removes the same seven handlers in the same order.
				WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, EventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemsLoaded), ItemsLoaded);
				WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemCollectionChanged), ItemCollectionChanged);
				WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemSelectionChanged), ItemSelectionChanged);
				// The checked-change event uses the same argument type as the selection event but
				// goes to ItemCheckedChanged.
				WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemCheckedChanged), ItemCheckedChanged);
				WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
				WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.CellDoubleClick), CellDoubleClick);

				// Starts the history selection from whatever the grid already reports as selected;
				// it is null when nothing is selected.
				SelectedSuyonggaMaintenanceHistory = SuyonggaMaintenanceHistoryListVM.SelectedItem?.Payload;
			}

			ColumnSelectorVM = new ColumnSelectorViewModel(this) {
				DataGridColumnFilterListVM = MainVM.DataGridColumnFilterListVM
			};

			// The panel is always on and its toggle is hidden, so the side panel cannot be
			// collapsed in this dialog.
			SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this) {
				SubPanelTabItemScrollableAreaHeight = 900,
				IsSubPanelOn = true,
				IsSubPanelToggleVisible = false
			};
			// All six panel items get the same fixed width of 310.
			SubPanelVM.SuyonggaBasicInfoItemVM.PanelItemWidth = 310d;
			SubPanelVM.DistrictBasicInfoItemVM.PanelItemWidth = 310d;
			SubPanelVM.MeterUnitBasicInfoItemVM.PanelItemWidth = 310d;
			SubPanelVM.ChargeBasicInfoItemVM.PanelItemWidth = 310d;
			SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.PanelItemWidth = 310d;
			SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.PanelItemWidth = 310d;
			// Each photo panel gets its own command. Their CanExecute checks accept only the
			// matching panel type, so the remote-unit command rejects the meter-unit panel and the
			// reverse.
			SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.ShowAttatchedFilesCommand = ShowAttatchedFilesCommand;
			SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.ShowAttatchedFilesCommand = ShowAttatchedFilesByMeterUnitCommand;
		}

		#endregion


		#region < Public Property >

		/// <summary>
		/// ViewModelMain인스턴스
		/// </summary>
		public ViewModelMain MainVM {
			// Set once in the constructor from ViewModelMain.Instance; init-only, so it cannot
			// change afterward.
			get; init;
		}

		/// <summary>
		/// Copied from MainVM.AppConfig in the constructor and read there for the project-prohibit
		/// role check.
		/// </summary>
		public UserItemInfo UserInfo {
			get; set;
		}

		public SubPanelSuyonggaInfoViewModel SubPanelVM {
			get {
				return _subPanelVM;
			}
			set {
				SetProperty(ref _subPanelVM, value);
			}
		}

		/// <summary>
		/// 메뉴 파라미터 = ParsingXmlSetting
		/// </summary>
		public SettingByMenu MenuSetting {
			get; set;
		}

		/// <summary>
		/// 조회 조건 Dto Data
		/// </summary>
		public SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel QueryParameterVM {
			get {
				return _queryParameterVM;
			}

			set {
				SetProperty(ref _queryParameterVM, value);
			}
		}

		/// <summary>
		/// 컬럼 선택 ViewModel
		/// </summary>
		public ColumnSelectorViewModel ColumnSelectorVM {
			get {
				return _columnSelectorVM;
			}

			set {
				SetProperty(ref _columnSelectorVM, value);
			}
		}

		/// <summary>
		/// 컬럼 선택 사용 여부
		/// </summary>
		public bool ColumnSelectorVisible {
			get {
				return _columnSelectorVisible;
			}

			set {
				SetProperty(ref _columnSelectorVisible, value);
			}
		}

		/// <summary>
		/// 관심그룹 팝업 표시 여부
		/// </summary>
		public bool ShowBookMarkGroupPopup {
			get {
				return _showBookMarkGroupPopup;
			}

			set {
				SetProperty(ref _showBookMarkGroupPopup, value);
			}
		}

		/// <summary>
		/// 관심그룹 삭제 대상만 있는지 여부
		/// </summary>
		public bool HasOnlyRemoveItems {
			get {
				return _hasOnlyRemoveItems;
			}

			set {
				SetProperty(ref _hasOnlyRemoveItems, value);
			}
		}

		/// <summary>
		/// 관심그룹 추가 대상 목록
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd {
			get {
				return _suyonggaInfoListToBookmarkAdd;
			}

			set {
				// The popup flag follows the list only when the value actually changes. A list
				// with items opens the popup, and null or empty closes it.
				if(SetProperty(ref _suyonggaInfoListToBookmarkAdd, value)) {
					if(_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty()) {
						ShowBookMarkGroupPopup = false;
					}
					else {
						ShowBookMarkGroupPopup = true;
					}
				}
			}
		}

		/// <summary>
		/// 관심그룹 삭제 대상 목록
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove {
			get {
				return _suyonggaInfoListToBookmarkRemove;
			}

			set {
				// The result depends on ShowBookMarkGroupPopup at the moment of assignment, so set
				// the add list first. For example, if the add list is empty the popup closes, and
				// a remove list of two items then gives HasOnlyRemoveItems = true.
				if(SetProperty(ref _suyonggaInfoListToBookmarkRemove, value)) {
					if(_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty()) {
						HasOnlyRemoveItems = false;
					}
					else {
						HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
					}
				}
			}
		}

		public bool IsExcelExportEnabled {
			get {
				return _isExcelExportEnabled;
			}
			set {
				SetProperty(ref _isExcelExportEnabled, value);
			}
		}

		public bool IsShowMemoEnabled {
			get {
				return _isShowMemoEnabled;
			}
			set {
				SetProperty(ref _isShowMemoEnabled, value);
			}
		}

		public bool IsRegisterMemoEnabled {
			get {
				return _isRegisterMemoEnabled;
			}
			set {
				SetProperty(ref _isRegisterMemoEnabled, value);
			}
		}

		public bool IsMeterHistoryByDayEnabled {
			get {
				return _isMeterHistoryByDayEnabled;
			}
			set {
				SetProperty(ref _isMeterHistoryByDayEnabled, value);
			}
		}

		public bool IsRegisterASEnabled {
			get {
				return _isRegisterASEnabled;
			}
			set {
				SetProperty(ref _isRegisterASEnabled, value);
			}
		}

		/// <summary>
		/// Created in the constructor and released in Dispose. CanExcelExport, HasSingleSuyongga,
		/// HasNoSuyongga and the grid event handlers read its Items or state.
		/// </summary>
		public ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel> SuyonggaMaintenanceHistoryListVM {
			get {
				return _suyonggaMaintenanceHistoryListVM;
			}
			set {
				SetProperty(ref _suyonggaMaintenanceHistoryListVM, value);
			}
		}

		/// <summary>
		/// When the grid holds exactly one row, reading this value returns that row no matter what
		/// was stored. Reading HasSingleSuyongga already writes through the setter, not this
		/// getter, so no loop arises.
		/// </summary>
		public HistoryBySuyonggaMaintenanceDtoViewModel SelectedSuyonggaMaintenanceHistory {
			get {
				if(HasSingleSuyongga) {
					_selectedSuyonggaMaintenanceHistory = SuyonggaMaintenanceHistoryListVM.RawItems.First();
				}

				return _selectedSuyonggaMaintenanceHistory;
			}
			set {
				SetProperty(ref _selectedSuyonggaMaintenanceHistory, value);
			}
		}

		/// <summary>
		/// 단일 Record 조회 결과?
		/// </summary>
		public bool HasSingleSuyongga {
			get {
				// Counts filtered Items, then picks from RawItems. Reading this property changes
				// the selection as a side effect whenever the count is 1.
				_hasSingleSuyongga = this.SuyonggaMaintenanceHistoryListVM.Items.Count == 1;

				if(_hasSingleSuyongga) {
					this.SelectedSuyonggaMaintenanceHistory = this.SuyonggaMaintenanceHistoryListVM.RawItems.First();
				}

				return _hasSingleSuyongga;
			}
		}

		/// <summary>
		/// 조회한 Record가 없음
		/// </summary>
		public bool HasNoSuyongga {
			get {
				// True for an empty grid; Items.Count is never negative, so <= 0 acts as == 0.
				return this.SuyonggaMaintenanceHistoryListVM.Items.Count <= 0;
			}
		}

		public PaginationQueryItemViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel> LastPageQueryParam {
			get {
				return _lastPageQueryParam;
			}
			set {
				SetProperty(ref _lastPageQueryParam, value);
			}
		}

		public bool IsProjectProhibitEnabled {
			get {
				return _isProjectProhibitEnabled;
			}
			set {
				SetProperty(ref _isProjectProhibitEnabled, value);
			}
		}

		public bool ShowMeterUnitWorkInfoManagementPopUp {
			get {
				return _showMeterUnitWorkInfoManagementPopUp;
			}

			set {
				SetProperty(ref _showMeterUnitWorkInfoManagementPopUp, value);
			}
		}
		public bool MeterUnitWorkInfoManagementPopUpStatusAsNew {
			get {
				return _meterUnitWorkInfoManagementPopUpStatusAsNew;
			}

			set {
				SetProperty(ref _meterUnitWorkInfoManagementPopUpStatusAsNew, value);
			}
		}

		/// <summary>
		/// 컬럼 선택 Command
		/// </summary>
		public ICommand SelectColumnCommand {
			// Each command is created lazily on the first read with its On/Can pair and cached in
			// its field.
			get {
				return _selectColumnCommand
					?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
			}
		}

		/// <summary>
		/// 관심그룹 적용 Command
		/// </summary>
		public ICommand ApplyInterestSuyonggaCommand {
			get {
				return _applyInterestSuyonggaCommand
					?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
			}
		}

		/// <summary>
		/// 조회건 메모조회
		/// </summary>
		public ICommand ShowMemoCommand {
			get {
				return _showMemoCommand
					?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
			}
		}

		/// <summary>
		/// 엑셀 export Command
		/// </summary>
		public ICommand ExcelExportCommand {
			get {
				return _excelExportCommand
					?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
			}
		}
		/// <summary>
		/// 조회 Command
		/// </summary>
		public ICommand QueryCommand {
			get {
				return _queryCommand
					?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
			}
		}

		/// <summary>
		/// 조회건 메모등록
		/// </summary>
		public ICommand RegisterMemoCommand {
			get {
				return _registerMemoCommand
					?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
			}
		}
		/// <summary>
		/// 선택건 AS접수
		/// </summary>
		public ICommand RegisterASCommand {
			get {
				return _registerASCommand
					?? ( _registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
			}
		}
		/// <summary>
		/// 선택건 AS이력 등록
		/// </summary>
		public ICommand RegisterASHistoryCommand {
			get {
				return _registerASHistoryCommand
					?? ( _registerASHistoryCommand = new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory));
			}
		}
		/// <summary>
		/// 일단위 수용가 검침이력
		/// </summary>
		public ICommand MeterHistoryByDayPerSuyonggaCommand {
			get {
				return _meterHistoryByDayPerSuyonggaCommand
					?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));
			}
		}
		/// <summary>
		/// 원격사업 지정금지: 현재 수용가 건에 대하여 원격사업 제외 처리
		/// </summary>
		public ICommand ProjectProhibitCommand {
			get {
				return _projectProhibitCommand
					?? (_projectProhibitCommand = new RelayCommand<object>(OnProjectProhibit, CanProjectProhibit));
			}
		}
		/// <summary>
		/// 수용가 정보변경이력조회
		/// </summary>
		public ICommand SuyonggaChangeHistoryCommand {
			get {
				return _suyonggaChangeHistoryCommand
					?? (_suyonggaChangeHistoryCommand = new RelayCommand<object>(OnSuyonggaChangeHistory, CanSuyonggaChangeHistory));
			}
		}
		/// <summary>
		/// 단말기 변경이력조회
		/// </summary>
		public ICommand RemoteUnitChangeHistoryCommand {
			get {
				return _remoteUnitChangeHistoryCommand
					?? (_remoteUnitChangeHistoryCommand = new RelayCommand<object>(OnRemoteUnitChangeHistory, CanRemoteUnitChangeHistory));
			}
		}
		public ICommand MaintenanceBoardDetailViewCommand {
			get {
				return _maintenanceBoardDetailViewCommand
					?? (_maintenanceBoardDetailViewCommand = new RelayCommand<object>(OnMaintenanceBoardDetailView, CanMaintenanceBoardDetailView));
			}
		}

		public ICommand ShowAttatchedFilesCommand {
			get {
				return _showAttatchedFilesCommand
					?? (_showAttatchedFilesCommand = new RelayCommand<object>(OnShowAttatchedFiles, CanShowAttatchedFiles));
			}
		}

		public ICommand ShowAttatchedFilesByMeterUnitCommand {
			get {
				return _showAttatchedFilesByMeterUnitCommand
					?? (_showAttatchedFilesByMeterUnitCommand = new RelayCommand<object>(OnShowAttatchedFilesByMeterUnit, CanShowAttatchedFilesByMeterUnit));
			}
		}

		#endregion


		#region < Command >

		/// <summary>
		/// Export needs at least one grid row. The same check guards both the button state and the
		/// start of OnExcelExport.
		/// </summary>
		private bool CanExcelExport(object obj) {
			if(this.SuyonggaMaintenanceHistoryListVM.Items.Count == 0) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Flow: ask for a file path, build one dictionary per grid row on a worker thread, order
		/// and tabulate them, add the customer name and number as extra header entries, and write
		/// the file inside the progress runner. Any exception is logged and swallowed.
		/// </summary>
		private async void OnExcelExport(object obj) {
			try {
				if(!CanExcelExport(obj)) {
					return;
				}

				// 로그 시작
				LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

				// 저장 경로 선택대화상자
				string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("수용가별종합정보_수용가정보", false);
				// An empty path means the save dialog was cancelled, so nothing is written.
				if(string.IsNullOrEmpty(filepath)) {
					return;
				}

				await RunActionInProgressAsync(async (progress) => {
					
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
					progress?.Report($"{Res.common_Excel}: " + Res.common_Begin);

					List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();

					// The per-row conversion runs on the thread pool. The list is filled only
					// inside that task and read only after it is awaited.
					await Task.Run(() => {
						foreach(var item in this.SuyonggaMaintenanceHistoryListVM.Items.Select(c => c.Payload)) {
							Dictionary<string, string> newdic = new Dictionary<string, string>();

							// Which columns each row produces is decided by ExcelConvertManager
							// for this menu type, not here.
							ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_수용가정보, newdic, item);
							dics.Add(newdic);
						}
					});

					// Rows are sorted by the value of the first pair each dictionary yields. For
					// example, first values "B", "A", "C" come out as A, B, C.
					System.Data.DataTable excelTable = ObvoTo.UtilExcel.ConvertToDataTable(dics.OrderBy(c => c.FirstOrDefault().Value).ToList());
					Dictionary<string, string> extraDictionary = new();
					// A null name or number becomes an empty string, so both extra header entries
					// are always present.
					extraDictionary.Add("수용가명", this.QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyName ?? "");
					extraDictionary.Add("수용가번호", this.QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyonggaNumber ?? "");

					var exportResult = ObvoTo.UtilExcel.PagingExcelExport(
											filepath,
											"수용가별종합정보_수용가정보", 
											extraDictionary, 
											excelTable, 
											true, 
											false, 
											false,
											"");
					progress?.Report($"{Res.common_Excel}: " + Res.common_End);
				}, "", true, false, false, true);
			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
				return;
			}
		}
			
		/// <summary>
		/// 조회 가능 여부
		/// </summary>
		private bool CanQuery(object obj) {
			return true;
		}

		/// <summary>
		/// Queries with the current QueryParameterVM, which passes QueryAsync's type check; errors
		/// inside are logged and not rethrown.
		/// </summary>
		private async void OnQuery(object obj) {
			try {
				// 파라미터 조건 검사
				if(!CanQuery(obj)) {
					return;
				}

				// 로그 
				LogUtil.AddLog($"조회: obj={obj}");

				await QueryAsync(QueryParameterVM);
			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 컬럼 선택 가능 여부
		/// </summary>
		private bool CanSelectColumn(object obj) {
			return true;
		}

		/// <summary>
		/// 컬럼 선택 팝업창 활성화 토글
		/// </summary>
		/// <param name="obj"></param>
		private void OnSelectColumn(object obj) {
			try {
				if(!CanSelectColumn(obj)) {
					return;
				}

				LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
				LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

				// Each run flips the column selector popup between shown and hidden.
				ColumnSelectorVisible = !ColumnSelectorVisible;

				var Tmp = ColumnSelectorVM.DataGridColumnFilterListVM;
			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 관심그룹 적용 가능 여부
		/// </summary>
		private bool CanApplyInterestSuyongga(object obj) {
			// The compare to true makes only an IsDirty of true enable the command. LoadAsync
			// resets IsDirty to false and re-notifies the command.
			if(IsDirty == true) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 관심그룹 적용
		/// </summary>
		/// <param name="obj"></param>
		private async void OnApplyInterestSuyongga(object obj) {
			try {
				if(!CanApplyInterestSuyongga(obj)) {
					return;
				}

				LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

				string errorLog = null;

				// Three cases: only removals are pending, so they are deleted directly on the
				// server; the add popup is showing, so the interest-group menu opens with both
				// lists; in any other state the command does nothing.
				if(HasOnlyRemoveItems) {
					LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

					// 관심그룹 삭제
					await RunActionInProgressAsync(async (progress) => {
						LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
						progress?.Report($"{Res.common_Delete}: " + Res.common_Begin);
						// Saves the remove list with SetType.DELETE and returns per-item success
						// and fail lists.
						var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove,
							SetType.DELETE, true, true, false);

						if(result.QueryResult.IsSuccess) {
							var successList = result.ResultData.SuccessList;
							var failList = result.ResultData.FailList;
							LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
							// A partial failure still counts as a call success. For example, 3
							// successes and 1 failure shows an alert with both counts and then
							// still sends the reload message.
							if (failList.Any())
							{
								BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
							}

							// [기본관리 > 마스터데이터 > 수용가정보] 메뉴타입(수용가 관심그룹 배경색 처리를 위하여)
							DataReloadRequestMessageWithTarget<MenuType> messageWithTarget = new DataReloadRequestMessageWithTarget<MenuType>(
								new List<MenuType> { MenuType.수용가별종합정보_수용가정보, MenuType.관심그룹 }.Distinct().ToList(), MenuType.수용가별종합정보_수용가정보);
							// This message lists this menu's own type, so the reload handler in
							// InitMessaging reloads this dialog after the delete.
							MessagingService.SendMessage(messageWithTarget);

						} else {
							// The alert text joins the call's ErrorLog, the result code with its
							// display code, and the reason, one per line.
							errorLog = result.ErrorLog + Environment.NewLine
								+ "- " + result.QueryResult.ResultCode + $"({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})" + Environment.NewLine
								+ "- " + result.QueryResult.Reason;

							LogUtil.AddLog(errorLog, LogType.ERROR);
							BeginInvoke(() => {
								DialogManager.Alert(Overlay, errorLog);
							});
						}

						progress?.Report($"{Res.common_Delete}: " + Res.common_End);
					}, Res.common_BookmarkSuyongga, true, false, false, true);
				} else if(ShowBookMarkGroupPopup) {
					// 관심그룹 추가or삭제
					var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
					// An empty union is raised as an exception, which the outer catch logs, so no
					// menu opens.
					if(bookmarkTargetItems.Count() <= 0) {
						throw new System.Reflection.TargetParameterCountException("bookmarkTargetItems count is 0");
					}

					LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

					// Opens the interest-group menu with this menu as the origin and the combined
					// add and remove items as its parameter. Union drops items that appear in both
					// lists, by the type's default equality.
					var uctrl = MainVM.RequestMenu(MenuType.관심그룹,
						null, false, null, MenuType.수용가별종합정보_수용가정보, bookmarkTargetItems);
				}
			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 조회건 메모조회
		/// </summary>
		private bool CanShowMemo(object obj) {
			// Accepts a non-empty collection of customers or a single customer; anything else,
			// including null, disables the command.
			if(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty()) {
				return true;
			}
			else if(obj is SuyonggaTotalInfoDtoViewModel) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 조회건 메모조회
		/// </summary>
		/// <param name="obj"></param>
		private async void OnShowMemo(object obj) {
			try {
				if(!CanShowMemo(obj)) {
					return;
				}

				LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

				var overlay = ParentViewModel as IOverlay ?? this.Overlay;

			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 조회건 메모등록
		/// </summary>
		private bool CanRegisterMemo(object obj) {
			// Only a non-empty collection of customers qualifies; a single item is not accepted
			// here.
			if(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 조회건 메모등록
		/// </summary>
		/// <param name="obj"></param>
		private async void OnRegisterMemo(object obj) {
			try {
				if(!CanRegisterMemo(obj)) {
					return;
				}

				LogUtil.AddLog($"메모등록: obj={obj}");

				//메모 수정 화면 호출
				var overlay = ParentViewModel as IOverlay ?? this.Overlay;

				if(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems) {
					// Opens memo registration with the received items as the menu parameter.
					var uctrl = await this.Overlay.RequestMenu(MenuType.수용가메모게시판_등록,
						null, false, null, MenuType.NONE, targetItems);
				}
				else {
					// 메모등록 선택건이 없다고 표시
					overlay?.ToastAsync(Res.common_NoSelectedItems);
				}
			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 선택건 AS접수
		/// </summary>
		private bool CanRegisterAS(object obj) {
			// AS접수 선택건이 없으면 비활성화 하지 않고, 메뉴진입 후 선택이 없다고 표시

			return true;
		}

		/// <summary>
		/// 선택건 AS접수
		/// </summary>
		/// <param name="obj"></param>
		private async void OnRegisterAS(object obj) {
			try {
				if(!CanRegisterAS(obj)) {
					return;
				}

				LogUtil.AddLog($"AS접수: obj={obj}");

				var overlay = ParentViewModel as IOverlay ?? this.Overlay;

				// CanRegisterAS always allows the command, so the no-customer case is handled here
				// with a toast instead of a disabled button.
				if(this.QueryParameterVM.SelectedSuyongga is not null) {
					// The menu takes a list, so the single selected customer is wrapped in a
					// one-item list and sent with edit mode NEW.
					var selectedItems = new List<SuyonggaTotalInfoDtoViewModel> { this.QueryParameterVM.SelectedSuyongga };

					var uctrl = await this.Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null,
						MenuType.NONE, (NeedCheck: selectedItems, NeedEditMode: EditModeType.NEW));

				}
				else {
					// AS접수 선택건이 없다고 표시
					overlay?.ToastAsync(Res.common_NoSelectedItems);
				}

			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 선택건 AS이력 등록
		/// </summary>
		private bool CanRegisterASHistory(object obj) {
			// AS이력 등록 선택건이 없으면 비활성화 하지 않고, 메뉴진입 후 선택이 없다고 표시

			return true;
		}

		/// <summary>
		/// 선택건 AS이력 등록
		/// </summary>
		/// <param name="obj"></param>
		private async void OnRegisterASHistory(object obj) {
			try {
				if(!CanRegisterASHistory(obj)) {
					return;
				}

				LogUtil.AddLog($"AS이력등록: obj={obj}");

				var overlay = ParentViewModel as IOverlay ?? this.Overlay;

				// Same as AS registration, but it opens the AS history menu; without a selected
				// customer it shows the same toast.
				if(this.QueryParameterVM.SelectedSuyongga is not null) {
					var selectedItems = new List<SuyonggaTotalInfoDtoViewModel> { this.QueryParameterVM.SelectedSuyongga };

					var uctrl = await this.Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, null, false, null,
						MenuType.NONE, (NeedCheck: selectedItems, NeedEditMode: EditModeType.NEW));
				}
				else {
					// AS이력 등록 선택건이 없다고 표시
					overlay?.ToastAsync(Res.common_NoSelectedItems);
				}

			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 일단위 수용가 검침이력
		/// </summary>
		private bool CanMeterHistoryByDayPerSuyongga(object obj) {
			if(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 일단위 수용가 검침이력
		/// </summary>
		private async void OnMeterHistoryByDayPerSuyongga(object obj) {
			try {
				if(!CanMeterHistoryByDayPerSuyongga(obj)) {
					return;
				}
				LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");
			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 원격사업 지정금지
		/// </summary>
		private bool CanProjectProhibit(object obj) {
			return true;
		}

		/// <summary>
		/// 원격사업 지정금지: 현재 수용가 건에 대하여 원격사업 제외 처리
		/// </summary>
		private async void OnProjectProhibit(object obj) {
			try {
				if(!CanProjectProhibit(obj)) {
					return;
				}
				LogUtil.AddLog($"원격사업 지정금지(현재 수용가에 대하여, 원격사업 제외 처리): obj={obj}");

				var overlay = ParentViewModel as IOverlay ?? this.Overlay;

				// Needs a selected customer whose SuyonggaInfo has a non-blank SuyPkMain;
				// otherwise a toast reports that nothing is selected.
				if(this.QueryParameterVM.SelectedSuyongga is not null 
					&& this.QueryParameterVM.SelectedSuyongga.SuyonggaInfo is not null
					&& !String.IsNullOrWhiteSpace(this.QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyPkMain)) {

					//설치상태가 철거/멸실인 수용가(설치변경요청 - 설치취소 진행해야 하는 수용가) 처리 분기
					BuildStatus buildStatus = this.QueryParameterVM.SelectedSuyongga.SuyonggaInfo.BuildStatus;
					// Build status decides the path: any status other than 설치완료 and AS점검 opens the
					// reason-registration menu, while those two statuses get the alert below
					// instead.
					if(buildStatus != BuildStatus.설치완료 && buildStatus != BuildStatus.AS점검) {
						var selectedItems = new List<SuyonggaTotalInfoDtoViewModel> { QueryParameterVM.SelectedSuyongga };

						// The menu receives the single customer, the 원격사업지정금지 flag, this menu as
						// the selected menu type, and NEW mode.
						ProjectProhibitSuyonggaQueryParameterDtoViewModel projectProhibitSuyonggaQueryParameterDtoViewModel
						= new(null) {
							SuyonggaTotalInfoList = selectedItems,
							ProjectProhibitStatus = RmProhibitFlag.원격사업지정금지,
							SelectedMenuType = MenuType.수용가별종합정보_수용가정보,
							EditMode = EditModeType.NEW
						};
						
						await this.Overlay.RequestMenu(MenuType.원격사업_지정금지_사유등록, null, false, null,
							MenuType.NONE, projectProhibitSuyonggaQueryParameterDtoViewModel);
					}
					else {
						//설치변경요청 - 설치취소 진행해야 하는 수용가(설치상태가 철거/멸실인 수용가)에 대해서는
						//'설치변경요청 - 설치취소' 진행 후 원격사업 지정금지 진행하도록 메시지 표시
						DialogManager.Alert(
							Overlay,
							"'설치관리 ➡\uFE0F 설치변경 요청관리 ➡\uFE0F 설치취소' 진행 후 원격사업 지정금지 가능합니다"
						);
					}

				}
				else {
					// 원격사업 지정금지: 선택건이 없다고 표시
					overlay?.ToastAsync(Res.common_NoSelectedItems);
				}
			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 수용가 정보변경이력조회
		/// </summary>
		private bool CanSuyonggaChangeHistory(object obj) {
			return true;
		}

		/// <summary>
		/// 수용가 정보변경이력조회
		/// </summary>
		private async void OnSuyonggaChangeHistory(object obj) {
			try {
				if(!CanSuyonggaChangeHistory(obj)) {
					return;
				}

				LogUtil.AddLog($"{Res.common_SuyonggaChangeHistory}: obj={obj}");

				var overlay = ParentViewModel as IOverlay ?? this.Overlay;

				// Opens the customer change-history menu with the selected customer as its
				// parameter.
				if(this.QueryParameterVM.SelectedSuyongga is not null) {
					var suyonggaTotalInfo = QueryParameterVM.SelectedSuyongga;

					MaintenanceManagementChangeHistoryQueryParameterDtoViewModel suyongParam = new(null) {
						SuyonggaTotalInfo = suyonggaTotalInfo,
					};										
					await this.Overlay.RequestMenu(MenuType.수용가_변동이력, null, false, null,
						MenuType.NONE, suyongParam);
				}
				else {
					// 선택건이 없다고 표시
					overlay?.ToastAsync(Res.common_NoSelectedItems);
				}

			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 단말기 변경이력조회
		/// </summary>
		private bool CanRemoteUnitChangeHistory(object obj) {
			return true;
		}

		/// <summary>
		/// 단말기 변경이력조회
		/// </summary>
		private async void OnRemoteUnitChangeHistory(object obj) {
			try {
				
				if(!CanRemoteUnitChangeHistory(obj)) {
					return;
				}

				LogUtil.AddLog($"{Res.common_RemoteUnitChangeHistory}: obj={obj}");

				var overlay = ParentViewModel as IOverlay ?? this.Overlay;

				if(this.QueryParameterVM.SelectedSuyongga is not null) {
					var suyonggaTotalInfo = QueryParameterVM.SelectedSuyongga;
					// A customer without RemoteUnitInfo or with a blank RemoteUnitKey gets a toast
					// and no history menu.
					if(suyonggaTotalInfo.RemoteUnitInfo is null || String.IsNullOrWhiteSpace(suyonggaTotalInfo.RemoteUnitInfo.RemoteUnitKey)) {
						overlay?.ToastAsync("설치된 단말기 정보가 없습니다");
					}
					else {
						MaintenanceManagementChangeHistoryQueryParameterDtoViewModel unitParam = new(null) {
							SuyonggaTotalInfo = suyonggaTotalInfo,
						};
						await this.Overlay.RequestMenu(MenuType.원격단말기_변동이력, null, false, null,
							MenuType.NONE, unitParam);
					}
				}
				else {
					// 단말기 변경이력조회 선택건이 없다고 표시
					overlay?.ToastAsync(Res.common_NoSelectedItems);
				}

			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}


		/// <summary>
		/// 유지관리게시판 상세보기
		/// </summary>
		private bool CanMaintenanceBoardDetailView(object obj) {
			// Enabled only by a non-empty collection of history rows; CellDoubleClick supplies a
			// one-row array.
			if(obj is IEnumerable<HistoryBySuyonggaMaintenanceDtoViewModel> targetItems && !targetItems.IsNullOrEmpty()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 유지관리게시판 상세보기
		/// </summary>
		/// <param name="obj"></param>
		private async void OnMaintenanceBoardDetailView(object obj) {
			try {

				if(!CanMaintenanceBoardDetailView(obj)) {
					return;
				}

				LogUtil.AddLog($"유지관리게시판 상세보기: obj={obj}");

				var overlay = ParentViewModel as IOverlay ?? this.Overlay;

				if(obj is IEnumerable<HistoryBySuyonggaMaintenanceDtoViewModel> targetHistoryItems) {
					// Only exactly one row is accepted. For example, two rows passed together get
					// the single-item toast and nothing opens.
					if(targetHistoryItems.IsNullOrEmpty()) {
						overlay?.ToastAsync(Res.common_NoSelectedItems);
						return;
					}
					else if(targetHistoryItems.Count() > 1) {
						overlay?.ToastAsync(Res.common_SelectSingleItemOnly);
						return;
					}

					var selectedHistory = targetHistoryItems.FirstOrDefault();
					// The customer comes from the query parameter, not from the history row, so it
					// may be null when none was loaded.
					var selectedSuyongga = QueryParameterVM.SelectedSuyongga;

					if(selectedHistory is not null) {
						var key = selectedHistory.MaintenanceKey;

						// MngType picks the target menu: AS types open the AS detail view, 설비_함_교체
						// and 설비_밸브_교체 open facility work in MODIFY mode, 현장정보_재등록 opens
						// re-registration details, and every other type opens the general
						// maintenance-board detail.
						var dataType = selectedHistory.MngType;
						var dataMemo = selectedHistory.MngNote;

						// These default keys from the customer apply only to the re-registration
						// branch, which overwrites both with the history row's values.
						var suyongKey = selectedSuyongga?.SuyonggaInfo?.SuyPkMain;
						var reregistKey = selectedSuyongga?.ReRegistSiteInfo?.ReRegistKey;

						//'설치(계량기+단말기) 완료', '유지관리 - 설치 완료', '수용가 정보 등록'
						if(dataType == MngType.AS요청 ||
							dataType == MngType.AS승인 ||
							dataType == MngType.AS거절 ||
							dataType == MngType.AS처리 ||
							dataType == MngType.AS이력) {

							// The AS detail menu gets the customer both as a one-item list and as
							// a single target, plus the row's maintenance key.
							var suyonggaList = new List<SuyonggaTotalInfoDtoViewModel> { selectedSuyongga };
							AfterServiceItemDetailViewQueryParameterDtoViewModel asParam = new(null) {
								TargetSuyonggaInfoList = suyonggaList,
								TargetSuyonggaInfo = selectedSuyongga,
								MaintenanceKey = key
							};
							await this.Overlay.RequestMenu(MenuType.AS요청게시판_상세, null, false, null,
								MenuType.NONE, asParam);
							return;
						}
						//철거 완료, 멸실 완료
						else if(dataType == MngType.설비_함_교체 || dataType == MngType.설비_밸브_교체) {

							var mngUnitStr = selectedSuyongga.SuyonggaInfo?.SuyName + "/" + selectedSuyongga.MeterUnitInfo?.MeterUnitId + "/" + selectedSuyongga.MeterUnitInfo?.MeterUnitKey;
							// A new total-info object is built from DeepCopy results of each
							// customer part. CityCdInfo is assigned as it stands, without
							// DeepCopy.
							SuyonggaTotalInfoDtoViewModel tmpSuyonggaTotalInfoDtoViewModel =
								new SuyonggaTotalInfoDtoViewModel(null) {
									CityCdInfo = selectedSuyongga.CityCdInfo,
									SuyonggaInfo = selectedSuyongga.SuyonggaInfo?.DeepCopy(),
									HistoryBySuyonggaMaintenance = selectedSuyongga.HistoryBySuyonggaMaintenance?.DeepCopy(),
									MeterUnitInfo = selectedSuyongga.MeterUnitInfo?.DeepCopy(),
									MeterModelInfo = selectedSuyongga.MeterModelInfo?.DeepCopy(),
									MeterManInfo = selectedSuyongga.MeterManInfo?.DeepCopy(),
									MeterCaliberInfo = selectedSuyongga.MeterCaliberInfo?.DeepCopy(),
									ProjectCompanyInfoByMeterUnit = selectedSuyongga.ProjectCompanyInfoByMeterUnit?.DeepCopy(),
									HistoryByMeterUnitMaintenance = selectedSuyongga.HistoryByMeterUnitMaintenance?.DeepCopy(),
									SuyonggaPhotoOutputItem = selectedSuyongga.SuyonggaPhotoOutputItem?.DeepCopy(),
									SuyonggaPhotoOutputItem2 = selectedSuyongga.SuyonggaPhotoOutputItem2?.DeepCopy()
								};

							// IsDataOut is true only when SuyonggaPhotoOutputItem2 exists and its
							// SaveStatus is 완료; a null item or any other status gives false.
							bool IsDataOut = tmpSuyonggaTotalInfoDtoViewModel.SuyonggaPhotoOutputItem2?.SaveStatus switch {
								ImgOutStatus.미완료 => (false),
								ImgOutStatus.완료 => (true),
								_ => (false)
							};
							// Creates a history object when the copy has none, so the three
							// assignments below always have a target.
							if(tmpSuyonggaTotalInfoDtoViewModel.HistoryBySuyonggaMaintenance is null) {
								tmpSuyonggaTotalInfoDtoViewModel.HistoryBySuyonggaMaintenance = new HistoryBySuyonggaMaintenanceDtoViewModel(tmpSuyonggaTotalInfoDtoViewModel);
							}

							// The copy's history takes the clicked row's key, type and note, and
							// the facility menu reads its FacilityType and Memo from those values.
							tmpSuyonggaTotalInfoDtoViewModel.HistoryBySuyonggaMaintenance.MaintenanceKey = key;
							tmpSuyonggaTotalInfoDtoViewModel.HistoryBySuyonggaMaintenance.MngType = dataType;
							tmpSuyonggaTotalInfoDtoViewModel.HistoryBySuyonggaMaintenance.MngNote = dataMemo;

							MeterUnitFacilityWorkQueryParameterDtoViewModel muParam = new(null) {
								SuyonggaTotalInfo = tmpSuyonggaTotalInfoDtoViewModel,
								FacilityType = tmpSuyonggaTotalInfoDtoViewModel.HistoryBySuyonggaMaintenance?.MngType,
								IsDataOut = IsDataOut,
								Memo = tmpSuyonggaTotalInfoDtoViewModel.HistoryBySuyonggaMaintenance?.MngNote,
								EditMode = EditModeType.MODIFY
							};
							await this.Overlay.RequestMenu(MenuType.계량기_설비작업_등록, null, false, null,
								MenuType.NONE, muParam);

						}
						//민원(해소)접수
						else if(dataType == MngType.현장정보_재등록) {
							// Re-registration uses the history row's own SuyPkMain and
							// MaintenanceKey, the second one passed as ReRegistKey.
							suyongKey = selectedHistory.SuyPkMain;
							reregistKey = selectedHistory.MaintenanceKey;

							var reReigstSiteInfoQueryParameterDtoViewModel = new ReRegistSiteInfoQueryParameterDtoViewModel(null) {
								EditMode = EditModeType.NEW,
								TargetSuyonggaInfo = selectedSuyongga,
								SuyPkMain = suyongKey,
								ReRegistKey = reregistKey,
								IsForRegist = false
							};

							await this.Overlay.RequestMenu(MenuType.현장정보_재등록_상세보기, null, false, null,
								MenuType.NONE, reReigstSiteInfoQueryParameterDtoViewModel);
						}
						else {
							// The fallback for all remaining MngType values opens the general
							// detail view with the customer, key and type.
							DetailViewMaintenanceBoardItemQueryParameterDtoViewModel receptionParamResult = new(null) {
								SuyonggaTotalInfo = selectedSuyongga,
								MaintenanceKey = key,
								MngType = dataType
							};

							await this.Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, null, false, null,
								MenuType.NONE, receptionParamResult);
						}
					}
					else {
						overlay?.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
					}
				}
				else {
					// 선택건이 없다고 표시
					overlay?.ToastAsync(Res.common_NoSelectedItems);
				}

			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// Accepts only the remote-unit photo panel, the one given this command in the constructor.
		/// </summary>
		private bool CanShowAttatchedFiles(object obj) {
			if(obj is SubPanelItemPanelPictureByRemoteUnitViewModel) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Flow: require thumbnails and a selected file; fill an image viewer with thumbnail
		/// copies; query the full images by the selected file's CustomKey; replace the list on
		/// success; then open IMAGE_VIEW at the same file, or alert on error.
		/// </summary>
		private async void OnShowAttatchedFiles(object obj) {
			try {
				// 파라미터 검사
				if(!CanShowAttatchedFiles(obj)) {
					return;
				}

				LogUtil.AddLog($"첨부파일 보기(단말기): obj={obj}");

				string errorLog = null;
				var overlay = ParentViewModel as IOverlay ?? this.Overlay;
				if(obj is SubPanelItemPanelPictureByRemoteUnitViewModel targetItems) {
					// With no thumbnails for the customer there is nothing to open, so a toast is
					// shown and the method returns.
					if(targetItems.SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty()) {
						overlay?.ToastAsync("파일 목록이 없습니다!");
						return;
					}

					FileInfoViewModel selectedFileItem = targetItems.AttatchedFileSelected;
					// No picked file means nothing happens and no message is shown.
					if(selectedFileItem != null) {
						string key = selectedFileItem.FileKey;
						string selectedFileGroupKey = selectedFileItem.CustomKey;

						// Falls back to false when MainVM is null.
						bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
						FileItemsViewModel attatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null,
								true, null, false, isFileSizeShrinkDisabled, this) {
							TitleText = "이미지보기",
							Title = "",
							MainItemTitle = "사진설명",
							IsConstraintGuideEnabled = false,
							IsFileDeleteEnabled = false,
							IsFileDownloadEnabled = true,
							IsFileCheckAllEnabled = true,
							IsFileCheckEnabled = true,
							OkContents = Res.common_Download,
							CancelContents = Res.common_Exit,
						};
						// Cleared first so the viewer starts with only the thumbnail copies added
						// below.
						attatchedFilesVM.FileRawDataList.Clear();

						//기존 이미지 파일 리스트 Clone
						var cloneThumbList = new List<FileInfoViewModel>();
						foreach(var item in targetItems.SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList) {
							cloneThumbList.Add(item.DeepCopy());
						}

						// The thumbnail copies stay in the viewer until a successful query
						// replaces them. On an error the viewer is not opened.
						attatchedFilesVM.FileRawDataList.AddRange(cloneThumbList);
						await overlay?.RunActionInProgressAsync(async (progress) => {
							LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

							progress?.Report($"{Res.common_OnQuery}" + ": " + Res.common_Begin);

							// CustomKey is sent as a file group key, so the query returns every
							// image in the selected file's group.
							var result = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(
										SuyonggaMaintenanceImgSearchType.FILE_GROUP_KEY, // 이미지 파일
										selectedFileGroupKey);

							var rr = result.QueryResult;
							if(rr.IsSuccess) {
								var queryResultDTO = result.ResultData;
								if(queryResultDTO != null) {
									var histBySuyongga = queryResultDTO.HistoryBySuyonggaMaintenance;
									var thumbnailList = queryResultDTO.HistoryBySuyonggaMaintenanceThumbnailList;
									var imgList = queryResultDTO.HistoryBySuyonggaMaintenanceImageList;

									var thumbCount = thumbnailList?.Count() ?? 0;
									var fileCount = imgList?.Count() ?? 0;
									LogUtil.AddLog($"thumbCount={thumbCount} / fileCount={fileCount}", LogType.DEBUG);

									attatchedFilesVM.FileRawDataList.Clear();
									// The viewer's capacity equals the number of images returned,
									// which is 0 when the image list is null.
									attatchedFilesVM.MaxFileItemsCapacity = fileCount;
									if(!imgList.IsNullOrEmpty()) {
										attatchedFilesVM.FileRawDataList.AddRange(imgList);
									}
									// The selection is found again by FileKey in the new list. If
									// the full list has no such key, the viewer opens with a null
									// selected item.
									selectedFileItem = attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedFileItem.FileKey);
								}
								else {
									errorLog = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
								}
							}
							else {
								// Without a server ErrorLog, the text starts with a newline
								// followed by the code and reason. With one, ErrorLog appears
								// before and after a dashed separator, followed by the code and
								// reason.
								errorLog = result.ErrorLog;
								if(string.IsNullOrWhiteSpace(errorLog)) {
									errorLog = $"{errorLog}{Environment.NewLine}" + "- " + rr.ResultCode + $"({Res.common_ErrorCode}: {rr.ResultErrorCodeDisplay})" + Environment.NewLine
										+ "- " + rr.Reason;
								}
								else {
									errorLog = $"{errorLog}{Environment.NewLine}" + "---------------" + $"{Environment.NewLine}{errorLog}{Environment.NewLine}" + "- " + rr.ResultCode + $"({Res.common_ErrorCode}: {rr.ResultErrorCodeDisplay})" + Environment.NewLine
										+ "- " + rr.Reason;
								}
							}

							progress?.Report($"{Res.common_OnQuery}" + ": " + Res.common_End);
						}, Res.common_OnQuery, true, false, false, true);

						if(!string.IsNullOrWhiteSpace(errorLog)) {
							// Busy is cleared before the alert, since the progress runner has
							// already finished.
							IsBusy = false;
							LogUtil.AddLog(errorLog, LogType.ERROR);
							DialogManager.Alert(Overlay, errorLog);
						}
						else {
							// A successful query that returned no images ends with a toast instead
							// of an empty viewer.
							if(attatchedFilesVM.FileRawDataList.IsNullOrEmpty()) {
								overlay?.ToastAsync("파일 목록이 없습니다!");
								return;
							}
							else {
								await this.Overlay.RequestMenu(MenuType.IMAGE_VIEW,
									attatchedFilesVM, false, null, MenuType.NONE, selectedFileItem);
								// The viewer is disposed once RequestMenu completes, so each run
								// builds a fresh one.
								attatchedFilesVM?.Dispose();
								attatchedFilesVM = null;
							}
						}
					}
				}
				else {
					overlay?.ToastAsync("첨부 파일이 없습니다!");
					return;
				}
			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// Accepts only the meter-unit photo panel.
		/// </summary>
		private bool CanShowAttatchedFilesByMeterUnit(object obj) {
			if(obj is SubPanelItemPanelPictureByMeterUnitViewModel) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Mirrors OnShowAttatchedFiles, but reads the meter-unit thumbnail list. The image query
		/// uses the same search type and group-key lookup.
		/// </summary>
		private async void OnShowAttatchedFilesByMeterUnit(object obj) {
			try {
				// 파라미터 검사
				if(!CanShowAttatchedFilesByMeterUnit(obj)) {
					return;
				}

				LogUtil.AddLog($"첨부파일 보기(계량기): obj={obj}");

				string errorLog = null;
				var overlay = ParentViewModel as IOverlay ?? this.Overlay;
				if(obj is SubPanelItemPanelPictureByMeterUnitViewModel targetItems) {
					// Checks the meter-unit thumbnail list, not the remote-unit one.
					if(targetItems.SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.IsNullOrEmpty()) {
						overlay?.ToastAsync("파일 목록이 없습니다!");
						return;
					}

					FileInfoViewModel selectedFileItem = targetItems.AttatchedFileSelected;
					if(selectedFileItem != null) {
						string key = selectedFileItem.FileKey;
						string selectedFileGroupKey = selectedFileItem.CustomKey;

						bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
						FileItemsViewModel attatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null,
								true, null, false, isFileSizeShrinkDisabled, this) {
							TitleText = "이미지보기",
							Title = "",
							MainItemTitle = "사진설명",
							IsConstraintGuideEnabled = false,
							IsFileDeleteEnabled = false,
							IsFileDownloadEnabled = true,
							IsFileCheckAllEnabled = true,
							IsFileCheckEnabled = true,
							OkContents = Res.common_Download,
							CancelContents = Res.common_Exit,
						};
						attatchedFilesVM.FileRawDataList.Clear();

						//기존 이미지 파일 리스트 Clone
						var cloneThumbList = new List<FileInfoViewModel>();
						// The copies come from the meter-unit thumbnails and are shown until the
						// full images replace them.
						foreach(var item in targetItems.SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList) {
							cloneThumbList.Add(item.DeepCopy());
						}

						attatchedFilesVM.FileRawDataList.AddRange(cloneThumbList);
						await overlay?.RunActionInProgressAsync(async (progress) => {
							LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

							progress?.Report($"{Res.common_OnQuery}" + ": " + Res.common_Begin);

							var result = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(
										SuyonggaMaintenanceImgSearchType.FILE_GROUP_KEY, // 이미지 파일
										selectedFileGroupKey);

							var rr = result.QueryResult;
							if(rr.IsSuccess) {
								var queryResultDTO = result.ResultData;
								if(queryResultDTO != null) {
									var histBySuyongga = queryResultDTO.HistoryBySuyonggaMaintenance;
									var thumbnailList = queryResultDTO.HistoryBySuyonggaMaintenanceThumbnailList;
									var imgList = queryResultDTO.HistoryBySuyonggaMaintenanceImageList;

									var thumbCount = thumbnailList?.Count() ?? 0;
									var fileCount = imgList?.Count() ?? 0;
									LogUtil.AddLog($"thumbCount={thumbCount} / fileCount={fileCount}", LogType.DEBUG);

									attatchedFilesVM.FileRawDataList.Clear();
									// Capacity is set to the returned image count, 0 when none,
									// before the list is refilled.
									attatchedFilesVM.MaxFileItemsCapacity = fileCount;
									if(!imgList.IsNullOrEmpty()) {
										attatchedFilesVM.FileRawDataList.AddRange(imgList);
									}
									// The viewer's start item is found again by FileKey in the
									// newly loaded images, or is null when absent.
									selectedFileItem = attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedFileItem.FileKey);
								}
								else {
									errorLog = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
								}
							}
							else {
								errorLog = result.ErrorLog;
								if(string.IsNullOrWhiteSpace(errorLog)) {
									errorLog = $"{errorLog}{Environment.NewLine}" + "- " + rr.ResultCode + $"({Res.common_ErrorCode}: {rr.ResultErrorCodeDisplay})" + Environment.NewLine
										+ "- " + rr.Reason;
								}
								else {
									errorLog = $"{errorLog}{Environment.NewLine}" + "---------------" + $"{Environment.NewLine}{errorLog}{Environment.NewLine}" + "- " + rr.ResultCode + $"({Res.common_ErrorCode}: {rr.ResultErrorCodeDisplay})" + Environment.NewLine
										+ "- " + rr.Reason;
								}
							}

							progress?.Report($"{Res.common_OnQuery}" + ": " + Res.common_End);
						}, Res.common_OnQuery, true, false, false, true);

						// Any query error goes to the log and an alert, and the viewer is not
						// opened.
						if(!string.IsNullOrWhiteSpace(errorLog)) {
							IsBusy = false;
							LogUtil.AddLog(errorLog, LogType.ERROR);
							DialogManager.Alert(Overlay, errorLog);
						}
						else {
							if(attatchedFilesVM.FileRawDataList.IsNullOrEmpty()) {
								overlay?.ToastAsync("파일 목록이 없습니다!");
								return;
							}
							else {
								// Opens the viewer at the selected file and disposes it once the
								// menu call completes.
								await this.Overlay.RequestMenu(MenuType.IMAGE_VIEW,
									attatchedFilesVM, false, null, MenuType.NONE, selectedFileItem);
								attatchedFilesVM?.Dispose();
								attatchedFilesVM = null;
							}
						}
					}
				}
				else {
					overlay?.ToastAsync("첨부 파일이 없습니다!");
					return;
				}
			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
			}
		}

		#endregion


		#region < Method >

		/// <summary>
		/// Adds nothing to the base initialization.
		/// </summary>
		public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
			base.InitiaizeVM(caller);
		}

		/// <summary>
		/// Reset comes first: the dirty state is cleared and the apply command re-evaluated, and
		/// only then is the customer applied and queried. Any text left in LogStr at the end is
		/// logged and alerted.
		/// </summary>
		public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
			await base.LoadAsync(loadParam, caller);
			// Clears pending dirty messages so the apply command starts disabled after each load.
			IsDirtyMessageList = [];
			IsDirty = false;
			// The null check covers a command that has not been created yet, in which case nothing
			// needs notifying.
			_applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

			// Only this parameter type loads a customer; any other value, including null, takes
			// the error branch below.
			if(loadParam is SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel loadParams) {
				// The same customer object goes to the query parameter, read by the commands, and
				// to the side panel, which displays it.
				this.QueryParameterVM.SelectedSuyongga = loadParams.SelectedSuyongga;
				this.SubPanelVM.SuyonggaTotalInfo = loadParams.SelectedSuyongga;

				if(SubPanelVM.RemoteUnitOnSitePictureInfoItemVM != null) {
					if(!SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty()) {
						// Takes the latest SaveTime among the photos. For example, of three photos
						// the most recently saved one supplies the yyyy-MM-dd subtitle; with no
						// photos the subtitle is cleared.
						DateTime RecentSaveTime = SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.Select(i => i.SaveTime).OrderByDescending(i => i).FirstOrDefault();
						SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = $"(최근 등록일시: {RecentSaveTime:yyyy-MM-dd})";
					}
					else {
						SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = null;
					}
				}

				// Same subtitle rule for the meter-unit photo panel, using its own thumbnail list.
				if(SubPanelVM.MeteringUnitOnSitePictureInfoItemVM != null) {
					if(!SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.IsNullOrEmpty()) {
						DateTime RecentSaveTime = SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.Select(i => i.SaveTime).OrderByDescending(i => i).FirstOrDefault();
						SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.SubTitle = $"(최근 등록일시: {RecentSaveTime:yyyy-MM-dd})";
					}
					else {
						SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.SubTitle = null;
					}
				}

				//조회조건: 검색기간 설정
				if(loadParams.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null) {
					// Copies the caller's start and end dates only when the caller supplied an
					// extra filter item; otherwise the three-year default from the constructor
					// stays.
					QueryFilterBaseDtoViewModel filterItem = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
					filterItem.StartDate = loadParams.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
					filterItem.EndDate = loadParams.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
				}
				
				// loadParam only has to pass QueryAsync's type check; the query itself is sent
				// with this.QueryParameterVM.
				await QueryAsync(loadParam);
			}
			else {
				// The mismatch is appended to LogStr, after a dashed separator when LogStr already
				// has text, so earlier messages are kept.
				var msg = $"loadParam type mismatch: {loadParam}";
				if(string.IsNullOrWhiteSpace(LogStr)) {
					LogStr = msg ?? string.Empty;
				}
				else {
					LogStr = LogStr + Environment.NewLine + "---------------" + Environment.NewLine + msg;
				}
			}

			// QueryAsync clears LogStr in its finally block, so on the query path this check finds
			// text only if something set it after the query.
			if(!string.IsNullOrWhiteSpace(LogStr)) {
				LogUtil.AddLog(LogStr, LogType.ERROR);
				DialogManager.Alert(Overlay, LogStr);
			}
		}

		public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
			// The argument is ignored and the stored LoadParam is reused, so the reload message
			// handler can call this without one.
			await base.ReLoadAsync(this.LoadParam, caller);
		}

		
		public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
			base.InitMessaging(caller);

			// Replaces the messaging service chosen by base initialization with the shared
			// MessagingManager instance.
			this.MessagingService = MessagingManager.Instance;

			#region < 수용가 정보 리로드 >

			this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(
				recipient: this, handler: async (recipient, message) => {
					// Reloads only when this menu type is listed as a target, as in the message
					// sent after a bookmark delete.
					if(message != null && message.TargetList.Contains(MenuType.수용가별종합정보_수용가정보)) {
						LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
						await this.ReLoadAsync();
					}
				}
			);
			#endregion

			#region < 다중 선택 >

			this.MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(
				recipient: this, handler: async (recipient, message) => {
					if(message != null) {
						var targetMenus = message.TargetMenus;
						var SuyonggaInfoList = message.Items;

						// Messages aimed at this menu are logged only; no selection state changes
						// here.
						if(targetMenus.Contains(MenuType.수용가별종합정보_수용가정보)) {
							LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
						}
					}
				}
			);
			#endregion
		}
		
		/// <summary>
		/// Disposal runs before base.Destroyed.
		/// </summary>
		public override void Destroyed() {
			Dispose();
			base.Destroyed();
		}

		/// <summary>
		/// Releases resources in this order: the seven grid handlers, each photo panel's attached
		/// files, the side panel, the grid, the query parameter, and both message registrations.
		/// disposedValue skips the cleanup on a repeat call, while base.Dispose still runs every
		/// time.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(!disposedValue) {
				if(disposing) {
					// unhook event
					WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.RunCompleted), RunCompleted);
					WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemsLoaded), ItemsLoaded);
					WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemCollectionChanged), ItemCollectionChanged);
					WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemSelectionChanged), ItemSelectionChanged);
					WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemCheckedChanged), ItemCheckedChanged);
					WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
					WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.CellDoubleClick), CellDoubleClick);

					if(this.SubPanelVM is not null) {
						if(SubPanelVM?.RemoteUnitOnSitePictureInfoItemVM is not null) {
							if(!SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty()) {
								// The count is taken once before the loop, and ElementAtOrDefault
								// gives null for any index past the end, so a missing element is
								// skipped.
								for(int idx = SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.Count(), itidx = 0; itidx < idx; itidx++) {
									var sFile = SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(itidx);
									if(sFile is not null) {
										sFile.Dispose();
										sFile = null;
									}
								}
							}
							// The list is cleared only after each file in it has been disposed.
							SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
						}
						if(SubPanelVM?.MeteringUnitOnSitePictureInfoItemVM is not null) {
							if(!SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty()) {
								for(int idx = SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.Count(), itidx = 0; itidx < idx; itidx++) {
									var sFile = SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(itidx);
									if(sFile is not null) {
										sFile.Dispose();
										sFile = null;
									}
								}
							}
							// Same cleanup for the meter-unit photo panel's files.
							SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
						}

						SubPanelVM?.Dispose();
						SubPanelVM.SuyonggaTotalInfo = null;
						SubPanelVM = null;
					}

					// The grid is disposed after its handlers were removed above.
					if(this.SuyonggaMaintenanceHistoryListVM is not null) {
						this.SuyonggaMaintenanceHistoryListVM?.Dispose();
						this.SuyonggaMaintenanceHistoryListVM = null;
					}

					if(QueryParameterVM is not null) {
						this.QueryParameterVM = null;
					}

					// Matches the two registrations made in InitMessaging, so this instance stops
					// receiving reload and multi-select messages.
					MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
					MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// 창 닫기 호출 시 OnCloseRequested에서 Cancel 처리가 없다면,
		/// ViewModelMain.CloseOverlay(uctrl, isOk) 에서
		/// Uctrl에 대한 IsOpen = false 로 처리, DialogContent.OverlyControl에서 SetOverlayParams(IOverlay overlay)을 해지하게 됨
		/// </summary>
		protected override void OnCloseRequested() {
			base.OnCloseRequested();
		}
		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////////////////////////////
		#region < 비동기 >

		/// <summary>
		/// 수용가 유지관리 이력 조회
		/// </summary>
		public async Task QueryAsync(object loadParam) {

			// A parameter of the wrong type only adds to LogStr. A matching one runs a first-page
			// query through the grid inside the progress runner. In both cases LogStr is alerted,
			// and the finally block clears LogStr and IsBusy.
			try {
				// This check is the only use of loadParam; the page request below is built from
				// this.QueryParameterVM.
				if(!(loadParam is SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel)) {
					string msg = $"loadParam type mismatch: {loadParam}";
					if(string.IsNullOrWhiteSpace(LogStr)) {
						LogStr = msg ?? string.Empty;
					}
					else {
						LogStr = LogStr + Environment.NewLine + "---------------" + Environment.NewLine + msg;
					}
				}
				else {
					await RunActionInProgressAsync(async (progress) => {
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

						progress?.Report(Res.common_Begin ?? string.Empty);

						// Builds a DesignatedPage request with the fixed arguments 0, 1 and 100
						// around the current query parameter, and stores it as the last request.
						this.LastPageQueryParam = new PaginationQueryItemViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM) {
							AsAsync = false
						};
						await Task.Run(() => {
							// The page query command runs on a thread-pool thread. When the page
							// arrives, ItemsLoaded replaces LastPageQueryParam with the grid's own
							// parameter.
							SuyonggaMaintenanceHistoryListVM.PageQueryCommand.Execute(LastPageQueryParam);
						});
						progress?.Report(Res.common_End ?? string.Empty);
					}, Res.common_OnQuery, true, false, false, true);

			
				}

				// Any text in LogStr, including text set before this call such as by
				// base.LoadAsync, is logged and alerted here.
				if(!string.IsNullOrWhiteSpace(LogStr)) {
					IsBusy = false;
					LogUtil.AddLog(LogStr, LogType.ERROR);
					DialogManager.Alert(Overlay, LogStr);
				}

			} catch(Exception ex) {
				LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
				IsBusy = false;
			} finally {
				// Every exit clears LogStr and the busy flag, so the next load or query starts
				// with no leftover error text.
				LogStr = "";

				IsBusy = false;
			}
		}

		/// <summary>
		/// 작업이 완료되었을 때.
		/// </summary>
		private void RunCompleted(object sender, RunResultEventArgs e) {
			// A successful result needs no action; on failure only the result's Reason is shown.
			LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
			var runSaveResult = e.RunResult;
			if(!runSaveResult.IsSuccess) {
				string errLog = runSaveResult.Reason;

				// BeginInvoke를 통하여 MainThread에서 호출되도록 함.
				BeginInvoke(() => {
					DialogManager.Alert(Overlay, errLog);
				});
			}
		}


		/// <summary>
		/// 데이터 로드 완료
		///     최초 제공 데이터 / 무한 스크롤에 의한 추가 데이터 로드
		/// </summary>
		private void ItemsLoaded(object sender, EventArgs e) {

			LogUtil.AddLog($"ItemsLoaded / {this.SuyonggaMaintenanceHistoryListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			// Stores the grid's latest page request and shows the loaded row count. For example,
			// 40 rows give "신규 데이터 로드: 40항목 / " plus AttachedData when the grid has attached data.
			if(this.SuyonggaMaintenanceHistoryListVM != null) {
				var itemsCount = this.SuyonggaMaintenanceHistoryListVM.Items.Count();

				// Keeps LastPageQueryParam in step with the page the grid actually loaded,
				// including pages loaded by scrolling.
				if(this.SuyonggaMaintenanceHistoryListVM?.PageQueryDelegateParameter != null) {
					var lastPageQueryParam = this.SuyonggaMaintenanceHistoryListVM.PageQueryDelegateParameter;
					this.LastPageQueryParam = lastPageQueryParam;
				}

				this.SuyonggaMaintenanceHistoryListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(this.SuyonggaMaintenanceHistoryListVM.AttachedData != null ? "AttachedData" : null)} ";
			}
		}

		/// <summary>
		/// Logs collection changes only; no state here depends on them.
		/// </summary>
		private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			var vw = this.SuyonggaMaintenanceHistoryListVM.ItemCollectionView;
			if(vw != null) {
				LogUtil.AddLog($"ItemCollectionChanged / Total Count: {vw.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
			}
		}


		/// <summary>  데이터 행 선택 변경됨(Raw Items 의 선택된 인스턴스)	
		/// MultiSelect ... DataGrid의 행 선택 변경 시 발생
		/// </summary>
		private void ItemSelectionChanged(object sender, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e) {
			LogUtil.AddLog($"ItemSelectionChanged / {this.SuyonggaMaintenanceHistoryListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
			
			// Only the first selected row is used. With no selected row, the pagination text and
			// the selection stay as they were.
			var selectedItem = e.Items.FirstOrDefault();

			if(selectedItem != null) {
				// The status line shows the row's key and type separated by a slash.
				this.SuyonggaMaintenanceHistoryListVM.PaginationInfo = $"{selectedItem.Payload.MaintenanceKey}/{selectedItem.Payload.MngType}";

				this.SelectedSuyonggaMaintenanceHistory = selectedItem.Payload;
			}
		}

		/// <summary>
		/// 데이터 행 체크 변경됨: 체크된 항목의 관리유형 집계 표시
		/// </summary>
		private void ItemCheckedChanged(object sender, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e) {
			LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

			// Replaces the status line with a summary of the MngType values of every checked row,
			// built by AggregatedPrint with a comma separator.
			this.SuyonggaMaintenanceHistoryListVM.PaginationInfo = this.SuyonggaMaintenanceHistoryListVM.CheckedItems
				.Select(i => i.Payload.MngType)
				.AggregatedPrint(false, ",", 1, "항목");
		}

		/// <summary>
		/// 셀 더블클릭: 유지관리게시판 상세보기
		/// </summary>
		private void CellDoubleClick(object sender, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellDoubleClickEventArgs e) {
			// Opens the maintenance detail for the double-clicked row by sending a one-row array
			// through MaintenanceBoardDetailViewCommand. Nothing happens when the first cell is
			// invalid or the column is a template column.
			LogUtil.AddLog($"CellDoubleClick / {this.SuyonggaMaintenanceHistoryListVM.SelectionMode} / {this.SuyonggaMaintenanceHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
			
			// The overlay is taken from the parent when the parent implements IOverlay, and from
			// this instance otherwise.
			var overlay = ParentViewModel as IOverlay ?? this.Overlay;

			var rowItem = e.RowItem;

			var cell = e.Cells.FirstOrDefault();
			if(cell.IsValid) {
				var column = cell.Column;
				var item = cell.Item;

				bool isFrozen = column.IsFrozen;
				int displayIndex = column.DisplayIndex;
				object displanName = column.Header ?? "TemplateCol";

				LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
				// Template columns are skipped, so a double click on them does not open the detail
				// view.
				if(column is not DataGridBindingTemplateColumn && rowItem is not null) {
					LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName=" + rowItem?.MaintenanceKey);
					var suyonggaInfo = this.QueryParameterVM.SelectedSuyongga;
					if(rowItem is not null) {
						// Wrapping the row in an array satisfies CanMaintenanceBoardDetailView,
						// which requires a non-empty collection of history rows.
						IEnumerable<HistoryBySuyonggaMaintenanceDtoViewModel> targetItems = [rowItem];
						MaintenanceBoardDetailViewCommand?.Execute(targetItems);
					}
					else {
						overlay?.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
					}
				}
			}
		}

		/// <summary>  SeletedCells 값 변경됨(Raw Items 의 선택된 Cell Columns)	
		///  현재 선택된 SelectedCell(DataGrid의 SelectedCell)
		/// </summary>
		private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellSelectionChangedEventArgs e) {
			// Reads the grid's CurrentCell instead of the event's cells. Only in Cell selection
			// mode does it move SelectedSuyonggaMaintenanceHistory to that cell's row; in row mode
			// ItemSelectionChanged handles selection.
			LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaMaintenanceHistoryListVM.SelectionMode} / {SuyonggaMaintenanceHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			// These defaults stay in place when the current cell is invalid.
			int displayIndex = -1;
			bool isFrozen = false;
			string displanName = null;
			SelectableItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel> item = null;

			var cell = SuyonggaMaintenanceHistoryListVM.CurrentCell;
			if(cell.IsValid) {
				var column = cell.Column;
				item = cell.Item as SelectableItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>;

				isFrozen = column.IsFrozen;
				displayIndex = column.DisplayIndex;
				// A column without a header is logged as "TemplateCol".
				displanName = column.Header?.ToString() ?? "TemplateCol";
				LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
			}

			// The selection becomes null when the current cell is invalid or its item is not a
			// SelectableItemViewModel of history rows.
			if(SuyonggaMaintenanceHistoryListVM.SelectionUnit == DataGridSelectionUnit.Cell) {
				SelectedSuyonggaMaintenanceHistory = item?.Payload;
			}
		}

		#endregion
	}
}
