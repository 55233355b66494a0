/*
 * Backs the alarm and notice popup: it builds a list view model of alarm items, filters it by the
 * search keyword, and sums the loaded items into a total and per-category counts. Items come in
 * through LoadAsync as a sequence of alarm item view models and are handed to the list's LoadData.
 * The list's events then drive the selected item, the title and the count text. A double-click, or
 * LinkToCommand, opens another menu of the main view model with a query built from the first
 * item's payload. Handlers attached in the constructor are detached in Destroyed, so both lists
 * must match.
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
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio
{
    public class CommonMiniViewAlarmPopupViewModel : DialogViewModel
    {
        /// <summary>
        /// Child list that owns the loaded alarm items, the search keyword, selection and cell
        /// state; every handler in this class reads from it.
        /// </summary>
        private ItemsControlViewModel<object, CommonMiniViewAlarmItemViewModel> _commonMiniViewAlarmItemListVM;
        private CommonMiniViewAlarmItemViewModel _selectedCommonMiniViewAlarmItem;
        private string _alarmItemCountDisplay;
        private int _alarmItemCount;
        /// <summary>
        /// Count of loaded items per alarm category, rebuilt on each ItemsLoaded and emptied when
        /// the list is empty.
        /// </summary>
        private Dictionary<MiniViewAlarmNotiCategory, int> _AlarmItemCountDict = new();
        /// <summary>
        /// Created on first read of LinkToCommand and reused afterwards.
        /// </summary>
        private RelayCommand<object> _linkToCommand;

        public CommonMiniViewAlarmPopupViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "미니뷰 알람 공지사항 팝업 VM";

            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "알람/공지사항";

            if (CommonMiniViewAlarmItemListVM == null)
            {
                // The list shows each item by its DisplayName and groups it by the text of its
                // AlarmCategory, with no title row and no paging.
                CommonMiniViewAlarmItemListVM = new ItemsControlViewModel<object, CommonMiniViewAlarmItemViewModel>(MainVM)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.DisplayName,
                    GetItemCategoryDelegate = (item) => $"{item.AlarmCategory}",
                    IsPaginationEnabled = false,
                };

                // Client-side filter over the list's items: a blank keyword lets every item
                // through, otherwise the match is a case-insensitive substring match against
                // DisplayName. For example, keyword "Abc" becomes "abc" and matches an item named
                // "XABCY" because "xabcy" contains it.
                CommonMiniViewAlarmItemListVM.Filter = (obj) =>
                {
                    if (obj is CommonMiniViewAlarmItemViewModel item)
                    {
                        // 클라이언트 사이드 필터링 처리 -----
                        string filterKeyword = CommonMiniViewAlarmItemListVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(filterKeyword))
                            return true;

                        filterKeyword = filterKeyword.ToLower();

                        // 검색 처리
                        return item.DisplayName.ToLower().Contains(filterKeyword);
                    }

                    // Objects that are not alarm item view models are never filtered out.
                    return true;
                };

                // InitiaizeVM runs before LoadAsync. The load is started without awaiting it,
                // since a constructor cannot await.
                CommonMiniViewAlarmItemListVM.InitiaizeVM();
                _ = CommonMiniViewAlarmItemListVM.LoadAsync();

                // 리스트뷰모델 이벤트 처리 ----- 
                CommonMiniViewAlarmItemListVM.RunCompleted += CommonMiniViewAlarmItemListVM_RunCompleted;
                CommonMiniViewAlarmItemListVM.ItemsLoaded += CommonMiniViewAlarmItemListVM_ItemsLoaded;
                CommonMiniViewAlarmItemListVM.ItemCollectionChanged += CommonMiniViewAlarmItemListVM_ItemCollectionChanged;
                CommonMiniViewAlarmItemListVM.ItemSelectionChanged += CommonMiniViewAlarmItemListVM_ItemSelectionChanged;
                CommonMiniViewAlarmItemListVM.ItemCheckedChanged += CommonMiniViewAlarmItemListVM_ItemCheckedChanged;
                CommonMiniViewAlarmItemListVM.SelectedCellCollectionChanged += CommonMiniViewAlarmItemListVM_SelectedCellCollectionChanged;
                CommonMiniViewAlarmItemListVM.CellDoubleClick += CommonMiniViewAlarmItemListVM_CellDoubleClick;

                // Takes the payload of the list's current selection, or null when nothing is
                // selected yet.
                SelectedCommonMiniViewAlarmItem = CommonMiniViewAlarmItemListVM.SelectedItem?.Payload;
            }
        }

        #region Properties

        /// <summary>
        /// Set once in the constructor to the shared ViewModelMain instance; used for AppConfig and
        /// for RequestMenu navigation.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        // 리스트뷰모델:Start ------

        /// <summary>
        /// 알람 항목 리스트 뷰모델
        /// </summary>
        public ItemsControlViewModel<object, CommonMiniViewAlarmItemViewModel> CommonMiniViewAlarmItemListVM
        {
            get => _commonMiniViewAlarmItemListVM;
            set => SetProperty(ref _commonMiniViewAlarmItemListVM, value);
        }

        /// <summary>
        /// 선택된 알람 항목 뷰모델
        /// </summary>
        public CommonMiniViewAlarmItemViewModel SelectedCommonMiniViewAlarmItem
        {
            get => _selectedCommonMiniViewAlarmItem;
            // Set from the first raw item on load, from row selection, and from cell selection
            // when the selection unit is Cell.
            set => SetProperty(ref _selectedCommonMiniViewAlarmItem, value);
        }

        /// <summary>
        /// 알람 항목의 카운트 디스플레이 문자열
        /// </summary>
        public string AlarmItemCountDisplay
        {
            // Built in ItemsLoaded as "전체: total | category: count / ..." and set to an empty
            // string when there are no items.
            get => _alarmItemCountDisplay;
            set => SetProperty(ref _alarmItemCountDisplay, value);
        }

        /// <summary>
        /// 알람 항목의 카운트
        /// </summary>
        public int AlarmItemCount
        {
            // Taken from the list's Items count, while the per-category counts come from RawItems.
            // The two can differ if those collections hold different items.
            get => _alarmItemCount;
            set => SetProperty(ref _alarmItemCount, value);
        }

        /// <summary>
        /// 알람 항목의 카테고리별 Dictionary
        /// </summary>
        public Dictionary<MiniViewAlarmNotiCategory, int> AlarmItemCountDict
        {
            // SetProperty only raises a change when a new dictionary is assigned. The Clear call
            // in ItemsLoaded empties this same instance in place.
            get => _AlarmItemCountDict;
            set => SetProperty(ref _AlarmItemCountDict, value);
        }

        // 리스트뷰모델 : End

        #endregion


        #region Commands
        public ICommand LinkToCommand => _linkToCommand ?? (_linkToCommand = new(OnLinkTo, CanLinkTo));
        #endregion


        #region Overrides
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// The base load runs first. Only a loadParam that is a sequence of alarm item view models
        /// is pushed into the list; any other loadParam reaches the base only.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            if (loadParam is IEnumerable<CommonMiniViewAlarmItemViewModel> items)
            {
                CommonMiniViewAlarmItemListVM.LoadData(items);
            }

            // If LogStr holds text once loading finishes, it is logged as an error and also shown
            // to the user as an alert over the popup's overlay.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base setup runs before the messaging service is set to the shared
            // MessagingManager instance.
            base.InitMessaging(caller);

            // 메시징 서비스 할당
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // Detaches the handlers before clearing data, so ClearData cannot raise events into a
            // popup that is being destroyed. base.Destroyed runs last.
            if (CommonMiniViewAlarmItemListVM is ItemsControlViewModel<object, CommonMiniViewAlarmItemViewModel> ivm)
            {
                ivm.RunCompleted -= CommonMiniViewAlarmItemListVM_RunCompleted;
                ivm.ItemsLoaded -= CommonMiniViewAlarmItemListVM_ItemsLoaded;
                ivm.ItemCollectionChanged -= CommonMiniViewAlarmItemListVM_ItemCollectionChanged;
                ivm.ItemSelectionChanged -= CommonMiniViewAlarmItemListVM_ItemSelectionChanged;
                ivm.ItemCheckedChanged -= CommonMiniViewAlarmItemListVM_ItemCheckedChanged;
                ivm.SelectedCellCollectionChanged -= CommonMiniViewAlarmItemListVM_SelectedCellCollectionChanged;
                ivm.CellDoubleClick -= CommonMiniViewAlarmItemListVM_CellDoubleClick;
            }

            CommonMiniViewAlarmItemListVM?.ClearData();

            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion


        #region Methods
        /// <summary>
        /// Enables LinkToCommand for a single alarm item, or for a sequence of items that passes
        /// the IsNullOrEmpty check. Anything else, including null, disables it.
        /// </summary>
        private bool CanLinkTo(object obj)
        {
            if (obj is IEnumerable<CommonMiniViewAlarmItemViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }
            else if (obj is CommonMiniViewAlarmItemViewModel item)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Navigates from an alarm to the menu that deals with it. Only the first target item's
        /// AlarmCategory and payload are used, so for a multi-item argument the rest are ignored.
        /// Categories not matched below do nothing, and any exception is logged with its type,
        /// message and stack trace instead of escaping the async void method.
        /// </summary>
        private async void OnLinkTo(object obj)
        {
            try
            {
                // The check is repeated because Execute can be called directly, as CellDoubleClick
                // does, without going through CanExecute.
                if (!CanLinkTo(obj)) return;

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");

                IEnumerable<CommonMiniViewAlarmItemViewModel> targetItems = null;
                if (obj is CommonMiniViewAlarmItemViewModel item)
                {
                    // A single item is wrapped as a one-element sequence so both argument shapes
                    // go through the same path below.
                    targetItems = [item];
                }
                else if (obj is IEnumerable<CommonMiniViewAlarmItemViewModel> selItems && !selItems.IsNullOrEmpty())
                {
                    targetItems = selItems;
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                var selItem0 = targetItems.FirstOrDefault();
                var alarmCate = selItem0.AlarmCategory;

                LogUtil.AddLog($"AlarmCategory: {alarmCate}", LogType.DEBUG);

                // Contract-expiry alarm: needs a payload of the contract expiration type whose
                // CommCharge is set. Otherwise the branch only logs at debug level.
                if (alarmCate == MiniViewAlarmNotiCategory.단말기약정만료)
                {
                    if(selItem0 is CommonMiniViewAlarmItemViewModel<RemoteUnitContractExpirationInfoDtoViewModel> alarmItem)
                    {
                        if(alarmItem.Payload is RemoteUnitContractExpirationInfoDtoViewModel payload && payload.CommCharge is CommChargeInfoDtoViewModel commCharge)
                        {
                            // 단말장치 조회기본필터
                            var qFilter = new RemoteUnitRegistManagementQueryParameterDtoViewModel();
                            // 통신네트워크 통신사 구분
                            var ispCommTypeFilter = qFilter.QueryFilterVM
                                .QueryFilterItems
                                .FirstOrDefault() as QueryFilterByRemoteUnitRegistManagementDtoViewModel;

                            if (ispCommTypeFilter != null)
                            {
                                // Selects the ISP communication type entry whose payload matches
                                // the alarm's IspCommType. When no entry matches, the list's first
                                // entry is used instead, and that is null for an empty list.
                                var ispCommTypeItem = ispCommTypeFilter.IspCommTypeList
                                    .Where(i => i.Payload != null && i.Payload.IspCommType == commCharge.IspCommType)
                                    .FirstOrDefault();
                                ispCommTypeFilter.SelectedIspCommType = ispCommTypeItem ?? ispCommTypeFilter.IspCommTypeList.FirstOrDefault();

                                // Opens the remote unit registration menu with the prepared filter
                                // as its load parameter.
                                await MainVM.RequestMenu(MenuType.원격단말기등록관리, loadParam: qFilter);
                            }
                            else
                            {
                                LogUtil.AddLog("filterItem is NULL(QueryFilterByRemoteUnitRegistManagementDtoViewModel)", LogType.ERROR);
                            }
                        }
                        else
                        {
                            LogUtil.AddLog("payload is NULL(RemoteUnitContractExpirationInfoDtoViewModel or CommChargeInfoDtoViewModel)", LogType.DEBUG);
                        }
                    }
                }
                else if (alarmCate == MiniViewAlarmNotiCategory.통신관리_통신급등락_일별)
                {
                    if(selItem0 is CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel> alarmItem)
                    {
                        if(alarmItem.Payload is ProjectCompanySuddenDropAlarmDtoViewModel payload)
                        {
                            // The query targets exactly one project-company map id. The company
                            // info list holds that company when the payload carries it and is
                            // empty otherwise.
                            var ppcMapId = payload.ProjectCompanyMapId;
                            var ppcMapIdList = new List<int>() { ppcMapId };
                            var projCompInfo = payload.ProjectCompany;
                            var projCompList = new List<ProjectCompanyInfoDtoViewModel>();
                            if (projCompInfo != null) projCompList.Add(projCompInfo);

                            var vm = new CommunicationManagementOverallQueryParameterDtoViewModel()
                            {
                                TargetFilter = TargetFilterType.사업_단말기업체,
                                TargetIdList = ppcMapIdList,
                                ProjectCompanyInfoList = projCompList
                            };
                            // Opens the communication management overview menu filtered to that
                            // single business/terminal-company target.
                            await MainVM.RequestMenu(MenuType.통신관리종합정보, loadParam: vm);
                        }
                        else
                        {
                            LogUtil.AddLog("payload is NULL(ProjectCompanySuddenDropAlarmDtoViewModel)", LogType.DEBUG);
                        }
                    }
                }
                else if (alarmCate == MiniViewAlarmNotiCategory.통신관리_통신급등락_시별)
                {
                    if(selItem0 is CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel> alarmItem)
                    {
                        if(alarmItem.Payload is ProjectCompanySuddenDropAlarmDtoViewModel payload)
                        {
                            var ppcMapId = payload.ProjectCompanyMapId;
                            var ppcMapIdList = new List<int>() { ppcMapId };
                            var projCompInfo = payload.ProjectCompany;
                            var projCompList = new List<ProjectCompanyInfoDtoViewModel>();
                            if (projCompInfo != null) projCompList.Add(projCompInfo);

                            var vm = new CommunicationManagementOverallQueryParameterDtoViewModel()
                            {
                                TargetFilter = TargetFilterType.사업_단말기업체,
                                TargetIdList = ppcMapIdList,
                                ProjectCompanyInfoList = projCompList
                            };
                            await MainVM.RequestMenu(MenuType.통신관리종합정보, loadParam: vm);
                        }
                        else
                        {
                            LogUtil.AddLog("payload is NULL(ProjectCompanySuddenDropAlarmDtoViewModel)", LogType.DEBUG);
                        }
                    }
                }

            }
            catch(Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        #endregion



        #region Events
        /// <summary>
        /// Reports a failed list run to the user. Nothing is done on success.
        /// </summary>
        private async void CommonMiniViewAlarmItemListVM_RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;

            if (!runResult.IsSuccess)
            {
                // The reason is copied to a local so the queued delegate captures only the string,
                // and the alert is shown through BeginInvoke rather than directly from this
                // handler.
                var errLog = runResult.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        /// <summary>
        /// Recomputes the selection and the count summary each time the list finishes loading
        /// items.
        /// </summary>
        private async void CommonMiniViewAlarmItemListVM_ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {CommonMiniViewAlarmItemListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (CommonMiniViewAlarmItemListVM is ItemsControlViewModel<object, CommonMiniViewAlarmItemViewModel> vm)
            {
                // 전체 데이터 건수
                var itemCnt = vm.Items.Count();

                // 검색조건 처리
                var qParam = vm.PageQueryDelegateParameter;

                if (!vm.Items.IsNullOrEmpty())
                {
                    // The first raw item becomes the selected alarm, so the popup opens with
                    // something selected.
                    SelectedCommonMiniViewAlarmItem = vm.RawItems.FirstOrDefault();

                    // 알람 항목 총 갯수
                    var alarmItemCnt = CommonMiniViewAlarmItemListVM.Items.Count;

                    // 알람 카테고리별 항목 갯수
                    var alarmItemCntDict = vm.RawItems.Select(i => i.AlarmCategory).GroupBy(i => i).ToDictionary(g => g.Key, g => g.Count());

                    this.AlarmItemCount = alarmItemCnt;
                    this.AlarmItemCountDict = alarmItemCntDict;

                    string alarmCountPerCateText = string.Join(" / ", this.AlarmItemCountDict.Select(kv => $"{kv.Key.GetDisplayAttributeInfo()}: {kv.Value:N0}"));
                    this.AlarmItemCountDisplay = $"전체: {this.AlarmItemCount:N0} | {alarmCountPerCateText}";
                }
                else
                {
                    // With no items, the count, the dictionary and the display text are all reset
                    // so no figures from an earlier load remain.
                    this.AlarmItemCount = 0;
                    this.AlarmItemCountDict.Clear();
                    this.AlarmItemCountDisplay = string.Empty;
                }

                // Writes the loaded item count into the list's pagination text and appends
                // "AttachedData" when the list has attached data.
                vm.PaginationInfo = $"신규 데이터 로드: {itemCnt}항목 / {(vm.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }

        private async void CommonMiniViewAlarmItemListVM_ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only logs collection changes, and only when the list's view is a ListCollectionView.
            if (CommonMiniViewAlarmItemListVM.ItemCollectionView is ListCollectionView collectionView)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        /// <summary>
        /// Row selection drives the popup title and the selected alarm. Only the first selected row
        /// counts.
        /// </summary>
        private async void CommonMiniViewAlarmItemListVM_ItemSelectionChanged(object sender, ItemsControlViewModel<object, CommonMiniViewAlarmItemViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {CommonMiniViewAlarmItemListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if((e.Items.FirstOrDefault() is SelectableItemViewModel<CommonMiniViewAlarmItemViewModel> selItem))
            {
                // A null display name for the category becomes an empty string, so the title ends
                // in "알람/공지사항 - " with nothing after it.
                this.TitleOptionText = selItem.Payload.AlarmCategory.GetDisplayAttributeInfo() ?? "";
                this.TitleText = "알람/공지사항 - " + this.TitleOptionText;
                
                SelectedCommonMiniViewAlarmItem = selItem.Payload;
            }
        }

        /// <summary>
        /// Logs check-state changes and reads the first changed item, but takes no further action.
        /// </summary>
        private async void CommonMiniViewAlarmItemListVM_ItemCheckedChanged(object sender, ItemsControlViewModel<object, CommonMiniViewAlarmItemViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");


            var item = e.Items.FirstOrDefault();

        }

        /// <summary>
        /// Logs details of the current cell and, in Cell selection mode only, makes that cell's row
        /// the selected alarm. In that mode an invalid current cell leaves item null and so clears
        /// the selection.
        /// </summary>
        private async void CommonMiniViewAlarmItemListVM_SelectedCellCollectionChanged(object sender, ItemsControlViewModel<object, CommonMiniViewAlarmItemViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {CommonMiniViewAlarmItemListVM.SelectionMode} / {CommonMiniViewAlarmItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string columnName = null;
            SelectableItemViewModel<CommonMiniViewAlarmItemViewModel> item = null;

            DataGridCellInfo currentCell = CommonMiniViewAlarmItemListVM.CurrentCell;

            if(currentCell.IsValid)
            {
                var currentColumn = currentCell.Column;

                item = currentCell.Item as SelectableItemViewModel<CommonMiniViewAlarmItemViewModel>;

                isFrozen = currentColumn.IsFrozen;
                displayIndex = currentColumn.DisplayIndex;
                // A column without a header is logged as "TemplateCol".
                columnName = currentColumn.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={columnName} / isFrozen={isFrozen}");
            }

            if(CommonMiniViewAlarmItemListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                this.SelectedCommonMiniViewAlarmItem = item?.Payload;
            }
        }

        /// <summary>
        /// Double-clicking a cell logs its column details and then runs LinkToCommand with the
        /// clicked row wrapped in a one-element list. That is the sequence form CanLinkTo accepts.
        /// </summary>
        private async void CommonMiniViewAlarmItemListVM_CellDoubleClick(object sender, ItemsControlViewModel<object, CommonMiniViewAlarmItemViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {CommonMiniViewAlarmItemListVM.SelectionMode} / {CommonMiniViewAlarmItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;

            var currentCell = e.Cells.FirstOrDefault();

            var isValid = currentCell.IsValid;
            var currentColumn = currentCell.Column;
            var item = currentCell.Item;
            var isFrozen = currentColumn.IsFrozen;
            var displayIndex = currentColumn.DisplayIndex;
            var columnName = currentColumn.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={columnName} / isFrozen={isFrozen}");

            // A double-click with no row item only logs.
            if(rowItem is not null)
            {
                var linkParam = new List<CommonMiniViewAlarmItemViewModel>() { rowItem };
                LinkToCommand?.Execute(linkParam);
            }
        }
        #endregion

    }
}
