/*
 * Lists communication types as checkable rows and, when the apply command runs, sums the checked
 * rows into shared subtotal items, regroups their per-row status lists into four chart panels and
 * pushes the checked rows to the map. The constructor builds the row list and wires its events. It
 * also fills ChartItemList with four panels, and the apply step reads those panels by position 0
 * to 3, so their order is part of the contract. Checking or unchecking a row only raises
 * IsSelectedItemsChanged. The totals, charts and map change only when ApplySelectionItemsCommand
 * executes, and a run that finishes clears the flag again.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using MelvaNex;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Subtotal items, ChartItemList, MapVM, IsSelectedItemsChanged and the Invoke/BeginInvoke
    /// helpers come from the base class and are only filled or called here.
    /// </summary>
    public class ProjectManagementOverallByCommunicationTypeViewModel : ProjectManagementOverallByBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Backing field for ItemsVM. Its second type argument is the row payload whose count
        /// fields and status lists OnApplySelectionItems reads.
        /// </summary>
        ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByCommunicationTypeDtoViewModel> _itemsVM;

        /// <summary>
        /// Created on first read of ApplySelectionItemsCommand and reused after that.
        /// </summary>
        private RelayCommand<object> _applySelectionItemsCommand;

        /// <summary>
        /// The subtotal is shown with the EA unit.
        /// </summary>
        private LabelValueItemViewModel _targetCountOnCommunicationCostCountSubtotalItem =
            new LabelValueItemViewModel(
                Res.common_TargetCountOnCommunicationCostOpAndReserve,
                "0",
                12345,
                null,
                "EA",
                true,
                false,
                false)
            { BulletType = HeadingBulletType.CIRCLE };

        /// <summary>
        /// The expected monthly cost is shown with the 천 unit label.
        /// </summary>
        private LabelValueItemViewModel _communicationCostExpectedCountSubtotalItem =
            new LabelValueItemViewModel(
            Res.common_CommunicationCostExpectedForThisMonthByThousandWon,
            "0",
            12345,
            null,
            "천",
            true,
            false,
            false)
        { BulletType = HeadingBulletType.CIRCLE };

        #endregion

        #region Constructor

        /// <summary>
        /// Event handlers are attached only inside the null check, so they are added once for each
        /// list instance this constructor creates.
        /// </summary>
        public ProjectManagementOverallByCommunicationTypeViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = $"사업관리종합정보: 통신타입구분  VM";
            if (ItemsVM == null)
            {
                // Pagination is off, so all rows are shown together. The category falls back to an
                // empty string when IspType has no display name, so it is never null.
                ItemsVM = new ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByCommunicationTypeDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    IsPaginationEnabled = false,
                    GetItemDisplayNameDelegate = item => item.IspCommType.GetDisplayAttributeInfo<IspCommType>(DisplayAttrType.NAME),

                    GetItemCategoryDelegate = item => item.IspType.GetDisplayAttributeInfo<IspType>(DisplayAttrType.NAME) ?? string.Empty,
                };

                // Initialization runs before the three handlers below are attached, so events
                // raised during initialization don't reach them.
                ItemsVM.InitiaizeVM();

                // Only the first selected row is used. An empty selection, or an item of another
                // type, leaves PaginationInfo unchanged.
                ItemsVM.ItemSelectionChanged += (sender, e) =>
                {
                    BeginInvoke(() =>
                    {
                        LogUtil.AddLog($"ItemSelectionChanged / {ItemsVM.SelectionMode} / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

                        if (e.Items.FirstOrDefault() is SelectableItemViewModel<ProjectManagementOverallByCommunicationTypeDtoViewModel> item)
                        {
                            // Builds text such as "A/B" from the display names of the row's
                            // IspCommType and IspType. The apply step later overwrites this text.
                            ItemsVM.PaginationInfo = item.Payload.IspCommType.GetDisplayAttributeInfo<IspCommType>(DisplayAttrType.NAME) + "/" +
                                                     item.Payload.IspType.GetDisplayAttributeInfo<IspType>(DisplayAttrType.NAME);
                        }
                    });
                };

                // Unlike the two other handlers, this one uses Invoke rather than BeginInvoke. It
                // marks the selection as pending and recomputes nothing.
                ItemsVM.ItemCheckedChanged += (sender, e) =>
                {
                    Invoke(() =>
                    {
                        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

                        IsSelectedItemsChanged = true;
                    });
                };

                // Only logs the cell count and thread details and changes no state.
                ItemsVM.SelectedCellCollectionChanged += (sender, e) =>
                {
                    BeginInvoke(() =>
                    {
                        LogUtil.AddLog($"SelectedCellCollectionChanged / {ItemsVM.SelectionMode} / {e.Cells.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
                    });
                };
            }

            // Clearing before adding leaves exactly the four panels below at indices 0 to 3, and
            // OnApplySelectionItems addresses them by those indices.
            if (ChartItemList == null) ChartItemList = new List<ChartItemPanelViewModel>();

            ChartItemList.Clear();

            // A name column, then operation and contract counts. The ?? "" keeps null resource
            // strings out of the header list.
            List<string> chartItemColumnLabelList = new List<string>()
            {
                Res.common_ProjectName,

                Res.common_OperationCount ?? "",
                Res.common_ContractCount ?? ""
            };

            // Panel 0 receives the grouped ProjectStatusList rows. IsValue2Visible shows the
            // second count column.
            ChartItemPanelViewModel item = new ChartItemPanelViewModel(false, this)
            {
                Title = Res.common_Project,
                ChartItemColumnLabelList = chartItemColumnLabelList,

                IsValue2Visible = true,
            };

            ChartItemList.Add(item);

            chartItemColumnLabelList = new List<string>()
            {
                Res.common_RemoteUnitCompanyName,

                Res.common_OperationCount ?? "",
                Res.common_ContractCount ?? ""
            };

            // Panel 1 receives the grouped RemoteUnitCompanyStatusList rows.
            item = new ChartItemPanelViewModel(false, this)
            {
                Title = Res.common_RemoteUnitCompany,
                ChartItemColumnLabelList = chartItemColumnLabelList,

                IsValue2Visible = true,
            };

            ChartItemList.Add(item);

            chartItemColumnLabelList = new List<string>()
            {
                Res.common_ProtocolName,

                Res.common_OperationCount ?? "",
                Res.common_ContractCount ?? ""
            };

            // Panel 2 receives the grouped ProtocolTypeStatusList rows.
            item = new ChartItemPanelViewModel(false, this)
            {
                Title = Res.common_Protocol,
                ChartItemColumnLabelList = chartItemColumnLabelList,

                IsValue2Visible = true,
            };

            ChartItemList.Add(item);

            chartItemColumnLabelList = new List<string>()
            {
                Res.common_ReceiveRate,

                Res.common_MeterRate ?? "",
                Res.common_CommunicationRate ?? "",
                Res.common_Ratio ?? ""
            };

            // Panel 3 gets the COMM_STATUS_OLDNEW series type and diff display. The apply step
            // fills it with current-versus-previous ratios instead of grouped rows.
            item = new ChartItemPanelViewModel(false, this, SeriseChartDataType.COMM_STATUS_OLDNEW)
            {
                Title = Res.common_CommunicationStatus,
                ChartItemColumnLabelList = chartItemColumnLabelList,

                IsChangeDiffType = true,
                IsGraphFormEnabled = false,
            };

            ChartItemList.Add(item);

            // A new instance starts with no pending selection change.
            IsSelectedItemsChanged = false;
        }

        #endregion

        #region Property

        /// <summary>
        /// The setter goes through SetProperty, so bindings are notified when the list view model
        /// is replaced.
        /// </summary>
        public ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByCommunicationTypeDtoViewModel> ItemsVM
        {
            get { return _itemsVM; }
            set { SetProperty(ref _itemsVM, value); }
        }

        /// <summary>
        /// Setter goes through SetProperty, so replacing the item notifies bindings.
        /// </summary>
        public LabelValueItemViewModel TargetCountOnCommunicationCostCountSubtotalItem
        {
            get => _targetCountOnCommunicationCostCountSubtotalItem;
            set => SetProperty(ref _targetCountOnCommunicationCostCountSubtotalItem, value);
        }

        public LabelValueItemViewModel CommunicationCostExpectedCountSubtotalItem
        {
            get => _communicationCostExpectedCountSubtotalItem;
            set => SetProperty(ref _communicationCostExpectedCountSubtotalItem, value);
        }

        #endregion

        /// <summary>
        /// The command is built once, with OnApplySelectionItems as its action and
        /// CanApplySelectionItems as its guard.
        /// </summary>
        public ICommand ApplySelectionItemsCommand => _applySelectionItemsCommand ?? (_applySelectionItemsCommand = new RelayCommand<object>(OnApplySelectionItems, CanApplySelectionItems));

        /// <summary>
        /// Returns true for any argument, so the command is enabled at all times and the guard
        /// inside OnApplySelectionItems never stops it.
        /// </summary>
        private bool CanApplySelectionItems(object obj)
        {
            return true;
        }

        /// <summary>
        /// Rebuilds subtotals, pagination text, the four chart panels and the map layer from
        /// ItemsVM.CheckedItems. An exception at any step is logged. Assignments made before that
        /// step stay in place, and IsSelectedItemsChanged stays set.
        /// </summary>
        private void OnApplySelectionItems(object obj)
        {
            try
            {
                if (!CanApplySelectionItems(obj))
                {
                    return;
                }

                // Each subtotal is a plain sum over the checked rows, and with nothing checked
                // every sum is 0.
                ContractCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.ContractCount);
                InstallCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.InstallCount);
                OperationCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.OperationCount);

                TotalRemoteUnitCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.RemoteUnitAssetCount);

                // Counts reserve, operation and dumped units together. For example, a row with 3,
                // 5 and 2 adds 10.
                CommunicationCostTargetCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.ReserveCount + i.Payload.OperationCount + i.Payload.DumpedCount);

                CommunicationCostExpectedForThisMonthSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.ExpectedPrice);

                // Replaces any "type/category" text left by the selection handler with a summary
                // of all checked communication types.
                ItemsVM.PaginationInfo = ItemsVM.CheckedItems.Select(i => i.Payload.IspCommType).AggregatedPrint();

                if (ChartItemList != null)
                {
                    // With fewer than four panels the indexer throws, and the outer catch logs the
                    // exception.
                    var item01 = ChartItemList[0];
                    var item02 = ChartItemList[1];
                    var item03 = ChartItemList[2];
                    var item04 = ChartItemList[3];

                    // A null panel aborts before any chart or map update and before the flag is
                    // cleared. The subtotals above stay updated.
                    if (item01 == null || item02 == null || item03 == null || item04 == null)
                    {
                        #region 로그

                        LogUtil.AddLog($"ChartItemList has Null Item", LogType.ERROR);

                        #endregion

                        return;
                    }

                    // Groups are keyed on both ItemType and ItemName, so the same name under two
                    // types stays as two rows. Cnt1 and Cnt2 are summed and Per1 is averaged across
                    // all checked communication types.
                    var groupedItems02 =
                        ItemsVM.CheckedItems
                            .SelectMany(i => i.Payload.ProjectStatusList)
                            .GroupBy(i => new
                            {
                                i.ItemType,
                                i.ItemName
                            })
                            .Select(g =>
                            {
                                var displayText = g.Key.ItemName;
                                var label1 = $"{g.Sum(i => i.Cnt1)}";
                                // For example, two rows named "X" under one ItemType with Cnt1 4
                                // and 6 and Per1 40 and 60 give label "10" and value 50.
                                var value1 = g.Average(i => i.Per1);

                                var valueNumeric = true;
                                var diffUnit = "";

                                var label2 = $"{g.Sum(i => i.Cnt2)}";

                                // The Cnt1 and Cnt2 sums are passed again as numbers, next to
                                // their text forms in label1 and label2.
                                return new LabelValueRatioChangedDiffItemViewModel(
                                    displayText,
                                    label1,
                                    value1,

                                    valueNumeric,
                                    diffUnit,

                                    label2,
                                    0,
                                    "",
                                    0,
                                    g.Sum(i => i.Cnt1),
                                    g.Sum(i => i.Cnt2),

                                    "",
                                    "%");
                            });

                    ObservableCollection<LabelValueRatioChangedDiffItemViewModel> groupedItems02VMList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();

                    // The grouping query is deferred, so it first runs when AddRange enumerates it
                    // here.
                    groupedItems02VMList.AddRange(groupedItems02);

                    // The panel gets a new collection instead of having its old items changed in
                    // place.
                    item01.ChartItems = groupedItems02VMList;

                    var groupedItems03 =
                        ItemsVM.CheckedItems
                            .SelectMany(i => i.Payload.RemoteUnitCompanyStatusList)
                            .GroupBy(i => new
                            {
                                i.ItemType,
                                i.ItemName
                            })
                            .Select(g =>
                            {
                                var displayText = g.Key.ItemName;
                                var label1 = $"{g.Sum(i => i.Cnt1)}";
                                var value1 = g.Average(i => i.Per1);

                                var valueNumeric = true;
                                var diffUnit = "";

                                var label2 = $"{g.Sum(i => i.Cnt2)}";

                                return new LabelValueRatioChangedDiffItemViewModel(
                                    displayText,
                                    label1,
                                    value1,
                                    valueNumeric,
                                    diffUnit,

                                    label2,
                                    0,
                                    "",
                                    0,
                                    g.Sum(i => i.Cnt1),
                                    g.Sum(i => i.Cnt2),

                                    "",
                                    "%");
                            });

                    // A fresh collection is created so the one just handed to panel 0 isn't
                    // changed.
                    groupedItems02VMList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();

                    if (groupedItems03 != null)
                    {
                        Console.WriteLine($@"{groupedItems03?.Count()}");
                        groupedItems02VMList.AddRange(groupedItems03);
                        item02.ChartItems = groupedItems02VMList;
                    }

                    var groupedItems04 = 
                        ItemsVM.CheckedItems
                            .SelectMany(i => i.Payload.ProtocolTypeStatusList)
                            .GroupBy(i => new
                            {
                                i.ItemType,
                                i.ItemName
                            })
                            .Select(g =>
                            {
                                var displayText = g.Key.ItemName;
                                var label1 = $"{g.Sum(i => i.Cnt1)}";
                                var value1 = g.Average(i => i.Per1);

                                var valueNumeric = true;
                                var diffUnit = "";

                                var label2 = $"{g.Sum(i => i.Cnt2)}";

                                return new LabelValueRatioChangedDiffItemViewModel(
                                    displayText,
                                    label1,
                                    value1,
                                    valueNumeric,
                                    diffUnit,

                                    label2,
                                    0,
                                    "",
                                    0,
                                    g.Sum(i => i.Cnt1),
                                    g.Sum(i => i.Cnt2),

                                    "",
                                    "%");
                            });

                    if (groupedItems04 != null)
                    {
                        Console.WriteLine($@"{groupedItems04?.Count()}");

                        // Panel 2 also gets its own new collection.
                        groupedItems02VMList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();

                        groupedItems02VMList.AddRange(groupedItems04);

                        item03.ChartItems = groupedItems02VMList;
                    }

                    // Holds the three current-period rows followed by the three previous-period
                    // rows, in that order.
                    ObservableCollection<LabelValueRatioChangedDiffItemViewModel> tempgroupedItems04VMList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();

                    // Each checked row's CommunicationStatusList is read by position 0 to 5, so
                    // every list needs at least six entries. A shorter list throws, and the outer
                    // catch logs the exception.
                    var RatioTotalOfPrevDay =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[0])
                            .Sum(c => c.Cnt1);

                    var RatioTotalOfPrevDay2 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[0])
                            .Sum(c => c.Cnt2);

                    // The ratio is the percentage of the Cnt1 sum over the Cnt2 sum, and it is 0
                    // when the Cnt1 sum is 0. For example, 45 over 50 gives 90.
                    var v1 = RatioTotalOfPrevDay == 0 ? 0 : RatioTotalOfPrevDay / (double)RatioTotalOfPrevDay2 * 100;

                    var RatioTotalOfPrevDay3 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[1])
                            .Sum(c => c.Cnt1);

                    var RatioTotalOfPrevDay4 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[1])
                            .Sum(c => c.Cnt2);

                    // Entries 3 to 5 are paired with entries 0 to 2: v4 with v1, v5 with v2 and v6
                    // with v3.
                    var v2 = RatioTotalOfPrevDay3 == 0 ? 0 : RatioTotalOfPrevDay3 / (double)RatioTotalOfPrevDay4 * 100;

                    var RatioTotalOfPrevDay5 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[2])
                            .Sum(c => c.Cnt1);

                    var RatioTotalOfPrevDay6 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[2])
                            .Sum(c => c.Cnt2);

                    var v3 = RatioTotalOfPrevDay5 == 0 ? 0 : RatioTotalOfPrevDay5 / (double)RatioTotalOfPrevDay6 * 100;

                    var RatioTotalOfPrevDay7 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[3])
                            .Sum(c => c.Cnt1);

                    var RatioTotalOfPrevDay8 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[3])
                            .Sum(c => c.Cnt2);

                    var v4 = RatioTotalOfPrevDay7 == 0 ? 0 : RatioTotalOfPrevDay7 / (double)RatioTotalOfPrevDay8 * 100;

                    var RatioTotalOfPrevDay9 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[4])
                            .Sum(c => c.Cnt1);

                    var RatioTotalOfPrevDay10 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[4])
                            .Sum(c => c.Cnt2);

                    var v5 = RatioTotalOfPrevDay9 == 0 ? 0 : RatioTotalOfPrevDay9 / (double)RatioTotalOfPrevDay10 * 100;

                    var RatioTotalOfPrevDay11 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[5])
                            .Sum(c => c.Cnt1);

                    var RatioTotalOfPrevDay12 =
                        ItemsVM
                            .CheckedItems
                            .Select(c => c.Payload.CommunicationStatusList.ToList()[5])
                            .Sum(c => c.Cnt2);

                    var v6 = RatioTotalOfPrevDay11 == 0 ? 0 : RatioTotalOfPrevDay11 / (double)RatioTotalOfPrevDay12 * 100;

                    // Each difference is a later-position ratio minus its earlier partner. For
                    // example, v5 = 92 and v2 = 90 give rateM = 2.
                    var rateM = v5 - v2;
                    var rateN = v6 - v3;
                    var rateH = v4 - v1;

                    // The fourth argument is null when the difference is 0, true when it rose and
                    // false when it fell. The absolute difference is passed, so a drop from 92 to
                    // 90 shows as 2.
                    tempgroupedItems04VMList.Add(new LabelValueRatioChangedDiffItemViewModel(
                        "수신율",
                        "",
                        0,
                        rateM != 0 ? rateM > 0 : null,
                        "",

                        "",
                        0,
                        "",
                        Math.Abs(rateM),
                        v5,

                        null,
                        "%",
                        "%"));

                    tempgroupedItems04VMList.Add(new LabelValueRatioChangedDiffItemViewModel(
                        "검침율",
                        "",
                        0,
                        rateN != 0 ? rateN > 0 : null,
                        "",

                        "",
                        0,
                        "",
                        Math.Abs(rateN),
                        v6,

                        null,
                        "%",
                        "%"));

                    tempgroupedItems04VMList.Add(new LabelValueRatioChangedDiffItemViewModel(
                        "통신율",
                        "",
                        0,
                        rateH != 0 ? rateH > 0 : null,
                        "",

                        "",
                        0,
                        "",
                        Math.Abs(rateH),
                        v4,
                        
                        null,
                        "%",
                        "%"));

                    // Copies only the three current rows, taken before the previous rows are
                    // appended, so ChartItems gets three rows while CommChartItems gets all six.
                    ObservableCollection<LabelValueRatioChangedDiffItemViewModel> groupedItems04VMList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
                    groupedItems04VMList.AddRange(tempgroupedItems04VMList);

                    // Previous-period rows carry no rise or fall flag. They reuse the same
                    // absolute differences but show the earlier ratios v2, v3 and v1.
                    tempgroupedItems04VMList.Add(new LabelValueRatioChangedDiffItemViewModel(
                        "수신율",
                        "",
                        0,
                        null,
                        "",

                        "",
                        0,
                        "",
                        Math.Abs(rateM),
                        v2,

                        null,
                        "%",
                        "%"));

                    tempgroupedItems04VMList.Add(new LabelValueRatioChangedDiffItemViewModel(
                        "검침율",
                        "",
                        0,
                        null,
                        "",

                        "",
                        0,
                        "",
                        Math.Abs(rateN),
                        v3,

                        null,
                        "%",
                        "%"));

                    tempgroupedItems04VMList.Add(new LabelValueRatioChangedDiffItemViewModel(
                        "통신율",
                        "",
                        0,
                        null,
                        "",

                        "",
                        0,
                        "",
                        Math.Abs(rateH),
                        v1,
                        null,
                        "%",
                        "%"));

                    // The label shows the date of the day before the current local date, formatted
                    // as yyyy-MM-dd.
                    var dt = DateTime.Now.StartOfDay().AddDays(-1);
                    item04.ChartLabel = $"{Res.common_BaseDate}: {dt.ToString("yyyy-MM-dd")}";
                    item04.ChartItems = groupedItems04VMList;

                    // This is the same collection object as tempgroupedItems04VMList, now holding
                    // all six rows.
                    item04.CommChartItems = tempgroupedItems04VMList;

                    item04.ShowLegend = false;

                    // Each checked row is wrapped with its IspCommType enum value as an integer
                    // key, for the map to identify it.
                    var dto =
                        ItemsVM
                            .CheckedItems
                            .Select(i => new SelectableItemViewModel<object>(
                                i.DisplayName,
                                true,
                                i,
                                true,
                                itemKey: (int)i.Payload.IspCommType));

                    // The displayed items are handed to the map before its layer is refreshed.
                    MapVM.OnChangeDisplayItems(dto);
                    MapVM.SpreadLayerUpdate();
                }

                // Reached only when every step above succeeded or ChartItemList was null, so a
                // logged failure or a null panel leaves the change pending.
                IsSelectedItemsChanged = false;
            }
            catch (Exception ex)
            {
                // Logs the exception type, message and stack trace, then returns without
                // rethrowing.
                LogUtil.AddLog(
                    $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// ViewModel 초기화용 (최초 1회만 실행)
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing beyond the base initialization.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 데이터 로드
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Passes the load parameter and caller name straight to the base loader.
            await base.LoadAsync(loadParam, caller);
        }
    }
}
