/*
 * Drives the frozen-meter work history screen: a paged list of customer rows, a side panel of
 * target filters, column selection, Excel export and bookmark edits. The constructor wires the
 * query parameter VM to this VM's commands, builds the row list whose paging goes through
 * MainVM.DataQueryMeterUnitWorkFrozenHistory, and subscribes to its events through weak event
 * handlers that Dispose in the other partial file removes. Side-panel checks flow through
 * TargetFilterVM_CheckedItemCollectionChanged into QueryParameterVM.TargetFilter and TargetIdList,
 * which every query and the full export read. Bookmark flag changes on rows feed IsDirty and the
 * add/remove lists that OnApplyInterestSuyongga acts on.
 */
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf.Collections;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static Grpc.Core.Metadata;

using Res = FensaTia.Localization.Res;
using Path = System.IO.Path;
namespace NorveVio
{
	//계량기 작업 동파 이력
	public partial class MeterUnitWorkFrozenHistoryViewModel : DialogViewModel
	{
		private SubPanelViewModel _subPanelVM;

		private QueryFilterViewModel _queryFilterVM;

		/// <summary>
		/// Order matters here. QueryParameterVM must exist before the list VM because the list's
		/// page query uses it. The list's events are subscribed only after LoadAsync is started,
		/// and LoadAsync is not awaited, so the constructor returns while rows may still be
		/// loading. The column filter list is built last and is handed to ColumnSelectorVM.
		/// </summary>
		public MeterUnitWorkFrozenHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			base.WhoAmI = "계량기 작업 동파이력 VM";
			base.TitleText = MenuType.계량기작업동파이력.GetDisplayAttributeInfo(DisplayAttrType.NAME);

			MainVM = ViewModelMain.Instance;
			UserInfo = MainVM.AppConfig.UserInfo;

			// The QueryCommand and ExcelExportCommand getters create their RelayCommands on first
			// access and cache them, so the parameter VM's buttons and this VM share the same
			// command instances.
			QueryParameterVM = new MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel(this)
			{
				QueryCommand = QueryCommand,
				ExcelExportCommand = ExcelExportCommand
			};

			// The sub panel starts hidden, with its toggle shown, and is bound to the main VM's
			// CustomerSite.
			SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
			{
				SubPanelTabItemScrollableAreaHeight = 900,
				IsSubPanelOn = false,
				IsSubPanelToggleVisible = true
			};

			DeviceWorkFrozenHistoryDtoVM = new MeterUnitWorkFrozenHistoryDtoViewModel(this);

			// The list VM is built and subscribed only when none exists yet, so the handlers below
			// are never added twice for one instance.
			if (SuyonggaTotalInfoListVM is null)
			{
				SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
				{
					IsTitleVisible = false,
					GetItemDisplayNameDelegate = item => item.SuyonggaInfo?.SuyonggaTitle,
					GetItemCategoryDelegate = item => item.SuyonggaInfo?.SuyonggaNumber ?? "",
					PageQueryDelegate = MainVM.DataQueryMeterUnitWorkFrozenHistory
				};

				// A null item, or a blank or whitespace keyword, lets every row through. Otherwise
				// the match is a case-insensitive substring test on the title only. For example,
				// the keyword "Apt" keeps a row titled "apt 101" and drops "Villa 3".
				SuyonggaTotalInfoListVM.Filter = (obj) =>
				{
					if (obj is not null)
					{
						string keyWord = SuyonggaTotalInfoListVM.SearchKeyword;
						if (string.IsNullOrWhiteSpace(keyWord)) return true;
						keyWord = keyWord.ToLower();

						return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyWord);
					}
					return true;
				};

				// InitiaizeVM is called before LoadAsync so the list is set up when loading
				// starts. LoadAsync is fire-and-forget here, and any exception it raises is not
				// observed by this constructor.
				SuyonggaTotalInfoListVM.InitiaizeVM();
				SuyonggaTotalInfoListVM.LoadAsync();

				// Weak handlers keep the list VM from holding this VM alive. The event name
				// strings must match the list VM's event names exactly, and they must also match
				// the RemoveHandler calls in Dispose, or the handlers stay attached.
				WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
					.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
				WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
					.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
				WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
					.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
				WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
					.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
				WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
					.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
				WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
					.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
				WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
					.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
				WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
					.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

				// Null when the list has no selected item yet. The SelectedSuyongga getter still
				// substitutes the only row whenever the list holds exactly one.
				SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
				// Lowers by one whatever frozen column count the list VM set during
				// initialization.
				SuyonggaTotalInfoListVM.FrozenColumnCount = SuyonggaTotalInfoListVM.FrozenColumnCount - 1;
			}

			// ColumnSelectorVM shares this same list instance, so columns checked in the selector
			// are the ones the Excel export reads from
			// ColumnSelectorVM.DataGridColumnFilterListVM.
			DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기작업동파이력);
			ColumnSelectorVM = new ColumnSelectorViewModel(this)
			{
				DataGridColumnFilterListVM = DataGridColumnFilterListVM
			};
		}

		public ViewModelMain MainVM { get; init; }

		public UserItemInfo UserInfo { get; set; }

		public SubPanelViewModel SubPanelVM
		{
			get { return _subPanelVM; }
			set { SetProperty<SubPanelViewModel>(ref _subPanelVM, value); }
		}

		public QueryFilterViewModel QueryFilterVM
		{
			get { return _queryFilterVM; }
			set { SetProperty<QueryFilterViewModel>(ref _queryFilterVM, value); }
		}

		private MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel _queryParameterVM;
		public MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel QueryParameterVM
		{
			get { return _queryParameterVM; }
			set { SetProperty<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel>(ref _queryParameterVM, value); }
		}

		private MeterUnitWorkFrozenHistoryDtoViewModel _deviceWorkFrozenHistoryDtoVM;
		public MeterUnitWorkFrozenHistoryDtoViewModel DeviceWorkFrozenHistoryDtoVM
		{
			get { return _deviceWorkFrozenHistoryDtoVM; }
			set { SetProperty<MeterUnitWorkFrozenHistoryDtoViewModel>(ref _deviceWorkFrozenHistoryDtoVM, value); }
		}

		private ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
		public ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
		{
			get { return _suyonggaTotalInfoListVM; }
			set { SetProperty<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>>(ref _suyonggaTotalInfoListVM, value); }
		}

		private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
		/// <summary>
		/// When the list shows exactly one row, each read overwrites the backing field with
		/// RawItems.First(), whatever was last set. The count is taken from Items, but the row is
		/// taken from RawItems.
		/// </summary>
		public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
		{
			get
			{
				if (this.HasSingleSuyongga)
				{
					_selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
				}

				return _selectedSuyongga;
			}
			set { SetProperty<SuyonggaTotalInfoDtoViewModel>(ref _selectedSuyongga, value); }
		}

		private bool _hasSingleSuyongga = false;
		/// <summary>
		/// Recomputed from Items.Count on every read. The backing field only keeps the last result,
		/// and no change notification is raised for it.
		/// </summary>
		public bool HasSingleSuyongga
		{
			get
			{
				_hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

				return _hasSingleSuyongga;
			}
		}

		/// <summary>
		/// True when the displayed Items collection is empty, which also covers a count of zero
		/// after filtering.
		/// </summary>
		public bool HasNoSuyongga
		{
			get
			{
				return SuyonggaTotalInfoListVM.Items.Count <= 0;
			}
		}

		/// <summary>
		/// Holds the page-1, size-100 request built by the most recent QueryAsync call, which the
		/// list's PageQueryCommand runs.
		/// </summary>
		private PaginationQueryItemViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel> _lastPageQueryParam;

		public PaginationQueryItemViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel> LastPageQueryParam
		{
			get { return _lastPageQueryParam; }
			set { SetProperty<PaginationQueryItemViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel>>(ref _lastPageQueryParam, value); }
		}

		private MeterUnitResistAndExportViewModel _meterUnitResistViewModel;

		public MeterUnitResistAndExportViewModel MeterUnitResistViewModel
		{
			get { return _meterUnitResistViewModel; }
			set { SetProperty<MeterUnitResistAndExportViewModel>(ref _meterUnitResistViewModel, value); }
		}

		private MeterUnitResistAndExportViewModel _meterUnitExportViewModel;

		public MeterUnitResistAndExportViewModel MeterUnitExportViewModel
		{
			get { return _meterUnitExportViewModel; }
			set { SetProperty<MeterUnitResistAndExportViewModel>(ref _meterUnitExportViewModel, value); }
		}

		/// <summary>
		/// Used as the key into MainVM.SideFilterSelectionStateDict when saving and restoring
		/// side-panel checks for this screen.
		/// </summary>
		MenuType _selectedMenuType = MenuType.계량기작업결과이력;
		public MenuType SelectedMenuType
		{
			get { return _selectedMenuType; }
			set { SetProperty<MenuType>(ref _selectedMenuType, value); }
		}

		private ColumnSelectorViewModel _columnSelectorVM;

		public ColumnSelectorViewModel ColumnSelectorVM
		{
			get { return _columnSelectorVM; }
			set { SetProperty<ColumnSelectorViewModel>(ref _columnSelectorVM, value); }
		}

		private bool _columnSelectorVisible;

		public bool ColumnSelectorVisible
		{
			get { return _columnSelectorVisible; }
			set { SetProperty<bool>(ref _columnSelectorVisible, value); }
		}

		private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

		public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
		{
			get { return _dataGridColumnFilterListVM; }
			set { SetProperty<ItemsControlViewModel<object, DataColumnItem>>(ref _dataGridColumnFilterListVM, value); }
		}

		/// <summary>
		/// Rewritten by the column filter list's ItemCheckedChanged handler each time a column
		/// check changes.
		/// </summary>
		private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

		public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
		{
			get { return _checkedDataGridColumnTypeList; }
			set { SetProperty<IEnumerable<DataColumnType>>(ref _checkedDataGridColumnTypeList, value); }
		}

		private bool _showBookMarkGroupPopup = false;
		public bool ShowBookMarkGroupPopup
		{
			get { return _showBookMarkGroupPopup; }
			set { SetProperty(ref _showBookMarkGroupPopup, value); }
		}

		bool _hasOnlyRemoveItems;
		public bool HasOnlyRemoveItems
		{
			get { return _hasOnlyRemoveItems; }
			set { SetProperty(ref _hasOnlyRemoveItems, value); }
		}

		IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
		/// <summary>
		/// SetProperty compares by reference, and BookMarkStatusChanged assigns a new LINQ query
		/// each time, so the popup flag is recomputed on every assignment. Any non-empty add list
		/// shows the group popup, and an empty or null list hides it.
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
		{
			get { return _suyonggaInfoListToBookmarkAdd; }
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

		IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
		/// <summary>
		/// BookMarkStatusChanged sets the add list first, so ShowBookMarkGroupPopup already
		/// reflects it here. With 0 adds and 2 removes, HasOnlyRemoveItems becomes true. With 1 add
		/// and 2 removes, it is false and the popup path is used instead.
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
		{
			get { return _suyonggaInfoListToBookmarkRemove; }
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
						HasOnlyRemoveItems = ShowBookMarkGroupPopup == false && true;
					}
				}
			}
		}

		private MeterUniitManagementSidePanelViewModel _sidePanelVM;

		/// <summary>
		/// The old panel's handler is detached before the new panel is stored, and the handler is
		/// attached to the new panel's TargetFilterVM afterwards. A null value only detaches.
		/// </summary>
		public MeterUniitManagementSidePanelViewModel SidePanelVM
		{
			get { return _sidePanelVM; }
			set
			{
				if (this._sidePanelVM != null)
				{
					this._sidePanelVM.TargetFilterVM.CheckedItemCollectionChanged -= new EventHandler<NotifyCollectionChangedEventArgs>(this.TargetFilterVM_CheckedItemCollectionChanged);
				}

				SetProperty<MeterUniitManagementSidePanelViewModel>(ref _sidePanelVM, value);

				if (this._sidePanelVM != null)
				{
					this._sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(new EventHandler<NotifyCollectionChangedEventArgs>(this.TargetFilterVM_CheckedItemCollectionChanged));
				}
			}
		}

		/// <summary>
		/// Turns the side panel's checked tree nodes into query targets. With nothing checked, the
		/// filter type is still copied and the ID list becomes empty, which queries without a
		/// target restriction. With checks, the saved selection for SelectedMenuType is replaced by
		/// a one-key dictionary holding a materialized list. TargetIdList gets a deferred LINQ
		/// projection over the OfType sequence, which is evaluated when it is read.
		/// </summary>
		private async void TargetFilterVM_CheckedItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			LogUtil.AddLog($"TargetFilterVM_CheckedItemCollectionChanged");

			if (!this.SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
			{
				// Creates and registers an empty entry on first use, so the indexer assignments
				// below always replace an existing key.
				Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> list = null;
				if (!this.MainVM.SideFilterSelectionStateDict.TryGetValue(this.SelectedMenuType, out list))
				{
					list = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
					this.MainVM.SideFilterSelectionStateDict.Add(this.SelectedMenuType, list);
				}

				this.QueryParameterVM.TargetFilter = this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType;

				// Each filter type keeps only checked nodes of its own node type. If none of that
				// type are checked, both the saved state and TargetIdList keep their previous
				// values. Both district types use TreeViewItemByDistrictInfoViewModel and
				// LocGovId.
				switch (this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
				{
					case TargetFilterType.사업_계량기업체:
						var cevents1 = this.SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
						if (!cevents1.IsNullOrEmpty())
						{
							var ilist = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
							ilist.Add(this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType, cevents1.ToList());
							this.MainVM.SideFilterSelectionStateDict[this.SelectedMenuType] = ilist;

							// Company filter IDs are the ProjectCompanyMapId of each checked node.
							this.QueryParameterVM.TargetIdList = cevents1.Select(i => i.Payload.ProjectCompanyMapId);
						}
						break;
					case TargetFilterType.사업소_검침원:
						var cevents2 = this.SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
						if (!cevents2.IsNullOrEmpty())
						{
							var ilist = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
							ilist.Add(this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType, cevents2.ToList());
							this.MainVM.SideFilterSelectionStateDict[this.SelectedMenuType] = ilist;

							// Meter-reader filter IDs are MeterManId.
							this.QueryParameterVM.TargetIdList = cevents2.Select(i => i.Payload.MeterManId);
						}
						break;
					case TargetFilterType.사업소_블록:
						var cevents3 = this.SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();
						if (!cevents3.IsNullOrEmpty())
						{
							var ilist = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
							ilist.Add(this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType, cevents3.ToList());
							this.MainVM.SideFilterSelectionStateDict[this.SelectedMenuType] = ilist;

							// Block filter IDs are BlockId.
							this.QueryParameterVM.TargetIdList = cevents3.Select(i => i.Payload.BlockId);
						}
						break;
					case TargetFilterType.사업소_행정동:
						var cevents4 = this.SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
						if (!cevents4.IsNullOrEmpty())
						{
							var ilist = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
							ilist.Add(this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType, cevents4.ToList());
							this.MainVM.SideFilterSelectionStateDict[this.SelectedMenuType] = ilist;

							this.QueryParameterVM.TargetIdList = cevents4.Select(i => i.Payload.LocGovId);
						}
						break;
					case TargetFilterType.사업소_법정동:
						var cevents5 = this.SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
						if (!cevents5.IsNullOrEmpty())
						{
							var ilist = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
							ilist.Add(this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType, cevents5.ToList());
							this.MainVM.SideFilterSelectionStateDict[this.SelectedMenuType] = ilist;

							this.QueryParameterVM.TargetIdList = cevents5.Select(i => i.Payload.LocGovId);
						}
						break;
					default:
						break;
				}

			}
			else
			{
				this.QueryParameterVM.TargetFilter = this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
				this.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
			}
		}

		/// <summary>
		/// Accumulates one dictionary per row across all pages during the full export.
		/// OnExcelExport replaces it with a new list at the start of each export.
		/// </summary>
		private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
		public List<Dictionary<string, string>> dics
		{
			get { return _dics; }
			set { SetProperty<List<Dictionary<string, string>>>(ref _dics, value); }
		}

		//조회조건 -----------------------------------

		//조회
		RelayCommand<object> _queryCommand;
		/// <summary>
		/// Every command below is created lazily on first read and cached, so bindings always
		/// receive the same instance.
		/// </summary>
		public ICommand QueryCommand
		{
			get
			{
				return this._queryCommand ?? (this._queryCommand = new RelayCommand<object>(this.OnQuery, this.CanQuery));
			}
		}

		//엑셀출력
		RelayCommand<object> _excelExportCommand;
		public ICommand ExcelExportCommand
		{
			get
			{
				return this._excelExportCommand ?? (this._excelExportCommand = new RelayCommand<object>(this.OnExcelExport, this.CanExcelExport));
			}
		}

		//필터
		RelayCommand<object> _selectColumnCommand;
		public ICommand SelectColumnCommand
		{
			get
			{
				return this._selectColumnCommand ?? (this._selectColumnCommand = new RelayCommand<object>(this.OnSelectColumn, this.CanSelectColumn));
			}
		}

		//즐겨찾기
		RelayCommand<object> _applyInterestSuyonggaCommand;
		/// <summary>
		/// Its CanExecute follows IsDirty, and BookMarkStatusChanged and LoadAsync call
		/// NotifyCanExecuteChanged to refresh the button state.
		/// </summary>
		public ICommand ApplyInterestSuyonggaCommand
		{
			get
			{
				return this._applyInterestSuyonggaCommand ?? (this._applyInterestSuyonggaCommand = new RelayCommand<object>(this.OnApplyInterestSuyongga, this.CanApplyInterestSuyongga));
			}
		}

        //동파총괄내보내기
        RelayCommand<object> _frozenTotalDataExportCommand;
        public ICommand FrozenTotalDataExportCommand
        {
            get
            {
                return this._frozenTotalDataExportCommand 
					?? (this._frozenTotalDataExportCommand = new RelayCommand<object>(this.OnFrozenTotalDataExport, this.CanFrozenTotalDataExport));
            }
        }

        //검침관리상세화면
		RelayCommand<object> _maintenanceManagementDetailViewCommand;
		public ICommand MaintenanceManagementDetailViewCommand
		{
			get
			{
				return this._maintenanceManagementDetailViewCommand 
					?? (this._maintenanceManagementDetailViewCommand = new RelayCommand<object>(this.OnMaintenanceManagementDetailView, this.CanMaintenanceManagementDetailView));
			}
		}

		private bool CanExcelExport(object obj)
		{
			return true;
		}

		/// <summary>
		/// Exports either the rows currently in the list or every page re-queried from the server
		/// at 500 rows per page. The empty-list check returns before IsBusy is set. Every later
		/// return, including a cancelled save dialog, passes through finally, which clears IsBusy.
		/// Exceptions are only logged.
		/// </summary>
		private async void OnExcelExport(object obj)
		{
			try
			{
				if (!CanExcelExport(obj))
					return;

				if (SuyonggaTotalInfoListVM.Items.Count == 0)
				{
					this.ToastAsync("조회된 이력정보가 없습니다.");
					return;
				}

				LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

				this.dics = new List<Dictionary<string, string>>();
				
				IsBusy = true;

				// The dialog offers three buttons: current rows, all rows, and cancel.
				DialogReturnType? excelExportType = DialogManager.ConfirmAlt(this.Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion,
				null, false, false, false, new List<string> { "현재", "전체", "취소" });

				// OK is the first button ("현재"), Apply the second ("전체"). Any other
				// result, including cancel, exports nothing and clears IsBusy.
				if(excelExportType == DialogReturnType.OK)
				{
                // An empty path means the save dialog was cancelled, and nothing is exported.
                string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("계량기작업동파이력_현재");
                    if (string.IsNullOrEmpty(filepath)) return;

                    await RunActionInProgressAsync(async (IProgress<string>? progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        DataTable dt;

                        // This local list shadows the dics property, so the current-rows export
                        // leaves the full-export accumulator untouched.
                        List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();

                        await Task.Run(() =>
                        {
							// Only rows present in Items are written, which are the loaded and
							// filtered rows, not the server total. Each row's dictionary gets the
							// first entry CheckColumnByDic yields for each checked column,
							// followed by the menu's fixed columns from FixColumnAdd.
							foreach (SuyonggaTotalInfoDtoViewModel row in this.SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
							{
								Dictionary<string, string> exceldic = new Dictionary<string, string>();

								if (ColumnSelectorVM != null)
								{
									exceldic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.
									  Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
								}

								ExcelConvertManager.FixColumnAdd(MenuType.계량기작업동파이력, exceldic, row);
								dics.Add(exceldic);
							}                            
                        });

						dt = ObvoTo.UtilExcel.ConvertToDataTable(dics);

                        Dictionary<string, string> dicSpecialCell = new Dictionary<string, string>();

                        var currentQueryFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                        // The current query filter item is read as
                        // QueryFilterByMeterUnitWorkResultHistoryDtoViewModel for its date type.
                        var reqDateType = (currentQueryFilterItem as QueryFilterByMeterUnitWorkResultHistoryDtoViewModel).SelectedReqDateType;

                        // The special header cell holds the date type's display name followed by
                        // the start and end dates, formatted yyyy-MM-dd and joined by a hyphen.
                        dicSpecialCell["조회기간"] = $" {reqDateType.GetDisplayAttributeInfo(DisplayAttrType.NAME)}  {currentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{currentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}";

                        ObvoTo.UtilExcel.PagingExcelExport(filepath, "계량기작업동파이력", dicSpecialCell, dt, true, false);

                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
						
                    }, "", true);
                }

                else if(excelExportType == DialogReturnType.APPLY)
                {
                string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("계량기작업동파이력_전체");
                if (string.IsNullOrEmpty(filepath)) return;

                await RunActionInProgressAsync(async (IProgress<string>? progress) =>
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					progress?.Report(Res.common_Begin ?? "");

					const int pageSize = 500;
                    // The page count comes from the server total, not from loaded rows. A
                    // TotalItemsCount of 1234 gives ceil(2.468) = 3 pages, so pages 1 to 3 are
                    // queried. A total of 0 gives an empty range, no queries, and a file built
                    // from an empty list.
                    int totalpage = (int)Math.Ceiling(this.SuyonggaTotalInfoListVM.TotalItemsCount / (double)pageSize);

                    var pages = Enumerable.Range(1, totalpage);
					foreach (int page in pages)
					{
						// Each page is requested as a designated page with AsAsync set, using the
						// current QueryParameterVM so the export matches the on-screen filter.
						PaginationQueryItemViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel> param = new PaginationQueryItemViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, page, pageSize, this.QueryParameterVM)
						{
							AsAsync = true,
						};

						progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");

						var dataQueryResult = await MainVM.DataQueryMeterUnitWorkFrozenHistory(param, false);
						// A failed page stops the export with an alert, so no file is written with
						// some pages missing.
						if (!dataQueryResult.QueryResult.IsSuccess)
						{
							string errLog = $"{dataQueryResult.ErrorLog}\r\n- {dataQueryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {dataQueryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {dataQueryResult.QueryResult.Reason}";
							LogUtil.AddLog(errLog, LogType.ERROR);
							this.BeginInvoke(() => DialogManager.Alert(this.Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errLog}"));
							return;
						}
						if (dataQueryResult.QueryResult.IsSuccess)
						{
							// After the failure check above returns, this condition always holds,
							// so it only scopes the row processing.
							IEnumerable<SuyonggaTotalInfoDtoViewModel> result = dataQueryResult.ResultData.Items;

							LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.DEBUG);

							if (!result.IsNullOrEmpty())
							{
								await Task.Run(() =>
								{
									foreach (SuyonggaTotalInfoDtoViewModel row in result)
									{
										Dictionary<string, string> exceldic = new Dictionary<string, string>();

										if (ColumnSelectorVM != null)
										{
											exceldic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.
											  Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
										}

										ExcelConvertManager.FixColumnAdd(MenuType.계량기작업동파이력, exceldic, row);
										// Rows go into the dics property, which was reset at the
										// start of OnExcelExport, so all pages accumulate in one
										// list.
										this.dics.Add(exceldic);
									}
								});
							}
						}
						// A 100 ms pause separates consecutive page requests.
						await Task.Delay(100);
					}

					progress?.Report("엑셀파일로 저장중...");
					await Task.Delay(10);

					// No local dics exists in this lambda, so the accumulated property list is
					// converted and written as one sheet.
					await ObvoTo.UtilExcel.AllRowExcelExport(await ObvoTo.UtilExcel.ConvertToDataTableAsync(dics), filepath, "계량기작업동파이력");
				}, "", true);

                }

            }
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.DEBUG);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private bool CanQuery(object obj)
		{
			return true;
		}

		/// <summary>
		/// SidePanelVM is created in InitiaizeVM, so that call must have run before a query. The
		/// side panel's current filter type is copied in before querying, because the checked-items
		/// handler may not have fired since the type changed.
		/// </summary>
		private async void OnQuery(object obj)
		{
			try
			{
				if (!CanQuery(obj))
					return;

				LogUtil.AddLog($"조회: obj={obj}");

				QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;

				await QueryAsync(this.QueryParameterVM);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.DEBUG);
			}
		}

		private bool CanSelectColumn(object obj)
		{
			return true;
		}

		private void OnSelectColumn(object obj)
		{
			try
			{
				if (!CanSelectColumn(obj))
					return;

				LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

				LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

				// Each call flips the selector's visibility, so it opens and closes the column
				// selector alternately.
				ColumnSelectorVisible = !ColumnSelectorVisible;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.DEBUG);
			}
		}

		private bool CanApplyInterestSuyongga(object obj)
		{
			if (IsDirty)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// There are two paths. When only removals are pending, they are deleted on the server
		/// here. When the popup flag is set, the 관심그룹 menu opens with the combined add and remove
		/// rows. If neither flag is set, nothing happens. Exceptions, including the empty-target
		/// one below, are only logged.
		/// </summary>
		private async void OnApplyInterestSuyongga(object obj)
		{
			try
			{
				if (!CanApplyInterestSuyongga(obj))
					return;

				LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

				string? errorLog = null;

				if (HasOnlyRemoveItems)
				{
					LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");

					await RunActionInProgressAsync(async (IProgress<string>? progress) =>
					{
						LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

						progress?.Report(Res.common_Delete + ": " + Res.common_Begin);

						// Sends the pending removal rows with SetType.DELETE. A per-row failure
						// still counts as an overall success, and it is reported through FailList.
						var dataQueryResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, EldaVio.SetType.DELETE, true, true, false);
						var runResult = dataQueryResult.QueryResult;
						if (runResult.IsSuccess)
						{
							var successList = dataQueryResult.ResultData.SuccessList;
							var failList = dataQueryResult.ResultData.FailList;

							LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
							if (failList.Any())
							{
								BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
							}

							// On success, this screen and the favorite-customer screen are asked
							// to reload. The per-item fail list is counted in the log and alerted.
							MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.계량기작업동파이력, MenuType.관심그룹 }));
						}
						else
						{
							errorLog = $"{dataQueryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
							LogUtil.AddLog(errorLog, LogType.DEBUG);

							this.BeginInvoke(() => DialogManager.Alert(this.Overlay, errorLog));
						}

						progress?.Report(Res.common_Delete + ": " + Res.common_End);
					}, Res.common_BookmarkSuyongga, true);
					return;
				}

				if (ShowBookMarkGroupPopup)
				{
					// Union drops duplicate row objects, so a row in both lists is sent once. An
					// empty result throws, and the catch below only logs it.
					var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
					if (bookmarkTargetItems.Count() <= 0)
					{
						throw new TargetParameterCountException("bookmarkTargetItems count is 0");
					}

					LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");

					MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.계량기작업동파이력, bookmarkTargetItems);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.DEBUG);
			}
		}

		private bool CanFrozenTotalDataExport(object obj)
		{
			return true;
		}

		/// <summary>
		/// Fills a workbook template with the current frost season's burst statistics. The template
		/// path depends on the customer site's group name. A missing template stops with an alert
		/// before any server call.
		/// </summary>
		private async void OnFrozenTotalDataExport(object obj)
		{
			try
			{
				if (!CanFrozenTotalDataExport(obj))
					return;

				LogUtil.AddLog($"동파이력: obj={obj}");

				string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("동파발생통계자료");
				if (string.IsNullOrEmpty(filepath)) return;

				// The template path is relative, so File.Exists resolves it against the process's
				// current directory.
				string dataFormPath = Path.Combine("Data\\서식\\동파발생통계자료\\", MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME), "동파발생통계자료.xlsx");
				if (string.IsNullOrWhiteSpace(dataFormPath) || !File.Exists(dataFormPath))
				{
					DialogManager.Alert(this.Overlay, "서식정보가 없거나 준비중입니다.");
					return;
				}

				DateTime startDT;
				DateTime endDT;
				// The season runs from 15 November to 15 March. Before midnight on 15 November of
				// year Y, the window is 15 Nov Y-1 to 15 Mar Y. From then on, it is 15 Nov Y to 15
				// Mar Y+1. For example, a run in July of Y reports the season that ended in March
				// of Y.
				if (new DateTime(DateTime.Now.Year, 11, 15) > DateTime.Now)
				{
					startDT = new DateTime(DateTime.Now.Year - 1, 11, 15);
					endDT = new DateTime(DateTime.Now.Year, 3, 15);
				}
				else
				{
					startDT = new DateTime(DateTime.Now.Year, 11, 15);
					endDT = new DateTime(DateTime.Now.Year + 1, 3, 15);
				}

				string? errorLog = null;

				await RunActionInProgressAsync(async (IProgress<string>? progress) =>
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					progress?.Report(Res.common_Begin ?? "");

					var dataQueryResult = await MainVM.DataQueryMeterUnitWorkFrozenReportExport(startDT, endDT, false);
					var runResult = dataQueryResult.QueryResult;
					if (runResult.IsSuccess)
					{
						MeterUnitFrozenHisReportDtoViewModel report = dataQueryResult.ResultData;

						// The template is opened read-only with read sharing and closed by the
						// using block once the export returns.
						using (FileStream formStream = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read))
						{
							ObvoTo.UtilExcel.MeterUnitFrozenBurst_ExcelExport(report.DataList, report.DivisionDataList, report.BeforeYearList, report.CurrentYearList, MainVM.CustomerSite, filepath, formStream, true);
						}
					}
					else
					{
						errorLog = $"{dataQueryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
						LogUtil.AddLog(errorLog, LogType.DEBUG);

						this.BeginInvoke(() => DialogManager.Alert(this.Overlay, errorLog));
					}

					progress?.Report(Res.common_Delete + ": " + Res.common_End);
				}, Res.common_BookmarkSuyongga, true);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.DEBUG);
			}
		}

		/// <summary>
		/// This checks only the command parameter. OnMaintenanceManagementDetailView re-validates
		/// with the list's checked rows instead.
		/// </summary>
		private bool CanMaintenanceManagementDetailView(object obj)
		{
			if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
			{
				return true;
			}
			return false;
		}

		private async void OnMaintenanceManagementDetailView(object obj)
		{
			try
			{
				// Exactly one checked row is required. Zero rows or more than one row shows a
				// toast and opens nothing.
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

				var bizItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

				if (!(bizItem.HistoryBySuyonggaMaintenance is null))
				{
					var key = bizItem.HistoryBySuyonggaMaintenance.MaintenanceKey;
					var mngType = bizItem.HistoryBySuyonggaMaintenance.MngType;
					// The five AS management types open the AS request board detail. Every other
					// type opens the maintenance board detail, keyed by the row's MaintenanceKey.
					if (mngType == MngType.AS요청 ||
						mngType == MngType.AS승인 ||
						mngType == MngType.AS거절 ||
						mngType == MngType.AS처리 ||
						mngType == MngType.AS이력)
					{
						var _bizItems = new List<SuyonggaTotalInfoDtoViewModel>() { bizItem };
						AfterServiceItemDetailViewQueryParameterDtoViewModel param = new AfterServiceItemDetailViewQueryParameterDtoViewModel(null)
						{ TargetSuyonggaInfoList = _bizItems, TargetSuyonggaInfo = bizItem, MaintenanceKey = key };
						await this.Overlay.RequestMenu(MenuType.AS요청게시판_상세, null, false, null, default, param);
					}
					else
					{
						DetailViewMaintenanceBoardItemQueryParameterDtoViewModel param = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null)
						{
							SuyonggaTotalInfo = bizItem,
							MaintenanceKey = key,
							MngType = mngType
						};
						await this.Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, null, false, null, default, param);
					}
				}
				else
				{
					MainVM.ToastAsync($"이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.DEBUG);
			}
		}

		/// <summary>
		/// 계량기작업동파이력에 나올 필터컬럼 광범위한 gui 설정
		/// </summary>
		/// <param name="filterTarget"></param>
		/// <returns></returns>
		public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
		{
			// Builds the column chooser for one filter target from
			// MainVM.AppConfig.DataGridColumnFilteListDict. A check change writes the selection
			// back into that shared config list. On any exception, including a missing dictionary
			// key, it logs and returns an empty list VM.
			try
			{
				ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

				listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
				{
					GetItemDisplayNameDelegate = item => item.ColumnName,
					GetItemCategoryDelegate = item => item.ColumnGroup
				};

				// Searches match column names only, case-insensitively. A blank keyword or a
				// non-DataColumnItem passes.
				listVM.Filter = (obj) =>
				{
					if (obj is DataColumnItem item)
					{
						string keyWord = listVM.SearchKeyword;
						if (string.IsNullOrWhiteSpace(keyWord)) return true;
						keyWord = keyWord.ToLower();

						string itemColumnName = item.ColumnName.ToLower();
						string itemColumnTypeString = item.ColumnGroup.ToLower();

						return itemColumnName.Contains(keyWord);
					}
					return true;
				};

				listVM.InitiaizeVM();

				// Fixed columns always stay selected in the config. For example, with checked
				// types {A, B} and a fixed column C, config columns A, B and C are selected and
				// all others are cleared. PaginationInfo then shows the checked column names.
				listVM.ItemCheckedChanged += (sender, e) =>
				{
					CheckedDataGridColumnTypeList = listVM.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

					foreach (var columnItem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
					{
						if (columnItem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(columnItem.ColumnType))
						{
							columnItem.IsSelected = true;
						}
						else
						{
							columnItem.IsSelected = false;
						}
					}

					var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
					var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();

					LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

					listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
				};

				// The dictionary indexer throws when filterTarget has no entry, which lands in the
				// catch and returns an empty list VM.
				var items = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
				if (items.IsNullOrEmpty() == false)
				{
					// Items load as all selected first. Then each item whose ColumnType matches a
					// config column takes that column's IsSelected, on both the item and its
					// payload. Items without a match stay selected.
					listVM.LoadData(items, itemSelected: true);

					foreach (var vmitem in listVM.Items)
					{
						foreach (var modelitem in items)
						{
							if (modelitem.ColumnType == vmitem.Payload.ColumnType)
							{
								vmitem.Payload.IsSelected = vmitem.IsSelected = modelitem.IsSelected;
							}
						}
					}
				}
				else
				{
					LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.DEBUG);
				}

				return listVM;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.DEBUG);
				return new ItemsControlViewModel<object, DataColumnItem>(null);
			}
		}

		/// <summary>
		/// Failed page runs are shown as an alert with the result's Reason, posted through
		/// BeginInvoke.
		/// </summary>
		private void RunCompleted(object? sender, RunResultEventArgs e)
		{
			LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			var result = e.RunResult;
			if (result.IsSuccess == false)
			{
				string? errLog = null;

				errLog = result.Reason;

				this.BeginInvoke(() => DialogManager.Alert(this.Overlay, errLog));
			}

			// The result of this call is not used. A row without HistoryBySuyonggaMaintenance
			// yields an empty entry.
			SuyonggaTotalInfoListVM.Items.Select(i => i.Payload.HistoryBySuyonggaMaintenance?.BaseDateTime).AggregatedPrint(true, separator: $"\r\n", displayItemCount: 1, unit: "항목");
		}

		/// <summary>
		/// AttachedData is cast directly to MeterUnitWorkFrozenHistoryDtoViewModel. A null value
		/// passes through, and any other type throws InvalidCastException.
		/// </summary>
		private async void ItemsLoaded(object? sender, EventArgs e)
		{
			LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			if (!(SuyonggaTotalInfoListVM is null))
			{
				var newItemCount = SuyonggaTotalInfoListVM.Items.Count();

				QueryParameterVM.ToggleFilterVM = (MeterUnitWorkFrozenHistoryDtoViewModel)SuyonggaTotalInfoListVM.AttachedData;

				SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {newItemCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? $"AttachedData" : null)} ";
			}
		}

		private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
		{
			//실제 Item들의 변동 사항
			var scv = SuyonggaTotalInfoListVM.ItemCollectionView;
			if (scv != null)
			{
				LogUtil.AddLog($"ItemCollectionChanged / Total Count: {scv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
			}
		}

		//검색 결과 Gird onSelectionChanged
		private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
		{
			LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			var sel = e.Items.FirstOrDefault();
			if (sel is not null)
			{
				if (!(sel.Payload.SuyonggaInfo is null))
				{
					SuyonggaTotalInfoListVM.PaginationInfo = $"{sel.Payload.SuyonggaInfo.SuyonggaTitle}/{sel.Payload.SuyonggaInfo.MeterManId}";

					SelectedSuyongga = sel.Payload;
					SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
				}
				else
				{
					SelectedSuyongga = null;
					SubPanelVM.SuyonggaTotalInfo = null;
				}
			}
		}

		private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
		{
			LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

			// PaginationInfo lists the titles of checked rows, so a row without SuyonggaInfo
			// contributes a null entry.
			SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle).AggregatedPrint();
		}

		private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
		{ }

		/// <summary>
		/// Uses the same routing as the detail-view command, but for the double-clicked row,
		/// without checking which rows are checked.
		/// </summary>
		private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
		{
			LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			var rowItem = e.RowItem;

			if (!(rowItem.HistoryBySuyonggaMaintenance is null))
			{
				var key = rowItem.HistoryBySuyonggaMaintenance.MaintenanceKey;
				var mngType = rowItem.HistoryBySuyonggaMaintenance.MngType;
				if (mngType == MngType.AS요청 ||
					mngType == MngType.AS승인 ||
					mngType == MngType.AS거절 ||
					mngType == MngType.AS처리 ||
					mngType == MngType.AS이력)
				{
					var _bizItems = new List<SuyonggaTotalInfoDtoViewModel>() { rowItem };
					AfterServiceItemDetailViewQueryParameterDtoViewModel param = new AfterServiceItemDetailViewQueryParameterDtoViewModel(null)
					{ TargetSuyonggaInfoList = _bizItems, TargetSuyonggaInfo = rowItem, MaintenanceKey = key };
					await this.Overlay.RequestMenu(MenuType.AS요청게시판_상세, null, false, null, default, param);
				}
				else
				{
					DetailViewMaintenanceBoardItemQueryParameterDtoViewModel param = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null)
					{
						SuyonggaTotalInfo = rowItem,
						MaintenanceKey = key,
						MngType = mngType
					};
					await this.Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, null, false, null, default, param);
				}
			}
			else
			{
				this.Overlay.ToastAsync($"이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
			}
		}

		private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
		{
			// The log reads the list's SelectedItem, which can differ from the row whose bookmark
			// changed. It is null when nothing is selected.
			var rs = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
			var boolAssignGroup = e.AssignBookmarkGroup;
			LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={rs?.SuyonggaInfo.IsBookmarked} / BookMarkStat={rs?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={boolAssignGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

			// Only the exact combined flags count as pending: NO with INTERIM_ADD is an addition,
			// and YES with INTERIM_REMOVE is a removal. A status carrying any extra flag is not
			// counted.
			IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
			i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

			if (this.IsDirty == true)
			{
				var dirtyItemsCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
				i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

				// The add list is assigned before the remove list on purpose, because the remove
				// setter reads the popup flag that the add setter sets.
				SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems
				   .Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));

				var addItemsCount = SuyonggaInfoListToBookmarkAdd.Count();

				SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems
				   .Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

				var removeItemsCount = SuyonggaInfoListToBookmarkRemove.Count();

				var logItems = new List<string>();
				var mgs = "- " + Res.common_InterestGroup;
				// For 3 pending rows, 1 add and 2 removals, the message is "- <group>(<All>: 3 /
				// <Add>: 1 / <Delete>: 2)". Parts with a zero count are left out.
				mgs += $"({$"{Res.common_All}: {dirtyItemsCount}"}{(addItemsCount > 0 ? $" / {Res.common_Add}: {addItemsCount}" : null)}{(removeItemsCount > 0 ? $" / {Res.common_Delete}: {removeItemsCount}" : null)})";
				logItems.Add(mgs);
				IsDirtyMessageList = logItems;
			}
			else
			{
				IsDirtyMessageList = Enumerable.Empty<string>();
			}

			// Re-evaluates the apply command's CanExecute, which follows IsDirty.
			this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
		}

	}
}
