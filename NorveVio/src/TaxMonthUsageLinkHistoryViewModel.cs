/*
 * Drives a two-level screen: an upper paged list of charge send records, and a detail list of
 * Suyongga rows for the record the user selects. Selecting an upper row copies its due date,
 * worker id, send date and status into a fresh detail query parameter and runs the detail query.
 * Both queries restart at the first page and run PageQueryCommand off the UI thread inside a
 * progress action. Bookmark changes in the detail list recompute pending add and remove sets,
 * IsDirty and a summary message, which gate the apply command. List events are attached weakly in
 * the constructor and detached in Dispose, and a reload message naming this menu triggers
 * ReLoadAsync.
 */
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
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

/// <summary>
/// Overlay, IsDirty, IsDirtyMessageList, LogStr, IsBusy, BeginInvoke and RunActionInProgressAsync
/// are not declared here, and the handlers below read and write them as shared state, so changes to
/// how DialogViewModel treats them affect every flow in this class.
/// </summary>
public class TaxMonthUsageLinkHistoryViewModel : DialogViewModel
{
	#region Constructors
	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="parentViewModel"></param>
	public TaxMonthUsageLinkHistoryViewModel(ViewModelBase? parentViewModel = null)
		: base(parentViewModel)
	{
		// The label is set before any list view model is built.
		WhoAmI = "월과금 사용량 연계이력  VM";

		// MainVM
		MainVM = ViewModelMain.Instance;

		// 로그인 사용자정보
		UserInfo = MainVM.AppConfig.UserInfo;

		// Query Parameter VM 초기화
		QueryParameterVM = new(this)
		{
			QueryCommand = this.QueryCommand,
			ExcelExportCommand = this.ExcelExportCommand
		};

		#region 일단위 탭 

		// ★ Root 리스트VM 초기화 일단위 
		// - 생성자 파라미터에 부모를 넘겨주어 Messaging을 활성화 합니다.
		if (TaxMonthUsageLinkHistoryItemListVM == null)
		{
			// The upper list shows the send worker as each row's display name and the send status
			// text as its category, and it pages through
			// MainVM.DataQueryMeterHistoryByTaxMonthUsageLink when PageQueryCommand runs.
			TaxMonthUsageLinkHistoryItemListVM = new(this)
			{
				IsTitleVisible = false,
				GetItemDisplayNameDelegate = item => item.SendWorkerName,
				GetItemCategoryDelegate = item => $"{item.TaxMeteringSendStatus}",
				PageQueryDelegate = MainVM.DataQueryMeterHistoryByTaxMonthUsageLink,
			};

			// The filter keeps every row when the search keyword is blank, and otherwise keeps
			// rows whose status display name contains the keyword, ignoring case. For example, the
			// keyword "ERR" becomes "err" and matches a status named "Send Error" after it too is
			// lowercased.
			TaxMonthUsageLinkHistoryItemListVM.Filter = obj =>
			{
				if (obj is TaxMonthUsageLinkHistoryItemDtoViewModel item)
				{
					// The keyword is read from the list each time the filter runs, not captured
					// once here, so a later change to SearchKeyword is used by the next filtering
					// pass.
					var prefix = TaxMonthUsageLinkHistoryItemListVM.SearchKeyword;
					// Null, empty and whitespace-only keywords all count as no filter.
					if (string.IsNullOrWhiteSpace(prefix)) return true;

					prefix = prefix.ToLower();

					// The match uses the status's display-attribute name, which is the same text
					// the Excel export writes in its status column.
					var itemName = item.TaxMeteringSendStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME).ToLower();
					return itemName.Contains(prefix);
				}
				// Objects that are not row view models are never filtered out.
				return true;
			};

			// Initialization must come before LoadAsync, so the list is set up before its first
			// load starts.
			TaxMonthUsageLinkHistoryItemListVM.InitiaizeVM();
			// The load is started but not awaited, so the constructor goes on while it runs and
			// any exception from it is not observed here.
			_ = TaxMonthUsageLinkHistoryItemListVM.LoadAsync();
			// The shared memo command is handed to the list after its load has started, the same
			// command the detail list receives.
			TaxMonthUsageLinkHistoryItemListVM.ShowMemoCommand = this.ShowMemoCommand;

			// ★ Root 리스트VM의 이벤트 핸들러 연결
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, RunResultEventArgs>.AddHandler(TaxMonthUsageLinkHistoryItemListVM, "RunCompleted", RunCompletedByTax);
			// These registrations use WeakEventManager, so the list holds no strong reference back
			// to this view model. Each event name and handler here has a matching RemoveHandler in
			// Dispose; renaming one without the other leaves a handler attached.
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, EventArgs>.AddHandler(TaxMonthUsageLinkHistoryItemListVM, "ItemsLoaded", ItemsLoadedByTax);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(TaxMonthUsageLinkHistoryItemListVM, "ItemCollectionChanged", ItemCollectionChangedByTax);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(TaxMonthUsageLinkHistoryItemListVM, "ItemSelectionChanged", ItemSelectionChangedByTax);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(TaxMonthUsageLinkHistoryItemListVM, "ItemCheckedChanged", ItemCheckedChangedByTax);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(TaxMonthUsageLinkHistoryItemListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByTax);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(TaxMonthUsageLinkHistoryItemListVM, "CellDoubleClick", CellDoubleClickByTax);
			// The handler for this event on the upper list does nothing; bookmark handling is done
			// only for the detail list.
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(TaxMonthUsageLinkHistoryItemListVM, "BookMarkStatusChanged", BookMarkStatusChangedByTax);

			// ★ Root 선택 항목 지정
			SelectedTaxMonthUsageLinkHistoryItem = TaxMonthUsageLinkHistoryItemListVM.SelectedItem?.Payload;
		}

		// These four flags enable the memo, AS and export buttons; the install and unit-dump flags
		// below keep their default false.
		IsRegisterMemoEnabled = true;   // 메모 등록 기능 활성화
		IsShowMemoEnabled = true;
		IsRegisterASEnabled = true;
		IsExcelExportEnabled = true;

		#endregion 일단위 탭

		#region 상세내역 탭

		// Query Parameter VM 초기화
		QueryParameterByDetailVM = new(this)
		{
			QueryCommand = this.QueryByDetailCommand,
			ExcelExportCommand = this.ExcelExportByDetailCommand
		};

		// ★ Root 리스트VM 초기화 상세내역 (없으면 OUT)
		// - 생성자 파라미터에 부모를 넘겨주어 Messaging을 활성화 합니다.
		if (SuyonggaTotalInfoListVM == null)
		{
			// The detail list shows each Suyongga's title as its display name and its number as
			// the category, with an empty string when the number is null, and it pages through
			// MainVM.DataQueryMeterHistoryByTaxMonthUsageLinkDetail.
			SuyonggaTotalInfoListVM = new(this)
			{
				IsTitleVisible = false,
				GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
				GetItemCategoryDelegate = item => item.SuyonggaInfo.SuyonggaNumber ?? "",
				PageQueryDelegate = MainVM.DataQueryMeterHistoryByTaxMonthUsageLinkDetail,
			};

			// Same keyword rule as the upper list, but matched against the Suyongga title instead
			// of the send status name.
			SuyonggaTotalInfoListVM.Filter = obj =>
			{
				if (obj is SuyonggaTotalInfoDtoViewModel item)
				{
					var prefix = SuyonggaTotalInfoListVM.SearchKeyword;
					if (string.IsNullOrWhiteSpace(prefix)) return true;

					prefix = prefix.ToLower();

					var itemName = item.SuyonggaInfo.SuyonggaTitle.ToLower();
					return itemName.Contains(prefix);
				}
				return true;
			};

			// The detail list is initialized and starts an unawaited load before its handlers are
			// attached below.
			SuyonggaTotalInfoListVM.InitiaizeVM();
			_ = SuyonggaTotalInfoListVM.LoadAsync();  // 최초 로드
			SuyonggaTotalInfoListVM.ShowMemoCommand = this.ShowMemoCommand;

			// ★ Root 리스트VM의 이벤트 핸들러 연결
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
			// Handlers for the detail list use the names without the ByTax suffix; Dispose removes
			// them with the same event names.
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
			WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

			// ★ Root 선택 항목 지정
			SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
		}

		#endregion 상세내역 탭

		// ★ DataGrid Column Filter ItemsControlVM 생성 및 초기화
		// - 표시할 컬럼을 지정하는 기능...컬럼 체크박스 리스트VM 
		DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.월과금사용량연계이력);
		// The column selector shares the same column list instance, so columns checked in the
		// selector are the ones OnExcelExportByDetail reads from
		// DataGridColumnFilterListVM.CheckedItems.
		ColumnSelectorVM = new(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM };
	}

	#endregion Constructors

	#region ■ Properties ----------------------------------------------------------------------

	/// <summary>
	/// Set once in the constructor to the application-wide main view model; every data query, toast
	/// and menu request goes through it.
	/// </summary>
	public ViewModelMain MainVM { get; init; }

	/// <summary>
	/// 로그인 사용자
	/// </summary>
	public UserItemInfo UserInfo { get; set; }

	/// <summary>
	/// Query Parameter
	/// </summary>
	public TaxMonthUsageLinkHistoryQueryParameterDtoViewModel QueryParameterVM
	{
		get => queryParameterVM;
		set => SetProperty(ref queryParameterVM, value);
	}
	private TaxMonthUsageLinkHistoryQueryParameterDtoViewModel queryParameterVM;
	/// <summary>
	/// 페이징처리된 쿼리 조회를 수행한 마지막 페이지의 쿼리 파라미터 "Payload"
	/// - 즉 이 항목의 값이 있다는 것은 진행된 페이징 쿼리가 있다는 뜻이고,
	///   이 항목의 값이 Null이면 아직 한 번도 쿼리를 수행하지 않았다는 뜻이당.
	/// - 설계시 아래 사항을 고려해야 합니다.
	///   페이징 처리된 쿼리를 진행할 수 있는 조건에 이 항목이 Null이 아닌지를 체크 해야 합니다.
	/// </summary>
	public PaginationQueryItemViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel>? LastPageQueryParam
	{
		// QueryAsync sets this to a first-page request, and ItemsLoadedByTax later replaces it
		// with the parameter the list actually loaded.
		get => lastPageQueryParam;
		set => SetProperty(ref lastPageQueryParam, value);
	}
	private PaginationQueryItemViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel>? lastPageQueryParam;

	/// <summary>
	/// 월과금 사용량 연계이력 리스트 VM
	/// </summary>
	public ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel> TaxMonthUsageLinkHistoryItemListVM
	{
		get => taxMonthUsageLinkHistoryItemListVM;
		set => SetProperty(ref taxMonthUsageLinkHistoryItemListVM, value);
	}
	private ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel> taxMonthUsageLinkHistoryItemListVM;

	/// <summary>
	/// 선택된 항목
	/// </summary>
	public TaxMonthUsageLinkHistoryItemDtoViewModel SelectedTaxMonthUsageLinkHistoryItem
	{
		get => selectedTaxMonthUsageLinkHistoryItem;
		set
		{
			// SetProperty returns true only when the reference changes, so the display name is
			// rebuilt only for a new selection.
			if (SetProperty(ref selectedTaxMonthUsageLinkHistoryItem, value))
			{
				// A null selection gives "-----" for both parts, so clearing the selection yields
				// "[-----/-----]" followed by the suffix; otherwise the send date is formatted as
				// yyyy-MM-dd HH:mm and joined to the worker name with a slash.
				var displayName = $"{selectedTaxMonthUsageLinkHistoryItem?.ChargeSendDate.ToString("yyyy-MM-dd HH:mm") ?? "-----"}/{selectedTaxMonthUsageLinkHistoryItem?.SendWorkerName ?? "-----"}";
				SelectedTaxMonthUsageLinkHistoryItemDisplayName = $"[{displayName}] 상세내역";
			}
		}
	}
	private TaxMonthUsageLinkHistoryItemDtoViewModel selectedTaxMonthUsageLinkHistoryItem;

	/// <summary>
	/// 선택된 항목(일단위 리스트에서 항목 하나를 선택) display name
	/// </summary>
	public string SelectedTaxMonthUsageLinkHistoryItemDisplayName
	{
		get => selectedTaxMonthUsageLinkHistoryItemDisplayName;
		set => SetProperty(ref selectedTaxMonthUsageLinkHistoryItemDisplayName, value);
	}
	private string selectedTaxMonthUsageLinkHistoryItemDisplayName = ""; // [yyyy-MM-dd HH:mm/사용자이름] 상세내역

	/// <summary>
	/// Query Parameter By Detail
	/// </summary>
	public TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel QueryParameterByDetailVM
	{
		get => queryParameterByDetailVM;
		set => SetProperty(ref queryParameterByDetailVM, value);
	}
	private TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel queryParameterByDetailVM;

	/// <summary>
	/// 컬럼 선택 및 필터링을 위한 ViewModel
	/// </summary>
	public ColumnSelectorViewModel ColumnSelectorVM
	{
		get => columnSelectorVM;
		set => SetProperty(ref columnSelectorVM, value);
	}
	private ColumnSelectorViewModel columnSelectorVM;

	/// <summary>
	/// 컬럼 선택 및 필터링 화면 열고 닫기
	/// </summary>
	public bool ColumnSelectorVisible
	{
		get => columnSelectorVisible;
		set => SetProperty(ref columnSelectorVisible, value);
	}
	private bool columnSelectorVisible;

	/// <summary>
	/// 관심그룹 팝업 표시 여부
	/// </summary>
	public bool ShowBookMarkGroupPopup
	{
		get => showBookMarkGroupPopup;
		set => SetProperty(ref showBookMarkGroupPopup, value);
	}
	private bool showBookMarkGroupPopup;

	/// <summary>
	/// 관심목록 해제만 남아있는지 여부
	/// </summary>
	public bool HasOnlyRemoveItems
	{
		get => hasOnlyRemoveItems;
		set => SetProperty(ref hasOnlyRemoveItems, value);
	}
	private bool hasOnlyRemoveItems;

	/// <summary>
	/// 관심항목추가 대상 목록
	/// </summary>
	public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
	{
		get => suyonggaInfoListToBookmarkAdd;
		set
		{
			// Setting the pending-add list also drives the interest-group popup: a non-empty list
			// shows it, while a null or empty list hides it.
			if (SetProperty(ref suyonggaInfoListToBookmarkAdd, value))
			{
				if (suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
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
	private IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaInfoListToBookmarkAdd;

	/// <summary>
	/// 관심항목해제 대상 목록
	/// </summary>
	public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
	{
		get => suyonggaInfoListToBookmarkRemove;
		set
		{
			if (SetProperty(ref suyonggaInfoListToBookmarkRemove, value))
			{
				// HasOnlyRemoveItems is true only when there are pending removals and the popup is
				// not shown, so it reads ShowBookMarkGroupPopup as set by the add list.
				// BookMarkStatusChanged assigns the add list first for this reason; reversing the
				// order would use the previous popup state.
				if (suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
				{
					HasOnlyRemoveItems = false;
				}
				else
				{
					// Each assignment from BookMarkStatusChanged is a new deferred Where query, so
					// the reference differs and this branch runs every time; the query re-reads
					// RawItems whenever it is enumerated.
					HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
				}
			}
		}
	}
	private IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaInfoListToBookmarkRemove;

	/// <summary>
	/// Excel 추출 버튼 활성화
	/// </summary>
	public bool IsExcelExportEnabled
	{
		get => isExcelExportEnabled;
		set => SetProperty(ref isExcelExportEnabled, value);
	}
	/// <summary>
	/// Export starts enabled even before the constructor sets the flag again.
	/// </summary>
	private bool isExcelExportEnabled = true;

	/// <summary>
	/// 메모보기 버튼 활성화
	/// </summary>
	public bool IsShowMemoEnabled
	{
		get => isShowMemoEnabled; set => SetProperty(ref isShowMemoEnabled, value);
	}
	private bool isShowMemoEnabled;

	/// <summary>
	/// 메모등록 버튼 활성화
	/// </summary>
	public bool IsRegisterMemoEnabled
	{
		get => isRegisterMemoEnabled;
		set => SetProperty(ref isRegisterMemoEnabled, value);
	}
	private bool isRegisterMemoEnabled;

	/// <summary>
	/// AS 버튼 활성화
	/// </summary>
	public bool IsRegisterASEnabled
	{
		get => isRegisterASEnabled;
		set => SetProperty(ref isRegisterASEnabled, value);
	}
	private bool isRegisterASEnabled;

	/// <summary>
	/// 설치 완료 관리 버튼 활성화
	/// </summary>
	public bool IsInstallDoneManagementEnabled
	{
		get => isInstallDoneManagementEnabled;
		set => SetProperty(ref isInstallDoneManagementEnabled, value);
	}
	private bool isInstallDoneManagementEnabled;

	/// <summary>
	/// 설치변경 관리 버튼 활성화
	/// </summary>
	public bool IsInstallChangeManagementEnabled
	{
		get => isInstallChangeManagementEnabled;
		set => SetProperty(ref isInstallChangeManagementEnabled, value);
	}
	private bool isInstallChangeManagementEnabled;

	/// <summary>
	/// 유닛 폐기처리(不通) 버튼 활성화
	/// </summary>
	public bool IsRemoteUnitDumpAsNotAvailableEnabled
	{
		get => isRemoteUnitDumpAsNotAvailableEnabled;
		set => SetProperty(ref isRemoteUnitDumpAsNotAvailableEnabled, value);
	}
	private bool isRemoteUnitDumpAsNotAvailableEnabled;

	/// <summary>
	/// 유닛 폐기처리(分失) 버튼 활성화
	/// </summary>
	public bool IsRemoteUnitDumpAsLostEnabled
	{
		get => isRemoteUnitDumpAsLostEnabled;
		set => SetProperty(ref isRemoteUnitDumpAsLostEnabled, value);
	}
	private bool isRemoteUnitDumpAsLostEnabled;

	/// <summary>
	/// 유닛 설치 취소 및 회수 버튼 활성화
	/// </summary>
	public bool IsRemoteUnitInstallCancelRetrieveEnabled
	{
		get => isRemoteUnitInstallCancelRetrieveEnabled;
		set => SetProperty(ref isRemoteUnitInstallCancelRetrieveEnabled, value);
	}
	private bool isRemoteUnitInstallCancelRetrieveEnabled;

	/// <summary>
	/// 월과금 사용량 연계이력(상세 내역) 리스트 VM
	/// </summary>
	public ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
	{
		get => suyonggaTotalInfoListVM;
		set => SetProperty(ref suyonggaTotalInfoListVM, value);
	}
	private ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoListVM;

	/// <summary>
	/// 선택된 항목
	/// </summary>
	public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
	{
		get
		{
			// With exactly one row, the getter returns the first raw item and stores it in the
			// field directly, without raising a change notification or updating the side panel as
			// the setter does.
			if (HasSingleSuyongga)
			{
				// 수용가가 1개일 때는 해당 수용가를 바로 선택 상태로 간주함
				selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
				return selectedSuyongga;
			}
			else
				return selectedSuyongga;
		}
		set
		{
			if (SetProperty(ref selectedSuyongga, value))
			{
				// Only a changed selection is pushed to the main window's side panel, so the panel
				// follows the detail list's selected Suyongga.
				MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = selectedSuyongga;
			}
		}
	}
	private SuyonggaTotalInfoDtoViewModel selectedSuyongga;

	/// <summary>
	/// 수용가가 1개만 존재하는지 여부
	/// </summary>
	public bool HasSingleSuyongga
	{
		get
		{
			// The count is recomputed from Items on every read; the field only keeps the last
			// result.
			this.hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
			_ = this.hasSingleSuyongga;
			return this.hasSingleSuyongga;
		}
	}
	private bool hasSingleSuyongga;

	/// <summary>
	/// 수용가가 없는지 여부
	/// </summary>
	public bool HasNoSuyongga
	{
		get
		{
			// True for an empty list; the count can never be negative, so this is the same as a
			// zero check.
			return SuyonggaTotalInfoListVM.Items.Count <= 0;
		}
	}

	/// <summary>
	/// 페이징처리된 쿼리 조회를 수행한 마지막 페이지의 쿼리 파라미터 "Payload"
	/// - 즉 이 항목의 값이 있다는 것은 진행된 페이징 쿼리가 있다는 뜻이고,
	///   이 항목의 값이 Null이면 아직 한 번도 쿼리를 수행하지 않았다는 뜻이당.
	/// - 설계시 아래 사항을 고려해야 합니다.
	///   페이징 처리된 쿼리를 진행할 수 있는 조건에 이 항목이 Null이 아닌지를 체크 해야 합니다.
	/// </summary>
	public PaginationQueryItemViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel>? LastPageQueryByDetailParam
	{
		// QueryAsyncByDetail sets this to a first-page request, and ItemsLoaded replaces it with
		// the parameter the detail list actually loaded.
		get => lastPageQueryByDetailParam;
		set => SetProperty(ref lastPageQueryByDetailParam, value);
	}
	private PaginationQueryItemViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel>? lastPageQueryByDetailParam;

	/// <summary>
	/// 컬럼 체크 리스트
	/// </summary>
	public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
	{
		get => dataGridColumnFilterListVM;
		set => SetProperty(ref dataGridColumnFilterListVM, value);
	}
	private ItemsControlViewModel<object, DataColumnItem> dataGridColumnFilterListVM;

	/// <summary>
	/// 선택한 데이터그리드 컬럼타입 리스트
	/// </summary>
	public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList
	{
		// Rebuilt by the column list's checked-change handler as the ColumnType of each checked
		// column.
		get => checkedDataGridColumnTypeList;
		set => SetProperty(ref checkedDataGridColumnTypeList, value);
	}
	private IEnumerable<DataColumnType>? checkedDataGridColumnTypeList;

	#endregion ■ Properties ----------------------------------------------------------------------

	#region Commands ===============================================================================

	/// <summary>
	/// Each command is created on first access and cached in its field. The constructor touches the
	/// query and export commands while building the query parameter view models, so those exist
	/// from the start.
	/// </summary>
	public ICommand ExcelExportCommand => excelExportCommand ??= new RelayCommand<object?>(OnExcelExport, CanExcelExport);
	private RelayCommand<object?> excelExportCommand;

	public ICommand QueryCommand => queryCommand ??= new RelayCommand<object?>(OnQuery, CanQuery);
	private RelayCommand<object?> queryCommand;

	public ICommand SelectColumnCommand => selectColumnCommand ??= new RelayCommand<object?>(OnSelectColumn, CanSelectColumn);
	private RelayCommand<object?> selectColumnCommand;

	/// <summary>
	/// CanExecute follows IsDirty, and the command is refreshed only where
	/// applyInterestSuyonggaCommand.NotifyCanExecuteChanged is called, in LoadAsync and
	/// BookMarkStatusChanged; the null-conditional there covers the case where nothing has read
	/// this property yet.
	/// </summary>
	public ICommand ApplyInterestSuyonggaCommand => applyInterestSuyonggaCommand ??= new RelayCommand<object?>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
	private RelayCommand<object?> applyInterestSuyonggaCommand;

	/// <summary>
	/// The same command instance is given to both lists, so memo buttons in either list run
	/// OnShowMemo with their own parameter.
	/// </summary>
	public ICommand ShowMemoCommand => showMemoCommand ??= new RelayCommand<object?>(OnShowMemo, CanShowMemo);
	private RelayCommand<object?> showMemoCommand;

	public ICommand ExcelExportByDetailCommand => excelExportByDetailCommand ??= new RelayCommand<object?>(OnExcelExportByDetail, CanExcelExportByDetail);
	private RelayCommand<object?> excelExportByDetailCommand;

	public ICommand QueryByDetailCommand => queryByDetailCommand ??= new RelayCommand<object?>(OnQueryByDetail, CanQueryByDetail);
	private RelayCommand<object?> queryByDetailCommand;

	public ICommand ProcessASCommand => processASCommand ??= new RelayCommand<object?>(OnProcessAS, CanProcessAS);
	private RelayCommand<object?> processASCommand;

	public ICommand HistoryByDayPerSuyonggaCommand => historyByDayPerSuyonggaCommand ??= new RelayCommand<object?>(OnHistoryByDayPerSuyongga, CanHistoryByDayPerSuyongga);
	private RelayCommand<object?> historyByDayPerSuyonggaCommand;

	public ICommand HistoryByMonthlyChargePerSuyonggaCommand => historyByMonthlyChargePerSuyonggaCommand ??= new RelayCommand<object?>(OnHistoryByMonthlyChargePerSuyongga, CanHistoryByMonthlyChargePerSuyongga);
	private RelayCommand<object?> historyByMonthlyChargePerSuyonggaCommand;

	public ICommand ManualMeteringManagementCommand => manualMeteringManagementCommand ??= new RelayCommand<object?>(OnManualMeteringManagement, CanManualMeteringManagement);
	private RelayCommand<object?> manualMeteringManagementCommand;

	#endregion Commands

	#region [ Command Bindings ] -----------------------------------------------------------------

	/// <summary>
	/// CanManualView
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	public override bool CanManualView(object obj)
	{
		// No check is added beyond the base class.
		return base.CanManualView(obj);
	}

	/// <summary>
	/// OnManualView
	/// </summary>
	public override void OnManualView(object obj)
	{
		base.OnManualView(obj);
		// After the base handling, the manual opens through the overlay as a web menu loaded with
		// ManualLinkUrl.
		Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
	}

	#region (Root) 월과금 사용량 연계이력

	/// <summary>
	/// CanExcelExport
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanExcelExport(object? obj)
	{
		// The query bar passes no parameter: the export writes the screen's send-record list.
		return true;
	}

	/// <summary>
	/// OnExcelExport
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private async void OnExcelExport(object? obj)
	{
		try
		{
			// RelayCommand.Execute does not consult CanExecute itself, so each handler repeats its
			// own check before doing work.
			if (!CanExcelExport(obj))
				return;

			LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

			// The save dialog runs on the calling thread before any progress is shown; a null or
			// empty path, as from a cancelled dialog, skips the export.
			var filepath = UtilExcel.OpenExcelSaveDialog("월과금 사용량 연계이력");
			if (!string.IsNullOrEmpty(filepath))
			{
				await RunActionInProgressAsync(async progress =>
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

					// Excel Data 생성: 전송이력 목록의 컬럼 (화면의 목록과 같은 컬럼)
					var dics = new List<Dictionary<string, string>>();
					// The rows come from RawItems of the upper list; the command parameter plays
					// no part in choosing them.
					foreach (var item in TaxMonthUsageLinkHistoryItemListVM.RawItems)
					{
						// Each row becomes one dictionary with seven fixed Korean column names, so
						// every exported row has the same keys.
						dics.Add(new Dictionary<string, string>
						{
							{ "납기일", $"{item.DueDate:yyyy-MM-dd}" },
							{ "전송일시", $"{item.ChargeSendDate:yyyy-MM-dd HH:mm:ss}" },
							{ "전송자", item.SendWorkerName },
							{ "정례일", $"{item.ChargeBaseDay}" },
							{ "전송건수", $"{item.SendCount}" },
							{ "전송상태", item.TaxMeteringSendStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME) },
							{ "비고", item.Note },
						});
					}

					await UtilExcel.PagingExcelExport(filepath, "월과금 사용량 연계이력", null, UtilExcel.ConvertToDataTable(dics));

					progress?.Report($"{Res.common_Excel}: {Res.common_End}");
				}, Res.common_Excel);
			}
		}
		catch (Exception ex)
		{
			// Exceptions from the awaited export land here and are only logged, so none escape
			// this async void handler.
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	/// <summary>
	/// CanQueryImpl
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanQuery(object? obj)
	{
		return true;
	}

	/// <summary>
	/// OnQuery
	/// </summary>
	/// <param name="obj"></param>
	private async void OnQuery(object? obj)
	{
		try
		{
			if (!CanQuery(obj))
				return;

			LogUtil.AddLog($"조회: obj={obj}");

			// The query always uses the screen's QueryParameterVM, not the command parameter.
			await QueryAsync(QueryParameterVM);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	/// <summary>
	/// CanSelectColumn
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanSelectColumn(object? obj)
	{
		return true;
	}

	/// <summary>
	/// OnSelectColumn
	/// </summary>
	/// <param name="obj"></param>
	private void OnSelectColumn(object? obj)
	{
		try
		{
			if (!CanSelectColumn(obj))
				return;

			LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

			LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
			// Each run flips the selector panel between shown and hidden.
			ColumnSelectorVisible = !ColumnSelectorVisible;

			_ = ColumnSelectorVM.DataGridColumnFilterListVM;
		}

		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	#endregion (Root) 월과금 사용량 연계이력

	#region (Common) 공통 기능

	#region 관심수용가 적용

	/// <summary>
	/// CanBookmarkSuyongga
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanApplyInterestSuyongga(object? obj)
	{
		// 항목을 추가/삭제했을 때 Enable
		if (IsDirty)
			return true;
		else
			return false;
	}

	/// <summary>
	/// OnBookmarkSuyongga
	/// </summary>
	/// <param name="obj"></param>
	private async void OnApplyInterestSuyongga(object? obj)
	{
		try
		{
			if (!CanApplyInterestSuyongga(obj))
				return;

			LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

			// Clear Last ErrorLog
			string? errorLog = null;

			// When only removals are pending, they are saved to the server with SetType.DELETE
			// inside a progress action, with no group popup.
			if (HasOnlyRemoveItems)
			{
				LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

				await RunActionInProgressAsync(async progress =>
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

					// 관심항목 해제 대상 수용가를 서버에 반영한다.
					var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
					// On success, partial failures are shown as a count alert on the UI thread
					// through BeginInvoke, and the result is then broadcast as a reload request
					// either way.
					if (result.QueryResult.IsSuccess)
					{
						var successList = result.ResultData.SuccessList; // 성공 응답한 데이터
						var failList = result.ResultData.FailList;   // 실패 응답한 데이터

						LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
						if (failList.Any())
						{
							BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
						}

						// The message targets this menu and the location map, with this menu as
						// its sender; InitMessaging makes this view reload when it receives it.
						DataReloadRequestMessageWithTarget<MenuType> message = new(new List<MenuType>() { MenuType.월과금사용량연계이력, MenuType.위치지도 }.Distinct().ToList(), MenuType.월과금사용량연계이력);
						MessagingService.SendMessage(message);
					}
					else
					{
						// On a failed query the error text combines the error log, result code,
						// error-code display and reason, and it is logged and then shown in an
						// alert on the UI thread.
						errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
						LogUtil.AddLog(errorLog, LogType.ERROR);

						BeginInvoke(() =>
						{
							DialogManager.Alert(Overlay, errorLog);
						});
					}
					progress?.Report(Res.common_Delete + ": " + Res.common_End);
				}, Res.common_BookmarkSuyongga);
			}
			// 관심수용가 추가인 경우: 관심그룹 팝업
			// 선택한 관심그룹 또는 관심그룹파일에 의해 동작 범위를 결정한다.
			else if (ShowBookMarkGroupPopup)
			{
				// When additions are pending, the union of the add and remove lists goes to the
				// interest-group menu, which decides what to save; Union drops items that appear
				// in both lists.
				var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

				// An empty target set raises an exception that the catch below only logs, so
				// nothing is opened.
				if (bookmarkTargetItems.Count() <= 0)
				{
					throw new TargetParameterCountException($"{nameof(bookmarkTargetItems)} count is 0");
				}

				LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

				// The menu request is not awaited; this screen passes itself as the source menu
				// together with the target items.
				_ = MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.월과금사용량연계이력, bookmarkTargetItems);
			}


		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	#endregion 관심수용가 적용


	/// <summary>
	/// CanShowMemo
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanShowMemo(object? obj)
	{
		// A non-empty collection or a single Suyongga row enables the memo command; null or any
		// other parameter disables it.
		if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && !suyonggaList.IsNullOrEmpty())
		{
			return true;
		}
		else if (obj is SuyonggaTotalInfoDtoViewModel suyongga)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// OnShowMemo
	/// </summary>
	/// <param name="obj"></param>
	private async void OnShowMemo(object? obj)
	{
		try
		{
			if (!CanShowMemo(obj))
				return;

			LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && !suyonggaList.IsNullOrEmpty())
			{
				// For a collection parameter, the handler checks the detail list's checked rows
				// rather than the collection itself, and it needs exactly one checked row.
				if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
				{
					MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
					return;
				}

				if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
				{
					MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
					return;
				}

				var firstItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
				// The memo board opens only when the row's memo is valid; otherwise a toast
				// reports that no memo exists.
				if (firstItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
				{
					await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: firstItem);
				}
				else
				{
					MainVM.ToastAsync("등록된 메모가 없습니다!", NotiLevel.IMPORTANT);
				}
			}
			else if (obj is SuyonggaTotalInfoDtoViewModel suyongga)
			{
				// A single row passed directly skips the checked-row rules and is checked for a
				// memo straight away.
				if (suyongga.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
				{
					await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyongga);
				}
				else
				{
					MainVM.ToastAsync("등록된 메모가 없습니다!", NotiLevel.IMPORTANT);
				}
			}
			else
			{
				MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	#endregion (Common) 공통 기능

	#region (Detail) 상세 내용

	/// <summary>
	/// CanExcelExport
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanExcelExportByDetail(object? obj)
	{
		// Detail export needs a non-empty collection of rows, which becomes the set of exported
		// rows.
		if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && !suyonggaList.IsNullOrEmpty())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// OnExcelExportByDetail
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private async void OnExcelExportByDetail(object? obj)
	{
		try
		{
			if (!CanExcelExportByDetail(obj))
				return;

			LogUtil.AddLog($"{Res.common_Excel} 내보내기-상세내역: obj={obj}");

			// The save dialog opens before the parameter is matched again, and a null or empty
			// path exports nothing.
			var filepath = UtilExcel.OpenExcelSaveDialog("월과금 사용량 연계이력_상세내역");
			// 상세내역 목록의 체크한 행 (버튼의 CommandParameter)
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && !string.IsNullOrEmpty(filepath))
			{
				await RunActionInProgressAsync(async progress =>
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

					// Excel Data 생성: 이 화면의 컬럼선택에서 체크한 컬럼, 뒤에 상세내역 컬럼
					var dics = new List<Dictionary<string, string>>();
					foreach (var item in suyonggaList)
					{
						var dic = new Dictionary<string, string>();
						// Each row starts with one entry per checked column, in the order of
						// CheckedItems, taking the first pair that
						// ExcelConvertManager.CheckColumnByDic returns for that column and row.
						dic.AddRange(DataGridColumnFilterListVM.CheckedItems.Select(i => i.Payload).Select(i => ExcelConvertManager.CheckColumnByDic(i, item).FirstOrDefault()));

						// The detail fields follow the chosen columns. TryAdd keeps any value
						// already stored under the same key, and a null detail gives empty text
						// for the interpolated fields and null for the status and abnormal
						// columns.
						var detail = item.TaxMonthUsageLinkHistoryDetailItem;
						dic.TryAdd("이상유무", detail?.AbnormalStatus);
						dic.TryAdd("검침일자", $"{detail?.MeteringDate:yyyy-MM-dd}");
						dic.TryAdd("전월지침", $"{detail?.BeforeMeteringValue}");
						dic.TryAdd("당월지침", $"{detail?.NowMeteringValue}");
						dic.TryAdd("사용량", $"{detail?.NowUsage}");
						dic.TryAdd("전송상태", detail?.TaxMeteringSendStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME));
						dics.Add(dic);
					}

					await UtilExcel.PagingExcelExport(filepath, "월과금 사용량 연계이력_상세내역", null, UtilExcel.ConvertToDataTable(dics));

					progress?.Report($"{Res.common_Excel}: {Res.common_End}");
				}, Res.common_Excel);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	/// <summary>
	/// CanQueryImpl
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanQueryByDetail(object? obj)
	{
		return true;
	}

	/// <summary>
	/// OnQuery
	/// </summary>
	/// <param name="obj"></param>
	private async void OnQueryByDetail(object? obj)
	{
		try
		{
			if (!CanQueryByDetail(obj))
				return;

			LogUtil.AddLog($"조회-상세내역: obj={obj}");

			await QueryAsyncByDetail(QueryParameterByDetailVM);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	/// <summary>
	/// 수용가 AS 등록 가능여부
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanProcessAS(object? obj)
	{
		// The AS command is enabled only for a non-empty collection of rows.
		if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && !suyonggaList.IsNullOrEmpty())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 해당 수용가 AS처리
	/// </summary>
	/// <param name="obj"></param>
	private async void OnProcessAS(object? obj)
	{
		try
		{
			if (!CanProcessAS(obj))
				return;

			LogUtil.AddLog($"AS처리: obj={obj}");

			// 먼저 현재 수용가 항목을 가져온다.
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaItems)
			{
				if (suyonggaItems.IsNullOrEmpty())
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
					return;
				}

				// More than one row is refused with a toast, so the AS request form always
				// receives a single-row collection.
				if (suyonggaItems.Count() > 1)
				{
					MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
					return;
				}

				// The collection and EditModeType.NEW are passed together as a tuple to the AS
				// request menu.
				await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (suyonggaItems, EditModeType.NEW));
			}
			else
			{
				Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
				return;
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	/// <summary>
	/// 수용가 이력(일단위)조회 가능여부
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanHistoryByDayPerSuyongga(object? obj)
	{
		if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && !suyonggaList.IsNullOrEmpty())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 해당 수용가 이력(일단위) 조회
	/// </summary>
	/// <param name="obj"></param>
	private async void OnHistoryByDayPerSuyongga(object? obj)
	{
		try
		{
			if (!CanHistoryByDayPerSuyongga(obj))
				return;

			LogUtil.AddLog($"수용가별 일단위 이력: obj={obj}");

			// 먼저 현재 수용가 항목을 가져온다.
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaItems)
			{
				if (suyonggaItems.IsNullOrEmpty())
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
					return;
				}

				if (suyonggaItems.Count() > 1)
				{
					MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
					return;
				}

				// The item sent to the next screen is the first checked row of the detail list,
				// not an element of the command parameter; both are one row only when they agree.
				var selectedSuyonggaItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

				// 전체 수용가 List을 수신자로 전달한다.
				OverallBySuyonggaQueryParameterDtoViewModel initData = new(null)
				{
					SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
					SelectedSuyonggaInfo = selectedSuyonggaItem,
				};
				// Extra조회조건
				var qrInfo = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
				// The date range is copied from the upper query's current filter, so the next
				// screen starts with the same start and end dates.
				initData.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new(2020, 2035, 1, 12, true)
				{
					StartDate = qrInfo.StartDate,
					EndDate = qrInfo.EndDate,
				};

				// The whole detail list goes with the selected row, so the target screen can move
				// between rows.
				await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: initData);
			}
			else
			{
				Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	/// <summary>
	/// 수용가 이력(월단위)조회 가능여부
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanHistoryByMonthlyChargePerSuyongga(object? obj)
	{
		if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && !suyonggaList.IsNullOrEmpty())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 해당 수용가 월과금 조회
	/// </summary>
	/// <param name="obj"></param>
	private async void OnHistoryByMonthlyChargePerSuyongga(object? obj)
	{
		try
		{
			if (!CanHistoryByMonthlyChargePerSuyongga(obj))
				return;

			LogUtil.AddLog($"수용가별  월과금 이력: obj={obj}");

			// 먼저 현재 수용가 항목을 가져온다.
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaItems)
			{
				if (suyonggaItems.IsNullOrEmpty())
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
					return;
				}

				if (suyonggaItems.Count() > 1)
				{
					MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
					return;
				}

				// This handler builds the same init data and opens the same menu as the daily
				// history handler.
				var selectedSuyonggaItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

				// 전체 수용가 List을 수신자로 전달한다.
				OverallBySuyonggaQueryParameterDtoViewModel initData = new(null)
				{
					SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
					SelectedSuyonggaInfo = selectedSuyonggaItem,
				};
				// Extra조회조건
				var qrInfo = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
				// Dates are taken unchanged from the upper query's current filter.
				initData.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new(2020, 2035, 1, 12, true)
				{
					StartDate = qrInfo.StartDate,
					EndDate = qrInfo.EndDate,
				};

				await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: initData);
			}
			else
			{
				Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	/// <summary>
	/// 수기검침 내역관리
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	private bool CanManualMeteringManagement(object? obj)
	{
		if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && !suyonggaList.IsNullOrEmpty())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 수기검침 내역관리
	/// </summary>
	/// <param name="obj"></param>
	private async void OnManualMeteringManagement(object? obj)
	{
		try
		{
			if (!CanManualMeteringManagement(obj))
				return;

			LogUtil.AddLog($"수기검침 내역관리: obj={obj}");

			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaItems)
			{
				if (suyonggaItems.IsNullOrEmpty())
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
					return;
				}

				if (suyonggaItems.Count() > 1)
				{
					MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
					return;
				}

				// The manual-metering screen gets only the selected row, again taken from the
				// checked rows of the detail list.
				var selectedSuyonggaItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
				ManualMeterHistoryManagementQueryParameterDtoViewModel initData = new(null)
				{
					SelectedSuyongga = selectedSuyonggaItem
				};
				var qrInfo = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
				// The range is widened to whole months: the start moves to the first day of its
				// month and the end to the last day of its month.
				initData.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new(2020, 2035, 1, 12, true)
				{
					StartDate = qrInfo.StartDate.ToFirstDayOfMonth(),
					EndDate = qrInfo.EndDate.ToLastDayOfMonth(),
				};

				await Overlay.RequestMenu(MenuType.수기검침내역관리, loadParam: initData);
			}
			else
			{
				Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	#endregion (Detail) 상세 내용

	#endregion Command Bindings

	#region [ LifeCycle ] ------------------------------------------------------------------------

	#region (Overrided) InitiaizeVM

	/// <summary>
	/// The override only forwards to the base initialization.
	/// </summary>
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}

	#endregion (Overrided) InitiaizeVM

	#region (Overrided) LoadAsync

	/// <summary>
	/// 최초 1회 로직(최초 화면이 열린 후 로드될 때 1회)
	/// </summary>
	/// <param name="loadParam"></param>
	/// <returns></returns>
	public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		// Load order matters: the base load runs first, then dirty state is cleared and the apply
		// command re-evaluated, and only then is the upper list queried.
		await base.LoadAsync(loadParam, caller);

		// DirtyMessageList 리셋
		IsDirtyMessageList = [];
		IsDirty = false;
		applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

		await QueryAsync(QueryParameterVM);

		// 로딩시 오류 표시
		if (!string.IsNullOrWhiteSpace(LogStr))
		{
			LogUtil.AddLog(LogStr, LogType.ERROR);
			// Any text still in LogStr after loading is logged as an error and shown to the user.
			DialogManager.Alert(Overlay, LogStr);
		}
	}

	#endregion (Overrided) LoadAsync

	#region (Overrided) ReLoadAsync

	/// <summary>
	/// 데이터 재로드 로직(화면 리로드 요청시 마다 수행)
	/// </summary>
	/// <param name="loadParam"></param>
	/// <returns></returns>
	public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		// Reload work is left entirely to the base class.
		await base.ReLoadAsync(LoadParam, caller);
	}

	#endregion (Overrided) ReLoadAsync

	#region (Overrided) InitMessaging

	public override void InitMessaging([CallerMemberName] string caller = "")
	{
		// The base messaging setup runs before this view replaces MessagingService and registers
		// its own handler.
		base.InitMessaging(caller);

		// 뷰 화면 갱신 요청 메시지 연결
		MessagingService = MessagingManager.Instance;
		// Any reload message whose target list includes this menu reloads the view, including the
		// one this view sends after saving bookmark removals.
		MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
		{
			LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

			if (message is not null)
			{
				if (message.TargetList.Contains(MenuType.월과금사용량연계이력))
				{
					await ReLoadAsync();
				}
			}
		});

	}

	#endregion (Overrided) InitMessaging

	#region (Overrided) Destroyed

	public override void Destroyed()
	{
		// Managed cleanup runs before the base teardown.
		Dispose();

		base.Destroyed();
	}

	#endregion (Overrided) Destroyed

	#region (Overrided) Dispose

	protected override void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			// Cleanup runs only once, while disposedValue is false, and only for an explicit
			// dispose, not a finalizer.
			if (disposing)
			{
				#region Root Event Handler

				// [1]. Event Handler 해지
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, RunResultEventArgs>.RemoveHandler(TaxMonthUsageLinkHistoryItemListVM, "RunCompleted", RunCompletedByTax);
				// Each removal must use the same event name and handler as the matching AddHandler
				// in the constructor, or that handler stays attached.
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, EventArgs>.RemoveHandler(TaxMonthUsageLinkHistoryItemListVM, "ItemsLoaded", ItemsLoadedByTax);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(TaxMonthUsageLinkHistoryItemListVM, "ItemCollectionChanged", ItemCollectionChangedByTax);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(TaxMonthUsageLinkHistoryItemListVM, "ItemSelectionChanged", ItemSelectionChangedByTax);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(TaxMonthUsageLinkHistoryItemListVM, "ItemCheckedChanged", ItemCheckedChangedByTax);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(TaxMonthUsageLinkHistoryItemListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByTax);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(TaxMonthUsageLinkHistoryItemListVM, "CellDoubleClick", CellDoubleClickByTax);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(TaxMonthUsageLinkHistoryItemListVM, "BookMarkStatusChanged", BookMarkStatusChangedByTax);

				// [2]. Evnet Hanlder 해지
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
				// Detail-list handlers are removed the same way, and the reload-message
				// registration from InitMessaging is dropped right after them.
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
				WeakEventManager<ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

				// 메세지 서비스 해지
				MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);

				#endregion Root Event Handler


			}

		}

		// The base dispose runs on every call, whether or not cleanup happened here.
		base.Dispose(disposing);
	}

	#endregion (Overrided) Dispose

	#region (Overrided) OnCloseRequested

	protected override void OnCloseRequested()
	{
		base.OnCloseRequested();
	}

	#endregion (Overrided) OnCloseRequested

	#endregion [ LifeCycle ] ---------------------------------------------------------------------

	#region [ Business Handler ] -----------------------------------------------------------------

	#region (root) 월과금 사용량 연계이력

	/// <summary>
	/// PageQueryCommand 실행 - 리스트 페이징 쿼리 조회
	/// </summary>
	/// <param name="loadParam"></param>
	/// <returns></returns>
	public async Task QueryAsync(object? loadParam)
	{
		try
		{
			// Only the upper query parameter type is accepted; any other value adds a
			// type-mismatch note to LogStr, joined to existing text by a dashed separator line.
			if (loadParam is TaxMonthUsageLinkHistoryQueryParameterDtoViewModel)
			{
				await RunActionInProgressAsync(async progress =>
				{
					// Inside the progress action, LastPageQueryParam is reset to a first-page
					// request built from the QueryParameterVM property rather than from loadParam,
					// and PageQueryCommand is run on a thread-pool thread, awaiting only the
					// return of Execute.
					LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					progress?.Report($"{Res.common_Begin}");

					// 첫 페이지부터 실행
					LastPageQueryParam = new(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM)
					{
						AsAsync = false,
					};

					// 페이징 쿼리 실행
					await Task.Run(() => TaxMonthUsageLinkHistoryItemListVM.PageQueryCommand.Execute(LastPageQueryParam));

					progress?.Report(Res.common_End + "");
				}, message: Res.common_OnQuery);
			}
			else
			{
				var queryResultLog = $"loadParam type mismatch: {loadParam}";
				if (string.IsNullOrWhiteSpace(LogStr))
					LogStr = queryResultLog + "";
				else
					LogStr += $"\r\n---------------\r\n{queryResultLog}";
			}

			// 로딩시 오류 표시
			if (!string.IsNullOrWhiteSpace(LogStr))
			{
				// When LogStr holds text, IsBusy is cleared before the alert so the screen is
				// usable while the message shows.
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
			// In every path LogStr is emptied and IsBusy cleared, so an error is not shown again
			// by the next query.
			LogStr = "";
			IsBusy = false;
		}
	}

	#endregion (root) 월과금 사용량 연계이력

	#region (detail) 상세 내용

	/// <summary>
	/// PageQueryCommand 실행 - 리스트 페이징 쿼리 조회
	/// </summary>
	/// <param name="loadParam"></param>
	/// <returns></returns>
	public async Task QueryAsyncByDetail(object? loadParam)
	{
		try
		{
			// The detail query follows the same steps as QueryAsync but for the detail list,
			// building LastPageQueryByDetailParam from QueryParameterByDetailVM.
			if (loadParam is TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel)
			{
				await RunActionInProgressAsync(async progress =>
				{
					LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					progress?.Report($"{Res.common_Begin}");

					// 첫 페이지부터 실행
					LastPageQueryByDetailParam = new(PageMoveType.FirstPage, 0, 1, 100, QueryParameterByDetailVM)
					{
						AsAsync = false,
					};

					// 페이징 쿼리 실행
					await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryByDetailParam));

					progress?.Report(Res.common_End + "");
				}, message: Res.common_OnQuery);
			}
			else
			{
				var queryResultLog = $"loadParam type mismatch: {loadParam}";
				if (string.IsNullOrWhiteSpace(LogStr))
					LogStr = queryResultLog + "";
				else
					LogStr += $"\r\n---------------\r\n{queryResultLog}";
			}

			// 로딩시 오류 표시
			if (!string.IsNullOrWhiteSpace(LogStr))
			{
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
			// As in QueryAsync, LogStr and IsBusy are reset on every path.
			LogStr = "";
			IsBusy = false;
		}
	}

	/// <summary>
	/// 컬럼 Filter 리스트 ViewModel 생성
	/// </summary>
	/// <param name="filterTarget"></param>
	public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
	{
		try
		{
			ItemsControlViewModel<object, DataColumnItem> listVM = new(null);

			// - 생성자 파라미터에 부모를 넘겨주어 Messaging을 활성화 합니다.
			listVM = new(this)
			{
				GetItemDisplayNameDelegate = item => item.ColumnName,
				GetItemCategoryDelegate = item => item.ColumnGroup,
			};

			// Column search keeps a column whose name contains the keyword, ignoring case; a blank
			// keyword keeps all columns.
			listVM.Filter = obj =>
			{
				if (obj is DataColumnItem item)
				{
					var prefix = listVM.SearchKeyword;
					if (string.IsNullOrWhiteSpace(prefix)) return true;

					prefix = prefix.ToLower();

					var itemName = item.ColumnName.ToLower();
					var itemGroup = item.ColumnGroup.ToLower();
					return itemName.Contains(prefix);
				}
				return true;
			};

			// The handler is attached with += after initialization and before the config data
			// loads.
			listVM.InitiaizeVM();

			// ★ Checked 항목 변경
			listVM.ItemCheckedChanged += (sender, e) =>
			{
				// On every check change, the config list for this target is rewritten: a column
				// stays selected when it is fixed or its ColumnType is checked. For example, fixed
				// A, checked B and unchecked C become selected, selected and not selected.
				CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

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
				var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
				LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
				// The checked column names are shown as the list's pagination text.
				listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
			};
			// Only a non-empty config list is loaded; an empty or null one leaves the column list
			// with no items and is logged.
			if (!MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget].IsNullOrEmpty())
			{
				listVM.LoadData(MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget]);

				// AppConfig에서 로딩된 기본 셋팅값 ON/OFF 반영
				foreach (var rootColumnItem in listVM.Items)
				{
					foreach (var userColumnItem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
					{
						// Saved ON/OFF states are matched by ColumnType and written both to the
						// item wrapper and to its payload, so the two start out equal.
						if (rootColumnItem.Payload.ColumnType == userColumnItem.ColumnType)
						{
							rootColumnItem.Payload.IsSelected = rootColumnItem.IsSelected = userColumnItem.IsSelected;
						}
					}
				}
			}
			else
			{
				LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
			}

			return listVM;
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			// On failure, an empty list with no parent is returned so the constructor can still
			// finish.
			return new(null);
		}
	}

	#endregion (detail) 상세 내용

	#region (root) 월과금 사용량 연계이력

	/// <summary>
	/// RunCompleted
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void RunCompletedByTax(object sender, RunResultEventArgs e)
	{
		LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
		var result = e.RunResult;
		// A failed run shows its reason in an alert marshalled to the UI thread; a successful run
		// does nothing here.
		if (!result.IsSuccess)
		{
			string errLog = null;
			errLog = result.Reason;
			BeginInvoke(() =>
			{
				DialogManager.Alert(Overlay, errLog);
			});
		}
	}

	/// <summary>
	/// ItemsLoaded
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void ItemsLoadedByTax(object sender, EventArgs e)
	{
		LogUtil.AddLog($"ItemsLoaded / {TaxMonthUsageLinkHistoryItemListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		if (TaxMonthUsageLinkHistoryItemListVM != null)
		{
			var realCount = TaxMonthUsageLinkHistoryItemListVM.Items.Count();

			// The parameter the list last loaded replaces LastPageQueryParam, so it tracks later
			// page moves and not just the first-page request from QueryAsync.
			if (TaxMonthUsageLinkHistoryItemListVM.PageQueryDelegateParameter != null)
			{
				LastPageQueryParam = TaxMonthUsageLinkHistoryItemListVM.PageQueryDelegateParameter;
			}

			// The pagination text shows the loaded count and the word AttachedData when the list
			// carries attached data.
			TaxMonthUsageLinkHistoryItemListVM.PaginationInfo = $"신규 데이터 로드: {realCount}항목 / {(TaxMonthUsageLinkHistoryItemListVM.AttachedData != null ? "AttachedData" : null)} ";
		}
	}

	/// <summary>
	/// ItemCollectionChanged
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void ItemCollectionChangedByTax(object sender, NotifyCollectionChangedEventArgs e)
	{
		// Collection changes are logged only while the list has a collection view.
		var collectionView = TaxMonthUsageLinkHistoryItemListVM.ItemCollectionView;
		if (collectionView != null)
		{
			LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} " +
				$"/ Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}" +
				$" / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
		}
	}

	/// <summary>
	/// ItemSelectionChanged
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private async void ItemSelectionChangedByTax(object sender, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.ItemSelectionChangedEventArgs e)
	{
		LogUtil.AddLog($"ItemSelectionChanged / {TaxMonthUsageLinkHistoryItemListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		// Only the first item of the event is used; an empty event changes nothing.
		var firstItem = e.Items.FirstOrDefault();
		if (firstItem != null)
		{
			TaxMonthUsageLinkHistoryItemListVM.PaginationInfo = $"{firstItem.Payload.TaxMeteringSendStatus}/{firstItem.Payload.SendWorkerName}";
			// Setting the selected record also rebuilds the detail header text through its
			// property setter.
			SelectedTaxMonthUsageLinkHistoryItem = firstItem.Payload;

			#region 상세내역 쿼리 파라미터 생성

			// A new detail query parameter replaces the old one on each selection and is rewired
			// to the detail query and export commands, so no filter from the previous record
			// carries over.
			QueryParameterByDetailVM = new(this)
			{
				QueryCommand = this.QueryByDetailCommand,
				ExcelExportCommand = this.ExcelExportByDetailCommand
			};

			QueryParameterByDetailVM.DueDate = SelectedTaxMonthUsageLinkHistoryItem.DueDate;
			QueryParameterByDetailVM.SendWorkerId = SelectedTaxMonthUsageLinkHistoryItem.SendWorkerId;
			QueryParameterByDetailVM.ChargeSendDate = SelectedTaxMonthUsageLinkHistoryItem.ChargeSendDate;
			QueryParameterByDetailVM.TaxMeteringSendStatus = SelectedTaxMonthUsageLinkHistoryItem.TaxMeteringSendStatus;

			#endregion 상세내역 쿼리 파라미터 생성

			// The detail list is then queried for the selected record, and this async void handler
			// waits for that query.
			await QueryAsyncByDetail(QueryParameterByDetailVM);

		}
	}

	/// <summary>
	/// ItemCheckedChanged
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void ItemCheckedChangedByTax(object sender, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.ItemSelectionChangedEventArgs e)
	{
		LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

		var firstItem = e.Items.FirstOrDefault();
		// The pagination text lists the send statuses of all checked rows.
		TaxMonthUsageLinkHistoryItemListVM.PaginationInfo = TaxMonthUsageLinkHistoryItemListVM.CheckedItems.Select(i => i.Payload.TaxMeteringSendStatus).AggregatedPrint();
	}

	/// <summary>
	/// SelectedCellCollectionChanged
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void SelectedCellCollectionChangedByTax(object sender, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.CellSelectionChangedEventArgs e)
	{
		LogUtil.AddLog($"SelectedCellCollectionChanged / {TaxMonthUsageLinkHistoryItemListVM.SelectionMode} / {TaxMonthUsageLinkHistoryItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		int displayIndex = -1;
		bool isFrozen = false;
		string? displayName = null;
		SelectableItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel> selectedItem = null;
		var currentCell = TaxMonthUsageLinkHistoryItemListVM.CurrentCell; // Current에서 가져옴
		// The current cell is read from the list, not from the event; when it is invalid the
		// selected row stays null.
		if (currentCell.IsValid)
		{
			var column = currentCell.Column;
			selectedItem = currentCell.Item as SelectableItemViewModel<TaxMonthUsageLinkHistoryItemDtoViewModel>;

			isFrozen = column.IsFrozen;
			displayIndex = column.DisplayIndex;
			displayName = column.Header?.ToString() ?? "TemplateCol";

			LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
		}


		// Only in cell selection mode does the current cell drive the selected record, and an
		// invalid cell clears it to null.
		if (TaxMonthUsageLinkHistoryItemListVM.SelectionUnit == DataGridSelectionUnit.Cell)
		{
			SelectedTaxMonthUsageLinkHistoryItem = selectedItem?.Payload;
		}

	}

	/// <summary>
	/// CellDoubleClick
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private async void CellDoubleClickByTax(object sender, ItemsControlViewModel<TaxMonthUsageLinkHistoryQueryParameterDtoViewModel, TaxMonthUsageLinkHistoryItemDtoViewModel>.CellDoubleClickEventArgs e)
	{
		LogUtil.AddLog($"CellDoubleClick / {TaxMonthUsageLinkHistoryItemListVM.SelectionMode} / {TaxMonthUsageLinkHistoryItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		// The double-click handlers only log the cell and row they receive.
		var rowItem = e.RowItem; // 어떤 ItemControl, 어떤 Column에서도 RowItem에 접근할 수 있으므로, Column별 이벤트 핸들러를 구현할 수 있음
		var cell = e.Cells.FirstOrDefault(); // SelectionUnit => Cell or FullItem에 관계 없이 접근 가능해짐.
		var valid = cell.IsValid;
		var column = cell.Column;
		var item = cell.Item;

		bool isFrozen = column.IsFrozen;
		int displayIndex = column.DisplayIndex;
		string displayName = column.Header?.ToString() ?? "TemplateCol";
		LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

		if (rowItem != null)
		{
			LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.TaxMeteringSendStatus}");
		}
	}

	/// <summary>
	/// BookMarkStatusChanged
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void BookMarkStatusChangedByTax(object sender, BookMarkStatusChangedEventArgs e)
	{
	}

	#endregion (root) 월과금 사용량 연계이력

	#region (detail) 상세 내용

	/// <summary>
	/// RunCompleted
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void RunCompleted(object sender, RunResultEventArgs e)
	{
		LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
		var result = e.RunResult;
		if (!result.IsSuccess)
		{
			string errLog = null;
			errLog = result.Reason;
			BeginInvoke(() =>
			{
				DialogManager.Alert(Overlay, errLog);
			});
		}
	}

	/// <summary>
	/// ItemsLoaded
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void ItemsLoaded(object sender, EventArgs e)
	{
		LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		if (SuyonggaTotalInfoListVM != null)
		{
			var realCount = SuyonggaTotalInfoListVM.Items.Count();

			if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
			{
				LastPageQueryByDetailParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
			}

			SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {realCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
		}
	}

	/// <summary>
	/// ItemCollectionChanged
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		var collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
		if (collectionView != null)
		{
			LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} " +
				$"/ Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}" +
				$" / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
		}
	}

	/// <summary>
	/// ItemSelectionChanged
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void ItemSelectionChanged(object sender, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
	{
		// The title and MeterManId of the first selected row become the pagination text, and the
		// row becomes SelectedSuyongga, which updates the side panel.
		LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		var firstItem = e.Items.FirstOrDefault();
		if (firstItem != null)
		{
			SuyonggaTotalInfoListVM.PaginationInfo = $"{firstItem.Payload.SuyonggaInfo.SuyonggaTitle}/{firstItem.Payload.SuyonggaInfo.MeterManId}";
			SelectedSuyongga = firstItem.Payload;
		}
	}

	/// <summary>
	/// ItemCheckedChanged
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void ItemCheckedChanged(object sender, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
	{
		LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

		var firstItem = e.Items.FirstOrDefault();
		// The pagination text lists the titles of all checked rows.
		SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
	}

	/// <summary>
	/// SelectedCellCollectionChanged
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
	{
		LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		int displayIndex = -1;
		bool isFrozen = false;
		string? displayName = null;
		SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> selectedItem = null;
		var currentCell = SuyonggaTotalInfoListVM.CurrentCell; // Current에서 가져옴
		// As in the upper list, the current cell supplies the row and only cell selection mode
		// copies it into SelectedSuyongga.
		if (currentCell.IsValid)
		{
			var column = currentCell.Column;
			selectedItem = currentCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

			isFrozen = column.IsFrozen;
			displayIndex = column.DisplayIndex;
			displayName = column.Header?.ToString() ?? "TemplateCol";

			LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
		}


		if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
		{
			SelectedSuyongga = selectedItem?.Payload;
		}

	}

	/// <summary>
	/// CellDoubleClick
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private async void CellDoubleClick(object sender, ItemsControlViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
	{
		LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		// Only logging happens here; no menu is opened on double-click.
		var rowItem = e.RowItem; // 어떤 ItemControl, 어떤 Column에서도 RowItem에 접근할 수 있으므로, Column별 이벤트 핸들러를 구현할 수 있음
		var cell = e.Cells.FirstOrDefault(); // SelectionUnit => Cell or FullItem에 관계 없이 접근 가능해짐.
		var valid = cell.IsValid;
		var column = cell.Column;
		var item = cell.Item;

		bool isFrozen = column.IsFrozen;
		int displayIndex = column.DisplayIndex;
		string displayName = column.Header?.ToString() ?? "TemplateCol";
		LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

		if (rowItem != null)
		{
			LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.SuyonggaInfo.SuyName}");
		}
	}

	/// <summary>
	/// 관심항목 상태 변경: 추가/해제 대상 목록과 저장 대상 메시지를 갱신
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
	{
		var selectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
		bool assignBookmarkGroup = e.AssignBookmarkGroup;
		// The selected item is null when no row is selected and is used only for logging.
		LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selectedSuyongga?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedSuyongga?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		// Save 대상 데이터가 있으면 활성화...
		IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
		// A row counts as pending only when its BookMarkStat equals exactly NO|INTERIM_ADD, a
		// pending add, or YES|INTERIM_REMOVE, a pending removal; any other flag combination is
		// ignored.
		if (IsDirty)
		{
			var dirtyDataCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

			// The add list is assigned before the remove list so that HasOnlyRemoveItems sees the
			// popup state the add list just set.
			SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
			var addCount = SuyonggaInfoListToBookmarkAdd.Count();
			SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
			var removeCount = SuyonggaInfoListToBookmarkRemove.Count();

			List<string>? result = [];
			string dMsg = "- " + Res.common_InterestGroup;
			string dMsgAll = $"{Res.common_All}: {dirtyDataCount}";
			string? dMsgAdd = null;
			string? dMsgRemove = null;
			if (addCount > 0) dMsgAdd = $" / {Res.common_Add}: {addCount}";
			if (removeCount > 0) dMsgRemove = $" / {Res.common_Delete}: {removeCount}";
			// Zero counts are left out. For example, three pending rows with two adds and one
			// removal give "- group(All: 3 / Add: 2 / Delete: 1)" using the resource texts, and
			// one removal alone gives "(All: 1 / Delete: 1)".
			dMsg = $"{dMsg}({dMsgAll}{dMsgAdd}{dMsgRemove})";
			result.Add(dMsg);

			IsDirtyMessageList = result;
		}
		else
		{
			// With nothing pending, the message list is cleared.
			IsDirtyMessageList = [];
		}

		// The apply command re-reads IsDirty here, so its button follows the pending state after
		// each bookmark change.
		applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
	}

	#endregion (detail) 상세 내용

	#endregion [ Business Handler ] --------------------------------------------------------------
}
