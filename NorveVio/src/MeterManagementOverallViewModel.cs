/*
 * Coordinates seven meter-management tab view models that share one side-panel filter tree. When
 * the tree's checked items change, the handler turns the checked nodes into a filter type and an
 * id list, pushes them into each tab's query parameters, and stores a per-menu snapshot in
 * MainVM.SideFilterSelectionStateDict. Setting SelectedMenuType resets the tree, picks the filter
 * types allowed for the user's role, restores a saved selection, seeds empty menu entries in that
 * dictionary and starts loading the chosen tab. LoadAsync reads a two-item tuple and must set
 * FromMenuType or FromTargetSuyonggaInfo before SelectedMenuType, because the setter reads both.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;




namespace NorveVio
{
    /// <summary>
    /// 검침관리 종합정보화면 뷰모델
    /// </summary>
    public class MeterManagementOverallViewModel : BaseOverallViewModel
    {        
        #region 속성...        
        /// <summary>
        /// Assigned once in the constructor from ViewModelMain.Instance. It supplies the shared
        /// filter-selection dictionary, the manual-link config, the app config and the function
        /// menu list, and most code below uses it without a null check.
        /// </summary>
        public ViewModelMain MainVM { init; get; }

        /// <summary>
        /// Taken from AppConfig.UserInfo in the constructor. The SelectedMenuType setter reads its
        /// company role, authority type, user name and meter-man id, so it has to be set before a
        /// menu type is chosen while a side panel is attached.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        private MeterManagementSidePanelViewModel _sidePanelVM;
        /// <summary>
        /// Holds the side panel whose TargetFilterVM drives the tabs. The setter moves the
        /// checked-item handler from the old panel to the new one, so only the attached panel's
        /// tree can change the tabs' query parameters.
        /// </summary>
        public MeterManagementSidePanelViewModel SidePanelVM
        {
            get => _sidePanelVM;
            set
            {
                // Detach from the outgoing panel first. Otherwise check changes in a panel no
                // longer shown would still rewrite the tabs' parameters, and that panel would keep
                // this view model referenced. Removal goes through the event directly, while
                // attaching goes through AddCheckedItemCollectionChangedEvent.
                if (_sidePanelVM != null)
                {
                    _sidePanelVM.TargetFilterVM.CheckedItemCollectionChanged -= TargetFilterVM_CheckedItemCollectionChanged;
                }

                // SetProperty stores the value and raises the change notification. A null value is
                // allowed and leaves no handler attached, and Dispose relies on that to release
                // the panel.
                SetProperty(ref _sidePanelVM, value);

                if (_sidePanelVM != null)
                {                  
                    // Attach to the incoming panel only after the field holds it, because the
                    // handler reads SidePanelVM.TargetFilterVM every time it runs.
                    _sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                }
            }
        }

        /// <summary>
        /// DP트리 컨트롤 체크 상태 변경 이벤트 핸들러
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void TargetFilterVM_CheckedItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs for every change to the checked-item collection. The SelectedMenuType setter
            // also calls it directly with a null event argument; neither sender nor e is read, so
            // the null does no harm. The body contains no await, so it runs to completion on the
            // calling thread before the caller continues.
            LogUtil.AddLog($@"TargetFilterVM_CheckedItemCollectionChanged");

            // With a non-empty checked list, the checked ids are pushed to every tab and the saved
            // selection of the current menu is replaced. With an empty list, the else branch
            // pushes empty id lists and leaves the saved selection as it was.
            if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
            {
                #region >>>> 다른 검침종합 화면으로 갈 때 동기화 설정...

                // Make sure the current menu has an entry in the shared dictionary before any case
                // runs. Each handled case replaces that entry with a fresh dictionary at its end,
                // so the empty one created here is what remains when a case breaks early or only
                // logs. The shared dictionary must already exist; the SelectedMenuType setter
                // creates it when it is missing.
                Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> menuFilterSelectionStateDict = null;
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(SelectedMenuType, out menuFilterSelectionStateDict))
                {
                    menuFilterSelectionStateDict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                    MainVM.SideFilterSelectionStateDict.Add(SelectedMenuType, menuFilterSelectionStateDict);
                }                

                // Every handled case has the same shape. It keeps only checked nodes of the node
                // type that matches the filter, copies the filter type and the id projection into
                // each tab that still exists, then stores a snapshot of those nodes for the
                // current menu. Only the node type and the Payload field used as the id differ
                // between cases.
                switch (SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
                {
                    // 사업소_검침원 filter: nodes are TreeViewItemByMeterManInfoViewModel and the id is
                    // Payload.MeterManId.
                    case TargetFilterType.사업소_검침원:
                        {
                            // OfType drops checked nodes of any other type, so a tree that mixes
                            // node types contributes only the matching ones. If none match, the
                            // break skips every tab update and the snapshot, and the tabs keep
                            // their previous parameters.
                            var targetNodeItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                            if (targetNodeItems.IsNullOrEmpty())
                                break;

                            #region >> 일간이력 조회 파라미터 동기화

                            // Each tab is null-checked because Dispose sets them to null. This tab
                            // and the alert tab are the two that also carry a MenuSetting. It is
                            // created on first use, so the assignments below never write into a
                            // null setting.
                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                if (MeterHistoryByDayAndHourVM.MenuSetting == null)
                                    MeterHistoryByDayAndHourVM.MenuSetting = new SettingByMenu();

                                // The MenuSetting records the filter type and the tree's search
                                // keyword next to the ids. The tab therefore holds the whole
                                // side-filter state, not only the values its query uses.
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                // The saved id list is copied with ToList, so it keeps the ids
                                // checked at this moment. Select is deferred for TargetIdList
                                // below: it holds a query over targetNodeItems, which is itself an
                                // OfType query over CheckedItems, so those ids are read again from
                                // CheckedItems each time a tab enumerates them. If three meters
                                // are checked here and one is unchecked before a tab enumerates
                                // that list, that tab sees two ids.
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.MeterManId).ToList();

                                // QueryParameterVM receives the same filter type and the id
                                // projection that the tab's own query runs with.
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.MeterManId);                               
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            // The day, hour, realtime, usage-comparison and monthly-cost tabs have
                            // no MenuSetting step here; they get only the filter type and the id
                            // list on their QueryParameterVM.
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.MeterManId);
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.MeterManId);
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.MeterManId);
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.MeterManId);
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.MeterManId);
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            // The alert tab gets both MenuSetting and QueryParameterVM values, as
                            // the day-and-hour tab does. Its SelectedTargetIdList receives the
                            // Select query itself rather than a ToList copy, so the ids are read
                            // from CheckedItems whenever the list is enumerated.
                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                if (MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting == null)
                                    MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new SettingByMenu();

                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.MeterManId);

                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.MeterManId);
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            // Replace the current menu's entry with a new dictionary that holds
                            // only this filter type, so a selection saved earlier under another
                            // filter type for this menu is dropped. ToList fixes the node list at
                            // this moment: with three meter-man nodes checked, the entry becomes
                            // one key mapping to those three nodes, and unchecking one later does
                            // not shrink it.
                            menuFilterSelectionStateDict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                            menuFilterSelectionStateDict.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetNodeItems.ToList());
                            MainVM.SideFilterSelectionStateDict[SelectedMenuType] = menuFilterSelectionStateDict;
                        }
                        break;

                    // 사업소_블록 filter: nodes are TreeViewItemByBlockInfoViewModel and the id is
                    // Payload.BlockId. The steps match the 사업소_검침원 case.
                    case TargetFilterType.사업소_블록:
                        {
                            var targetNodeItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();
                            if (targetNodeItems.IsNullOrEmpty())
                                break;

                            #region >> 일간이력 조회 파라미터 동기화

                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                if (MeterHistoryByDayAndHourVM.MenuSetting == null)
                                    MeterHistoryByDayAndHourVM.MenuSetting = new SettingByMenu();

                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                // Here too SelectedTargetIdList is the deferred Select over
                                // CheckedItems, not a copied list, so it follows later check
                                // changes.
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.BlockId);

                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.BlockId);
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.BlockId);
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.BlockId);
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.BlockId);
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.BlockId);
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.BlockId);
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                if (MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting == null)
                                    MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new SettingByMenu();

                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.BlockId);

                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.BlockId);
                            }                            
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            menuFilterSelectionStateDict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                            menuFilterSelectionStateDict.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetNodeItems.ToList());
                            MainVM.SideFilterSelectionStateDict[SelectedMenuType] = menuFilterSelectionStateDict;
                        }                        
                        break;

                    // 사업소_법정동 filter: nodes are TreeViewItemByDistrictInfoViewModel and the id is
                    // Payload.LocGovId.
                    case TargetFilterType.사업소_법정동:
                        {
                            var targetNodeItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
                            if (targetNodeItems.IsNullOrEmpty())
                                break;

                            #region >> 일간이력 조회 파라미터 동기화

                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                if (MeterHistoryByDayAndHourVM.MenuSetting == null)
                                    MeterHistoryByDayAndHourVM.MenuSetting = new SettingByMenu();

                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);

                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                if (MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting == null)
                                    MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new SettingByMenu();

                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);

                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            menuFilterSelectionStateDict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                            menuFilterSelectionStateDict.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetNodeItems.ToList());
                            MainVM.SideFilterSelectionStateDict[SelectedMenuType] = menuFilterSelectionStateDict;
                        }
                        break;

                    // 사업소_행정동 uses the same node type and the same LocGovId field as 사업소_법정동.
                    // Which ids come out depends on the nodes the tree holds while this filter
                    // type is selected.
                    case TargetFilterType.사업소_행정동:
                        {
                            var targetNodeItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
                            if (targetNodeItems.IsNullOrEmpty())
                                break;

                            #region >> 일간이력 조회 파라미터 동기화
                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                if (MeterHistoryByDayAndHourVM.MenuSetting == null)
                                    MeterHistoryByDayAndHourVM.MenuSetting = new SettingByMenu();

                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);

                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                if (MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting == null)
                                    MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new SettingByMenu();

                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;

                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.LocGovId);
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            menuFilterSelectionStateDict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                            menuFilterSelectionStateDict.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetNodeItems.ToList());
                            MainVM.SideFilterSelectionStateDict[SelectedMenuType] = menuFilterSelectionStateDict;
                        }
                        break;

                    // 사업_단말기업체 filter: nodes are TreeViewItemByProjectCompanyInfoViewModel and the
                    // id is Payload.ProjectCompanyMapId. This is the only filter type offered to
                    // both company-role and regular accounts.
                    case TargetFilterType.사업_단말기업체:
                        {
                            var targetNodeItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                            if (targetNodeItems.IsNullOrEmpty())
                                break;

                            #region >> 일간이력 조회 파라미터 동기화
                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                if (MeterHistoryByDayAndHourVM.MenuSetting == null) 
                                    MeterHistoryByDayAndHourVM.MenuSetting = new SettingByMenu();
                                
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.ProjectCompanyMapId);

                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.ProjectCompanyMapId);
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.ProjectCompanyMapId);
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.ProjectCompanyMapId);
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.ProjectCompanyMapId);
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {                                
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.ProjectCompanyMapId);
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.ProjectCompanyMapId);
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                if (MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting == null)
                                    MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new SettingByMenu();

                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.ProjectCompanyMapId);

                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.ProjectCompanyMapId);
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            menuFilterSelectionStateDict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                            menuFilterSelectionStateDict.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetNodeItems.ToList());
                            MainVM.SideFilterSelectionStateDict[SelectedMenuType] = menuFilterSelectionStateDict;
                        }
                        break;

                    // 업체_통신타입 filter: nodes are TreeViewItemByIspCommTypeInfoViewModel. It is
                    // offered only to company-role accounts.
                    case TargetFilterType.업체_통신타입:
                        {
                            var targetNodeItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                            if (targetNodeItems.IsNullOrEmpty())
                                break;

                            #region >> 일간이력 조회 파라미터 동기화
                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                if (MeterHistoryByDayAndHourVM.MenuSetting == null)
                                    MeterHistoryByDayAndHourVM.MenuSetting = new SettingByMenu();
                                
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                MeterHistoryByDayAndHourVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => (int)i.Payload.IspCommType);

                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                // Every tab's QueryParameterVM in this case receives
                                // Payload.CompanyTypeId as the id.
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.CompanyTypeId);
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.CompanyTypeId);
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.CompanyTypeId);
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.CompanyTypeId);
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {                                
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.CompanyTypeId);
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.CompanyTypeId);
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                if (MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting == null)
                                    MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new SettingByMenu();

                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetFilterKeyword = SidePanelVM.TargetFilterVM.SearchKeyword;
                                MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting.SelectedTargetIdList = targetNodeItems.Select(i => i.Payload.CompanyTypeId);

                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = targetNodeItems.Select(i => i.Payload.CompanyTypeId);
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            menuFilterSelectionStateDict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                            // As in the other cases, the snapshot holds node view models, not ids,
                            // so readers of SideFilterSelectionStateDict get the nodes themselves.
                            menuFilterSelectionStateDict.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetNodeItems.ToList());
                            MainVM.SideFilterSelectionStateDict[SelectedMenuType] = menuFilterSelectionStateDict;
                        }
                        break;


                    #region ++기타 조건은 파라미터 검증 필요

                    // These filter types are recognized but only logged at DEBUG level. No tab
                    // parameters change, and the current menu keeps the entry found or created
                    // above. None of them is in either list that the SelectedMenuType setter
                    // offers.
                    case TargetFilterType.사업소_사용자:
                    case TargetFilterType.사업_계량기업체:
                    case TargetFilterType.사업_계량기업체_사용자:
                    case TargetFilterType.사업_단말기업체_사용자:                    
                    case TargetFilterType.사업_단말기업체_통신_프로토콜타입:
                        LogUtil.AddLog($@"다른화면 필터타입, 테스트용, 분리처리 필요!:{SidePanelVM.TargetFilterVM.SelectedTargetFilterType}", LogType.DEBUG);
                        break;

                    #endregion ++기타 조건은 파라미터 검증 필요

                    // Any other enum value throws ArgumentException. In an async void method the
                    // exception does not reach the caller, including the direct call from the
                    // SelectedMenuType setter; it is raised on the captured synchronization
                    // context instead.
                    default:
                        throw new ArgumentException((nameof(TargetFilterType)));
                }

                #endregion >>>> 화면 간 동기화 설정...
            }
            else
            {
                // Nothing is checked, so every tab gets the current filter type with an empty id
                // list. MenuSetting values and the saved selection in MainVM are not touched, so
                // the dictionary still holds the last non-empty snapshot for this menu.
                switch (SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
                {
                    // The cases of this empty-branch switch differ only in which filter types they
                    // accept. Every handled case sets the same filter type and an empty id list on
                    // all seven tabs.
                    case TargetFilterType.사업소_검침원:
                        {                            
                            #region >> 일간이력 조회 파라미터 동기화

                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                // Enumerable.Empty<int>() gives the tab an empty, non-null
                                // sequence, so the previous ids are replaced rather than left in
                                // place.
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            // On the empty path the alert tab's MenuSetting is not touched, so its
                            // keyword and ids from the last non-empty check remain.
                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화
                        }
                        break;

                    case TargetFilterType.사업소_블록:
                        {
                            #region >> 일간이력 조회 파라미터 동기화

                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화
                        }
                        break;

                    case TargetFilterType.사업소_법정동:
                        {                            
                            #region >> 일간이력 조회 파라미터 동기화

                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화
                        }
                        break;

                    case TargetFilterType.사업소_행정동:
                        {
                            #region >> 일간이력 조회 파라미터 동기화

                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화
                        }
                        break;

                    case TargetFilterType.사업_단말기업체:
                        {                            
                            #region >> 일간이력 조회 파라미터 동기화

                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화
                        }
                        break;

                    // 업체_통신타입 with nothing checked gets the same empty-list reset as the other
                    // handled types.
                    case TargetFilterType.업체_통신타입:
                        {
                            
                            #region >> 일간이력 조회 파라미터 동기화

                            if (MeterHistoryByDayAndHourVM != null)
                            {
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일간이력 조회 파라미터 동기화

                            #region >> 일별 이력 조회 파라미터 동기화
                            if (MeterHistoryByDayVM != null)
                            {
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 일별 이력 조회 파라미터 동기화

                            #region >> 시간별 이력 조회 파라미터 동기화
                            if (MeterHistoryByHourVM != null)
                            {
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 시간별 이력 조회 파라미터 동기화


                            #region >> 실시간정보 조회 파라미터 동기화
                            if (MeterByRealtimeVM != null)
                            {
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 실시간정보 조회 파라미터 동기화

                            #region >> 사용량 비교 화면 조회 파라미터 동기화
                            if (MeterByUsageComparisonVM != null)
                            {
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 사용량 비교 화면 조회 파라미터 동기화

                            #region >> 당월/전월 실시간 요금 동기화
                            if (MeterByMonthlyCostVM != null)
                            {
                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 당월/전월 실시간 요금 동기화

                            #region >> 계량기 경보 이상 현황 조회 파라미터 동기화

                            if (MeterByAlertAndAbnormalStatusAnalysisVM != null)
                            {
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                            }
                            #endregion >> 계량기 경보 이상 현황 조회 파라미터 동기화
                        }
                        break;

                    #region ++기타 조건은 파라미터 검증 필요

                    // The unhandled filter types are logged here as in the non-empty branch, and
                    // all tabs are left unchanged.
                    case TargetFilterType.사업소_사용자:
                    case TargetFilterType.사업_계량기업체:
                    case TargetFilterType.사업_계량기업체_사용자:
                    case TargetFilterType.사업_단말기업체_사용자:                    
                    case TargetFilterType.사업_단말기업체_통신_프로토콜타입:
                        LogUtil.AddLog($@"다른화면 필터타입, 테스트용, 분리처리 필요!:{SidePanelVM.TargetFilterVM.SelectedTargetFilterType}", LogType.DEBUG);
                        break;

                    #endregion ++기타 조건은 파라미터 검증 필요

                    // Unknown values throw here as well, so a new TargetFilterType needs a case in
                    // both switches to avoid the exception.
                    default:
                        throw new ArgumentException((nameof(TargetFilterType)));
                }
            }
        }

        /// <summary>
        /// The seven tab view models are created in the constructor with this object as their
        /// parent. Each setter raises change notification for binding. Dispose sets each one to
        /// null, which is why every use in this class null-checks them.
        /// </summary>
        MeterHistoryByDayAndHourViewModel _meterHistoryByDayAndHourVM;
        public MeterHistoryByDayAndHourViewModel MeterHistoryByDayAndHourVM { get => _meterHistoryByDayAndHourVM; set => SetProperty(ref _meterHistoryByDayAndHourVM, value); }

        MeterHistoryByDayViewModel _meterHistoryByDayVM;
        public MeterHistoryByDayViewModel MeterHistoryByDayVM { get => _meterHistoryByDayVM; set => SetProperty(ref _meterHistoryByDayVM, value); }

        MeterHistoryByHourViewModel _meterHistoryByHourVM;
        public MeterHistoryByHourViewModel MeterHistoryByHourVM { get => _meterHistoryByHourVM; set => SetProperty(ref _meterHistoryByHourVM, value); }

        MeterByRealtimeViewModel _meterByRealtimeVM;
        public MeterByRealtimeViewModel MeterByRealtimeVM { get => _meterByRealtimeVM; set => SetProperty(ref _meterByRealtimeVM, value); }

        MeterByUsageComparisonViewModel _meterByUsageComparisonVM;
        public MeterByUsageComparisonViewModel MeterByUsageComparisonVM { get => _meterByUsageComparisonVM; set => SetProperty(ref _meterByUsageComparisonVM, value); }

        MeterByMonthlyCostViewModel _meterByMonthlyCostVM;
        public MeterByMonthlyCostViewModel MeterByMonthlyCostVM { get => _meterByMonthlyCostVM; set => SetProperty(ref _meterByMonthlyCostVM, value); }

        MeterByAlertAndAbnormalStatusAnalysisViewModel _meterByAlertAndAbnormalStatusAnalysisVM;
        public MeterByAlertAndAbnormalStatusAnalysisViewModel MeterByAlertAndAbnormalStatusAnalysisVM { get => _meterByAlertAndAbnormalStatusAnalysisVM; set => SetProperty(ref _meterByAlertAndAbnormalStatusAnalysisVM, value); }

        /// <summary>
        /// Read by the SelectedMenuType setter. Any value other than MenuType.NONE makes it restore
        /// the selection saved for that menu, and it falls back to the selected menu's own saved
        /// selection when there is none.
        /// </summary>
        MenuType _fromMenuType;
        /// <summary>
        /// 어느 메뉴에서 넘어왔는지 (집계-이력조회 화면과 비교 조회에서 매개변수를 삼음)
        /// </summary>
        public MenuType FromMenuType { get => _fromMenuType; set => SetProperty(ref _fromMenuType, value); }

        MenuType _selectedMenuType;
        /// <summary>
        /// Everything in the setter runs only when SetProperty reports a change. Assigning the menu
        /// that is already selected neither resets the tree nor reloads a tab.
        /// </summary>
        public MenuType SelectedMenuType
        {
            get => _selectedMenuType;
            set
            {
                if (SetProperty(ref _selectedMenuType, value))
                {
                    // A menu without a manual config gets a new ManualConfigInfo, whose defaults
                    // then apply. This view model and MainVM both receive the link flag and URL,
                    // so the shared shell shows the link of the menu just selected.
                    var manualConfig = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(_selectedMenuType) ?? new ManualConfigInfo();
                    IsManualLinkEnabled = manualConfig.IsManualLinkEnabled;
                    ManualLinkUrl = manualConfig.ManualLinkUrl;

                    MainVM.IsManualLinkEnabled = IsManualLinkEnabled;
                    MainVM.ManualLinkUrl = ManualLinkUrl;

                    // The tree reset and the role-based filter setup run only when a side panel
                    // with a filter view model is attached.
                    if (SidePanelVM != null && SidePanelVM.TargetFilterVM != null)
                    {
                        // 선택 돼 있던 것들 해제
                        if (SidePanelVM.TargetFilterVM.SelectedItem != null)
                        {
                            // Uncheck the previously selected node and all its descendants, then
                            // drop the selection, before the full reset that follows.
                            SidePanelVM.TargetFilterVM.SelectedItem.AllNodeIsChecked(false); // 해당 트리노드의 하위 자식노드들로 전부 체크 상태 - 해제
                            SidePanelVM.TargetFilterVM.SelectedItem = null; // 이전 선택 해제
                        }

                        // 전체 재설정
                        SidePanelVM.TargetFilterVM.ResetAllCheckedState(null, false); // allNodes 파라미터 null 넘기면 wwsidepanelVM AllNodeItems로 강제로 채움
                        // After the check state of every node is reset, every tree item is
                        // expanded, so the new menu starts with a fully open, unchecked tree.
                        SidePanelVM.TargetFilterVM.ExpandAllTreeItems(null);

                        // 리스트 초기화
                        SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();

                        // 화면별 사용자 권한별 필터링 분리
                        List<TargetFilterType> targetFilterTypeList = null;

                        // 민간업체 계정일 때 - 비/통신사
                        if (UserInfo.AsCompanyRole)
                        {
                            // Company-role accounts get only 사업_단말기업체 and 업체_통신타입. The order
                            // matters: the FirstOrDefault below makes the first entry the default
                            // filter, which is 사업_단말기업체 here and 사업소_검침원 for regular accounts.
                            targetFilterTypeList = new List<TargetFilterType>()
                                {
                                    TargetFilterType.사업_단말기업체,
                                    TargetFilterType.업체_통신타입,
                                };
                        }
                        else // 일반 계정 일 때
                        {
                            targetFilterTypeList = new List<TargetFilterType>()
                                {
                                    TargetFilterType.사업소_검침원,
                                    TargetFilterType.사업소_블록,
                                    TargetFilterType.사업소_행정동,
                                    TargetFilterType.사업소_법정동,
                                    TargetFilterType.사업_단말기업체,
                                };
                        }

                        // The new list replaces the one cleared above, and the default filter type
                        // is its first entry.
                        SidePanelVM.TargetFilterVM.TargetFilterTypeList = targetFilterTypeList;
                        SidePanelVM.TargetFilterVM.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.TargetFilterTypeList.FirstOrDefault();

                        // Several company nodes may be checked at once on this screen.
                        SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;
                        // The shared dictionary is created on first use. The handler and the rest
                        // of this setter read and write it, and the selected-menu lookup below
                        // needs it to exist.
                        if (MainVM.SideFilterSelectionStateDict == null)
                            MainVM.SideFilterSelectionStateDict = new Dictionary<MenuType, Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>>();

                        #region >> 통신사 계정 : 계량기를 자기 자신으로 고정
                        // 통신사 계정 : 계량기를 자기 자신으로 고정
                        if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.현장작업자 || UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.운영자)
                        {
                            // For 현장작업자 and 운영자 accounts the meter-man filter is pinned to the
                            // user's own node. The Contains check limits this to regular accounts,
                            // because only their list holds 사업소_검침원.
                            if (targetFilterTypeList.Contains(TargetFilterType.사업소_검침원))
                            {
                                var inputKeyword = UserInfo.UserName;
                                // Meter-man nodes sit two levels below CustomerByMeterManNode.
                                // SelectMany flattens the grandchildren, and OfType keeps only
                                // meter-man nodes.
                                var meterManNodeList = SidePanelVM.TargetFilterVM.CustomerByMeterManNode.ChildrenNodeItems
                                            .SelectMany(i => i.ChildrenNodeItems)
                                            .OfType<TreeViewItemByMeterManInfoViewModel>();

                                if (!meterManNodeList.IsNullOrEmpty())
                                {
                                    // The node is matched by UserInfo.MeterManId. With no match
                                    // nothing is pinned, and the tree stays in its reset state.
                                    var targetMeterManNode = meterManNodeList.FirstOrDefault(i => i.Payload.MeterManId == UserInfo.MeterManId);
                                    if (targetMeterManNode is not null)
                                    {
                                        // Pinning steps: put the user name into the search
                                        // keyword, check and refresh the node, make it the
                                        // selected item, and make CheckedItems contain exactly
                                        // this node.
                                        SidePanelVM.TargetFilterVM.SearchKeyword = inputKeyword;
                                        targetMeterManNode.IsChecked = true;
                                        targetMeterManNode.RefreshTree();
                                        SidePanelVM.TargetFilterVM.SelectedItem = targetMeterManNode;
                                        SidePanelVM.TargetFilterVM.CheckedItems.Clear();
                                        SidePanelVM.TargetFilterVM.CheckedItems.Add(targetMeterManNode);
                                        // The direct handler call pushes this one meter-man id to
                                        // every tab and stores it under the newly selected menu,
                                        // because the backing field already holds the new value.
                                        // It does not depend on whether the Clear and Add above
                                        // raised the collection event.
                                        TargetFilterVM_CheckedItemCollectionChanged(this, null);
                                    }
                                }
                            }
                        }
                        #endregion 통신사 계정 : 계량기를 자기 자신으로 고정
                    }

                    // Default restore result: the 사업소_검침원 filter, no nodes and no ids. Item3, the
                    // id list, becomes the TargetIdList of the tab loaded below.
                    var selectedTargetInfo = (TargetFilterType.사업소_검침원, Enumerable.Empty<TreeViewItemViewModel>(), Enumerable.Empty<int>());
                    // The restored selection has three possible sources: another menu the user
                    // came from, a customer screen, or neither.
                    if (FromMenuType != MenuType.NONE)
                    {
                        Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> fromMenuTargetNodes = null;

                        // Restore from the originating menu when it has a saved entry, so the
                        // checked targets carry over. Otherwise restore this menu's own saved
                        // state.
                        if (MainVM.SideFilterSelectionStateDict.TryGetValue(FromMenuType, out fromMenuTargetNodes))
                        {
                            selectedTargetInfo = SidePanelVM.TargetFilterVM.RestoreSideFilterSelectionState(SidePanelVM, FromMenuType, MainVM);
                        }
                        else
                        {
                            selectedTargetInfo = SidePanelVM.TargetFilterVM.RestoreSideFilterSelectionState(SidePanelVM, _selectedMenuType, MainVM);
                        }
                    }
                    else if (FromTargetSuyonggaInfo is not null)
                    {
                        // 필터가 다르므로, 초기 로드 시에는 이 경로 X
                        selectedTargetInfo = (TargetFilterType.사업소_검침원, Enumerable.Empty<TreeViewItemViewModel>(), Enumerable.Empty<int>());
                    }
                    else
                    {
                        selectedTargetInfo = SidePanelVM.TargetFilterVM.RestoreSideFilterSelectionState(SidePanelVM, _selectedMenuType, MainVM);
                    }

                    // The indexer needs an entry for the selected menu by now and throws
                    // KeyNotFoundException without one. In this setter, the handler's non-empty
                    // path adds one when it runs.
                    var currentMenuSelectTargetNodes = MainVM.SideFilterSelectionStateDict[_selectedMenuType];

                    // Seed each of the seven menus that has no entry, or an empty one, with the
                    // current menu's dictionary. The same instance is shared, not copied. The
                    // handler later replaces an entry with a new dictionary instead of editing it,
                    // so a later check in one menu does not change another. Example: opening
                    // 검침관리종합정보_일단위이력조회 first with three meter-man nodes saved lets the six other
                    // menus start from those three.
                    if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.검침관리종합정보_일_시단위통합조회, out var dayMenu) ||
                        dayMenu is null || dayMenu.Count() == 0)
                    {
                        // The indexer overwrites an existing empty entry as well as adding a
                        // missing one.
                        MainVM.SideFilterSelectionStateDict[MenuType.검침관리종합정보_일_시단위통합조회] = currentMenuSelectTargetNodes;
                    }

                    if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.검침관리종합정보_일단위이력조회, out var dayMenu2) ||
                        dayMenu2 is null || dayMenu2.Count() == 0)
                    {
                        MainVM.SideFilterSelectionStateDict[MenuType.검침관리종합정보_일단위이력조회] = currentMenuSelectTargetNodes;
                    }

                    if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.검침관리종합정보_시단위이력조회, out var dayMenu3) ||
                        dayMenu3 is null || dayMenu3.Count() == 0)
                    {
                        MainVM.SideFilterSelectionStateDict[MenuType.검침관리종합정보_시단위이력조회] = currentMenuSelectTargetNodes;
                    }

                    if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.검침관리종합정보_실시간검침조회, out var dayMenu4) ||
                        dayMenu4 is null || dayMenu4.Count() == 0)
                    {
                        MainVM.SideFilterSelectionStateDict[MenuType.검침관리종합정보_실시간검침조회] = currentMenuSelectTargetNodes;
                    }

                    if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.검침관리종합정보_기간별사용량비교, out var dayMenu5) ||
                        dayMenu5 is null || dayMenu5.Count() == 0)
                    {
                        MainVM.SideFilterSelectionStateDict[MenuType.검침관리종합정보_기간별사용량비교] = currentMenuSelectTargetNodes;
                    }

                    if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.검침관리종합정보_월과금사용량분석, out var dayMenu6) ||
                        dayMenu6 is null || dayMenu6.Count() == 0)
                    {
                        MainVM.SideFilterSelectionStateDict[MenuType.검침관리종합정보_월과금사용량분석] = currentMenuSelectTargetNodes;
                    }


                    // TryGetValue leaves dayMenu7 null when the key is missing, so this single
                    // null-or-empty test covers the same cases as the combined conditions above.
                    MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.검침관리종합정보_경보이상알람분석현황, out var dayMenu7);
                    if (dayMenu7 is null || dayMenu7.Count() == 0)
                    {
                        MainVM.SideFilterSelectionStateDict[MenuType.검침관리종합정보_경보이상알람분석현황] = currentMenuSelectTargetNodes;
                    }

                    // 다른 메뉴에 UI는 처리 안 되더라도, 맞는 데이터를 UI와 매핑시키기 - 성능보다는 정확성과 단순성을 중시함 즉, 사용자 UX
                    if (!LanvoRix.UtilExtensions.IsNullOrEmpty(MainVM.FunctionMenuItemsList))
                    {
                        var tempCollect = MainVM.FunctionMenuItemsList.Where(m => m.MenuID == _selectedMenuType);
                        MainVM.CurrentTotalMenuItem = tempCollect.FirstOrDefault();
                    }

                    #region ++즐겨찾기 목록 담을 때, 섬네일 화면 미리 계산
                    // 섬네일 화면 미리 계산
                    var tIsChartAreaVisible = MainVM.AppConfig.IsChartAreaVisible;
                    // Only the tab of the selected menu gets fresh parameters and starts loading;
                    // the others keep their last values. A menu type without a case does nothing
                    // here.
                    switch (_selectedMenuType)
                    {
                        case MenuType.검침관리종합정보_일_시단위통합조회:
                            {
                                if (MeterHistoryByDayAndHourVM == null)
                                    break;

                                // The filter type comes from the side panel after the reset and
                                // any pinning above. The ids come from the restored tuple, not
                                // from the current checked items.
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayAndHourVM.QueryParameterVM.TargetIdList = selectedTargetInfo.Item3;

                                var tempVM = MeterHistoryByDayAndHourVM.QueryParameterVM.QueryFilterVM;
                                if (tempVM != null)
                                {
                                    // Collapse the extra query filters so the tab opens with the
                                    // short filter view.
                                    tempVM.ShowMoreFilters = false;
                                }

                                MeterHistoryByDayAndHourVM.IsChartAreaVisible = tIsChartAreaVisible;

                                // LoadAsync is started without being awaited, because a property
                                // setter cannot await. The setter returns while loading continues,
                                // and faults of the returned task are not observed here.
                                MeterHistoryByDayAndHourVM?.LoadAsync(_selectedMenuType);
                            }
                            break;
                        case MenuType.검침관리종합정보_일단위이력조회:
                            {
                                if (MeterHistoryByDayVM == null)
                                    break;

                                // The day history tab follows the same steps as the day-and-hour
                                // tab, except for the customer-aware load at the end.
                                MeterHistoryByDayVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByDayVM.QueryParameterVM.TargetIdList = selectedTargetInfo.Item3;

                                var tempVM = MeterHistoryByDayVM.QueryParameterVM.QueryFilterVM;
                                if (tempVM != null)
                                {
                                    tempVM.ShowMoreFilters = false;
                                }

                                MeterHistoryByDayVM.IsChartAreaVisible = tIsChartAreaVisible;

                                // Coming from a customer screen, the tab receives a (MenuType,
                                // customer) tuple so it can load for that customer. Otherwise it
                                // receives only the menu type.
                                if (FromTargetSuyonggaInfo is null)
                                {
                                    MeterHistoryByDayVM?.LoadAsync(_selectedMenuType);
                                }
                                else
                                {
                                    (MenuType, SuyonggaTotalInfoDtoViewModel) kv = (_selectedMenuType, FromTargetSuyonggaInfo);
                                    MeterHistoryByDayVM?.LoadAsync(kv);
                                }
                            }
                            break;
                        case MenuType.검침관리종합정보_시단위이력조회:
                            {
                                if (MeterHistoryByHourVM == null)
                                    break;

                                // The hour history tab follows the same steps and has no customer
                                // variant.
                                MeterHistoryByHourVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterHistoryByHourVM.QueryParameterVM.TargetIdList = selectedTargetInfo.Item3;

                                var tempVM = MeterHistoryByHourVM.QueryParameterVM.QueryFilterVM;
                                if (tempVM != null)
                                {
                                    tempVM.ShowMoreFilters = false;
                                }

                                MeterHistoryByHourVM.IsChartAreaVisible = tIsChartAreaVisible;

                                MeterHistoryByHourVM?.LoadAsync(_selectedMenuType);
                            }
                            break;
                        case MenuType.검침관리종합정보_실시간검침조회:
                            {
                                if (MeterByRealtimeVM == null)
                                    break;

                                // The realtime tab, like the alert tab, gets no chart visibility
                                // value here.
                                MeterByRealtimeVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByRealtimeVM.QueryParameterVM.TargetIdList = selectedTargetInfo.Item3;

                                var tempVM = MeterByRealtimeVM.QueryParameterVM.QueryFilterVM;
                                if (tempVM != null)
                                {
                                    tempVM.ShowMoreFilters = false;
                                }

                                MeterByRealtimeVM?.LoadAsync(_selectedMenuType);
                            }
                            break;
                        case MenuType.검침관리종합정보_기간별사용량비교:
                            {
                                if (MeterByUsageComparisonVM == null)
                                    break;

                                // The usage-comparison tab gets the filter, the restored ids,
                                // collapsed filters and chart visibility, then starts loading.
                                MeterByUsageComparisonVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByUsageComparisonVM.QueryParameterVM.TargetIdList = selectedTargetInfo.Item3;

                                var tempVM = MeterByUsageComparisonVM.QueryParameterVM.QueryFilterVM;
                                if (tempVM != null)
                                {
                                    tempVM.ShowMoreFilters = false;
                                }

                                MeterByUsageComparisonVM.IsChartAreaVisible = tIsChartAreaVisible;

                                MeterByUsageComparisonVM?.LoadAsync(_selectedMenuType);
                            }
                            break;
                        case MenuType.검침관리종합정보_월과금사용량분석:
                            {
                                if (MeterByMonthlyCostVM == null)
                                    break;

                                MeterByMonthlyCostVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByMonthlyCostVM.QueryParameterVM.TargetIdList = selectedTargetInfo.Item3;

                                var tempVM = MeterByMonthlyCostVM.QueryParameterVM.QueryFilterVM;
                                if (tempVM != null)
                                {
                                    tempVM.ShowMoreFilters = false;
                                }

                                // The monthly-cost tab uses the same customer-tuple rule as the
                                // day history tab. It gets no chart visibility value.
                                if (FromTargetSuyonggaInfo is null)
                                {
                                    MeterByMonthlyCostVM?.LoadAsync(_selectedMenuType);
                                }
                                else
                                {
                                    (MenuType, SuyonggaTotalInfoDtoViewModel) kv = (_selectedMenuType, FromTargetSuyonggaInfo);
                                    MeterByMonthlyCostVM?.LoadAsync(kv);
                                }
                            }
                            break;
                        case MenuType.검침관리종합정보_경보이상알람분석현황:
                            {
                                if (MeterByAlertAndAbnormalStatusAnalysisVM == null)
                                    break;

                                // The alert tab receives the filter type and the restored ids.
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.TargetIdList = selectedTargetInfo.Item3;

                                var tempVM = MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM.QueryFilterVM;
                                if (tempVM != null)
                                {
                                    tempVM.ShowMoreFilters = false;
                                }

                                MeterByAlertAndAbnormalStatusAnalysisVM?.LoadAsync(_selectedMenuType);
                            }
                            break;                            
                    }
                    #endregion ++즐겨찾기 목록을 누를 때, 섬네일 화면 미리 계산
                }
            }
        }

        /// <summary>
        /// Set by LoadAsync from the customer query parameter and cleared on the menu-to-menu path.
        /// When FromMenuType is NONE, a non-null value makes the SelectedMenuType setter keep an
        /// empty id list. It also makes the day history and monthly-cost tabs load with the
        /// customer tuple.
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _fromTargetSuyonggaInfo;
        /// <summary>
        /// 어느 수용가에서 넘어왔는지 (수용가이력 종합화면 화면에서 넘어옴)
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel FromTargetSuyonggaInfo { get => _fromTargetSuyonggaInfo; set => SetProperty(ref _fromTargetSuyonggaInfo, value); }

        /// <summary>
        /// Tab title for the monthly-cost menu, taken from its display name attribute. " (to.WIMS)"
        /// is appended for the three 부천 server codes and for 시연. The value is computed on each read
        /// and raises no change notification of its own.
        /// </summary>
        public string MonthTaxTapMenuName
        {
            get
            {
                #region MonthTaxInfo
                // select * from mf_ecfm.bas_code2 where code1 = '101'
                // MonthChargeListMenu
                // ZALMEZA_TEST = 20
                // ZALMEZA = 21
                // ZALMEZA_REAL = 22

                if (MainVM?.CustomerSite == ServerCode.부천 ||
                    MainVM?.CustomerSite == ServerCode.부천_외부 ||
                    MainVM?.CustomerSite == ServerCode.부천_운영)
                {
                    return MenuType.검침관리종합정보_월과금사용량분석.GetDisplayAttributeInfo(DisplayAttrType.NAME) + " (to.WIMS)";
                }
                #endregion MonthTaxInfo

                if (MainVM?.CustomerSite == ServerCode.시연)
                {
                    return MenuType.검침관리종합정보_월과금사용량분석.GetDisplayAttributeInfo(DisplayAttrType.NAME) + " (to.WIMS)";
                }

                // Any other server code, and a null MainVM, where every comparison above is false,
                // gets the plain display name.
                return MenuType.검침관리종합정보_월과금사용량분석.GetDisplayAttributeInfo(DisplayAttrType.NAME);
            }
        }

        /// <summary>
        /// The command is created on first read and cached, so bindings always receive the same
        /// instance.
        /// </summary>
        RelayCommand<object> _selectionChangedCommand;
        public ICommand SelectionChangedCommand
        {
            get => _selectionChangedCommand ?? (_selectionChangedCommand = new RelayCommand<object>(OnSelectionChanged));
        }

        /// <summary>
        /// Only logs the selected tab object. A failure while building the log line is caught and
        /// logged at ERROR, so it does not escape the async void method.
        /// </summary>
        private async void OnSelectionChanged(object obj)
        {
            try
            {
                LogUtil.AddLog($"탭 선택: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion 속성...

        #region 생성자...
        /// <summary>
        /// Sets the display name, takes MainVM and UserInfo from the singleton, and creates the
        /// seven tabs with this view model as their parent. SidePanelVM is not set here, so the
        /// tree setup in the SelectedMenuType setter runs only after it has been assigned.
        /// </summary>
        public MeterManagementOverallViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = $@"검침관리 종합정보화면 VM";

            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            MeterHistoryByDayAndHourVM = new MeterHistoryByDayAndHourViewModel(this);
            MeterHistoryByDayVM = new MeterHistoryByDayViewModel(this);
            MeterHistoryByHourVM = new MeterHistoryByHourViewModel(this);
            MeterByRealtimeVM = new MeterByRealtimeViewModel(this);
            MeterByUsageComparisonVM = new MeterByUsageComparisonViewModel(this);
            MeterByMonthlyCostVM = new MeterByMonthlyCostViewModel(this);
            MeterByAlertAndAbnormalStatusAnalysisVM = new MeterByAlertAndAbnormalStatusAnalysisViewModel(this);            
        }
        #endregion 생성자...

        #region 공용처리...
        /// <summary>
        /// Adds nothing to the base initialization.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// After the base load, the load parameter decides which menu to show and where the user
        /// came from.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            var tempTotalMenuItem = MainVM.CurrentTotalMenuItem;
            var tempLastAccessMenuItem = MainVM.LastAccessMenuItem;

            // Logs the shell's current and last-accessed menu items before the selection below can
            // change the current one.
            LogUtil.AddLog($"CurrentTotalMenuItem = {tempTotalMenuItem} / LastAccessMenuItem = {tempLastAccessMenuItem}");
                        
            // A (MenuType, MenuType) tuple means menu-to-menu navigation: the first item is the
            // menu to open and the second is the menu left. ITuple matches any ValueTuple or
            // Tuple, and the type patterns reject other shapes.
            if (loadParam is ITuple tupleMenuTypeList &&
            tupleMenuTypeList.Length == 2 &&
            tupleMenuTypeList[0] is MenuType callMenu &&
            tupleMenuTypeList[1] is MenuType fromMenu)
            {
                // FromMenuType and FromTargetSuyonggaInfo must be set before SelectedMenuType,
                // because its setter reads both when choosing where to restore the selection from.
                FromMenuType = fromMenu;
                FromTargetSuyonggaInfo = null;

                // If callMenu is already the selected menu, the setter does nothing, so no tree
                // reset and no tab load happen.
                SelectedMenuType = callMenu;
            }
            else if (loadParam is ITuple tupleWithSuyongga &&
                     tupleWithSuyongga.Length == 2 &&
                     tupleWithSuyongga[0] is MenuType callMenu2 &&
                     tupleWithSuyongga[1] is OverallBySuyonggaQueryParameterDtoViewModel selectedSuyonggaVM)
            {
                // A (MenuType, OverallBySuyonggaQueryParameterDtoViewModel) tuple comes from a
                // customer screen. FromMenuType goes to the enum's default value, and the chosen
                // customer is kept for the tab loads.
                FromMenuType = default;
                FromTargetSuyonggaInfo = selectedSuyonggaVM.SelectedSuyonggaInfo;

                SelectedMenuType = callMenu2;
            }
            else
            {
                // Any other parameter, including null, is reported rather than thrown.
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            // 초기 로딩 세팅에서 발생한 에러는 내부 처리
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                // LogStr is checked whichever branch ran. Any non-blank value it holds here, not
                // only the mismatch message, is logged at ERROR and shown as an alert on Overlay.
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

#nullable disable
        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Adds nothing to the base reset.
            base.ResetVM(caller);
        }

        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // MessagingService is set to the MessagingManager singleton after the base messaging
            // setup runs.
            MessagingService = MessagingManager.Instance;
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the tabs and the side-panel handler are
            // released before the base teardown.
            Dispose();

            base.Destroyed();
        }

#nullable restore

        protected override void Dispose(bool disposing)
        {
            // disposedValue guards the release of the tabs against a second call; the base Dispose
            // is still called every time.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Each tab is disposed and then set to null; the null is what the checks
                    // elsewhere in this class test for.
                    MeterHistoryByDayAndHourVM?.Dispose();
                    MeterHistoryByDayAndHourVM = null;

                    MeterHistoryByDayVM?.Dispose();
                    MeterHistoryByDayVM = null;

                    MeterHistoryByHourVM?.Dispose();
                    MeterHistoryByHourVM = null;

                    MeterByRealtimeVM?.Dispose();
                    MeterByRealtimeVM = null;

                    MeterByUsageComparisonVM?.Dispose();
                    MeterByUsageComparisonVM = null;

                    MeterByMonthlyCostVM?.Dispose();
                    MeterByMonthlyCostVM = null;

                    MeterByAlertAndAbnormalStatusAnalysisVM?.Dispose();
                    MeterByAlertAndAbnormalStatusAnalysisVM = null;

                    // Going through the setter detaches the checked-item handler from the panel.
                    // The panel itself is not disposed here.
                    SidePanelVM = null;
                }
            }

            // 부모의 Dispose 호출
            base.Dispose(disposing);
        }
        #endregion 공용처리...
    }
}
