/*
 * Holds the state of a dialog's query-filter panel: a collection of filter item view models, the
 * panel's collapsed or expanded height, and a summary of which filter entries have changed. When
 * items are added or removed, or an item raises DataChanged, RefreshFilterItemsStatus sets each
 * item's single selected values from its selection lists and rebuilds the changed-name list, the
 * count and the tooltip text. A CollectionChanged handler made in the constructor subscribes each
 * item through WeakEventManager, and Dispose removes those subscriptions itself. The reset and
 * show-more commands are built lazily here, while the export and query commands are assigned from
 * outside, and subclasses can replace the virtual Can/On pairs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Mime;
using System.Reflection.Metadata;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

using CommunityToolkit.Mvvm.Input;
using System.Net.Http;
using System.Runtime.InteropServices;

using JalbeNex;
using DorleZo;
using LanvoRix;
using FensaTia;
using System.Net.Http.Headers;

namespace NorveVio
{
    // <summary>
    // 조회조건필터 처리 뷰모델 클래스
    // </summary>
    public class QueryFilterViewModel: DialogViewModel
    {
        private bool _isRefreshFilterItemsStatusRunning = false;
        /// <summary>
        /// Static, so these debug counters are shared by every instance and keep counting across
        /// dialogs. They only change while IsDebugMode is on.
        /// </summary>
        public static int FilterDataChangedTryHitCount = 0;
        public static int FilterDataChangedHitCount = 0;

        private bool _showMoreFilters = false;
        private double _height = 0;

        /// <summary>
        /// Kept in a field so Dispose can detach the same delegate instance from CollectionChanged.
        /// An anonymous delegate can't be removed later without this reference.
        /// </summary>
        private NotifyCollectionChangedEventHandler _queryFilterItemsCollectionChangedHandler = null;
        private ObservableCollection<QueryFilterBaseDtoViewModel> _queryFilterItems;
        private QueryFilterBaseDtoViewModel _currentQueryFilterItem;
        /// <summary>
        /// Only cleared and released in Dispose here; it is filled from outside through the
        /// QueryFilterValueDict property.
        /// </summary>
        private Dictionary<QueryFilterGroupType, string> _queryFilterValueDict;
        private QueryFilterBaseDtoViewModel _extraInfoDeliveryQueryFilterItem;
        /// <summary>
        /// Always placed in the tooltip text: alone when nothing has changed, otherwise after a
        /// line break at the end of the changed-name summary.
        /// </summary>
        private const string _toolTipHeader = "- 클릭시, 조회조건 초기화";
        private string _dataChangedFilterItemNameListDisplayName;
        private int _dataChangedFilterItemCount = 0;

        private ICommand _excelExportCommand;
        private ICommand _queryCommand;
        private RelayCommand<object> _selectedFilterResetCommand;
        private RelayCommand<object> _toggleShowMoreFiltersCommand;

        private bool _hasMoreFilters = true;
        /// <summary>
        /// Default heights: 50 when only the basic conditions are shown, 300 when "more filters" is
        /// open. ShowMoreFilters copies one of these into Height.
        /// </summary>
        private double _normalHeight = 50;
        private double _moreFilterHeight = 300;

        #region 생성자 및 소멸자 ===========================================================================
        /// <summary>
        /// parentViewModel is optional. When it is null or not a ViewModelMain, MainVM stays null.
        /// </summary>
        public QueryFilterViewModel(ViewModelBase parentViewModel = null): base(parentViewModel)
        {
            WhoAmI = "공용조회항목 처리  VM";
            MainVM = parentViewModel as ViewModelMain;

            // The backing field has no initializer, so on a fresh instance this check always
            // passes and a new empty collection with its change handler is created.
            if (QueryFilterItems == null)
            {
                QueryFilterItems = new ObservableCollection<QueryFilterBaseDtoViewModel>();
                // Keeps per-item DataChanged subscriptions in step with the collection. Add,
                // Remove and Replace fill OldItems and NewItems. A Clear raises Reset with both
                // null, so neither the subscriptions nor the refresh run for it.
                _queryFilterItemsCollectionChangedHandler = delegate (object sender, NotifyCollectionChangedEventArgs e)
                {
                    // 1. 기존 항목들에서 구독을 해지
                    if (e.OldItems != null)
                    {
                        foreach (var item in e.OldItems)
                        {
                            if (item is QueryFilterBaseDtoViewModel oldFilter)
                            {
                                // The weak manager holds this view model only weakly, so a filter
                                // item outliving the panel does not keep it alive. RemoveHandler
                                // must name the same event and method that AddHandler used.
                                WeakEventManager<QueryFilterBaseDtoViewModel, DataChangedEventArgs>.RemoveHandler(
                                    oldFilter, nameof(QueryFilterBaseDtoViewModel.DataChanged), Filter_DataChanged);
                            }
                        }
                    }

                    // 2. 새로 추가된 항목에 구독 등록
                    if (e.NewItems != null)
                    {
                        foreach (var item in e.NewItems)
                        {
                            if (item is QueryFilterBaseDtoViewModel newFilter)
                            {
                                // Every item added later reports its own edits through
                                // Filter_DataChanged, which leads to a full
                                // RefreshFilterItemsStatus.
                                WeakEventManager<QueryFilterBaseDtoViewModel, DataChangedEventArgs>.AddHandler(
                                    newFilter, nameof(QueryFilterBaseDtoViewModel.DataChanged), Filter_DataChanged);
                            }
                        }
                    }

                    // 3. 컬렉션이 변경되었으니 UI(버튼 등)에 반영
                    if (e.OldItems != null || e.NewItems != null)
                    {
                        // Refreshes once per collection change, after the subscriptions are
                        // updated. For example, adding one item subscribes it, then recomputes the
                        // selected values and the summary for all items.
                        RefreshFilterItemsStatus();
                    }
                };

                // Attached only after the collection exists and before any item is added. Items
                // added earlier would never be subscribed.
                QueryFilterItems.CollectionChanged += _queryFilterItemsCollectionChangedHandler;
            }

            #region 초기화
            /*초기 표시는 ‘조회조건만’, 더보기 열었을 때 MoreFilterHeight로 펼치기*/
            Height = NormalHeight;
            #endregion

            // The collection is still empty at this point, so this call returns at once. The real
            // first refresh happens when items are added or in LoadAsync.
            RefreshFilterItemsStatus();
        }

        /// <summary>
        /// 하부 필터 항목의 변경사항 발생시 호출되는 이벤트 핸들러
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Filter_DataChanged(object sender, DataChangedEventArgs e)
        {
            // Runs for every DataChanged from any subscribed item. The event arguments are read,
            // but the refresh always recomputes everything from the items themselves.
            try
            {
                if (IsDebugMode)
                {
                    // Both counters sit behind the same IsDebugMode check and are incremented
                    // together, so in debug mode they always hold equal values.
                    FilterDataChangedTryHitCount++;
                    LogUtil.AddLog($"FilterDataChangedTryHitCount={QueryFilterViewModel.FilterDataChangedTryHitCount}");
                }

                if (IsDebugMode)
                {
                    FilterDataChangedHitCount++;
                    LogUtil.AddLog($"FilterDataChangedHitCount={QueryFilterViewModel.FilterDataChangedHitCount}");
                }

                _isRefreshFilterItemsStatusRunning = true;

                var isDataChanged = e.IsDataChanged;
                var changedItemCount = e.ChangedItemCount;
                var changedItemName = e.ChangedItemName;

                // A full recompute over all items, not just the sender. An edit in one item
                // therefore also updates every other item's selected values and the combined
                // summary.
                RefreshFilterItemsStatus();
            }
            finally
            {
                _isRefreshFilterItemsStatusRunning = false;
            }
        }
        #endregion 생성자 ==================================================================================

        #region 프로퍼티 ================================================================
        /// <summary>
        /// 메인 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        public bool HasMoreFilters
        {
            get => _hasMoreFilters;
            set => SetProperty(ref _hasMoreFilters, value, nameof(HasMoreFilters));
        }

        public bool ShowMoreFilters
        {
            get => _showMoreFilters;
            set
            {
                // SetProperty returns true only when the value actually changes, so setting the
                // current value again changes neither the height nor triggers a refresh.
                if (SetProperty(ref _showMoreFilters, value, nameof(ShowMoreFilters)))
                {
                    if (_showMoreFilters)
                    {
                        // Uses the backing fields, not the properties. Changing NormalHeight or
                        // MoreFilterHeight while the panel is open takes effect only on the next
                        // toggle.
                        Height = _moreFilterHeight;
                        // Refreshes only when expanding, so the extra filters shown have current
                        // selected values. Collapsing just shrinks the height.
                        RefreshFilterItemsStatus();
                    }
                    else
                    {
                        Height = _normalHeight;
                    }
                }
            }
        }

        /// <summary>
        /// 더보기 비활성화시, 표시되는 높이
        /// </summary>
        public double NormalHeight
        {
            get => _normalHeight;
            set => SetProperty(ref _normalHeight, value, nameof(NormalHeight));
        }

        /// <summary>
        /// 더보기 활성화시, 표시되는 높이
        /// </summary>
        public double MoreFilterHeight
        {
            get => _moreFilterHeight;
            set => SetProperty(ref _moreFilterHeight, value, nameof(MoreFilterHeight));
        }

        /// <summary>
        /// 실제 컨트롤 표시 높이
        /// </summary>
        public double Height
        {
            get => _height;
            set => SetProperty(ref _height, value, nameof(Height));
        }

        /// <summary>
        /// Defaults to true. It is only stored and notified here, with no logic in this class
        /// reading it.
        /// </summary>
        private bool _isSelectedFilterItemsDisplay = true;
        /// <summary>
        /// 선택 필터 항목 표시 여부
        /// </summary>
        public bool isSelectedFilterItemsDisplay
        {
            get => _isSelectedFilterItemsDisplay;
            set => SetProperty(ref _isSelectedFilterItemsDisplay, value, nameof(isSelectedFilterItemsDisplay));
        }

        /// <summary>
        /// 조회조건 필터 항목 리스트
        /// </summary>
        public ObservableCollection<QueryFilterBaseDtoViewModel> QueryFilterItems
        {
            get => _queryFilterItems;
            set => SetProperty(ref _queryFilterItems, value, nameof(QueryFilterItems));
        }

        public QueryFilterBaseDtoViewModel CurrentQueryFilterItem
        {
            get => _currentQueryFilterItem;
            set => SetProperty(ref _currentQueryFilterItem, value, nameof(CurrentQueryFilterItem));
        }

        public Dictionary<QueryFilterGroupType, string> QueryFilterValueDict
        {
            get => _queryFilterValueDict;
            set => SetProperty(ref _queryFilterValueDict, value, nameof(QueryFilterValueDict));
        }

        /// <summary>
        /// 조회 버튼 활성화 여부
        /// </summary>
        private bool _isQueryButtonDefault = true;     // default = true
        public bool IsQueryButtonDefault
        {
            get => _isQueryButtonDefault;
            set => SetProperty(ref _isQueryButtonDefault, value, nameof(IsQueryButtonDefault));
        }

        /// <summary>
        /// 추가정보 항목 (공급일, 지자체 보조금 기한충족여부 등) Query Filter Item
        /// </summary>
        public QueryFilterBaseDtoViewModel ExtraInfoDeliveryQueryFilterItem
        {
            get => _extraInfoDeliveryQueryFilterItem;
            set => SetProperty(ref _extraInfoDeliveryQueryFilterItem, value, nameof(ExtraInfoDeliveryQueryFilterItem));
        }

        /// <summary>
        /// Starts as an empty list. RefreshFilterItemsStatus clears and refills this same instance,
        /// so bindings receive no PropertyChanged for content changes unless the property is
        /// assigned a new list.
        /// </summary>
        private List<string> _dataChangedFilterItemNameList = new List<string>();

        /// <summary>
        /// 선택 필터 항목 목록 (AggregatedPrint로 처리)
        /// </summary>
        public List<string> DataChangedFilterItemNameList
        {
            get => _dataChangedFilterItemNameList;
            set => SetProperty(ref _dataChangedFilterItemNameList, value, nameof(DataChangedFilterItemNameList));
        }

        /// <summary>
        /// 선택 필터 항목 목록 (문자열 반환)
        /// </summary>
        public string DataChangedFilterItemNameListDisplayName
        {
            get => _dataChangedFilterItemNameListDisplayName;
            set => SetProperty(ref _dataChangedFilterItemNameListDisplayName, value, nameof(DataChangedFilterItemNameListDisplayName));
        }

        /// <summary>
        /// 선택 필터 항목 갯수
        /// </summary>
        public int DataChangedFilterItemCount
        {
            get => _dataChangedFilterItemCount;
            set => SetProperty(ref _dataChangedFilterItemCount, value, nameof(DataChangedFilterItemCount));
        }
        #endregion 프로퍼티 =============================================================

        #region 커맨드 프로퍼티 ==========================================================
        /// <summary>
        /// 엑셀 내보내기 커맨드 객체
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set => SetProperty(ref _excelExportCommand, value, nameof(ExcelExportCommand));
        }
        /// <summary>
        /// 조회 커맨드 객체
        /// </summary>
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set => SetProperty(ref _queryCommand, value, nameof(QueryCommand));
        }

        /// <summary>
        /// 선택 필터 항목 정보 초기화 커맨드 객체
        /// </summary>
        public ICommand SelectedFilterResetCommand
        {
            // Built on first access and cached. The command is bound to this instance's virtual
            // OnSelectedFilterReset and CanSelectedFilterReset, so a subclass override is used
            // here.
            get => _selectedFilterResetCommand ?? (_selectedFilterResetCommand = new RelayCommand<object>(OnSelectedFilterReset, CanSelectedFilterReset));
        }

        public ICommand ToggleShowMoreFiltersCommand
        {
            // Lazily built the same way as the reset command. Execute goes through
            // OnToggleShowMoreFilters, which flips ShowMoreFilters.
            get => _toggleShowMoreFiltersCommand ?? (_toggleShowMoreFiltersCommand = new RelayCommand<object>(OnToggleShowMoreFilters, CanToggleShowMoreFilters));
        }
        #endregion 커맨드 프로퍼티 =======================================================

        #region 커맨드 동작 ==========================================================
        /// <summary>
        /// 엑셀 내보내기 커맨드 실행 가능 여부 - 가상 함수, 상속시 해당 부분을 대체
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// 엑셀 내보내기 커맨드 실행 처리 - 가상 함수, 상속시 해당 부분을 대체
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual void OnExcelExport(object obj)
        {
            try
            {
                // Checked again here because OnExcelExport may be called directly, without the
                // command's CanExecute gate. Any exception is logged as ERROR and not rethrown.
                if (!CanExcelExport(obj)) return;

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 조회 커맨드 실행 가능 여부 - 가상 함수, 상속시 해당 부분을 대체
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// 조회 커맨드 실행 처리 - 가상 함수, 상속시 해당 부분을 대체
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual async void OnQuery(object obj)
        {
            try
            {
                // Same guard as OnExcelExport. The base version only logs the parameter;
                // subclasses supply the real query.
                if (!CanQuery(obj)) return;

                LogUtil.AddLog($"조회: obj={obj}");
                _ = obj as QueryFilterBaseDtoViewModel;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 선택 필터 항목 정보 초기화 커맨드 실행 가능 여부 - 가상 함수, 상속시 해당 부분을 대체
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual bool CanSelectedFilterReset(object obj)
        {
            return true;
        }

        /// <summary>
        /// 선택 필터 항목 정보 초기화 커맨드 실행 처리 - 가상 함수, 상속시 해당 부분을 대체
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual async void OnSelectedFilterReset(object obj)
        {
            try
            {
                if (!CanSelectedFilterReset(obj)) return;

                LogUtil.AddLog($"선택 필터 항목 정보 초기화: obj={obj}");

                // Resets every group on every item, since the command passes no group and the
                // default is QueryFilterGroupType.NONE.
                ResetFilter();
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 토글 조회조건 항목 팝업 커맨드 실행 가능 여부 - 가상 함수, 상속시 해당 부분을 대체
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual bool CanToggleShowMoreFilters(object obj)
        {
            return true;
        }

        /// <summary>
        /// 토글 조회조건 항목 팝업 커맨드 실행 처리 - 가상 함수, 상속시 해당 부분을 대체
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual async void OnToggleShowMoreFilters(object obj)
        {
            try
            {
                // Each run inverts ShowMoreFilters, which in turn sets Height: 50 to 300 on the
                // first toggle with the defaults, then back to 50.
                if (!CanToggleShowMoreFilters(obj)) return;

                LogUtil.AddLog($"더보기 버튼 토클: obj={obj}");

                ShowMoreFilters = !ShowMoreFilters;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion 커맨드 동작 =======================================================

        #region 가상 함수 ============================================================
        /// <summary>
        /// 뷰모델 초기화 처리
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 뷰모델 로드 처리
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The base load runs first, so any items it adds or fills are in place before the
            // selected values and the changed-item summary are recomputed.
            await base.LoadAsync(loadParam, caller);

            RefreshFilterItemsStatus();
        }

        /// <summary>
        /// 리소스 정리
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Teardown runs only on the first Dispose(true). The disposedValue flag comes
                    // from the base class and is checked before any of this.
                    if (QueryFilterItems != null)
                    {
                        // Detaching before Clear matters: otherwise the Reset raised by Clear
                        // would still reach the handler during teardown.
                        if (_queryFilterItemsCollectionChangedHandler != null)
                        {
                            QueryFilterItems.CollectionChanged -= _queryFilterItemsCollectionChangedHandler;
                        }

                        // Removes each item's weak subscription explicitly, since the Reset from
                        // Clear does not pass the removed items to the handler.
                        foreach (var item in QueryFilterItems)
                        {
                            if (item != null)
                            {
                                WeakEventManager<QueryFilterBaseDtoViewModel, DataChangedEventArgs>
                                    .RemoveHandler(item, nameof(QueryFilterBaseDtoViewModel.DataChanged), Filter_DataChanged);
                            }
                        }

                        // Clears the collection before dropping the reference, so any other holder
                        // of the same collection also sees it empty.
                        QueryFilterItems.Clear();

                        QueryFilterItems = null;
                    }

                    QueryFilterValueDict?.Clear();
                    QueryFilterValueDict = null;

                    // Disposed here by this view model. Only these two single-item properties are
                    // disposed; the items in the collection are unsubscribed and removed but not
                    // disposed.
                    ExtraInfoDeliveryQueryFilterItem?.Dispose();
                    ExtraInfoDeliveryQueryFilterItem = null;

                    CurrentQueryFilterItem?.Dispose();
                    CurrentQueryFilterItem = null;
                }
            }

            // Called on every Dispose path, including repeat calls and finalizer-style calls with
            // disposing false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 필터 정보 초기화 처리
        /// </summary>
        /// <param name="targetQueryFilterGroup"></param>
        /// <param name="isDirtyUpdateImplicitly"></param>
        public void ResetFilter(QueryFilterGroupType targetQueryFilterGroup = QueryFilterGroupType.NONE, bool isDirtyUpdateImplicitly = false)
        {
            // A null or empty collection is a no-op, and IsDirtyUpdateImplicitly is left
            // unchanged.
            if (QueryFilterItems.IsNullOrEmpty()) return;

            // Set for the whole loop so the items' reset runs under this flag, then returned to
            // false afterwards. Callers that pass true get it only for this call.
            IsDirtyUpdateImplicitly = isDirtyUpdateImplicitly;

            foreach (var item in QueryFilterItems)
            {
                // The target group is passed unchanged to each item. Null entries are skipped.
                item?.ResetFilter(targetQueryFilterGroup, isDirtyUpdateImplicitly);
            }

            IsDirtyUpdateImplicitly = false;
        }

        /// <summary>
        /// 필터 항목 상태 갱신
        /// </summary>
        public void RefreshFilterItemsStatus(QueryFilterGroupType targetQueryFilterGroup = QueryFilterGroupType.NONE)
        {
            // 리스트항목을 Filter하고 단일 현재 항목을 반환하도록 처리

            if (QueryFilterItems.IsNullOrEmpty()) return;

            // Works in two passes. The first sets each item's single Selected* properties from its
            // lists; the second sums the changed-entry names and counts across all items. On a
            // null or empty collection neither pass runs, so the previous summary values stay.
            foreach (var item in QueryFilterItems)
            {
                // The first eight groups follow one rule: use the first entry of the
                // Selected*List, or null when that list is null or empty.
                if (!item.SelectedInterestGroupList.IsNullOrEmpty())
                {
                    item.SelectedInterestGroup = item.SelectedInterestGroupList.FirstOrDefault();
                }
                else
                {
                    item.SelectedInterestGroup = null;
                }

                if (!item.SelectedMeterManList.IsNullOrEmpty())
                {
                    item.SelectedMeterMan = item.SelectedMeterManList.FirstOrDefault();
                }
                else
                {
                    item.SelectedMeterMan = null;
                }

                if (!item.SelectedMeterUnitTypeList.IsNullOrEmpty())
                {
                    item.SelectedMeterUnitType = item.SelectedMeterUnitTypeList.FirstOrDefault();
                }
                else
                {
                    item.SelectedMeterUnitType = null;
                }

                if (!item.SelectedMeterCategoryList.IsNullOrEmpty())
                {
                    item.SelectedMeterCategory = item.SelectedMeterCategoryList.FirstOrDefault();
                }
                else
                {
                    item.SelectedMeterCategory = null;
                }

                if (!item.SelectedCaliberTypeList.IsNullOrEmpty())
                {
                    item.SelectedCaliberType = item.SelectedCaliberTypeList.FirstOrDefault();
                }
                else
                {
                    item.SelectedCaliberType = null;
                }

                if (!item.SelectedFaucetStatusList.IsNullOrEmpty())
                {
                    item.SelectedFaucetStatus = item.SelectedFaucetStatusList.FirstOrDefault();
                }
                else
                {
                    item.SelectedFaucetStatus = null;
                }

                if (!item.SelectedBusinessSectorList.IsNullOrEmpty())
                {
                    item.SelectedBusinessSector = item.SelectedBusinessSectorList.FirstOrDefault();
                }
                else
                {
                    item.SelectedBusinessSector = null;
                }

                if (!item.SelectedMeterUnitCompanyList.IsNullOrEmpty())
                {
                    item.SelectedMeterUnitCompany = item.SelectedMeterUnitCompanyList.FirstOrDefault();
                }
                else
                {
                    item.SelectedMeterUnitCompany = null;
                }

                // The next seven groups use a different rule. If the Selected*List has entries,
                // take the first entry with IsSelected true from the full list, in full-list
                // order. Otherwise fall back to the first entry of the full list.
                if (!item.SelectedCompanyList.IsNullOrEmpty())
                {
                    // Example: CompanyList [A, B, C] with only B marked IsSelected and a non-empty
                    // SelectedCompanyList gives B. With an empty SelectedCompanyList it gives A,
                    // even though A is not selected.
                    var selectedItems = item.CompanyList.Where(i => i.IsSelected);
                    item.SelectedCompany = selectedItems.FirstOrDefault();
                }
                else
                {
                    item.SelectedCompany = item.CompanyList.FirstOrDefault();
                }

                if (!item.SelectedRemoteUnitTypeList.IsNullOrEmpty())
                {
                    var selectedItems = item.RemoteUnitTypeList.Where(i => i.IsSelected);
                    item.SelectedRemoteUnitType = selectedItems.FirstOrDefault();
                }
                else
                {
                    item.SelectedRemoteUnitType = item.RemoteUnitTypeList.FirstOrDefault();
                }

                if (!item.SelectedIspCommTypeList.IsNullOrEmpty())
                {
                    var selectedItems = item.IspCommTypeList.Where(i => i.IsSelected);
                    item.SelectedIspCommType = selectedItems.FirstOrDefault();
                }
                else
                {
                    item.SelectedIspCommType = item.IspCommTypeList.FirstOrDefault();
                }

                if (!item.SelectedProtocolTypeList.IsNullOrEmpty())
                {
                    var selectedItems = item.ProtocolTypeList.Where(i => i.IsSelected);
                    item.SelectedProtocolType = selectedItems.FirstOrDefault();
                }
                else
                {
                    item.SelectedProtocolType = item.ProtocolTypeList.FirstOrDefault();
                }

                if (!item.SelectedBuildStatusList.IsNullOrEmpty())
                {
                    var selectedItems = item.BuildStatusList.Where(i => i.IsSelected);
                    item.SelectedBuildStatus = selectedItems.FirstOrDefault();
                }
                else
                {
                    item.SelectedBuildStatus = item.BuildStatusList.FirstOrDefault();
                }

                if (!item.SelectedRemoteUnitWorkerList.IsNullOrEmpty())
                {
                    var selectedItems = item.RemoteUnitWorkerList.Where(i => i.IsSelected);
                    item.SelectedRemoteUnitWorker = selectedItems.FirstOrDefault();
                }
                else
                {
                    item.SelectedRemoteUnitWorker = item.RemoteUnitWorkerList.FirstOrDefault();
                }

                if (!item.SelectedRemoteUnitRemarkTypeList.IsNullOrEmpty())
                {
                    var selectedItems = item.RemoteUnitRemarkTypeList.Where(i => i.IsSelected);
                    item.SelectedRemoteUnitRemarkType = selectedItems.FirstOrDefault();
                }
                else
                {
                    item.SelectedRemoteUnitRemarkType = item.RemoteUnitRemarkTypeList.FirstOrDefault();
                }

                if (!item.SelectedDistrictLowerList.IsNullOrEmpty())
                {
                    var selectedItems = item.DistrictLowerList.Where(i => i.IsSelected);
                    item.SelectedDistrictLower = selectedItems.FirstOrDefault();
                }
                else
                {
                    item.SelectedDistrictLower = item.DistrictLowerList.FirstOrDefault();
                }

                // The block group mixes both rules: it picks the first IsSelected entry of
                // BlockList, but sets null rather than a default when SelectedBlockList is empty.
                if (!item.SelectedBlockList.IsNullOrEmpty())
                {
                    var selectedItems = item.BlockList.Where(i => i.IsSelected);
                    item.SelectedBlock = selectedItems.FirstOrDefault();
                }
                else
                {
                    item.SelectedBlock = null;
                }
            }

            // ----------------------------------------------

            DataChangedFilterItemNameList.Clear();
            // 선택 필터 항목 목록 초기화
            DataChangedFilterItemCount = 0;
            // Rebuilds the summary from scratch each time, after the list and count were reset
            // above, so repeated refreshes do not collect duplicates.
            foreach (var item in QueryFilterItems)
            {
                // An item adds its count only when its name list has entries. For example, item 1
                // with names [a, b] and count 2 plus item 2 with no names but count 3 gives a
                // total of 2.
                if (!item.DataChangedFilterItemNameList.IsNullOrEmpty())
                {
                    DataChangedFilterItemNameList.AddRange(item.DataChangedFilterItemNameList);
                    DataChangedFilterItemCount += item.DataChangedFilterItemCount;
                }
            }

            // Joins the collected names through the AggregatedPrint helper with a comma separator
            // and the unit "항목". An empty list is expected to give blank text, handled next.
            DataChangedFilterItemNameListDisplayName = DataChangedFilterItemNameList.AggregatedPrint(separator: ",", unit: "항목");
            // No changed names means the tooltip shows only the reset hint. Otherwise the hint
            // goes on a new line after the summary.
            if (string.IsNullOrWhiteSpace(DataChangedFilterItemNameListDisplayName))
                DataChangedFilterItemNameListDisplayName = _toolTipHeader;
            else
                DataChangedFilterItemNameListDisplayName += $"\r\n{_toolTipHeader}";
        }
        #endregion 가상 함수 =========================================================
    }
}
