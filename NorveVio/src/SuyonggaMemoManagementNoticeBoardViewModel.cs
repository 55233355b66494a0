/*
 * Drives a dialog that lists Suyongga entries from a paged query and acts on them: Excel export,
 * column selection, memo, AS and meter-history menus, and batched bookmark changes. The
 * constructor builds the query parameter view model, the list view model (whose PageQueryDelegate
 * is MainVM.DataQueryMaintenanceManagementNoticeBoardBySuyonggaMemo) and the column filter list,
 * and attaches weak event handlers to the list. LoadAsync and QueryCommand both go through
 * QueryAsync, which asks the list for page 1 of 100 rows; ItemsLoaded then keeps
 * LastPageQueryParam in step with the list's own paging. Bookmark status events set IsDirty and
 * the pending add and remove sets, which enable ApplyInterestSuyonggaCommand and pick its path.
 * InitMessaging registers a reload message that calls ReLoadAsync, and Dispose removes every event
 * handler and message registration.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static LanvoRix.LogUtil;

namespace NorveVio
{
	/// <summary>
	/// Uses inherited members such as Overlay, IsDirty, IsDirtyMessageList, LogStr, IsBusy,
	/// MessagingService and RunActionInProgressAsync, which are not declared in this class.
	/// </summary>
	public class SuyonggaMemoManagementNoticeBoardViewModel : DialogViewModel
	{
		/// <summary>
		/// Default text exposed through Description; SetProperty notifies the view when it is
		/// replaced.
		/// </summary>
		private string _description = $"유지관리 종합정보 - 수용가 메모관리 게시판 화면 설명문";
		private NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel? _queryParameterVM;
		private ColumnSelectorViewModel? _columnSelectorVM;
		private bool _columnSelectorVisible;
		private bool _showBookMarkGroupPopup;
		/// <summary>
		/// Derived in the SuyonggaInfoListToBookmarkRemove setter: true only when there are pending
		/// removals and the add popup is not shown, which sends OnApplyInterestSuyongga down its
		/// delete-only path.
		/// </summary>
		private bool _hasOnlyRemoveItems = false;
		/// <summary>
		/// Holds the deferred Where query built in BookMarkStatusChanged, so each enumeration
		/// re-reads the current bookmark flags of the list's RawItems rather than a fixed snapshot.
		/// </summary>
		private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
		/// <summary>
		/// Deferred query over RawItems like the add set, matching rows whose bookmark state is
		/// exactly YES | INTERIM_REMOVE.
		/// </summary>
		private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
		/// <summary>
		/// Starts as true, but the constructor sets IsExcelExportEnabled to false right after
		/// creating the query view model.
		/// </summary>
		private bool _isExcelExportEnabled = true;
		private bool _isShowMemoEnabled;
		private bool _isRegisterMemoEnabled;
		private bool _isRegisterASEnabled;
		private bool _isInstallDoneManagementEnabled;
		private bool _isInstallChangeManagementEnabled;
		private bool _isRemoteUnitDumpAsNotAvailableEnabled;
		private bool _isRemoteUnitDumpAsLostEnabled;
		private bool _isRemoteUnitInstallCancelRetrieveEnabled;
		private ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? _suyonggaTotalInfoListVM;
		private SuyonggaTotalInfoDtoViewModel? _selectedSuyongga;
		private bool _hasSingleSuyongga;
		/// <summary>
		/// Last pagination request given to the list: set by QueryAsync before it runs the page
		/// query, and again by ItemsLoaded from the list's PageQueryDelegateParameter.
		/// </summary>
		private PaginationQueryItemViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel>? _lastPageQueryParam;
		/// <summary>
		/// Rows collected for Excel export, one dictionary per row mapping a column header to its
		/// text; OnExcelExport replaces it at the start of each export and fills it from background
		/// tasks.
		/// </summary>
		private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

		/// <summary>
		/// 조회 컬럼 함수
		/// </summary>
		private ItemsControlViewModel<object, DataColumnItem>? _dataGridColumnFilterListVM;
		/// <summary>
		/// Column types currently checked in the column selector, recomputed by the
		/// ItemCheckedChanged handler built in CreateDataGridColumnFilterListViewModel.
		/// </summary>
		private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

		/// <summary>
		/// ColumnSelectorVM
		/// </summary>
		#region ColumnSelectorVM

		private RelayCommand<object>? _selectColumnCommand;

		#endregion ColumnSelectorVM

		#region 생성자 파트

		/// <summary>
		/// Order matters here: QueryCommand and ExcelExportCommand are created lazily on first
		/// access, so reading them while building QueryParameterVM fixes the instances that the
		/// query filter view will invoke.
		/// </summary>
		public SuyonggaMemoManagementNoticeBoardViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI = "유지관리 종합정보 수용가 메모관리 게시판 VM";
			MainVM = ViewModelMain.Instance;
			UserInfo = MainVM.AppConfig.UserInfo;
			QueryParameterVM = new NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel(this)
			{
				QueryCommand = QueryCommand,
				ExcelExportCommand = ExcelExportCommand
			};
			QueryParameterVM.QueryFilterVM.MoreFilterHeight = 515;
			// Sets the filter to a begin/end date group; its CurrentQueryFilterItem StartDate and
			// EndDate are later read by the Excel header and by the meter history menu parameter.
			QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.DATETIME_BEGIN_END);
			IsRegisterMemoEnabled = true;
			IsShowMemoEnabled = true;
			IsRegisterASEnabled = true;
			IsExcelExportEnabled = false;

			// The backing field is still null during construction, so this block runs once and
			// builds, configures and wires the list.
			if (SuyonggaTotalInfoListVM == null)
			{
				SuyonggaTotalInfoListVM = new ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
				{
					IsTitleVisible = false,
					GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
					PageQueryDelegate = MainVM.DataQueryMaintenanceManagementNoticeBoardBySuyonggaMemo,
				};
				// Case-insensitive substring match on SuyonggaTitle, for example keyword "Ab"
				// matches title "xABc"; a blank keyword or an object of another type always
				// passes.
				SuyonggaTotalInfoListVM.Filter = obj =>
				{
					if (obj is SuyonggaTotalInfoDtoViewModel topologyPointEquImageItem)
					{
						var searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;
						if (string.IsNullOrWhiteSpace(searchKeyword))
						{
							return true;
						}

						searchKeyword = searchKeyword.ToLower();

						var IsMatch = false;
						IsMatch = topologyPointEquImageItem.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword);

						return IsMatch;
					}

					return true;
				};
				// InitiaizeVM runs before LoadAsync; LoadAsync is not awaited, so the constructor
				// goes on while it completes.
				SuyonggaTotalInfoListVM.InitiaizeVM();
				SuyonggaTotalInfoListVM.LoadAsync();
				// Handing ShowMemoCommand to the list lets its rows invoke memo display on this
				// view model.
				SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;
				// WeakEventManager keeps only a weak reference to this view model as listener;
				// each of these eight registrations has a matching RemoveHandler in Dispose(bool),
				// so a new handler added here needs one there too.
				WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
				WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
				WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
				WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
				WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
				WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
				WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
				WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

				// Goes through the setter, so MainWindowSubPanelVM.SuyonggaTotalInfo is updated
				// only if this differs from the current field value.
				SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
			}

			// Column list for this board's filter target; the same instance is shared with
			// ColumnSelectorVM, whose CheckedItems decide the exported columns.
			DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.유지관리종합정보_수용가메모관리게시판);
			ColumnSelectorVM = new ColumnSelectorViewModel(this)
			{
				DataGridColumnFilterListVM = DataGridColumnFilterListVM
			};

			// Creates the menu setting dictionary on MainVM only when absent, leaving entries
			// written by other screens in place.
			if (MainVM.SettingByMenuDict == null)
			{
				MainVM.SettingByMenuDict = new();
			}
		}

		#endregion 생성자 파트

		#region 속성 파트

		/// <summary>
		/// MainVM 속성
		/// </summary>
		#region MainVM
		/// <summary>
		/// ViewModelMain Instance
		/// </summary>
		public ViewModelMain MainVM
		{
			get;
			init;
		}
		#endregion MainVM

		/// <summary>
		/// UserInfo 속성
		/// </summary>
		#region UserInfo

		/// <summary>
		/// 조회된 자료에 대한  UserInfo를 조회 및 수정하는데 사용(ViewModelMain의 AppConfig.UserInfo과 Reference형이 다름 - 각각 생성자 시점 Clone함)
		/// </summary>
		public UserItemInfo UserInfo
		{
			get;
			set;
		}

		#endregion UserInfo

		/// <summary>
		/// MenuSetting 속성
		/// </summary>
		#region MenuSetting

		public SettingByMenu? MenuSetting
		{
			get;
			set;
		}

		#endregion MenuSetting

		public string Description
		{
			get => _description;
			set => SetProperty(ref _description, value);
		}

		public NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel? QueryParameterVM
		{
			get => _queryParameterVM;
			set => SetProperty(ref _queryParameterVM, value);
		}

		public ColumnSelectorViewModel? ColumnSelectorVM
		{
			get => _columnSelectorVM;
			set => SetProperty(ref _columnSelectorVM, value);
		}

		public bool ColumnSelectorVisible
		{
			get => _columnSelectorVisible;
			set => SetProperty(ref _columnSelectorVisible, value);
		}

		public bool ShowBookMarkGroupPopup
		{
			get => _showBookMarkGroupPopup;
			set => SetProperty(ref _showBookMarkGroupPopup, value);
		}

		public bool HasOnlyRemoveItems
		{
			get => _hasOnlyRemoveItems;
			set => SetProperty(ref _hasOnlyRemoveItems, value);
		}

		/// <summary>
		/// A new enumerable reference makes SetProperty return true, and BookMarkStatusChanged
		/// assigns a fresh Where query on each event, so this body runs on each assignment from
		/// there; null or empty hides the bookmark group popup, anything else shows it.
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
		{
			get => _suyonggaInfoListToBookmarkAdd;
			set
			{
				if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
				{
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
		/// Must be assigned after SuyonggaInfoListToBookmarkAdd because it reads
		/// ShowBookMarkGroupPopup: 0 pending adds and 2 removals gives HasOnlyRemoveItems true,
		/// while 1 add and 2 removals gives false since the popup is shown.
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
		{
			get => _suyonggaInfoListToBookmarkRemove;
			set
			{
				if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
				{
					if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
					{
						HasOnlyRemoveItems = false;
						return;
					}

					HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
				}
			}
		}

		public bool IsExcelExportEnabled
		{
			get => _isExcelExportEnabled;
			set => SetProperty(ref _isExcelExportEnabled, value);
		}

		public bool IsShowMemoEnabled
		{
			get => _isShowMemoEnabled;
			set => SetProperty(ref _isShowMemoEnabled, value);
		}

		public bool IsRegisterMemoEnabled
		{
			get => _isRegisterMemoEnabled;
			set => SetProperty(ref _isRegisterMemoEnabled, value);
		}

		public bool IsRegisterASEnabled
		{
			get => _isRegisterASEnabled;
			set => SetProperty(ref _isRegisterASEnabled, value);
		}

		public bool IsInstallDoneManagementEnabled
		{
			get => _isInstallDoneManagementEnabled;
			set => SetProperty(ref _isInstallDoneManagementEnabled, value);
		}

		public bool IsInstallChangeManagementEnabled
		{
			get => _isInstallChangeManagementEnabled;
			set => SetProperty(ref _isInstallChangeManagementEnabled, value);
		}
		public bool IsRemoteUnitDumpAsNotAvailableEnabled
		{
			get => _isRemoteUnitDumpAsNotAvailableEnabled;
			set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
		}
		public bool IsRemoteUnitDumpAsLostEnabled
		{
			get => _isRemoteUnitDumpAsLostEnabled;
			set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
		}
		public bool IsRemoteUnitInstallCancelRetrieveEnabled
		{
			get => _isRemoteUnitInstallCancelRetrieveEnabled;
			set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
		}
		public ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? SuyonggaTotalInfoListVM
		{
			get => _suyonggaTotalInfoListVM;
			set => SetProperty(ref _suyonggaTotalInfoListVM, value);
		}

		/// <summary>
		/// With exactly one row the getter writes RawItems.First() straight into the field,
		/// bypassing SetProperty, so no change notification or sub panel update happens on that
		/// path; otherwise the last stored selection is returned.
		/// </summary>
		public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
		{
			get
			{
				if (HasSingleSuyongga)
				{
					// 수용가 갯수가 1개일때 하나만 Item이 선택 되어 있지 않아서 First로 조회
					_selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
				}

				return _selectedSuyongga;
			}
			set
			{
				// Only a changed value is pushed to the main window sub panel, keeping it on the
				// same entry as this list.
				if (SetProperty(ref _selectedSuyongga, value))
				{
					MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
				}
			}
		}

		public bool HasSingleSuyongga
		{
			get
			{
				// Recomputed from Items.Count on each read; the field only caches the last answer,
				// and a null SuyonggaTotalInfoListVM would throw here.
				_hasSingleSuyongga = (SuyonggaTotalInfoListVM.Items.Count == 1);

				return _hasSingleSuyongga;
			}
		}

		public bool HasNoSuyongga
		{
			// True when the list has zero items; a null list view model would throw.
			get => (SuyonggaTotalInfoListVM.Items.Count <= 0);
		}

		public PaginationQueryItemViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel>? LastPageQueryParam
		{
			get => _lastPageQueryParam;
			set => SetProperty(ref _lastPageQueryParam, value);
		}

		public ItemsControlViewModel<object, DataColumnItem>? DataGridColumnFilterListVM
		{
			get => _dataGridColumnFilterListVM;
			set => SetProperty(ref _dataGridColumnFilterListVM, value);
		}
		public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList
		{
			get => _checkedDataGridColumnTypeList;
			set => SetProperty(ref _checkedDataGridColumnTypeList, value);
		}

		/// <summary>
		/// Public view of _dics; assigning a new list raises a property change through SetProperty.
		/// </summary>
		public List<Dictionary<string, string>> dics
		{
			get => _dics;
			set => SetProperty(ref _dics, value);
		}

		/// <summary>
		/// ColumnSelectorVM
		/// </summary>
		#region ColumnSelectorVM

		public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(
			param => OnSelectColumn(param!),
			param => CanSelectColumn(param!));

		#endregion ColumnSelectorVM

		#endregion 속성 파트

		#region 명령 파트

		/// <summary>
		/// Each command below is created on first access and cached; its handler calls the matching
		/// Can method again, so the guard also holds when Execute is called without a CanExecute
		/// check.
		/// </summary>
		private RelayCommand<object>? _applyInterestSuyonggaCommand;

		public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ??= new RelayCommand<object>(
			param => OnApplyInterestSuyongga(param!),
			param => CanApplyInterestSuyongga(param!));

		private RelayCommand<object>? _showMemoCommand;

		/// <summary>
		/// Also given to the list view model in the constructor, so rows and this view share the
		/// same instance.
		/// </summary>
		public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(
			param => OnShowMemo(param!),
			param => CanShowMemo(param!));

		private RelayCommand<object>? _excelExportCommand;

		public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(
			param => OnExcelExport(param!),
			param => CanExcelExport(param!));

		private RelayCommand<object>? _queryCommand;

		public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(
			param => OnQuery(param!),
			param => CanQuery(param!));

		private RelayCommand<object>? _registerMemoCommand;

		public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(
			param => OnRegisterMemo(param!),
			param => CanRegisterMemo(param!));

		private RelayCommand<object>? _meterHistoryByDayPerSuyonggaCommand;

		public ICommand MeterHistoryByDayPerSuyonggaCommand => _meterHistoryByDayPerSuyonggaCommand ??= new RelayCommand<object>(
			param => OnMeterHistoryByDayPerSuyongga(param!),
			param => CanMeterHistoryByDayPerSuyongga(param!));

		private RelayCommand<object>? _registerASCommand;

		public ICommand RegisterASCommand => _registerASCommand ??= new RelayCommand<object>(
			param => OnRegisterAS(param!),
			param => CanRegisterAS(param!));

		private RelayCommand<object>? _registerASHistoryCommand;

		public ICommand RegisterASHistoryCommand => _registerASHistoryCommand ??= new RelayCommand<object>(
			param => OnRegisterASHistory(param!),
			param => CanRegisterASHistory(param!));
		#endregion 명령 파트

		/// <summary>
		/// ColumnSelectorVM
		/// </summary>
		private bool CanSelectColumn(object obj)
		{
			return true;
		}

		/// <summary>
		/// ColumnSelector 창 show
		/// </summary>
		private void OnSelectColumn(object obj)
		{
			try
			{
				// CanSelectColumn always returns true, so each call flips ColumnSelectorVisible
				// between shown and hidden.
				if (!CanSelectColumn(obj))
				{
					return;
				}

				AddLog($"{Res.common_SelectColumn}: obj={obj}");
				AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

				ColumnSelectorVisible = !ColumnSelectorVisible;
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// ApplyInterestSuyonggaCommand
		/// </summary>
		#region ApplyInterestSuyonggaCommand

		private bool CanApplyInterestSuyongga(object obj)
		{
			// Enabled only while bookmark changes are pending; BookMarkStatusChanged and LoadAsync
			// call NotifyCanExecuteChanged on this command after changing IsDirty.
			if (IsDirty)
			{
				return true;
			}

			return false;
		}

		private async void OnApplyInterestSuyongga(object obj)
		{
			try
			{
				if (!CanApplyInterestSuyongga(obj))
				{
					return;
				}

				AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

				string? errorLog = null;

				// Delete-only path: when no additions are pending, the removals are saved directly
				// instead of opening the 관심그룹 menu.
				if (HasOnlyRemoveItems)
				{
					// 관심수용가 해제
					AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);
					await RunActionInProgressAsync(async progress =>
					{
						AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

						progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");
						// The delete runs inside the progress action and is awaited, so the outer
						// await returns only after the result has been handled.
						var response = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true);
						if (response.QueryResult.IsSuccess)
						{
							var successList = response.ResultData.SuccessList;
							var failList = response.ResultData.FailList;

							AddLog($"successList={successList.Count()} / failList={failList.Count()}");
							// Partial success still counts as success: the alert shows both
							// counts, for example 3 succeeded and 1 failed, and the reload message
							// below is still sent.
							if (failList.Any())
							{
								BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
							}

							// Targets the current and last accessed menus, this board and 관심그룹; a
							// missing menu item becomes MenuType.NONE, and Distinct drops
							// duplicates when, for example, the current menu is this board.
							// Because this board is included, its own reload handler in
							// InitMessaging reloads it.
							DataReloadRequestMessageWithTarget<MenuType> message = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, MenuType.유지관리종합정보_수용가메모관리게시판, MenuType.관심그룹 }.Distinct().ToList(), MenuType.유지관리종합정보_수용가메모관리게시판);
							MessagingService.SendMessage(message);
						}
						else
						{
							// Captured by the alert closure below, so the dialog shows the same
							// text that is logged.
							errorLog = $"{response.ErrorLog}\r\n- {response.QueryResult.ResultCode}({Res.common_ErrorCode}: {response.QueryResult.ResultErrorCodeDisplay})\r\n- {response.QueryResult.Reason}";
							AddLog(errorLog, LogType.ERROR);
							BeginInvoke(() =>
							{
								DialogManager.Alert(Overlay, errorLog);
							});
						}

						progress?.Report($"{Res.common_Delete}: {Res.common_End}");
					}, Res.common_BookmarkSuyongga);

					// Returns so the popup path below is not also taken after a delete-only run.
					return;
				}

				if (ShowBookMarkGroupPopup)
				{
					// Pending additions and removals go together to the 관심그룹 menu; an empty union
					// throws, and the catch below only logs it.
					var items = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

					if (items.Count() <= 0)
					{
						throw new System.Reflection.TargetParameterCountException("bookmarkTargetItems count is 0");
					}

					AddLog($"BookMark Add/Remove Process...: Target Items = {items.Count()}", LogType.DEBUG);

					// RequestMenu is not awaited; the discard lets this handler finish while the
					// menu opens.
					_ = MainVM.RequestMenu(MenuType.관심그룹, asDialog: false, fromMenu: MenuType.유지관리종합정보_수용가메모관리게시판, loadParam: items);
				}
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#endregion ApplyInterestSuyonggaCommand

		/// <summary>
		/// ShowMemoCommand
		/// </summary>
		#region ShowMemoCommand

		private bool CanShowMemo(object obj)
		{
			// Accepts a non-empty enumerable of entries or a single entry; any other value,
			// including null, disables the command.
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> paramItem)
			{
				if (!paramItem.IsNullOrEmpty())
				{
					return true;
				}
			}
			else if (obj is SuyonggaTotalInfoDtoViewModel param2)
			{
				return true;
			}

			return false;
		}

		private async void OnShowMemo(object obj)
		{
			try
			{
				if (!CanShowMemo(obj))
				{
					return;
				}

				AddLog($"{Res.common_MemoShow}: obj={obj}");

				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> paramCheckItems)
				{
					// The passed collection only selects this branch; the entry shown comes from
					// the list's checked rows, and exactly one must be checked, so 0 gives the
					// no-selection toast and 2 the single-item toast.
					if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
					{
						MainVM.ToastAsync(Res.common_NoSelectedItems);
						return;
					}

					if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
					{
						MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
						return;
					}

					var paramItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

					// Opens the memo detail menu only for an entry with a valid memo; otherwise a
					// toast reports that no memo is registered.
					if (paramItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
					{
						await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: paramItem);
					}
					else
					{
						MainVM.ToastAsync("등록된 메모가 없습니다!");
					}
				}
				else if (obj is SuyonggaTotalInfoDtoViewModel param1)
				{
					if (param1.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
					{
						await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: param1);
					}
					else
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
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#endregion ShowMemoCommand

		/// <summary>
		/// ExcelExportCommand
		/// </summary>
		#region ExcelExportCommand

		private bool CanExcelExport(object obj)
		{
			return true;
		}

		private async void OnExcelExport(object obj)
		{
			try
			{
				if (!CanExcelExport(obj))
				{
					return;
				}
				// Nothing is exported when the list has zero items; the toast returns before any
				// dialog opens.
				if (SuyonggaTotalInfoListVM.Items.Count == 0)
				{
					ToastAsync("조회된 이력정보가 없습니다.");
					return;

				}
				AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
				// Replacing the list here keeps rows from an earlier export out of this one.
				dics = new List<Dictionary<string, string>>();
				// Three-button choice; per the code's comments OK exports the rows currently in
				// the list and APPLY re-queries all pages, and any other result falls through with
				// nothing done.
				var dialogResult = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, isDefault: false, altButtonTextList: new List<string>() { $"현재", $"전체", $"취소" });

				//현재 or 전체 선택
				if (dialogResult.Value == DialogReturnType.OK)
				{
					// 현재조회
					string? filepath = UtilExcel.OpenExcelSaveDialog("유지관리종합정보_수용가메모관리게시판_현재");
					// A cancelled save dialog gives an empty path and ends the export before any
					// work starts.
					if (string.IsNullOrEmpty(filepath))
						return;
					await MainVM.RunActionInProgressAsync(async progress =>
					{

						AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

						progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

						// Rows are built on a thread-pool thread; the progress action awaits it,
						// so dics is complete before sorting.
						await Task.Run(() =>
						{
							foreach (SuyonggaTotalInfoDtoViewModel row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
							{
								Dictionary<string, string> data = new Dictionary<string, string>();
								if (ColumnSelectorVM != null)
								{

									// One entry per checked column, taking the first pair
									// CheckColumnByDic yields for that column and row;
									// FixColumnAdd then adds this menu's fixed columns to the same
									// dictionary.
									data.AddRange(
										ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row, null).FirstOrDefault()
									));


								}

								ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_수용가메모관리게시판, data, row);
								dics.Add(data);
							}
						});

						// Sorts rows descending by the string value of each dictionary's second
						// entry in enumeration order, so every row needs at least two entries;
						// being a string sort, "9" comes before "10".
						var dataTable = dics.OrderByDescending(c => c.ToList()[1].Value).ToList().ConvertToDataTable();

						// Sheet header line holding the query period as start and end dates, each
						// formatted yyyy-MM-dd and joined by "-".
						var dict = new Dictionary<string, string>()
						{
							{ $"조회기간",  QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") +"-"+QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd") },

						};

						UtilExcel.PagingExcelExport(filepath, "유지관리종합정보_수용가메모관리게시판", dict, dataTable);

						progress?.Report($"{Res.common_Excel}: {Res.common_End}");

					});

				}//전체
				else if (dialogResult.Value == DialogReturnType.APPLY)
				{

					string? filepath = UtilExcel.OpenExcelSaveDialog("유지관리종합정보_수용가메모관리게시판_전체");

					if (string.IsNullOrEmpty(filepath))
						return;

					await MainVM.RunActionInProgressAsync(async progress =>
					{
						AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

						progress?.Report($"{Res.common_Begin}");
						

						// 1. 총 페이지 계산
						int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / Convert.ToDouble(500));
						foreach (var page in Enumerable.Range(1, totalpage))
						{
							// AsAsync is true here, while QueryAsync uses false; both pass the
							// same QueryParameterVM filter.
							var paramItem = new PaginationQueryItemViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel>(
								PageMoveType.DesignatedPage,
								0,
								page,
								500,
								QueryParameterVM
								)
							{
								AsAsync = true,
							};

							progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
							// Calls the list's page query method directly with each page, so the
							// on-screen list and its LastPageQueryParam stay unchanged during
							// export.
							var result = await MainVM.DataQueryMaintenanceManagementNoticeBoardBySuyonggaMemo(paramItem, false);
							if (result.QueryResult.IsSuccess)
							{
								var Items = result.ResultData.Items;
								AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
								// An empty page adds nothing, and the export continues with the
								// next page.
								if (!Items.IsNullOrEmpty())
								{
									await Task.Run(() =>
									{
										foreach (SuyonggaTotalInfoDtoViewModel row in Items)
										{
											Dictionary<string, string> data = new Dictionary<string, string>();
											if (ColumnSelectorVM != null)
											{

												data.AddRange(
													ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row, null).FirstOrDefault()
												));

											}
											ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_수용가메모관리게시판, data, row);
											dics.Add(data);
										}
									});

								}
							}
							else
							{
								// A failed page stops the export with an alert, and no file is written.
								var errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
								AddLog(errLog, LogType.ERROR);
								BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errLog}"));
								return;
							}

							// Pages are fetched one after another with a 100 ms pause between
							// them, so the task appending to dics never runs alongside another.
							await Task.Delay(100);


						}

						progress?.Report($"엑셀파일로 저장중...");
						
						await Task.Delay(10);
						// Unlike the current-page path, rows are converted without sorting, in the
						// order the pages returned them.
						var dataTable = await UtilExcel.ConvertToDataTableAsync(dics);
						var dict = new Dictionary<string, string>()
						{
							{ $"조회기간",  QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") +"-"+QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd") },

						};

						await UtilExcel.AllRowExcelExport(dataTable, filepath, "유지관리종합정보_수용가메모관리게시판", dict, 10000);
					});

				}
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#endregion ExcelExportCommand

		/// <summary>
		/// QueryCommand
		/// </summary>
		#region QueryCommand

		private bool CanQuery(object obj)
		{
			return true;
		}

		private async void OnQuery(object obj)
		{
			try
			{
				// CanQuery always returns true; the query runs with the filter view model built in
				// the constructor.
				if (!CanQuery(obj))
				{
					return;
				}

				AddLog($"조회: obj={obj}");

				await QueryAsync(QueryParameterVM);
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#endregion QueryCommand

		/// <summary>
		/// RegisterMemoCommand
		/// </summary>
		#region RegisterMemoCommand

		private bool CanRegisterMemo(object obj)
		{
			// Only a non-empty enumerable of entries enables memo registration; a single entry
			// object does not.
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> paramItem)
			{
				if (!paramItem.IsNullOrEmpty())
				{
					return true;
				}
			}

			return false;
		}

		private async void OnRegisterMemo(object obj)
		{
			try
			{
				if (!CanRegisterMemo(obj))
				{
					return;
				}

				AddLog($"메모등록: obj={obj}");

				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> param)
				{
					// The whole collection is passed as the load parameter, so several entries can
					// be registered in one menu call.
					await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: param);
				}
				else
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#endregion RegisterMemoCommand

		/// <summary>
		/// RegisterASCommand
		/// </summary>
		#region RegisterASCommand

		private bool CanRegisterAS(object obj)
		{
			// Same rule as CanRegisterMemo: a non-empty collection of entries.
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> paramItem)
			{
				if (!paramItem.IsNullOrEmpty())
				{
					return true;
				}
			}

			return false;
		}

		private async void OnRegisterAS(object obj)
		{
			try
			{
				if (!CanRegisterAS(obj))
				{
					return;
				}

				AddLog($"AS접수: obj={obj}");

				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> param)
				{
					if (param.IsNullOrEmpty())
					{
						Overlay.ToastAsync(Res.common_NoSelectedItems);
						return;
					}

					// The load parameter is a tuple of the collection and EditModeType.NEW, which
					// the receiving menu gets in that form.
					await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (param, EditModeType.NEW));
				}
				else
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#endregion RegisterASCommand

		/// <summary>
		/// RegisterASHistoryCommand
		/// </summary>
		#region RegisterASHistoryCommand

		private bool CanRegisterASHistory(object obj)
		{
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> paramItem)
			{
				if (!paramItem.IsNullOrEmpty())
				{
					return true;
				}
			}

			return false;
		}

		private async void OnRegisterASHistory(object obj)
		{
			try
			{
				if (!CanRegisterASHistory(obj))
				{
					return;
				}

				AddLog($"AS이력등록: obj={obj}");

				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> param)
				{
					if (param.IsNullOrEmpty())
					{
						Overlay.ToastAsync(Res.common_NoSelectedItems);
						return;
					}
					// History registration takes exactly one entry; a collection of 2 shows the
					// single-item toast through MainVM, while empty input toasts through Overlay.
					if (param.Count() > 1)
					{
						MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
						return;
					}

					await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, loadParam: (param, EditModeType.NEW));
				}
				else
				{
					Overlay.ToastAsync(Res.common_NoSelectedItems);
				}
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion RegisterASHistoryCommand

		/// <summary>
		/// MeterHistoryByDayPerSuyonggaCommand
		/// </summary>
		#region MeterHistoryByDayPerSuyonggaCommand

		private bool CanMeterHistoryByDayPerSuyongga(object obj)
		{
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> paramItem)
			{
				if (!paramItem.IsNullOrEmpty())
				{
					return true;
				}
			}

			return false;
		}

		private async void OnMeterHistoryByDayPerSuyongga(object obj)
		{
			try
			{
				if (!CanMeterHistoryByDayPerSuyongga(obj))
				{
					return;
				}

				AddLog($"일단위 수용가 검침이력: obj={obj}");

				// Like OnShowMemo, the argument only enables the command; the entry used is the
				// single checked row of the list.
				if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
				{
					MainVM.ToastAsync(Res.common_NoSelectedItems);
					return;
				}

				if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
				{
					MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
					return;
				}

				var paramItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();


				// Passes all raw rows plus the chosen one, so the target menu can switch among the
				// same entries.
				var param1 = new OverallBySuyonggaQueryParameterDtoViewModel()
				{
					SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
					SelectedSuyonggaInfo = paramItem
				};

				var current = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
				// Copies the current query period into the new filter item, so the opened menu
				// starts on the same dates.
				param1!.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035)
				{ StartDate = current.StartDate, EndDate = current.EndDate };

				await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: param1);
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#endregion MeterHistoryByDayPerSuyonggaCommand

		#region 메소드 파트

		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
		{
			// Base loading runs first; afterwards pending bookmark state is cleared and the apply
			// command is told to re-check CanExecute.
			await base.LoadAsync(loadParam, caller);

			IsDirtyMessageList = Enumerable.Empty<string>();
			IsDirty = false;
			_applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

			if (MenuSetting == null)
			{
				MenuSetting = new();
			}

			// A MenuType argument means direct entry: the menu id is only type-checked and the
			// board's own filter is queried.
			if (loadParam is MenuType menuId)
			{
				// 메뉴 직접 클릭 / 초기 진입
				AddLog($"메뉴 초기 진입");

				await QueryAsync(QueryParameterVM);
			}
			else if (loadParam != null)
			{
				// 파라미터에 의한 진입. 메시지로 수신됨

				// 조회 등 시작
				await QueryAsync(loadParam);
			}

			// QueryAsync clears LogStr in its finally block, so after a query these checks see
			// only text set since then; they matter mainly when loadParam is null and no query
			// ran.
			if (!string.IsNullOrWhiteSpace(LogStr))
			{
				AddLog(LogStr, LogType.ERROR);
				DialogManager.Alert(Overlay, LogStr);
			}
			if (!string.IsNullOrWhiteSpace(LogStr))
			{
				AddLog(LogStr, LogType.ERROR);
				DialogManager.Alert(Overlay, LogStr);
			}
		}
		public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
		{
			// Ignores its own argument and passes this.LoadParam to the base reload, so a reload
			// from a message reuses the parameter of the earlier load.
			await base.ReLoadAsync(this.LoadParam, caller);
		}

		public override void InitMessaging([CallerMemberName] string caller = "")
		{
			base.InitMessaging(caller);

			// Set after base.InitMessaging, so the registrations below and the unregistrations in
			// Dispose(bool) use the MessagingManager singleton.
			MessagingService = MessagingManager.Instance;

			// DB 변경으로 인한 데이터 조회 (조회 스레드와 동일 스레드에서 실행)
			MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
			{
				AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

				if (message != null)
				{
					// Only messages whose target list contains this board reload it;
					// OnApplyInterestSuyongga sends one such message after a successful delete.
					if (message.TargetList.Contains(MenuType.유지관리종합정보_수용가메모관리게시판))
					{
						await ReLoadAsync();
					}
				}
			});

			// Received multi-item selections are only logged; nothing in this view model changes.
			MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
			{
				AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
			});
		}

		protected override void OnCloseRequested()
		{
			base.OnCloseRequested();
		}

		public override void Destroyed()
		{
			// Dispose runs before base.Destroyed, so handlers and message registrations are
			// removed before the base tears down.
			Dispose();

			base.Destroyed();
		}

		protected override void Dispose(bool disposing)
		{
			// The disposedValue guard keeps handler removal to a single pass when disposing is
			// true.
			if (!disposedValue)
			{
				if (disposing)
				{

					// Removes the same eight handlers the constructor added, with matching event
					// names and argument types, so the list stops calling back into this view
					// model.
					WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
					WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
					WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
					WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
					WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
					WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
					WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
					WeakEventManager<ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

					// Both message types registered in InitMessaging are unregistered, so a later
					// reload message no longer reaches this view model.
					MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
					MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
				}
			}

			base.Dispose(disposing);
		}

		public async Task QueryAsync(object? loadParam)
		{
			try
			{
				// Only the query parameter view model starts a query; anything else, including
				// null, takes the mismatch branch.
				if (loadParam is NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel param)
				{
					await RunActionInProgressAsync(async progress =>
					{
						AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

						progress?.Report($"{Res.common_Begin}");

						// view의 listviewcontrol에 데이터 로드
						var paramItem = new PaginationQueryItemViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel>(
							PageMoveType.DesignatedPage,
							0,
							1,
							100,
							param
							)
						{
							AsAsync = false,
						};

						// Stored before execution so LastPageQueryParam already holds this request
						// when the list raises ItemsLoaded.
						LastPageQueryParam = paramItem;
						// PageQueryCommand.Execute runs on a thread-pool thread and is awaited, so
						// the progress end report follows it.
						await Task.Run(() => SuyonggaTotalInfoListVM!.PageQueryCommand.Execute(LastPageQueryParam));

						progress?.Report($"{Res.common_End}");
					}, Res.common_OnQuery);
				}
				else
				{
					var mismatchLog = $"loadParam type mismatch: {loadParam}";
					// Appends to any earlier message with a dashed separator, for example "A"
					// becomes "A", a line break, the dashes, a line break, then "loadParam type
					// mismatch: ...".
					if (string.IsNullOrWhiteSpace(LogStr))
					{
						LogStr = mismatchLog;
					}
					else
					{
						LogStr = LogStr + "\r\n---------------\r\n" + mismatchLog;
					}
				}

				if (!string.IsNullOrWhiteSpace(LogStr))
				{
					// IsBusy is cleared before the alert so the busy state is gone while the
					// dialog is open.
					IsBusy = false;
					AddLog(LogStr, LogType.ERROR);
					DialogManager.Alert(Overlay, LogStr);
				}
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				IsBusy = false;
			}
			finally
			{
				// LogStr and IsBusy are reset on every exit, success or failure, so messages never
				// carry into the next call.
				LogStr = string.Empty;
				IsBusy = false;
			}
		}

		/// <summary>
		/// 조회 컬럼 함수
		/// </summary>
		#region  dataGrid조회컬럼
		public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
		{
			try
			{
				// This first instance is replaced on the next line by one created with this view
				// model as parent.
				ItemsControlViewModel<object, DataColumnItem> listVM = new();

				listVM = new(this)
				{
					GetItemDisplayNameDelegate = item => item.ColumnName,
					GetItemCategoryDelegate = item => item.ColumnGroup
				};
				// Case-insensitive substring match on ColumnName; a blank keyword or an object of
				// another type always passes.
				listVM.Filter = obj =>
				{
					if (obj is DataColumnItem eirItem)
					{
						var searchKeyword = listVM.SearchKeyword;
						if (string.IsNullOrWhiteSpace(searchKeyword))
						{
							return true;
						}

						searchKeyword = searchKeyword.ToLower();
						var IsMatch = false;
						IsMatch = eirItem.ColumnName.ToLower().Contains(searchKeyword);

						return IsMatch;
					}

					return true;
				};
				listVM.InitiaizeVM();
				// On each check change the checked column types are recomputed and written back
				// onto the shared column list in MainVM.AppConfig for this target, so other code
				// reading that list sees the new choice.
				listVM.ItemCheckedChanged += (sender, e) =>
				{
					// 컬럼 조회용 체크 상태
					CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList()!;

					// 조회 컬럼과 체크 바인딩
					foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
					{
						// Fixed columns stay selected even when unchecked; every other column is
						// selected only if its type is among the checked ones.
						if (item.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
						{
							item.IsSelected = true;
						}
						else
						{
							item.IsSelected = false;
						}
					}

					var selectedItemCount = listVM.Items.Where(i => i.IsSelected).Count();
					var notSelectedItemCount = listVM.Items.Where(i => !i.IsSelected).Count();

					AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selectedItemCount} / notSelItemsCount={notSelectedItemCount}");

					// Shows the checked column names through AggregatedPrint as the list's
					// pagination text.
					listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
				};

				List<DataColumnItem> dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

				if (!dataGridColumnFilterList.IsNullOrEmpty())
				{
					// After loading, each row copies IsSelected from the configured column with
					// the same ColumnType onto both the wrapper and its payload, so the initial
					// check marks match the stored choice.
					listVM.LoadData(dataGridColumnFilterList, false);
					// 조회 컬럼 체크 상태 바인딩
					foreach (var i in listVM.Items)
					{
						foreach (var item in dataGridColumnFilterList)
						{
							if (item.ColumnType == i.Payload.ColumnType)
							{
								i.Payload.IsSelected = i.IsSelected = item.IsSelected;
							}
						}
					}
				}
				else
				{
					AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
				}
				return listVM;
			}
			catch (Exception ex)
			{
				AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				// Any exception is logged and a fresh list view model built with a null parent is
				// returned, so callers never get null.
				return new(null);
			}
		}
		#endregion dataGrid조회컬럼
		#endregion 메소드 파트

		#region 이벤트 파트

		private void RunCompleted(object? sender, RunResultEventArgs e)
		{
			AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			var result = e.RunResult;
			// Only failures are shown; the alert carries the run result's Reason and is queued
			// through BeginInvoke.
			if (!result.IsSuccess)
			{
				var errLog = default(string);
				errLog = result.Reason;

				BeginInvoke(() =>
				{
					DialogManager.Alert(Overlay, errLog);
				});
			}
		}

		private void ItemsLoaded(object? sender, EventArgs e)
		{
			AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM!.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			if (SuyonggaTotalInfoListVM != null)
			{
				var itemsCount = SuyonggaTotalInfoListVM.Items.Count();

				// Keeps LastPageQueryParam equal to the list's most recent paging request,
				// including page moves made inside the list rather than through QueryAsync.
				if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
				{
					var paramItem = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
					LastPageQueryParam = paramItem; // 주기적인 갱신을 위해 필요할 수 있음
				}

				// Shows the loaded row count, followed by the name AttachedData only when the list
				// has attached data.
				SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? nameof(SuyonggaTotalInfoListVM.AttachedData) : null)} ";
			}
		}
		private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
		{
			// Only logs the change together with the current count of the collection view.
			var item = SuyonggaTotalInfoListVM!.ItemCollectionView;
			if (item is not null)
			{
				AddLog($"ItemCollectionChanged / Total Count: {item.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
			}
		}

		private void ItemSelectionChanged(object? sender, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
		{
			AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM!.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			// Only the first selected row is used; an empty selection leaves SelectedSuyongga
			// unchanged.
			var item = e.Items.FirstOrDefault();
			if (item != null)
			{
				SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";
				SelectedSuyongga = item.Payload;
			}
		}

		private void ItemCheckedChanged(object? sender, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
		{
			AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

			// Summarises checked rows by title through AggregatedPrint as the pagination text.
			SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
		}

		private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
		{
			AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM!.SelectionMode} / {SuyonggaTotalInfoListVM!.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			var displayIndex = -1;
			var isFrozen = false;
			string? displayName = null;
			SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? rowItem = null;
			{
				var cell = SuyonggaTotalInfoListVM.CurrentCell;

				// An invalid current cell leaves rowItem null, so in Cell selection mode
				// SelectedSuyongga below becomes null.
				if (cell.IsValid)
				{
					var column = cell.Column;
					rowItem = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

					isFrozen = column.IsFrozen;
					displayIndex = column.DisplayIndex;
					displayName = column.Header?.ToString() ?? "TemplateCol";

					AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
				}
			}

			// Only Cell selection mode sets the selection from the current cell; in other units
			// this handler only logs.
			if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
			{
				SelectedSuyongga = rowItem?.Payload;
			}
		}

		private async void CellDoubleClick(object? sender, ItemsControlViewModel<NoticeBoardBySuyonggaMemoManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
		{
			AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM!.SelectionMode} / {SuyonggaTotalInfoListVM!.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			var rowItem = e.RowItem;
			var cell = e.Cells.FirstOrDefault();

			if (cell.IsValid)
			{
				var column = cell.Column;

				var isFrozen = column.IsFrozen;
				var displayIndex = column.DisplayIndex;
				var displayName = column.Header ?? "TemplateCol";

				AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
			}
			// Double-clicking a row works like ShowMemo for a single entry: a valid memo opens the
			// detail menu, otherwise a toast says no memo is registered.
			if (rowItem != null)
			{
				AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.SuyonggaInfo.SuyName);
				var item = rowItem!;
				if (item!.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
				{
					await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item);
				}
				else
				{
					MainVM.ToastAsync("등록된 메모가 없습니다!");
				}
			}
		}

		private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
		{
			var suyonggaInfo = SuyonggaTotalInfoListVM!.SelectedItem?.Payload;

			var assignBookmarkGroup = e.AssignBookmarkGroup;
			AddLog($"BookMarkStatusChanged:  IsBookmarked={suyonggaInfo?.SuyonggaInfo.IsBookmarked} / BookMarkStat={suyonggaInfo?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			// Flags are compared for exact equality: NO | INTERIM_ADD marks a pending add and YES
			// | INTERIM_REMOVE a pending removal, so a state with any extra flag counts as
			// neither.
			IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

			if (IsDirty)
			{
				// Total of both kinds of pending change, shown as the All figure in the dirty
				// message.
				var regroupAddCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
				// The add set is assigned before the remove set so that the remove setter reads
				// the popup flag this assignment has just set.
				SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
				var regroupAddItems = SuyonggaInfoListToBookmarkAdd.Count();
				SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
				var removeItems = SuyonggaInfoListToBookmarkRemove.Count();

				List<string> changes = new();
				{
					var content = $"- {Res.common_InterestGroup}";
					var allItemsCount = $"{Res.common_All}: {regroupAddCount}";
					string? addItemsCount = null;
					string? removeItemsCount = null;

					if (regroupAddItems > 0)
					{
						addItemsCount = $" / {Res.common_Add}: {regroupAddItems}";
					}
					if (removeItems > 0)
					{
						removeItemsCount = $" / {Res.common_Delete}: {removeItems}";
					}
					// With 2 pending adds and 1 removal the line reads, with resource labels, "-
					// group (All: 3 / Add: 2 / Delete: 1)"; a zero count leaves out its part.
					content += $"({allItemsCount}{addItemsCount}{removeItemsCount})";

					changes.Add(content);
				}

				IsDirtyMessageList = changes!;
			}
			else
			{
				// With nothing pending the message list is emptied; the add and remove sets are
				// not reassigned here, but being deferred queries they now enumerate as empty.
				IsDirtyMessageList = Enumerable.Empty<string>();
			}

			// Makes the apply command re-read IsDirty, enabling or disabling it to match the
			// change above.
			_applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
		}

		#endregion 이벤트 파트
	}
}
