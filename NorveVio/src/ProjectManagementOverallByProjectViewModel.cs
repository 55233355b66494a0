/*
 * Builds the by-project page of the project management overview: a list of projects the user
 * checks, four chart panels, subtotal figures and a map layer. The constructor creates the list
 * view model, hooks its load, selection and check events, and registers the four chart panels in a
 * fixed order. Checking items only raises IsSelectedItemsChanged. Nothing is recomputed until
 * ApplySelectionItemsCommand runs OnApplySelectionItems. That method sums the checked projects
 * into the subtotals, merges their status lists into chart rows, derives communication rate
 * changes, and pushes the results to the panels and MapVM.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio
{
	public class ProjectManagementOverallByProjectViewModel : ProjectManagementOverallByBaseViewModel
	{
		/// <summary>
		/// Backing field for ItemsVM. It is created once in the constructor and is the only source
		/// of checked projects that OnApplySelectionItems reads.
		/// </summary>
		private ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProjectDtoViewModel> _itemsVM;

		private RelayCommand<object> _applySelectionItemsCommand;

		public ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProjectDtoViewModel> ItemsVM
		{
			get
			{
				return _itemsVM;
			}
			set
			{
				SetProperty(ref _itemsVM, value, "ItemsVM");
			}
		}

		/// <summary>
		/// Created lazily on first access and then reused. The same predicate used here is checked
		/// again inside OnApplySelectionItems.
		/// </summary>
		public ICommand ApplySelectionItemsCommand => _applySelectionItemsCommand ?? (_applySelectionItemsCommand = new RelayCommand<object>(OnApplySelectionItems, CanApplySelectionItems));

		public ProjectManagementOverallByProjectViewModel(ViewModelBase parentViewModel = null)
			: base(parentViewModel)
		{
			base.WhoAmI = "사업관리종합정보: 사업구분  VM";
			// A list model is built and wired only when none exists yet. This keeps the event
			// handlers from being attached twice to the same instance.
			if (ItemsVM == null)
			{
				ItemsVM = new ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProjectDtoViewModel>(this)
				{
					IsTitleVisible = false,
					IsPaginationEnabled = false,
					GetItemDisplayNameDelegate = (ProjectManagementOverallByProjectDtoViewModel item) => item.ProjectName,
					GetItemCategoryDelegate = (ProjectManagementOverallByProjectDtoViewModel item) => "" + item.ProjectId
				};
				// Initialised before the event handlers below are attached.
				ItemsVM.InitiaizeVM();
				ItemsVM.ItemsLoaded += delegate
				{
					// Reports the row count and the state of AttachedData in PaginationInfo after
					// each load.
					LogUtil.AddLog("ItemsLoaded / " + ItemsVM.SelectionMode + " /  ThreadId=" + Thread.CurrentThread.ManagedThreadId + " / IsBackground=" + Thread.CurrentThread.IsBackground);
					if (ItemsVM != null)
					{
						int count = ItemsVM.Items.Count();
						if (ItemsVM.PageQueryDelegateParameter != null)
						{
							_ = ItemsVM.PageQueryDelegateParameter;
						}
						ItemsVM.Items.IsNullOrEmpty();
						ItemsVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {((ItemsVM.AttachedData != null) ? "AttachedData" : null)} ";
					}
				};
				ItemsVM.ItemSelectionChanged += delegate(object sender, ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProjectDtoViewModel>.ItemSelectionChangedEventArgs e)
				{
					// The handler shows the first selected row as "name/id" in PaginationInfo. If
					// the selection is empty, PaginationInfo is left unchanged.
					BeginInvoke(delegate
					{
						LogUtil.AddLog("ItemSelectionChanged / " + ItemsVM.SelectionMode + " / " + e.Items.Count() + " / ManagedThreadId=" + Thread.CurrentThread.ManagedThreadId + "  / IsBackground=" + Thread.CurrentThread.IsBackground);
						SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> selectableItemViewModel = e.Items.FirstOrDefault();
						if (selectableItemViewModel != null)
						{
							ItemsVM.PaginationInfo = $"{selectableItemViewModel.Payload.ProjectName}/{selectableItemViewModel.Payload.ProjectId}";
						}
					});
				};
				ItemsVM.ItemCheckedChanged += delegate(object sender, ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProjectDtoViewModel>.ItemSelectionChangedEventArgs e)
				{
					// A check change only marks the selection as dirty. Charts and subtotals stay
					// stale until the apply command runs, which clears the flag again.
					Invoke(delegate
					{
						LogUtil.AddLog("ItemCheckedChanged / " + e.Items.Count() + " / ManagedThreadId=" + Thread.CurrentThread.ManagedThreadId + "  / IsBackground=" + Thread.CurrentThread.IsBackground);
						IsSelectedItemsChanged = true;
					});
				};
				ItemsVM.SelectedCellCollectionChanged += delegate(object sender, ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProjectDtoViewModel>.CellSelectionChangedEventArgs e)
				{
					BeginInvoke(delegate
					{
						LogUtil.AddLog("SelectedCellCollectionChanged / " + ItemsVM.SelectionMode + " / " + e.Cells.Count() + " / ManagedThreadId=" + Thread.CurrentThread.ManagedThreadId + "  / IsBackground=" + Thread.CurrentThread.IsBackground);
					});
				};
			}
			if (base.ChartItemList == null)
			{
				base.ChartItemList = new List<ChartItemPanelViewModel>();
			}
			// The list is cleared before the four panels are added. OnApplySelectionItems reads
			// the panels by position: 0 is remote unit company, 1 is communication type, 2 is
			// protocol and 3 is communication status. Reordering or inserting panels here breaks
			// that mapping.
			base.ChartItemList.Clear();
			List<string> list = new List<string>
			{
				Res.common_RemoteUnitCompanyName,
				Res.common_OperationCount ?? "",
				Res.common_ContractCount ?? ""
			};
			ChartItemPanelViewModel chartItemPanelViewModel = new ChartItemPanelViewModel(isChangeDiffType: false, this, SeriseChartDataType.NONE)
			{
				Title = Res.common_RemoteUnitCompany,
				ChartItemColumnLabelList = list,
				IsValue2Visible = true
			};
			base.ChartItemList.Add(chartItemPanelViewModel);
			list = new List<string>
			{
				Res.common_CommTypeName,
				Res.common_OperationCount ?? "",
				"준공 수량"
			};
			chartItemPanelViewModel = new ChartItemPanelViewModel(isChangeDiffType: false, this, SeriseChartDataType.NONE)
			{
				Title = Res.common_CommunicationType,
				ChartItemColumnLabelList = list,
				IsValue2Visible = true
			};
			base.ChartItemList.Add(chartItemPanelViewModel);
			list = new List<string>
			{
				Res.common_ProtocolName,
				Res.common_OperationCount ?? "",
				"준공 수량"
			};
			chartItemPanelViewModel = new ChartItemPanelViewModel(isChangeDiffType: false, this, SeriseChartDataType.NONE)
			{
				Title = Res.common_Protocol,
				ChartItemColumnLabelList = list,
				IsValue2Visible = true
			};
			base.ChartItemList.Add(chartItemPanelViewModel);
			list = new List<string>
			{
				Res.common_ReceiveRate,
				Res.common_MeterRate ?? "",
				Res.common_CommunicationRate ?? "",
				Res.common_Ratio ?? ""
			};
			// Unlike the first three panels, the status panel uses the COMM_STATUS_OLDNEW data
			// type with IsChangeDiffType on and the graph form off. It is filled with rate change
			// rows rather than grouped counts.
			chartItemPanelViewModel = new ChartItemPanelViewModel(isChangeDiffType: false, this, SeriseChartDataType.COMM_STATUS_OLDNEW)
			{
				Title = Res.common_CommunicationStatus,
				ChartItemColumnLabelList = list,
				IsChangeDiffType = true,
				IsGraphFormEnabled = false
			};
			base.ChartItemList.Add(chartItemPanelViewModel);
			// A freshly built view model starts with no pending selection change.
			IsSelectedItemsChanged = false;
		}

		/// <summary>
		/// Always returns true, so the apply command is always enabled.
		/// </summary>
		private bool CanApplySelectionItems(object obj)
		{
			return true;
		}

		private void OnApplySelectionItems(object obj)
		{
			try
			{
				// With the predicate above, this guard never returns early.
				if (!CanApplySelectionItems(obj))
				{
					return;
				}
				// Each subtotal is a sum over the checked projects only. If nothing is checked,
				// every subtotal becomes 0.
				ProjectBudgetSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> i) => i.Payload.ContractBudget.BudgetCost);
				ContractCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> i) => i.Payload.ContractCount);
				InstallCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> i) => i.Payload.InstallCount);
				OperationCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> i) => i.Payload.OperationCount);
				ItemsVM.PaginationInfo = (from i in ItemsVM.CheckedItems
					select i.Payload.ProjectName).AggregatedPrint(false, ",", 1, "항목");
				LogUtil.AddLog(string.Concat("ManagedThreadId=", Thread.CurrentThread.ManagedThreadId, "  / IsBackground=", Thread.CurrentThread.IsBackground));
				// Subtotals are already written at this point. If the chart list is missing, only
				// the chart and map updates are skipped.
				if (base.ChartItemList != null)
				{
					// The list is indexed directly, so it must hold at least four panels. Fewer
					// panels throw, and the exception ends in the catch below.
					ChartItemPanelViewModel chartItemPanelViewModel = base.ChartItemList[0];
					ChartItemPanelViewModel chartItemPanelViewModel2 = base.ChartItemList[1];
					ChartItemPanelViewModel chartItemPanelViewModel3 = base.ChartItemList[2];
					ChartItemPanelViewModel chartItemPanelViewModel4 = base.ChartItemList[3];
					if (chartItemPanelViewModel == null || chartItemPanelViewModel2 == null || chartItemPanelViewModel3 == null || chartItemPanelViewModel4 == null)
					{
						LogUtil.AddLog("ChartItemList has Null Item", LogType.ERROR);
						return;
					}
					// Rows are grouped by the pair of ItemType and ItemName across all checked
					// projects. Cnt1 and Cnt2 are summed and Per1 is averaged per group, so two
					// projects reporting the same company merge into one bar. Averaging Per1 keeps
					// the rate a percentage. The query is deferred, so it runs when AddRange
					// enumerates it.
					IEnumerable<LabelValueRatioChangedDiffItemViewModel> enumerable = (from g in from i in ItemsVM.CheckedItems.SelectMany((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> i) => i.Payload.RemoteUnitCompanyStatusList)
							group i by new
							{
								ItemType = i.ItemType,
								ItemName = i.ItemName
							}
						select new LabelValueRatioChangedDiffItemViewModel(g.Key.ItemName, $"{g.Sum((ItemStatusInfo i) => i.Cnt1)}", g.Average((ItemStatusInfo i) => i.Per1), true, "", $"{g.Sum((ItemStatusInfo i) => i.Cnt2)}", 0.0, "", 0.0, g.Sum((ItemStatusInfo i) => i.Cnt1), g.Sum((ItemStatusInfo i) => i.Cnt2), "", "%", false, false, false, true, false));
					// A fresh collection is handed to the panel, not the existing one edited. For
					// example, a group with Cnt1 values 3 and 5 and Per1 values 40 and 60 becomes
					// one row with count 8 and rate 50.
					ObservableCollection<LabelValueRatioChangedDiffItemViewModel> observableCollection = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
					if (enumerable != null)
					{
						observableCollection.AddRange(enumerable);
					}
					// Communication type rows merge across projects by ItemType and ItemName, the
					// same way as the remote unit company rows.
					IEnumerable<LabelValueRatioChangedDiffItemViewModel> enumerable2 = from g in from i in ItemsVM.CheckedItems.SelectMany((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> i) => i.Payload.CommunicationTypeStatusList)
							group i by new
							{
								ItemType = i.ItemType,
								ItemName = i.ItemName
							}
						select new LabelValueRatioChangedDiffItemViewModel(g.Key.ItemName, $"{g.Sum((ItemStatusInfo i) => i.Cnt1)}", g.Average((ItemStatusInfo i) => i.Per1), true, "", $"{g.Sum((ItemStatusInfo i) => i.Cnt2)}", 0.0, "", 0.0, g.Sum((ItemStatusInfo i) => i.Cnt1), g.Sum((ItemStatusInfo i) => i.Cnt2), "", "%", false, false, false, true, false);
					ObservableCollection<LabelValueRatioChangedDiffItemViewModel> observableCollection2 = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
					if (enumerable2 != null)
					{
						observableCollection2.AddRange(enumerable2);
					}
					// Protocol rows use the same grouping and aggregation again, so a protocol
					// reported by several checked projects appears once.
					IEnumerable<LabelValueRatioChangedDiffItemViewModel> enumerable3 = from g in from i in ItemsVM.CheckedItems.SelectMany((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> i) => i.Payload.ProtocolTypeStatusList)
							group i by new
							{
								ItemType = i.ItemType,
								ItemName = i.ItemName
							}
						select new LabelValueRatioChangedDiffItemViewModel(g.Key.ItemName, $"{g.Sum((ItemStatusInfo i) => i.Cnt1)}", g.Average((ItemStatusInfo i) => i.Per1), true, "", $"{g.Sum((ItemStatusInfo i) => i.Cnt2)}", 0.0, "", 0.0, g.Sum((ItemStatusInfo i) => i.Cnt1), g.Sum((ItemStatusInfo i) => i.Cnt2), "", "%", false, false, false, true, false);
					ObservableCollection<LabelValueRatioChangedDiffItemViewModel> observableCollection3 = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
					if (enumerable3 != null)
					{
						observableCollection3.AddRange(enumerable3);
					}
					// This collection ends up holding six rows. The first three carry the change
					// between two rate sets, and the last three carry the earlier rates.
					ObservableCollection<LabelValueRatioChangedDiffItemViewModel> ChartCommStatusList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
					double num = 0.0;
					double num2 = 0.0;
					double num3 = 0.0;
					// Each checked project's CommunicationStatusList is read by position 0 to 5,
					// so it must have at least six entries. Each rate is the summed Cnt1 over the
					// summed Cnt2, times 100. The rate is 0 when the summed Cnt1 is 0.
					double num4 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[0]).Sum((ItemStatusInfo c) => c.Cnt1);
					double num5 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[0]).Sum((ItemStatusInfo c) => c.Cnt2);
					double num6 = ((num4 == 0.0) ? 0.0 : (num4 / num5 * 100.0));
					double num7 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[1]).Sum((ItemStatusInfo c) => c.Cnt1);
					double num8 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[1]).Sum((ItemStatusInfo c) => c.Cnt2);
					double num9 = ((num7 == 0.0) ? 0.0 : (num7 / num8 * 100.0));
					double num10 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[2]).Sum((ItemStatusInfo c) => c.Cnt1);
					double num11 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[2]).Sum((ItemStatusInfo c) => c.Cnt2);
					double num12 = ((num10 == 0.0) ? 0.0 : (num10 / num11 * 100.0));
					double num13 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[3]).Sum((ItemStatusInfo c) => c.Cnt1);
					double num14 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[3]).Sum((ItemStatusInfo c) => c.Cnt2);
					double num15 = ((num13 == 0.0) ? 0.0 : (num13 / num14 * 100.0));
					double num16 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[4]).Sum((ItemStatusInfo c) => c.Cnt1);
					double num17 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[4]).Sum((ItemStatusInfo c) => c.Cnt2);
					double num18 = ((num16 == 0.0) ? 0.0 : (num16 / num17 * 100.0));
					double num19 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[5]).Sum((ItemStatusInfo c) => c.Cnt1);
					double num20 = ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> c) => c.Payload.CommunicationStatusList.ToList()[5]).Sum((ItemStatusInfo c) => c.Cnt2);
					double num21 = ((num19 == 0.0) ? 0.0 : (num19 / num20 * 100.0));
					// Positions 3 to 5 are compared against positions 0 to 2. The 수신율 row pairs 4
					// with 1, the 검침율 row pairs 5 with 2, and the 통신율 row pairs 3 with 0. Example:
					// Cnt1/Cnt2 sums of 80/100 at position 1 and 90/100 at position 4 give rates
					// 80 and 90, so the change is +10.
					num2 = num18 - num9;
					num = num15 - num6;
					num3 = num21 - num12;
					// The direction flag is true for a rise, false for a fall and null for no
					// change. The difference is stored as an absolute value beside the newer rate.
					// In the example, this row gets direction up, difference 10 and value 90.
					ChartCommStatusList.Add(new LabelValueRatioChangedDiffItemViewModel("수신율", "", 0.0, (num2 != 0.0) ? new bool?(num2 > 0.0) : null, "", "", 0.0, "", Math.Abs(num2), num18, null, "%", "%", false, false, false, true, false));
					ChartCommStatusList.Add(new LabelValueRatioChangedDiffItemViewModel("검침율", "", 0.0, (num3 != 0.0) ? new bool?(num3 > 0.0) : null, "", "", 0.0, "", Math.Abs(num3), num21, null, "%", "%", false, false, false, true, false));
					ChartCommStatusList.Add(new LabelValueRatioChangedDiffItemViewModel("통신율", "", 0.0, (num != 0.0) ? new bool?(num > 0.0) : null, "", "", 0.0, "", Math.Abs(num), num15, null, "%", "%", false, false, false, true, false));
					ObservableCollection<LabelValueRatioChangedDiffItemViewModel> LabelForCommStat = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
					// Copies only the three change rows added so far. This happens before the rows
					// holding the earlier rates are appended, so ChartItems gets three rows while
					// CommChartItems gets all six.
					LabelForCommStat.AddRange(ChartCommStatusList);
					// These rows hold the earlier rates (positions 0 to 2) with no direction. They
					// reuse the same absolute differences as the rows above.
					ChartCommStatusList.Add(new LabelValueRatioChangedDiffItemViewModel("수신율", "", 0.0, null, "", "", 0.0, "", Math.Abs(num2), num9, null, "%", "%", false, false, false, true, false));
					ChartCommStatusList.Add(new LabelValueRatioChangedDiffItemViewModel("검침율", "", 0.0, null, "", "", 0.0, "", Math.Abs(num3), num12, null, "%", "%", false, false, false, true, false));
					ChartCommStatusList.Add(new LabelValueRatioChangedDiffItemViewModel("통신율", "", 0.0, null, "", "", 0.0, "", Math.Abs(num), num6, null, "%", "%", false, false, false, true, false));
					// Panel and map assignments are passed to BeginInvoke rather than made inline.
					// The lambda captures the collections built above.
					BeginInvoke(delegate
					{
						// These null checks on the deferred queries never fail, so all three
						// grouped panels are assigned.
						if (enumerable != null)
						{
							chartItemPanelViewModel.ChartItems = observableCollection;
						}
						if (enumerable2 != null)
						{
							chartItemPanelViewModel2.ChartItems = observableCollection2;
						}
						if (enumerable3 != null)
						{
							chartItemPanelViewModel3.ChartItems = observableCollection3;
						}
						// The base date label shows the start of the previous day, formatted as
						// yyyy-MM-dd.
						DateTime t = DateTime.Now.StartOfDay().AddDays(-1.0);
						chartItemPanelViewModel4.ChartLabel = Res.common_BaseDate + ": " + t.ToString("yyyy-MM-dd");
						chartItemPanelViewModel4.ChartItems = LabelForCommStat;
						chartItemPanelViewModel4.CommChartItems = ChartCommStatusList;
						chartItemPanelViewModel4.ShowLegend = false;
						// Each checked project is wrapped as a checked map item with its project
						// name, its payload and its project id. The wrapped list replaces the
						// items the map displays, and then the layer is refreshed.
						IEnumerable<SelectableItemViewModel<object>> items = from i in ItemsVM.CheckedItems.Select((SelectableItemViewModel<ProjectManagementOverallByProjectDtoViewModel> i) => i.Payload)
							select new SelectableItemViewModel<object>(i.ProjectName, true, i, true, false, false, 0, i.ProjectId, null, null, false, null, null);
						base.MapVM.OnChangeDisplayItems(items);
						base.MapVM.SpreadLayerUpdate();
					});
				}
				// Cleared only after a full pass. The early return on a null panel and any
				// exception both leave the flag set.
				IsSelectedItemsChanged = false;
			}
			catch (Exception ex)
			{
				// Every exception thrown during apply is logged with its type, message and stack
				// trace and then swallowed, so the command never throws to its caller.
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			// Forwards the caller name unchanged, so the base class sees the original caller and
			// not this override.
			base.InitiaizeVM(caller);
		}

		public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			// Forwards both the load parameter and the original caller name to the base class. The
			// base task is returned without awaiting it.
			return base.LoadAsync(loadParam, caller);
		}
	}
}
