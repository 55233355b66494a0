/*
 * Loads the communication-management overall page: it turns the side panel's checked tree items
 * into a filter type plus an id list, queries the overall communication data for that filter
 * through MainVM, and exposes the result to the view. Checking items in the side panel raises
 * TargetFilterVM_CheckedItemCollectionChanged, which saves the selection per menu in
 * MainVM.SideFilterSelectionStateDict, rebuilds TargetFilter and TargetIdList, and calls
 * QueryAsync. LoadAsync resets and restores the side filter before the first query, and for field
 * workers and operators checks the user's own meter-man node. Link commands pack the current
 * filter into parameter objects and open other menus through Overlay.RequestMenu, while two sort
 * commands reorder the loaded company and IspCommType lists by success rate. A reload message
 * registered in InitMessaging reruns QueryAsync until Destroyed unregisters it.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace NorveVio
{
    // 통신관리 > 통신현황종합정보 Page ViewModel
    public class CommunicationManagementOverallViewModel : BaseOverallViewModel
    {
        /// <summary>
        /// Set once in the constructor from the parent view model; the query, the saved side-filter
        /// state, the user info and the shared sharp-decline view model are all reached through it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// Taken from MainVM.AppConfig in the constructor; LoadAsync reads its authority type,
        /// UserName and MeterManId to preselect the user's own meter-man node.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Key under which this page's side-filter selection is saved in
        /// MainVM.SideFilterSelectionStateDict and restored in LoadAsync; another value would make
        /// the page save and restore under a different menu's entry.
        /// </summary>
        private MenuType _selectedMenuType = MenuType.통신관리종합정보;
        public MenuType SelectedMenuType
        {
            get { return _selectedMenuType; }
            set { SetProperty(ref _selectedMenuType, value); }
        }

        private CommunicationManagementSidePanelViewModel _sidePanelVM;
        public CommunicationManagementSidePanelViewModel SidePanelVM
        {
            get { return _sidePanelVM; }
            // The old panel's handler is removed before the new panel is stored, and the new
            // panel's is added after, so only the current panel's checks reach this view model;
            // without the removal a replaced panel would keep triggering queries here. A null old
            // or new panel is skipped on that side.
            set
            {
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
        /// Rebuilds TargetFilter and TargetIdList from the panel's checked items and queries;
        /// sender and e are never read, so LoadAsync can call it directly with nulls. Only checked
        /// nodes of the tree-item type that matches SelectedTargetFilterType count: with 사업소_블록
        /// selected and block nodes 4, 7 and 9 checked, TargetIdList becomes [4, 7, 9] and
        /// QueryAsync runs; if no node matches, the list stays empty and no query runs.
        /// </summary>
        public async void TargetFilterVM_CheckedItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LogUtil.AddLog("TargetFilterVM_CheckedItemCollectionChanged");
            if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
            {
                // 필터링 상태 저장
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(SelectedMenuType, out var dict))
                {
                    // Makes sure the menu has an entry even when no checked node matches the
                    // filter type; a matching branch below then replaces it with a one-entry
                    // dictionary.
                    dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                    MainVM.SideFilterSelectionStateDict.Add(SelectedMenuType, dict);
                }

                // TargetIdList is cleared before the branches, so a filter type with no matching
                // checked nodes leaves an empty list rather than the previous ids.
                TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                TargetIdList = [];

                // [성공 : 검증완료] 고객/사업소별 필터
                if (TargetFilter == TargetFilterType.사업_단말기업체)
                {
                    var targetItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                    if (!targetItems.IsNullOrEmpty())
                    {
                        // Replaces the menu's whole dictionary, so only the latest filter type's
                        // selection is kept: after checking blocks and then switching to 사업_단말기업체
                        // with two companies checked, the entry holds only the 사업_단말기업체 key with
                        // those two nodes. The nodes are copied into a new list, so the saved
                        // state does not follow later edits of CheckedItems.
                        dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> { { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetItems.ToList() } };
                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = dict;

                        // ToList fixes this ID list at this moment, so later changes to
                        // CheckedItems do not alter it. When no checked item matches the selected
                        // filter type, TargetIdList stays empty.
                        TargetIdList = targetItems.Select(i => i.Payload.ProjectCompanyMapId).ToList();
                    }
                }
                // [성공 : 검증완료] 검침원별 필터
                else if (TargetFilter == TargetFilterType.사업소_검침원)
                {
                    var targetItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                    if (!targetItems.IsNullOrEmpty())
                    {
                        dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> { { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetItems.ToList() } };
                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = dict;

                        // Meter-man nodes supply MeterManId, while the other branches use
                        // ProjectCompanyMapId, BlockId or CompanyTypeId; what an id means
                        // therefore depends on TargetFilter, and the two are always set together.
                        TargetIdList = targetItems.Select(i => i.Payload.MeterManId).ToList();
                    }
                }
                // [성공 : 검증완료] 블록별 필터
                else if (TargetFilter == TargetFilterType.사업소_블록)
                {
                    var targetItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();
                    if (!targetItems.IsNullOrEmpty())
                    {
                        dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> { { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetItems.ToList() } };
                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = dict;

                        TargetIdList = targetItems.Select(i => i.Payload.BlockId).ToList();
                    }
                }
                // [성공 : 검증완료] 통신망별 필터
                else if (TargetFilter == TargetFilterType.업체_통신타입)
                {
                    var targetItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                    if (!targetItems.IsNullOrEmpty())
                    {
                        dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> { { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, targetItems.ToList() } };
                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = dict;

                        TargetIdList = targetItems.Select(i => i.Payload.CompanyTypeId).ToList();
                    }
                }

                // QueryAsync builds its request from the TargetFilter and TargetIdList properties,
                // so both must be set, as above, before this call.
                if (!TargetIdList.IsNullOrEmpty())
                {
                    // Targetid 가 있을경우만 실행
                    var loadParam = (TargetFilter, TargetIdList);

                    await QueryAsync(loadParam);
                }
            }
            else
            {
                // 필터링 상태를 저장하지 않고, 초기화            
                TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                // Unchecking everything leaves the menu's saved state untouched and starts no
                // query, so the data on screen stays that of the last applied filter until
                // QueryAsync is called again.
                TargetIdList = [];
            }
        }

        /// <summary>
        /// Starts as 사업소_검침원, but every path through LoadAsync overwrites it, either from the panel
        /// through the handler or from a query parameter.
        /// </summary>
        private TargetFilterType _targetFilter = TargetFilterType.사업소_검침원;
        /// <summary>
        /// Side panel 에서 적용중인 TargetFilter 타입 (IspCommType, CompanyCoop, MeterMan, Building...등등)
        /// </summary>
        public TargetFilterType TargetFilter
        {
            get { return _targetFilter; }
            set { SetProperty(ref _targetFilter, value); }
        }


        /// <summary>
        /// Starts empty; an empty list is what QueryAsync sends when nothing is filtered. It is
        /// only ever replaced as a whole, so each change raises a property notification.
        /// </summary>
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        /// <summary>
        /// 대상 Id 리스트로, TargetFilter 값에 따라 검색 대상데이터 타입이 결정됨(통신망Id, 사업소Id, 검침원Id....)
        /// Side panel 에서 통신망별 혹은 고객/사업소별 필터 선택계이 변경되어 Collection change event 발생시 설정됨.
        /// </summary>
        public IEnumerable<int> TargetIdList
        {
            get { return _targetIdList; }
            set { SetProperty(ref _targetIdList, value); }
        }

        /// <summary>
        /// Replaced as a whole by each successful QueryAsync; the two sort commands reassign its
        /// status lists, so a sort applies to the data of the latest query.
        /// </summary>
        private CommunicationManagementOverallDtoViewModel _communicationManagementOverallDtoVM;
        public CommunicationManagementOverallDtoViewModel CommunicationManagementOverallDtoVM
        {
            get { return _communicationManagementOverallDtoVM; }
            set
            {
                SetProperty(ref _communicationManagementOverallDtoVM, value);
            }
        }


        // 히스토리 차트 하락세
        private CommunicationStatusSharpDeclineViewModel _commStatusSharpDeclineVM;
        /// <summary>
        /// Holds the same instance as MainVM, assigned in the constructor, so state set on it
        /// through this page is visible through MainVM as well.
        /// </summary>
        public CommunicationStatusSharpDeclineViewModel CommStatusSharpDeclineVM
        {
            get { return _commStatusSharpDeclineVM; }
            set
            {
                SetProperty(ref _commStatusSharpDeclineVM, value);
            }
        }


        #region [#.2. 일간 이상 통신 현황 필드]

        /// <summary>
        /// Defaults to true, so the abnormal-status link sends 수신실패 unless this is turned off. That
        /// link tests this flag before IsGumchimFailChecked, so when both are set the
        /// receive-failure type wins.
        /// </summary>
        private bool _isRcvFailChecked = true;
        public bool IsRcvFailChecked
        {
            get { return _isRcvFailChecked; }
            set { SetProperty(ref _isRcvFailChecked, value); }
        }

        private bool _isGumchimFailChecked;
        public bool IsGumchimFailChecked
        {
            get { return _isGumchimFailChecked; }
            set { SetProperty(ref _isGumchimFailChecked, value); }
        }

        private bool _isOperationFailChecked;
        public bool IsOperationFailChecked
        {
            get { return _isOperationFailChecked; }
            set { SetProperty(ref _isOperationFailChecked, value); }
        }

        #endregion


        #region [#.6. 사업소 별 이상 통신 현황 필드]

        /// <summary>
        /// The three company flags together choose the sort keys in
        /// OnAbnormalCommunictionByCompanyFileterCheck; all start false, which reaches that
        /// method's final branch and sorts by receive rate alone.
        /// </summary>
        private bool isCompanyRcvChecked;
        public bool IsCompanyRcvChecked
        {
            get { return isCompanyRcvChecked; }
            set { SetProperty(ref isCompanyRcvChecked, value); }
        }

        private bool isCompanyGumchimChecked;
        public bool IsCompanyGumchimChecked
        {
            get { return isCompanyGumchimChecked; }
            set { SetProperty(ref isCompanyGumchimChecked, value); }
        }

        private bool isCompanyCommChecked;
        public bool IsCompanyCommChecked
        {
            get { return isCompanyCommChecked; }
            set { SetProperty(ref isCompanyCommChecked, value); }
        }

        #endregion


        #region [#.7. 통신사별 이상 통신 현황 필드]

        /// <summary>
        /// Same scheme as the company flags, applied to CommunicationSuddenDropIspCommTypeStatus by
        /// OnAbnormalCommunictionByIspCommTypeFileterCheck.
        /// </summary>
        private bool isIspCommTypeRcvChecked;
        public bool IsIspCommTypeRcvChecked
        {
            get { return isIspCommTypeRcvChecked; }
            set { SetProperty(ref isIspCommTypeRcvChecked, value); }
        }

        private bool isIspCommTypeGumchimChecked;
        public bool IsIspCommTypeGumchimChecked
        {
            get { return isIspCommTypeGumchimChecked; }
            set { SetProperty(ref isIspCommTypeGumchimChecked, value); }
        }

        private bool isIspCommTypeCommChecked;
        public bool IsIspCommTypeCommChecked
        {
            get { return isIspCommTypeCommChecked; }
            set { SetProperty(ref isIspCommTypeCommChecked, value); }
        }        

        #endregion


        #region Memo Dlg Commands

        /// <summary>
        /// Each command is created on the first read of its property and cached in its field, so
        /// the view binds to one instance per command; only this one has a CanExecute predicate,
        /// and it always returns true.
        /// </summary>
        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand
        {
            get
            {
                return _showMemoCommand
                    ?? (_showMemoCommand = new RelayCommand<object>(
                        OnShowMemo, CanShowMemo));
            }
        }

        #endregion


        #region Communication Status Analysis By Day(Link) Commands

        private RelayCommand<object> _communicationStatusAnalysisByDayLinkCommand;
        public ICommand CommunicationStatusAnalysisByDayLinkCommand
        {
            get
            {
                return _communicationStatusAnalysisByDayLinkCommand
                    ?? (_communicationStatusAnalysisByDayLinkCommand = new RelayCommand<object>(
                        OnCommunicationStatusAnalysisByDayLink));
            }
        }

        #endregion


        #region Communication Status Trend By Day(Link) Commands

        /// <summary>
        /// The by-day and by-hour trend links share the same node-to-id mapping and differ only in
        /// the parameter type and target menu they use.
        /// </summary>
        private RelayCommand<object> _communicationStatusTrendByDayLinkCommand;
        public ICommand CommunicationStatusTrendByDayLinkCommand
        {
            get
            {
                return _communicationStatusTrendByDayLinkCommand
                    ?? (_communicationStatusTrendByDayLinkCommand = new RelayCommand<object>(
                        OnCommunicationStatusTrendByDayLink));
            }
        }

        #endregion


        #region Communication Status Trend By Hour(Link) Commands

        private RelayCommand<object> _communicationStatusTrendByHourLinkCommand;
        public ICommand CommunicationStatusTrendByHourLinkCommand
        {
            get
            {
                return _communicationStatusTrendByHourLinkCommand
                    ?? (_communicationStatusTrendByHourLinkCommand = new RelayCommand<object>(
                        OnCommunicationStatusTrendByHourLink));
            }
        }

        #endregion


        #region Abnormal Communication Analysis Commands

        /// <summary>
        /// Opens the analysis menu with the last applied TargetIdList and a chosen abnormal type;
        /// the company and IspCommType links that follow open the period analysis menu instead.
        /// </summary>
        private RelayCommand<object> _abnoramlCommunicationStatusLinkCommand;
        public ICommand AbnoramlCommunicationStatusLinkCommand
        {
            get
            {
                return _abnoramlCommunicationStatusLinkCommand
                    ?? (_abnoramlCommunicationStatusLinkCommand = new RelayCommand<object>(
                        OnAbnoramlCommunicationStatusLink));
            }
        }


        private RelayCommand<object> _abnoramlCommunicationStatusByCompanyLinkCommand;
        public ICommand AbnoramlCommunicationStatusByCompanyLinkCommand
        {
            get
            {
                return _abnoramlCommunicationStatusByCompanyLinkCommand
                    ?? (_abnoramlCommunicationStatusByCompanyLinkCommand = new RelayCommand<object>(
                        OnAbnoramlCommunicationStatusByCompanyLink));
            }
        }

        private RelayCommand<object> _abnoramlCommunicationStatusByIspCommTypeLinkCommand;
        public ICommand AbnoramlCommunicationStatusByIspCommTypeLinkCommand
        {
            get
            {
                return _abnoramlCommunicationStatusByIspCommTypeLinkCommand
                    ?? (_abnoramlCommunicationStatusByIspCommTypeLinkCommand = new RelayCommand<object>(
                        OnAbnoramlCommunicationStatusByIspCommTypeLink));
            }
        }

        /// <summary>
        /// These two sort commands run synchronously and only reorder lists already loaded by
        /// QueryAsync; they query nothing.
        /// </summary>
        private RelayCommand<object> _abnormalCommunictionByCompanyFileterCheckCommand;
        public ICommand AbnormalCommunictionByCompanyFileterCheckCommand
        {
            get
            {
                return _abnormalCommunictionByCompanyFileterCheckCommand
                    ?? (_abnormalCommunictionByCompanyFileterCheckCommand = new RelayCommand<object>(
                        OnAbnormalCommunictionByCompanyFileterCheck));
            }
        }

        private RelayCommand<object> _abnormalCommunictionByIspCommTypeFileterCheckCommand;
        public ICommand AbnormalCommunictionByIspCommTypeFileterCheckCommand
        {
            get
            {
                return _abnormalCommunictionByIspCommTypeFileterCheckCommand
                    ?? (_abnormalCommunictionByIspCommTypeFileterCheckCommand = new RelayCommand<object>(
                        OnAbnormalCommunictionByIspCommTypeFileterCheck));
            }
        }

        #endregion


        /// <summary>
        /// 통신관리 종합정보 화면 ViewModel 클래스의 기본생성자
        /// </summary>        
        public CommunicationManagementOverallViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신관리 종합정보화면 VM";
            // Requires parentViewModel to be a ViewModelMain: the cast gives null for any other
            // type, and the statements that follow read MainVM.AppConfig and
            // MainVM.CommStatusSharpDeclineVM.
            MainVM = parentViewModel as ViewModelMain;

            UserInfo = MainVM.AppConfig.UserInfo;

            // Starts with an empty DTO so bindings have an object before the first successful
            // QueryAsync replaces it.
            CommunicationManagementOverallDtoVM = new CommunicationManagementOverallDtoViewModel();
            CommStatusSharpDeclineVM = MainVM.CommStatusSharpDeclineVM;
        }


        #region Memo Dlg Command methods

        /// <summary>
        /// Always true, so the guard at the top of OnShowMemo never returns early; it serves as the
        /// command's CanExecute.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            return true;
        }

        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                    return;

                // Only rows of type CommunicationAbnormalDtoViewModel open anything; any other
                // command parameter, null included, is passed over without a message.
                if (obj is CommunicationAbnormalDtoViewModel commAbnormalDtoVM)
                {
                    // The memo detail menu receives a SuyonggaTotalInfoDtoViewModel here, so the
                    // row's SuyonggaInfo is wrapped in one; the wrapper's other members keep their
                    // defaults.
                    SuyonggaTotalInfoDtoViewModel totalInfo = new SuyonggaTotalInfoDtoViewModel() 
                    {
                        SuyonggaInfo = commAbnormalDtoVM.SuyonggaInfo                        
                    };

                    // A memo that fails IsValidSuyonggaMemo produces a toast instead of an empty
                    // detail dialog.
                    if (totalInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        // 수용가 메모 정보 dialog 요청
                        await Overlay.RequestMenu(targetMenu: MenuType.수용가메모게시판_상세보기, loadParam: totalInfo, caller: nameof(OnShowMemo));
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with type, message and stack trace and not rethrown; in an
                // async void method an escaping exception would go to the synchronization context
                // instead of a caller.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion


        #region Communication Status Analysis By Day(Link) Command methods

        /// <summary>
        /// Builds a by-day analysis parameter from whatever is checked in the side panel right now,
        /// not from TargetIdList, and opens the 통신현황분석 menu. With nothing checked the switch is
        /// skipped and only TargetFilter is written.
        /// </summary>
        private async void OnCommunicationStatusAnalysisByDayLink(object obj)
        {
            try
            {
                CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel analysisQueryParam = new CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel();

                if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
                {
                    // 현재 체크된 항목의 필터 타입들
                    var selTargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;

                    switch (selTargetFilter)
                    {
                        case TargetFilterType.사업_단말기업체:

                            var companyFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                            if (!companyFilteredItems.IsNullOrEmpty())
                            {
                                // Select is deferred, so every enumeration of these ids, including
                                // the Any and Count checks below and any later read by the target
                                // menu, walks CheckedItems again.
                                analysisQueryParam.TargetIdList = companyFilteredItems.Select(i => i.Payload.ProjectCompanyMapId);
                            }

                            // The display text uses each distinct company name once, passed
                            // through AggregatedPrint; the tooltip joins the same distinct names
                            // with commas, so checked nodes of companies named A, A and B give the
                            // tooltip A,B. Both stay empty when the id list has no entries.
                            analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                string.Empty : companyFilteredItems.Select(c => c.Payload.CompanyName).Distinct().ToList().AggregatedPrint();

                            analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                string.Empty : string.Join(",", companyFilteredItems.Select(c => c.Payload.CompanyName).Distinct());

                            break;

                        case TargetFilterType.사업소_검침원:

                            // Meter-man nodes supply MeterManId as the id and MeterManName for
                            // both texts.
                            var meterManFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                            if (!meterManFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetIdList = meterManFilteredItems.Select(i => i.Payload.MeterManId);
                            }

                            analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                string.Empty : meterManFilteredItems.Select(c => c.Payload.MeterManName).Distinct().ToList().AggregatedPrint();

                            analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                string.Empty : string.Join(",", meterManFilteredItems.Select(c => c.Payload.MeterManName).Distinct());

                            break;

                        case TargetFilterType.사업소_블록:

                            // Block nodes supply BlockId as the id and BlockName for both texts.
                            var blockFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();
                            if (!blockFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetIdList = blockFilteredItems.Select(i => i.Payload.BlockId);
                            }

                            analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                string.Empty : blockFilteredItems.Select(c => c.Payload.BlockName).Distinct().ToList().AggregatedPrint();

                            analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                string.Empty : string.Join(",", blockFilteredItems.Select(c => c.Payload.BlockName).Distinct());

                            break;

                        case TargetFilterType.업체_통신타입:

                            // IspCommType nodes supply CompanyTypeId as the id and the IspCommType
                            // value itself for both texts.
                            var ispCommTypeFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                            if (!ispCommTypeFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetIdList = ispCommTypeFilteredItems.Select(i => i.Payload.CompanyTypeId);
                            }

                            analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                string.Empty : ispCommTypeFilteredItems.Select(c => c.Payload.IspCommType).Distinct().ToList().AggregatedPrint();

                            analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                string.Empty : string.Join(",", ispCommTypeFilteredItems.Select(c => c.Payload.IspCommType).Distinct());

                            break;
                    }
                }

                // Written after the switch so the parameter carries the panel's filter type even
                // when nothing is checked or no node matches; the trend links below write it only
                // inside a matching branch.
                analysisQueryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;               

                // 쿼리 파라미터 세팅 후 다이얼로그 show
                await Overlay.RequestMenu(targetMenu: MenuType.통신현황분석, loadParam: analysisQueryParam, caller: nameof(OnCommunicationStatusAnalysisByDayLink));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion


        #region Communication Status Trend By Day(Link) Command methods

        /// <summary>
        /// Uses the same node-to-id mapping as the analysis link, but every field, TargetFilter
        /// included, is written only when a node of the selected type is checked; otherwise the
        /// parameter reaches the 통신현황분석_일_표보기 menu exactly as constructed, the case the empty else
        /// marks as select-all.
        /// </summary>
        private async void OnCommunicationStatusTrendByDayLink(object obj)
        {
            try
            {
                CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel analysisQueryParam = new CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel();

                if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
                {
                    // 현재 체크된 항목의 필터 타입들
                    var currTargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                    switch (currTargetFilter)
                    {
                        case TargetFilterType.사업_단말기업체:
                            var companyFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                            if (!companyFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                analysisQueryParam.TargetIdList = companyFilteredItems.Select(i => i.Payload.ProjectCompanyMapId);

                                analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                    string.Empty : companyFilteredItems.Select(c => c.Payload.CompanyName).Distinct().ToList().AggregatedPrint();

                                analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                    string.Empty : string.Join(",", companyFilteredItems.Select(c => c.Payload.CompanyName).Distinct());

                            }
                            break;

                        case TargetFilterType.사업소_검침원:
                            var meterManFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                            if (!meterManFilteredItems.IsNullOrEmpty() && !meterManFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                analysisQueryParam.TargetIdList = meterManFilteredItems.Select(i => i.Payload.MeterManId);

                                analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                    string.Empty : meterManFilteredItems.Select(c => c.Payload.MeterManName).Distinct().ToList().AggregatedPrint();

                                analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                    string.Empty : string.Join(",", meterManFilteredItems.Select(c => c.Payload.MeterManName).Distinct());

                            }
                            break;

                        case TargetFilterType.사업소_블록:
                            var blockFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();
                            if (!blockFilteredItems.IsNullOrEmpty() && !blockFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                analysisQueryParam.TargetIdList = blockFilteredItems.Select(i => i.Payload.BlockId);

                                analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                    string.Empty : blockFilteredItems.Select(c => c.Payload.BlockName).Distinct().ToList().AggregatedPrint();

                                analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                    string.Empty : string.Join(",", blockFilteredItems.Select(c => c.Payload.BlockName).Distinct());

                            }
                            break;

                        case TargetFilterType.업체_통신타입:
                            var ispCommTypeFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                            if (!ispCommTypeFilteredItems.IsNullOrEmpty() && !ispCommTypeFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                analysisQueryParam.TargetIdList = ispCommTypeFilteredItems.Select(i => i.Payload.CompanyTypeId);

                                analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                    string.Empty : ispCommTypeFilteredItems.Select(c => c.Payload.IspCommType).Distinct().ToList().AggregatedPrint();

                                analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                    string.Empty : string.Join(",", ispCommTypeFilteredItems.Select(c => c.Payload.IspCommType).Distinct());
                            }
                            break;

                        // Filter types other than the four handled here leave the parameter as
                        // constructed.
                        default:
                            break;

                    }
                }
                else { /* 전체 선택상태 */ }

                // 통신현황추이(일간) 다이얼로그 show
                await Overlay.RequestMenu(targetMenu: MenuType.통신현황분석_일_표보기, loadParam: analysisQueryParam, caller: nameof(OnCommunicationStatusTrendByDayLink));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }        

        #endregion

        #region Communication Status Trend By Hour(Link) Command methods

        /// <summary>
        /// Counterpart of the by-day trend link, using the hour parameter type and the 통신현황분석_시_표보기
        /// menu; the node-to-id mapping in both must be changed together.
        /// </summary>
        private async void OnCommunicationStatusTrendByHourLink(object obj)
        {
            try
            {
                CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel analysisQueryParam = new CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel();

                if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
                {
                    // 현재 체크된 항목의 필터 타입들
                    var currTargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                    switch (currTargetFilter)
                    {
                        case TargetFilterType.사업_단말기업체:
                            var companyFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                            if (!companyFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                analysisQueryParam.TargetIdList = companyFilteredItems.Select(i => i.Payload.ProjectCompanyMapId);

                                analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                    string.Empty : companyFilteredItems.Select(c => c.Payload.CompanyName).Distinct().ToList().AggregatedPrint();

                                analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                    string.Empty : string.Join(",", companyFilteredItems.Select(c => c.Payload.CompanyName).Distinct());

                            }
                            break;

                        case TargetFilterType.사업소_검침원:
                            var meterManFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                            if (!meterManFilteredItems.IsNullOrEmpty() && !meterManFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                analysisQueryParam.TargetIdList = meterManFilteredItems.Select(i => i.Payload.MeterManId);

                                analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                    string.Empty : meterManFilteredItems.Select(c => c.Payload.MeterManName).Distinct().ToList().AggregatedPrint();

                                analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                    string.Empty : string.Join(",", meterManFilteredItems.Select(c => c.Payload.MeterManName).Distinct());

                            }
                            break;

                        case TargetFilterType.사업소_블록:
                            var blockFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();
                            if (!blockFilteredItems.IsNullOrEmpty() && !blockFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                analysisQueryParam.TargetIdList = blockFilteredItems.Select(i => i.Payload.BlockId);

                                analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                    string.Empty : blockFilteredItems.Select(c => c.Payload.BlockName).Distinct().ToList().AggregatedPrint();

                                analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                    string.Empty : string.Join(",", blockFilteredItems.Select(c => c.Payload.BlockName).Distinct());

                            }
                            break;

                        case TargetFilterType.업체_통신타입:
                            var ispCommTypeFilteredItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                            if (!ispCommTypeFilteredItems.IsNullOrEmpty() && !ispCommTypeFilteredItems.IsNullOrEmpty())
                            {
                                analysisQueryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                                analysisQueryParam.TargetIdList = ispCommTypeFilteredItems.Select(i => i.Payload.CompanyTypeId);

                                analysisQueryParam.TargetDisplayText = (!analysisQueryParam.TargetIdList.Any()) ?
                                    string.Empty : ispCommTypeFilteredItems.Select(c => c.Payload.IspCommType).Distinct().ToList().AggregatedPrint();

                                analysisQueryParam.TargetDisplayTooltipText = (analysisQueryParam.TargetIdList.Count() == 0) ?
                                    string.Empty : string.Join(",", ispCommTypeFilteredItems.Select(c => c.Payload.IspCommType).Distinct());
                            }
                            break;

                        default:
                            break;

                    }
                }
                else { /* 전체 선택상태 */ }

                await Overlay.RequestMenu(targetMenu: MenuType.통신현황분석_시_표보기, loadParam: analysisQueryParam, caller: nameof(OnCommunicationStatusTrendByHourLink));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion


        #region Abnormal Communication Analysis Command methods
        
        /// <summary>
        /// Takes the ids from TargetIdList as the handler last set them, and the filter type from
        /// the panel as it is at the moment of the click.
        /// </summary>
        private async void OnAbnoramlCommunicationStatusLink(object obj)
        {
            try
            {
                CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel queryParam = new CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel();
                queryParam.TargetIdList = TargetIdList;
                queryParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;

                // Receive failure takes priority over meter-reading failure, and with neither flag
                // set the type stays ALL; for example, both flags true sends 수신실패.
                CommunicationAbnormalType commAbnormalType = CommunicationAbnormalType.ALL;

                // 선택한 통신장애 타입저장
                if (IsRcvFailChecked) { commAbnormalType = CommunicationAbnormalType.수신실패; }
                else if (IsGumchimFailChecked) { commAbnormalType = CommunicationAbnormalType.검침실패; }
                else { commAbnormalType = CommunicationAbnormalType.ALL; /* 미선택상태 */}

                queryParam.IsUseAbnormalType = true;
                queryParam.SelectedAbnormalType = commAbnormalType;

                await Overlay.RequestMenu(targetMenu: MenuType.통신현황분석
                                        , loadParam: queryParam
                                        , caller: nameof(OnAbnoramlCommunicationStatusLink));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Opens the period analysis with day granularity over a window starting at midnight seven
        /// days before today and ending at today's EndOfDay; no target ids or filter type are
        /// passed. On day 10 of a month the window starts at 00:00 on day 3, which spans eight
        /// calendar days.
        /// </summary>
        private async void OnAbnoramlCommunicationStatusByCompanyLink(object obj)
        {
            try
            {
                QueryFilterByCommunicationStatusPeriodDtoViewModel queryParam = new QueryFilterByCommunicationStatusPeriodDtoViewModel();
                queryParam.IsDayChecked = true;
                queryParam.StartDate = DateTime.Today.AddDays(-7);
                queryParam.EndDate = DateTime.Today.EndOfDay();

                await Overlay.RequestMenu(targetMenu: MenuType.통신현황기간별분석
                                        , loadParam: queryParam
                                        , caller: nameof(OnAbnoramlCommunicationStatusByCompanyLink));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Builds the same window as the company link; the two differ only in the caller name
        /// passed to RequestMenu.
        /// </summary>
        private async void OnAbnoramlCommunicationStatusByIspCommTypeLink(object obj)
        {
            try
            {
                QueryFilterByCommunicationStatusPeriodDtoViewModel queryParam = new QueryFilterByCommunicationStatusPeriodDtoViewModel();
                queryParam.IsDayChecked = true;
                queryParam.StartDate = DateTime.Today.AddDays(-7);
                queryParam.EndDate = DateTime.Today.EndOfDay();

                await Overlay.RequestMenu(targetMenu: MenuType.통신현황기간별분석
                                        , loadParam: queryParam
                                        , caller: nameof(OnAbnoramlCommunicationStatusByIspCommTypeLink));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Sorts CommunicationSuddenDropCompanyStatus ascending, lowest success rates first, and
        /// assigns the sorted sequence back to the property. The checked flags act as sort keys in
        /// the fixed order receive, meter reading, communication. Nothing happens when the DTO is
        /// null or its list is null or empty.
        /// </summary>
        private void OnAbnormalCommunictionByCompanyFileterCheck(object obj)
        {
            try
            {
                if (CommunicationManagementOverallDtoVM != null && !CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus.IsNullOrEmpty())
                {
                    if (IsCompanyRcvChecked && isCompanyGumchimChecked && IsCompanyCommChecked)
                    {
                        // ThenBy only breaks ties: rows with receive rates 90, 90 and 70 and
                        // meter-reading rates 50, 80 and 95 come out as the 70 row, then the 90/50
                        // row, then the 90/80 row.
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus
                                                                                .OrderBy(c => c.ReceiveSuccessRate)
                                                                                .ThenBy(c => c.GumchimSuccessRate)
                                                                                .ThenBy(c => c.CommunicationSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus = abnormalComms;
                    }
                    else if (IsCompanyRcvChecked && isCompanyGumchimChecked && !IsCompanyCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus
                                                                                .OrderBy(c => c.ReceiveSuccessRate)
                                                                                .ThenBy(c => c.GumchimSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus = abnormalComms;
                    }
                    else if (IsCompanyRcvChecked && !isCompanyGumchimChecked && !IsCompanyCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus
                                                                                .OrderBy(c => c.ReceiveSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus = abnormalComms;
                    }
                    else if(!IsCompanyRcvChecked && isCompanyGumchimChecked && IsCompanyCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus
                                                                                .OrderBy(c => c.GumchimSuccessRate)
                                                                                .ThenBy(c => c.CommunicationSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus = abnormalComms;
                    }
                    else if (!IsCompanyRcvChecked && isCompanyGumchimChecked && !IsCompanyCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus
                                                                                .OrderBy(c => c.GumchimSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus = abnormalComms;
                    }
                    else if (!IsCompanyRcvChecked && !isCompanyGumchimChecked && IsCompanyCommChecked)
                    {
                        // OrderBy is stable, so rows with equal rates keep the order left by the
                        // previous sort or by the query.
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus
                                                                                .OrderBy(c => c.CommunicationSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus = abnormalComms;
                    }
                    else
                    {
                        // Every combination not matched above ends here, namely none checked or
                        // receive and communication checked without meter reading, and both sort
                        // by receive rate alone.
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus
                                                                                .OrderBy(c => c.ReceiveSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus = abnormalComms;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Follows the same rules as the company sort, applied to
        /// CommunicationSuddenDropIspCommTypeStatus with the IspCommType flags; the unmatched
        /// combinations again reach the final branch and sort by receive rate alone.
        /// </summary>
        private void OnAbnormalCommunictionByIspCommTypeFileterCheck(object obj)
        {
            try
            {
                if (CommunicationManagementOverallDtoVM != null && !CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus.IsNullOrEmpty())
                {
                    if (IsIspCommTypeRcvChecked && IsIspCommTypeGumchimChecked && IsIspCommTypeCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus
                                                                                .OrderBy(c => c.ReceiveSuccessRate)
                                                                                .ThenBy(c => c.GumchimSuccessRate)
                                                                                .ThenBy(c => c.CommunicationSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus = abnormalComms;
                    }
                    else if (IsIspCommTypeRcvChecked && IsIspCommTypeGumchimChecked && !IsIspCommTypeCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus
                                                                                .OrderBy(c => c.ReceiveSuccessRate)
                                                                                .ThenBy(c => c.GumchimSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus = abnormalComms;
                    }
                    else if (IsIspCommTypeRcvChecked && !IsIspCommTypeGumchimChecked && !IsIspCommTypeCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus
                                                                                .OrderBy(c => c.ReceiveSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus = abnormalComms;
                    }
                    else if (!IsIspCommTypeRcvChecked && IsIspCommTypeGumchimChecked && IsIspCommTypeCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus
                                                                                .OrderBy(c => c.GumchimSuccessRate)
                                                                                .ThenBy(c => c.CommunicationSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus = abnormalComms;
                    }
                    else if (!IsIspCommTypeRcvChecked && IsIspCommTypeGumchimChecked && !IsIspCommTypeCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus
                                                                                .OrderBy(c => c.GumchimSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus = abnormalComms;
                    }
                    else if (!IsIspCommTypeRcvChecked && !IsIspCommTypeGumchimChecked && IsIspCommTypeCommChecked)
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus
                                                                                .OrderBy(c => c.CommunicationSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus = abnormalComms;
                    }
                    else
                    {
                        var abnormalComms = CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus
                                                                                .OrderBy(c => c.ReceiveSuccessRate);

                        CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus = abnormalComms;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        public override async void InitiaizeVM([CallerMemberName] String caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// The order matters: the side filter is reset and its type list rebuilt before the saved
        /// selection is restored, the user's own meter-man node is checked after the restore, and
        /// the query runs last so it sees the final TargetFilter and TargetIdList.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] String caller = "")
        {
            await base.LoadAsync(loadParam, caller);
              
            // Any selected node and all checks are cleared and the tree expanded before the type
            // list is rebuilt, so a reload does not carry checks over from the previous visit; the
            // saved state is brought back afterwards.
            if (SidePanelVM != null && SidePanelVM.TargetFilterVM != null)
            {
                // 사이드 필터 초기화 (전체항목 체크상태)     
                if (SidePanelVM.TargetFilterVM.SelectedItem != null)
                {
                    // 체크된 아이템들 초기화
                    SidePanelVM.TargetFilterVM.SelectedItem.AllNodeIsChecked(false);

                    // 선택된 아이템 초기화
                    SidePanelVM.TargetFilterVM.SelectedItem = null;
                }
                
                // 고객/사업소별 필터 트리 구조 초기화
                SidePanelVM.TargetFilterVM.ResetAllCheckedState();

                // 고객/사업소별 필터 트리구조 최상위 아이템을 Expand
                SidePanelVM.TargetFilterVM.ExpandAllTreeItems();

                // ViewModel reload시 필터 목록이 UI에 표시된후 바로 초기 선택 필터가 나타나도록 하기 위해 초기화 작업 수행
                SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();

                // 초기화 작업 후 다시 셋팅
                List<TargetFilterType> targetFilterTypeList = new List<TargetFilterType>()
                {
                    TargetFilterType.사업소_검침원,
                    TargetFilterType.사업소_블록,
                    TargetFilterType.사업_단말기업체,
                    TargetFilterType.업체_통신타입,
                };

                // The list is replaced by these four types, and 사업_단말기업체 becomes the starting type
                // on every load; RestoreSideFilterSelectionState runs after this and may apply the
                // menu's saved selection.
                SidePanelVM.TargetFilterVM.TargetFilterTypeList = targetFilterTypeList;
                SidePanelVM.TargetFilterVM.SelectedTargetFilterType = TargetFilterType.사업_단말기업체;
                // Allows several company nodes to be checked at once, which the by-company id
                // lists need when more than one company is selected.
                SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;
            }

            // 사이드 필터 상태 불러오기
            SidePanelVM.TargetFilterVM.RestoreSideFilterSelectionState(SidePanelVM, SelectedMenuType, MainVM);

            // Field workers and operators get their own meter-man node checked, found by matching
            // UserInfo.MeterManId among the grandchildren of the meter-man tree; when no node
            // matches, nothing is checked.
            if(UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.현장작업자 
                || UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.운영자)
            {
                // 검침원별 트리아이템 선택시 MeterManId가 포함된 targetIdList 바인딩으로 인한 체크이벤트 발생
                if (SidePanelVM.TargetFilterVM.TargetFilterTypeList.Contains(TargetFilterType.사업소_검침원))
                {
                    var inputName = UserInfo.UserName;
                    // Only the second level below the root is searched, that is the children of
                    // each child, and only meter-man nodes are kept.
                    var treeItem = SidePanelVM.TargetFilterVM.CustomerByMeterManNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByMeterManInfoViewModel>();

                    if (!treeItem.IsNullOrEmpty())
                    {
                        var selectedItem = treeItem.FirstOrDefault(i => i.Payload.MeterManId == UserInfo.MeterManId);

                        if (selectedItem != null)
                        {                            
                            // The search keyword is set to the user's name, and CheckedItems is
                            // then cleared and refilled so this node is the only checked item when
                            // the handler runs.
                            SidePanelVM.TargetFilterVM.SearchKeyword = inputName;
                            selectedItem.IsChecked = true;
                            selectedItem.RefreshTree();
                            SidePanelVM.TargetFilterVM.SelectedItem = selectedItem;

                            SidePanelVM.TargetFilterVM.CheckedItems.Clear();
                            SidePanelVM.TargetFilterVM.CheckedItems.Add(selectedItem);

                            // Called directly instead of waiting for a collection event, so
                            // TargetFilter and TargetIdList are rebuilt from this one node right
                            // away; sender is this and e is null, neither of which the handler
                            // reads.
                            TargetFilterVM_CheckedItemCollectionChanged(this, null);
                        }
                    }
                }
            }


            // A CommunicationManagementOverallQueryParameterDtoViewModel parameter sets the filter
            // type before ids are matched; the chained assignment writes it to the panel and
            // copies the same value into TargetFilter. Any other parameter, null included, goes to
            // the final else.
            if (loadParam is CommunicationManagementOverallQueryParameterDtoViewModel splitLoadParam)
            {
                // 저장된 상태 불러오기
                TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType = splitLoadParam.TargetFilter;
                var targetIdList = splitLoadParam.TargetIdList;
                var context = Enumerable.Empty<TreeViewItemViewModel>();

                // With ids, every project node of MainVM's company tree is first unchecked, then
                // each node whose ProjectCompanyMapId is in the list is checked and added to
                // CheckedItems; with ids 3 and 8, only the nodes carrying 3 or 8 end up checked.
                if (!targetIdList.IsNullOrEmpty())
                {
                    // Main 화면의 고객/사업소별 필터 트리의 각 노드를 조회하다가 targetId가 존재할 경우 선택 처리(IsChecked = true)
                    // 해당 노드가 체크상태로 변경되면 갱신될 링크값이 param으로 job 화면에 전달되고 링크값으로 쿼리시 결과가 반환됨.
                    MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode.AllNodeIsChecked(false);
                    var projectNodeList = MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                    if (!projectNodeList.IsNullOrEmpty())
                    {
                        foreach (var node in projectNodeList)
                        {
                            var treeItem = node;

                            if (treeItem != null)
                            {
                                if (targetIdList.Contains(treeItem.Payload.ProjectCompanyMapId))
                                {
                                    treeItem.AllNodeIsChecked(true);
                                    treeItem.RefreshTree();
                                    // This branch calls neither the handler nor QueryAsync
                                    // directly; the refresh rests on these additions to
                                    // CheckedItems.
                                    SidePanelVM.TargetFilterVM.CheckedItems.Add(node);
                                }
                            }
                        }
                    }
                    else
                    {
                        // 코드 기반 변경으로 인한 컬렉션 변경 이벤트 발생전 트리 노드 구성이 완료되지 않은경우 강제 실행
                        // 로직상 코드 구성 순서를 바꾸기 어려우니, 일단 이런식으로 처리 → 이벤트 로직 그대로 실행시킴.
                        TargetFilterVM_CheckedItemCollectionChanged(null, null);

                        // When the tree holds no project nodes yet, the handler runs on whatever
                        // is checked and QueryAsync follows whatever the handler found.
                        await QueryAsync();
                    }
                }
                else
                {
                    TargetFilterVM_CheckedItemCollectionChanged(null, null);
                    await QueryAsync();
                }
            }
            else
            {
                // Plain loads end here: the handler rebuilds the filter from the panel, then
                // QueryAsync runs even with an empty id list, so a load with nothing checked still
                // queries.
                TargetFilterVM_CheckedItemCollectionChanged(null, null);
                await QueryAsync();
            }
        }

        /// <summary>
        /// Fetches overall data for the current TargetFilter and TargetIdList inside
        /// MainVM.RunActionInProgressAsync, which reports progress text, and publishes the result
        /// to CommunicationManagementOverallDtoVM. IsBusy is set first and cleared in finally, and
        /// LogStr is reset there so the next call's alert shows only its own errors.
        /// </summary>
        public async Task QueryAsync(object loadParam = null, [CallerMemberName] String caller = "")
        {
            string errorLog = null;
            string errorLog2 = null;

            try
            {
                IsBusy = true;

                var cts = new CancellationTokenSource();

                await MainVM.RunActionInProgressAsync(
                            async (IProgress<string> progress) => 
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                                progress?.Report("통신관리 종합정보");

                                // The properties are read when this lambda runs, so callers must
                                // set them before calling QueryAsync.
                                var dataQuery = await MainVM.DataQueryCommunicationManagementOverall(TargetIdList, TargetFilter);
                                var queryResult = dataQuery.QueryResult;
                                if (queryResult.IsSuccess)
                                {
                                    // The whole DTO is replaced only on success; after a failed
                                    // query the previous data stays on screen.
                                    CommunicationManagementOverallDtoVM = dataQuery.ResultData;

                                    // 상세정보 기본값으로 설정
                                    if (!CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus.IsNullOrEmpty())
                                    {
                                        // The first row of each status list becomes the detail
                                        // shown by default; when a list is empty, its selection
                                        // stays as the new DTO came from the query.
                                        CommunicationManagementOverallDtoVM.SelectedDropCompany = CommunicationManagementOverallDtoVM.CommunicationSuddenDropCompanyStatus.FirstOrDefault();
                                    }

                                    if (!CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus.IsNullOrEmpty())
                                    {
                                        CommunicationManagementOverallDtoVM.SelectedDropIspCommType = CommunicationManagementOverallDtoVM.CommunicationSuddenDropIspCommTypeStatus.FirstOrDefault();
                                    }
                                }
                                else
                                {
                                    // When the query returns no ErrorLog text, the message is
                                    // built from the result code, the localized error-code label
                                    // with ResultErrorCodeDisplay, and Reason, each on its own
                                    // line starting with "- ".
                                    errorLog = dataQuery.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                        errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                    else
                                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }

                                if (!string.IsNullOrWhiteSpace(errorLog))
                                    LogStr = errorLog ?? "";
                                if (!string.IsNullOrWhiteSpace(LogStr))
                                    LogStr = LogStr + "\r\n" + errorLog2;
                                else
                                    LogStr = errorLog2 ?? "";

                                // The alert appears only for a non-blank LogStr, so a successful
                                // query shows no dialog.
                                if (!string.IsNullOrWhiteSpace(LogStr))
                                    DialogManager.Alert(Overlay, LogStr);

                                progress?.Report(Res.common_End ?? "");
                            }, 
                            Res.common_OnQuery, 
                            true);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {                
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Maps the selection to a filter the same way as the handler, with two differences: each
        /// branch copies the matching nodes into a list before saving and projecting ids, and with
        /// nothing checked it still queries with an empty id list instead of only resetting.
        /// </summary>
        private async Task ApplySideFilterAsync()
        {
            QuarelixObservableCollection<TreeViewItemViewModel> checkedItems = SidePanelVM.TargetFilterVM.CheckedItems;

            if (!checkedItems.IsNullOrEmpty())
            {
                // 필터링 상태 저장
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(SelectedMenuType, out var dict))
                {
                    dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                    MainVM.SideFilterSelectionStateDict.Add(SelectedMenuType, dict);
                }

                TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                // Cleared before the branches, so a filter type with no matching checked nodes
                // gives an empty list, and the check below then skips the query.
                TargetIdList = [];

                // [성공 : 검증완료] 고객/사업소별 필터
                if (TargetFilter == TargetFilterType.사업_단말기업체)
                {
                    var targetItems = checkedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                    if (targetItems.Any())
                    {
                        dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> { { TargetFilter, targetItems } };
                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = dict;

                        // Select runs over the copied list, so later edits of CheckedItems do not
                        // change these ids, though the projection is evaluated again on each
                        // enumeration.
                        TargetIdList = targetItems.Select(i => i.Payload.ProjectCompanyMapId);
                    }
                }
                // [성공 : 검증완료] 검침원별 필터
                else if (TargetFilter == TargetFilterType.사업소_검침원)
                {
                    var targetItems = checkedItems.OfType<TreeViewItemByMeterManInfoViewModel>().ToList();

                    if (targetItems.Any())
                    {
                        dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> { { TargetFilter, targetItems } };
                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = dict;

                        TargetIdList = targetItems.Select(i => i.Payload.MeterManId);
                    }
                }
                // 블록별 필터링 상태 저장
                else if (TargetFilter == TargetFilterType.사업소_블록)
                {
                    var targetItems = checkedItems.OfType<TreeViewItemByBlockInfoViewModel>().ToList();

                    if (targetItems.Any())
                    {
                        dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> { { TargetFilter, targetItems } };
                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = dict;

                        TargetIdList = targetItems.Select(i => i.Payload.BlockId);
                    }
                }
                // [성공 : 검증완료] 통신망별 필터
                else if (TargetFilter == TargetFilterType.업체_통신타입)
                {
                    var targetItems = checkedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>().ToList();
                    if (targetItems.Any())
                    {
                        dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> { { TargetFilter, targetItems } };
                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = dict;

                        TargetIdList = targetItems.Select(i => i.Payload.CompanyTypeId);
                    }
                }

                // Side filter 체크버튼에서 선택을 아무것도 하지 않은경우를 방지하기 위해 Check.
                if (!TargetIdList.IsNullOrEmpty())
                {
                    var loadParam = (TargetFilter, TargetIdList);

                    await QueryAsync(loadParam);
                }

            }
            else
            {                
                // 필터 상태를 저장하지 않고, 쿼리 진행
                TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                TargetIdList = [];

                // Unlike the handler, an empty selection here still starts a query, which runs
                // with an empty id list.
                await QueryAsync();
            }
        }

        public override void ResetVM([CallerMemberName] String caller = "")
        {
            base.ResetVM(caller);
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] String caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Registers for reload messages on the shared MessagingManager instance; any non-null
        /// message, whatever its MenuType target, reruns QueryAsync with the current filter.
        /// </summary>
        public override void InitMessaging([CallerMemberName] String caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;

            // 종합 정보화면 재로드 채널
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null)
                {
                    await QueryAsync();
                    return;
                }

                return;
            });
        }

        public override void Destroyed()
        {
            base.Destroyed();
            // Unregisters after the base teardown so that no reload message reaches a destroyed
            // view model; this pairs with the registration in InitMessaging.
            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }
    }
}
