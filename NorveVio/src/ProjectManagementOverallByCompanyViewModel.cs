/*
 * Builds the by-maker view of the project management overview, made up of a checkable list of
 * makers, four chart panels and a map. Checking or unchecking a maker only raises
 * IsSelectedItemsChanged. The apply command then sums the checked makers' payloads into the
 * subtotal items and regroups their project, communication-type and protocol lists into the first
 * three chart panels. It also computes six communication percentages for the fourth panel and
 * passes the checked makers to MapVM. The constructor must create the four panels in the exact
 * order the apply handler reads them by index.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// View model for the maker breakdown; the subtotal items, ChartItemList, MapVM and
    /// IsSelectedItemsChanged it uses come from the base class.
    /// </summary>
    public class ProjectManagementOverallByCompanyViewModel : ProjectManagementOverallByBaseViewModel  // 검색어 "단말기업체구분" 포함
    {
        #region ===================================================================================== // VM Item & VM Command
        /// <summary>
        /// List of makers whose checked items drive every subtotal, chart and map update in
        /// OnApplySelectionItems.
        /// </summary>
        private ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByCompanyDtoViewModel> _itemsVM = default!;
        public ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByCompanyDtoViewModel> ItemsVM { get => _itemsVM; set => SetProperty(ref _itemsVM, value); }

        private RelayCommand<object>? _applySelectionItemsCommand;
        /// <summary>
        /// Created lazily on first access and cached, so every binding gets the same command
        /// instance.
        /// </summary>
        public ICommand ApplySelectionItemsCommand => _applySelectionItemsCommand ??= new RelayCommand<object>(OnApplySelectionItems, CanApplySelectionItems);
        /// <summary>
        /// Always returns true, so the command is never disabled and the re-check inside
        /// OnApplySelectionItems never returns early.
        /// </summary>
        private bool CanApplySelectionItems(object obj)
        {
            return true;
        }
        /// <summary>
        /// Recomputes the subtotals, charts and map from ItemsVM.CheckedItems only, ignoring the
        /// current selection. Any exception is logged and swallowed, which leaves
        /// IsSelectedItemsChanged true so the view still shows pending changes.
        /// </summary>
        private void OnApplySelectionItems(object obj)
        {
            try
            {
                if (CanApplySelectionItems(obj) == false)
                    return;

                // A maker whose ContractBudget is null adds nothing to the budget sum. With no
                // checked makers, each of these sums is 0.
                ProjectBudgetSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.ContractBudget?.BudgetCost);

                ContractCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.ContractCount);
                InstallCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.InstallCount);
                OperationCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.OperationCount);

                TotalRemoteUnitCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.RemoteUnitAssetCount);
                // Takes the same operation-count sum as OperationCountSubtotalItem; this item
                // differs only in the Ratio set below.
                OperationRemoteUnitCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.OperationCount);
                // Ratio is the operation count over the remote unit asset count of the checked makers,
                // as a percentage; a zero count gives 0.
                double operationSum = ItemsVM.CheckedItems.Sum(i => Convert.ToDouble(i.Payload.OperationCount));
                double assetSum = ItemsVM.CheckedItems.Sum(i => Convert.ToDouble(i.Payload.RemoteUnitAssetCount));
                // Example: operation sum 45 and asset sum 60 give a ratio of (45 / 60) * 100 = 75.
                OperationRemoteUnitCountSubtotalItem.Ratio = (operationSum == 0 || assetSum == 0) ? 0 : (operationSum / assetSum) * 100;

                // PaginationInfo is reused as a caption listing the checked makers' names; the
                // selection handler in the constructor writes a different format into it.
                ItemsVM.PaginationInfo = ItemsVM.CheckedItems.Select(i => i.Payload.CompanyName).AggregatedPrint();

                if (ChartItemList is not null)
                {
                    // Indices 0 to 3 match the order in which the constructor adds the project,
                    // communication-type, protocol and communication-rate panels. A list shorter
                    // than four throws here, and the catch block logs the exception.
                    var project_ChartiItemViewModel = ChartItemList[0];
                    var communicationType_ChartItemViewModel = ChartItemList[1];
                    var protocolType_ChartItemViewModel = ChartItemList[2];
                    var communicationRate_ChartItemViewModel = ChartItemList[3];

                    // Returning here skips the chart and map updates and leaves
                    // IsSelectedItemsChanged set.
                    if (project_ChartiItemViewModel is null || communicationType_ChartItemViewModel is null || protocolType_ChartItemViewModel is null || communicationRate_ChartItemViewModel is null)
                    {
                        LogUtil.AddLog("ChartItemList has Null Item", LogType.ERROR);
                        return;
                    }

                    // 프로젝트별
                    var numCharts = ItemsVM.CheckedItems.SelectMany(i => i.Payload.ProjectStatusList)
                        .GroupBy(i => new { i.ItemType, i.ItemName })
                        .Select(g => new LabelValueRatioChangedDiffItemViewModel(
                                label: g.Key.ItemName,
                                value: $"{g.Sum(i => i.Cnt1)}",
                                ratio: g.Average(i => i.Per1),
                                isIncreased: null,
                                labelChanged: "",
                                valueChanged: $"{g.Sum(i => i.Cnt2)}",
                                ratioChanged: 0,
                                valueChangedDiff: "",
                                ratioChangedDiff: 0,
                                valueNumeric: g.Sum(i => i.Cnt1),
                                valueChangedNumeric: g.Sum(i => i.Cnt2),
                                unit: "",
                                ratioUnit: "%",
                                isLabelVisible: false,
                                isValueChangedDiffVisible: true
                            ))
                        .Where(i => i.ValueNumeric != 0);

                    // The project query above merges entries with the same ItemType and ItemName
                    // across makers, summing Cnt1 and Cnt2 and averaging Per1 without weighting.
                    // For example, Per1 values of 40 and 60 give 50. Groups whose Cnt1 sum is 0
                    // are dropped, and only this project chart applies that filter.
                    var totalNumCharts = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
                    if (numCharts is not null)
                    {
                        totalNumCharts.AddRange(numCharts);
                        project_ChartiItemViewModel.ChartItems = totalNumCharts;
                    }

                    // 통신구분별
                    var comunicationCharts = ItemsVM.CheckedItems.SelectMany(i => i.Payload.CommunicationTypeStatusList)
                        .GroupBy(i => new { i.ItemType, i.ItemName })
                        .Select(g => new LabelValueRatioChangedDiffItemViewModel(
                                label: g.Key.ItemName,
                                value: $"{g.Sum(i => i.Cnt1)}",
                                ratio: g.Average(i => i.Per1),
                                isIncreased: null,
                                labelChanged: "",
                                valueChanged: $"{g.Sum(i => i.Cnt2)}",
                                ratioChanged: 0,
                                valueChangedDiff: "",
                                ratioChangedDiff: 0,
                                valueNumeric: g.Sum(i => i.Cnt1),
                                valueChangedNumeric: g.Sum(i => i.Cnt2),
                                unit: "",
                                ratioUnit: "%",
                                isLabelVisible: false,
                                isValueChangedDiffVisible: true
                            ));

                    // A fresh collection is used for each panel; reusing the previous one would
                    // make two panels share, and append to, the same items.
                    totalNumCharts = new();
                    if (comunicationCharts is not null)
                    {
                        totalNumCharts.AddRange(comunicationCharts);
                        communicationType_ChartItemViewModel.ChartItems = totalNumCharts;
                    }

                    // 프로토콜별
                    var protocolCharts = ItemsVM.CheckedItems.SelectMany(i => i.Payload.ProtocolTypeStatusList)
                        .GroupBy(i => new { i.ItemType, i.ItemName })
                        .Select(g => new LabelValueRatioChangedDiffItemViewModel(
                                label: g.Key.ItemName,
                                value: $"{g.Sum(i => i.Cnt1)}",
                                ratio: g.Average(i => i.Per1),
                                isIncreased: null,
                                labelChanged: "",
                                valueChanged: $"{g.Sum(i => i.Cnt2)}",
                                ratioChanged: 0,
                                valueChangedDiff: "",
                                ratioChangedDiff: 0,
                                valueNumeric: g.Sum(i => i.Cnt1),
                                valueChangedNumeric: g.Sum(i => i.Cnt2),
                                unit: "",
                                ratioUnit: "%",
                                isLabelVisible: false,
                                isValueChangedDiffVisible: true
                            ));

                    // Same grouping as the communication-type chart, applied to each maker's
                    // ProtocolTypeStatusList.
                    totalNumCharts = new();
                    if (protocolCharts is not null)
                    {
                        totalNumCharts.AddRange(protocolCharts);
                        protocolType_ChartItemViewModel.ChartItems = totalNumCharts;
                    }

                    // 통신율
                    var communicationTotal = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();

                    // Every checked maker's CommunicationStatusList must hold at least six
                    // entries, read by positions 0 to 5. Cnt1 is summed as the received count and
                    // Cnt2 as the total.
                    double deviceReceive = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[0]).Sum(c => c.Cnt1);

                    double deviceTotal = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[0]).Sum(c => c.Cnt2);

                    // A received sum of 0 gives 0 without dividing. For example, 90 received out
                    // of 120 gives 75.
                    var receivePercent = deviceReceive == 0 ? 0 : (deviceReceive / deviceTotal) * 100;

                    double meterReceive = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[1]).Sum(c => c.Cnt1);

                    double meterTotal = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[1]).Sum(c => c.Cnt2);

                    var meterPercent = meterReceive == 0 ? 0 : (meterReceive / meterTotal) * 100;

                    double communicationNodeReceive = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[2]).Sum(c => c.Cnt1);

                    double communicationNodeTotal = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[2]).Sum(c => c.Cnt2);

                    var communicationNodePercent = communicationNodeReceive == 0 ? 0 : (communicationNodeReceive / communicationNodeTotal) * 100;

                    double deviceMeterReceive = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[3]).Sum(c => c.Cnt1);

                    double deviceMeterTotal = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[3]).Sum(c => c.Cnt2);

                    var deviceMeterPercent = deviceMeterReceive == 0 ? 0 : (deviceMeterReceive / deviceMeterTotal) * 100;

                    double terminalReceive = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[4]).Sum(c => c.Cnt1);

                    double terminalTotal = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[4]).Sum(c => c.Cnt2);

                    var terminalPercent = terminalReceive == 0 ? 0 : (terminalReceive / terminalTotal) * 100;

                    double repeater0Receive = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[5]).Sum(c => c.Cnt1);

                    double repeater0Total = ItemsVM.CheckedItems
                        .Select(c => c.Payload.CommunicationStatusList.ToList()[5]).Sum(c => c.Cnt2);

                    var repeater0Percent = repeater0Receive == 0 ? 0 : (repeater0Receive / repeater0Total) * 100;

                    // Each difference subtracts an entry in positions 0 to 2 from the matching
                    // entry in positions 3 to 5. The positions are paired as 4 with 1, 3 with 0,
                    // and 5 with 2.
                    var diffReceive = terminalPercent - meterPercent;
                    var diffCommun = deviceMeterPercent - receivePercent;
                    var diffMeter = repeater0Percent - communicationNodePercent;

                    // The increase flag is null when the difference is exactly 0 and otherwise
                    // tells its sign, so the magnitude can be passed as Math.Abs. For example, 80
                    // minus 75 gives true and 5.
                    communicationTotal.Add(new LabelValueRatioChangedDiffItemViewModel("수신율", "", 0, diffReceive != 0 ? diffReceive > 0 : null, "", "", 0, "", Math.Abs(diffReceive), terminalPercent, null, "%", "%", false, false, false, true, false));

                    communicationTotal.Add(new LabelValueRatioChangedDiffItemViewModel("검침율", "", 0, diffMeter != 0 ? diffMeter > 0 : null, "", "", 0, "", Math.Abs(diffMeter), repeater0Percent, null, "%", "%", false, false, false, true, false));

                    communicationTotal.Add(new LabelValueRatioChangedDiffItemViewModel("통신율", "", 0, diffCommun != 0 ? diffCommun > 0 : null, "", "", 0, "", Math.Abs(diffCommun), deviceMeterPercent, null, "%", "%", false, false, false, true, false));

                    // totalList is copied while communicationTotal holds only the three rows built
                    // from positions 3 to 5. ChartItems therefore receives three rows, while
                    // CommChartItems receives all six after the rows below are added.
                    var totalList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
                    totalList.AddRange(communicationTotal);
                    // These three rows carry the percentages from positions 0 to 2 with no
                    // increase flag, and they appear in the same order as the rows above.
                    communicationTotal.Add(new LabelValueRatioChangedDiffItemViewModel("수신율", "", 0, null, "", "", 0, "", Math.Abs(diffReceive), meterPercent, null, "%", "%", false, false, false, true, false));
                    communicationTotal.Add(new LabelValueRatioChangedDiffItemViewModel("검침율", "", 0, null, "", "", 0, "", Math.Abs(diffMeter), communicationNodePercent, null, "%", "%", false, false, false, true, false));
                    communicationTotal.Add(new LabelValueRatioChangedDiffItemViewModel("통신율", "", 0, null, "", "", 0, "", Math.Abs(diffCommun), receivePercent, null, "%", "%", false, false, false, true, false));

                    // The base-date label shows the start of the previous day, formatted as
                    // yyyy-MM-dd.
                    var now = LanvoRix.UtilExtensions.StartOfDay(DateTime.Now).AddDays(-1);

                    communicationRate_ChartItemViewModel.ChartLabel = $"{Res.common_BaseDate}: " + now.ToString("yyyy-MM-dd");
                    communicationRate_ChartItemViewModel.ChartItems = totalList;
                    communicationRate_ChartItemViewModel.CommChartItems = communicationTotal;
                    communicationRate_ChartItemViewModel.ShowLegend = false;

                    // Each checked maker becomes a map item labelled with its CompanyName and
                    // carrying its BuildCompanyId and the payload itself.
                    var showItems = ItemsVM.CheckedItems.Select(c => c.Payload)
                        .Select(i => new SelectableItemViewModel<object>(i.CompanyName, true, i, true, false, false, 0, i.BuildCompanyId, null, null, false, null, null));

                    // Display items are replaced before SpreadLayerUpdate, so the layer update
                    // works on the newly checked makers.
                    MapVM.OnChangeDisplayItems(showItems);
                    MapVM.SpreadLayerUpdate();
                }

                // Cleared only once every step above has succeeded.
                IsSelectedItemsChanged = false;
            }
            catch (Exception ex)
            {
                // The log records the exception type, message and stack trace on separate lines.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        /// <summary>
        /// Sets up the maker list and its event handlers, then rebuilds ChartItemList with exactly
        /// four panels in the order OnApplySelectionItems expects.
        /// </summary>
        public ProjectManagementOverallByCompanyViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업관리종합정보: 단말기업체구분  VM";

            if (ItemsVM is null)
            {
                ItemsVM = new ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByCompanyDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    IsPaginationEnabled = false,
                    GetItemDisplayNameDelegate = item => item.CompanyName,
                    GetItemCategoryDelegate = item => item.CompanyName ?? "",
                };
                // InitiaizeVM runs after the display and category delegates are assigned and
                // before any handler is attached.
                ItemsVM.InitiaizeVM();
                // Selection changes only log and update PaginationInfo from the first selected
                // item. They do not change IsSelectedItemsChanged or any chart.
                ItemsVM.ItemSelectionChanged += (sender, e) =>
                {
                    BeginInvoke(() =>
                    {
                        LogUtil.AddLog($"ItemSelectionChanged / {ItemsVM.SelectionMode} / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

                        var ci = e.Items.FirstOrDefault();

                        if (ci is not null)
                        {
                            // Writes CompanyName, ManufacturerCompanyId and BuildCompanyId joined
                            // by slashes; a null CompanyName leaves its slot empty.
                            ItemsVM.PaginationInfo = $"{ci.Payload.CompanyName}/{ci.Payload.ManufacturerCompanyId}/{ci.Payload.BuildCompanyId}";
                        }
                    });
                };
                // Check changes only mark the view as changed; nothing is recomputed until the
                // apply command runs.
                ItemsVM.ItemCheckedChanged += (sender, e) =>
                {
                    Invoke(() =>
                    {
                        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

                        IsSelectedItemsChanged = true;
                    });
                };
                // Cell-selection changes are only logged.
                ItemsVM.SelectedCellCollectionChanged += (sender, e) =>
                {
                    BeginInvoke(() =>
                    {
                        LogUtil.AddLog($"SelectedCellCollectionChanged / {ItemsVM.SelectionMode} / {e.Cells.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
                    });
                };
            }

            if (ChartItemList is null)
                ChartItemList = new();

            // Clearing after the null check guarantees the four panels below start at index 0 even
            // when the base class supplied a filled list.
            ChartItemList.Clear();

            // The first three panels share a three-column layout with a name column followed by
            // operation and contract counts. A null resource string falls back to an empty label.
            List<string> columnLables = new() { Res.common_ProjectName, Res.common_OperationCount ?? "", Res.common_ContractCount ?? "" };

            var project_ChartiItemViewModel = new ChartItemPanelViewModel(false, this, SeriseChartDataType.NONE)
            {
                Title = Res.common_Project,
                ChartItemColumnLabelList = columnLables,
                IsValue2Visible = true,
            };
            ChartItemList.Add(project_ChartiItemViewModel);

            columnLables = new()
            {
                Res.common_CommTypeName,
                Res.common_OperationCount ?? "",
                Res.common_ContractCount ?? ""
            };
            var communicationType_ChartItemViewModel = new ChartItemPanelViewModel(false, this, SeriseChartDataType.NONE)
            {
                Title = Res.common_CommunicationType,
                ChartItemColumnLabelList = columnLables,
                IsValue2Visible = true,
            };
            ChartItemList.Add(communicationType_ChartItemViewModel);

            columnLables = new()
            {
                Res.common_ProtocolName,
                Res.common_OperationCount ?? "",
                Res.common_ContractCount ?? ""
            };

            var protocolType_ChartItemViewModel = new ChartItemPanelViewModel(false, this, SeriseChartDataType.NONE)
            {
                Title = Res.common_Protocol,
                ChartItemColumnLabelList = columnLables,
                IsValue2Visible = true,
            };
            ChartItemList.Add(protocolType_ChartItemViewModel);

            // Only the communication-rate panel has four columns, matching its receive, meter,
            // communication and ratio values.
            columnLables = new()
            {
                Res.common_ReceiveRate,
                Res.common_MeterRate ?? "",
                Res.common_CommunicationRate ?? "",
                Res.common_Ratio ?? ""
            };
            // This panel alone uses COMM_STATUS_OLDNEW and change-diff display, which fit the
            // paired old and new rows that OnApplySelectionItems builds. Its graph form is
            // disabled.
            var communicationRate_ChartItemViewModel = new ChartItemPanelViewModel(false, this, SeriseChartDataType.COMM_STATUS_OLDNEW)
            {
                Title = Res.common_CommunicationStatus,
                ChartItemColumnLabelList = columnLables,
                IsChangeDiffType = true,
                IsGraphFormEnabled = false,
            };
            ChartItemList.Add(communicationRate_ChartItemViewModel);


            // A new instance starts with no pending changes until a maker is checked.
            IsSelectedItemsChanged = false;
        }
        #region ===================================================================================== // 비동기 초기화
        /// <summary>
        /// Both overrides pass the call, with its caller name, straight to the base implementation.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion
    }

}
