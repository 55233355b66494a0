/*
 * Lifecycle overrides for the frozen-meter work history screen. InitiaizeVM builds the side filter
 * panel once, limiting filter types by user role and restoring saved checks. LoadAsync clears
 * bookmark dirty state and optionally re-checks tree nodes from a passed parameter before
 * querying. QueryAsync runs page 1 through the list's PageQueryCommand, and Dispose removes the
 * constructor's weak handlers.
 */
using Res = FensaTia.Localization.Res;
namespace NorveVio
{
	using LanvoRix;
	using FensaTia;
	using ObvoTo;
	using CommunityToolkit.Mvvm.Input;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Windows;
	using static Grpc.Core.Metadata;
	using static System.Net.Mime.MediaTypeNames;

	partial class MeterUnitWorkFrozenHistoryViewModel
    {

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // The manual opens as the MANUAL_WEB menu, with ManualLinkUrl passed as its parameter.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default, ManualLinkUrl);
        }

        /// <summary>
        /// The side panel is built only when SidePanelVM is null, so repeated initialization keeps
        /// the existing panel and its checks. Assigning through the SidePanelVM property attaches
        /// the checked-items handler before selection is reset and restored.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);

			if (this.SidePanelVM == null)
			{
				var filterList = new List<ManagementCategoryFilterViewModel>();

				filterList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByProject, true)); // 사업별
				filterList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByMeterMan, true)); // 검침원별
				filterList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByBlock, true)); // 블럭별
				filterList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea, true)); // 일반구별
				// Two entries use ByAdminArea, one for each district tree.
				filterList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea, true)); // 법정구역별

				var treeItems = this.MainVM.HierarchicalCustomerInfoDeepCopy();

				var sidePanelVM = new MeterUniitManagementSidePanelViewModel(filterList, this)
				{
					TargetFilterVM = treeItems,
					IsSidePanelAlarmSectionVisible = false,
					IsSidePaneToggleVisible = true,
				};

				sidePanelVM.InitiaizeVM();

				this.SidePanelVM = sidePanelVM;

				if (this.SidePanelVM is not null && this.SidePanelVM.TargetFilterVM is not null)
				{
					// Clears the checks under the currently selected tree node and deselects it,
					// before all check states are reset.
					if (this.SidePanelVM.TargetFilterVM.SelectedItem != null)
					{
						//현재 선택되어진 Target 데이터의 IsChecked 속성을 IsChecked=false 초기화 송두리채
						this.SidePanelVM.TargetFilterVM.SelectedItem.AllNodeIsChecked(false);
						this.SidePanelVM.TargetFilterVM.SelectedItem = null;
					}

					this.SidePanelVM.TargetFilterVM.ResetAllCheckedState(null, false);
					this.SidePanelVM.TargetFilterVM.ExpandAllTreeItems(null, true);

					// Clear empties the panel's existing list object before a new list replaces
					// it.
					this.SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();


					List<TargetFilterType> filters = null;
					// Company-role users get only the company filter. Everyone else gets all five
					// filter types.
					if (this.UserInfo.AsCompanyRole) //유지사용자
					{
						filters = new List<TargetFilterType> {
                        TargetFilterType.사업_계량기업체
                    };
					}
					else
					{
						filters = new List<TargetFilterType> {
						TargetFilterType.사업소_검침원,
                        TargetFilterType.사업소_블록,
                        TargetFilterType.사업소_법정동,
                        TargetFilterType.사업소_행정동,
                        TargetFilterType.사업_계량기업체
                    };
					}

					this.SidePanelVM.TargetFilterVM.TargetFilterTypeList = filters;

					// The main VM's current filter type is reused when this screen allows it. For
					// example, a company-role user whose main view uses the block filter falls
					// back to 사업_계량기업체.
					if (this.SidePanelVM.TargetFilterVM.TargetFilterTypeList.Contains(this.MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType))
					{
						this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType = this.MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType;
					}
					else
					{
						this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType = TargetFilterType.사업_계량기업체;
					}

					this.SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;
				}

				// Reapplies the checks saved under SelectedMenuType in
				// MainVM.SideFilterSelectionStateDict, which the checked-items handler writes.
				this.SidePanelVM.TargetFilterVM.RestoreSideFilterSelectionState(this.SidePanelVM, this.SelectedMenuType, this.MainVM);
			}
		}

        /// <summary>
        /// Pending bookmark changes are discarded on each load, and the apply command is refreshed.
        /// With a parameter, the matching tree is checked and its filter is copied into
        /// QueryParameterVM. Without one, the existing QueryParameterVM is queried unchanged.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            var param = loadParam as MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel;
            if (!(param is null))
            {
                this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType = param.TargetFilter;

                if (this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업소_검침원)
                {
                    // A leaf is checked when its ID is in TargetIdList. A parent becomes checked
                    // only when all its children are checked. For example, 3 of 3 children checked
                    // checks the parent, while 2 of 3 leaves the parent as it was. Nothing here
                    // unchecks nodes.
                    foreach (var treeItem in this.SidePanelVM.TargetFilterVM.CustomerByMeterManNode.ChildrenNodeItems)
                    {
                        foreach (var item in treeItem.ChildrenNodeItems.OfType<TreeViewItemByMeterManInfoViewModel>())
                        {
                            if (param.TargetIdList.Contains(item.Payload.MeterManId))
                            {
                                item.IsChecked = true;
                            }
                        }
                        
						//자식노드중에서 선택된 항목의 갯수를 파악하고
						//만약 전체 자식갯수와 선택된 갯수가 일치하면 부모노드도 자동선택 한다.
						if (!treeItem.ChildrenNodeItems.IsNullOrEmpty())
                        {
                            //전체 CheckBox가 체크 되었는지 갯수 파악하기
                            var selectedCount = treeItem.ChildrenNodeItems.Where(c => c.IsChecked == true).Count();
                            if (selectedCount == treeItem.ChildrenNodeItems.Count())
                            {
                                treeItem.IsChecked = true;
                            }
                        }
                    }
                }
                else if (this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업소_블록)
                {
                    foreach (var treeItem in this.SidePanelVM.TargetFilterVM.CustomerByBlockNode.ChildrenNodeItems)
                    {
                        foreach (var item in treeItem.ChildrenNodeItems.OfType<TreeViewItemByBlockInfoViewModel>())
                        {
                            if (param.TargetIdList.Contains(item.Payload.BlockId))
                            {
                                item.IsChecked = true;
                            }
                        }

						//자식노드중에서 선택된 항목의 갯수를 파악하고
						//만약 전체 자식갯수와 선택된 갯수가 일치하면 부모노드도 자동선택 한다.
						if (!treeItem.ChildrenNodeItems.IsNullOrEmpty())
                        {
                            //전체 CheckBox가 체크 되었는지 갯수 파악하기
                            var selectedCount = treeItem.ChildrenNodeItems.Where(c => c.IsChecked == true).Count();
                            if (selectedCount == treeItem.ChildrenNodeItems.Count())
                            {
                                treeItem.IsChecked = true;
                            }
                        }
                    }
                }
                else if (this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업소_행정동)
                {
                    foreach (var treeItem in this.SidePanelVM.TargetFilterVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems)
                    {
                        foreach (var item in treeItem.ChildrenNodeItems.OfType<TreeViewItemByDistrictInfoViewModel>())
                        {
                            if (param.TargetIdList.Contains(item.Payload.LocGovId))
                            {
                                item.IsChecked = true;
                            }

                        }

						//자식노드중에서 선택된 항목의 갯수를 파악하고
						//만약 전체 자식갯수와 선택된 갯수가 일치하면 부모노드도 자동선택 한다.
						if (!treeItem.ChildrenNodeItems.IsNullOrEmpty())
                        {
                            //전체 CheckBox가 체크 되었는지 갯수 파악하기
                            var selectedCount = treeItem.ChildrenNodeItems.Where(c => c.IsChecked == true).Count();
                            if (selectedCount == treeItem.ChildrenNodeItems.Count())
                            {
                                treeItem.IsChecked = true;
                            }
                        }
                    }
                }
                else if (this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업소_법정동)
                {
                    // Legal districts use the same node type and LocGovId as administrative
                    // districts, but walk the legal-district tree.
                    foreach (var treeItem in this.SidePanelVM.TargetFilterVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems)
                    {
                        foreach (var item in treeItem.ChildrenNodeItems.OfType<TreeViewItemByDistrictInfoViewModel>())
                        {
                            if (param.TargetIdList.Contains(item.Payload.LocGovId))
                            {
                                item.IsChecked = true;
                            }

                        }

						//자식노드중에서 선택된 항목의 갯수를 파악하고
						//만약 전체 자식갯수와 선택된 갯수가 일치하면 부모노드도 자동선택 한다.
						if (!treeItem.ChildrenNodeItems.IsNullOrEmpty())
                        {
                            //전체 CheckBox가 체크 되었는지 갯수 파악하기
                            var selectedCount = treeItem.ChildrenNodeItems.Where(c => c.IsChecked == true).Count();
                            if (selectedCount == treeItem.ChildrenNodeItems.Count())
                            {
                                treeItem.IsChecked = true;
                            }
                        }
                    }
                }
                else if (this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업_계량기업체)
                {
                    foreach (var treeItem in this.SidePanelVM.TargetFilterVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems)
                    {
                        foreach (var item in treeItem.ChildrenNodeItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>())
                        {
                            if (param.TargetIdList.Contains(item.Payload.ProjectCompanyMapId))
                            {
                                item.IsChecked = true;
                            }
                        }

						//자식노드중에서 선택된 항목의 갯수를 파악하고
						//만약 전체 자식갯수와 선택된 갯수가 일치하면 부모노드도 자동선택 한다.
						if (!treeItem.ChildrenNodeItems.IsNullOrEmpty())
                        {
                            //전체 CheckBox가 체크 되었는지 갯수 파악하기
                            var selectedCount = treeItem.ChildrenNodeItems.Where(c => c.IsChecked == true).Count();
                            if (selectedCount == treeItem.ChildrenNodeItems.Count())
                            {
                                treeItem.IsChecked = true;
                            }
                        }
                    }
                }

                // The parameter's filter is copied directly, because the checks above may not
                // raise the checked-items handler before the query.
                this.QueryParameterVM.TargetFilter = param.TargetFilter;
                this.QueryParameterVM.TargetIdList = param.TargetIdList;

                await this.QueryAsync(this.QueryParameterVM);
            }
            else
            {
                await this.QueryAsync(this.QueryParameterVM);
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The loadParam argument is ignored, and the base reloads with the LoadParam it
            // already holds.
            await base.ReLoadAsync(base.LoadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            IMessagingService service = MessagingManager.Instance;
            MessagingService = service;
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the event handlers are detached first.
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Each RemoveHandler here pairs with an AddHandler in the constructor. The event names and
        /// handler methods must match for the removal to take effect. QueryParameterVM is disposed
        /// and then set to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                        .RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>
                        .RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", this.ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", this.ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", this.SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", this.CellDoubleClick);

                    WeakEventManager<ItemsControlViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                        .RemoveHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", this.BookMarkStatusChanged);

                    this.QueryParameterVM?.Dispose();
                    this.QueryParameterVM = null;
                }
            }
            base.Dispose(disposing);
        }

        //DataQueryMeterUnitWorkFrozenHistory
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel)
                {
                    await this.Overlay.RunActionInProgressAsync(async (IProgress<string>? progress) =>
					{
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
						progress?.Report(Res.common_Begin ?? "");

                        // The query starts at page 1 with 100 rows per page and AsAsync off. It is
                        // stored in LastPageQueryParam so the list's page command and later
                        // readers see the same request.
                        PaginationQueryItemViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel> lastPageQueryParam = new 
						PaginationQueryItemViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, this.QueryParameterVM)
						{
							AsAsync = false
						};

						this.LastPageQueryParam = lastPageQueryParam;

						await Task.Run(() =>
						{
							// The page command runs on a thread-pool thread, and the progress
							// wrapper waits for Execute to return.
							SuyonggaTotalInfoListVM.PageQueryCommand.Execute(this.LastPageQueryParam);
						});

						progress?.Report(Res.common_End ?? "");
					}, Res.common_OnQuery, true);
				}
				else
                {
                    string errLog = $"loadParam type mismatch: {loadParam}";
                    // Messages accumulate. A second mismatch gives the first message, a dashed
                    // separator line, and then the new message.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = errLog ?? "";
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + errLog;
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.DEBUG);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.DEBUG);
                this.IsBusy = false;
            }
            finally
            {
                LogStr = "";
                this.IsBusy = false;
            }
        }
    }
}
