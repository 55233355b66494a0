/*
 * Backs the protocol view of the project management overview: a list of per-protocol status rows,
 * subtotal figures, four chart panels and a map. The constructor builds ItemsVM, hooks its
 * selection, check and cell events, and appends four chart panels in a fixed order: project,
 * remote unit company, communication type, communication status. Checking rows only sets
 * IsSelectedItemsChanged. Running ApplySelectionItemsCommand then recomputes the inherited
 * subtotal items, rebuilds each panel's chart rows by position and sends the checked payloads to
 * MapVM. OnApplySelectionItems reads the panels by index, so it depends on the order in which the
 * constructor adds them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using LanvoRix;
using BelraRia;

using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;

using DorleZo;


using FenteTro;

using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

    /// <summary>
    /// 
    /// 사업관리종합정보: 프로토콜구분 뷰 모델
    /// 
    /// </summary>
    public class ProjectManagementOverallByProtocolViewModel : ProjectManagementOverallByBaseViewModel
    {
        /// <summary>
        /// Backing field for ItemsVM. The constructor, the event handlers and the apply command all
        /// read the checked and selected rows through the property.
        /// </summary>
        private ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProtocolDtoViewModel> _itemsVM;

        /// <summary>
        /// 타이틀뷰모델
        /// </summary>
        public ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProtocolDtoViewModel> ItemsVM
        {
            get => _itemsVM;
            set => SetProperty(ref _itemsVM, value);
        }


        /// <summary>
        /// 사업관리종합정보: 프로토콜구분 뷰 모델을 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public ProjectManagementOverallByProtocolViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Readable label for this view model instance.
            WhoAmI = "사업관리종합정보: 프로토콜구분  VM";

            if (ItemsVM == null)
            {
                // One list row per protocol DTO. The title is hidden and paging is turned off.
                ItemsVM = new ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProtocolDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    IsPaginationEnabled = false,

                    GetItemDisplayNameDelegate = (item) => { 
                        // The row's display name is the display attribute text of its ProtocolType
                        // value. Unlike the category delegate, it may return null.
                        return item.ProtocolType.GetDisplayAttributeInfo<ProtocolType>();
                    },

                    GetItemCategoryDelegate = (item) =>
                    {
                        // The category uses the same text, with null replaced by an empty string
                        // so the category value is never null.
                        return item.ProtocolType.GetDisplayAttributeInfo<ProtocolType>() ?? "";
                    }
                };

                ItemsVM.InitiaizeVM();

                // The selection handler queues its work with BeginInvoke rather than running it
                // inline. Only the first selected row is used. An empty selection leaves
                // PaginationInfo as it was.
                ItemsVM.ItemSelectionChanged += delegate (object sender, ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProtocolDtoViewModel>.ItemSelectionChangedEventArgs e)
                {
                    this.BeginInvoke(() =>
                    {
                        LogUtil.AddLog($"ItemSelectionChanged / {ItemsVM.SelectionMode} / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

                        var sItem = e.Items.FirstOrDefault();
                  
                        if (sItem != null)
                        {
                            // Shows the selected row's protocol name and remote unit company.
                            // Running the apply command later overwrites this text.
                            ItemsVM.PaginationInfo = $"{sItem.Payload.ProtocolType.GetDisplayAttributeInfo<ProtocolType>()}/{sItem.Payload.RemoteUnitCompanyInfo}";
                        }
                    });
                };

                // Checking or unchecking rows does not recompute anything. It only raises
                // IsSelectedItemsChanged, and the totals and charts stay stale until
                // ApplySelectionItemsCommand runs. This handler uses Invoke, whereas the other two
                // use BeginInvoke.
                ItemsVM.ItemCheckedChanged += delegate (object sender, ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProtocolDtoViewModel>.ItemSelectionChangedEventArgs e)
                {
                    this.Invoke(() =>
                    {
                        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

                        IsSelectedItemsChanged = true;
                    });
                };

                // Cell selection changes are only logged here. No state is altered.
                ItemsVM.SelectedCellCollectionChanged += delegate (object sender, ItemsControlViewModel<ProjectStatusOverviewListRequestDTO, ProjectManagementOverallByProtocolDtoViewModel>.CellSelectionChangedEventArgs e)
                {
                    this.BeginInvoke(() =>
                    {
                        LogUtil.AddLog($"SelectedCellCollectionChanged / {ItemsVM.SelectionMode} / {e.Cells.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
                    });
                };
            }

            //-----------------------------------------------------
            // 차트 아이템 생성
            //-----------------------------------------------------
            if (ChartItemList == null)
            {
                // The list is created only when ChartItemList is still null. An existing instance
                // is reused and cleared on the next line.
                ChartItemList = new List<ChartItemPanelViewModel>();
            }

            //이전 파생 뷰에서 추가된 항목을 Clear한다.
            ChartItemList.Clear();
            //프로젝트
            {
                // Three column labels: name, operation count and contract count. Null resources
                // become empty strings for the two count columns only.
                var chartItemColumnLabelList = new List<string>() { Res.common_ProjectName, Res.common_OperationCount ?? "", Res.common_ContractCount ?? "" };

                // Panels must be added in this order. OnApplySelectionItems takes index 0 as the
                // project panel, 1 as remote unit company, 2 as communication type and 3 as
                // communication status.
                var _chartItemPanelViewModel = new ChartItemPanelViewModel(false, this)
                {
                    Title = Res.common_Project,
                    ChartItemColumnLabelList = chartItemColumnLabelList,
                    IsValue2Visible = true
                };

                ChartItemList.Add(_chartItemPanelViewModel);
            }

            //원격단위사
            {
                var chartItemColumnLabelList = new List<string>() { Res.common_RemoteUnitCompanyName, Res.common_OperationCount ?? "", Res.common_ContractCount ?? "" };

                var _chartItemPanelViewModel = new ChartItemPanelViewModel(false, this)
                {
                    Title = Res.common_RemoteUnitCompany,
                    ChartItemColumnLabelList = chartItemColumnLabelList,
                    IsValue2Visible = true
                };

                ChartItemList.Add(_chartItemPanelViewModel);
            }

            //통신구분
            {
                var chartItemColumnLabelList = new List<string>() { Res.common_CommTypeName, Res.common_OperationCount ?? "", Res.common_ContractCount ?? "" };

                var _chartItemPanelViewModel = new ChartItemPanelViewModel(false, this)
                {
                    Title = Res.common_CommunicationType,
                    ChartItemColumnLabelList = chartItemColumnLabelList,
                    IsValue2Visible = true
                };

                ChartItemList.Add(_chartItemPanelViewModel);
            }

            //통신현황
            {
                // The communication status panel has four column labels: receive rate, meter rate,
                // communication rate and ratio.
                var chartItemColumnLabelList = new List<string>() { Res.common_ReceiveRate, Res.common_MeterRate ?? "", Res.common_CommunicationRate ?? "",Res.common_Ratio??"" };

                // This panel uses the COMM_STATUS_OLDNEW data type and the change-diff display.
                // The apply command fills both its ChartItems and its CommChartItems.
                var _chartItemPanelViewModel = new ChartItemPanelViewModel(false, this, SeriseChartDataType.COMM_STATUS_OLDNEW)
                {
                    Title = Res.common_CommunicationStatus,
                    ChartItemColumnLabelList = chartItemColumnLabelList,
                    IsChangeDiffType = true,
                    IsGraphFormEnabled = false
                };

                ChartItemList.Add(_chartItemPanelViewModel);
            }

            // Starts with no pending check changes. The event handlers set this flag, and a
            // completed apply clears it.
            IsSelectedItemsChanged = false;
        }


        /// <summary>
        /// The command is created on the first get and cached, so every get returns the same
        /// instance.
        /// </summary>
        public ICommand ApplySelectionItemsCommand
        {
            get
            {
                if (_applySelectionItemsCommand == null)
                {
                    _applySelectionItemsCommand = new RelayCommand<object>(OnApplySelectionItems, CanApplySelectionItems);
                }

                return _applySelectionItemsCommand;
            }
        }
        private RelayCommand<object> _applySelectionItemsCommand;

        /// <summary>
        /// Always returns true, so the command is always enabled and the guard at the top of
        /// OnApplySelectionItems never returns early.
        /// </summary>
        private bool CanApplySelectionItems(object obj)
        {
            return true;
        }

        /// <summary>
        /// 항목 새로고침
        /// </summary>
        /// <param name="obj"></param>
        private void OnApplySelectionItems(object obj)
        {
			// Any exception is logged and swallowed. Subtotals and panels assigned before the
			// failure keep their new values, and IsSelectedItemsChanged stays true.
			try
			{
                if (CanApplySelectionItems(obj) == false)
                {
                    return;
                }

                // Nullable Sum skips rows whose ContractBudget or BudgetCost is null. With no
                // checked rows, every subtotal becomes 0.
                ProjectBudgetSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.ContractBudget?.BudgetCost);
                ContractCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.ContractCount);
                InstallCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.InstallCount);
                OperationCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.OperationCount);
                TotalRemoteUnitCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.RemoteUnitAssetCount);
                ReserveRemoteUnitCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.ReserveCount);
                // The ratios are the reserve and operation counts over the remote unit asset count
                // of the checked protocols, as a percentage; a zero count gives 0.
                double assetSum = ItemsVM.CheckedItems.Sum(i => Convert.ToDouble(i.Payload.RemoteUnitAssetCount));
                double reserveSum = ItemsVM.CheckedItems.Sum(i => Convert.ToDouble(i.Payload.ReserveCount));
                double operationSum = ItemsVM.CheckedItems.Sum(i => Convert.ToDouble(i.Payload.OperationCount));
                // Example: an asset sum of 200 and a reserve sum of 30 give a ratio of 30 / 200 *
                // 100 = 15. An operation sum of 150 gives 75 on the next ratio.
                ReserveRemoteUnitCountSubtotalItem.Ratio = (reserveSum == 0 || assetSum == 0) ? 0 : (reserveSum / assetSum) * 100;
                // Receives the same total as OperationCountSubtotalItem, and additionally carries
                // the operation ratio.
                OperationRemoteUnitCountSubtotalItem.ValueNumeric = ItemsVM.CheckedItems.Sum(i => i.Payload.OperationCount);
                OperationRemoteUnitCountSubtotalItem.Ratio = (operationSum == 0 || assetSum == 0) ? 0 : (operationSum / assetSum) * 100;

                // Replaces the selection text with the aggregated names of all checked protocols.
                ItemsVM.PaginationInfo = ItemsVM.CheckedItems.Select(i => i.Payload.ProtocolType).AggregatedPrint<ProtocolType>();


                // Indexing 0 to 3 assumes the constructor's four panels are present. With fewer
                // panels the index throws, and the outer catch logs it.
                if (ChartItemList != null)
                {
                    var one_ChartItemPanelViewModel = ChartItemList[0];
                    var two_ChartItemPanelViewModel = ChartItemList[1];
                    var three_ChartItemPanelViewModel = ChartItemList[2];
                    var four_ChartItemPanelViewModel = ChartItemList[3];

                    // A null panel stops the apply before the map update. It also leaves
                    // IsSelectedItemsChanged set.
                    if ((one_ChartItemPanelViewModel == null) || (two_ChartItemPanelViewModel == null) || (three_ChartItemPanelViewModel == null) || (four_ChartItemPanelViewModel == null))
                    {
                        LogUtil.AddLog("ChartItemList has Null Item", LogType.ERROR);
                        return;
                    }


                    //--------------------------------------
                    // 프로젝트
                    //--------------------------------------
                    {
                        // Rows from the checked protocols are merged by item type and name. Counts
                        // from different protocols that share a name are summed and their ratios
                        // averaged into a single bar.
                        var projectChartItems = ItemsVM.CheckedItems.SelectMany(c=>c.Payload.ProjectStatusList)
                            .GroupBy(i => new { i.ItemType, i.ItemName })
                            .Select(g =>
                            {
                                string label = g.Key.ItemName;
                                // Example: protocol A has row X with Cnt1 10 and Per1 40, and
                                // protocol B has row X with Cnt1 5 and Per1 20. The merged row
                                // shows value "15", dblVal 15 and per 30.
                                string value = $"{g.Sum(i => i.Cnt1)}";
                                // Per1 is averaged across protocols, so the merged ratio stays a
                                // percentage.
                                double per = g.Average(i => i.Per1);    //비율표시
                                // Every merged row is marked with isIncText true and an empty
                                // ratio string. Only the communication status rows compute a
                                // direction.
                                bool? isIncText = true;
                                string value2 = $"{g.Sum(i => i.Cnt2)}";
                                double dblVal = g.Sum(i => i.Cnt1);
                                double dblVal2 = g.Sum(i => i.Cnt2);
                                string ratioStr = "";
                                string unitStr = "%";
                                // The arrow type, arrow string and diff value are passed as zero
                                // or empty, because these panels show no change against an earlier
                                // period.
                                return new LabelValueRatioChangedDiffItemViewModel(label, value, per, isIncText, ratioStr, value2, 0, "", 0, dblVal, dblVal2, "", unitStr);
                            });

                        ObservableCollection<LabelValueRatioChangedDiffItemViewModel> projectChartItemsList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
                        // A new collection is built and assigned, so the panel receives a fresh
                        // instance on each apply instead of an edited one.
                        projectChartItemsList.AddRange(projectChartItems);

                        one_ChartItemPanelViewModel.ChartItems = projectChartItemsList;
                    }
                    //--------------------------------------
                    // 원격단위사
                    //--------------------------------------
                    {
                        // Same merge by item type and name as the project panel, here over each
                        // payload's remote unit company rows.
                        var remoteUnitCompanyChartItems = ItemsVM.CheckedItems.SelectMany(c=>c.Payload.RemoteUnitCompanyStatusList)
                            .GroupBy(i => new { i.ItemType, i.ItemName })
                            .Select(g =>
                            {
                                string label = g.Key.ItemName;
                                string value = $"{g.Sum(i => i.Cnt1)}";
                                double per = g.Average(i => i.Per1);    //비율표시
                                bool? isIncText = true;
                                string value2 = $"{g.Sum(i => i.Cnt2)}";
                                double dblVal = g.Sum(i => i.Cnt1);
                                double dblVal2 = g.Sum(i => i.Cnt2);
                                string ratioStr = "";
                                string unitStr = "%";

                                var ret = new LabelValueRatioChangedDiffItemViewModel(label, value, per, isIncText, ratioStr, value2, 0, "", 0, dblVal, dblVal2, "", unitStr);

                                return ret;
                            });

                        if (remoteUnitCompanyChartItems != null)
                        {
                            ObservableCollection<LabelValueRatioChangedDiffItemViewModel> remoteUnitCompanyChartItemsList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
                            remoteUnitCompanyChartItemsList.AddRange(remoteUnitCompanyChartItems);

                            two_ChartItemPanelViewModel.ChartItems = remoteUnitCompanyChartItemsList;
                        }
                    }

                    //--------------------------------------
                    // 통신구분
                    //--------------------------------------
                    {
                        // Same merge again, over each payload's communication type rows.
                        var remoteUnitCommChartItems = ItemsVM.CheckedItems.SelectMany(c=>c.Payload.CommunicationTypeStatusList)
                            .GroupBy(i => new { i.ItemType, i.ItemName })
                            .Select(g =>
                            {
                                string label = g.Key.ItemName;
                                string value = $"{g.Sum(i => i.Cnt1)}";
                                double per = g.Average(i => i.Per1);    //비율표시
                                bool? isIncText = true;
                                string value2 = $"{g.Sum(i => i.Cnt2)}";
                                double dblVal = g.Sum(i => i.Cnt1);
                                double dblVal2 = g.Sum(i => i.Cnt2);
                                string ratioStr = "";
                                string unitStr = "%";

                                return new LabelValueRatioChangedDiffItemViewModel(label, value, per, isIncText, ratioStr, value2, 0, "", 0, dblVal, dblVal2, "", unitStr);
                            });

                        if (remoteUnitCommChartItems != null)
                        {
                            ObservableCollection<LabelValueRatioChangedDiffItemViewModel> remoteUnitCommChartItemsList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
                            remoteUnitCommChartItemsList.AddRange(remoteUnitCommChartItems);

                            three_ChartItemPanelViewModel.ChartItems = remoteUnitCommChartItemsList;
                            four_ChartItemPanelViewModel.ShowLegend = false;
						}
                    }

                    //--------------------------------------
                    // 통신현황
                    //--------------------------------------
                    {
                        // This list ends up with six rows: the three latest rates followed by the
                        // three earlier ones. The panel receives it as CommChartItems.
                        ObservableCollection<LabelValueRatioChangedDiffItemViewModel> commPerformChartItemsList = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();

                        //가중평균으로 계산하기 위해 룰은 동일하나 원본계산 방식을 사용한다.
                        double commtry1_Percent = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[0]).Sum(c => c.Cnt1);
                        double commtry1_Base = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[0]).Sum(c => c.Cnt2);
                        // The rate is pooled rather than averaged per protocol. Example: 90 of 100
                        // and 10 of 100 give 100 / 200 * 100 = 50. A zero Cnt1 sum yields 0
                        // whatever the base.
                        double commtry1 = commtry1_Percent == 0 ? 0 : commtry1_Percent / commtry1_Base * 100d;

                        double atempt1_Percent = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[1]).Sum(c => c.Cnt1);
                        double atempt1_Base = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[1]).Sum(c => c.Cnt2);
                        double atempt1 = atempt1_Percent == 0 ? 0 : atempt1_Percent / atempt1_Base * 100d;

                        double measure1_Percent = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[2]).Sum(c => c.Cnt1);
                        double measure1_Base = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[2]).Sum(c => c.Cnt2);
                        double measure1 = measure1_Percent == 0 ? 0 : measure1_Percent / measure1_Base * 100d;

                        double commtry2_Percent = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[3]).Sum(c => c.Cnt1);
                        double commtry2_Base = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[3]).Sum(c => c.Cnt2);
                        double commtry2 = commtry2_Percent == 0 ? 0 : commtry2_Percent / commtry2_Base * 100d;

                        double atempt2_Percent = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[4]).Sum(c => c.Cnt1);
                        double atempt2_Base = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[4]).Sum(c => c.Cnt2);
                        double atempt2 = atempt2_Percent == 0 ? 0 : atempt2_Percent / atempt2_Base * 100d;

                        double measure2_Percent = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[5]).Sum(c => c.Cnt1);
                        double measure2_Base = ItemsVM.CheckedItems.Select(c => c.Payload.CommunicationStatusList.ToList()[5]).Sum(c => c.Cnt2);
                        double measure2 = measure2_Percent == 0 ? 0 : measure2_Percent / measure2_Base * 100d;


                        // Each change is the later-period rate minus the earlier one. Example:
                        // 92.5 - 90 = 2.5.
                        double attempRateDiff = atempt2 - atempt1;
                        double rateDiff = commtry2 - commtry1;

                        double measureRateDiff = measure2 - measure1;

                        // The direction is null when the rates are equal, true when the rate rose
                        // and false when it fell.
                        bool? attempIncText = attempRateDiff != 0 ? attempRateDiff > 0 : null;
                        bool? measureIncText = measureRateDiff != 0 ? measureRateDiff > 0 : null;
                        bool? rateIncText = rateDiff != 0 ? rateDiff > 0 : null;

                        // Each latest-period row carries the later rate as dblVal and the absolute
                        // change as diffValue. The sign of the change is in isIncText.
                        commPerformChartItemsList.Add(new LabelValueRatioChangedDiffItemViewModel(
                            "수신율",  //label,
                            "",  //value,
                            0, //per
                            attempIncText, //isIncText
                            "", //ratioStr,
                            "", //value2,
                            0, //ArrowIconType arrowType ?? ArrowIconType.None,
                            "", //arrowStr,
                            Math.Abs(attempRateDiff), //diffValue
                            atempt2, //dblVal,
                            null, //dblVal2
                            "%",//unitStr
                            "%"
                        ));

                        commPerformChartItemsList.Add(new LabelValueRatioChangedDiffItemViewModel(
                            "검침율",  //label,
                            "",  //value,
                            0, //per
                            measureIncText, //isIncText
                            "", //ratioStr,
                            "", //value2,
                            0, //ArrowIconType arrowType ?? ArrowIconType.None,
                            "", //arrowStr,
                            Math.Abs(measureRateDiff), //diffValue
                            measure2, //dblVal,
                            null, //dblVal2
                            "%",//unitStr
                            "%"
                        ));
                        commPerformChartItemsList.Add(new LabelValueRatioChangedDiffItemViewModel(
                            "통신율",  //label,
                            "",  //value,
                            0, //per
                            rateIncText, //isIncText
                            "", //ratioStr,
                            "", //value2,
                            0, //ArrowIconType arrowType ?? ArrowIconType.None,
                            "", //arrowStr,
                            Math.Abs(rateDiff), //diffValue
                            commtry2, //dblVal,
                            null, //dblVal2
                            "%",//unitStr
                            "%"
                        ));

                        // The three latest rows are copied before the earlier-period rows are
                        // appended. ChartItems therefore shows three rows, while CommChartItems
                        // gets all six.
                        var commPerformChartItems = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
                        commPerformChartItems.AddRange(commPerformChartItemsList);

                        // The earlier-period rows carry the first-period rate, the same absolute
                        // change and no direction.
                        commPerformChartItemsList.Add(new LabelValueRatioChangedDiffItemViewModel("수신율", "", 0, null, "", "", 0, "", Math.Abs(attempRateDiff), atempt1, null, "%", "%"));
                        commPerformChartItemsList.Add(new LabelValueRatioChangedDiffItemViewModel("검침율", "", 0, null, "", "", 0, "", Math.Abs(measureRateDiff), measure1, null, "%", "%"));
                        commPerformChartItemsList.Add(new LabelValueRatioChangedDiffItemViewModel("통신율", "", 0, null, "", "", 0, "", Math.Abs(rateDiff), commtry1, null, "%", "%"));

                        //보이지 않는 상단에 우측영역에 조회일자 삽입
                        DateTime dtf = DateTime.Now;
                        // The base date is one day before the start of the current day, formatted
                        // as yyyy-MM-dd.
                        four_ChartItemPanelViewModel.ChartLabel = $"{Res.common_BaseDate}: {dtf.StartOfDay().AddDays(-1).ToString("yyyy-MM-dd")}";

                        four_ChartItemPanelViewModel.ChartItems = commPerformChartItems;
                        four_ChartItemPanelViewModel.CommChartItems = commPerformChartItemsList;

						four_ChartItemPanelViewModel.ShowLegend = false;
					}

                    // Each checked payload is wrapped as a selectable item named by its
                    // ProtocolType. The map shows only the checked protocols and then refreshes
                    // its spread layer.
                    var projectProtocolSelectableItems = ItemsVM.CheckedItems.Select(i => i.Payload)
                        .Select(i => new SelectableItemViewModel<object>($"{i.ProtocolType}", true, i, true));

                    MapVM.OnChangeDisplayItems(projectProtocolSelectableItems);
                    MapVM.SpreadLayerUpdate();
                }

                // Cleared only when every step above has finished without returning early. This
                // includes the case where ChartItemList is null.
                IsSelectedItemsChanged = false;
			}
			catch (Exception ex)
			{
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
        }

       
        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialisation.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 로딩
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Loading is left entirely to the base class.
            return base.LoadAsync(loadParam, caller);
        }
    } // end class


// end namespace NorveVio
