/*
 * Coordinates a communication status analysis dialog that holds a by-day child view model and a
 * by-hour child view model, and both share one sub panel built in the constructor. InitiaizeVM
 * creates a side panel with a hierarchical target filter. From then on, every change to its
 * checked items goes through TargetFilterVM_CheckedItemCollectionChanged, which copies the filter
 * type, target ids and display texts into both children's query parameters. LoadAsync reads its
 * load parameter, may pre-check tree nodes, and then loads only the child that matches
 * SelectedMenuType. InitiaizeVM has to run before LoadAsync, because every LoadAsync branch uses
 * SidePanelVM.TargetFilterVM without a null check. Disposal tears down both children and detaches
 * the side panel.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// Owns the two period-specific child view models and the side panel, and keeps the children's
    /// query targets in step with the side panel's tree selection.
    /// </summary>
    public class CommunicationStatusAnalysisOverallViewModel : DialogViewModel
    {
        #region 멤버변수

        /// <summary>
        /// Single sub panel instance that the constructor gives to both child view models, so both
        /// children refer to the same object.
        /// </summary>
        private SubPanelViewModel _subPanelVM;
        private CommunicationStatusAnalysisOverallByDayViewModel _communicationStatusAnalysisOverallByDayVM;
        private CommunicationStatusAnalysisOverallByHourViewModel _communicationStatusAnalysisOverallByHourVM;
        private CommunicationManagementSidePanelViewModel _sidePanelVM;
        /// <summary>
        /// Backing field for SelectedMenuType. LoadAsync loads the by-day child when it equals
        /// 통신현황분석_일 and the by-hour child for any other value.
        /// </summary>
        private MenuType _selectedMenuType;
        /// <summary>
        /// Created in the field initializer with MenuType.NONE, so it already exists when the
        /// constructor's SelectedMenuType assignment writes to its MenuID.
        /// </summary>
        private BaseFunctionMenuItemViewModel<MenuType> _currentTotalMenuItem = new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE);

        #endregion 멤버변수

        #region 생성자

        public CommunicationStatusAnalysisOverallViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신현황 분석 VM";

            // The dialog title comes from the description display attribute of the analysis menu
            // entry.
            TitleText = MenuType.통신현황분석.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);

            // MainVM is set once here from the shared instance. It later supplies the user info,
            // the customer site and the hierarchical customer info that InitiaizeVM copies.
            MainVM = ViewModelMain.Instance;
            
            UserInfo = MainVM.AppConfig.UserInfo;

            // The sub panel is built before the children because each child's SubPanelVM is
            // assigned from it right after that child is constructed. It starts with IsSubPanelOn
            // false and its toggle visible.
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true
            };

            // Both children get this view model as their parent.
            CommunicationStatusAnalysisOverallByDayVM = new CommunicationStatusAnalysisOverallByDayViewModel(this);
            CommunicationStatusAnalysisOverallByDayVM.SubPanelVM = SubPanelVM;

            CommunicationStatusAnalysisOverallByHourVM = new CommunicationStatusAnalysisOverallByHourViewModel(this);
            CommunicationStatusAnalysisOverallByHourVM.SubPanelVM = SubPanelVM;

            // The property is set rather than the field, so CurrentTotalMenuItem.MenuID is also
            // stamped, and the dialog opens on the by-day view.
            SelectedMenuType = MenuType.통신현황분석_일;
        }

        #endregion 생성자

        #region 바인딩 프로퍼티

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set
            {
                SetProperty(ref _subPanelVM, value);
            }
        }

        public CommunicationStatusAnalysisOverallByDayViewModel CommunicationStatusAnalysisOverallByDayVM
        {
            get => _communicationStatusAnalysisOverallByDayVM;
            set
            {
                SetProperty(ref _communicationStatusAnalysisOverallByDayVM, value);
            }
        }

        public CommunicationStatusAnalysisOverallByHourViewModel CommunicationStatusAnalysisOverallByHourVM
        {
            get => _communicationStatusAnalysisOverallByHourVM;
            set
            {
                SetProperty(ref _communicationStatusAnalysisOverallByHourVM, value);
            }
        }

        public CommunicationManagementSidePanelViewModel SidePanelVM
        {
            get => _sidePanelVM;
            set
            {
                // The handler is removed from the outgoing panel's filter before the swap and
                // added to the incoming one afterwards, so only the current panel's selection
                // feeds the query parameters. Assigning null, as Dispose does, only detaches. A
                // non-null panel assigned here must already have a TargetFilterVM, because it is
                // dereferenced at once.
                if (_sidePanelVM != null)
                {
                    _sidePanelVM.TargetFilterVM.CheckedItemCollectionChanged -= TargetFilterVM_CheckedItemCollectionChanged;
                }

                SetProperty(ref _sidePanelVM, value);

                if (_sidePanelVM != null)
                {
                    _sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                }
            }
        }

        /// <summary>
        /// Copies the side panel's current checked items into both children's QueryParameterVM for
        /// the selected filter type. It never reads sender or e, which is why LoadAsync calls it
        /// directly with nulls to sync parameters before a load. It is async void but contains no
        /// await, so it runs to completion synchronously before the caller continues.
        /// </summary>
        private async void TargetFilterVM_CheckedItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LogUtil.AddLog("TargetFilterVM_CheckedItemCollectionChanged");
            // When items are checked, each filter type casts them with OfType to its own tree item
            // type and reads that type's id and name fields. If no checked item has the expected
            // type, checkedItems is empty and nothing is written.
            if (SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty() == false)
            {
                switch (SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
                {
                    case TargetFilterType.사업_단말기업체:
                    {
                        // Project-company filter: the ids are ProjectCompanyMapId values and the
                        // labels are the distinct company names.
                        var checkedItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                        if (checkedItems.IsNullOrEmpty() == false)
                        {
                            if (CommunicationStatusAnalysisOverallByDayVM != null)
                            {
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                // The assigned value is a deferred LINQ query over CheckedItems,
                                // so the ids are read when the list is enumerated, not at this
                                // assignment.
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList = checkedItems.Select(i => i.Payload.ProjectCompanyMapId);
                                // The visible text passes the distinct names through
                                // AggregatedPrint with the arguments false, ",", 2 and 항목. The
                                // tooltip on the next line joins every distinct name with commas,
                                // so checked items for companies A, A and B give a tooltip of
                                // "A,B".
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetDisplayText = CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.CompanyName).Distinct().ToList().AggregatedPrint(false, ",", 2, "항목"));
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetDisplayTooltipText = CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.CompanyName).Distinct().ToList());
                            }
                            
                            // The by-hour child receives the same four values, so both views hold
                            // the same targets whichever one is shown.
                            if (CommunicationStatusAnalysisOverallByHourVM != null)
                            {
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList = checkedItems.Select(i => i.Payload.ProjectCompanyMapId);
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetDisplayText = CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.CompanyName).Distinct().ToList().AggregatedPrint(false, ",", 2, "항목"));
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetDisplayTooltipText = CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.CompanyName).Distinct().ToList());
                            }
                        }

                        break;
                    }

                    case TargetFilterType.사업소_검침원:
                    {
                        // Meter-reader filter: the ids are MeterManId and the labels are
                        // MeterManName, in the same pattern as the company case.
                        var checkedItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();

                        if (checkedItems.IsNullOrEmpty() == false)
                        {
                            if (CommunicationStatusAnalysisOverallByDayVM != null)
                            {
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList = checkedItems.Select(i => i.Payload.MeterManId);
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetDisplayText = CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.MeterManName).Distinct().ToList().AggregatedPrint(false, ",", 2, "항목"));
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetDisplayTooltipText = CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.MeterManName).Distinct().ToList());
                            }

                            if (CommunicationStatusAnalysisOverallByHourVM != null)
                            {
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList = checkedItems.Select(i => i.Payload.MeterManId);
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetDisplayText = CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.MeterManName).Distinct().ToList().AggregatedPrint(false, ",", 2, "항목"));
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetDisplayTooltipText = CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.MeterManName).Distinct().ToList());
                            }
                            
                        }

                        break;
                    }

                    case TargetFilterType.사업소_블록:
                    {
                        // Block filter: the ids are BlockId and the labels are BlockName.
                        var checkedItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();

                        if (checkedItems.IsNullOrEmpty() == false)
                        {
                            if (CommunicationStatusAnalysisOverallByDayVM != null)
                            {
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList = checkedItems.Select(i => i.Payload.BlockId);
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetDisplayText = CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.BlockName).Distinct().ToList().AggregatedPrint(false, ",", 2, "항목"));
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetDisplayTooltipText = CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.BlockName).Distinct().ToList());
                            }

                            if (CommunicationStatusAnalysisOverallByHourVM != null)
                            {
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList = checkedItems.Select(i => i.Payload.BlockId);
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetDisplayText = CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.BlockName).Distinct().ToList().AggregatedPrint(false, ",", 2, "항목"));
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetDisplayTooltipText = CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.BlockName).Distinct().ToList());
                            }
                        }

                        break;
                    }

                    case TargetFilterType.업체_통신타입:
                    {
                        // Communication type filter: the ids are CompanyTypeId and the labels are
                        // the distinct IspCommType values.
                        var checkedItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();

                        if (checkedItems.IsNullOrEmpty() == false)
                        {
                            if (CommunicationStatusAnalysisOverallByDayVM != null)
                            {
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList = checkedItems.Select(i => i.Payload.CompanyTypeId);
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetDisplayText = CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.IspCommType).Distinct().ToList().AggregatedPrint(false, ",", 2, "항목"));
                                CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetDisplayTooltipText = CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.IspCommType).Distinct().ToList());
                            }

                            if (CommunicationStatusAnalysisOverallByHourVM != null)
                            {
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList = checkedItems.Select(i => i.Payload.CompanyTypeId);
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetDisplayText = CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.IspCommType).Distinct().ToList().AggregatedPrint(false, ",", 2, "항목"));
                                CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetDisplayTooltipText = CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList.Count() == 0 ? String.Empty : string.Join(",", checkedItems.Select(i => i.Payload.IspCommType).Distinct().ToList());
                            }
                        }

                        break;
                    }
                }
            }
            else
            {
                // When nothing is checked, each of the four filter types stores the type and an
                // empty id list on both children. The display and tooltip texts are not reassigned
                // in this branch. A filter type outside these four cases writes nothing in either
                // branch.
                switch (SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
                {
                    case TargetFilterType.사업_단말기업체:
                    {
                        if (CommunicationStatusAnalysisOverallByDayVM != null)
                        {
                            CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                            CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                        }

                        if (CommunicationStatusAnalysisOverallByHourVM != null)
                        {
                            CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                            CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                        }

                        break;
                    }

                    case TargetFilterType.사업소_검침원:
                    {
                        if (CommunicationStatusAnalysisOverallByDayVM != null)
                        {
                            CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                            CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                        }

                        if (CommunicationStatusAnalysisOverallByHourVM != null)
                        {
                            CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                            CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                        }

                        break;
                    }

                    case TargetFilterType.사업소_블록:
                    {
                        if (CommunicationStatusAnalysisOverallByDayVM != null)
                        {
                            CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                            CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                        }

                        if (CommunicationStatusAnalysisOverallByHourVM != null)
                        {
                            CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                            CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                        }

                        break;
                    }

                    case TargetFilterType.업체_통신타입:
                    {
                        if (CommunicationStatusAnalysisOverallByDayVM != null)
                        {
                            CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                            CommunicationStatusAnalysisOverallByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                        }

                        if (CommunicationStatusAnalysisOverallByHourVM != null)
                        {
                            CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                            CommunicationStatusAnalysisOverallByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                        }

                        break;
                    }
                }
            }
        }

        public MenuType SelectedMenuType
        {
            get => _selectedMenuType;
            set
            {
                // MenuID is written before SetProperty, so CurrentTotalMenuItem follows every
                // assignment, even one that repeats the current value.
                CurrentTotalMenuItem.MenuID = value;
                SetProperty(ref _selectedMenuType, value);
            }
        }

        /// <summary>
        /// 매번 최신 데이터를 들려고 가지고 있는
        /// </summary>
        public BaseFunctionMenuItemViewModel<MenuType> CurrentTotalMenuItem
        {
            get => _currentTotalMenuItem;
            set
            {
                SetProperty(ref _currentTotalMenuItem, value);
            }
        }

        #endregion 바인딩 프로퍼티

        #region 명령

        /// <summary>
        /// 상황에 따른 처리 가능 여부 판단
        /// </summary>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            // After the base handling, opens the manual through the overlay as a MANUAL_WEB menu
            // request carrying ManualLinkUrl. The remaining arguments are null, false, null and
            // NONE.
            base.OnManualView(obj);
            // 고객사 시스템 - 통신현황 분석
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }

        #endregion 명령

        #region Init Load

        /// <summary>
        /// Builds the side panel from four management category filters and a target filter taken
        /// from the main view model. It then limits the selectable filter types by the user's role
        /// and chooses the starting type.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

            // Four categories are added, each constructed with true: by project, by admin area, by
            // meter reader and by communication type.
            List<ManagementCategoryFilterViewModel> managementCategoryFilterList = new List<ManagementCategoryFilterViewModel>();
            managementCategoryFilterList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByProject, true));
            managementCategoryFilterList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea, true));
            managementCategoryFilterList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByMeterMan, true));
            managementCategoryFilterList.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCommunicationType, true));

            // The side panel's target filter is the object returned by the main view model's
            // HierarchicalCustomerInfoDeepCopy, not HierarchicalCustomerInfoVM itself.
            var targetFilterVM = MainVM.HierarchicalCustomerInfoDeepCopy();

            // The panel is initialised before it is assigned to SidePanelVM. The checked-item
            // handler is therefore attached only after the panel's own setup, and events raised
            // during that setup do not reach this view model.
            var sidePanelVM = new CommunicationManagementSidePanelViewModel(managementCategoryFilterList, this) { TargetFilterVM = targetFilterVM, IsSidePanelAlarmSectionVisible = false, IsSidePaneToggleVisible = true };
            sidePanelVM.InitiaizeVM();
            SidePanelVM = sidePanelVM;
            if (SidePanelVM != null && SidePanelVM.TargetFilterVM != null)
            {
                // All tree items are expanded with the arguments null and true. The existing type
                // list is cleared, and further down it is replaced by a role-specific list.
                SidePanelVM.TargetFilterVM.ExpandAllTreeItems(null, true);
                SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();

                List<TargetFilterType> filterList = null;
                // Users with the company role get only the two company-based filter types.
                // Everyone else gets all four, with meter reader first.
                if (UserInfo.AsCompanyRole == true)
                {
                    filterList = new List<TargetFilterType>
                        {
                            TargetFilterType.사업_단말기업체,
                            TargetFilterType.업체_통신타입,
                        };
                }
                else
                {
                    filterList = new List<TargetFilterType>
                        {
                            TargetFilterType.사업소_검침원,
                            TargetFilterType.사업소_블록,
                            TargetFilterType.사업_단말기업체,
                            TargetFilterType.업체_통신타입,
                        };
                }

                SidePanelVM.TargetFilterVM.TargetFilterTypeList = filterList;

                // The main view's current filter type is kept if the role allows it. For example,
                // if the main view has 사업소_검침원 selected and the user has the company role, that
                // type is not in the two-item list, so the first entry, 사업_단말기업체, is used. Both
                // lists are non-empty, so FirstOrDefault always returns a listed type.
                if (SidePanelVM.TargetFilterVM.TargetFilterTypeList.Contains(MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType))
                {
                    SidePanelVM.TargetFilterVM.SelectedTargetFilterType = MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType;
                }
                else
                {
                    SidePanelVM.TargetFilterVM.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.TargetFilterTypeList.FirstOrDefault();
                }

                // Sets CanOnlySingleItemCheck to false on the company node of the side panel's
                // filter tree.
                SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;
            }
        }

        /// <summary>
        /// After the base load, branches on the runtime type of loadParam: a by-day query DTO, a
        /// two-int tuple, a MenuType, any other value, or null. Every branch ends by calling
        /// LoadAsync on exactly one child, chosen by SelectedMenuType.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            if (loadParam != null)
            {
                // DTO branch: restores the DTO's filter type and checks the matching nodes in the
                // tree for that type. This by-day DTO is passed to whichever child is active,
                // including the by-hour one.
                if (loadParam is CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel dto)
                {
                    SidePanelVM.TargetFilterVM.SelectedTargetFilterType = dto.TargetFilter;

                    if (SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업_단말기업체)
                    {
                        // Leaf nodes whose id is in dto.TargetIdList are set to checked. Nodes are
                        // only ever set to true here and never cleared, so nodes that were already
                        // checked stay checked.
                        foreach (var group in SidePanelVM.TargetFilterVM.CustomerByCompanyNode.ChildrenNodeItems)
                        {
                            foreach (var company in group.ChildrenNodeItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>())
                            {
                                if (dto.TargetIdList.Contains(company.Payload.ProjectCompanyMapId))
                                {
                                    company.IsChecked = true;
                                }
                            }

                            // Group roll-up example: a group whose children have ids 5, 7 and 9,
                            // with TargetIdList {5, 9}, has 2 of 3 children checked and stays
                            // unchecked. With {5, 7, 9}, 3 equals 3 and the group is checked. The
                            // count covers all children, not only the OfType-filtered ones.
                            if (!group.ChildrenNodeItems.IsNullOrEmpty())
                            {
                                if (group.ChildrenNodeItems.Where(c => c.IsChecked == true).Count() == group.ChildrenNodeItems.Count())
                                {
                                    group.IsChecked = true;
                                }
                            }
                        }
                    }                    

                    // Meter-reader tree: checks nodes by MeterManId, then applies the same
                    // all-children group roll-up.
                    if (SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업소_검침원)
                    {
                        foreach (var group in SidePanelVM.TargetFilterVM.CustomerByMeterManNode.ChildrenNodeItems)
                        {
                            foreach (var meterMan in group.ChildrenNodeItems.OfType<TreeViewItemByMeterManInfoViewModel>())
                            {
                                if (dto.TargetIdList.Contains(meterMan.Payload.MeterManId))
                                {
                                    meterMan.IsChecked = true;
                                }
                            }

                            if (!group.ChildrenNodeItems.IsNullOrEmpty())
                            {
                                if (group.ChildrenNodeItems.Where(c => c.IsChecked == true).Count() == group.ChildrenNodeItems.Count())
                                {
                                    group.IsChecked = true;
                                }
                            }
                        }
                    }

                    // Block tree: checks nodes by BlockId, then applies the same group roll-up.
                    if (SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업소_블록)
                    {
                        foreach (var group in SidePanelVM.TargetFilterVM.CustomerByBlockNode.ChildrenNodeItems)
                        {
                            foreach (var block in group.ChildrenNodeItems.OfType<TreeViewItemByBlockInfoViewModel>())
                            {
                                if (dto.TargetIdList.Contains(block.Payload.BlockId))
                                {
                                    block.IsChecked = true;
                                }
                            }

                            if (!group.ChildrenNodeItems.IsNullOrEmpty())
                            {
                                if (group.ChildrenNodeItems.Where(c => c.IsChecked == true).Count() == group.ChildrenNodeItems.Count())
                                {
                                    group.IsChecked = true;
                                }
                            }
                        }
                    }

                    // Communication type tree: checks nodes by CompanyTypeId, then applies the
                    // same group roll-up.
                    if (SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.업체_통신타입)
                    {
                        foreach (var group in SidePanelVM.TargetFilterVM.CustomerByCommTypeNode.ChildrenNodeItems)
                        {
                            foreach (var ispCommTypeGroup in group.ChildrenNodeItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>())
                            {
                                if (dto.TargetIdList.Contains(ispCommTypeGroup.Payload.CompanyTypeId))
                                {
                                    ispCommTypeGroup.IsChecked = true;
                                }
                            }

                            if (!group.ChildrenNodeItems.IsNullOrEmpty())
                            {
                                if (group.ChildrenNodeItems.Where(c => c.IsChecked == true).Count() == group.ChildrenNodeItems.Count())
                                {
                                    group.IsChecked = true;
                                }
                            }
                        }
                    }

                    // Only when IsUseAbnormalType is true are the current checked items copied
                    // into both children's query parameters before the child load.
                    if (dto.IsUseAbnormalType == true)
                    {
                        TargetFilterVM_CheckedItemCollectionChanged(null, null);
                    }
                    
                    // In this branch the child load is awaited, so LoadAsync completes only after
                    // the active child has loaded the DTO.
                    if (SelectedMenuType == MenuType.통신현황분석_일)
                    {
                        await CommunicationStatusAnalysisOverallByDayVM.LoadAsync(dto);
                    }
                    else
                    {
                        await CommunicationStatusAnalysisOverallByHourVM.LoadAsync(dto);
                    }
                }
                else if (loadParam is (int projectId, int projectCompanyMapId))
                {
                    SidePanelVM.TargetFilterVM.SelectedTargetFilterType = TargetFilterType.사업_단말기업체;

                    CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel queryDto = new CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel();

                    foreach (var group in SidePanelVM.TargetFilterVM.CustomerByCompanyNode.ChildrenNodeItems)
                    {
                        foreach (var company in group.ChildrenNodeItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>())
                        {
                            if (company.Payload.ProjectCompanyMapId == projectCompanyMapId)
                            {
                                company.IsChecked = true;
                            }
                        }
                    }

                    // For example, a parameter of (3, 42) gives TargetIdList [42] with filter
                    // 사업_단말기업체, whether or not any company node matched.
                    queryDto.TargetIdList = new List<int> { projectCompanyMapId };
                    queryDto.TargetFilter = TargetFilterType.사업_단말기업체;

                    if (SelectedMenuType == MenuType.통신현황분석_일)
                    {
                        CommunicationStatusAnalysisOverallByDayVM.LoadAsync(queryDto);
                    }
                    else
                    {
                        CommunicationStatusAnalysisOverallByHourVM.LoadAsync(queryDto);
                    }
                }
                else if(loadParam is MenuType menuType)
                {
                    SelectedMenuType = menuType;
                    TargetFilterVM_CheckedItemCollectionChanged(null, null);

                    if (SelectedMenuType == MenuType.통신현황분석_일)
                    {
                        CommunicationStatusAnalysisOverallByDayVM.LoadAsync(loadParam);
                    }
                    else
                    {
                        CommunicationStatusAnalysisOverallByHourVM.LoadAsync(loadParam);
                    }
                }
                else
                {
                    // Any other non-null value: syncs the current tree selection into both
                    // children, then hands the value unchanged to the active child.
                    TargetFilterVM_CheckedItemCollectionChanged(null, null);
                    if (SelectedMenuType == MenuType.통신현황분석_일)
                    {
                        CommunicationStatusAnalysisOverallByDayVM.LoadAsync(loadParam);
                    }
                    else
                    {
                        CommunicationStatusAnalysisOverallByHourVM.LoadAsync(loadParam);
                    }
                }
            }
            else
            {
                // No parameter: same as the previous branch with null, so the active child starts
                // from whatever the side panel currently has checked.
                TargetFilterVM_CheckedItemCollectionChanged(null, null);
                if (SelectedMenuType == MenuType.통신현황분석_일)
                {
                    CommunicationStatusAnalysisOverallByDayVM.LoadAsync(loadParam);
                }
                else
                {
                    CommunicationStatusAnalysisOverallByHourVM.LoadAsync(loadParam);
                }
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Delegates entirely to the base reload, passing the LoadParam property and the caller
            // name.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // Runs only the base messaging setup. This view model adds no registrations of its own
            // here.
            base.InitMessaging(caller);
        }
        #endregion Init Load

        #region IDisposable
        public override void Destroyed()
        {
            // Disposes this view model before the base teardown runs.
            Dispose();
            base.Destroyed();
        }
        /// <summary>
        /// 명시적으로 본인이 Dispose 직접 할 경우
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes later calls skip the child teardown, while
            // base.Dispose below still runs on every call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Each child is disposed and then set to null through its property. Setting
                    // SidePanelVM to null goes through its setter, which removes the checked-item
                    // handler from the panel's filter.
                    CommunicationStatusAnalysisOverallByDayVM?.Dispose();
                    CommunicationStatusAnalysisOverallByDayVM = null;

                    CommunicationStatusAnalysisOverallByHourVM?.Dispose();
                    CommunicationStatusAnalysisOverallByHourVM = null;

                    SidePanelVM = null;
                }
            }
            // 기본 Dispose호출
            base.Dispose(disposing);
        }
        #endregion IDisposable
    }
}
