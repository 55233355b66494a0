/*
 * Drives a dialog that queries meter-unit worker status and shows the results as a paged grid of
 * SuyonggaTotalInfoDtoViewModel rows, with a bottom sub-panel, a column selector and Excel export.
 * The constructor wires everything together: the query-parameter VM shares this VM's query and
 * export commands, the row list pages through MainVM.DataQueryMeterUnitWorkersStatus, and the
 * column checklist feeds both the column selector and the export. A query runs QueryCommand →
 * OnQuery → QueryAsync, which stores a first-page request in LastPageQueryParam and executes the
 * list's PageQueryCommand. The list's events are attached with WeakEventManager in the constructor
 * and detached in Dispose. Selection events fill SelectedSuyongga and the sub-panel. Bookmark
 * events rebuild IsDirty and the add and remove lists, and those gate
 * ApplyInterestSuyonggaCommand.
 */
using Res = FensaTia.Localization.Res;
using ObvoTo;
namespace NorveVio;

/// <summary>
/// 계량기 작업자별 작업현황 조회 VM
/// </summary>
public class MeterUnitWorkersStatusViewModel : DialogViewModel
{
	#region CONSTRUCTOR : 계량기 작업자별 작업현황 조회 VM

	/// <summary>
	/// Construction order matters. The query and export command getters create their RelayCommands
	/// on first read, so QueryParameterVM and this VM hold the same instances.
	/// DataGridColumnFilterListVM must exist before ColumnSelectorVM is built, because the selector
	/// is handed that instance. The list's LoadAsync is started without being awaited, so the
	/// constructor returns before any rows arrive.
	/// </summary>
	public MeterUnitWorkersStatusViewModel(ViewModelBase parentViewModel = null):base(parentViewModel)
	{
		WhoAmI = "계량기 작업자별 작업현황 조회 VM";
		TitleText = MenuType.계량기작업자별작업현황조회.GetDisplayAttributeInfo();
		MainVM = ViewModelMain.Instance;
		UserInfo = MainVM.AppConfig.UserInfo;

		// Initializer order: reading QueryCommand and ExcelExportCommand here creates them lazily,
		// and every later read returns the same cached command.
		QueryParameterVM = new(this)
		{
			QueryCommand = QueryCommand,
			ExcelExportCommand = ExcelExportCommand,
		};

		// The panel starts closed with its toggle visible. ItemSelectionChanged later pushes the
		// selected row into its SuyonggaTotalInfo.
		SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
		{
			SubPanelTabItemScrollableAreaHeight = 900,
			IsSubPanelOn = false,
			IsSubPanelToggleVisible = true,
		};

		// 수용가 정보 목록 초기화
		if(SuyonggaTotalInfoListVM == null)
		{
			// Rows show SuyonggaTitle and are grouped by SuyonggaNumber. The category is an empty
			// string when SuyonggaInfo is null. PageQueryDelegate points at the same service
			// method that the full-page Excel export calls directly.
			SuyonggaTotalInfoListVM = (new(this)
			{
				IsTitleVisible=false,
				GetItemDisplayNameDelegate = (item) => { return item.SuyonggaInfo?.SuyonggaTitle; },
				GetItemCategoryDelegate = (item) => { return item.SuyonggaInfo?.SuyonggaNumber ?? ""; },
				PageQueryDelegate = MainVM.DataQueryMeterUnitWorkersStatus,
			});

			// 필터링 설정
			SuyonggaTotalInfoListVM.Filter = (obj) =>
			{
				// Objects of any other type pass the filter unchanged. For rows, a blank or
				// whitespace keyword shows every row.
				if(obj is SuyonggaTotalInfoDtoViewModel suyonggaTotalInfo)
				{
					var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
					if(string.IsNullOrWhiteSpace(keyword))
					{
						return true;
					}
					else
					{
						// Both sides are lowercased, so the match ignores case. For example,
						// keyword "Ab" matches the title "xabc" through Contains.
						keyword = keyword.ToLower();
						var title = suyonggaTotalInfo.SuyonggaInfo.SuyonggaTitle.ToLower();

						return title.Contains(keyword);
					}
				}
				else
				{
					return true;
				}
			};

			// The list is initialized before LoadAsync and before the handlers below are attached.
			SuyonggaTotalInfoListVM.InitiaizeVM();

			// 데이터 조회 명령 실행
			SuyonggaTotalInfoListVM.LoadAsync();

			// 이벤트 핸들러 등록
			System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
			// This registration and its neighbours use weak events, so the list does not keep this
			// VM alive. Dispose removes the same eight handlers with matching type arguments, and
			// any handler added here needs a paired RemoveHandler there.
			System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
			System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
			System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
			System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
			System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
			System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
			System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

			// At this point the list may still be empty, so SelectedItem can be null and the
			// initial selection null. The SelectedSuyongga getter still substitutes the only row
			// when exactly one exists.
			SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;

			// 동결 열: 기본 ==> 동결 없음
			SuyonggaTotalInfoListVM.FrozenColumnCount = 0;
		}

		// 데이터 고급 필터
		DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기작업자별작업현황조회);

		// 데이터 컬럼 선택자
		ColumnSelectorVM = new(this)
		{
			DataGridColumnFilterListVM = DataGridColumnFilterListVM,
		};
	}
	#endregion

	#region 변수
	/// <summary>
	/// Init-only reference to the shared main VM. It provides AppConfig, CustomerSite and the
	/// data-query service methods used throughout this class.
	/// </summary>
	public ViewModelMain MainVM { get; init; }
	#endregion

	#region 사용자 정보
	/// <summary>
	/// Taken from MainVM.AppConfig once in the constructor.
	/// </summary>
	public UserItemInfo UserInfo { get; set; }
	#endregion

	#region 하단 패널 VM
	private SubPanelViewModel _subPanelVM;
	/// <summary>
	/// Declared as the base SubPanelViewModel. The constructor stores a
	/// SubPanelSuyonggaInfoViewModel here, and ItemSelectionChanged writes its SuyonggaTotalInfo.
	/// </summary>
	public SubPanelViewModel SubPanelVM
	{
		get => _subPanelVM;
		set => SetProperty(ref _subPanelVM, value);
	}
	#endregion

	#region 조회조건 필터
	private QueryFilterViewModel _queryFilterVM;
	/// <summary>
	/// LoadAsync reads the current filter through QueryParameterVM.QueryFilterVM, not through this
	/// property.
	/// </summary>
	public QueryFilterViewModel QueryFilterVM
	{
		get => _queryFilterVM;
		set => SetProperty(ref _queryFilterVM, value);
	}
	#endregion

	#region 조회조건인자
	private MeterUnitWorkersStatusQueryParameterDtoViewModel _queryParameterVM;
	/// <summary>
	/// The parameter object every query is built from. QueryAsync and the full export wrap it in a
	/// PaginationQueryItemViewModel, and Dispose disposes it and sets it to null.
	/// </summary>
	public MeterUnitWorkersStatusQueryParameterDtoViewModel QueryParameterVM
	{
		get => _queryParameterVM;
		set => SetProperty(ref _queryParameterVM, value);
	}
	#endregion

	#region 수용가 목록
	private ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
	/// <summary>
	/// Paged row list. Items drives counts, export order and the filter, while RawItems is what
	/// bookmark state and SelectedSuyongga read.
	/// </summary>
	public ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
	{
		get => _suyonggaTotalInfoListVM;
		set => SetProperty(ref _suyonggaTotalInfoListVM, value);
	}
	#endregion

	#region 선택한 수용가

	private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
	/// <summary>
	/// The getter can override the stored selection. When HasSingleSuyongga is true, it writes the
	/// first raw item into the backing field directly, without raising a change notification. For
	/// example, with one loaded row this returns that row even if nothing was selected.
	/// </summary>
	public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
	{
		get
		{
			if(HasSingleSuyongga)
			{
				_selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
			}

			return _selectedSuyongga;
		}
		set => SetProperty(ref _selectedSuyongga, value);
	}

	#endregion

	#region 수용가가 한개만 있는지 여부
	/// <summary>
	/// Recomputed from Items.Count on every read, so the field only holds the last computed answer.
	/// </summary>
	public bool HasSingleSuyongga
	{
		get
		{
			_hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
			return _hasSingleSuyongga;
		}
	}
	bool _hasSingleSuyongga = false;
	#endregion

    #region 수용가가 하나도 없는지 여부
    /// <summary>
    /// True when Items is empty, counted the same way as HasSingleSuyongga.
    /// </summary>
    public bool HasNoSuyongga
    {
        get => SuyonggaTotalInfoListVM.Items.Count <= 0;
    }
    #endregion

    #region 마지막 조회한 검색조건 인자
    /// <summary>
    /// Set by QueryAsync to the page-1, size-100 request it last executed.
    /// </summary>
    public PaginationQueryItemViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel>? LastPageQueryParam
	{
		get => _lastPageQueryParam;
		set	=> SetProperty(ref _lastPageQueryParam , value);
	}
	#endregion

	#region 데이터 컬럼 선택자
	private ColumnSelectorViewModel _columnSelectorVM;
	public ColumnSelectorViewModel ColumnSelectorVM
	{
		get => _columnSelectorVM;
		set => SetProperty(ref _columnSelectorVM, value);
	}

	private bool _columnSelectorVisible = false;
	/// <summary>
	/// Flipped by OnSelectColumn each time the column-select command runs.
	/// </summary>
	public bool ColumnSelectorVisible
	{
		get => _columnSelectorVisible;
		set => SetProperty(ref _columnSelectorVisible, value);
	}

	private PaginationQueryItemViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel>? _lastPageQueryParam;

	/// <summary>
	/// Built by CreateDataGridColumnFilterListViewModel. ColumnSelectorVM holds the same instance,
	/// and the Excel export reads its CheckedItems to decide which columns to write.
	/// </summary>
	private ItemsControlViewModel<Object, DataColumnItem>? _dataGridColumnFilterListVM;

	/// <summary>
	/// 데이터 컬럼 필터 VM
	/// </summary>
	public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
	{
		get => _dataGridColumnFilterListVM;
		set => SetProperty(ref _dataGridColumnFilterListVM, value);
	}
	#endregion

	#region 체크된 그리드 컬럼 목록
	private IEnumerable<DataColumnType>? _checkedDataGridColumnTypeList;
	/// <summary>
	/// Rewritten from the column checklist's checked items whenever a checkbox changes, then used
	/// to mark AppConfig column entries selected.
	/// </summary>
	public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList
	{
		get => _checkedDataGridColumnTypeList;
		set => SetProperty(ref _checkedDataGridColumnTypeList, value);
	}
	#endregion

	#region 관심수용가 팝업 사용여부
	private bool _showBookMarkGroupPopup = false;
	/// <summary>
	/// Driven only by the SuyonggaInfoListToBookmarkAdd setter: true when pending additions exist.
	/// OnApplyInterestSuyongga uses it to choose the interest-group menu path.
	/// </summary>
	public bool ShowBookMarkGroupPopup
	{
		get => _showBookMarkGroupPopup;
		set => SetProperty(ref _showBookMarkGroupPopup , value);
	}
	#endregion

    #region 관심수용가 그룹 팝업에서 "적용" 버튼 활성화 변수
    private bool _hasOnlyRemoveItems = false;
    /// <summary>
    /// True only when removals are pending and no additions are. With 0 adds and 2 removes it
    /// becomes true; with 1 add and 2 removes it stays false. This depends on the add list being
    /// assigned before the remove list, which BookMarkStatusChanged does.
    /// </summary>
    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }
    #endregion

    #region 추가할 관심 수용가 리스트
    private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
	/// <summary>
	/// BookMarkStatusChanged assigns a deferred Where query over RawItems, so enumerating this list
	/// re-reads the current bookmark states.
	/// </summary>
	public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
	{
		get => _suyonggaInfoListToBookmarkAdd;
		set
		{
			// Popup visibility updates only when SetProperty reports a change: null or empty hides
			// it, anything else shows it.
			if ( SetProperty ( ref _suyonggaInfoListToBookmarkAdd , value ) )
			{
				if ( _suyonggaInfoListToBookmarkAdd.IsNullOrEmpty() )
					ShowBookMarkGroupPopup = false;
				else
					ShowBookMarkGroupPopup = true;
			}
		}
	}
	#endregion

	#region 삭제할 관심 수용가 리스트
	private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
	public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
	{
		get => _suyonggaInfoListToBookmarkRemove;
		set
		{
			// Reads ShowBookMarkGroupPopup, so it must run after the add list has been set for the
			// same bookmark change.
			if ( SetProperty ( ref _suyonggaInfoListToBookmarkRemove , value ) )
			{
				if ( _suyonggaInfoListToBookmarkRemove.IsNullOrEmpty() )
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
	#endregion

	#region 엑셀출력을 위한 변수
	/// <summary>
	/// One dictionary per exported row, mapping column name to cell text. OnExcelExport replaces it
	/// with a fresh list at the start of each export.
	/// </summary>
	private List<Dictionary<string , string>> _dics = new();

	public List<Dictionary<string , string>> dics
	{
		get => _dics;
		set	=> SetProperty ( ref _dics , value );
	}

	#endregion

	#region COMMAND : [조회] Click

	RelayCommand<object>? _queryCommand;

	public ICommand QueryCommand
	{
		get
		{
			// Created on first read and cached. CanQuery returns true, so the command is always
			// enabled.
			return _queryCommand
			?? (_queryCommand = new RelayCommand<object>((obj) => OnQuery(obj), (obj) => CanQuery(obj)));
		}
	}
	#endregion

	#region COMMAND : [엑셀출력] Click

	RelayCommand<object>? _excelExportCommand;

	public ICommand ExcelExportCommand
	{
		get
		{
			// Lazily created and cached like QueryCommand. CanExcelExport returns true, so the
			// export command is always enabled.
			return _excelExportCommand
			?? (_excelExportCommand = new RelayCommand<object>((obj) => OnExcelExport(obj), (obj) => CanExcelExport(obj)));
		}
	}
	#endregion

	#region COMMAND : [컬럼선택] Click

	RelayCommand<object>? _selectColumnCommand;

	public ICommand SelectColumnCommand
	{
		get
		{
			// Lazily created and cached. CanSelectColumn returns true.
			return _selectColumnCommand
			?? (_selectColumnCommand = new RelayCommand<object>((obj) => OnSelectColumn(obj), (obj) => CanSelectColumn(obj)));
		}
	}
	#endregion

	#region COMMAND : [관심/즐겨찾기수용가 적용하기] Click
	RelayCommand<object>? _applyInterestSuyonggaCommand;
	public ICommand ApplyInterestSuyonggaCommand
	{
		get
		{
			// CanExecute follows IsDirty. LoadAsync and BookMarkStatusChanged call
			// NotifyCanExecuteChanged on the backing field through ?., which does nothing before
			// the command has been created.
			return _applyInterestSuyonggaCommand
			 ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>((obj) => OnApplyInterestSuyongga(obj), (obj) => CanApplyInterestSuyongga(obj)));
		}
	}

	#endregion

	#region COMMAND : [계량기작업자간대상관리] Click

	RelayCommand<object>? _workersTargetManagementCommand;
	public ICommand WorkersTargetManagementCommand
	{
		get
		{
			// The handler only writes the command parameter to the log, labelled ProjectID. No
			// CanExecute delegate is passed.
			return _workersTargetManagementCommand
			 ?? (_workersTargetManagementCommand = new RelayCommand<object>(async(obj) =>
			 {
				 try
				 {
					 LogUtil.AddLog($"계량기작업자간대상관리 상세: ProjectID ={obj}", LogType.INFO, LogSrcType.PC, true);

				 }
				 catch(Exception ex)
				 {
					 LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
				 }
			 }));
		}
	}

	#endregion

	#region 엑셀출력

	/// <summary>
	/// [엑셀출력]
	/// </summary>
	/// <param name="obj"></param>
	private bool CanExcelExport(object? obj)
	{
		return true;
	}
	/// <summary>
	/// Either exports the rows currently in Items, or re-queries every page from the server and
	/// exports all of them. Every return path, including an early cancel, reaches the finally
	/// block, which clears IsBusy.
	/// </summary>
	private async void OnExcelExport(object? obj)
	{
		try
		{
			if(!CanExcelExport(obj))
			{
				return;
			}

			// Exports nothing when the grid shows no rows, even if the server total is larger.
			if(SuyonggaTotalInfoListVM.Items.Count == 0)
			{
				ToastAsync($"조회된 이력정보가 없습니다." , NotiLevel.IMPORTANT);
				return;
			}
			LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}" , LogType.INFO , LogSrcType.PC);

			// 20251029 - 임시 데이터 담을 그릇.
			dics = new List < Dictionary < string , string > > ();

			// Set before the confirm dialog. The finally block below resets it on every exit.
			IsBusy = true;

			// The three button labels map, in order, to OK (current page), Apply (all
			// pages) and the remaining result (cancel). Any result other than OK or Apply
			// falls through and nothing is exported.
			var dialogResult = DialogManager.ConfirmAlt ( Overlay , NorveVio.Localization.Res.app_ExcelExportTypeQuestion , null , false , false , false , new List < string > { "현재" , "전체" , "취소" } );

			// [현재]
			if ( dialogResult.Value == DialogReturnType.OK )
			{
				// An empty path means the save dialog was cancelled. The return still passes
				// through finally.
				var filepath = UtilExcel.OpenExcelSaveDialog ( "계량기작업자별작업현황_현재" , false );
				if(string.IsNullOrEmpty(filepath))
				{
					return;
				}

				await RunActionInProgressAsync(async progress =>
				{
					//  RunActionInProgressAsync - ThreadID 확인
					LogUtil.AddLog ( $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})" , LogType.DEBUG , LogSrcType.PC , true );

					progress?.Report(Res.common_Excel + ": " + Res.common_Begin);
					// 2025.11.27 - SuyonggaTotalInfoListVM를 현재 그리드에 올라온 항목 순서로 처리하기 위해서 SuyonggaTotalInfoListVM.Items를 사용해야함.
					await Task.Run ( () =>
					{
						// For each row, the dictionary takes the first column/value pair
						// CheckColumnByDic yields for each checked column.
						// ExcelConvertManager.FixColumnAdd then adds this menu's own columns to
						// the same dictionary.
						foreach(var row in this.SuyonggaTotalInfoListVM.Items.Select(c=>c.Payload))
						{
							Dictionary<string , string> dic = new ();
							if ( this.ColumnSelectorVM != null )
							{
								dic.AddRange ( ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select ( i => ExcelConvertManager.CheckColumnByDic ( i.Payload , row ).FirstOrDefault() ) );
							}

							ExcelConvertManager.FixColumnAdd ( MenuType.계량기작업자별작업현황조회 , dic , row );

							dics.Add(dic);
						}
					});

					// Runs after the Task.Run loop has been awaited, so dics holds one entry per
					// grid row in grid order.
					var sourceTable = UtilExcel.ConvertToDataTable(dics);

					UtilExcel.PagingExcelExport ( filepath , "계량기작업자별작업현황" , null , sourceTable , true , false , false );

					progress?.Report(Res.common_Excel + ": " + Res.common_End);
				}, "", true, false, false, true);

				return;
			}
			// [전체]
			else if ( dialogResult.Value == DialogReturnType.APPLY )
			{
				var filepath = UtilExcel.OpenExcelSaveDialog ( "계량기작업자별작업현황_전체" , false );
				if(string.IsNullOrEmpty(filepath))
				{
					return;
				}

				await RunActionInProgressAsync (  async progress =>
				{
					//  RunActionInProgressAsync - ThreadID 확인
					LogUtil.AddLog ( $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})" , LogType.DEBUG , LogSrcType.PC , true );

					progress?.Report(Res.common_Begin);

					// Page count worked through: TotalItemsCount 1234 gives 1234/500 = 2.468,
					// rounded up to 3 pages, and 1000 gives exactly 2. A total of 0 gives an empty
					// range, so only the save step runs.
					var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);
					foreach(var page in Enumerable.Range(1, totalpage))
					{
						// The page size 500 must match the divisor in the page-count line above,
						// or pages would be skipped or repeated.
						var queryParam = new PaginationQueryItemViewModel < MeterUnitWorkersStatusQueryParameterDtoViewModel > (PageMoveType.InitPage, 0, page, 500, QueryParameterVM)
						{
							AsAsync = true ,  // WPF 동기버전은 데드락으로 인해서 제외
						};

						progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");

						// Each page is queried with AsAsync set and awaited in turn, so pages
						// arrive in order and the rows in dics keep the server's page order. A
						// page whose query fails stops the export with an alert, so no partial
						// file is written.
						var resultQuery = await MainVM.DataQueryMeterUnitWorkersStatus ( queryParam , false );
						if(resultQuery.QueryResult.IsSuccess)
						{
							var result = resultQuery.ResultData.Items;
							LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")" , LogType.ERROR , LogSrcType.PC , true);

							// A successful page with no rows adds nothing to dics, and the loop
							// moves on to the next page.
							if ( !result.IsNullOrEmpty() )
							{
								await Task.Run ( () =>
								{
									// 20251123 - 계량기 작업시 일자 Number 형식이므로 소수자리 정리필요시 수정 요청
									foreach(var row in result)
									{
										Dictionary<string , string> dic = new ();

										// Row conversion here matches the current-page branch, so
										// both exports produce the same columns.
										if ( this.ColumnSelectorVM != null )
										{
											dic.AddRange ( ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select ( i => ExcelConvertManager.CheckColumnByDic ( i.Payload , row ).FirstOrDefault() ) );
										}

										ExcelConvertManager.FixColumnAdd ( MenuType.계량기작업자별작업현황조회 , dic , row );


										dics.Add(dic);
									}
								});
							}
						}
						else
						{
							string errorLog = $"{resultQuery.ErrorLog}\r\n- {resultQuery.QueryResult.ResultCode}({Res.common_ErrorCode}: {resultQuery.QueryResult.ResultErrorCodeDisplay})\r\n- {resultQuery.QueryResult.Reason}";
							LogUtil.AddLog ( errorLog , LogType.ERROR , LogSrcType.PC , true );
							BeginInvoke ( () => DialogManager.Alert ( Overlay , $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}" , null , false , false ) );
							return;
						}
						// Pauses 100 ms after each page, which adds about 3 s over 30 pages.
						await Task.Delay(100);
					}

					progress?.Report("엑셀파일로 저장중...");
					await Task.Delay(10);
					// The table conversion is awaited first, then the whole table is written to
					// the chosen file.
					await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "계량기작업자별작업현황", null, 10000);
				}, "", true, false, false, true);

				return;
			}
		}
		catch(Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}" , LogType.ERROR , LogSrcType.PC , true);
		}
		finally
		{
			// Clears the busy flag after either branch, after a cancelled or unmatched dialog
			// result, and after any exception.
			IsBusy = false;
		}
	}
	#endregion

	#region [조회] 버튼 클릭시 동작

	/// <summary>
	/// [조회]
	/// </summary>
	/// <param name="obj"></param>
	private bool CanQuery(object? obj)
	{
		return true;
	}

	/// <summary>
	/// async void handler, so the catch below is where any query exception ends up; nothing else
	/// observes it.
	/// </summary>
	private async void OnQuery(object? obj)
	{
		try
		{
			if(!CanQuery(obj))
			{
				return;
			}

			LogUtil.AddLog($"조회: obj={obj}" , LogType.INFO , LogSrcType.PC);

			// Passes QueryParameterVM, whose type matches the check in QueryAsync, so the query
			// branch runs.
			await QueryAsync(QueryParameterVM);
		}
		catch(Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}" , LogType.ERROR , LogSrcType.PC , true);
		}
	}
	#endregion

	#region [컬럼선택] 버튼 클릭시 동작

	/// <summary>
	/// [컬럼선택]
	/// </summary>
	/// <param name="obj"></param>
	private bool CanSelectColumn(object? obj)
	{
		return true;
	}

	private void OnSelectColumn(object? obj)
	{
		try
		{
			if(!CanSelectColumn(obj))
			{
				return;
			}

			LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}" , LogType.INFO , LogSrcType.PC);
			LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}" , LogType.INFO , LogSrcType.PC);

			// The selector panel opens and closes on alternate clicks.
			ColumnSelectorVisible = !ColumnSelectorVisible;
			_ = this.ColumnSelectorVM.DataGridColumnFilterListVM;
		}
		catch(Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}" , LogType.ERROR , LogSrcType.PC , true);
		}
	}

	#endregion

	#region [관심수용가 적용하기] 버튼 클릭시 동작

	/// <summary>
	/// [관심수용가 적용하기]
	/// </summary>
	/// <param name="obj"></param>
	private bool CanApplyInterestSuyongga(object? obj)
	{
		// Enabled exactly when IsDirty is true, which BookMarkStatusChanged sets and LoadAsync
		// clears.
		if ( IsDirty )
		{
			return true;
		}
		else
			return false;
	}

	/// <summary>
	/// Takes one of two paths. Removals alone are deleted directly through the service. When
	/// additions exist, the union of both lists is handed to the interest-group menu. If neither
	/// HasOnlyRemoveItems nor ShowBookMarkGroupPopup is set, nothing happens beyond the log line.
	/// </summary>
	private async void OnApplyInterestSuyongga(object? obj)
	{
		try
		{
			if(!CanApplyInterestSuyongga(obj))
			{
				return;
			}

			LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}" , LogType.INFO , LogSrcType.PC);

			string errorLog = null;

			// 2. 목록을 순회하며 관심 수용가 등록 및 수기검침계량기 등록 처리
			if (HasOnlyRemoveItems)
			{
				// Count() enumerates the deferred remove query, so it reflects the bookmark states
				// at the moment of the click.
				LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}" , LogType.DEBUG , LogSrcType.PC , true);

				await RunActionInProgressAsync ( async progress =>
				{
					LogUtil.AddLog ( $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})" , LogType.DEBUG , LogSrcType.PC , true );

					progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

					// Sends every pending removal with SetType.DELETE. A successful call returns
					// separate success and failure lists.
					var resultFundamental = await MainVM.FundamentalDataSaveInterestGroupItem ( SuyonggaInfoListToBookmarkRemove , SetType.DELETE , true , true , false );

					if ( resultFundamental.QueryResult.IsSuccess )
					{
						// If some items fail, an alert shows the split, for example "성공: 3 / 실패:
						// 1". The reload request to both menus is sent either way, as long as the
						// call itself succeeded.
						var successList = resultFundamental.ResultData.SuccessList;
						var failList = resultFundamental.ResultData.FailList;

						LogUtil.AddLog ( $"successList={successList.Count()} / failList={failList.Count()}" , LogType.INFO , LogSrcType.PC , true );
						if (failList.Any())
						{
							BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
						}

						// 관심수용가 데이터 리로드
						MessagingService.SendMessage ( new DataReloadRequestMessageWithTarget < MenuType > ( new List < MenuType > { MenuType.계량기작업자별작업현황조회 , MenuType.관심그룹 } ) );
					}
					else
					{
						// Builds the alert and log text from the error log, result code, error
						// code display and reason. BeginInvoke shows the dialog from outside the
						// progress action.
						errorLog = $"{resultFundamental.ErrorLog}\r\n- {resultFundamental.QueryResult.ResultCode}({Res.common_ErrorCode}: {resultFundamental.QueryResult.ResultErrorCodeDisplay})\r\n- {resultFundamental.QueryResult.Reason}";
						LogUtil.AddLog ( errorLog , LogType.ERROR , LogSrcType.PC , true );
						BeginInvoke ( () =>
						{
							DialogManager.Alert ( Overlay , errorLog , null , false , false );
						} );
					}

					progress?.Report($"{Res.common_Delete}: {Res.common_End}");
				} , Res.common_BookmarkSuyongga , true , false , false , true );
			}
			else
			{
				// Reached when additions are pending, with or without removals.
				if (ShowBookMarkGroupPopup)
				{
					// 선택된 수용가 목록
					var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union ( SuyonggaInfoListToBookmarkRemove );
					// Union drops duplicates under default equality. An empty result throws, and
					// the catch below logs it.
					if ( bookmarkTargetItems.Count () <= 0 )
						throw new TargetParameterCountException("bookmarkTargetItems count is 0");

					// The combined list is then passed to the 관심그룹 menu, tagged with this menu
					// type and the "OnApplyInterestSuyongga" key.
					LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}" , LogType.DEBUG , LogSrcType.PC , true);

					// 관심수용가 그룹에 등록/삭제.
					IOverlayExtension.RequestMenu(MainVM, MenuType.관심그룹, null, false, null, MenuType.계량기작업자별작업현황조회, bookmarkTargetItems, "OnApplyInterestSuyongga");
				}
            }
		}
		catch(Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}" , LogType.ERROR , LogSrcType.PC , true);
		}
	}
	#endregion

	#region ---

	public override bool CanManualView(object? obj)
	{
		return base.CanManualView(obj);
	}

	/// <summary>
	/// After the base handling, opens the MANUAL_WEB menu with ManualLinkUrl.
	/// </summary>
	public override void OnManualView(object? obj)
	{
		base.OnManualView(obj);

		IOverlayExtension.RequestMenu ( Overlay , MenuType.MANUAL_WEB , null , false , null , MenuType.NONE , ManualLinkUrl , "OnManualView" );
	}
	#endregion

	#region VM 초기화

	/// <summary>
	/// VM 초기화
	/// </summary>
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		// Adds nothing to the base initialization.
		base.InitiaizeVM(caller);
	}
	#endregion

	#region 데이터 로드 : 조회조건 param으로 상세 페이지 내역을 요청한다.

	/// <summary>
	/// Always clears the dirty state and refreshes the apply command first. A
	/// MeterUnitWorkersStatusQueryParameterDtoViewModel argument only pre-selects filter values and
	/// does not query. Any other argument, including null, runs QueryAsync with the current
	/// parameters.
	/// </summary>
	public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		await base.LoadAsync(loadParam, caller);

		IsDirtyMessageList = [];
		IsDirty = false;

		_applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

		// 운영현황 작업자 대상 확인하여 사용
		if(loadParam is MeterUnitWorkersStatusQueryParameterDtoViewModel dto)
		{
			if(QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem is QueryFilterByMeterUnitWorkersStatusDtoViewModel queryFilter)
			{
				// The company is looked up only when a project matched the ProjectID. The
				// authority name is copied whenever the current filter item is the expected type.
				var targetProjectItem = queryFilter.TargetProjectList.Where(c=> c.Payload.ProjectId == dto.ProjectID)?.FirstOrDefault();
				if(targetProjectItem!=null)
				{
					queryFilter.SelectedTargetProject = targetProjectItem;
					var companyItem = queryFilter.CompanyList.Where(c=> c.Payload.CompanyId == dto.ConsCompanyId)?.FirstOrDefault();
					if(companyItem !=null)
					{
						queryFilter.SelectedCompany = companyItem;
					}
				}

				queryFilter.FilterSelectAuthorityName = dto.AuthorityName;
			}
		}
		else
		{
			await QueryAsync(QueryParameterVM);
		}
	}
	#endregion

	#region 데이터 리로드

	// LoadParam으로 강제 리로드
	/// <summary>
	/// 조건에 따른 리로드 및 자동 갱신 등을 사용함.
	/// </summary>
	public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		// 이전 데이터 동일하게 조회
		await base.ReLoadAsync(LoadParam, caller);
	}
	#endregion

	#region 메시징 설정

	public override void InitMessaging([CallerMemberName] string caller = "")
	{
		base.InitMessaging(caller);

		// Set after the base setup. The removal path of OnApplyInterestSuyongga sends its reload
		// request through this instance.
		MessagingService = MessagingManager.Instance;
	}
	#endregion

	#region [수용가목록] ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> 이벤트 핸들러 정의

	/// <summary>
	/// Calls Dispose first, so the list handlers are detached before the base destruction runs.
	/// </summary>
	public override void Destroyed()
	{
		base.Dispose();
		base.Destroyed();
	}

	/// <summary>
	/// 이벤트 해들러 삭제
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// The handler removal runs only while disposedValue is false and only for a disposing
		// call. The base Dispose runs in every case.
		if(!disposedValue)
		{
			if(disposing)
			{
				// 수용가 목록 이벤트 핸들러 등록해제
				System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
				// Each RemoveHandler call must match its AddHandler in the constructor, with the
				// same type arguments and event name.
				System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
				System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
				System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
				System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
				System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
				System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
				System.Windows.WeakEventManager<ItemsControlViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
				// 쿼리조회 조건 팝업창 : 부모VM==null 이라서 RunComplete 못받음, 즉 Dispose() 못타서 QueryParameterVM 이벤트 핸들러 직접 등록해제
				QueryParameterVM?.Dispose();
				// Cleared after being disposed here.
				QueryParameterVM = null;
			}
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// A failed run shows its Reason in an alert through BeginInvoke, because the log line shows
	/// this may run on a background thread. A successful run is only logged.
	/// </summary>
	private void RunCompleted ( object? sender , RunResultEventArgs e )
	{
		LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}" , LogType.INFO , LogSrcType.PC , true);

		var result = e.RunResult;

		if ( !result.IsSuccess )
		{
			string errLog = null;
			errLog = result.Reason;
			BeginInvoke ( () =>
			{
				DialogManager.Alert ( Overlay , errLog , null , false , false );
			} );
		}
	}

	private void ItemsLoaded ( object? sender , EventArgs e )
	{
		LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}" , LogType.INFO , LogSrcType.PC , true);

		if ( SuyonggaTotalInfoListVM != null )
		{
			var ItemsCnt = SuyonggaTotalInfoListVM.Items.Count ();

			// Example status text: 100 loaded rows without attached data give "신규 데이터 로드: 100항목 /
			// ".
			SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {ItemsCnt}항목 / {( SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null )} ";
		}
	}

	private void ItemCollectionChanged ( object? sender , System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
	{
		// Nothing is logged until the list has created its collection view.
		var lcv = SuyonggaTotalInfoListVM.ItemCollectionView;
		if ( lcv == null )
			return;

		LogUtil.AddLog($"ItemCollectionChanged / Total Count: {lcv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}" , LogType.INFO , LogSrcType.PC , true);
	}

	private void ItemSelectionChanged ( object? sender , ItemsControlViewModel < MeterUnitWorkersStatusQueryParameterDtoViewModel , SuyonggaTotalInfoDtoViewModel >.ItemSelectionChangedEventArgs e )
	{
		LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count ()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}" , LogType.INFO , LogSrcType.PC , true);

		// Only the first selected item counts. An empty selection leaves SelectedSuyongga and the
		// sub-panel as they were.
		var item = e.Items.FirstOrDefault();
		if(item != null)
		{
			// System.ArgumentNullException: 'Value cannot be null. (Parameter 'item
			if(item.Payload.SuyonggaInfo != null)
			{
				// SubPanelVM 하단 패널 데이터 표시
				SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";
				SelectedSuyongga	= item.Payload;
				SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
			}
			else
			{
				// A row without SuyonggaInfo clears both the selection and the sub-panel.
				SelectedSuyongga = null;
				SubPanelVM.SuyonggaTotalInfo = null;
			}
		}
	}

	private void ItemCheckedChanged ( object? sender , ItemsControlViewModel < MeterUnitWorkersStatusQueryParameterDtoViewModel , SuyonggaTotalInfoDtoViewModel >.ItemSelectionChangedEventArgs e )
	{
		LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count ()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}" , LogType.INFO , LogSrcType.PC , true);

		var item = e.Items.FirstOrDefault();
		if ( item != null )
		{
			var list = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
		}

		// The status text lists the titles of all checked rows. A row without SuyonggaInfo
		// contributes a null title.
		SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select ( i => i.Payload.SuyonggaInfo?.SuyonggaTitle ).AggregatedPrint ();
	}

	private void SelectedCellCollectionChanged ( object? sender , ItemsControlViewModel < MeterUnitWorkersStatusQueryParameterDtoViewModel , SuyonggaTotalInfoDtoViewModel >.CellSelectionChangedEventArgs e )
	{
		LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count ()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}" , LogType.INFO , LogSrcType.PC , true);
	}

	private async void CellDoubleClick ( object? sender , ItemsControlViewModel < MeterUnitWorkersStatusQueryParameterDtoViewModel , SuyonggaTotalInfoDtoViewModel >.CellDoubleClickEventArgs e )
	{
		LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count ()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}" , LogType.INFO , LogSrcType.PC , true);
	}

	/// <summary>
	/// Detects pending bookmark edits on every row, not only the one that changed, and turns them
	/// into the dirty flag, the add and remove lists, and the confirm message.
	/// </summary>
	private void BookMarkStatusChanged ( object? sender , BookMarkStatusChangedEventArgs e )
	{
		// SelectedItem is read only for the log line below; it may be null when the toggled row
		// was not selected first.
		var selectedItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
		var assignBookmarkGroup = e.AssignBookmarkGroup;
		LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selectedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}" , LogType.INFO , LogSrcType.PC , true);

		// 1. 목록 항목중 하나라도 "관심수용가낭 추가" 또는 "관심수용가 삭제예정" 상태면 일괄적용 활성화시킴
		IsDirty = SuyonggaTotalInfoListVM.RawItems.Any ( i => i . SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i . SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE) );
		if ( IsDirty )
		{
			var targetItems = SuyonggaTotalInfoListVM.RawItems.Count ( i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE) );
			// The add list is assigned before the remove list. The remove setter reads
			// ShowBookMarkGroupPopup, which this assignment updates.
			SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where ( i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) );
			var AddCnt = SuyonggaInfoListToBookmarkAdd.Count ();
			SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where ( i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE) );
			var DeleteCnt = SuyonggaInfoListToBookmarkRemove.Count ();

			List<string> messageStrList = new ();

			string messageStr = $"- {Res.common_InterestGroup}";
			string addStr;
			string removeStr ;
			string countStr;

			addStr = removeStr = addStr = removeStr = null;

			// Worked example: 2 pending adds and 1 pending removal produce "- {interest
			// group}({all}: 3 / {add}: 2 / {delete}: 1)". A zero count leaves its null part out of
			// the string.
			countStr = $"{Res.common_All}: {targetItems}";
			if(AddCnt > 0)addStr = $" / {Res.common_Add}: {AddCnt}";
			if(DeleteCnt > 0)removeStr = $" / {Res.common_Delete}: {DeleteCnt}";
			messageStr += $"({countStr}{addStr}{removeStr})";
			messageStrList.Add(messageStr);

			IsDirtyMessageList = messageStrList;
		}
		else
		{
			// No pending edits leaves an empty message list, which matches the IsDirty = false
			// just computed.
			IsDirtyMessageList = [];
		}


		// Re-evaluates CanApplyInterestSuyongga now that IsDirty may have changed.
		_applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
	}
	#endregion

	#region 데이터 조회 메서드

	/// <summary>
	/// 검색조건 필터 및 param에 대한 데이터 조회.
	/// 부모VM의 필터를 사용함.
	/// </summary>
	/// <param name="loadParam"></param>
	/// <returns></returns>
	public async Task QueryAsync(object? loadParam)
	{
		// Only a MeterUnitWorkersStatusQueryParameterDtoViewModel starts a query. Any other value,
		// null included, is recorded in LogStr and reported in an alert. The finally block empties
		// LogStr and clears IsBusy on every exit.
		try
		{
            if (loadParam is MeterUnitWorkersStatusQueryParameterDtoViewModel param)
			{
				await RunActionInProgressAsync(async progress =>
				{
					LogUtil.AddLog ( $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})" , LogType.DEBUG , LogSrcType.PC , true );

					progress?.Report(Res.common_Begin);

                    // Always requests page 1 with 100 rows, built from QueryParameterVM rather
                    // than the param variable. AsAsync is false here, while the full export uses
                    // true with 500 rows.
                    var queryParam = new PaginationQueryItemViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                    {
                        AsAsync = false,
					};

                    // 마지막 조회한 검색조건들 보관해감 (이유: 리스트를 새로고침할때 첫페이지로 이동하지 못해서 기존페이지로 이동할 수 없고 마지막 페이지로 이동하지 않아서 사용자가 질문 들어옴)
                    LastPageQueryParam = queryParam;

					// Executes the list's PageQueryCommand on a worker thread with the stored
					// parameters. The rows then arrive through the list's events and handlers.
					await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));

					progress?.Report(Res.common_End);
				}, Res.common_OnQuery, true, false, false, true);
			}
			else
			{
				var msg = $"loadParam type mismatch: {loadParam}";
				// If LogStr already holds text, the message is appended after a dashed separator;
				// otherwise it becomes the whole text.
				if(string.IsNullOrWhiteSpace(LogStr))
				{
					LogStr = msg ?? "";
				}
				else
				{
					LogStr = LogStr + "\r\n---------------\r\n" + msg;
				}
			}

			// Any text left in LogStr, whether from this call or set earlier, produces both an
			// error log entry and an alert.
			if(!string.IsNullOrWhiteSpace(LogStr))
			{
				IsBusy = false;
				LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC, true);
				DialogManager.Alert(Overlay, LogStr, null, false, false);
			}

			return;
		}
		catch(Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
			IsBusy = false;
		}
		finally
		{
			LogStr = "";
			IsBusy = false;
		}
	}

	/// <summary>
	/// Builds the column checklist for the given target from
	/// MainVM.AppConfig.DataGridColumnFilteListDict. It restores each column's saved IsSelected,
	/// and on every checkbox change writes the choices back into that same AppConfig list. If an
	/// exception occurs, it logs it and returns an empty list VM with a null parent.
	/// </summary>
	public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
	{
		try
		{
			ItemsControlViewModel<object, DataColumnItem> listVM = new(null);
			listVM = new(this)
			{
				GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
				GetItemCategoryDelegate = (item) => { return item.ColumnGroup; },
			};

			// Non-column objects pass. A blank keyword shows every column. Otherwise only
			// ColumnName is matched, case-insensitively.
			listVM.Filter = (obj) =>
			{
				if(obj is DataColumnItem columnItem)
				{
					var keyword = listVM.SearchKeyword;
					if(string.IsNullOrWhiteSpace(keyword))
					{
						return true;
					}
					else
					{
						keyword = keyword.ToLower();
						var title = columnItem.ColumnName.ToLower();
						var group = columnItem.ColumnGroup.ToLower();

						return title.Contains(keyword);
					}
				}
				else
				{
					return true;
				}
			};

			// Initialized before the checked-changed handler is attached and before any data is
			// loaded.
			listVM.InitiaizeVM();

			// 체크박스 목록이 변경될때 이벤트 핸들러
			listVM.ItemCheckedChanged += (sender, e) =>
			{
				// Rebuilds the checked column types, then marks the matching AppConfig entries
				// selected.
				CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

				foreach(var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
				{
					// An IsFixedSelected entry stays selected even when its box is unchecked.
					// Every other entry follows its checkbox.
					if(item.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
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

				LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}", LogType.INFO, LogSrcType.PC, true);

				// Shows the display names of the checked columns in the list's status line.
				listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
			};

			// An empty or null saved list leaves the checklist without items, and the error is
			// only logged.
			var columnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
			if(!columnFilterList.IsNullOrEmpty())
			{
				listVM.LoadData(columnFilterList, false, true, false, null, null);

				// 저장된 선택여부를 목록 항목에 반영
				foreach(var listItem in listVM.Items)
				{
					// Matches entries by ColumnType and copies the saved IsSelected to both the
					// payload and the list item, so the boxes start in their saved state.
					foreach(var columnItem in columnFilterList)
					{
						if(columnItem.ColumnType == listItem.Payload.ColumnType)
						{
							listItem.Payload.IsSelected = listItem.IsSelected = columnItem.IsSelected;
						}
					}
				}
			}
			else
			{
				LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR, LogSrcType.PC, true);
			}

			return listVM;
		}
		catch(Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}" , LogType.ERROR , LogSrcType.PC , true);
			// Fallback so construction can continue even when building the checklist throws.
			return new(null);
		}
	}

	#endregion
}
