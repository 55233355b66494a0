/*
 * Shows the change history of the customer record (Suyongga) behind one remote unit, in a dialog
 * with an inline search bar, a paged history list and a side detail panel. A target comes either
 * from the caller's load parameter in LoadAsync or from a pick in RemoteUnitSearchVM; either way
 * it goes through TargetSuyonggaInfo into QueryParameterVM and SubPanelVM, and then QueryAsync
 * runs the list's page query. When rows arrive, ItemsLoaded compares neighbouring rows, works out
 * which configured grid columns changed, selects the last row and refreshes the detail view.
 * LogStr collects errors across LoadAsync and QueryAsync and is cleared in QueryAsync's finally
 * block.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

using FensaTia;
using FensaTia.Localization;
using static FensaTia.NativeMethods;

using DorleZo;

using LanvoRix;
using static LanvoRix.UtilExtensions;

namespace NorveVio;


/// <summary>
/// Dialog view model that owns the search bar, the history list, the column selector and the side
/// panel. It wires their events through weak handlers in the constructor and releases them in
/// Dispose(bool).
/// </summary>
public class RemoteUnitInfoChangeHistoryViewModel : DialogViewModel
{
	#region 생성자와 소멸자
	/// <summary>생성자</summary>
	/// <param name="parentViewModel"></param>
	public RemoteUnitInfoChangeHistoryViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
	{
		WhoAmI = "원격단말기변동이력 VM";

		#region 외부 인스턴스

		// MainVM has to be assigned first, because every later step reads its AppConfig,
		// CustomerInfoVM, CustomerSite, query delegates or column filter list.
		MainVM = ViewModelMain.Instance;

		UserInfo = MainVM.AppConfig.UserInfo;

		TitleText = "원격단말기 변동이력";

		#endregion

		// Reading QueryCommand here creates its RelayCommand on first access, so the parameter
		// panel's query button ends in OnQuery, which always queries with QueryParameterVM. It is
		// built before TargetSuyonggaInfo can change, and that setter also forwards the target to
		// it.
		QueryParameterVM = new MaintenanceManagementChangeHistoryQueryParameterDtoViewModel(this)
		{
			QueryCommand = QueryCommand
		};

		// The search view model is set up as a single horizontal filter strip with no title,
		// border or result view. Its selection, not its own result list, drives this dialog
		// through DataItemSelected.
		RemoteUnitSearchVM = new RemoteUnitSearchViewModel(MainVM.CustomerInfoVM, this)
		{
			AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole
			,
			HasUpperRoundCorner = default
			,
			LayoutType = ControlLayoutType.HORIZONTAL
			,
			Title = "검색대상"
			,
			IsTitleVisible = false
			,
			IsBorderVisible = false
			,
			IsResultViewVisible = false

			//UpperQueryFilterPanel 컨트롤의 TextBoxMaxWidth 값을 강제 지정하여 위치 이동
			,
			TextBoxMaxWidth = 160
		};
		// These are weak subscriptions, so the search view model does not keep this dialog alive.
		// Dispose removes both handlers before it disposes RemoteUnitSearchVM.
		WeakEventManager<RemoteUnitSearchViewModel, RunResultEventArgs>.AddHandler(RemoteUnitSearchVM, nameof(RemoteUnitSearchVM.RunCompleted), RunCompletedByRemoteUnitSearch);
		// A pick in the search strip calls DataItemSelected, which sets the target and starts a
		// new history query.
		WeakEventManager<RemoteUnitSearchViewModel, DataItemSelectedEventArgs>.AddHandler(RemoteUnitSearchVM, nameof(RemoteUnitSearchVM.DataItemSelected), DataItemSelected);

		// The side panel stays open and its toggle is hidden, so the detail items are always shown
		// next to the history list.
		SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
		{
			SubPanelTabItemScrollableAreaHeight = 900
			,
			IsSubPanelOn = true
			,
			IsSubPanelToggleVisible = false
		};
		// The basic-info, remote-unit and meter items share one fixed width of 380 so the panel
		// lines up as a single column.
		SubPanelVM.SuyonggaBasicInfoItemVM.PanelItemWidth = 380;
		SubPanelVM.SuyonggaBasicInfoItemVM.IsFunctionLinkEnabled = false;
		SubPanelVM.RemoteUnitManagementInfoItemVM.PanelItemWidth = 380;
		// The attachment button in the remote-unit management item is routed here.
		// CanShowAttatchedFiles only accepts that item's view model as the command parameter.
		SubPanelVM.RemoteUnitManagementInfoItemVM.ShowAttatchedFilesCommand = ShowAttatchedFilesCommand;
		SubPanelVM.MeterUnitBasicInfoItemVM.PanelItemWidth = 380;

		//사용하지 않는 항목 숨김
		SubPanelVM.DistrictBasicInfoItemVM.IsVisible = false;
		// The charge and on-site picture items are hidden in this dialog. Dispose(bool) still
		// disposes the file lists of both picture items.
		SubPanelVM.ChargeBasicInfoItemVM.IsVisible = false;
		SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.IsVisible = false;
		SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.IsVisible = false;

		// The list view model is created and subscribed only while the property is still null, so
		// the handlers below are not attached twice.
		if (SuyonggaTotalInfoListVM == null)
		{
			// Each history row is labelled with its management reason and grouped by
			// BaseDateTime.ToString() in the current culture. PageQueryDelegate is the main view
			// model's history query by remote unit, which PageQueryCommand invokes in QueryAsync.
			SuyonggaTotalInfoListVM = new(this)
			{
				IsTitleVisible = false
				//이력보기 화면 전용 결과 데이터 헤더타이틀 표시 명칭 정의
				,
				GetItemDisplayNameDelegate = (item) => { return item.HistoryBySuyonggaMaintenance.MngReason; }
				,
				GetItemCategoryDelegate = (item) => { return item.HistoryBySuyonggaMaintenance.BaseDateTime.ToString(); }
				//검색 지정
				,
				PageQueryDelegate = MainVM.DataQueryMaintenanceManagementChangeHistoryByRemoteUnit
			};
			// The search keyword is matched as a case-insensitive substring of the row's
			// SuyonggaTitle. A blank or whitespace keyword, or any object that is not a
			// SuyonggaTotalInfoDtoViewModel, passes. For example, keyword "AB" keeps a row titled
			// "xab-1", because both are lowered before Contains.
			SuyonggaTotalInfoListVM.Filter = (obj) =>
			{
				if (obj is SuyonggaTotalInfoDtoViewModel item)
				{
					var text = SuyonggaTotalInfoListVM.SearchKeyword;
					if (string.IsNullOrWhiteSpace(text))
						return true;

					text = text.ToLower();

					return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(text);
				}

				return true;
			};

			//최초 1회 실행, InitiaizeVM/LoadAsync 재정의 메서드는 1회만 실행 보장됨
			SuyonggaTotalInfoListVM.InitiaizeVM();
			// A constructor cannot await, so LoadAsync is started without waiting and runs on its
			// own.
			SuyonggaTotalInfoListVM.LoadAsync();

			// Five weak subscriptions cover run results, loaded pages, collection changes,
			// selection and check changes. Dispose(bool) removes the same five with the same
			// handler methods.
			WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
			WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
			WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
			WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
			WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
			// Starts from whatever the list has selected when it is created. A null SelectedItem
			// gives null through the ?. operator.
			SelectedSuyonggaInfo = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
		}

		// An empty default keeps the Contains checks in ItemsLoaded working when no columns are
		// configured for this grid. In that case no column is ever marked visible.
		ListRowTypeList = Enumerable.Empty<DataColumnType>();
		ColumnSelectorVM = new ColumnSelectorViewModel(this)
		{
			DataGridColumnFilterListVM = MainVM.DataGridColumnFilterListVM
		};

		//원격단말기 변동이력 조회결과 그리드 불러오기
		var listColumnList = MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.원격단말기_변동이력];
		// The configured columns for the remote-unit change-history grid become the whitelist that
		// ItemsLoaded filters every changed column against.
		if (!listColumnList.IsNullOrEmpty())
		{
			ListRowTypeList = listColumnList.Select(i => i.ColumnType).ToList();
		}
	}

	#endregion


	#region 외부 인스턴스

	/// <summary>
	/// Set once in the constructor from the main view model singleton and never replaced.
	/// </summary>
	public ViewModelMain MainVM { get; init; }
	public UserItemInfo UserInfo { get; set; }

	#endregion


	#region UI 연결 필드와 속성

	private SubPanelSuyonggaInfoViewModel _subPanelVM;
	public SubPanelSuyonggaInfoViewModel SubPanelVM
	{
		get => _subPanelVM;
		set => SetProperty(ref _subPanelVM, value);
	}

	private RemoteUnitSearchViewModel _remoteUnitSearchVM;
	public RemoteUnitSearchViewModel RemoteUnitSearchVM
	{
		get => _remoteUnitSearchVM;
		set => SetProperty(ref _remoteUnitSearchVM, value);
	}

	private SuyonggaTotalInfoDtoViewModel? _targetSuyonggaInfo;
	/// <summary>
	/// The current history target. A new value is pushed to the side panel and the query
	/// parameters, and null raises a toast on the dispatcher instead.
	/// </summary>
	public SuyonggaTotalInfoDtoViewModel? TargetSuyonggaInfo
	{
		get => _targetSuyonggaInfo;
		set
		{
			if (SetProperty(ref _targetSuyonggaInfo, value))
			{
				if (_targetSuyonggaInfo == null)
				{
					// BeginInvoke queues the toast rather than showing it inline, so the setter
					// can be run from DataItemSelected or Dispose without waiting on the overlay.
					BeginInvoke(() =>
					{
						Overlay.ToastAsync("대상 수용가가 없습니다!", NotiLevel.NORMAL);
					});
				}

				// SubPanelVM is used without a null check, so it must still exist whenever the
				// target changes. Dispose(bool) clears the target before it releases the panel.
				SubPanelVM.SuyonggaTotalInfo = _targetSuyonggaInfo;

				// The null check covers a change made before QueryParameterVM exists.
				if (QueryParameterVM != null)
				{
					QueryParameterVM.SuyonggaTotalInfo = _targetSuyonggaInfo;
				}
			}
		}
	}

	private ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
	public ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
	{
		get => _suyonggaTotalInfoListVM;
		set => SetProperty(ref _suyonggaTotalInfoListVM, value);
	}

	private SuyonggaTotalInfoDtoViewModel? _selectedSuyonggaInfo;
	/// <summary>
	/// Updated from list selection in ItemSelectionChanged and cleared in Dispose(bool).
	/// </summary>
	public SuyonggaTotalInfoDtoViewModel? SelectedSuyonggaInfo
	{
		get => _selectedSuyonggaInfo;
		set => SetProperty(ref _selectedSuyonggaInfo, value);
	}

	private DateTime? _selectedDateColumnDisplayName;
	/// <summary>
	/// Reset to null when a list run fails in RunCompleted.
	/// </summary>
	public DateTime? SelectedDateColumnDisplayName
	{
		get => _selectedDateColumnDisplayName;
		set => SetProperty(ref _selectedDateColumnDisplayName, value);
	}

	private MaintenanceManagementChangeHistoryQueryParameterDtoViewModel _queryParameterVM;
	public MaintenanceManagementChangeHistoryQueryParameterDtoViewModel QueryParameterVM
	{
		get => _queryParameterVM;
		set => SetProperty(ref _queryParameterVM, value);
	}

	/// <summary>
	/// The constructor comment reads "last page search condition". QueryAsync sets it to the
	/// first-page request, and ItemsLoaded replaces it with the parameter the list actually used.
	/// </summary>
	private PaginationQueryItemViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel> _lastPageQueryParam;
	/// <summary>
	/// 마지막 페이지 검색조건
	/// </summary>
	public PaginationQueryItemViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel> LastPageQueryParam
	{
		get => _lastPageQueryParam;
		set => SetProperty(ref _lastPageQueryParam, value);
	}

	private ColumnSelectorViewModel _columnSelectorVM;
	public ColumnSelectorViewModel ColumnSelectorVM
	{
		get => _columnSelectorVM;
		set => SetProperty(ref _columnSelectorVM, value);
	}

	/// <summary>
	/// The column whitelist loaded in the constructor. A column can appear in
	/// ListRowTypeVisibleList only if it is listed here.
	/// </summary>
	private IEnumerable<DataColumnType> _listRowTypeList;
	/// <summary>
	/// 대상 데이터 컬럼 리스트
	/// </summary>
	public IEnumerable<DataColumnType> ListRowTypeList
	{
		get => _listRowTypeList;
		set => SetProperty(ref _listRowTypeList, value);
	}

	private IEnumerable<DataColumnType> _listRowTypeVisibleList;
	/// <summary>
	/// The distinct set of changed columns from the last loaded page. Setting it also keeps
	/// ListRowTypeVisibleListCount in step.
	/// </summary>
	public IEnumerable<DataColumnType> ListRowTypeVisibleList
	{
		get => _listRowTypeVisibleList;
		set
		{
			if (SetProperty(ref _listRowTypeVisibleList, value))
			{
				// Null or empty gives a count of 0. Otherwise the count is the number of entries,
				// for example three changed columns give 3. The count is only recomputed when
				// SetProperty reports a real change.
				if (_listRowTypeVisibleList.IsNullOrEmpty())
				{
					ListRowTypeVisibleListCount = 0;
				}
				else
				{
					ListRowTypeVisibleListCount = _listRowTypeVisibleList.Count();
				}
			}
		}
	}

	private int _listRowTypeVisibleListCount;
	public int ListRowTypeVisibleListCount
	{
		get => _listRowTypeVisibleListCount;
		set => SetProperty(ref _listRowTypeVisibleListCount, value);
	}

	private MaintenanceBoardDetailItemDtoViewModel? _maintenanceBoardDetailInfo;
	/// <summary>
	/// Detail shown in the side view. OnUpdateMaintenanceManagementDetailView first sets a
	/// placeholder, then replaces it with the server result.
	/// </summary>
	public MaintenanceBoardDetailItemDtoViewModel? MaintenanceBoardDetailInfo
	{
		get => _maintenanceBoardDetailInfo;
		set
		{
			if (SetProperty(ref _maintenanceBoardDetailInfo, value))
			{
				// The object initializer runs before this setter sees the value. So a placeholder
				// created with WorkMngType set to 조회 is overwritten here when its history exists.
				// For example, a history with MngType AS요청 leaves WorkMngType as AS요청.
				if (_maintenanceBoardDetailInfo != null)
				{
					//이전 정보(오른쪽정보)
					if (_maintenanceBoardDetailInfo.SuyonggaTotalInfo != null && _maintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance != null)
					{
						//상세보기 화면을 보여주기 위하여 처리구분(조회/신규/변경/삭제) 정보를 정의한다.
						_maintenanceBoardDetailInfo.WorkMngType = _maintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MngType;
					}
				}
			}
		}
	}

	private bool _showChangedDataOnly;
	/// <summary>
	/// true: 변경된 데이터만 표시
	/// </summary>
	public bool ShowChangedDataOnly
	{
		get => _showChangedDataOnly;
		set => SetProperty(ref _showChangedDataOnly, value);
	}

	#region 커맨드

	private ICommand _queryCommand;
	/// <summary>
	/// Each command is created lazily on first access and then reused, so the constructor and the
	/// views share one instance per command.
	/// </summary>
	public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object?>(OnQuery, CanQuery);

	private ICommand _updateMaintenanceManagementDetailViewCommand;
	/// <summary>
	/// Runs for the row ItemsLoaded selects after each page load. It can also be bound to a row in
	/// the view.
	/// </summary>
	public ICommand UpdateMaintenanceManagementDetailViewCommand => _updateMaintenanceManagementDetailViewCommand ??= new RelayCommand<object?>(OnUpdateMaintenanceManagementDetailView, CanUpdateMaintenanceManagementDetailView);

	/// <summary>
	/// 유지관리상세보기 이벤트(팝업)
	/// </summary>
	private ICommand _maintenanceManagementDetailViewCommand;
	/// <summary>
	/// Takes the current MaintenanceBoardDetailInfo and opens either the AS board detail or the
	/// maintenance board detail menu.
	/// </summary>
	public ICommand MaintenanceManagementDetailViewCommand => _maintenanceManagementDetailViewCommand ??= new RelayCommand<object?>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView);

	/// <summary>
	/// 첨부파일 보기 이벤트
	/// - 수용가 관리정보 마지막 정보 등록일시 항목의 첨부파일
	/// - 원격단말기 관리정보 마지막 정보 등록일시 항목의 첨부파일
	/// - 계량기 관리정보 마지막 정보 등록일시 항목의 첨부파일
	/// </summary>
	private ICommand _showAttatchedFilesCommand;
	/// <summary>
	/// Passed to the side panel's remote-unit item in the constructor, so the command parameter is
	/// that item view model.
	/// </summary>
	public ICommand ShowAttatchedFilesCommand => _showAttatchedFilesCommand ??= new RelayCommand<object?>(OnShowAttatchedFiles, CanShowAttatchedFiles);

	#endregion


	#endregion

	#region 메서드 - Overridings

	public override bool CanManualView(object? obj)
	{
		return base.CanManualView(obj);
	}

	/// <summary>
	/// Runs the base handling and then asks the overlay to open the web manual menu with
	/// ManualLinkUrl as its load parameter.
	/// </summary>
	public override void OnManualView(object? obj)
	{
		base.OnManualView(obj);

		Overlay.RequestMenu
		(
			MenuType.MANUAL_WEB
			, loadParam: ManualLinkUrl
		);
	}

	#endregion

	#region 메서드 - MyCommands

	/// <summary>
	/// The query is always allowed. The guard in OnQuery is kept only so it keeps the same shape as
	/// the other commands.
	/// </summary>
	private bool CanQuery(object? obj) => true;
	/// <summary>
	/// async void handlers cannot pass exceptions back to the command, so every failure is caught
	/// and logged here. The command argument is only logged, and the query always uses
	/// QueryParameterVM.
	/// </summary>
	private async void OnQuery(object? obj)
	{
		try
		{
			if (!CanQuery(obj))
				return;

			LogUtil.AddLog($"조회: obj={obj}");

			await QueryAsync(QueryParameterVM);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}


	/// <summary>
	/// 금회 정보(왼쪽), 이전 변경정보(오른쪽) 리프레시
	/// </summary>
	/// <param name="obj"></param>
	private bool CanUpdateMaintenanceManagementDetailView(object? obj)
	{
		// Only a history row payload, a SuyonggaTotalInfoDtoViewModel, can refresh the detail
		// view. Any other parameter, including null, disables the command.
		if (obj is SuyonggaTotalInfoDtoViewModel)
		{
			return true;
		}

		return false;
	}
	/// <summary>
	/// Shows a placeholder detail for the row at once, then fetches the full board detail by the
	/// row's maintenance key under the progress overlay. It swaps in the result on success. On
	/// failure the placeholder stays and an alert is shown after the progress action has returned.
	/// </summary>
	private async void OnUpdateMaintenanceManagementDetailView(object? obj)
	{
		try
		{
			if (!CanUpdateMaintenanceManagementDetailView(obj))
				return;

			LogUtil.AddLog($"유지관리 상세내역 갱신: obj={obj}");

			if (obj is SuyonggaTotalInfoDtoViewModel item)
			{
				// The placeholder keeps the side view bound to the chosen row while the detail
				// query is still running.
				MaintenanceBoardDetailInfo = new(this)
				{
					SuyonggaTotalInfo = item

					//상세보기 화면을 보여주기 위하여 처리구분(조회/신규/변경/삭제) 정보를 정의한다.
					,
					WorkMngType = MngType.조회
				};

				if (item.HistoryBySuyonggaMaintenance is HistoryBySuyonggaMaintenanceDtoViewModel history)
				{
					var maintenanceKey = history.MaintenanceKey;

					var queryParam = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel()
					{
						MaintenanceKey = maintenanceKey
					};

					// errorLog is captured by the progress lambda, so a failure found inside it
					// can be shown after RunActionInProgressAsync completes.
					string? errorLog = default;
					await RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

						progress?.Report(Res.common_Begin);

						progress?.Report("유지관리 상세내역 조회");
						var ret = await MainVM.DataQueryMaintenanceManagementBoardDetail
						(
							queryParam
							, true
							, true
							, false
						);

						var queryResult = ret.QueryResult;
						// Only a successful result replaces the placeholder. A failure builds
						// errorLog from ErrorLog, the result code, the display error code and the
						// reason.
						if (queryResult.IsSuccess)
						{
							var maintenanceBoardDetailInfo = ret.ResultData;
							MaintenanceBoardDetailInfo = maintenanceBoardDetailInfo;
						}
						else
						{
							errorLog = ret.ErrorLog;
							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
							}
							else
							{
								errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
							}
						}
						progress?.Report(Res.common_End);
					}, Res.common_OnQuery);

					if (!string.IsNullOrWhiteSpace(errorLog))
					{
						LogUtil.AddLog(errorLog, LogType.ERROR);

						// The alert comes after the failure is logged, and the method returns so
						// nothing else runs on the failed detail.
						DialogManager.Alert(Overlay, errorLog);
						return;
					}
				}
				else
				{
					// A row without history has no maintenance key to query, so the user is
					// alerted and the placeholder detail is left as it is.
					DialogManager.Alert(Overlay, "수용가 변경 이력 정보가 없습니다!: HistoryBySuyonggaMaintenance");
				}
			}
			else
			{
				Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}


	/// <summary>
	/// 유지관리상세보기 이벤트(팝업)
	/// </summary>
	/// <param name="obj"></param>
	private bool CanMaintenanceManagementDetailView(object? obj)
	{
		// Only a MaintenanceBoardDetailItemDtoViewModel can open the popup, so the command is
		// disabled until a detail has been loaded.
		if (obj is MaintenanceBoardDetailItemDtoViewModel)
		{
			return true;
		}

		return false;
	}
	/// <summary>
	/// Opens a detail menu for the shown detail's history entry. The five AS management types go to
	/// the AS request board detail, and every other type goes to the maintenance board detail with
	/// its MngType. A detail whose record or history is null only gives a toast.
	/// </summary>
	private async void OnMaintenanceManagementDetailView(object? obj)
	{
		try
		{
			if (!CanMaintenanceManagementDetailView(obj))
				return;

			LogUtil.AddLog($"유지관리상세보기: obj={obj}");

			if (obj is MaintenanceBoardDetailItemDtoViewModel item)
			{
				if (item != null && item.SuyonggaTotalInfo != null && item.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance != null)
				{
					//처리키는 "SuyonggaMaintenanceImgSearchResultDto"와 관계는 추측하기 어려운 값이기 때문에 별도 보관한다.
					var maintenanceKey = item.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MaintenanceKey;
					// The local is named MngType and holds the history's type. The comparisons
					// below against MngType.AS요청 and the others refer to the enum members of the
					// same name.
					var MngType = item.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MngType;

					var suyonggaTotalInfo = item.SuyonggaTotalInfo;

					if (MngType == MngType.AS요청
						|| MngType == MngType.AS승인
						|| MngType == MngType.AS거절
						|| MngType == MngType.AS처리
						|| MngType == MngType.AS이력
					)
					{
						// The AS detail expects a list of targets, so the single record is wrapped
						// in a one-element list and also passed as the single target.
						IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList = new List<SuyonggaTotalInfoDtoViewModel>() { suyonggaTotalInfo };

						AfterServiceItemDetailViewQueryParameterDtoViewModel queryParam = new()
						{
							TargetSuyonggaInfoList = suyonggaTotalInfoList
							,
							TargetSuyonggaInfo = suyonggaTotalInfo
							,
							MaintenanceKey = maintenanceKey
						};
						await Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: queryParam);
					}
					else
					{
						DetailViewMaintenanceBoardItemQueryParameterDtoViewModel queryParam = new()
						{
							SuyonggaTotalInfo = suyonggaTotalInfo
							,
							MaintenanceKey = maintenanceKey
							,
							MngType = MngType
						};
						await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, loadParam: queryParam);
					}
				}
				else
				{
					// This toast goes through MainVM, while the other messages in this method use
					// Overlay.
					MainVM.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
				}
			}
			else
			{
				Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}


	/// <summary>
	/// 첨부파일 보기 이벤트
	/// - 수용가 관리정보 마지막 정보 등록일시 항목의 첨부파일
	/// - 원격단말기 관리정보 마지막 정보 등록일시 항목의 첨부파일
	/// - 계량기 관리정보 마지막 정보 등록일시 항목의 첨부파일
	/// </summary>
	/// <param name="obj"></param>
	private bool CanShowAttatchedFiles(object? obj)
	{
		// Attachments can only be opened from the side panel's remote-unit management item,
		// because the handler reads its thumbnails and selected file.
		if (obj is SubPanelItemPanelRemoteUnitManagementViewModel )
		{
			return true;
		}

		return false;
	}
	/// <summary>
	/// Opens an image viewer for the selected attachment's file group. It prefills the viewer with
	/// copies of the panel thumbnails, replaces them with the full image list fetched by the
	/// selected file's CustomKey, and finds the selected file again by FileKey. The viewer is
	/// disposed once its menu request returns.
	/// </summary>
	private async void OnShowAttatchedFiles(object? obj)
	{
		try
		{
			if (!CanShowAttatchedFiles(obj))
				return;

			LogUtil.AddLog($"첨부파일 보기: obj={obj}");

			string? errorLog = default;

			if (obj is SubPanelItemPanelRemoteUnitManagementViewModel item)
			{
				// The thumbnails come from the record currently shown in the side panel, which
				// TargetSuyonggaInfo keeps in step.
				var thumbnailList = item.SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList;
				var isValid = !thumbnailList.IsNullOrEmpty();
				if (isValid)
				{
					//선택된 항목
					FileInfoViewModel selectedFileItem = item.AttatchedFileSelected;
					// The selected file's CustomKey is used as the file group key for the image
					// query below. A null AttatchedFileSelected throws here and ends in the catch
					// block's log.
					var selectedFileGroupKey = item.AttatchedFileSelected.CustomKey;

					// With no main view model the shrink-disable flag falls back to false.
					bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

					FileItemsViewModel attatchedFilesVM = new
					(
						false
						, false
						, false
						, true
						, 5
						, null
						, null
						, true	//이미지는 좌우분할
						, null
						, false
						, isFileSizeShrinkDisabled
						, this
					)
					{
						TitleText = "이미지보기"
						,
						Title = ""
						,
						MainItemTitle = "사진설명"
						,
						IsConstraintGuideEnabled = false
						,
						IsFileDeleteEnabled = false
						,
						IsFileDownloadEnabled = true	//파일 다운로드 활성화
						,
						IsFileCheckAllEnabled = true	//파일 체크박스 모두선택
						,
						IsFileCheckEnabled = true		//파일 체크박스 선택
						,
						OkContents = Res.common_Download
						,
						CancelContents = Res.common_Exit
					};
					// The viewer's list is emptied first, so it holds only this record's files.
					attatchedFilesVM.FileRawDataList.Clear();

					//div를 이동할 대상 객체를 복사해서 다룬다.
					//패스스루하게 되면 원본 객체가 다른 곳으로 이동되서 보여지지 않는 현상이 발생한다.
					List<FileInfoViewModel> filesList = new();
					// The null-forgiving operator is backed by the IsNullOrEmpty check above, so
					// the list is known to have entries.
					foreach (var fileinfo in thumbnailList!)
					{
						filesList.Add(fileinfo.DeepCopy());
					}
					attatchedFilesVM.FileRawDataList.AddRange(filesList);

					// The image query runs under the progress overlay. Failures are only recorded
					// in errorLog here and acted on after the overlay closes.
					await RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

						progress?.Report(Res.common_Begin);

						//같은 계량기 아이템 유지관리 다운로드리스트를 파일내역 조회하여 불러온다.
						var ret = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(SuyonggaMaintenanceImgSearchType.FILE_GROUP_KEY, selectedFileGroupKey, true);
						var queryResult = ret.QueryResult;
						if (queryResult.IsSuccess)
						{
							var resultData = ret.ResultData;
							if (resultData != null)
							{
								var thumbList = resultData.HistoryBySuyonggaMaintenanceThumbnailList;
								var fileList = resultData.HistoryBySuyonggaMaintenanceImageList;

								// These counts are only logged, and a null list counts as 0.
								var thumbCount = thumbList != null ? thumbList.Count() : 0;
								var fileCount = fileList != null ? fileList.Count() : 0;

								LogUtil.AddLog($"thumbCount={thumbCount} / fileCount={fileCount}", LogType.DEBUG);

								attatchedFilesVM.FileRawDataList.Clear();
								// Capacity follows the fetched image count: four images give a
								// capacity of 4, and none gives 0.
								attatchedFilesVM.MaxFileItemsCapacity = fileCount;

								// The thumbnail copies are replaced by the full images. If no
								// images come back the list stays empty, and the empty-list check
								// below shows a toast instead of the viewer.
								if (!fileList.IsNullOrEmpty())
								{
									attatchedFilesVM.FileRawDataList.AddRange(fileList);
								}

								//선택된 객체의 존재여부 확인
								selectedFileItem = attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedFileItem.FileKey);
							}
							else
							{
								// A successful reply with no data still counts as an error, so no
								// viewer opens.
								errorLog = $"결과 성공 / 응답 내용 NULL({nameof(SuyonggaMaintenanceImageResultDtoViewModel)})";
							}
						}
						else
						{
							errorLog = ret.ErrorLog;
							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
							}
							else
							{
								errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
							}
						}

						progress?.Report(Res.common_End);
					}, Res.common_OnQuery);

					if (!string.IsNullOrWhiteSpace(errorLog))
					{
						// IsBusy is reset before alerting, so the dialog is not left in a busy
						// state after the progress action fails.
						IsBusy = false;

						LogUtil.AddLog(errorLog, LogType.ERROR);

						DialogManager.Alert(Overlay, errorLog);
						return;
					}

					// Covers a successful reply with zero images, which leaves the viewer list
					// empty after it was cleared.
					if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
					{
						Overlay.ToastAsync("파일 목록이 없습니다!", NotiLevel.NORMAL);
						return;
					}

					// Awaiting the menu request keeps the viewer alive until the request returns.
					// Only then is it disposed and the reference cleared.
					await Overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedFilesVM, loadParam: selectedFileItem);

					//[260130_1] ★ DataGrid SelectionColumn 잔류 및 IsSelected Setter가 잔여 이벤트에 의해 계속 실행되면서 SelectionChange/PreviewDataGrid 가끔 문제 발생 → NULL 플래그 대입으로 처리
					attatchedFilesVM?.Dispose();
					attatchedFilesVM = null;
				}
				else
				{
					Overlay.ToastAsync("파일 목록이 없습니다!", NotiLevel.NORMAL);
				}
			}
			else
			{
				Overlay.ToastAsync("첨부 파일이 없습니다!", NotiLevel.NORMAL);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	#endregion


	#region 메서드 - Overridings

	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}

	/// <summary>
	/// Entry point for the menu. It copies the menu type and the optional extra filter from the
	/// caller's parameter, sets the target, reports a mismatched parameter through LogStr, and
	/// queries only when a target record is known.
	/// </summary>
	public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		await base.LoadAsync(loadParam, caller);

		LogUtil.AddLog("메뉴 초기 진입");

		if (loadParam is MaintenanceManagementChangeHistoryQueryParameterDtoViewModel vm)
		{
			QueryParameterVM.SelectedMenuType = vm.SelectedMenuType;

			// The extra filter is copied only when the caller supplied one, so otherwise the
			// dialog's own filter item stays in place.
			if (vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
			{
				QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
			}

			//조회 결과 항목 정의
			if (vm.SuyonggaTotalInfo == null)
			{
				Overlay.ToastAsync("대상 수용가가 없습니다!", NotiLevel.NORMAL);
			}
			else
			{
				// Assigning TargetSuyonggaInfo also forwards the record to QueryParameterVM and
				// SubPanelVM, and updates the side panel even if the record equals the one set
				// just before.
				QueryParameterVM.SuyonggaTotalInfo = vm.SuyonggaTotalInfo;
				TargetSuyonggaInfo = vm.SuyonggaTotalInfo;
			}
		}
		else
		{
			// A parameter of the wrong type is recorded in LogStr and reported just below. LogStr
			// is not cleared here; QueryAsync's finally block clears it.
			LogStr = $"loadParam type mismatch: {loadParam}";
		}

		if (!string.IsNullOrWhiteSpace(LogStr))
		{
			LogUtil.AddLog(LogStr, LogType.ERROR);
			DialogManager.Alert(Overlay, LogStr);
		}

		// Without a target record there is nothing to query. The dialog then stays empty until a
		// pick in the search strip.
		if (QueryParameterVM.SuyonggaTotalInfo != null)
		{
			await QueryAsync(QueryParameterVM);
		}
	}

	/// <summary>
	/// Reload is handed to the base class with the stored LoadParam property and the caller name.
	/// </summary>
	public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		await base.ReLoadAsync(LoadParam, caller);
	}

	/// <summary>
	/// Subscribes to reload requests on the shared MessagingManager. The handler reloads only when
	/// the message's target list includes the remote-unit change-history menu, and Dispose(bool)
	/// unregisters it.
	/// </summary>
	public override void InitMessaging([CallerMemberName] string caller = "")
	{
		base.InitMessaging(caller);

		MessagingService = MessagingManager.Instance;

		//데이터 리로드 요청 메시지 타겟메뉴 수신자처리 
		MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this,
		new MessageHandler<object, DataReloadRequestMessageWithTarget<MenuType>>(async (recipient, message) =>
		{
			LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

			// A null message is ignored, so only real requests that name this menu start a reload.
			if (message != null)
			{
				var targetMenuType = MenuType.원격단말기_변동이력;
				if (message.TargetList.Contains(targetMenuType))
				{
					await ReLoadAsync(caller: nameof(InitMessaging));
				}
			}
		}));
	}

	protected override void OnCloseRequested()
	{
		base.OnCloseRequested();
	}

	/// <summary>
	/// Dispose runs before the base teardown, so handlers and child view models are released while
	/// the base state still exists.
	/// </summary>
	public override void Destroyed()
	{
		Dispose();

		base.Destroyed();
	}

	#region IDisposable Support
	/// <summary>
	/// Teardown runs once, guarded by disposedValue. Handlers are removed before the children are
	/// disposed, so no list or search event reaches a view model that has been half torn down.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			if (disposing)
			{
				// Each RemoveHandler repeats the type arguments and handler method of its
				// AddHandler in the constructor. Otherwise the weak subscription would not be
				// found and removed.
				WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
				WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
				WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
				WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
				WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
				WeakEventManager<RemoteUnitSearchViewModel, RunResultEventArgs>.RemoveHandler(RemoteUnitSearchVM, nameof(RemoteUnitSearchVM.RunCompleted), RunCompletedByRemoteUnitSearch);
				WeakEventManager<RemoteUnitSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(RemoteUnitSearchVM, nameof(RemoteUnitSearchVM.DataItemSelected), DataItemSelected);

				RemoteUnitSearchVM?.Dispose();
				RemoteUnitSearchVM = null;

				ColumnSelectorVM?.Dispose();
				ColumnSelectorVM = null;

				// The target is cleared while SubPanelVM still exists, because the setter writes
				// to it. This also queues the "no target" toast through BeginInvoke.
				TargetSuyonggaInfo = null;

				SuyonggaTotalInfoListVM?.Dispose();
				SuyonggaTotalInfoListVM = null;

				SelectedSuyonggaInfo = null;

				MaintenanceBoardDetailInfo?.Dispose();
				MaintenanceBoardDetailInfo = null;

				// Before the panel itself is disposed, the file view models held by both on-site
				// picture items are disposed and their lists set to null.
				if (SubPanelVM != null)
				{
					//[240225_1] SubPanel 관련 FileInfoViewModel Dispose 처리
					if (SubPanelVM?.RemoteUnitOnSitePictureInfoItemVM != null)
					{
						//설치현장사진리스트
						if (!SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty())
						{
							// Count() and ElementAtOrDefault work on any IEnumerable, so the loop
							// does not depend on the list being indexable. A null entry is skipped
							// by the ?. call.
							for (int i = 0; i < SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.Count(); i++)
							{
								var fileItem = SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
								{
									fileItem?.Dispose();
									fileItem = null;
								}
							}
						}

						SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
					}

					if (SubPanelVM?.MeteringUnitOnSitePictureInfoItemVM != null)
					{
						//설치현장사진리스트
						if (!SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty())
						{
							for (int i = 0; i < SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.Count(); i++)
							{
								var fileItem = SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
								{
									fileItem?.Dispose();
									fileItem = null;
								}
							}
						}

						SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
					}

					SubPanelVM?.Dispose();
					SubPanelVM.SuyonggaTotalInfo = null;
					SubPanelVM = null;
				}

				// Ends the reload subscription made in InitMessaging, so a disposed dialog no
				// longer reacts to reload messages.
				MessagingService?.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
			}
		}

		// The base class is always asked to dispose, even when this class's block has already run.
		base.Dispose(disposing);
	}
	#endregion


	#endregion

	#region 기능 - CRUD(Create, Read, Update, Delete)
	/// <summary>
	/// 기능: 검색(READ)
	/// </summary>
	/// <param name="loadParam"></param>
	/// <returns></returns>
	public async Task QueryAsync(object? loadParam)
	{
		// Runs the first-page history query. Every caller in this class passes QueryParameterVM,
		// so the type check matches the same object the page request wraps. A mismatched argument
		// is appended to LogStr and alerted. The finally block always clears LogStr and IsBusy.
		try
		{
			if (loadParam is MaintenanceManagementChangeHistoryQueryParameterDtoViewModel data_obj)
			{
				await RunActionInProgressAsync(async (progress) =>
				{
					LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					progress?.Report(Res.common_Begin);

					// The first-page request is built from QueryParameterVM with AsAsync false,
					// and is kept as LastPageQueryParam before it is executed.
					PaginationQueryItemViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel> Qparam = new(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };
					LastPageQueryParam = Qparam;

					// The page command runs on a thread-pool thread via Task.Run. Its results come
					// back through the list events, mainly ItemsLoaded, rather than as a return
					// value here.
					await Task.Run(() =>
					{
						SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
					});

					progress?.Report(Res.common_End);
				}, Res.common_OnQuery);
			}
			else
			{
				// Appends to any earlier message with a dashed separator. For example, an existing
				// "A" becomes "A", a line break, the dashes, another line break, then "loadParam
				// type mismatch: ...".
				var errorMessage = $"loadParam type mismatch: {loadParam}";
				if (string.IsNullOrWhiteSpace(LogStr))
					LogStr = errorMessage ?? "";
				else
					LogStr += $"\r\n---------------\r\n{errorMessage}";
			}

			// Shows whatever LogStr has collected, which may include a message left by LoadAsync,
			// before the finally block clears it.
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
			LogStr = "";
			IsBusy = false;
		}
	}
	#endregion


	#region Private Methods
	/// <summary>
	/// Handles the end of a list run. On failure it shows the reason on the dispatcher through
	/// BeginInvoke, because the run may finish on the pool thread started in QueryAsync, and it
	/// resets SelectedDateColumnDisplayName.
	/// </summary>
	private void RunCompleted(object? sender, RunResultEventArgs e)
	{
		LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		var ret = e.RunResult;
		if (!ret.IsSuccess)
		{
			string? errLog = null;
			errLog = ret.Reason;

			BeginInvoke(() =>
			{
				DialogManager.Alert(Overlay, errLog);
			});

			SelectedDateColumnDisplayName = null;
		}
	}

	/// <summary>
	/// Runs after each page load. It compares neighbouring rows, works out the changed columns in
	/// the whitelist, publishes them through ListRowTypeVisibleList, selects the last row and
	/// refreshes its detail. The pagination text is always updated with the loaded count, including
	/// 0.
	/// </summary>
	private async void ItemsLoaded(object? sender, EventArgs e)
	{
		LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		if (SuyonggaTotalInfoListVM != null)
		{
			var newLoadedItemsCount = SuyonggaTotalInfoListVM.Items.Count();
			// Keeps LastPageQueryParam equal to the request the list actually ran, which can
			// differ from the one QueryAsync built.
			if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is PaginationQueryItemViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel> param)
			{
				LastPageQueryParam = param;
			}

			if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
			{
				var itemCount = SuyonggaTotalInfoListVM.Items.Count();
				// Each row is compared with the row before it, so the first row has no predecessor
				// and is never compared. With three rows the pairs are (1 vs 0) and (2 vs 1). The
				// IsChangedBy flags read in the column pass below are read after this loop.
				for (int i = 1; i < itemCount; i++)
				{
					var prev_item = SuyonggaTotalInfoListVM.RawItems.ElementAt(i - 1);
					var item = SuyonggaTotalInfoListVM.RawItems.ElementAt(i);

					item.IsDataChangedFrom(prev_item);
				}

				List<DataColumnType> listRowTypeVisibleList = new List<DataColumnType>();

				DataColumnType targetDataColumnType = default;
				// The column pass runs on a thread-pool thread over a snapshot of RawItems taken
				// with ToList. It is awaited, so the local list is complete before
				// ListRowTypeVisibleList is assigned.
				await Task.Run(() =>
				{
					LogUtil.AddLog($"ItemsLoaded at Task.Run() / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

					foreach (var item in SuyonggaTotalInfoListVM.RawItems.ToList())
					{
						// Each changed group adds its columns, but only those in ListRowTypeList.
						// When a group's object is null every column of the group is added;
						// otherwise only the columns whose own flag is set. Duplicates across rows
						// are allowed here and removed by Distinct after the pass.
						if (item.IsChangedByCityCdInfo)
						{
							targetDataColumnType = DataColumnType.시군구;
							if (ListRowTypeList.Contains(targetDataColumnType))
							{
								listRowTypeVisibleList.Add(targetDataColumnType);
							}
						}

						if (item.IsChangedBySuyonggaInfo)
						{
							// A null record marks all fourteen record columns, from 고객번호 to
							// 단말기설치일시, as changed. Each still has to pass the whitelist.
							if (item.SuyonggaInfo == null)
							{
								targetDataColumnType = DataColumnType.고객번호;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.수용가번호;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.관리번호;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.수용가명;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.주소_지번;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.주소_도로명;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.전화_집;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.전화_휴대폰;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.메모;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.가구수;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.정례일;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.검침주기;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.설치현황;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.단말기설치일시;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}
							}
							else
							{
								if (item.SuyonggaInfo.IsChangedByCustomerNumber)
								{
									targetDataColumnType = DataColumnType.고객번호;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								// A changed Suyongga number marks both 수용가번호 and 관리번호.
								if (item.SuyonggaInfo.IsChangedBySuyonggaNumber)	//수용가번호
								{
									targetDataColumnType = DataColumnType.수용가번호;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}

									targetDataColumnType = DataColumnType.관리번호;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedBySuyName)	//수용가명
								{
									targetDataColumnType = DataColumnType.수용가명;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								// SuyAddr2 maps to the lot-number address column 주소_지번, and
								// SuyAddr1 below maps to 주소_도로명.
								if (item.SuyonggaInfo.IsChangedBySuyAddr2)	//주소2
								{
									targetDataColumnType = DataColumnType.주소_지번;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedBySuyAddr1)	//주소1
								{
									targetDataColumnType = DataColumnType.주소_도로명;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedBySuyTelNo)	//전화번호
								{
									targetDataColumnType = DataColumnType.전화_집;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedBySuyPhoneNo)	//핸드폰번호
								{
									targetDataColumnType = DataColumnType.전화_휴대폰;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedBySuyonggaMemo)	//메모
								{
									targetDataColumnType = DataColumnType.메모;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedByHouseholdCount)	//가구수
								{
									targetDataColumnType = DataColumnType.가구수;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedByMeteringDay)	//검침일
								{
									targetDataColumnType = DataColumnType.정례일;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedByMeterPeriod)	//검침주기
								{
									targetDataColumnType = DataColumnType.검침주기;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedByBuildStatus)	//건물현황
								{
									targetDataColumnType = DataColumnType.설치현황;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.SuyonggaInfo.IsChangedByRemoteUnitInstallDate)	//설치일
								{
									targetDataColumnType = DataColumnType.단말기설치일시;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}
							}
						}

						if (item.IsChangedByMeterManInfo)
						{
							targetDataColumnType = DataColumnType.검침원;
							if (ListRowTypeList.Contains(targetDataColumnType))
							{
								listRowTypeVisibleList.Add(targetDataColumnType);
							}
						}

						if (item.IsChangedByLocGovCodeInfo)
						{
							targetDataColumnType = DataColumnType.구역;
							if (ListRowTypeList.Contains(targetDataColumnType))
							{
								listRowTypeVisibleList.Add(targetDataColumnType);
							}
						}

						if (item.IsChangedByBlockInfo)
						{
							targetDataColumnType = DataColumnType.블록;
							if (ListRowTypeList.Contains(targetDataColumnType))
							{
								listRowTypeVisibleList.Add(targetDataColumnType);
							}
						}

						if (item.IsChangedBySmallBlockInfo)
						{
							targetDataColumnType = DataColumnType.소규모구역;
							if (ListRowTypeList.Contains(targetDataColumnType))
							{
								listRowTypeVisibleList.Add(targetDataColumnType);
							}
						}

						if (item.IsChangedByProjectCompanyInfoByMeterUnit)
						{
							// A null meter-unit project, or a changed project name, both mark the
							// single 사업_계량기 column.
							if (item.ProjectCompanyInfoByMeterUnit == null)
							{
								targetDataColumnType = DataColumnType.사업_계량기;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}
							}
							else
							{
								if (item.ProjectCompanyInfoByMeterUnit.IsChangedByProjectName)
								{
									targetDataColumnType = DataColumnType.사업_계량기;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}
							}
						}

						if (item.IsChangedByMeterUnitInfo)
						{
							// A null meter unit marks all sixteen meter columns, from 계량기번호 to
							// 물건번호.
							if (item.MeterUnitInfo == null)
							{
								targetDataColumnType = DataColumnType.계량기번호;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.고유번호;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.수전번호;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.형식;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.종류;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.계량기구분;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.계량기타입;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.구경;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.급수전상태;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.조정코드;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.업종;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.유효년월;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.계량기교체일_죄종_최초;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.하자만료일시_계량기;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.계량기위치;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.물건번호;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}
							}
							else
							{
								// Some flags mark two columns: serial number gives 계량기번호 and 고유번호,
								// type gives 형식 and 종류, kind gives 계량기구분 and 계량기타입, and
								// calibration code gives 급수전상태 and 조정코드.
								if (item.MeterUnitInfo.IsChangedByMeterSerialNumber)
								{
									targetDataColumnType = DataColumnType.계량기번호;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}

									targetDataColumnType = DataColumnType.고유번호;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByFaucetNumber)
								{
									targetDataColumnType = DataColumnType.수전번호;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByMeterType)
								{
									targetDataColumnType = DataColumnType.형식;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}

									targetDataColumnType = DataColumnType.종류;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByMeterKind)
								{
									targetDataColumnType = DataColumnType.계량기구분;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}

									targetDataColumnType = DataColumnType.계량기타입;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByCaliber)
								{
									targetDataColumnType = DataColumnType.구경;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByCalibrationCode)
								{
									targetDataColumnType = DataColumnType.급수전상태;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}

									targetDataColumnType = DataColumnType.조정코드;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByBusinessSectorCode)
								{
									targetDataColumnType = DataColumnType.업종;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByMeterExpireDate)
								{
									targetDataColumnType = DataColumnType.유효년월;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								// A changed transfer date or install date marks the same column,
								// so the pair shows as one entry.
								if (item.MeterUnitInfo.IsChangedByMeterTransferDate
									|| item.MeterUnitInfo.IsChangedByMeterInstallDate
								)
								{
									targetDataColumnType = DataColumnType.계량기교체일_죄종_최초;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByDefectExpirationDate)
								{
									targetDataColumnType = DataColumnType.하자만료일시_계량기;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByNote)
								{
									targetDataColumnType = DataColumnType.계량기위치;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.MeterUnitInfo.IsChangedByItemNumber)
								{
									targetDataColumnType = DataColumnType.물건번호;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}
							}
						}

						if (item.IsChangedByMeterModelInfo)
						{
							targetDataColumnType = DataColumnType.제조사;
							if (ListRowTypeList.Contains(targetDataColumnType))
							{
								listRowTypeVisibleList.Add(targetDataColumnType);
							}
						}

						if (item.IsChangedByMeterUnitAsCompanyInfo)
						{
							targetDataColumnType = DataColumnType.계량기업체_AS;
							if (ListRowTypeList.Contains(targetDataColumnType))
							{
								listRowTypeVisibleList.Add(targetDataColumnType);
							}
						}

						if (item.IsChangedByProjectCompanyInfo)
						{
							if (item.ProjectCompanyInfo == null)
							{
								targetDataColumnType = DataColumnType.사업;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.단말기업체_구축사;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}
							}
							else
							{
								if (item.ProjectCompanyInfo.IsChangedByProjectName)
								{
									targetDataColumnType = DataColumnType.사업;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.ProjectCompanyInfo.IsChangedByBuildCompanyName)
								{
									targetDataColumnType = DataColumnType.단말기업체_구축사;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}
							}
						}

						if (item.IsChangedByCompanyTypeDtoInfo)
						{
							if (item.CompanyTypeDtoInfo == null)
							{
								targetDataColumnType = DataColumnType.단말기업체_제조사;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}
							}
							else
							{
								if (item.CompanyTypeDtoInfo.IsChangedByCompanyName)
								{
									targetDataColumnType = DataColumnType.단말기업체_제조사;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}
							}
						}

						if (item.IsChangedByRemoteUnitInfo)
						{
							// A null remote unit marks all eight remote-unit columns. 조정코드 is also
							// used by the meter group, and Distinct reduces it to one entry.
							if (item.RemoteUnitInfo == null)
							{
								targetDataColumnType = DataColumnType.단말기타입;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.일련번호;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.IMEI_UUID;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.조정코드;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.DEVICE_LOGGER_KEY;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.CTN;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.하자만료일시_단말기;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.하자만료일시_단말기_적용;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}
							}
							else
							{
								if (item.RemoteUnitInfo.IsChangedByDisplayType)
								{
									targetDataColumnType = DataColumnType.단말기타입;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.RemoteUnitInfo.IsChangedBySerialNumber)
								{
									targetDataColumnType = DataColumnType.일련번호;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								// A changed IMEI/UUID marks both IMEI_UUID and 조정코드.
								if (item.RemoteUnitInfo.IsChangedByImeiUuid)
								{
									targetDataColumnType = DataColumnType.IMEI_UUID;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}

									targetDataColumnType = DataColumnType.조정코드;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.RemoteUnitInfo.IsChangedByDeviceLoggerKey)
								{
									targetDataColumnType = DataColumnType.DEVICE_LOGGER_KEY;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.RemoteUnitInfo.IsChangedByCtn)
								{
									targetDataColumnType = DataColumnType.CTN;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.RemoteUnitInfo.IsChangedByDefectExpirationDate)
								{
									targetDataColumnType = DataColumnType.하자만료일시_단말기;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.RemoteUnitInfo.IsChangedByDefectExpirationDateByApply)
								{
									targetDataColumnType = DataColumnType.하자만료일시_단말기_적용;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}
							}
						}

						if (item.IsChangedByCompanyInfoDtoInfo)
						{
							// A null company info marks both the communication-type and protocol
							// columns. Otherwise each column follows its own flag.
							if (item.CompanyInfoDtoInfo == null)
							{
								targetDataColumnType = DataColumnType.통신타입;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.프로토콜;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}
							}
							else
							{
								if (item.CompanyInfoDtoInfo.IsChangedByIspCommType)
								{
									targetDataColumnType = DataColumnType.통신타입;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.CompanyInfoDtoInfo.IsChangedByProtocolType)
								{
									targetDataColumnType = DataColumnType.프로토콜;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}
							}
						}

						//이력 관리
						if (item.IsChangedByHistoryBySuyonggaMaintenance)
						{
							// A null history entry marks both 특이사항 and 특이내용. Otherwise the note
							// index name and the note text decide each column separately.
							if (item.HistoryBySuyonggaMaintenance == null)
							{
								targetDataColumnType = DataColumnType.특이사항;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.특이내용;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}
							}
							else
							{
								if (item.HistoryBySuyonggaMaintenance.IsChangedByMngNoteIndexDisplayName)
								{
									targetDataColumnType = DataColumnType.특이사항;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.HistoryBySuyonggaMaintenance.IsChangedByMngNote)
								{
									targetDataColumnType = DataColumnType.특이내용;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}
							}
						}

						if (item.IsChangedByProjectSuyonggaInfo)
						{
							// A null project record marks both the AS company and the worker
							// columns. Otherwise each follows its own flag.
							if (item.ProjectSuyonggaInfo == null)
							{
								targetDataColumnType = DataColumnType.단말기업체_AS;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}

								targetDataColumnType = DataColumnType.단말기작업자;
								if (ListRowTypeList.Contains(targetDataColumnType))
								{
									listRowTypeVisibleList.Add(targetDataColumnType);
								}
							}
							else
							{
								if (item.ProjectSuyonggaInfo.IsChangedByAsCompanyName)
								{
									targetDataColumnType = DataColumnType.단말기업체_AS;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}

								if (item.ProjectSuyonggaInfo.IsChangedByRmUnitUserInfo)
								{
									targetDataColumnType = DataColumnType.단말기작업자;
									if (ListRowTypeList.Contains(targetDataColumnType))
									{
										listRowTypeVisibleList.Add(targetDataColumnType);
									}
								}
							}
						}
					}
				});

				//중복 제거
				ListRowTypeVisibleList = listRowTypeVisibleList.Distinct().ToList();

				// The last row in list order is selected and made current. Its payload goes to
				// UpdateMaintenanceManagementDetailViewCommand, which accepts a
				// SuyonggaTotalInfoDtoViewModel.
				var targetItem = SuyonggaTotalInfoListVM.Items.Last();
				SuyonggaTotalInfoListVM.SelectedItem = targetItem;
				SuyonggaTotalInfoListVM.ItemCollectionView.MoveCurrentToLast();
				UpdateMaintenanceManagementDetailViewCommand?.Execute(targetItem.Payload);
			}

			// Shows how many rows this load brought, and adds the marker "AttachedData" when the
			// list carries attached data.
			SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {newLoadedItemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
		}
	}

	/// <summary>
	/// Logs each collection change with its action and item counts. When the collection view is
	/// null nothing is logged.
	/// </summary>
	private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
	{
		var itemListCollectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
		if (itemListCollectionView != null)
		{
			LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemListCollectionView.Count}" +
				$" / Action: {e.Action}" +
				$" / OldItems: {e.OldItems?.Count}" +
				$" / NewItems: {e.NewItems?.Count}" +
				$" / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
		}
	}

	/// <summary>
	/// Only the first selected item is used. It sets the pagination text to its title and meter man
	/// id and becomes SelectedSuyonggaInfo. An empty selection leaves both unchanged.
	/// </summary>
	private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
	{
		LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		var item = e.Items.FirstOrDefault();
		if (item != null)
		{
			SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";

			SelectedSuyonggaInfo = item.Payload;
		}
	}

	/// <summary>
	/// Rewrites the pagination text as a comma-separated summary of the checked rows' titles, built
	/// by AggregatedPrint.
	/// </summary>
	private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
	{
		LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

		SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
	}

	/// <summary>
	/// Logs the selection mode, unit and cell count of a cell selection change, and does nothing
	/// else.
	/// </summary>
	private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
	{
		LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
	}

	/// <summary>
	/// 셀 더블클릭
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private async void CellDoubleClick(object? sender, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
	{
		// Logs the double-clicked cells with the selection mode and unit, and takes no other
		// action.
		LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
	}

	private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
	{
	}

	/// <summary>
	/// Handles a failed run of the search strip. ErrorLog is used unless it is null, then Reason.
	/// The message is logged and then toasted on the dispatcher through BeginInvoke.
	/// </summary>
	private void RunCompletedByRemoteUnitSearch(object? sender, RunResultEventArgs e)
	{
		LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

		var ret = e.RunResult;
		if (!ret.IsSuccess)
		{
			var errLog = ret.ErrorLog ?? ret.Reason;
			LogUtil.AddLog(errLog, LogType.ERROR);

			BeginInvoke(() =>
			{
				Overlay.ToastAsync(errLog);
			});
		}
	}

	//000.수용가검색 VM
	private async void DataItemSelected(object? sender, DataItemSelectedEventArgs e)
	{
		// The new target goes through the TargetSuyonggaInfo setter to the side panel and query
		// parameters. The old detail is cleared so it is not shown next to a different record.
		TargetSuyonggaInfo = RemoteUnitSearchVM.SelectedSuyongga;
		MaintenanceBoardDetailInfo = null;

		//이력보기 상세결과를 조회하기 전에 잠시 지연을 발생시킴
		await Task.Delay(200);

		// The query is keyed by the target's remote unit. No target, or a target without a remote
		// unit, gives a toast instead of a query.
		QueryParameterVM.RemoteUnitInfo = TargetSuyonggaInfo?.RemoteUnitInfo;
		if (QueryParameterVM.RemoteUnitInfo != null)
		{
			await QueryAsync(QueryParameterVM);
		}
		else
		{
			Overlay.ToastAsync("선택 단말기 정보가 없습니다!");
		}
	}
	#endregion
}
