/*
 * Shows the hourly metering history of one selected Suyongga as a paged grid and an hourly
 * usage/pattern chart, and opens related menus for that Suyongga. The constructor builds the query
 * parameter VM with a default date window and a 93-day limit, then builds the grid VM, whose page
 * query delegate is MainVM.DataQueryMaintenanceManagementMeterHistoryPerSuyonggaByHour, and
 * attaches weak event handlers to it. LoadAsync copies the Suyongga and an optional date range
 * from the incoming parameter and calls QueryAsync, which runs the grid's PageQueryCommand on a
 * worker thread. When the grid raises ItemsLoaded, the chart is rebuilt from the loaded rows, and
 * clicking the chart's axis selects the row with the same timestamp. The commands read
 * QueryParameterVM.SelectedSuyongga and pass it to Overlay.RequestMenu, and Dispose removes the
 * handlers and message registrations added in the constructor and InitMessaging.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Model.DataSeries;
using Action = System.Action;

namespace NorveVio
{
	public class SuyonggaMeterHistoryByHourViewModel : DialogViewModel
	{
		/// <summary>
		/// Created in the constructor as a SubPanelSuyonggaInfoViewModel; LoadAsync later sets its
		/// SuyonggaTotalInfo to the loaded Suyongga.
		/// </summary>
		private SubPanelViewModel _subPanelVM;

		/// <summary>
		/// Holds the SelectedSuyongga and the date filter; QueryAsync pages from it, and every
		/// command reads its SelectedSuyongga.
		/// </summary>
		private MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel _queryParameterVM;

		/// <summary>
		/// Backing fields for the Is...Enabled flags. The constructor sets only the memo, AS and
		/// the two registration flags; the rest keep their default of false unless something
		/// outside this class sets them.
		/// </summary>
		private bool _isShowMemoEnabled;

		private bool _isRegisterAlertExcludeEnabled;

		private bool _isRegisterAbnormalExceptionEnabled;

		private bool _isRegisterMemoEnabled;

		private bool _isMeterHistoryByDayEnabled;

		private bool _isRegisterASEnabled;

		private bool _isInstallDoneManagementEnabled;

		private bool _isInstallChangeManagementEnabled;

		private bool _isRemoteUnitDumpAsNotAvailableEnabled;

		private bool _isRemoteUnitDumpAsLostEnabled;

		private bool _isRemoteUnitInstallCancelRetrieveEnabled;

		/// <summary>
		/// Grid VM for the hourly rows. It is created once in the constructor, and Dispose disposes
		/// it and sets it to null.
		/// </summary>
		private ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel> _suyonggaMeteringResultItemListVM;

		/// <summary>
		/// Payload of the row the user is on. ItemSelectionChanged updates it, and so does
		/// SelectedCellCollectionChanged while the grid selects by cell.
		/// </summary>
		private MeteringResultItemDtoViewModel _selectedSuyonggaMeteringResultItem;

		/// <summary>
		/// Paging request of the most recent query. QueryAsync sets it before the query runs, and
		/// ItemsLoaded replaces it with the grid's PageQueryDelegateParameter when that is
		/// non-null.
		/// </summary>
		private PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel> _lastPageQueryParam;

		/// <summary>
		/// Replaced by a new chart each time ItemsLoaded sees a non-empty item list.
		/// </summary>
		private SeriesChartViewModel _usageTrendByHourChartVM;

		private double? _patternValidRange;

		/// <summary>
		/// Command fields start null and are created lazily by their property getters, so each
		/// command has one instance per view model.
		/// </summary>
		private RelayCommand<object> _queryCommand;

		private RelayCommand<object> _excelExportCommand;

		private RelayCommand<object> _registerAlertExceptionCommand;

		private RelayCommand<object> _registerAbnormalExceptionCommand;

		private RelayCommand<object> _registerMemoCommand;

		private RelayCommand<object> _showMemoCommand;

		private RelayCommand<object> _registerASCommand;

		private RelayCommand<object> _registerASHistoryCommand;

		private RelayCommand<object> _originalCommunicationAnalysisCommand;

		private RelayCommand<object> _communicationTestCommand;

		/// <summary>
		/// Starts true, but the constructor sets IsExcelExportEnabled to false.
		/// </summary>
		private bool _isExcelExportEnabled = true;

		/// <summary>
		/// Filled in LoadAsync from the selected Suyongga's SuyonggaTitle; it becomes null when no
		/// Suyongga is passed.
		/// </summary>
		private string _selectedSuyonggaDisplayName = "";

		/// <summary>
		/// Handles a double-click on a grid cell by logging the first clicked cell's column details
		/// and the row's time. It changes no state.
		/// </summary>
		private void CellDoubleClick(object sender, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs e)
		{
			LogUtil.AddLog(string.Format("CellDoubleClick / {0} / {1} / {2} / ThreadId={3} / IsBackground={4}", new object[]
			{
				this.SuyonggaMeteringResultItemListVM.SelectionMode,
				this.SuyonggaMeteringResultItemListVM.SelectionUnit,
				e.Cells.Count<DataGridCellInfo>(),
				Thread.CurrentThread.ManagedThreadId,
				Thread.CurrentThread.IsBackground
			}), LogType.DEBUG, LogSrcType.PC, true, "CellDoubleClick");
			MeteringResultItemDtoViewModel rowItem = e.RowItem;
			DataGridCellInfo dataGridCellInfo = e.Cells.FirstOrDefault<DataGridCellInfo>();
			bool isValid = dataGridCellInfo.IsValid;
			DataGridColumn column = dataGridCellInfo.Column;
			object itemDucplication = dataGridCellInfo.Item;
			bool isFrozen = column.IsFrozen;
			int displayIndex = column.DisplayIndex;
			// A column without a header is logged under the fixed text "TemplateCol".
			object obj = column.Header ?? "TemplateCol";
			LogUtil.AddLog(string.Format("Selected Cell By DoubleClick:  displayIndex={0} / displanName={1} / isFrozen={2}", displayIndex, obj, isFrozen), LogType.DEBUG, LogSrcType.PC, true, "CellDoubleClick");
			if (rowItem != null)
			{
				string text = "Selected RowItem By DoubleClick:  SuyName=";
				// The row's MeteringDateTime is logged as HH:mm, the same form the grid uses for
				// display names.
				LogUtil.AddLog(text + rowItem.MeteringDateTime.Value.ToString("HH:mm"), LogType.DEBUG, LogSrcType.PC, true, "CellDoubleClick");
			}
		}

		private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
		{
		}

		/// <summary>
		/// Order matters here: the query parameter VM needs QueryCommand and ExcelExportCommand, so
		/// reading those properties creates both commands first; the grid is built next, and the
		/// sub panel last.
		/// </summary>
		public SuyonggaMeterHistoryByHourViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			base.WhoAmI = "수용가별시단위검침이력  VM";
			this.MainVM = ViewModelMain.Instance;
			this.UserInfo = this.MainVM.AppConfig.UserInfo;
			this.QueryParameterVM = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(this)
			{
				QueryCommand = this.QueryCommand,
				ExcelExportCommand = this.ExcelExportCommand
			};
			this.QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;
			// The default window runs from the start of the day seven days before today to the end
			// of today, and UseDateFixed is turned on for it.
			DateTime d = DateTime.Now.StartOfDay();
			QueryFilterBaseDtoViewModel currentQueryFilterItem = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
			currentQueryFilterItem.DayRangeMax = 93;
			// SelectableDayRangeMax and the saved SelectableDayRangeMaxOrg both take DayRangeMax,
			// so they are 93 as well.
			currentQueryFilterItem.SelectableDayRangeMaxOrg = (currentQueryFilterItem.SelectableDayRangeMax = currentQueryFilterItem.DayRangeMax);
			currentQueryFilterItem.StartDate = d - TimeSpan.FromDays(7.0);
			currentQueryFilterItem.EndDate = d.EndOfDay();
			currentQueryFilterItem.UseDateFixed = true;
			currentQueryFilterItem.DateTitle = Res.common_QueryPeriod;
			// Users with AsCompanyRole cannot use alert-exception or abnormal-exception
			// registration; all other users can.
			if (this.UserInfo.AsCompanyRole)
			{
				this.IsRegisterAlertExcludeEnabled = false;
				this.IsRegisterAbnormalExceptionEnabled = false;
			}
			else
			{
				this.IsRegisterAlertExcludeEnabled = true;
				this.IsRegisterAbnormalExceptionEnabled = true;
			}
			this.IsRegisterMemoEnabled = true;
			this.IsShowMemoEnabled = true;
			this.IsRegisterASEnabled = true;
			this.IsExcelExportEnabled = false;
			if (this.SuyonggaMeteringResultItemListVM == null)
			{
				// Each row is shown by its time as HH:mm and grouped by its full date-time text.
				// Pagination is on, but its own page-move actions are off, the first column is
				// frozen, and pages come from MainVM through PageQueryDelegate. The grid is given
				// parentViewModel as its parent, not this instance.
				this.SuyonggaMeteringResultItemListVM = new ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>(parentViewModel)
				{
					IsTitleVisible = false,
					GetItemDisplayNameDelegate = ((MeteringResultItemDtoViewModel item) => item.MeteringDateTime?.ToString("HH:mm")),
					GetItemCategoryDelegate = ((MeteringResultItemDtoViewModel item) => string.Format("{0}", item.MeteringDateTime)),
					IsPaginationEnabled = true,
					IsPaginationActionEnabled = false,
					FrozenColumnCount = 1,
					PageQueryDelegate = new Func<PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel>, bool, Task<DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>>>(this.MainVM.DataQueryMaintenanceManagementMeterHistoryPerSuyonggaByHour)
				};
				// Grid filter: a null row or a blank keyword lets every row through. Otherwise the
				// row passes when its HH:mm text contains the keyword, ignoring case. For example,
				// the keyword "09" keeps 09:00, and ":30" keeps any half-hour row.
				this.SuyonggaMeteringResultItemListVM.Filter = delegate(MeteringResultItemDtoViewModel obj)
				{
					if (obj == null)
					{
						return true;
					}
					string keyword = this.SuyonggaMeteringResultItemListVM.SearchKeyword;
					if (string.IsNullOrWhiteSpace(keyword))
					{
						return true;
					}
					keyword = keyword.ToLower();
					return obj.MeteringDateTime.Value.ToString("HH:mm").ToLower().Contains(keyword);
				};
				// LoadAsync is started without awaiting, so the constructor goes on while the
				// grid's initial load runs.
				this.SuyonggaMeteringResultItemListVM.InitiaizeVM(".ctor");
				this.SuyonggaMeteringResultItemListVM.LoadAsync(null, ".ctor");
				// The grid shares this VM's ShowMemoCommand, so a memo request from the grid runs
				// OnShowMemo here.
				this.SuyonggaMeteringResultItemListVM.ShowMemoCommand = this.ShowMemoCommand;
				// Weak subscriptions keep the grid from holding this VM alive. Dispose removes
				// these same six handlers by event name and method.
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, RunResultEventArgs>.AddHandler(this.SuyonggaMeteringResultItemListVM, "RunCompleted", new EventHandler<RunResultEventArgs>(this.RunCompleted));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, EventArgs>.AddHandler(this.SuyonggaMeteringResultItemListVM, "ItemsLoaded", new EventHandler<EventArgs>(this.ItemsLoaded));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(this.SuyonggaMeteringResultItemListVM, "ItemCollectionChanged", new EventHandler<NotifyCollectionChangedEventArgs>(this.ItemCollectionChanged));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaMeteringResultItemListVM, "ItemSelectionChanged", new EventHandler<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>(this.ItemSelectionChanged));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaMeteringResultItemListVM, "ItemCheckedChanged", new EventHandler<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>(this.ItemCheckedChanged));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(this.SuyonggaMeteringResultItemListVM, "SelectedCellCollectionChanged", new EventHandler<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>(this.SelectedCellCollectionChanged));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(this.SuyonggaMeteringResultItemListVM, "CellDoubleClick", new EventHandler<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>(this.CellDoubleClick));
				// Takes the grid's current selection, if any, as the starting selected row;
				// otherwise the value is null.
				this.SelectedSuyonggaMeteringResultItem = this.SuyonggaMeteringResultItemListVM.SelectedItem?.Payload;
			}
			// The sub panel is bound to MainVM.CustomerSite and opens expanded, with its toggle
			// hidden.
			this.SubPanelVM = new SubPanelSuyonggaInfoViewModel(this.MainVM.CustomerSite, this)
			{
				SubPanelTabItemScrollableAreaHeight = 900,
				IsSubPanelOn = true,
				IsSubPanelToggleVisible = false
			};
		}

		public ViewModelMain MainVM { get; set; }

		public UserItemInfo UserInfo { get; set; }

		public SubPanelViewModel SubPanelVM
		{
			get
			{
				return this._subPanelVM;
			}
			set
			{
				base.SetProperty<SubPanelViewModel>(ref this._subPanelVM, value, "SubPanelVM");
			}
		}

		public SettingByMenu MenuSetting { get; set; }

		public MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel QueryParameterVM
		{
			get
			{
				return this._queryParameterVM;
			}
			set
			{
				base.SetProperty<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel>(ref this._queryParameterVM, value, "QueryParameterVM");
			}
		}

		public bool IsExcelExportEnabled
		{
			get
			{
				return this._isExcelExportEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isExcelExportEnabled, value, "IsExcelExportEnabled");
			}
		}

		public bool IsShowMemoEnabled
		{
			get
			{
				return this._isShowMemoEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isShowMemoEnabled, value, "IsShowMemoEnabled");
			}
		}

		public bool IsRegisterAlertExcludeEnabled
		{
			get
			{
				return this._isRegisterAlertExcludeEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isRegisterAlertExcludeEnabled, value, "IsRegisterAlertExcludeEnabled");
			}
		}

		public bool IsRegisterAbnormalExceptionEnabled
		{
			get
			{
				return this._isRegisterAbnormalExceptionEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isRegisterAbnormalExceptionEnabled, value, "IsRegisterAbnormalExceptionEnabled");
			}
		}

		public bool IsRegisterMemoEnabled
		{
			get
			{
				return this._isRegisterMemoEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isRegisterMemoEnabled, value, "IsRegisterMemoEnabled");
			}
		}

		public bool IsMeterHistoryByDayEnabled
		{
			get
			{
				return this._isRegisterMemoEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isMeterHistoryByDayEnabled, value, "IsMeterHistoryByDayEnabled");
			}
		}

		public bool IsRegisterASEnabled
		{
			get
			{
				return this._isRegisterASEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isRegisterASEnabled, value, "IsRegisterASEnabled");
			}
		}

		public bool IsInstallDoneManagementEnabled
		{
			get
			{
				return this._isInstallDoneManagementEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isInstallDoneManagementEnabled, value, "IsInstallDoneManagementEnabled");
			}
		}

		public bool IsInstallChangeManagementEnabled
		{
			get
			{
				return this._isInstallChangeManagementEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isInstallChangeManagementEnabled, value, "IsInstallChangeManagementEnabled");
			}
		}

		public bool IsRemoteUnitDumpAsNotAvailableEnabled
		{
			get
			{
				return this._isRemoteUnitDumpAsNotAvailableEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isRemoteUnitDumpAsNotAvailableEnabled, value, "IsRemoteUnitDumpAsNotAvailableEnabled");
			}
		}

		public bool IsRemoteUnitDumpAsLostEnabled
		{
			get
			{
				return this._isRemoteUnitDumpAsLostEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isRemoteUnitDumpAsLostEnabled, value, "IsRemoteUnitDumpAsLostEnabled");
			}
		}

		public bool IsRemoteUnitInstallCancelRetrieveEnabled
		{
			get
			{
				return this._isRemoteUnitInstallCancelRetrieveEnabled;
			}
			set
			{
				base.SetProperty<bool>(ref this._isRemoteUnitInstallCancelRetrieveEnabled, value, "IsRemoteUnitInstallCancelRetrieveEnabled");
			}
		}

		public ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel> SuyonggaMeteringResultItemListVM
		{
			get
			{
				return this._suyonggaMeteringResultItemListVM;
			}
			set
			{
				base.SetProperty<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>>(ref this._suyonggaMeteringResultItemListVM, value, "SuyonggaMeteringResultItemListVM");
			}
		}

		public MeteringResultItemDtoViewModel SelectedSuyonggaMeteringResultItem
		{
			get
			{
				return this._selectedSuyonggaMeteringResultItem;
			}
			set
			{
				base.SetProperty<MeteringResultItemDtoViewModel>(ref this._selectedSuyonggaMeteringResultItem, value, "SelectedSuyonggaMeteringResultItem");
			}
		}

		public PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel> LastPageQueryParam
		{
			get
			{
				return this._lastPageQueryParam;
			}
			set
			{
				base.SetProperty<PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel>>(ref this._lastPageQueryParam, value, "LastPageQueryParam");
			}
		}

		public SeriesChartViewModel UsageTrendByHourChartVM
		{
			get
			{
				return this._usageTrendByHourChartVM;
			}
			set
			{
				base.SetProperty<SeriesChartViewModel>(ref this._usageTrendByHourChartVM, value, "UsageTrendByHourChartVM");
			}
		}

		public string SelectedSuyonggaDisplayName
		{
			get
			{
				return this._selectedSuyonggaDisplayName;
			}
			set
			{
				base.SetProperty<string>(ref this._selectedSuyonggaDisplayName, value, "SelectedSuyonggaDisplayName");
			}
		}

		public double? PatternValidRange
		{
			get
			{
				return this._patternValidRange;
			}
			set
			{
				base.SetProperty<double?>(ref this._patternValidRange, value, "PatternValidRange");
			}
		}

		public ICommand QueryCommand
		{
			get
			{
				// Lazily created. CanQuery returns true, so the command is never disabled by its
				// predicate.
				return this._queryCommand ?? (this._queryCommand = new RelayCommand<object>(new Action<object>(this.OnQuery), new Predicate<object>(this.CanQuery)));
			}
		}

		private bool CanQuery(object obj)
		{
			return true;
		}

		/// <summary>
		/// async void command handler, so any exception is caught and logged here and goes no
		/// further. It queries with QueryParameterVM and ignores obj apart from logging it.
		/// </summary>
		private async void OnQuery(object obj)
		{
			try
			{
				if (this.CanQuery(obj))
				{
					LogUtil.AddLog(string.Format("조회: obj={0}", obj), LogType.DEBUG, LogSrcType.PC, true, "OnQuery");
					await this.QueryAsync(this.QueryParameterVM);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnQuery");
			}
		}

		public ICommand ExcelExportCommand
		{
			get
			{
				return this._excelExportCommand ?? (this._excelExportCommand = new RelayCommand<object>(new Action<object>(this.OnExcelExport), new Predicate<object>(this.CanExcelExport)));
			}
		}

		private bool CanExcelExport(object obj)
		{
			// Export is allowed only when the grid has at least one row.
			return this.SuyonggaMeteringResultItemListVM.Items.Count != 0;
		}

		/// <summary>
		/// Exports the grid rows to an Excel file. The user picks a path; each row is turned into a
		/// column-to-text dictionary on a worker thread; the dictionaries become a DataTable; and
		/// the table is written with the Suyongga name and number as header values, inside a
		/// progress run.
		/// </summary>
		private async void OnExcelExport(object obj)
		{
			try
			{
				if (this.CanExcelExport(obj))
				{
					LogUtil.AddLog(string.Format("{0} 내보내기: obj={1}", Res.common_Excel, obj), LogType.DEBUG, LogSrcType.PC, true, "OnExcelExport");
					string filepath = UtilExcel.OpenExcelSaveDialog("수용가별종합정보_검침이력_시", false);
					// An empty or null path from the save dialog means nothing is exported.
					if (!string.IsNullOrEmpty(filepath))
					{
						await base.RunActionInProgressAsync(async delegate(IProgress<string> progress)
						{
							LogUtil.AddLog(string.Format("RunActionInProgressAsync:  (ThreadId: {0} / IsBackground: {1})", Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.IsBackground), LogType.DEBUG, LogSrcType.PC, true, "OnExcelExport");
							if (progress != null)
							{
								progress.Report(Res.common_Excel + ": " + Res.common_Begin);
							}
							System.Data.DataTable data;
							{
								List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();
								// Dictionaries are built inside Task.Run so the UI thread stays
								// free. The dics list is written only inside that task and read
								// after the await, so the two never overlap.
								await Task.Run(delegate()
								{
									foreach (MeteringResultItemDtoViewModel item in from c in this.SuyonggaMeteringResultItemListVM.Items
									select c.Payload)
									{
										Dictionary<string, string> dictionary = new Dictionary<string, string>();
										// Which columns are written and how each is formatted
										// comes from ExcelConvertManager for this menu type.
										ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_검침이력_시, dictionary, item);
										dics.Add(dictionary);
									}
								});
								data = UtilExcel.ConvertToDataTable(dics);
							}
							// Header values come from the selected Suyongga; a null name or number
							// becomes an empty string.
							Dictionary<string, string> second = new Dictionary<string, string>
							{
								{
									"수용가명",
									this.QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyName ?? ""
								},
								{
									"수용가번호",
									this.QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyonggaNumber ?? ""
								}
							};
							UtilExcel.PagingExcelExport(filepath, "수용가별종합정보_검침이력_시", second, data, true, false, false, "");
							// Without a progress reporter the end message is skipped, after the
							// file has already been written.
							if (progress == null)
							{
								return;
							}
							progress.Report(Res.common_Excel + ": " + Res.common_End);
						}, "", true, false, false, true);
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnExcelExport");
			}
		}

		public ICommand RegisterAlertExceptionCommand
		{
			get
			{
				return this._registerAlertExceptionCommand ?? (this._registerAlertExceptionCommand = new RelayCommand<object>(new Action<object>(this.OnRegisterAlertException), new Predicate<object>(this.CanRegisterAlertException)));
			}
		}

		private bool CanRegisterAlertException(object obj)
		{
			// The command is enabled only when its parameter is a non-empty sequence of result
			// rows; any other parameter type disables it.
			IEnumerable<MeteringResultItemDtoViewModel> enumerable = obj as IEnumerable<MeteringResultItemDtoViewModel>;
			return enumerable != null && !enumerable.IsNullOrEmpty<MeteringResultItemDtoViewModel>();
		}

		/// <summary>
		/// The parameter only decides whether the command runs; the alarms actually come from the
		/// grid's checked rows. The checks run in this order, and each failure shows its own toast:
		/// no checked rows, checked rows without alarms, no selected Suyongga. If all pass, each
		/// distinct alarm is paired with the Suyongga and passed to the exclusion-registration
		/// menu.
		/// </summary>
		private async void OnRegisterAlertException(object obj)
		{
			try
			{
				if (this.CanRegisterAlertException(obj))
				{
					LogUtil.AddLog(string.Format("{0}: obj={1}", Res.common_RegisterAlertException, obj), LogType.DEBUG, LogSrcType.PC, true, "OnRegisterAlertException");
					IEnumerable<MeteringResultItemDtoViewModel> enumerable = obj as IEnumerable<MeteringResultItemDtoViewModel>;
					if (enumerable != null && !enumerable.IsNullOrEmpty<MeteringResultItemDtoViewModel>())
					{
						if (this.SuyonggaMeteringResultItemListVM.CheckedRawItems.IsNullOrEmpty<MeteringResultItemDtoViewModel>())
						{
							IOverlay overlay = base.ParentViewModel as IOverlay;
							if (overlay != null)
							{
								overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
							}
						}
						else
						{
							// Flattens the DeviceAlarmList of every checked row into one sequence;
							// the trailing select leaves the items unchanged.
							IEnumerable<DeviceAlarmStatus> collection = from i in this.SuyonggaMeteringResultItemListVM.CheckedRawItems.SelectMany((MeteringResultItemDtoViewModel i) => i.DeviceAlarmList)
							select i;
							if (collection.IsNullOrEmpty<DeviceAlarmStatus>())
							{
								IOverlay overlay = base.ParentViewModel as IOverlay;
								if (overlay != null)
								{
									overlay.ToastAsync("경보 항목이 없습니다!", NotiLevel.NORMAL);
								}
							}
							else if (this.QueryParameterVM.SelectedSuyongga != null)
							{
								// Duplicates are dropped using DeviceAlarmStatus equality. For
								// example, checked rows holding [A, B] and [B] produce the two
								// pairs (Suyongga, A) and (Suyongga, B) when both B entries are
								// equal.
								IEnumerable<DeviceAlarmStatus> collection2 = collection.Distinct<DeviceAlarmStatus>();
								List<SuyonggaTotalInfoDtoViewModel> collection3 = new List<SuyonggaTotalInfoDtoViewModel>
								{
									this.QueryParameterVM.SelectedSuyongga
								};
								List<ValueTuple<SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus>> list = new List<ValueTuple<SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus>>();
								foreach (DeviceAlarmStatus item in collection2)
								{
									ValueTuple<SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus> item2 = new ValueTuple<SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus>(this.QueryParameterVM.SelectedSuyongga, item);
									list.Add(item2);
								}
								await base.Overlay.RequestMenu(MenuType.경보감지_제외등록, null, false, null, MenuType.NONE, list, "OnRegisterAlertException");
							}
							else
							{
								IOverlay overlay = base.ParentViewModel as IOverlay;
								if (overlay != null)
								{
									overlay.ToastAsync("수용가 정보가 없습니다!", NotiLevel.NORMAL);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnRegisterAlertException");
			}
		}

		public ICommand RegisterAbnormalExceptionCommand
		{
			get
			{
				return this._registerAbnormalExceptionCommand ?? (this._registerAbnormalExceptionCommand = new RelayCommand<object>(new Action<object>(this.OnRegisterAbnormalException), new Predicate<object>(this.CanRegisterAbnormalException)));
			}
		}

		private bool CanRegisterAbnormalException(object obj)
		{
			return true;
		}

		/// <summary>
		/// The predicate returns true. The selected Suyongga is wrapped in a one-item list inside a
		/// parameter DTO and sent to the abnormal-usage exception menu; with no Suyongga a toast is
		/// shown instead.
		/// </summary>
		private async void OnRegisterAbnormalException(object obj)
		{
			try
			{
				if (this.CanRegisterAbnormalException(obj))
				{
					LogUtil.AddLog(string.Format("{0}: obj={1}", Res.common_RegisterAbnormalException, obj), LogType.DEBUG, LogSrcType.PC, true, "OnRegisterAbnormalException");
					if (this.QueryParameterVM.SelectedSuyongga != null)
					{
						List<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList = new List<SuyonggaTotalInfoDtoViewModel>
						{
							this.QueryParameterVM.SelectedSuyongga
						};
						AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel items = new AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel(this)
						{
							SuyonggaTotalInfoList = suyonggaTotalInfoList.ToList<SuyonggaTotalInfoDtoViewModel>()
						};
						await base.Overlay.RequestMenu(MenuType.이상사용량감지예외등록, null, false, null, MenuType.NONE, items, "OnRegisterAbnormalException");
					}
					else
					{
						IOverlay overlay = base.ParentViewModel as IOverlay;
						if (overlay != null)
						{
							overlay.ToastAsync("수용가 정보가 없습니다!", NotiLevel.NORMAL);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnRegisterAbnormalException");
			}
		}

		public ICommand RegisterMemoCommand
		{
			get
			{
				return this._registerMemoCommand ?? (this._registerMemoCommand = new RelayCommand<object>(new Action<object>(this.OnRegisterMemo), new Predicate<object>(this.CanRegisterMemo)));
			}
		}

		private bool CanRegisterMemo(object obj)
		{
			return true;
		}

		/// <summary>
		/// Sends the selected Suyongga to the memo-registration menu as a one-item list, or shows a
		/// toast when no Suyongga is selected.
		/// </summary>
		private async void OnRegisterMemo(object obj)
		{
			try
			{
				if (this.CanRegisterMemo(obj))
				{
					LogUtil.AddLog(string.Format("메모등록: obj={0}", obj), LogType.DEBUG, LogSrcType.PC, true, "OnRegisterMemo");
					if (this.QueryParameterVM.SelectedSuyongga != null)
					{
						List<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoDtoViewModelList = new List<SuyonggaTotalInfoDtoViewModel>
						{
							this.QueryParameterVM.SelectedSuyongga
						};
						await base.Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, suyonggaTotalInfoDtoViewModelList, "OnRegisterMemo");
					}
					else
					{
						IOverlay overlay = base.ParentViewModel as IOverlay;
						if (overlay != null)
						{
							overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnRegisterMemo");
			}
		}

		public ICommand ShowMemoCommand
		{
			get
			{
				return this._showMemoCommand ?? (this._showMemoCommand = new RelayCommand<object>(new Action<object>(this.OnShowMemo), new Predicate<object>(this.CanShowMemo)));
			}
		}

		private bool CanShowMemo(object obj)
		{
			return true;
		}

		/// <summary>
		/// Opens the memo detail menu only when the selected Suyongga has a memo that passes
		/// IsValidSuyonggaMemo. A different toast is shown when there is no memo and when there is
		/// no Suyongga.
		/// </summary>
		private async void OnShowMemo(object obj)
		{
			try
			{
				if (this.CanShowMemo(obj))
				{
					LogUtil.AddLog(string.Format("{0}: obj={1}", Res.common_MemoShow, obj), LogType.DEBUG, LogSrcType.PC, true, "OnShowMemo");
					if (this.QueryParameterVM.SelectedSuyongga != null)
					{
						SuyonggaTotalInfoDtoViewModel selected = this.QueryParameterVM.SelectedSuyongga;
						if (selected.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
						{
							await base.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, selected, "OnShowMemo");
						}
						else
						{
							IOverlay overlay = base.ParentViewModel as IOverlay;
							if (overlay != null)
							{
								overlay.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
							}
						}
					}
					else
					{
						IOverlay overlay = base.ParentViewModel as IOverlay;
						if (overlay != null)
						{
							overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnShowMemo");
			}
		}

		public ICommand RegisterASCommand
		{
			get
			{
				return this._registerASCommand ?? (this._registerASCommand = new RelayCommand<object>(new Action<object>(this.OnRegisterAS), new Predicate<object>(this.CanRegisterAS)));
			}
		}

		private bool CanRegisterAS(object obj)
		{
			return true;
		}

		/// <summary>
		/// Sends a (list, EditModeType.NEW) tuple holding the selected Suyongga to the AS intake
		/// menu.
		/// </summary>
		private async void OnRegisterAS(object obj)
		{
			try
			{
				if (this.CanRegisterAS(obj))
				{
					LogUtil.AddLog(string.Format("AS접수: obj={0}", obj), LogType.DEBUG, LogSrcType.PC, true, "OnRegisterAS");
					if (this.QueryParameterVM.SelectedSuyongga != null)
					{
						List<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList = new List<SuyonggaTotalInfoDtoViewModel>
						{
							this.QueryParameterVM.SelectedSuyongga
						};
						await base.Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, MenuType.NONE, new ValueTuple<List<SuyonggaTotalInfoDtoViewModel>, EditModeType>(suyonggaTotalInfoList, EditModeType.NEW), "OnRegisterAS");
					}
					else
					{
						IOverlay overlay = base.ParentViewModel as IOverlay;
						if (overlay != null)
						{
							overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnRegisterAS");
			}
		}

		public ICommand RegisterASHistoryCommand
		{
			get
			{
				return this._registerASHistoryCommand ?? (this._registerASHistoryCommand = new RelayCommand<object>(new Action<object>(this.OnRegisterASHistory), new Predicate<object>(this.CanRegisterASHistory)));
			}
		}

		private bool CanRegisterASHistory(object obj)
		{
			return true;
		}

		/// <summary>
		/// Same shape as OnRegisterAS: a (list, EditModeType.NEW) tuple, but sent to the AS history
		/// menu.
		/// </summary>
		private async void OnRegisterASHistory(object obj)
		{
			try
			{
				if (this.CanRegisterASHistory(obj))
				{
					LogUtil.AddLog(string.Format("AS이력등록: obj={0}", obj), LogType.DEBUG, LogSrcType.PC, true, "OnRegisterASHistory");
					if (this.QueryParameterVM.SelectedSuyongga != null)
					{
						List<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList = new List<SuyonggaTotalInfoDtoViewModel>
						{
							this.QueryParameterVM.SelectedSuyongga
						};
						await base.Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, null, false, null, MenuType.NONE, new ValueTuple<List<SuyonggaTotalInfoDtoViewModel>, EditModeType>(suyonggaTotalInfoList, EditModeType.NEW), "OnRegisterASHistory");
					}
					else
					{
						IOverlay overlay = base.ParentViewModel as IOverlay;
						if (overlay != null)
						{
							overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnRegisterASHistory");
			}
		}

		public ICommand OriginalCommunicationAnalysisCommand
		{
			get
			{
				return this._originalCommunicationAnalysisCommand ?? (this._originalCommunicationAnalysisCommand = new RelayCommand<object>(new Action<object>(this.OnOriginalCommunicationAnalysis), new Predicate<object>(this.CanOriginalCommunicationAnalysis)));
			}
		}

		private bool CanOriginalCommunicationAnalysis(object obj)
		{
			return true;
		}

		/// <summary>
		/// Unlike the registration commands, this passes the Suyongga itself rather than a list,
		/// and passes this VM as RequestMenu's second argument.
		/// </summary>
		private async void OnOriginalCommunicationAnalysis(object obj)
		{
			try
			{
				if (this.CanOriginalCommunicationAnalysis(obj))
				{
					LogUtil.AddLog(string.Format("통신 원본 분석: obj={0}", obj), LogType.DEBUG, LogSrcType.PC, true, "OnOriginalCommunicationAnalysis");
					if (this.QueryParameterVM.SelectedSuyongga != null)
					{
						SuyonggaTotalInfoDtoViewModel suyonggaTotalInfoDtoViewModel = this.QueryParameterVM.SelectedSuyongga;
						await base.Overlay.RequestMenu(MenuType.통신원본분석, this, false, null, MenuType.NONE, suyonggaTotalInfoDtoViewModel, "OnOriginalCommunicationAnalysis");
					}
					else
					{
						IOverlay overlay = base.ParentViewModel as IOverlay;
						if (overlay != null)
						{
							overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnOriginalCommunicationAnalysis");
			}
		}

		public ICommand CommunicationTestCommand
		{
			get
			{
				return this._communicationTestCommand ?? (this._communicationTestCommand = new RelayCommand<object>(new Action<object>(this.OnCommunicationTest), new Predicate<object>(this.CanCommunicationTest)));
			}
		}

		private bool CanCommunicationTest(object obj)
		{
			return true;
		}

		/// <summary>
		/// Same pattern as OnOriginalCommunicationAnalysis: passes this VM and the Suyongga itself,
		/// this time to the communication-test menu.
		/// </summary>
		private async void OnCommunicationTest(object obj)
		{
			try
			{
				if (this.CanCommunicationTest(obj))
				{
					LogUtil.AddLog(string.Format("통신시험: obj={0}", obj), LogType.DEBUG, LogSrcType.PC, true, "OnCommunicationTest");
					if (this.QueryParameterVM.SelectedSuyongga != null)
					{
						SuyonggaTotalInfoDtoViewModel suyonggaTotalInfoDtoViewModel = this.QueryParameterVM.SelectedSuyongga;
						await base.Overlay.RequestMenu(MenuType.통신시험, this, false, null, MenuType.NONE, suyonggaTotalInfoDtoViewModel, "OnCommunicationTest");
					}
					else
					{
						IOverlay overlay = base.ParentViewModel as IOverlay;
						if (overlay != null)
						{
							overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "OnCommunicationTest");
			}
		}

		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		/// <summary>
		/// Expects a MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel. Any other
		/// parameter adds a mismatch message to LogStr, and that message is logged and shown as an
		/// alert.
		/// </summary>
		public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			await base.LoadAsync(loadParam, caller);
			MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel queryParam = loadParam as MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel;
			if (queryParam != null)
			{
				// The Suyongga is copied into this VM's own query parameter, the display name and
				// the sub panel, so later queries and commands do not depend on the caller's
				// object.
				this.QueryParameterVM.SelectedSuyongga = queryParam.SelectedSuyongga;
				this.SelectedSuyonggaDisplayName = queryParam.SelectedSuyongga?.SuyonggaInfo.SuyonggaTitle;
				this.SubPanelVM.SuyonggaTotalInfo = queryParam.SelectedSuyongga;
				// A caller-supplied ExtraInfoDeliveryQueryFilterItem replaces the constructor's
				// default seven-day window.
				if (queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
				{
					this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
					this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
				}
				// QueryAsync checks SelectedSuyongga on the incoming object but pages from
				// this.QueryParameterVM, which was given the same Suyongga just above.
				await this.QueryAsync(loadParam);
			}
			else
			{
				string errLog = string.Format("loadParam type mismatch: {0}", loadParam);
				if (string.IsNullOrWhiteSpace(this.LogStr))
				{
					this.LogStr = errLog ?? "";
				}
				else
				{
					this.LogStr = this.LogStr + "\r\n---------------\r\n" + errLog;
				}
			}
			// QueryAsync sets LogStr to null at its start and to "" in its finally block. After a
			// successful query LogStr is therefore empty, and this alert fires only on the
			// mismatch branch.
			if (!string.IsNullOrWhiteSpace(this.LogStr))
			{
				LogUtil.AddLog(this.LogStr, LogType.ERROR, LogSrcType.PC, true, "LoadAsync");
				DialogManager.Alert(base.Overlay, this.LogStr, null, false, false);
			}
		}

		public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			// The loadParam argument is ignored; the reload always uses the parameter stored by
			// the base class.
			await base.ReLoadAsync(base.LoadParam, caller);
		}

		public override void InitMessaging([CallerMemberName] string caller = "")
		{
			// The messaging service is set after the base initialisation and before the handlers
			// are registered, so both registrations go to MessagingManager.Instance.
			base.InitMessaging(caller);
			base.MessagingService = MessagingManager.Instance;
			base.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async delegate(object recipient, DataReloadRequestMessageWithTarget<MenuType> message)
			{
				// Reloads only when this menu type is in the message's target list; other reload
				// requests are ignored.
				if (message != null && message.TargetList.Contains(MenuType.수용가별종합정보_검침이력_시))
				{
					LogUtil.AddLog(string.Format("recipient={0} / sender={1} / message={2} / ClassInstanceID={3}", new object[]
					{
						recipient,
						message.Sender,
						message,
						this.ClassInstanceID
					}), LogType.DEBUG, LogSrcType.PC, true, "InitMessaging");
					await this.ReLoadAsync(null, "InitMessaging");
				}
			});
			base.MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async delegate(object recipient, MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType> message)
			{
				if (message != null)
				{
					IEnumerable<MenuType> targetMenus = message.TargetMenus;
					IEnumerable<SuyonggaTotalInfoDtoViewModel> items = message.Items;
					// For this menu the message is only logged; the selected items are not
					// applied.
					if (targetMenus.Contains(MenuType.수용가별종합정보_검침이력_시))
					{
						LogUtil.AddLog(string.Format("recipient={0} / sender={1} / message={2} / ClassInstanceID={3}", new object[]
						{
							recipient,
							message.Sender,
							message,
							this.ClassInstanceID
						}), LogType.DEBUG, LogSrcType.PC, true, "InitMessaging");
					}
				}
			});
		}

		public override void Destroyed()
		{
			// Disposal runs before base.Destroyed, so handlers and message registrations are gone
			// before the base teardown.
			base.Dispose();
			base.Destroyed();
		}

		protected override void OnCloseRequested()
		{
			base.OnCloseRequested();
		}

		/// <summary>
		/// The disposedValue guard and the disposing flag make the cleanup run only on an explicit
		/// dispose, and only once. The base Dispose is still called in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this.disposedValue && disposing)
			{
				// Each new delegate has the same target and method as the one added in the
				// constructor, and that match is what lets WeakEventManager find and remove it.
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, RunResultEventArgs>.RemoveHandler(this.SuyonggaMeteringResultItemListVM, "RunCompleted", new EventHandler<RunResultEventArgs>(this.RunCompleted));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, EventArgs>.RemoveHandler(this.SuyonggaMeteringResultItemListVM, "ItemsLoaded", new EventHandler<EventArgs>(this.ItemsLoaded));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(this.SuyonggaMeteringResultItemListVM, "ItemCollectionChanged", new EventHandler<NotifyCollectionChangedEventArgs>(this.ItemCollectionChanged));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaMeteringResultItemListVM, "ItemSelectionChanged", new EventHandler<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>(this.ItemSelectionChanged));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaMeteringResultItemListVM, "ItemCheckedChanged", new EventHandler<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>(this.ItemCheckedChanged));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaMeteringResultItemListVM, "SelectedCellCollectionChanged", new EventHandler<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>(this.SelectedCellCollectionChanged));
				WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(this.SuyonggaMeteringResultItemListVM, "CellDoubleClick", new EventHandler<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>(this.CellDoubleClick));
				if (this.SuyonggaMeteringResultItemListVM != null)
				{
					this.SuyonggaMeteringResultItemListVM.Dispose();
					this.SuyonggaMeteringResultItemListVM = null;
				}
				if (this.QueryParameterVM != null)
				{
					this.QueryParameterVM = null;
				}
				// Removes the two message registrations made in InitMessaging, so disposed
				// instances stop getting reload requests.
				base.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
				base.MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Checks the parameter, then pages the grid in a progress run. Results do not come back
		/// from this method; they arrive through the grid's ItemsLoaded and RunCompleted events. On
		/// exit LogStr is cleared and IsBusy is reset, whatever happened.
		/// </summary>
		public async Task QueryAsync(object loadParam)
		{
			try
			{
				this.LogStr = null;
				MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel queryParam = loadParam as MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel;
				if (queryParam != null)
				{
					string errLog = null;
					// With no Suyongga the query is skipped and the text of
					// Res.common_NoSelectedSuyongga becomes the alert message.
					if (queryParam.SelectedSuyongga == null)
					{
						errLog = (Res.common_NoSelectedSuyongga ?? "");
						if (string.IsNullOrWhiteSpace(this.LogStr))
						{
							this.LogStr = errLog ?? "";
						}
						else
						{
							this.LogStr = this.LogStr + "\r\n---------------\r\n" + errLog;
						}
					}
					else
					{
						await base.RunActionInProgressAsync(async delegate(IProgress<string> progress)
						{
							LogUtil.AddLog(string.Format(" (ThreadId: {0} / IsBackground: {1})", Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.IsBackground), LogType.DEBUG, LogSrcType.PC, true, "QueryAsync");
							if (progress != null)
							{
								progress.Report(Res.common_Begin ?? "");
							}
							// The request is built from this.QueryParameterVM and stored in
							// LastPageQueryParam before it runs, so the command reads the same
							// object the VM exposes.
							PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel> pageQueryParam = new PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, this.QueryParameterVM);
							pageQueryParam.AsAsync = false;
							this.LastPageQueryParam = pageQueryParam;
							// PageQueryCommand.Execute is run through Task.Run, so the data fetch
							// starts off the UI thread.
							await Task.Run(delegate()
							{
								this.SuyonggaMeteringResultItemListVM.PageQueryCommand.Execute(this.LastPageQueryParam);
							});
							if (progress != null)
							{
								progress.Report(Res.common_End ?? "");
							}
						}, Res.common_OnQuery, true, false, false, true);
					}
				}
				else
				{
					string errLog = string.Format("loadParam type mismatch: {0}", loadParam);
					if (string.IsNullOrWhiteSpace(this.LogStr))
					{
						this.LogStr = errLog ?? "";
					}
					else
					{
						this.LogStr = this.LogStr + "\r\n---------------\r\n" + errLog;
					}
				}
				if (!string.IsNullOrWhiteSpace(this.LogStr))
				{
					// IsBusy is cleared before the alert opens, so the busy indicator does not
					// stay up behind the dialog.
					base.IsBusy = false;
					LogUtil.AddLog(this.LogStr, LogType.ERROR, LogSrcType.PC, true, "QueryAsync");
					DialogManager.Alert(base.Overlay, this.LogStr, null, false, false);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "QueryAsync");
				// Errors are only logged; the caller gets no exception.
				base.IsBusy = false;
			}
			finally
			{
				this.LogStr = "";
				base.IsBusy = false;
			}
		}

		/// <summary>
		/// Builds a new chart from the given rows: a bar series of hourly usage and a line series
		/// of the usage pattern, both on a date-time X axis with a numeric Y axis on the right. If
		/// anything fails, the error is logged and the partly built chart is returned.
		/// </summary>
		public SeriesChartViewModel SeriesHourChartInit(IEnumerable<SelectableItemViewModel<MeteringResultItemDtoViewModel>> rowItem)
		{
			SeriesChartViewModel seriesChartViewModel = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_HOUR, SeriseChartToolTipType.USAGE_TREND_HOUR, true)
			{
				ChartTitle = ""
			};
			seriesChartViewModel.ShowLegend = false;
			seriesChartViewModel.ShowCustomLegend = true;
			seriesChartViewModel.ClearAxesX("");
			seriesChartViewModel.ClearAxesY("");
			seriesChartViewModel.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "dd일/HH시", "dd일/HH시");
			seriesChartViewModel.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRxMeterRate", "", "###0", "HH시mm분ss초", Visibility.Visible, 0.0);
			try
			{
				// The four sequences are sorted separately on the same MeteringDateTime key.
				// OrderBy is stable, so position n in each sequence refers to the same row, which
				// keeps X, Y and tooltip entries aligned.
				IEnumerable<DateTime?> xAxisXaxis = from c in from c in rowItem
				orderby c.Payload.MeteringDateTime
				select c select c.Payload.MeteringDateTime;
				// A missing usage or pattern value becomes NaN, so the point keeps its place on
				// the X axis. For example, rows at 01:00 (3.0), 02:00 (null) and 03:00 (5.0) give
				// the values 3.0, NaN, 5.0.
				IEnumerable<double?> meterRateValue = from c in from c in rowItem
				orderby c.Payload.MeteringDateTime
				select c select c.Payload.MeteringUsage.HasValue ? c.Payload.MeteringUsage : new double?(double.NaN);
				IEnumerable<double?> plotLinesValue = from c in from c in rowItem
				orderby c.Payload.MeteringDateTime
				select c select c.Payload.MeteringPattern.HasValue ? c.Payload.MeteringPattern : new double?(double.NaN);
				// One empty ToolTipMetadata is made per row to match the point count.
				IEnumerable<ToolTipMetadata> toolTip = from c in from c in rowItem
				orderby c.Payload.MeteringDateTime
				select c select new ToolTipMetadata();
				// FindResource throws if a brush key is missing; the catch below then returns the
				// chart without series.
				SolidColorBrush normalBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
				SolidColorBrush patternBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
				seriesChartViewModel.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "시단위 사용량", normalBrush, false));
				seriesChartViewModel.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "시단위 사용량(01~05시)", (SolidColorBrush)App.Current.FindResource("MidnightNormalBackgroundBrush"), false));
				seriesChartViewModel.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "사용량패턴", patternBrush, false));
				// The LINQ queries are deferred: rowItem is enumerated and sorted only when these
				// insert calls read it, so a failure during enumeration is caught by the same
				// catch block.
				seriesChartViewModel.InsertXyDataSeries<DateTime?, double?>(SeriesChartDataType.HourDouble, xAxisXaxis, meterRateValue, toolTip, ChartGraphType.Bar, normalBrush, normalBrush.Color, "사용량", "", "", false);
				seriesChartViewModel.InsertXyDataSeries<DateTime?, double?>(SeriesChartDataType.HourDouble, xAxisXaxis, plotLinesValue, toolTip, ChartGraphType.Line, patternBrush, patternBrush.Color, "사용량 패턴", "", "", false);
				return seriesChartViewModel;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", ex.GetType(), ex.Message, ex.StackTrace), LogType.ERROR, LogSrcType.PC, true, "SeriesHourChartInit");
				return seriesChartViewModel;
			}
		}

		/// <summary>
		/// On a failed page run, the Reason text is shown in an alert through BeginInvoke;
		/// successful runs are not acted on here.
		/// </summary>
		private void RunCompleted(object sender, RunResultEventArgs e)
		{
			LogUtil.AddLog(string.Format("RunCompleted /  ThreadId={0} / IsBackground={1}", Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.IsBackground), LogType.DEBUG, LogSrcType.PC, true, "RunCompleted");
			RunResult runResult = e.RunResult;
			if (!runResult.IsSuccess)
			{
				string errLog = null;
				errLog = runResult.Reason;
				base.BeginInvoke(new Action(delegate()
				{
					DialogManager.Alert(base.Overlay, errLog, null, false, false);
				}));
			}
		}

		/// <summary>
		/// After a page loads, this refreshes LastPageQueryParam, sets PatternValidRange, rebuilds
		/// the chart, wires the chart's axis click to keu, and writes a short load summary into
		/// PaginationInfo.
		/// </summary>
		private void ItemsLoaded(object sender, EventArgs e)
		{
			LogUtil.AddLog(string.Format("ItemsLoaded / {0} /  ThreadId={1} / IsBackground={2}", this.SuyonggaMeteringResultItemListVM.SelectionMode, Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.IsBackground), LogType.DEBUG, LogSrcType.PC, true, "ItemsLoaded");
			if (this.SuyonggaMeteringResultItemListVM != null)
			{
				// The row count is taken before the chart work and is reported in PaginationInfo
				// even when it is zero.
				int count = this.SuyonggaMeteringResultItemListVM.Items.Count<SelectableItemViewModel<MeteringResultItemDtoViewModel>>();
				if (this.SuyonggaMeteringResultItemListVM.PageQueryDelegateParameter != null)
				{
					this.LastPageQueryParam = this.SuyonggaMeteringResultItemListVM.PageQueryDelegateParameter;
				}
				if (!this.SuyonggaMeteringResultItemListVM.Items.IsNullOrEmpty<SelectableItemViewModel<MeteringResultItemDtoViewModel>>())
				{
					// Each pass overwrites PatternValidRange, so it ends with the last row's
					// value, or null if that row has no payload. For rows holding 5, 5 and 7 it
					// ends as 7.
					foreach (SelectableItemViewModel<MeteringResultItemDtoViewModel> selectableItemViewModel in this.SuyonggaMeteringResultItemListVM.Items)
					{
						MeteringResultItemDtoViewModel payload = selectableItemViewModel.Payload;
						this.PatternValidRange = ((payload != null) ? payload.PatternValidRange : null);
					}
					this.UsageTrendByHourChartVM = this.SeriesHourChartInit(this.SuyonggaMeteringResultItemListVM.Items);
					// The Y visible range is set up on the new chart before the axis-click handler
					// is attached.
					this.UsageTrendByHourChartVM.YaxisVisibleRangeInitialize();
					this.UsageTrendByHourChartVM.ChartAxisClicked += this.keu;
				}
				this.SuyonggaMeteringResultItemListVM.PaginationInfo = string.Format("신규 데이터 로드: {0}항목 / {1} ", count, (this.SuyonggaMeteringResultItemListVM.AttachedData != null) ? "AttachedData" : null);
			}
		}

		/// <summary>
		/// Logs the collection change only. OldItems and NewItems may be null, for example on a
		/// reset, so their counts are logged as empty values.
		/// </summary>
		private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ListCollectionView itemCollectionView = this.SuyonggaMeteringResultItemListVM.ItemCollectionView;
			if (itemCollectionView != null)
			{
				LogUtil.AddLog(string.Format("ItemCollectionChanged / Total Count: {0} / Action: {1} / OldItems: {2} / NewItems: {3} / ThreadId={4} / IsBackground={5}", new object[]
				{
					itemCollectionView.Count,
					e.Action,
					e.OldItems?.Count,
					e.NewItems?.Count,
					Thread.CurrentThread.ManagedThreadId,
					Thread.CurrentThread.IsBackground
				}), LogType.DEBUG, LogSrcType.PC, true, "ItemCollectionChanged");
			}
		}

		private void ItemSelectionChanged(object sender, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs e)
		{
			LogUtil.AddLog(string.Format("ItemSelectionChanged / {0} / {1} / ThreadId={2} / IsBackground={3}", new object[]
			{
				this.SuyonggaMeteringResultItemListVM.SelectionMode,
				e.Items.Count<SelectableItemViewModel<MeteringResultItemDtoViewModel>>(),
				Thread.CurrentThread.ManagedThreadId,
				Thread.CurrentThread.IsBackground
			}), LogType.DEBUG, LogSrcType.PC, true, "ItemSelectionChanged");
			// Only the first item of the event is used. It sets PaginationInfo to the row's date
			// and its day status name, and becomes SelectedSuyonggaMeteringResultItem.
			SelectableItemViewModel<MeteringResultItemDtoViewModel> selectableItemViewModel = e.Items.FirstOrDefault<SelectableItemViewModel<MeteringResultItemDtoViewModel>>();
			if (selectableItemViewModel != null)
			{
				this.SuyonggaMeteringResultItemListVM.PaginationInfo = selectableItemViewModel.Payload.MeteringDateTime.Value.ToString("yyyy-MM-dd") + "/" + selectableItemViewModel.Payload.MeteringStatusByDay.GetDisplayAttributeInfo(DisplayAttrType.NAME);
				this.SelectedSuyonggaMeteringResultItem = selectableItemViewModel.Payload;
			}
		}

		private void ItemCheckedChanged(object sender, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs e)
		{
			LogUtil.AddLog(string.Format("ItemCheckedChanged / {0} / ManagedThreadId={1}  / IsBackground={2}", e.Items.Count<SelectableItemViewModel<MeteringResultItemDtoViewModel>>(), Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.IsBackground), LogType.DEBUG, LogSrcType.PC, true, "ItemCheckedChanged");
			// PaginationInfo shows the dates of every checked row, formatted as yyyy-MM-dd and
			// combined by AggregatedPrint.
			this.SuyonggaMeteringResultItemListVM.PaginationInfo = (from i in this.SuyonggaMeteringResultItemListVM.CheckedItems
			select i.Payload.MeteringDateTime.Value.ToString("yyyy-MM-dd")).AggregatedPrint(false, ",", 1, "항목");
		}

		/// <summary>
		/// Uses the grid's CurrentCell rather than the cells in the event. When that cell is not
		/// valid, the index stays -1, the header text stays null and no row is picked.
		/// </summary>
		private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs e)
		{
			LogUtil.AddLog(string.Format("SelectedCellCollectionChanged / {0} / {1} / {2} / ThreadId={3} / IsBackground={4}", new object[]
			{
				this.SuyonggaMeteringResultItemListVM.SelectionMode,
				this.SuyonggaMeteringResultItemListVM.SelectionUnit,
				e.Cells.Count<DataGridCellInfo>(),
				Thread.CurrentThread.ManagedThreadId,
				Thread.CurrentThread.IsBackground
			}), LogType.DEBUG, LogSrcType.PC, true, "SelectedCellCollectionChanged");
			int displayIndex = -1;
			bool isFrozen = false;
			string displayName = null;
			SelectableItemViewModel<MeteringResultItemDtoViewModel> selectableItemViewModel = null;
			DataGridCellInfo dataGridCellInfo = this.SuyonggaMeteringResultItemListVM.CurrentCell;
			if (dataGridCellInfo.IsValid)
			{
				DataGridColumn column = dataGridCellInfo.Column;
				selectableItemViewModel = (dataGridCellInfo.Item as SelectableItemViewModel<MeteringResultItemDtoViewModel>);
				isFrozen = column.IsFrozen;
				displayIndex = column.DisplayIndex;
				object header = column.Header;
				displayName = (((header != null) ? header.ToString() : null) ?? "TemplateCol");
				LogUtil.AddLog(string.Format("Selected DataGridCell:  displayIndex={0} / displanName={1} / isFrozen={2}", displayIndex, displayName, isFrozen), LogType.DEBUG, LogSrcType.PC, true, "SelectedCellCollectionChanged");
			}
			// Only in cell selection mode does the current cell's row become the selected item; an
			// invalid cell then sets it to null. In other modes ItemSelectionChanged sets the
			// selection instead.
			if (this.SuyonggaMeteringResultItemListVM.SelectionUnit == DataGridSelectionUnit.Cell)
			{
				this.SelectedSuyonggaMeteringResultItem = ((selectableItemViewModel != null) ? selectableItemViewModel.Payload : null);
			}
			if (!this.SuyonggaMeteringResultItemListVM.IsUseChartTrigger)
			{
				this.SuyonggaMeteringResultItemListVM.IsUseChartTrigger = false;
			}
		}

		/// <summary>
		/// Handles a click on the chart's X axis. It marks the grid as driven by the chart, then
		/// selects the first row whose MeteringDateTime equals the clicked time; when no row
		/// matches, the selection is left as it was.
		/// </summary>
		private void keu(object s, ChartAxisClickEventArgs e)
		{
			this.SuyonggaMeteringResultItemListVM.IsUseChartTrigger = true;
			SelectableItemViewModel<MeteringResultItemDtoViewModel> selectableItemViewModel = (from c in this.SuyonggaMeteringResultItemListVM.Items
			where c.Payload.MeteringDateTime == e.XaxisDateTime
			select c).FirstOrDefault<SelectableItemViewModel<MeteringResultItemDtoViewModel>>();
			if (selectableItemViewModel != null)
			{
				this.SuyonggaMeteringResultItemListVM.SelectedItem = selectableItemViewModel;
			}
		}
	}
}
