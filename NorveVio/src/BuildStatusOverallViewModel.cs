/*
 * Drives the build-status overview screen. The user picks one project/company pair in the side
 * panel's target filter, and the view model then queries project content and install status for
 * that pair, plus a progress-detail breakdown on demand. The checked-items handler, LoadAsync and
 * reload messages all end in QueryAsync with a (projectId, projectCompanyMapId) tuple. The
 * SelectedProjectId and SelectedProjectCompanyMapId setters push those ids into the summary and
 * overview child view models. The side-filter choice is saved per menu type in
 * MainVM.SideFilterSelectionStateDict, and LoadAsync asks the target filter to restore it. Two
 * commands turn selected detail rows into a registration-management query parameter or an Excel
 * file.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Res = FensaTia.Localization.Res;
using Brush = System.Windows.Media.Brush;
using ObvoTo;
using PellaRen;
namespace NorveVio;

/// <summary>
/// The constructor creates the summary and overview children before anything else can touch them,
/// because the id setters write into both children without checking for null.
/// </summary>
public class BuildStatusOverallViewModel : BaseOverallViewModel
{
	#region < Private/Protected Fields >

	/// <summary>
	/// Key into MainVM.SideFilterSelectionStateDict, so each menu type keeps its own saved
	/// side-filter selection.
	/// </summary>
	private MenuType _selectedMenuType;

	private BuildStatusSidePanelViewModel _sidePanelVM;
	
	/// <summary>
	/// Stays 0 until a project-company node is chosen. It is the project id sent with every query.
	/// </summary>
	private int _selectedProjectId = 0;

	/// <summary>
	/// Stays 0 until a project-company node is chosen. It is the company-map id sent with every
	/// query.
	/// </summary>
	private int _selectedProjectCompanyMapId = 0;
	
	/// <summary>
	/// Recreated as a blank instance whenever the side filter has no usable project-company node.
	/// QueryAsync fills its ProjectContentInfo.
	/// </summary>
	private ProjectInfoSummaryViewModel _projectInfoSummaryVM;
	/// <summary>
	/// Holds the progress-detail rows. Its StatusDetailFilter decides which breakdown
	/// QueryProgressDetailAsync asks for and which filter list the registration link fills.
	/// </summary>
	private ProjectProgressOverallByStatusDetailDtoViewModel _overallByStatusDetail;
	/// <summary>
	/// Detail queries run automatically only while this is true.
	/// </summary>
	private bool _isDetailSectionSelected = false;
	/// <summary>
	/// QueryAsync replaces this object with the install-status query result, so references to an
	/// older instance do not see new data.
	/// </summary>
	private BuildStatusOverallByOverviewDtoViewModel _overallByStatusOverview;

	/// <summary>
	/// Obtained from MainVM in the constructor. The checked-items handler narrows its displayed
	/// items to the chosen company.
	/// </summary>
	private AlraVio.QuarelixMapViewModel _mapVM = null;

	/// <summary>
	/// The three commands are created the first time their property is read and reused after that.
	/// </summary>
	private RelayCommand<object> _filterComboSelectionChangedCommand = null;
	private RelayCommand<object> _suyonggaRegisterManagementLinkCommand = null;
	private RelayCommand<object> _excelExportCommand = null;

	#endregion

	#region < CTOR/DTOR >

	/// <summary>
	/// Order matters: MainVM and UserInfo are set first because the child view models are built
	/// from them. The summary and overview children must exist before any id setter runs.
	/// </summary>
	public BuildStatusOverallViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
	{
		WhoAmI = $"설치현황 종합정보화면 VM";

		this.MainVM = ViewModelMain.Instance;
		this.UserInfo = this.MainVM.AppConfig.UserInfo;

		if (this.ProjectInfoSummaryVM == null)
		{
			// Chart off, work-board and project-modify links on. The checked-items handler uses
			// the same settings whenever it recreates this view model.
			this.ProjectInfoSummaryVM = new ProjectInfoSummaryViewModel(this.UserInfo, this)
			{
				MainVM = this.MainVM,
				IsChartEnabled = false,
				IsWorkBoardLinkEnabled = true,
				IsProjectModifyLinkEnabled = true
			};
		}
		
		// The detail view model is always created here and takes the customer site from MainVM's
		// customer info.
		this.OverallByStatusDetail = new ProjectProgressOverallByStatusDetailDtoViewModel(this);
		this.OverallByStatusDetail.CustomerSite = this.MainVM.CustomerInfoVM.CustomerSite;

		if (this.OverallByStatusOverview == null)
		{
			this.OverallByStatusOverview = new BuildStatusOverallByOverviewDtoViewModel(this);
		}

		// The current MapVM, which is still null at this point, is handed to MainVM, and the
		// returned map view model is kept.
		this.MapVM = this.MainVM.CreateMapViewModel(this.MapVM);
	}

	#endregion
	
	#region < Public/Internal Fields & Properties >

	public ViewModelMain MainVM { get; init; }


	public UserItemInfo UserInfo { get; set; }

	public MenuType SelectedMenuType
	{
		get
		{
			return _selectedMenuType;
		}
		set
		{
			this.SetProperty(ref _selectedMenuType, value);
		}
	}


	/// <summary>
	/// When a different panel is assigned, the checked-items handler is attached to its target
	/// filter. The previous panel's handler is removed only when null is assigned.
	/// </summary>
	public BuildStatusSidePanelViewModel SidePanelVM
	{
		get
		{
			return _sidePanelVM;
		}
		set
		{
			// The old reference is captured before SetProperty overwrites the field, so the old
			// panel can still be unsubscribed.
			var oldSidePanelVM = _sidePanelVM;
			if (this.SetProperty(ref _sidePanelVM, value))
			{
				if (_sidePanelVM != null)
				{
					_sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
				}
				else
				{
					oldSidePanelVM?.TargetFilterVM.RemoveCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
				}
			}
		}
	}
	
	/// <summary>
	/// Reacts to changes in the target filter's checked items. If a project-company node is
	/// checked, it saves the selection under the current menu type, takes the first node's ids,
	/// narrows the map to that company and queries. If there is no such node, or nothing is
	/// checked, the summary and overview are replaced with blank instances while the selected ids
	/// keep their old values. Query failures are caught inside QueryAsync.
	/// </summary>
	private async void TargetFilterVM_CheckedItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
	{
		LogUtil.AddLog(nameof(TargetFilterVM_CheckedItemCollectionChanged));

		if (!this.SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
		{
			// 'TargetFilterVM'에서 'IsCheckedItemOnlyAvailable=true' 일 경우 CheckedItems.Count = 1 임.
			Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> token = null;
			// Makes sure an entry exists for this menu type. When a project-company node is found
			// below, the entry is replaced; otherwise the empty dictionary stays.
			if (!this.MainVM.SideFilterSelectionStateDict.TryGetValue(this.SelectedMenuType, out token))
			{
				token = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
				this.MainVM.SideFilterSelectionStateDict.Add(this.SelectedMenuType, token);
			}

			// OfType keeps only project-company nodes, so this can be empty even when CheckedItems
			// is not. That case falls to the reset branch below.
			var checkedItems = this.SidePanelVM.TargetFilterVM.CheckedItems
			                       .OfType<TreeViewItemByProjectCompanyInfoViewModel>();
			var firstItem = checkedItems.FirstOrDefault();
			
			
			if (!checkedItems.IsNullOrEmpty())
			{
				// A fresh dictionary replaces the saved state, so only the currently selected
				// filter type and its checked items are kept for this menu.
				token = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
				token.Add(this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType, checkedItems.ToList());
				this.MainVM.SideFilterSelectionStateDict[this.SelectedMenuType] = token;

				// Each id setter also forwards the value to the summary and overview view models.
				this.SelectedProjectId = firstItem.Payload.ProjectId;
				this.SelectedProjectCompanyMapId = firstItem.Payload.ProjectCompanyMapId;
				// The map shows only the first checked company, identified by its
				// ProjectCompanyMapId. SpreadLayerUpdate is called after the display item changes.
				this.MapVM.OnChangeDisplayItems(new SelectableItemViewModel<object>(firstItem.Payload.CompanyName, true, "", true, false, false, 0, firstItem.Payload.ProjectCompanyMapId));
				this.MapVM.SpreadLayerUpdate();

				LogUtil.AddLog($"SelectedProjectId: {this.SelectedProjectId} / SelectedProjectCompanyMapId: {this.SelectedProjectCompanyMapId}");
				
				// QueryAsync accepts a tuple of exactly two ints. A value tuple passes its ITuple
				// test; for example (7, 21) becomes project 7 and map 21.
				var loadParam = (this.SelectedProjectId, this.SelectedProjectCompanyMapId);
				await this.QueryAsync(loadParam);
			}
			else
			{
				// The checked nodes contain no project-company node, so summary and overview are
				// reset to blank instances with the constructor's settings.
				this.ProjectInfoSummaryVM = new ProjectInfoSummaryViewModel(this.UserInfo, this)
				{
					MainVM = this.MainVM,
					IsChartEnabled = false,
					IsWorkBoardLinkEnabled = true,
					IsProjectModifyLinkEnabled = true
				};

				this.OverallByStatusOverview = new BuildStatusOverallByOverviewDtoViewModel(this);
			}
		}
		else
		{
			// Nothing is checked at all, so summary and overview are reset the same way.
			this.ProjectInfoSummaryVM = new ProjectInfoSummaryViewModel(this.UserInfo, this)
			{
				MainVM = this.MainVM,
				IsChartEnabled = false,
				IsWorkBoardLinkEnabled = true,
				IsProjectModifyLinkEnabled = true
			};

			this.OverallByStatusOverview = new BuildStatusOverallByOverviewDtoViewModel(this);
		}
	}


	/// <summary>
	/// The setter forwards to both child view models on every assignment, even an unchanged one, so
	/// it must not run before they exist. Because QueryAsync replaces OverallByStatusOverview,
	/// later assignments reach the new instance.
	/// </summary>
	public int SelectedProjectId
	{
		get
		{
			return _selectedProjectId;
		}
		set
		{
			this.SetProperty(ref _selectedProjectId, value);
			this.ProjectInfoSummaryVM.SelectedProjectId = _selectedProjectId;
			this.OverallByStatusOverview.SelectedProjectId = _selectedProjectId;
		}
	}

	/// <summary>
	/// Same forwarding rule as SelectedProjectId, for the company-map id.
	/// </summary>
	public int SelectedProjectCompanyMapId
	{
		get
		{
			return _selectedProjectCompanyMapId;
		}
		set
		{
			this.SetProperty(ref _selectedProjectCompanyMapId, value);
			this.ProjectInfoSummaryVM.SelectedProjectCompanyMapId = _selectedProjectCompanyMapId;
			this.OverallByStatusOverview.SelectedProjectCompanyMapId = _selectedProjectCompanyMapId;
		}
	}

	public ProjectInfoSummaryViewModel ProjectInfoSummaryVM
	{
		get
		{
			return _projectInfoSummaryVM;
		}
		set
		{
			this.SetProperty(ref _projectInfoSummaryVM, value);
		}
	}


	public ProjectProgressOverallByStatusDetailDtoViewModel OverallByStatusDetail
	{
		get
		{
			return _overallByStatusDetail;
		}
		set
		{
			this.SetProperty(ref _overallByStatusDetail, value);
		}
	}

	/// <summary>
	/// Only a change to true starts a detail query. The query runs on the thread pool and is not
	/// awaited, and it reads the ids and StatusDetailFilter current when the task starts. Setting
	/// false only raises the property change.
	/// </summary>
	public bool IsDetailSectionSelected
	{
		get
		{
			return _isDetailSectionSelected;
		}
		set
		{
			if (this.SetProperty(ref _isDetailSectionSelected, value))
			{
				if (_isDetailSectionSelected == true)
				{
					// Fire-and-forget: QueryProgressDetailAsync catches its own exceptions, so
					// nothing is lost from this task.
					Task.Run(async () =>
					{
						await this.QueryProgressDetailAsync(this.SelectedProjectId, this.SelectedProjectCompanyMapId, this.OverallByStatusDetail.StatusDetailFilter);
					});
				}
			}
		}
	}

	/// <summary>
	/// Replaced by QueryAsync with the query's result object, and by the checked-items handler with
	/// blank instances.
	/// </summary>
	public BuildStatusOverallByOverviewDtoViewModel OverallByStatusOverview
	{
		get
		{
			return _overallByStatusOverview;
		}
		set
		{
			this.SetProperty(ref _overallByStatusOverview, value);
		}
	}

	
	/// <summary>
	/// The same instance is kept after construction; the checked-items handler only changes its
	/// displayed items.
	/// </summary>
	public AlraVio.QuarelixMapViewModel MapVM
	{
		get
		{
			return _mapVM;
		}
		set
		{
			this.SetProperty(ref _mapVM, value);
		}
	}



	/// <summary>
	/// Bound to the detail filter combo. Its CanExecute always returns true.
	/// </summary>
	public ICommand FilterComboSelectionChangedCommand
	{
		get
		{
			if (_filterComboSelectionChangedCommand == null)
				_filterComboSelectionChangedCommand = new RelayCommand<object>(OnFilterComboSelectionChanged, CanFilterComboSelectionChanged);
			return _filterComboSelectionChangedCommand;
		}
	}
		
	
	/// <summary>
	/// Receives the selected progress-detail rows and opens the registration menu with a parameter
	/// built from them.
	/// </summary>
	public ICommand SuyonggaRegisterManagementLinkCommand
	{
		get
		{
			if (_suyonggaRegisterManagementLinkCommand == null)
				_suyonggaRegisterManagementLinkCommand = new RelayCommand<object>(OnSuyonggaRegisterManagementLink, CanSuyonggaRegisterManagementLink);
			return _suyonggaRegisterManagementLinkCommand;
		}
	}

	/// <summary>
	/// Exports the current progress-detail rows to an Excel file.
	/// </summary>
	public ICommand ExcelExportCommand
	{
		get
		{
			if (_excelExportCommand == null)
				_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport);
			return _excelExportCommand;
		}
	}

	
	/// <summary>
	/// OnFilterComboSelectionChanged checks this again, so a condition added here gates the handler
	/// as well as the command.
	/// </summary>
	private bool CanFilterComboSelectionChanged(object obj)
	{
		return true;
	}
	/// <summary>
	/// A null argument is ignored. The detail query is re-run only when the detail section is
	/// selected; otherwise the new filter is used the next time IsDetailSectionSelected becomes
	/// true.
	/// </summary>
	private void OnFilterComboSelectionChanged(object obj)
	{
		try
		{
			if (!CanFilterComboSelectionChanged(obj))
			{
				return;
			}

			LogUtil.AddLog($"필터콤보박스 변경: obj={obj}");

			if (obj == null)
			{
				return;
			}

			if (this._isDetailSectionSelected == true)
			{
				Task.Run(async () =>
				{
					await this.QueryProgressDetailAsync(this.SelectedProjectId, this.SelectedProjectCompanyMapId, this.OverallByStatusDetail.StatusDetailFilter);
				});
			}
		}
		catch (Exception e)
		{
			// Errors are only logged; the user sees no message.
			LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
		}
	}
	
	private bool CanSuyonggaRegisterManagementLink(object obj)
	{
		return true;
	}
	/// <summary>
	/// Turns selected progress-detail rows into a parameter for the 사업별수용가등록관리_신규등록 menu and opens
	/// that menu. The argument must be IEnumerable&lt;ProjectProgressStatusDetailInfo&gt;; any
	/// other type, or an empty sequence, shows the no-selection toast. Only the filter matching
	/// OverallByStatusDetail.StatusDetailFilter is filled from the rows, after the other filter
	/// lists are cleared. Any case whose source list is empty shows a toast and returns without
	/// opening the menu.
	/// </summary>
	private async void OnSuyonggaRegisterManagementLink(object obj)
	{
		try
		{
			if (!CanSuyonggaRegisterManagementLink(obj))
			{
				return;
			}
			
			LogUtil.AddLog($"수용가등록관리 링크: obj={obj}");

			var loadItems = obj as IEnumerable<ProjectProgressStatusDetailInfo>;
			if (loadItems != null)
			{
				if (loadItems.IsNullOrEmpty())
				{
					this.MainVM.ToastAsync(Res.common_NoSelectedItems);
					return;
				}
				
				// Settings shared by every navigation: the 전체 search range, the current ids, and
				// smart-meter-only plus exclude-disposed flags for all three scopes (BySuyongga,
				// ByProject, ByCancel).
				var loadParam = new SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel(this);
				loadParam.BySuyongga = true;
				loadParam.SearchTargetSuyonggaRange = SuyonggaProjectSearchOption.전체;
				loadParam.SelectedProjectId = SelectedProjectId;
				loadParam.SelectedProjectCompanyMapId = SelectedProjectCompanyMapId;
				loadParam.IsSmartMeterUnitTypeOnlyBySuyongga = true;
				loadParam.IsExcludeDisposedFaucetBySuyongga = true;
				loadParam.IsSmartMeterUnitTypeOnlyByProject = true;
				loadParam.IsExcludeDisposedFaucetByProject = true;
				loadParam.IsSmartMeterUnitTypeOnlyByCancel = true;
				loadParam.IsExcludeDisposedFaucetByCancel = true;

				// The filter view model comes with the newly created parameter. Without it no
				// filter can be applied, so only a toast is shown.
				if (loadParam.QueryFilterBySuyonggaVM != null)
				{
					// Rows are split by ItemType. ID rows match numeric ids (division, block,
					// meter man, district, caliber), Code rows match string codes (business
					// sector, meter unit type), and Enum rows carry durability buckets. Before the
					// switch, ResetFiltersExcpet clears the selections of every other filter list.
					var targetIdItemList		= loadItems.Where(i => i.ItemType == ItemType.ID);
					var targetCodeItemList		= loadItems.Where(i => i.ItemType == ItemType.Code);
					var targetExpirationList	= loadItems.Where(i => i.ItemType == ItemType.Enum);

					// 선택항목 초기화
					this.ResetFiltersExcpet(this.OverallByStatusDetail.StatusDetailFilter, loadParam);
					
					// The target list is chosen by the current detail filter, not by the rows. A
					// filter value with no case here still copies the faucet status and navigates.
					switch (this.OverallByStatusDetail.StatusDetailFilter)
					{
						case ProjectProgressDetailItem.사업소:
						{
							if (loadParam.QueryFilterBySuyonggaVM.DivisionList.IsNullOrEmpty())
							{
								this.MainVM.ToastAsync($"사업소 목록이 없습니다! loadParam.QueryFilterBySuyonggaVM.DivisionList is NULL!");
								return;
							}
							// Each non-dummy division is selected exactly when some ID row's
							// ItemId equals its DivisionId. Dummy entries keep their state.
							foreach (var division in loadParam.QueryFilterBySuyonggaVM.DivisionList)
							{
								if (division.IsDummy)
								{
									continue;
								}
								
								if (targetIdItemList.Any(i => i.ItemId == division.Payload.DivisionId))
								{
									division.IsSelected = true;
								}
								else
								{
									division.IsSelected = false;
								}
							}
							
							// The filter's single selection becomes the last selected division, or
							// null if none is selected. The parameter's list and single value are
							// then read back from the filter's SelectedDivisionList.
							loadParam.QueryFilterBySuyonggaVM.SelectedDidivison = loadParam.QueryFilterBySuyonggaVM.DivisionList.Where(i => i.IsSelected)?.LastOrDefault();
							loadParam.SelectedDivisionList = loadParam.QueryFilterBySuyonggaVM.SelectedDivisionList.ToList();
							loadParam.SelectedDivision = loadParam.QueryFilterBySuyonggaVM.SelectedDivisionList.LastOrDefault();
						}
						break;
						
						case ProjectProgressDetailItem.블록:
						{
							if (loadParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
							{
								this.MainVM.ToastAsync($"블록 목록이 없습니다! loadParam.QueryFilterBySuyonggaVM.BlockList is NULL!");
								return;
							}
							// Same matching as divisions, using BlockId. Dummy blocks keep their
							// state.
							foreach (var block in loadParam.QueryFilterBySuyonggaVM.BlockList)
							{
								if (block.IsDummy)
								{
									continue;
								}
								
								if (targetIdItemList.Any(i => i.ItemId == block.Payload.BlockId))
								{
									block.IsSelected = true;
								}
								else
								{
									block.IsSelected = false;
								}
							}
							
							// Single selection is the last selected block; the parameter lists
							// come from the filter's SelectedBlockList.
							loadParam.QueryFilterBySuyonggaVM.SelectedBlock = loadParam.QueryFilterBySuyonggaVM.BlockList.Where(i => i.IsSelected)?.LastOrDefault();
							loadParam.SelectedBlockList = loadParam.QueryFilterBySuyonggaVM.SelectedBlockList.ToList();
							loadParam.SelectedBlock = loadParam.QueryFilterBySuyonggaVM.SelectedBlockList.LastOrDefault();
						}
						break;
						
						case ProjectProgressDetailItem.검침원:
						{
							if (loadParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
							{
								this.MainVM.ToastAsync($"검침원 목록이 없습니다! loadParam.QueryFilterBySuyonggaVM.MeterManList is NULL!");
								return;
							}
							// Meter men have no dummy flag checked here. Entries whose display
							// name is "-----" are skipped and keep their state, and the rest are
							// matched on MeterManId.
							foreach (var meterMan in loadParam.QueryFilterBySuyonggaVM.MeterManList)
							{
								if (meterMan.MeterManDisplayName == "-----")
								{
									continue;
								}
								
								if (targetIdItemList.Any(i => i.ItemId == meterMan.MeterManId))
								{
									meterMan.IsSelected = true;
								}
								else
								{
									meterMan.IsSelected = false;
								}
							}
							
							// Single selection is the last selected meter man; the parameter lists
							// come from SelectedMeterManList.
							loadParam.QueryFilterBySuyonggaVM.SelectedMeterMan = loadParam.QueryFilterBySuyonggaVM.MeterManList.Where(i => i.IsSelected)?.LastOrDefault();
							loadParam.SelectedMeterManList = loadParam.QueryFilterBySuyonggaVM.SelectedMeterManList.ToList();
							loadParam.SelectedMeterMan = loadParam.QueryFilterBySuyonggaVM.SelectedMeterManList.LastOrDefault();
						}
						break;
						
						
						case ProjectProgressDetailItem.행정동:
						{
							if (loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
							{
								this.MainVM.ToastAsync($"행정동 목록이 없습니다! loadParam.QueryFilterBySuyonggaVM.DistrictUpperList is NULL!");
								return;
							}
							// IsLegalDistrict is false here and true in the 법정동 case. Otherwise
							// both cases run the same matching but fill different parameter lists
							// (ByAdmin versus ByLegal).
							loadParam.QueryFilterBySuyonggaVM.IsLegalDistrict = false;
							foreach (var district in loadParam.QueryFilterBySuyonggaVM.DistrictUpperList)
							{
								if (district.IsDummy)
								{
									continue;
								}
								
								// An upper node is selected when an ID row's UpItemId equals its
								// LocGovId, and its children are then matched by each row's
								// ItemId. For example, rows (10, 101) and (10, 103) select upper
								// 10 and its children 101 and 103, and unselect child 102.
								// Children of unselected upper nodes are left as they were.
								if (targetIdItemList.Any(i => i.UpItemId == district.Payload.LocGovId))
								{
									district.IsSelected = true;
									// Cast requires every child to be a
									// TreeViewItemByDistrictInfoViewModel. Any other child type
									// throws, and the method's catch logs the exception.
									var districtUpperChildrenNodeItmes = district.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>();
									if (!districtUpperChildrenNodeItmes.IsNullOrEmpty())
									{
										foreach (var districtLower in districtUpperChildrenNodeItmes)
										{
											if (districtLower.IsDummy)
											{
												continue;
											}
										
											if (targetIdItemList.Any(i => i.ItemId == districtLower.Payload.LocGovId))
											{
												districtLower.IsSelected = true;
											}
											else
											{
												districtLower.IsSelected = false;
											}
										}
									}
								}
								else
								{
									district.IsSelected = false;
								}
							}
							
							loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpper = loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.LastOrDefault();
							loadParam.SelectedDistrictByAdminUpperList = loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpperList.ToList();
							loadParam.SelectedDistrictByAdminUpper = loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpperList.LastOrDefault();
							// Lower selections are gathered only under selected upper nodes, and
							// OfType skips non-district children. If no lower node is selected,
							// the admin lower list and value on the parameter remain unset.
							var districtCheckedUpper = loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.Where(i => i.IsSelected);
							if (!districtCheckedUpper.IsNullOrEmpty())
							{
								var districtCheckedLower = districtCheckedUpper.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>().Where(i => i.IsSelected);
								if (!districtCheckedLower.IsNullOrEmpty())
								{
									var adminDong = districtCheckedLower.Select(i => i.Payload);
									loadParam.SelectedDistrictByAdminLowerList = adminDong.ToList();
									loadParam.SelectedDistrictByAdminLower = adminDong.LastOrDefault();
								}
							}
						}
						break;
						
						case ProjectProgressDetailItem.법정동:
						{
							if (loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
							{
								this.MainVM.ToastAsync($"법정동 목록이 없습니다! loadParam.QueryFilterBySuyonggaVM.DistrictUpperList is NULL!");
								return;
							}
							loadParam.QueryFilterBySuyonggaVM.IsLegalDistrict = true;
							foreach (var district in loadParam.QueryFilterBySuyonggaVM.DistrictUpperList)
							{
								if (district.IsDummy)
								{
									continue;
								}
								
								// Same upper/child matching as the 행정동 case: UpItemId selects the
								// upper node, ItemId selects its children.
								if (targetIdItemList.Any(i => i.UpItemId == district.Payload.LocGovId))
								{
									district.IsSelected = true;
									var districtUpperChildrenNodeItmes = district.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>();
									if (!districtUpperChildrenNodeItmes.IsNullOrEmpty())
									{
										foreach (var districtLower in districtUpperChildrenNodeItmes)
										{
											if (districtLower.IsDummy)
											{
												continue;
											}
										
											if (targetIdItemList.Any(i => i.ItemId == districtLower.Payload.LocGovId))
											{
												districtLower.IsSelected = true;
											}
											else
											{
												districtLower.IsSelected = false;
											}
										}
									}
								}
								else
								{
									district.IsSelected = false;
								}
							}
							
							loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpper = loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.LastOrDefault();
							loadParam.SelectedDistrictByLegalUpperList = loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpperList.ToList();
							loadParam.SelectedDistrictByLegalUpper = loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpperList.LastOrDefault();
							// Same gathering as the 행정동 case, stored in the legal lower list and
							// value.
							var districtCheckedUpper = loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.Where(i => i.IsSelected);
							if (!districtCheckedUpper.IsNullOrEmpty())
							{
								var districtCheckedLower = districtCheckedUpper.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>().Where(i => i.IsSelected);
								if (!districtCheckedLower.IsNullOrEmpty())
								{
									var legalCodeInfo = districtCheckedLower.Select(i => i.Payload);
									loadParam.SelectedDistrictByLegalLowerList = legalCodeInfo.ToList();
									loadParam.SelectedDistrictByLegalLower = legalCodeInfo.LastOrDefault();
								}
							}
						}
						break;
						
						case ProjectProgressDetailItem.구경:
						{
							if (loadParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
							{
								this.MainVM.ToastAsync($"구경 목록이 없습니다! loadParam.QueryFilterBySuyonggaVM.CaliberTypeList is NULL!");
								return;
							}
							// Caliber entries named "-----" are skipped. The rest are matched by
							// comparing ID rows' ItemId with MeterCaliberNumber.
							foreach (var caliber in loadParam.QueryFilterBySuyonggaVM.CaliberTypeList)
							{
								if (caliber.MeterCaliberName == "-----")
								{
									continue;
								}
								
								if (targetIdItemList.Any(i => i.ItemId == caliber.MeterCaliberNumber))
								{
									caliber.IsSelected = true;
								}
								else
								{
									caliber.IsSelected = false;
								}
							}
							
							loadParam.QueryFilterBySuyonggaVM.SelectedCaliberType = loadParam.QueryFilterBySuyonggaVM.CaliberTypeList.LastOrDefault();
							loadParam.SelectedCaliberTypeList = loadParam.QueryFilterBySuyonggaVM.SelectedCaliberTypeList.ToList();
							loadParam.SelectedCaliberType = loadParam.QueryFilterBySuyonggaVM.SelectedCaliberTypeList.LastOrDefault();
						}
						break;
						
						case ProjectProgressDetailItem.업종:
						{
							if (loadParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
							{
								this.MainVM.ToastAsync($"업종 목록이 없습니다! loadParam.QueryFilterBySuyonggaVM.BusinessSectorList is NULL!");
								return;
							}
							// Business sectors are matched by code: the Code rows' ItemCode
							// against each entry's MstCode. Entries named "-----" are skipped.
							foreach (var businessSector in loadParam.QueryFilterBySuyonggaVM.BusinessSectorList)
							{
								if (businessSector.MstName == "-----")
								{
									continue;
								}
								
								if (targetCodeItemList.Any(i => i.ItemCode == businessSector.MstCode))
								{
									businessSector.IsSelected = true;
								}
								else
								{
									businessSector.IsSelected = false;
								}
							}
							
							loadParam.QueryFilterBySuyonggaVM.SelectedBusinessSector = loadParam.QueryFilterBySuyonggaVM.BusinessSectorList.LastOrDefault();
							loadParam.SelectedBusinessSectorList = loadParam.QueryFilterBySuyonggaVM.SelectedBusinessSectorList.ToList();
							loadParam.SelectedBusinessSector = loadParam.QueryFilterBySuyonggaVM.SelectedBusinessSectorList.LastOrDefault();
						}
						break;
						
						case ProjectProgressDetailItem.계량기잔여내구연한:
						{
							// 여러 값이 있을 경우 >= 최솟값, <= 최댓값으로 적용
							var targetExpirations = targetExpirationList.Select(i => (MeterDurability) i.ItemId).Order();

							// This case does not select list items. It builds a date range
							// anchored on today: each chosen bucket moves the end later, and the
							// first bucket met in the check order below fixes the start.
							loadParam.QueryFilterBySuyonggaVM.UseDate = true;
							// Start of today and end of today are the anchors for every bucket
							// bound below.
							DateTime theBeginningOfTheYear = DateTime.Today.StartOfDay();
							DateTime theEningOfTheYear = DateTime.Today.EndOfDay();
							
							// The Enum rows' ItemId values, cast to MeterDurability, are the
							// chosen buckets. With no Enum rows, a toast is shown and nothing is
							// opened.
							if (targetExpirations.IsNullOrEmpty())
							{
								this.MainVM.ToastAsync("계량기잔여내구연한 항목이 없습니다!");
								return;
							}
							else
							{
								// Both dates start as default(DateTime), which is earlier than
								// UnixEpoch. The "< UnixEpoch" tests therefore let only the first
								// matching bucket set the start. If none of the checked buckets is
								// present, both dates stay default.
								DateTime startDurabilityRange = default;
								DateTime endDurabilityRange = default;

								// EXCEED runs from UnixEpoch to the end of the day before today.
								if (targetExpirations.Contains(MeterDurability.EXCEED))
								{
									startDurabilityRange = DateTime.UnixEpoch;
									endDurabilityRange = theEningOfTheYear.AddDays(-1);
								}
								if (targetExpirations.Contains(MeterDurability.UNDER_1YEAR))
								{
									if (startDurabilityRange < DateTime.UnixEpoch)
										startDurabilityRange = theBeginningOfTheYear;
									endDurabilityRange = theEningOfTheYear.AddYears(1).AddDays(-1);
								}
								if (targetExpirations.Contains(MeterDurability.BETWEEN_1TO2))
								{
									if (startDurabilityRange < DateTime.UnixEpoch)
										startDurabilityRange = theBeginningOfTheYear.AddYears(1);
									endDurabilityRange = theEningOfTheYear.AddYears(2).AddDays(-1);
								}
								// Example on a day T with BETWEEN_2TO3 and BETWEEN_4TO5 chosen.
								// BETWEEN_2TO3 sets the start to T's start plus 2 years and the
								// end to T's end plus 3 years minus 1 day. BETWEEN_4TO5 keeps that
								// start and moves the end to T's end plus 5 years minus 1 day, so
								// the 3-to-4 span is covered too.
								if (targetExpirations.Contains(MeterDurability.BETWEEN_2TO3))
								{
									if (startDurabilityRange < DateTime.UnixEpoch)
										startDurabilityRange = theBeginningOfTheYear.AddYears(2);
									endDurabilityRange = theEningOfTheYear.AddYears(3).AddDays(-1);
								}
								if (targetExpirations.Contains(MeterDurability.BETWEEN_3TO4))
								{
									if (startDurabilityRange < DateTime.UnixEpoch)
										startDurabilityRange = theBeginningOfTheYear.AddYears(3);
									endDurabilityRange = theEningOfTheYear.AddYears(4).AddDays(-1);
								}
								if (targetExpirations.Contains(MeterDurability.BETWEEN_4TO5))
								{
									if (startDurabilityRange < DateTime.UnixEpoch)
										startDurabilityRange = theBeginningOfTheYear.AddYears(4);
									endDurabilityRange = theEningOfTheYear.AddYears(5).AddDays(-1);
								}
								if (targetExpirations.Contains(MeterDurability.BETWEEN_5TO6))
								{
									if (startDurabilityRange < DateTime.UnixEpoch)
										startDurabilityRange = theBeginningOfTheYear.AddYears(5);
									endDurabilityRange = theEningOfTheYear.AddYears(6).AddDays(-1);
								}
								if (targetExpirations.Contains(MeterDurability.BETWEEN_6TO7))
								{
									if (startDurabilityRange < DateTime.UnixEpoch)
										startDurabilityRange = theBeginningOfTheYear.AddYears(6);
									endDurabilityRange = theEningOfTheYear.AddYears(7).AddDays(-1);
								}
								if (targetExpirations.Contains(MeterDurability.BETWEEN_7TO8))
								{
									if (startDurabilityRange < DateTime.UnixEpoch)
										startDurabilityRange = theBeginningOfTheYear.AddYears(7);
									endDurabilityRange = theEningOfTheYear.AddYears(8).AddDays(-1);
								}
								
								// The range is written to both the filter view model and the
								// parameter's expiration fields, and UseExpirationDate is switched
								// on.
								loadParam.QueryFilterBySuyonggaVM.StartDate = startDurabilityRange;
								loadParam.QueryFilterBySuyonggaVM.EndDate = endDurabilityRange;


								loadParam.QueryFilterBySuyonggaVM.UseDate = true;
								loadParam.StartDateByExpiration = startDurabilityRange;
								loadParam.EndDateByExpiration = endDurabilityRange;
								loadParam.UseExpirationDate = true;
								

								// Count enumerates the bucket query again. When more than one
								// bucket was chosen, a toast says the range spans from the
								// earliest bucket to the latest.
								if (targetExpirations.Count() > 1)
								{
									this.MainVM.ToastAsync($"'선택한 내구연한의 가장최근/가장최종' 범위로 적용합니다");
								}
							}
						}
						break;
						
						case ProjectProgressDetailItem.계량기형식:
						{
							if (loadParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
							{
								this.MainVM.ToastAsync($"계량기형식 목록이 없습니다! loadParam.QueryFilterBySuyonggaVM.MeterUnitTypeList is NULL!");
								return;
							}
							// 개도사업이므로 스마트형식만 체크되어 있는 상태를 기본으로 셋팅하여 향후에는 제한되는 항목이 없도록 한다.
							loadParam.IsSmartMeterUnitTypeOnlyBySuyongga = false;
							// Meter unit types are matched by code (ItemCode against MstCode).
							// Entries named "-----" are skipped.
							foreach (var meterUnitType in loadParam.QueryFilterBySuyonggaVM.MeterUnitTypeList)
							{
								if (meterUnitType.MstName == "-----")
								{
									continue;
								}
								
								if (targetCodeItemList.Any(i => i.ItemCode == meterUnitType.MstCode))
								{
									meterUnitType.IsSelected = true;
								}
								else
								{
									meterUnitType.IsSelected = false;
								}
							}
							
							loadParam.QueryFilterBySuyonggaVM.SelectedMeterUnitType = loadParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.LastOrDefault();
							loadParam.SelectedMeterUnitTypeList = loadParam.QueryFilterBySuyonggaVM.SelectedMeterUnitTypeList.ToList();
							loadParam.SelectedMeterUnitType = loadParam.QueryFilterBySuyonggaVM.SelectedMeterUnitTypeList.LastOrDefault();
						}
						break;
					}
					// The faucet status is copied from the filter view model whichever case ran.
					loadParam.SelectedFaucetStatus = loadParam.QueryFilterBySuyonggaVM.SelectedFaucetStatus;

					// Navigation goes through the Overlay, and the parameter carries all the
					// filter state built above.
					await this.Overlay.RequestMenu(MenuType.사업별수용가등록관리_신규등록, loadParam: loadParam);
				}
				else
				{
					this.MainVM.ToastAsync($"loadParam.QueryFilterBySuyonggaVM is NULL!");
				}
			}
			else
			{
				this.MainVM.ToastAsync(Res.common_NoSelectedItems);
			}
			
		}
		catch (Exception e)
		{
			LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
		}
	}

	
	private bool CanExcelExport(object obj)
	{
		return true;
	}
	/// <summary>
	/// Asks for a save path; an empty or null path means the dialog was cancelled and nothing
	/// happens. Inside the progress wrapper it builds one string dictionary per detail row on a
	/// thread-pool thread, turns the list into a DataTable, and writes it as a paged Excel file.
	/// The rows are read from DetailStatusItemsVM when the background task runs.
	/// </summary>
	private async void OnExcelExport(object obj)
	{
		try
		{
			if (!CanExcelExport(obj))
			{
				return;
			}
			
			LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

			string filepath = UtilExcel.OpenExcelSaveDialog("설치현황종합정보_추진현황상세");
			if (string.IsNullOrEmpty(filepath))
			{
				return;
			}

			await this.RunActionInProgressAsync(async progress =>
			{
				LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

				progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
				
				DataTable dtToken = null;
				{
					var dics = new List<Dictionary<string, string>>();
					await Task.Run(() =>
					{
						foreach (var propItem in this.OverallByStatusDetail.DetailStatusItemsVM.Items.Select(c => c.Payload))
						{
							var dic = new Dictionary<string, string>();
					
							// FixColumnAdd fills the dictionary with the row's values for the
							// 설치현황종합정보 menu.
							ExcelConvertManager.FixColumnAdd(MenuType.설치현황종합정보, dic, propItem);

							dics.Add(dic);
						}
					});
					
					// The conversion runs only after the background loop has been awaited, so the
					// dictionary list is complete.
					dtToken = UtilExcel.ConvertToDataTable(dics);
				}

				UtilExcel.PagingExcelExport(filepath, "설치현황종합정보_추진현황상세", null, dtToken, true, false);

				progress?.Report($"{Res.common_Excel}: {Res.common_End}");
			});
		}
		catch (Exception e)
		{
			// Failures, including export errors, are only logged.
			LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
		}
	}
	#endregion

	#region < Public/Internal Methods >

	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}

	/// <summary>
	/// After the base load, resets the side panel's filter to a single-check 사업_단말기업체 tree, then
	/// restores this menu type's saved selection. If a restored project-company node exists, the
	/// first one is queried. Otherwise the first project-company grandchild of
	/// CustomerByCompanyNode is checked, made the selected item and queried. If neither exists,
	/// nothing is queried.
	/// </summary>
	public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
		await base.LoadAsync(loadParam, caller);

		if (this.SidePanelVM != null && this.SidePanelVM.TargetFilterVM != null)
		{
			// 선택항목 초기화
			if (this.SidePanelVM.TargetFilterVM.SelectedItem != null)
			{
				// The previous selection and the whole tree are unchecked so the restore starts
				// from a clean tree.
				this.SidePanelVM.TargetFilterVM.SelectedItem.AllNodeIsChecked(false);
				this.SidePanelVM.TargetFilterVM.SelectedItem = null;
			}
			this.SidePanelVM.TargetFilterVM.ResetAllCheckedState();
			this.SidePanelVM.TargetFilterVM.ExpandAllTreeItems(null, true);

			// The filter types are narrowed to 사업_단말기업체 only. The company node allows a single
			// check, which matches the handler's use of only the first checked node.
			this.SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();
			List<TargetFilterType> token1 = new List<TargetFilterType>() { TargetFilterType.사업_단말기업체 };
			this.SidePanelVM.TargetFilterVM.TargetFilterTypeList = token1;
			this.SidePanelVM.TargetFilterVM.AvailableFilterType = TargetFilterType.사업_단말기업체;
			this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType = TargetFilterType.사업_단말기업체;
			this.SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = true;
		}
		
		// Returns the restored filter type, checked items and available ids; only the checked
		// items are used here.
		var (tokenTargetFilterType, checkedItems, availableIds) = this.SidePanelVM.TargetFilterVM.RestoreSideFilterSelectionState(this.SidePanelVM, this.SelectedMenuType, this.MainVM);
		
		if (!checkedItems.IsNullOrEmpty())
		{
			var customerChildrenNodeItems = checkedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
			if (!customerChildrenNodeItems.IsNullOrEmpty())
			{
				var customerChildrenNode = customerChildrenNodeItems.FirstOrDefault();
				this.SelectedProjectId				= customerChildrenNode.Payload.ProjectId;
				this.SelectedProjectCompanyMapId	= customerChildrenNode.Payload.ProjectCompanyMapId;
				var queryParam = (this.SelectedProjectId, this.SelectedProjectCompanyMapId);
				await this.QueryAsync(queryParam);
			}
			else
			{
				if (this.SidePanelVM.TargetFilterVM.CustomerByCompanyNode != null)
				{
					var childItems = this.SidePanelVM.TargetFilterVM.CustomerByCompanyNode.ChildrenNodeItems;
					// Only grandchildren of CustomerByCompanyNode are searched for project-company
					// nodes.
					var grandChildItems = childItems.SelectMany(i => i.ChildrenNodeItems);
					var customerChildrenNodeItems2 = grandChildItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
					if (!customerChildrenNodeItems2.IsNullOrEmpty())
					{
						var customerChildrenNode = customerChildrenNodeItems2.FirstOrDefault();
						// The node is checked, refreshed and set as SelectedItem, so the tree
						// shows the automatic choice before the query runs.
						customerChildrenNode.IsChecked = true;
						customerChildrenNode.RefreshTree();
						this.SidePanelVM.TargetFilterVM.SelectedItem = customerChildrenNode;
						
						this.SelectedProjectId				= customerChildrenNode.Payload.ProjectId;
						this.SelectedProjectCompanyMapId	= customerChildrenNode.Payload.ProjectCompanyMapId;
						var queryParam = (this.SelectedProjectId, this.SelectedProjectCompanyMapId);
						await this.QueryAsync(queryParam);
					}
				}
			}
		}
		else
		{
			if (this.SidePanelVM.TargetFilterVM.CustomerByCompanyNode != null)
			{
				var childItems = this.SidePanelVM.TargetFilterVM.CustomerByCompanyNode.ChildrenNodeItems;
				var grandChildItems = childItems.SelectMany(i => i.ChildrenNodeItems);
				var customerChildrenNodeItems2 = grandChildItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
				if (!customerChildrenNodeItems2.IsNullOrEmpty())
				{
					var customerChildrenNode = customerChildrenNodeItems2.FirstOrDefault();
					customerChildrenNode.IsChecked = true;
					customerChildrenNode.RefreshTree();
					this.SidePanelVM.TargetFilterVM.SelectedItem = customerChildrenNode;
					// In this branch the checked count and the display-name list are also set by
					// hand for the automatic choice.
					this.SidePanelVM.TargetFilterVM.CheckedItemsCount = 1;
					this.SidePanelVM.TargetFilterVM.CheckedItemsDisplayNameList = new List<string>() { customerChildrenNode.DisplayName };

					this.SelectedProjectId				= customerChildrenNode.Payload.ProjectId;
					this.SelectedProjectCompanyMapId	= customerChildrenNode.Payload.ProjectCompanyMapId;
					var queryParam = (this.SelectedProjectId, this.SelectedProjectCompanyMapId);
					await this.QueryAsync(queryParam);
				}
			}
		}

		// LogStr is cleared once loading is done.
		this.LogStr = "";
	}

	public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
		// The stored LoadParam is passed instead of the argument.
		await base.ReLoadAsync(this.LoadParam, caller);
	}
		
	public override void ResetVM([CallerMemberName] string caller = "")
	{
		base.ResetVM(caller);
	}

	/// <summary>
	/// Registers for reload requests. Only messages whose TargetList contains 설치현황종합정보 trigger a
	/// re-query, using the currently selected ids; if nothing was selected yet those ids are (0,
	/// 0). Destroyed removes the subscription.
	/// </summary>
	public override void InitMessaging([CallerMemberName] string caller = "")
	{
		base.InitMessaging(caller);

		this.MessagingService = MessagingManager.Instance;

		// 상위에서 요청하는 데이터 재조회 요청 메시지 처리
		this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
		{
			LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

			if (message != null && message.TargetList.Contains(MenuType.설치현황종합정보))
			{
				var loadParam = (this.SelectedProjectId, this.SelectedProjectCompanyMapId);
				await this.QueryAsync(loadParam);
			}
		});
	}


	/// <summary>
	/// The base teardown runs first, then every subscription of this message type held by this
	/// instance is removed.
	/// </summary>
	public override void Destroyed()
	{
		base.Destroyed();

		// 메시징 구독 제거
		this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
	}
	

	/// <summary>
	/// loadParam must be a two-element tuple of ints (project id, project-company map id); anything
	/// else is logged and shown as an alert. On a match it sets the selected ids, loads project
	/// content into the summary, then install status into a new overview object, and shows any
	/// collected error text in an alert. IsBusy is cleared and LogStr reset in finally, so each
	/// call starts with empty log text.
	/// </summary>
	public async Task QueryAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
		try
		{
			IsBusy = true;

			string errorLog = null;
			string errorLog2 = null;

			
			await this.MainVM.RunActionInProgressAsync(async progress =>
			{
				LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

				progress?.Report($"{Res.common_Begin}");
				
				
				// The ITuple pattern checks length and element types. (12, 34) gives project 12
				// and map 34; a three-element tuple or (12, "x") goes to the else branch.
				if (loadParam is ITuple param && param.Length == 2 &&
				    param[0] is int processId &&
				    param[1] is int processComapnyMapId)
				{
					this.SelectedProjectId = processId;
					this.SelectedProjectCompanyMapId = processComapnyMapId;
					
					progress?.Report("사업내용 조회");
					var projectContentIndoQueryResult = await this.MainVM.FundamentalDataQueryProjectContent(this.SelectedProjectId, 0);
					var runResult = projectContentIndoQueryResult.QueryResult;
					if (runResult.IsSuccess)
					{
						this.ProjectInfoSummaryVM.ProjectContentInfo = projectContentIndoQueryResult.ResultData;
						if (this.ProjectInfoSummaryVM.ProjectContentInfo == null)
						{
							// A successful query with no data throws. The exception leaves the
							// lambda before the install-status query runs, and the exception is
							// logged.
							throw new NullReferenceException(nameof(projectContentIndoQueryResult.ResultData));
						}
						
						// Counts are converted to double and paired by index with labels and with
						// brushes looked up in application resources. FindResource throws if one
						// of these keys is missing.
						var contractCount		= (double)this.ProjectInfoSummaryVM.ProjectContentInfo.ContractCount;
						var registeredCount		= (double)this.ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.RegisteredCount;
						var installedCount		= (double)this.ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.Installed.Count;

						var graphValues = new List<double>
						{
							contractCount,
							registeredCount,
							installedCount
						};
						var graphLabels = new List<string>
						{
							Res.common_Contract,
							Res.common_Register,
							Res.common_Install
						};
						var graphItemBackgroundBrushs = new List<Brush>
						{
							(Brush)App.Current.FindResource("ProjectTargetItemNormalBackgroundBrush"),
							(Brush)App.Current.FindResource("RegisterItemNormalBackgroundBrush"),
							(Brush)App.Current.FindResource("InstallDoneItemNormalBackgroundBrush"),
						};

						// The company list inside the project content feeds the summary's
						// remote-unit company list.
						this.ProjectInfoSummaryVM.RemoteUnitCompanyInfoListVM.LoadData(this.ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayInfoList);
					}
					else
					{
						// On failure the error text combines the query's ErrorLog with the result
						// code, error-code display and reason.
						errorLog = projectContentIndoQueryResult.ErrorLog;
						if (string.IsNullOrWhiteSpace(errorLog))
						{
							errorLog += $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
						}
						else
						{
							errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
						}
					}
					
					// 추진현황 상세
					{
						progress?.Report("추진현황 상세 조회");
					}

					// 설치현황종합정보
					{
						progress?.Report("설치현황종합정보 조회");
						// On success the result object replaces OverallByStatusOverview entirely.
						// Ids and link flags are then written onto the new instance, but only when
						// its InstallStatusInfoSummary is not null.
						var installStatusQueryResult = await this.MainVM.OverallDataQueryInstallStatus(this.SelectedProjectId, this.SelectedProjectCompanyMapId, false);
						runResult = installStatusQueryResult.QueryResult;
						if (runResult.IsSuccess)
						{
							this.OverallByStatusOverview = installStatusQueryResult.ResultData;
							if (this.OverallByStatusOverview.InstallStatusInfoSummary != null)
							{
								this.OverallByStatusOverview.InstallStatusInfoSummary.IsRegisterSuyonggaLinkEnabled = true;
								this.OverallByStatusOverview.InstallStatusInfoSummary.IsInstallStatusDetailLinkEnabled = true;
								this.OverallByStatusOverview.InstallStatusInfoSummary.SelectedProjectId = this.SelectedProjectId;
								this.OverallByStatusOverview.InstallStatusInfoSummary.SelectedProjectCompanyMapId = this.SelectedProjectCompanyMapId;
								this.OverallByStatusOverview.SelectedProjectId = this.SelectedProjectId;
								this.OverallByStatusOverview.SelectedProjectCompanyMapId = this.SelectedProjectCompanyMapId;
							}
						}
						else
						{
							// Second error text, built the same way from the install-status
							// result.
							errorLog2 = installStatusQueryResult.ErrorLog;
							if (string.IsNullOrWhiteSpace(errorLog2))
							{
								errorLog2 += $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
							}
							else
							{
								errorLog2 += $"\r\n---------------\r\n{errorLog2}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
							}
						}
					}

					// LogStr takes errorLog when it is non-blank, and errorLog2 is then appended
					// on a new line; if LogStr is still blank it takes errorLog2. An alert appears
					// only when the combined text is not blank.
					if (!string.IsNullOrWhiteSpace(errorLog))
					{
						this.LogStr = errorLog ?? "";
					}
					if (!string.IsNullOrWhiteSpace(this.LogStr))
					{
						this.LogStr += $"\r\n{errorLog2}";
					}
					else
					{
						this.LogStr = errorLog2 ?? "";
					}
					
					if (!string.IsNullOrWhiteSpace(this.LogStr))
					{
						DialogManager.Alert(this.Overlay, this.LogStr);
					}
				}
				else
				{
					// Type mismatch or null: the message is logged and the alert is posted through
					// BeginInvoke instead of being shown directly.
					this.LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
					LogUtil.AddLog(this.LogStr, LogType.ERROR);
					this.BeginInvoke(() =>
					{
						DialogManager.Alert(this.Overlay, LogStr);
					});
				}

				progress?.Report($"{Res.common_End}");
			}, Res.common_OnQuery);                
		}
		catch (Exception e)
		{
			// IsBusy is cleared here and again in finally, which runs in every case.
			LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
			
			IsBusy = false;
		}
		finally
		{
			this.LogStr = "";
			
			IsBusy = false;
		}
	}
	

	
	/// <summary>
	/// Fetches progress-detail rows for one breakdown (detailItemType, default 사업소) and the given
	/// ids into OverallByStatusDetail.ProgressStatusDetailInfoList. A failed query sets the list to
	/// empty and alerts with the query's ErrorLog. A successful but empty result only records
	/// errorLog, with no alert.
	/// </summary>
	public async Task QueryProgressDetailAsync(int projectId, int projectCompanyMapId, ProjectProgressDetailItem detailItemType = ProjectProgressDetailItem.사업소, object loadParam = null, [CallerMemberName] string caller = "")
	{
		string errorLog;
		bool hasError;
		
		try
		{
			IsBusy = true;

			// hasError and errorLog are set inside the lambda and read after it finishes, which is
			// why they are declared outside it.
			hasError = false;
			
			errorLog = null;
			
			
			await this.MainVM.RunActionInProgressAsync(async progress =>
			{
				progress?.Report($"{Res.common_Begin}");
				
				
				var dataQueryResult = await this.MainVM.OverallDataQueryProjectProgressByProgressDetail(detailItemType, projectId, projectCompanyMapId);
				var runResult = dataQueryResult.QueryResult;
				var statusDetailInfoList = dataQueryResult.ResultData;
				errorLog = dataQueryResult.ErrorLog;
				if (runResult.IsSuccess)
				{
					// A successful query without a detail view model sets hasError, so the message
					// below is shown to the user.
					if (this.OverallByStatusDetail == null)
					{
						errorLog = $"Query Success But, OverallByStatusDetail.ProgressStatusDetailInfoList is NULL or EMPTY";
						LogUtil.AddLog(errorLog, LogType.ERROR);
						hasError = true;
					}
					else
					{
						this.OverallByStatusDetail.ProgressStatusDetailInfoList = statusDetailInfoList;
						if (this.OverallByStatusDetail.ProgressStatusDetailInfoList.IsNullOrEmpty())
						{
							errorLog = $"Query Success But, OverallByStatusDetail.ProgressStatusDetailInfoList is NULL or EMPTY";
						}
					}
				}
				else
				{
					// On failure the list becomes empty rather than keeping the previous rows.
					this.OverallByStatusDetail.ProgressStatusDetailInfoList = Enumerable.Empty<ProjectProgressStatusDetailInfo>();
					hasError = true;
				}

				progress?.Report($"{Res.common_End}");
			}, Res.common_OnQuery);
			
			// The alert is posted through BeginInvoke only after the progress action has
			// completed.
			if (hasError)
			{
				this.BeginInvoke(() =>
				{
					DialogManager.Alert(this.Overlay, errorLog);
				});
			}
			
			// IsBusy is cleared here on the normal path and in the catch on failure.
			IsBusy = false;
		}
		catch (Exception e)
		{
			LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
			
			IsBusy = false;
		}
	}
	#endregion

	#region Private/Protected Methods

	/// <summary>
	/// Clears IsSelected on every filter list except the one matching remainFilter, so only that
	/// filter carries selections into the parameter. DivisionList is never cleared by any case.
	/// Only upper district nodes are cleared; their children keep their state. Null or empty lists
	/// are skipped, and a value with no case clears nothing.
	/// </summary>
	private void ResetFiltersExcpet(ProjectProgressDetailItem remainFilter, SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel targetParam)
	{
		switch (remainFilter)
		{
			case ProjectProgressDetailItem.사업소:
			{
				// 본부는 본부만 '계량기형식, 계량기잔여내구연한, 행정동, 법정동, 구경, 업종, 검침원' OFF 함
				if (!targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
				{
					// 사업소 keeps divisions and clears blocks, meter men, districts, calibers,
					// business sectors and meter unit types.
					targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => i.IsSelected = false);
				}
			} 
			break;
				
			case ProjectProgressDetailItem.블록:
			{
				// 블록 목록의 선택 항목초기화는 검침원,  '계량기형식, 계량기잔여내구연한, 행정동, 법정동, 구경, 업종' OFF 함
				if (!targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
				{
					// 블록 keeps blocks and divisions and clears the other lists.
					targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => i.IsSelected = false);
				}
			} 
			break;
			
			case ProjectProgressDetailItem.검침원:
			{
				// 검침원은 '계량기형식, 계량기잔여내구연한, 행정동, 법정동, 구경, 업종' OFF 함
				if (!targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
				{
					// 검침원 keeps meter men and divisions and clears blocks, districts, calibers,
					// business sectors and meter unit types.
					targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => i.IsSelected = false);
				}
			} 
			break;
			
			
			case ProjectProgressDetailItem.행정동:
			{
				// 행정동은 '계량기형식, 계량기잔여내구연한, 업종' OFF 함
				if (!targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
				{
					// 행정동 keeps districts and divisions and clears blocks, meter men, calibers,
					// business sectors and meter unit types.
					targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => i.IsSelected = false);
				}
			} 
			break;
				
			case ProjectProgressDetailItem.법정동:
			{
				// 법정동은 '계량기형식, 계량기잔여내구연한, 행정동, 업종' OFF 함
				if (!targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
				{
					// 법정동 clears the same lists as 행정동, leaving districts and divisions.
					targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => i.IsSelected = false);
				}
			} 
			break;
			
			case ProjectProgressDetailItem.구경:
			{
				// 구경은 '계량기형식, 계량기잔여내구연한, 행정동, 법정동, 업종' OFF 함
				if (!targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
				{
					// 구경 keeps calibers and divisions and clears the rest.
					targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => i.IsSelected = false);
				}
			} 
			break;
			
			case ProjectProgressDetailItem.업종:
			{
				// 업종은 '계량기형식, 계량기잔여내구연한, 행정동, 법정동, 구경' OFF 함
				if (!targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
				{
					// 업종 keeps business sectors and divisions and clears the rest.
					targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => i.IsSelected = false);
				}
			} 
			break;
			
			case ProjectProgressDetailItem.계량기잔여내구연한:
			{
				// 계량기잔여내구연한은 '계량기형식, 행정동, 법정동, 구경, 업종' OFF 함
				if (!targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
				{
					// 계량기잔여내구연한 has no list of its own, so every list here except divisions is
					// cleared.
					targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => i.IsSelected = false);
				}
			} 
			break;
				
			case ProjectProgressDetailItem.계량기형식:
			{
				// 계량기형식은 '계량기잔여내구연한, 행정동, 법정동, 구경, 업종' OFF 함
				if (!targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
				{
					// 계량기형식 keeps meter unit types and divisions and clears the rest.
					targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}

				if (!targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => i.IsSelected = false);
				}
				
				if (!targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
				{
					targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => i.IsSelected = false);
				}
			} 
			break;
		}
	}

	#endregion
}
