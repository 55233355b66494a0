/*
 * Wraps a list of T payloads in SelectableItemViewModel rows and exposes them to a WPF DataGrid
 * through a ListCollectionView that groups rows by Category and can filter them by a payload
 * predicate. It keeps three separate kinds of state: checked rows (each row's IsSelected),
 * grid-selected rows (SelectedItem or SelectedItems, depending on SelectionMode), and selected
 * cells. Rows come in through LoadData, AddItem or the page-query command. The page-query command
 * calls PageQueryDelegate, copies the paging totals from the result and passes the page's items to
 * LoadData. Every change to the checks goes through UpdateCheckedItems, which rebuilds the checked
 * lists, counts and display names and then raises ItemCheckedChanged. The collection-changed
 * handler fields must be assigned before the lazily created collections and view are first read,
 * because each getter subscribes whatever handler the field holds at that moment.
 */
#region Using Directives

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using CommunityToolkit.Mvvm.Input;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

#endregion

namespace DorleZo
{
    /// <summary>
    /// TPageQueryItemPayload is used only as the payload type of the page-query parameter. T is the
    /// payload of each grid row, and every row is a SelectableItemViewModel&lt;T&gt; wrapping one
    /// T.
    /// </summary>
    public class ItemsControlViewModel<TPageQueryItemPayload, T> : DialogViewModel
    {
        #region Constructors
        /// <summary>
        /// Can run on any thread. The thread is logged, and collection synchronization for the
        /// lazily created Items is enabled through UiDispatcher; when UiDispatcher is null that
        /// step is skipped.
        /// </summary>
        public ItemsControlViewModel(ViewModelBase parent = null) : base(parent)
        {
            LogUtil.AddLog($"ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // The display text starts as the tooltip text, not as the empty PaginationInfo.
            PaginationInfoDisplay = PaginationInfoToolTip;

            UiDispatcher?.Invoke(() =>
            {   // XAML의 Item과 공유되는 컬렉션 변경 시 동기화로 처리
                BindingOperations.EnableCollectionSynchronization(Items, _itemsVMLock);
            });

            // These four handlers are assigned here, before anything reads ItemCollectionView,
            // CheckedItems, SelectedItems or SelectedCells. Each of those getters subscribes the
            // handler field's current value when it first creates its object, so a read before
            // this point would subscribe null and the collection's events would never be
            // forwarded.
            _itemsCollectionChangedHandler = (sender, e) => OnItemCollectionChanged(e);
            _checkedItemsCollectionChangedHandler = (sender, e) => OnCheckedItemCollectionChanged(e);
            _selectedItemsCollectionChangedHandler = (sender, e) => OnSelectedItemCollectionChanged(e);
            // Cell-collection changes go to the same OnSelectedItemCollectionChanged as row
            // changes, so they surface through the SelectedItemCollectionChanged event.
            _selectedCellsCollectionChangedHandler = (sender, e) => OnSelectedItemCollectionChanged(e);
        }
        #endregion
        #region Properties - Items
        private IEnumerable<T>? _rawItems;
        /// <summary>
        /// Each read builds a new deferred projection over the Items instance current at that
        /// moment. Rows added to that instance later still appear when the result is enumerated,
        /// but a later replacement of Items does not.
        /// </summary>
        public IEnumerable<T>? RawItems
        {
            get => _rawItems = (Items.Select(i => i.Payload));
        }

        private QuarelixObservableCollection<SelectableItemViewModel<T>>? _items;
        /// <summary>
        /// The getter never returns null: the first read creates an empty collection. LoadData
        /// replaces the whole collection through the setter instead of editing it.
        /// </summary>
        public QuarelixObservableCollection<SelectableItemViewModel<T>> Items
        {
            get
            {
                if(_items is null)
                {
                    _items = new QuarelixObservableCollection<SelectableItemViewModel<T>>();
                }
                return _items;
            }
            set
            {
                if (_items is not null)
                {   // 동기화 안하면 예외 발생
                    BindingOperations.DisableCollectionSynchronization(_items);
                }

                // Everything after this line runs even when the same instance is assigned again,
                // so the view is always rebuilt and re-subscribed.
                SetProperty(ref _items, value);

                if (_items is not null)
                {
                    BindingOperations.EnableCollectionSynchronization(_items, _itemsVMLock);
                }

                // The old view's Filter is carried over to the new view. A Filter set before a
                // reload therefore keeps applying after LoadData swaps the collection.
                Predicate<object> filter = null;
                if (ItemCollectionView is not null)
                {
                    filter = ItemCollectionView.Filter;
                    // The old view's grouping is cleared and its handler detached, so the
                    // discarded view no longer updates ItemsCount or raises ItemCollectionChanged.
                    _itemCollectionView?.GroupDescriptions?.Clear();
                    ((INotifyCollectionChanged)ItemCollectionView).CollectionChanged -= _itemsCollectionChangedHandler;
                }

                // GetDefaultView returns one view per collection instance. A new Items collection
                // therefore gets a fresh view with no filter and no grouping, which is why both
                // are set again here.
                ItemCollectionView = CollectionViewSource.GetDefaultView(Items) as ListCollectionView;
                // Rows are grouped by their Category value, which LoadData and AddItem take from
                // GetItemCategoryDelegate.
                ItemCollectionView?.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription(nameof(SelectableItemViewModel<T>.Category)));
                ((INotifyCollectionChanged)ItemCollectionView).CollectionChanged += _itemsCollectionChangedHandler;
                ItemCollectionView.Filter = filter;              

                // Raised explicitly so bindings refresh even when the setter saw an equal view and
                // SetProperty raised nothing.
                OnPropertyChanged(nameof(ItemCollectionView));
            }
        }

        private ListCollectionView? _itemCollectionView;
        public ListCollectionView? ItemCollectionView
        {
            // On first read this builds the same grouped, subscribed view that the Items setter
            // builds. Most logic reads the collection through this view, so filtered-out rows are
            // invisible to checking and counting.
            get
            {
                if (_itemCollectionView is null)
                {
                    _itemCollectionView = CollectionViewSource.GetDefaultView(Items) as ListCollectionView;
                    _itemCollectionView?.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription(nameof(SelectableItemViewModel<T>.Category)));
                    ((INotifyCollectionChanged)_itemCollectionView).CollectionChanged += _itemsCollectionChangedHandler;
                }
                return _itemCollectionView;
            }
            set
            {
                // Assigning a view here only stores it. It attaches no collection-changed handler,
                // no grouping and no filter; the Items setter performs those steps.
                SetProperty(ref _itemCollectionView, value);
            }
        }

        private NotifyCollectionChangedEventHandler? _itemsCollectionChangedHandler;
        #endregion
        #region Properties - CheckedItems
        private ObservableCollection<SelectableItemViewModel<T>>? _checkedItems;
        /// <summary>
        /// Created on first read and filled only by UpdateCheckedItems, which clears it and re-adds
        /// every checked visible row. With 3 checked rows, each recompute raises one Reset and
        /// three Add notifications through CheckedItemCollectionChanged.
        /// </summary>
        public ObservableCollection<SelectableItemViewModel<T>>? CheckedItems
        {
            get
            {
                if (_checkedItems is null)
                {
                    _checkedItems = new ObservableCollection<SelectableItemViewModel<T>>();
                    _checkedItems.CollectionChanged += _checkedItemsCollectionChangedHandler;
                }
                return _checkedItems;
            }
        }

        private NotifyCollectionChangedEventHandler? _checkedItemsCollectionChangedHandler;

        private IEnumerable<T>? _checkedRawItems;
        /// <summary>
        /// UpdateCheckedItems assigns a new List on every recompute. SetProperty compares by
        /// reference here, so a change notification fires each time, even when the payloads are the
        /// same.
        /// </summary>
        public IEnumerable<T>? CheckedRawItems
        {
            get => _checkedRawItems;
            set
            {
                SetProperty(ref _checkedRawItems, value);
            }
        }
        #endregion
        #region Properties - SelectedItems
        private ObservableCollection<SelectableItemViewModel<T>>? _selectedItems;
        /// <summary>
        /// Filled only in Extended selection mode, from the list the grid passes to
        /// SelectionChangedCommand. In other modes it stays empty and SelectedItem carries the
        /// selection.
        /// </summary>
        public ObservableCollection<SelectableItemViewModel<T>>? SelectedItems
        {
            get
            {
                if (_selectedItems is null)
                {
                    _selectedItems = new ObservableCollection<SelectableItemViewModel<T>>();
                    _selectedItems.CollectionChanged += _selectedItemsCollectionChangedHandler;
                }
                return _selectedItems;
            }
        }

        private NotifyCollectionChangedEventHandler? _selectedItemsCollectionChangedHandler;

        private SelectableItemViewModel<T>? _selectedItem;
        public SelectableItemViewModel<T>? SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (SetProperty(ref _selectedItem, value))
                {
                    if (_selectedItem is null)
                    {
                        SelectedItemIndex = -1;
                    }
                    else
                    {
                        // The index is taken from the underlying Items, not from the filtered,
                        // grouped view. A row that is third in Items but the only visible row
                        // gives 2, not 0.
                        SelectedItemIndex = Items.IndexOf(_selectedItem);
                    }
                    // A grid's SelectedItem binding reports the row as SelectionChangedCommand does;
                    // in Extended mode that command brings the whole selection instead.
                    if (SelectionMode != DataGridSelectionMode.Extended) UpdateSelectedItems(_selectedItem);
                }
            }
        }

        private int _selectedItemIndex = -1;
        /// <summary>
        /// -1 means no row is selected; the SelectedItem setter writes this value.
        /// </summary>
        public int SelectedItemIndex 
        {
            get => _selectedItemIndex; 
            set => SetProperty(ref _selectedItemIndex, value); 
        }
        #endregion
        #region Properties - CurrentCell
        private DataGridCellInfo _currentCell;
        /// <summary>
        /// OnMouseDoubleClick reads the row and column from this value, not from its command
        /// parameter. The view must keep CurrentCell bound for double-click events to carry a row.
        /// </summary>
        public DataGridCellInfo CurrentCell
        {
            get => _currentCell;
            set => SetProperty(ref _currentCell, value);
        }
        #endregion
        #region Properties - Selected
        private ObservableCollection<DataGridCellInfo>? _selectedCells;
        /// <summary>
        /// Created on first read and kept up to date incrementally by UpdateSelectedCells from the
        /// grid's added and removed cells.
        /// </summary>
        public ObservableCollection<DataGridCellInfo>? SelectedCells
        {
            get
            {
                if (_selectedCells is null)
                {
                    _selectedCells = new ObservableCollection<DataGridCellInfo>();
                    _selectedCells.CollectionChanged += _selectedCellsCollectionChangedHandler;
                }
                return _selectedCells;
            }
        }

        private NotifyCollectionChangedEventHandler? _selectedCellsCollectionChangedHandler;
        #endregion
        #region Properties - Display & Status
        private string? _checkedItemsDisplayName;
        /// <summary>
        /// This and CheckedItemsDisplayNameDetail are both built from the checked rows' DisplayName
        /// values. They differ only in the flag passed to AggregatedPrint.
        /// </summary>
        public string? CheckedItemsDisplayName
        {
            get => _checkedItemsDisplayName; 
            set => SetProperty(ref _checkedItemsDisplayName, value);
        }

        private string? _checkedItemsDisplayNameDetail;
        public string? CheckedItemsDisplayNameDetail
        {
            get => _checkedItemsDisplayNameDetail;
            set => SetProperty(ref _checkedItemsDisplayNameDetail, value);
        }

        private int _itemsCount;
        /// <summary>
        /// Holds the count of the filtered view, not of Items. OnItemCollectionChanged updates it
        /// on each view change.
        /// </summary>
        public int ItemsCount 
        { 
            get => _itemsCount; 
            set => SetProperty(ref _itemsCount, value); 
        }

        private int _checkedItemsCount;
        public int CheckedItemsCount 
        { 
            get => _checkedItemsCount; 
            set => SetProperty(ref _checkedItemsCount, value); 
        }

        private string _selectedItemsDisplayName = "";
        public string? SelectedItemsDisplayName 
        { 
            get => _selectedItemsDisplayName; 
            set => SetProperty(ref _selectedItemsDisplayName, value); 
        }

        private int _selectedItemsCount;
        public int SelectedItemsCount 
        { 
            get => _selectedItemsCount; 
            set => SetProperty(ref _selectedItemsCount, value); 
        }

        private int _selectedCellsCount;
        public int SelectedCellsCount
        {
            get => _selectedCellsCount;
            set => SetProperty(ref _selectedCellsCount, value);
        }

        private DataGridSelectionMode _selectionMode = DataGridSelectionMode.Single;
        /// <summary>
        /// Chooses the branch UpdateSelectedItems takes, and decides whether setting SelectedItem
        /// pushes the selection on by itself (every mode except Extended).
        /// </summary>
        public DataGridSelectionMode SelectionMode 
        {
            get => _selectionMode; 
            set => SetProperty(ref _selectionMode, value); 
        }

        private DataGridSelectionUnit _selectionUnit = DataGridSelectionUnit.FullRow;
        public DataGridSelectionUnit SelectionUnit
        {
            get => _selectionUnit;
            set => SetProperty(ref _selectionUnit, value);
        }

        private ObservableCollection<DataGridColumn>? _columns;
        public ObservableCollection<DataGridColumn>? Columns 
        { 
            get => _columns; 
            set => SetProperty(ref _columns, value); 
        }

        private bool _isReadOnly;
        public bool IsReadOnly 
        { 
            get => _isReadOnly; 
            set => SetProperty(ref _isReadOnly, value); 
        }

        private bool _isAllCheckable = true;
        /// <summary>
        /// When false, CanAllCheckToggle turns AllCheckToggleCommand off.
        /// </summary>
        public bool IsAllCheckable
        {
            get => _isAllCheckable;
            set => SetProperty(ref _isAllCheckable, value);
        }

        private bool _isAllItemsChecked;
        /// <summary>
        /// Written by UpdateCheckedItems and SearchKeyword. The value is true when every visible
        /// row is checked, and also when no row is visible, because All over an empty sequence is
        /// true. Setting it does not check any rows.
        /// </summary>
        public bool IsAllItemsChecked
        {
            get => _isAllItemsChecked;
            set => SetProperty(ref _isAllItemsChecked, value);
        }

        private Func<T, string>? _getItemDisplayNameDelegate;
        /// <summary>
        /// Read only while rows are built in LoadData and AddItem. Changing it later does not
        /// rename rows that already exist.
        /// </summary>
        public Func<T, string>? GetItemDisplayNameDelegate
        {
            get => _getItemDisplayNameDelegate;
            set => SetProperty(ref _getItemDisplayNameDelegate, value);
        }

        private Func<T, string>? _getItemCategoryDelegate;
        /// <summary>
        /// The result becomes each row's Category, which is the grouping key of the view.
        /// </summary>
        public Func<T, string>? GetItemCategoryDelegate
        {
            get => _getItemCategoryDelegate;
            set => SetProperty(ref _getItemCategoryDelegate, value);
        }

        private Predicate<T>? _filter;
        public Predicate<T>? Filter
        {
            get => _filter;
            set
            {
                // The payload predicate is wrapped in a view predicate that casts each view item
                // to the row type. Setting a ListCollectionView Filter makes the view evaluate the
                // rows again.
                if (SetProperty(ref _filter, value))
                {
                    if(ItemCollectionView is not null)
                    {
                        if(_filter is null)
                        {
                            ItemCollectionView.Filter = null;
                        }
                        else
                        {
                            // The lambda reads the _filter field each time it is called, so it
                            // always uses the current predicate.
                            ItemCollectionView.Filter = item => _filter(((SelectableItemViewModel<T>)item).Payload);
                        }
                    }                    
                }
            }
        }

        private bool _isKeywordSearchEnabled = true;
        public bool IsKeywordSearchEnabled
        {
            get => _isKeywordSearchEnabled;
            set => SetProperty(ref _isKeywordSearchEnabled, value);
        }

        private string? _searchKeyword;
        public string? SearchKeyword
        {
            get => _searchKeyword;
            set
            {
                if (SetProperty(ref _searchKeyword, value))
                {
                    // Refresh re-runs the view's Filter and grouping. CheckedItems and the checked
                    // counts are not rebuilt here; only IsAllItemsChecked is recomputed below.
                    ItemCollectionView.Refresh();

                    var allItems = ItemCollectionView.Cast<SelectableItemViewModel<T>>();
                    // Computed over the rows that are now visible. For example, if 2 rows remain
                    // visible and both are checked, the value is true, even if hidden rows are
                    // unchecked.
                    IsAllItemsChecked = allItems.All(i => i.IsSelected);
                }
            }
        }

        private bool _isItemRemoveEnabled;
        public bool IsItemRemoveEnabled
        {
            get => _isItemRemoveEnabled;
            set => SetProperty(ref _isItemRemoveEnabled, value);
        }

        private double _verticalScrollOffset;
        /// <summary>
        /// OnScrollChangedCommand writes this from the grid's ScrollChangedEventArgs.
        /// </summary>
        public double VerticalScrollOffset
        {   // 가상화 처리 시 필요(List<>같이 사용)
            get => _verticalScrollOffset;
            set => SetProperty(ref _verticalScrollOffset, value);
        }

        private double _horizontalScrollOffset;
        public double HorizontalScrollOffset
        {   // ItemsControl에서 사용
            get => _horizontalScrollOffset;
            set => SetProperty(ref _horizontalScrollOffset, value);
        }

        private int _frozenColumnCount = 8; // 미사용
        public int FrozenColumnCount
        {
            get => _frozenColumnCount;
            set => SetProperty(ref _frozenColumnCount, value);
        }

        private string _bindingPath;
        /// <summary>
        /// This and the BindingPath2, DynamicColumn* and header/data sequence properties below are
        /// only stored and raised as change notifications in this class.
        /// </summary>
        public string BindingPath 
        { 
            get => _bindingPath; 
            set => SetProperty(ref _bindingPath, value); 
        }
        private string _bindingPath2;
        public string BindingPath2
        {
            get => _bindingPath2;
            set => SetProperty(ref _bindingPath2, value);
        }

        private bool _dynamicColumnNoti;
        public bool DynamicColumnNoti 
        { 
            get => _dynamicColumnNoti; 
            set => SetProperty(ref _dynamicColumnNoti, value); 
        }
        private bool _dynamicColumnNoti2;
        public bool DynamicColumnNoti2
        {
            get => _dynamicColumnNoti2;
            set => SetProperty(ref _dynamicColumnNoti2, value);
        }

        private int _dynamicColumnCount;
        public int DynamicColumnCount 
        { 
            get => _dynamicColumnCount; 
            set => SetProperty(ref _dynamicColumnCount, value); 
        }
        private int _dynamicColumnCount2;
        public int DynamicColumnCount2
        {
            get => _dynamicColumnCount2;
            set => SetProperty(ref _dynamicColumnCount2, value);
        }

        private IEnumerable<object> _dynamicColumnHeaderSequence;
        public IEnumerable<object> DynamicColumnHeaderSequence 
        { 
            get => _dynamicColumnHeaderSequence; 
            set => SetProperty(ref _dynamicColumnHeaderSequence, value); 
        }
        private IEnumerable<object> _dynamicColumnHeaderSequence2;
        public IEnumerable<object> DynamicColumnHeaderSequence2
        {
            get => _dynamicColumnHeaderSequence2;
            set => SetProperty(ref _dynamicColumnHeaderSequence2, value);
        }

        private IEnumerable<object> _dynamicColumnDataSequence;
        public IEnumerable<object> DynamicColumnDataSequence 
        { 
            get => _dynamicColumnDataSequence; 
            set => SetProperty(ref _dynamicColumnDataSequence, value); 
        }

        private IEnumerable<object> _dynamicColumnDataSequence2;
        public IEnumerable<object> DynamicColumnDataSequence2
        {
            get => _dynamicColumnDataSequence2;
            set => SetProperty(ref _dynamicColumnDataSequence2, value);
        }
        #endregion
        #region Properties - Title
        private bool _isTitleVisible;
        public bool IsTitleVisible 
        { 
            get => _isTitleVisible; 
            set => SetProperty(ref _isTitleVisible, value); 
        }

        private string? _title = "DataGrid Title";
        public string? Title 
        { 
            get => _title;
            set => SetProperty(ref _title, value); 
        }

        private string? _subTitle;
        public string? SubTitle 
        { 
            get => _subTitle; 
            set => SetProperty(ref _subTitle, value); 
        }

        private string? _desc;
        public string? Desc
        {
            get => _desc;
            set => SetProperty(ref _desc, value);
        }

        private string? _note;
        public string? Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        private bool _isFoldable = true;
        public bool IsFoldable 
        { 
            get => _isFoldable; 
            set => SetProperty(ref _isFoldable, value); 
        }

        private bool _isFolded;
        public bool IsFolded
        {
            get => _isFolded;
            set => SetProperty(ref _isFolded, value);
        }
        #endregion
        #region Properties - Pagination
        /// <summary>
        /// Also writes IsDesignatedPaginationEnabled. IsPaginationActionEnabled does the same, so
        /// the last write wins: setting this to false and then IsPaginationActionEnabled to true
        /// leaves designated pagination enabled.
        /// </summary>
        public bool IsPaginationEnabled
        {   // IsDesignatedPaginationEnabled로 같이 처리
            get { return _isPaginationEnabled; }
            set
            {
                if (SetProperty(ref _isPaginationEnabled, value))
                {
                    IsDesignatedPaginationEnabled = _isPaginationEnabled;
                }
            }
        }
        private bool _isPaginationEnabled = true;   // IsPaginationActionEnabled, IsUnitPaginationEnabled, IsDesignatedPaginationEnabled 모두 아우름

        public bool IsPaginationActionEnabled
        {   // IsDesignatedPaginationEnabled로 같이 처리
            get { return _isPaginationActionEnabled; }
            set
            {
                if (SetProperty(ref _isPaginationActionEnabled, value))
                {
                    IsDesignatedPaginationEnabled = _isPaginationActionEnabled;
                }
            }
        }
        private bool _isPaginationActionEnabled = true;    // 맨앞/이전/다음/맨뒤 이동버튼 표시유무

        private bool _isUnitPaginationEnabled;  // 미사용 - 이전/다음 기본단위(예를 들면 10) 이동 버튼 표시유무
        public bool IsUnitPaginationEnabled
        {
            get => _isUnitPaginationEnabled;
            set => SetProperty(ref _isUnitPaginationEnabled, value);
        }

        private bool _isDesignatedPaginationEnabled = true; // 지정페이지 조회
        public bool IsDesignatedPaginationEnabled
        {
            get => _isDesignatedPaginationEnabled;
            set => SetProperty(ref _isDesignatedPaginationEnabled, value);
        }

        private bool _isIntact = true;  // 전체 검색 여부 (False이면 조회조건에 따라 Total 건수가 달라질 수 있음)
        /// <summary>
        /// In this class it starts true and is set to false in the finally block of every
        /// page-query run.
        /// </summary>
        public bool IsIntact
        {
            get => _isIntact;
            set => SetProperty(ref _isIntact, value);
        }

        private int _totalItemsCount;
        /// <summary>
        /// TotalItemsCount, TotalPagesCount and CurrentPageIndex are overwritten from each
        /// successful page-query result.
        /// </summary>
        public int TotalItemsCount
        {
            get => _totalItemsCount;
            set => SetProperty(ref _totalItemsCount, value);
        }

        private int _totalPagesCount = 1;         
        public int TotalPagesCount           // Pagination Total Count
        {
            get => _totalPagesCount;
            set => SetProperty(ref _totalPagesCount, value);
        }

        private int _currentPageIndex = 1;        
        public int CurrentPageIndex           // Pagination Current Page
        {
            get => _currentPageIndex;
            set => SetProperty(ref _currentPageIndex, value);
        }

        private int _itemsPerPageCount = 100;       
        /// <summary>
        /// Updated from the query parameter only when the command receives a parameter typed
        /// exactly as PaginationQueryItemViewModel&lt;TPageQueryItemPayload&gt;.
        /// </summary>
        public int ItemsPerPageCount   // Pagination Amount (item per page)
        {
            get => _itemsPerPageCount;
            set => SetProperty(ref _itemsPerPageCount, value);
        }

        private int _targetPageIndex = 1; 

        /// <summary>
        /// Not written by this class; it is only stored for bindings.
        /// </summary>
        public int TargetPageIndex            // 변경되는 페이지
        {
            get => _targetPageIndex;
            set => SetProperty(ref _targetPageIndex, value);
        }

        private bool _showMessagePopup;
        /// <summary>
        /// Passed to PageQueryDelegate as its second argument, and it decides whether an exception
        /// in the page query opens a message dialog.
        /// </summary>
        public bool ShowMessagePopup
        {   // 조회 시 메시지 표시기(DB 쿼리 등 표출시 활용)
            get => _showMessagePopup;
            set => SetProperty(ref _showMessagePopup, value);
        }

        private int _unitPaginationPageCount = 10;      // 미사용 - Pagination시 이동할 단위 수 (예를 들면 10페이지씩 이동)
        public int UnitPaginationPageCount
        {
            get => _unitPaginationPageCount;
            set => SetProperty(ref _unitPaginationPageCount, value);
        }

        private int _designatedPageIndex = 1;     //입력된 페이지 가는 인덱스 (미사용)
        public int DesignatedPageIndex
        {
            get => _designatedPageIndex;
            set => SetProperty(ref _designatedPageIndex, value);
        }

        private Func<PaginationQueryItemViewModel<TPageQueryItemPayload>, bool, Task<DataQueryResult<PaginationQueryResultItemViewModel<T>>>>? _pageQueryDelegate;

        /// <summary>
        /// Receives the current query parameter and the ShowMessagePopup flag. It returns the query
        /// outcome together with the page data and totals. OnExcutePageQuery is its only caller
        /// here.
        /// </summary>
        public Func<PaginationQueryItemViewModel<TPageQueryItemPayload>, bool, Task<DataQueryResult<PaginationQueryResultItemViewModel<T>>>>? PageQueryDelegate
        {
            get => _pageQueryDelegate;
            set => SetProperty(ref _pageQueryDelegate, value);
        }

        private Type? _queryParameterPayloadType;
        public Type? QueryParameterPayloadType
        {
            get => _queryParameterPayloadType;
            set => SetProperty(ref _queryParameterPayloadType, value);
        }

        private PaginationQueryItemViewModel<TPageQueryItemPayload>? _pageQueryDelegateParameter;
        public PaginationQueryItemViewModel<TPageQueryItemPayload>? PageQueryDelegateParameter
        {
            get => _pageQueryDelegateParameter;
            set
            {
                // Records the runtime type of the parameter object itself, or null when the
                // parameter is cleared.
                if (SetProperty(ref _pageQueryDelegateParameter, value))
                {
                    QueryParameterPayloadType = _pageQueryDelegateParameter?.GetType();
                }
            }
        }

        // 파라미터와 쿼리 결과
        private object? _attachedData;
        /// <summary>
        /// Replaced with the result's AttachedData on every successful page query.
        /// </summary>
        public object? AttachedData
        {
            get => _attachedData;
            set => SetProperty(ref _attachedData, value);
        }

        private string _paginationInfoToolTip = "목록 가로 스크롤: Shift키 + 마우스 휠";
        public string PaginationInfoToolTip
        {
            get => _paginationInfoToolTip;
            set => SetProperty(ref _paginationInfoToolTip, value);
        }
        private string? _paginationInfo = "";
        /// <summary>
        /// Not written by this class; PaginationInfoDisplay is set from the tooltip text instead.
        /// </summary>
        public string PaginationInfo
        {
            get => _paginationInfo;
            set => SetProperty(ref _paginationInfo, value);
        }
        private string _paginationInfoDisplay = "";
        public string PaginationInfoDisplay
        {
            get => _paginationInfoDisplay;
            set => SetProperty(ref _paginationInfoDisplay, value);
        }

        private bool _isPaginationInfoVisible;
        public bool IsPaginationInfoVisible
        {
            get => _isPaginationInfoVisible;
            set => SetProperty(ref _isPaginationInfoVisible, value);
        }

        private bool _isQueryFinished = true;
        /// <summary>
        /// Set to false when a page query starts. It is set back to true after the result is
        /// handled and again in the finally block, so it ends true even after an exception.
        /// </summary>
        public bool IsQueryFinished
        {   // 가상화 미리보기 생성 전까지는 쿼리가 끝난게 아님
            get => _isQueryFinished;
            set => SetProperty(ref _isQueryFinished, value);
        }
        #endregion
        #region Properties - Command Delegate
        private ICommand? _showMemoCommand;
        public ICommand? ShowMemoCommand
        {
            get => _showMemoCommand;
            set => SetProperty(ref _showMemoCommand, value);
        }

        private ICommand? _fileManagementCommand;
        public ICommand? FileManagementCommand
        {
            get => _fileManagementCommand;
            set => SetProperty(ref _fileManagementCommand, value);
        }

        private object? _fileManagementCommandParam;
        public object? FileManagementCommandParam
        {
            get => _fileManagementCommandParam;
            set => SetProperty(ref _fileManagementCommandParam, value);
        }

        private bool _resetScrollKey;
        /// <summary>
        /// Only the change matters: each successful page query flips the value, so any bound
        /// trigger sees a new value every time.
        /// </summary>
        public bool ResetScrollKey
        {   // 가상화에 사용되던 Prop. / 쿼리로드 시 스크롤 이동방지에 활용
            // preview 변경 안해도 스크롤이 강제 초기화 되도록함
            get => _resetScrollKey;
            set => SetProperty(ref _resetScrollKey, value);
        }

        private ICommand? _singleItemEditCommand;
        /// <summary>
        /// 데이터그리드 아이템 인라인 수정cel /템플릿시 활용
        /// </summary>
        public ICommand? SingleItemEditCommand
        {
            get => _singleItemEditCommand;
            set => SetProperty(ref _singleItemEditCommand, value);
        }

        private bool _isUseChartTrigger;
        public bool IsUseChartTrigger
        {
            get => _isUseChartTrigger;
            set => SetProperty(ref _isUseChartTrigger, value);
        }
        #endregion
        #region Properties - Command
        private RelayCommand<bool>? _allCheckToggleCommand;
        /// <summary>
        /// Created on first read. Its CanExecute depends on IsAllCheckable and on whether Items is
        /// empty, so loads, clears, adds and page queries call NotifyCanExecuteChanged on it.
        /// </summary>
        public ICommand? AllCheckToggleCommand
        {
            get => _allCheckToggleCommand
                ?? (_allCheckToggleCommand = new RelayCommand<bool>(
                    OnAllCheckToggle, CanAllCheckToggle));
        }

        private RelayCommand<SelectableItemViewModel<T>>? _itemCheckToggleCommand;
        /// <summary>
        /// Has no CanExecute; a null parameter is ignored by the handler.
        /// </summary>
        public ICommand? ItemCheckToggleCommand
        {
            get => _itemCheckToggleCommand
                ?? (_itemCheckToggleCommand = new RelayCommand<SelectableItemViewModel<T>>(
                    OnItemCheckToggle));
        }

        private RelayCommand<object>? _selectionChangedCommand;
        /// <summary>
        /// In Extended mode the grid's selected-items list is expected as the parameter; in other
        /// modes the parameter is used only when SelectedItem is null.
        /// </summary>
        public ICommand? SelectionChangedCommand
        {
            get => _selectionChangedCommand
                ?? (_selectionChangedCommand = new RelayCommand<object>(
                    OnSelectionChanged));
        }

        private RelayCommand<object>? _selectedCellsChangedCommand;
        /// <summary>
        /// Expects the grid's SelectedCellsChangedEventArgs; any other parameter is ignored.
        /// </summary>
        public ICommand? SelectedCellsChangedCommand
        {
            get => _selectedCellsChangedCommand
                ?? (_selectedCellsChangedCommand = new RelayCommand<object>(
                    OnSelectedCellsChanged));
        }

        private RelayCommand<object>? _mouseDoubleClickCommand;
        public ICommand? MouseDoubleClickCommand
        {
            get => _mouseDoubleClickCommand
                ?? (_mouseDoubleClickCommand = new RelayCommand<object>(
                    OnMouseDoubleClick));
        }

        private RelayCommand<object>? _previewMouseLeftButtonUpCommand;
        public ICommand? PreviewMouseLeftButtonUpCommand
        {
            get => _previewMouseLeftButtonUpCommand
                ?? (_previewMouseLeftButtonUpCommand = new RelayCommand<object>(
                    OnPreviewMouseLeftButtonUp));
        }

        private RelayCommand<object>? _itemBookMarkToggleCommand;
        public ICommand? ItemBookMarkToggleCommand
        {
            get => _itemBookMarkToggleCommand
                ?? (_itemBookMarkToggleCommand = new RelayCommand<object>(
                    OnItemBookMarkToggle));
        }

        private RelayCommand<SelectableItemViewModel<T>>? _singleItemRemoveCommand;
        /// <summary>
        /// Enabled for any non-null row. Removal still waits for the user's confirmation in
        /// OnSingleItemRemove.
        /// </summary>
        public ICommand? SingleItemRemoveCommand
        {
            get => _singleItemRemoveCommand
                ?? (_singleItemRemoveCommand = new RelayCommand<SelectableItemViewModel<T>>(
                    OnSingleItemRemove, CanSingleItemRemove));
        }

        private RelayCommand<IEnumerable<SelectableItemViewModel<T>>>? _multiItemsRemoveCommand;
        /// <summary>
        /// Enabled only for a non-empty sequence of rows. Unlike single removal, it asks for no
        /// confirmation.
        /// </summary>
        public ICommand? MultiItemsRemoveCommand
        {
            get => _multiItemsRemoveCommand
                ?? (_multiItemsRemoveCommand = new RelayCommand<IEnumerable<SelectableItemViewModel<T>>>(
                    OnMultiItemsRemove, CanMultiItemsRemove));
        }

        private RelayCommand<object>? _scrollChangedCommand;
        public ICommand? ScrollChangedCommand
        {
            get => _scrollChangedCommand
                ?? (_scrollChangedCommand = new RelayCommand<object>(
                    OnScrollChangedCommand));
        }
       
        private RelayCommand<object>? _clipboardCopyCommand;
        /// <summary>
        /// Enabled only when the parameter is a string.
        /// </summary>
        public ICommand? ClipboardCopyCommand
        {
            get => _clipboardCopyCommand
                ?? (_clipboardCopyCommand = new RelayCommand<object>(
                    OnClipboardCopy, CanClipboardCopy));
        }
        private ICommand? _pageQueryCommand;
        /// <summary>
        /// Both handlers are virtual, so a subclass override replaces them for this command.
        /// </summary>
        public ICommand? PageQueryCommand
        {
            get => _pageQueryCommand
                ?? (_pageQueryCommand = new RelayCommand<object>(
                    OnExcutePageQuery, CanExcutePageQuery));
        }


        #endregion
        #region Private Fields
        /// <summary>
        /// While true, UpdateCheckedItems returns at once. LoadData and AddItem set it while
        /// building rows, so per-row check events do not trigger a full recompute for every row.
        /// </summary>
        private bool _isCheckedItemsUpdateDisabled;
        #endregion
        #region [CommandHandler]-Check
        /// <summary>
        /// The bool parameter is ignored. The command is enabled only when checking all is allowed
        /// and at least one row exists.
        /// </summary>
        private bool CanAllCheckToggle(bool obj)
        {
            if (!IsAllCheckable) return false;
            if (Items.IsNullOrEmpty()) return false;

            return true;
        }

        /// <summary>
        /// Only rows visible in the filtered view are changed, and disabled rows are skipped. With
        /// 5 rows, a filter showing 3 and one of those disabled, exactly 2 rows are set. The
        /// checked lists are then recomputed once.
        /// </summary>
        private void OnAllCheckToggle(bool obj)
        {
            if (!CanAllCheckToggle(obj)) return;

            LogUtil.AddLog($"ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);
            bool value = obj;
            // 그리드 아이템 토글
            foreach (SelectableItemViewModel<T> item in ItemCollectionView)
            {
                if (!item.IsEnabled) continue;
                item.IsSelected = value;
            }

            UpdateCheckedItems();
        }

        /// <summary>
        /// A disabled row keeps its state and triggers no recompute.
        /// </summary>
        private void OnItemCheckToggle(SelectableItemViewModel<T>? item)
        {
            if (item is null) return;

            if (item.IsEnabled)
            {
                item.IsSelected = !item.IsSelected;
                UpdateCheckedItems();
            }
        }
        #endregion
        #region [CommandHandler]-Selection
        /// <summary>
        /// Parameters that do not implement IBookMark are ignored silently.
        /// </summary>
        private void OnItemBookMarkToggle(object? item)
        {
            if (item is null) return;

            if (item is IBookMark bookmark)
            {
                BookMarkStatus nextstatus = BookMarkStatus.NO;
                // Bookmarked items toggle between YES and YES marked for removal. Unbookmarked items
                // toggle between NO and NO marked for adding. Any other pairing throws, and the status
                // stays unchanged.
                if (bookmark.IsBookmarked)
                {
                    switch (bookmark.BookMarkStat)
                    {
                        case BookMarkStatus.YES:
                            nextstatus = BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE;
                            break;

                        case BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE:
                            nextstatus = BookMarkStatus.YES;
                            break;

                        default:
                            // Throwing here leaves the status untouched, and BookMarkStatusChanged
                            // is not raised.
                            throw new Exception($"BookMarkStatus InValid: {bookmark.BookMarkStat}"); ;
                    }
                }
                else
                {
                    switch (bookmark.BookMarkStat)
                    {
                        case BookMarkStatus.NO:
                            nextstatus = BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD;
                            break;

                        case BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD:
                            nextstatus = BookMarkStatus.NO;
                            break;

                        default:
                            throw new Exception($"BookMarkStatus InValid: {bookmark.BookMarkStat}"); ;
                    }
                }

                // The status is written before the event is raised, so handlers read the new
                // status from the item.
                bookmark.BookMarkStat = nextstatus;
                OnBookMarkStatusChanged(new BookMarkStatusChangedEventArgs(nextstatus, true));
            }
        }

        private void OnSelectionChanged(object? obj)
        {
            UpdateSelectedItems(obj);
        }

        private void OnSelectedCellsChanged(object? obj)
        {
            UpdateSelectedCells(obj);
        }

        /// <summary>
        /// The command parameter is only logged. The row and the column both come from CurrentCell.
        /// </summary>
        private void OnMouseDoubleClick(object? obj)
        {
            var cellInfo = CurrentCell;

            var column = cellInfo.Column; // 컬럼 정보
            var item = cellInfo.Item as SelectableItemViewModel<T>; // 해당 행(row)의 아이템

            if (item is not null)
            {
                var raw = item.Payload;

                bool isFrozen = column.IsFrozen;
                int diplayIndex = column.DisplayIndex;
                object diplayName = column.Header ?? "TemplateCol";

                LogUtil.AddLog($"셀 더블 클릭: obj={obj} / Cell Info: displayIndex={diplayIndex} / displanName={diplayName} / isFrozen={isFrozen}");


                CellDoubleClickEventArgs args = null;


                // The event carries the row's payload, not the row view model, and a one-element
                // list holding the current cell.
                args = new CellDoubleClickEventArgs(raw, new List<DataGridCellInfo> { CurrentCell });


                OnCellDoubleClick(args);
            }
        }

        /// <summary>
        /// Only mouse-button arguments are forwarded; any other parameter does nothing.
        /// </summary>
        private void OnPreviewMouseLeftButtonUp(object? obj)
        {
            if (obj is not null)
            {
                var args = obj as MouseButtonEventArgs;

                if (args is not null)
                {

                    LogUtil.AddLog($"마우스 버튼 업: obj={obj} / ");

                    OnPreviewMouseLeftButtonUpDown(args);
                }
            }
        }


        #endregion
        #region [Command Handler]-Item Remove
        /// <summary>
        /// Accepts any non-null object; OnSingleItemRemove passes a typed row.
        /// </summary>
        private bool CanSingleItemRemove(object? obj)
        {
            if (obj is null)
                return false;

            return true;
        }

        /// <summary>
        /// Asks the user to confirm before removing. DataItemRemoved is raised whether or not the
        /// row is removed: with count 1 on removal, and with false and 0 otherwise.
        /// </summary>
        private void OnSingleItemRemove(SelectableItemViewModel<T>? item)
        {
            if (!CanSingleItemRemove(item))
                return;

            if (!Items.IsNullOrEmpty() && ItemCollectionView is not null)
            {
                if(ItemCollectionView is not null)
                {
                    var deleteAskMessage = $"{Res.common_DeleteAsk}\r\n- {item.DisplayName}";
                    // Removal waits for the confirmation dialog. Only YES or OK
                    // removes the item; any other answer reports a removal of 0 items.
                    var result = DialogManager.Confirm(Overlay, deleteAskMessage, null, false);

                    if (result == DialogReturnType.YES ||
                        result == DialogReturnType.OK)
                    {
                        LogUtil.AddLog($"Remove Item: {item.DisplayName}", LogType.INFO);
                        // ListCollectionView.Remove removes the row from the underlying Items. The
                        // resulting view change updates ItemsCount through
                        // OnItemCollectionChanged.
                        ItemCollectionView.Remove(item);
                        // The removed row may have been checked, so the checked lists and counts
                        // are rebuilt.
                        UpdateCheckedItems();

                        OnDataItemRemoved(new DataItemRemovedEventArgs(true, 1));
                    }
                    else
                    {
                        OnDataItemRemoved(new DataItemRemovedEventArgs(false, 0));
                    }
                }
            }
        }
        #endregion
        #region [Command Handler]-Items Remove
        /// <summary>
        /// Requires the parameter to be a non-empty sequence of rows.
        /// </summary>
        private bool CanMultiItemsRemove(object? obj)
        {
            var itemList = obj as IEnumerable<SelectableItemViewModel<T>>;

            if (itemList is not null && !itemList.IsNullOrEmpty())
                return true;

            return false;
        }

        private void OnMultiItemsRemove(IEnumerable<SelectableItemViewModel<T>>? itemList)
        {
            if (!CanMultiItemsRemove(itemList))
                return;

            if (!Items.IsNullOrEmpty() && ItemCollectionView is not null)
            {
                if(ItemCollectionView is not null)
                {
                    // A snapshot is taken first. If the parameter is a live list, such as a grid
                    // selection that shrinks as rows disappear, removing rows would otherwise
                    // change the sequence being enumerated.
                    var selectedItems = itemList.ToList();
                    foreach (var item in selectedItems)
                    {
                        ItemCollectionView.Remove(item);
                    }

                    UpdateCheckedItems();

                    // The reported count is the snapshot's size.
                    OnDataItemRemoved(new DataItemRemovedEventArgs(true, selectedItems.Count));
                }
            }
        }
        #endregion
        #region [Command Handler]-Controls
        /// <summary>
        /// Only the vertical offset is kept; the other values of the arguments are just logged.
        /// </summary>
        private void OnScrollChangedCommand(object? obj)
        {
            var args = obj as ScrollChangedEventArgs;

            if (args is not null)

            {   // 실제 스크롤 위치는 하단해서 오른쪽으로 가촉됨
                LogUtil.AddLog($"VerticalChange={args.VerticalChange} / VerticalOffset={args.VerticalOffset} /  ExtentHeight={args.ExtentHeight} / ExtentHeightChange={args.ExtentHeightChange}");

                VerticalScrollOffset = args.VerticalOffset;
            }
        }
        #endregion
        #region [Command Handler]-Clipboard Copy
        /// <summary>
        /// Any string passes, including empty or whitespace strings; OnClipboardCopy turns those
        /// into a toast instead of a copy.
        /// </summary>
        private bool CanClipboardCopy(object? obj)
        {
            if(obj is string)
            {
                return true;
            }

            return false;
        }

        private void OnClipboardCopy(object obj)
        {
            if (!CanClipboardCopy(obj)) return;

            LogUtil.AddLog($"ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);
     
            var str = obj as string;
            if (str is not null)
            {
                if (string.IsNullOrWhiteSpace(str))
                {
                    // For a string such as three spaces, nothing is copied; a toast is shown
                    // through BeginInvoke instead.
                    BeginInvoke(() => { Overlay.ToastAsync(Res.common_NullOrEmptyValue ?? ""); });
                }
                else
                {
                    // Clipboard.SetText is a WPF clipboard call and needs an STA thread, such as
                    // the UI thread that executes the command.
                    Clipboard.SetText(str);
                }
            }
        }
        #endregion
        #region [Command Handler]-Pagination Query

        /// <summary>
        /// Any non-null parameter passes. The handler checks the type, and when neither accepted
        /// type matches it reuses the previous parameter.
        /// </summary>
        protected virtual bool CanExcutePageQuery(object? obj) 
        {
            if (obj is null)
                return false;

            return true;
        }

        /// <summary>
        /// async void, so callers cannot await the query, and failures surface only through the
        /// catch block, OnRunCompleted and the log. The run goes through these steps in order:
        /// resolve the parameter, call PageQueryDelegate inside the parent overlay's progress
        /// display, copy the totals, load the rows, then reset the flags in finally.
        /// </summary>
        protected virtual async void OnExcutePageQuery(object? obj) 
        {
            try
            {
                if (!CanExcutePageQuery(obj))
                    return;

                // Cleared so that the check after the progress run logs only a message set during
                // this run.
                LogStr = null;
                IsQueryFinished = false;

                var parameter = obj as PaginationQueryItemViewModel<TPageQueryItemPayload>;
                if (parameter is not null)
                {
                    PageQueryDelegateParameter = parameter;
              
                    ItemsPerPageCount = parameter.ItemsPerPageCount;
                }
                else
                {
                    // A parameter with an object payload is rebuilt with the typed payload. If the
                    // payload is not a TPageQueryItemPayload, the cast throws
                    // InvalidCastException, and the catch block reports it. This path does not
                    // update ItemsPerPageCount.
                    var qp = obj as PaginationQueryItemViewModel<object>;

                    if (qp is not null)
                    {
                        var payload = (TPageQueryItemPayload)qp.Payload;
                        PageQueryDelegateParameter = new PaginationQueryItemViewModel<TPageQueryItemPayload>(qp.PageMoveType, qp.CurrentPageIndex, qp.TargetPageIndex, qp.ItemsPerPageCount, payload);
                    }
                }

                LogUtil.AddLog($"OnExcutePageQuery:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                LogUtil.AddLog($"Paging Query:{PageQueryDelegateParameter}");

                // The whole query and the loading of its result run inside the parent overlay's
                // progress display, labelled with the on-query text.
                await OverlayByParent.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO); 

                      
                    // Null here means no accepted parameter has ever reached this command. A later
                    // call with an unmatched parameter reuses the parameter stored by an earlier
                    // run.
                    if (PageQueryDelegateParameter is not null)
                    {
                        DataQueryResult<PaginationQueryResultItemViewModel<T>> result = null;
                        // AsAsync chooses between awaiting the delegate and blocking on its
                        // Result; the finally block sets it back to true.
                        if (PageQueryDelegateParameter.AsAsync)
                        {
                            result = await PageQueryDelegate?.Invoke(PageQueryDelegateParameter, ShowMessagePopup);
                        }
                        else
                        {
                            // XAML바인딩만으로도 값이 계속 많이 들어가고, 페이지 네비게이션에 기본값(IsCountQueryEnabled=True)으로 COUNT쿼리까지 수행되는 경우으로 예제수준에서만 적용해야됨
                            result = PageQueryDelegate?.Invoke(PageQueryDelegateParameter, ShowMessagePopup).Result;
                        }

                        var queryResult = result.QueryResult;
                        var pageQueryResultVM = result.ResultData;

                        if (queryResult is not null && queryResult.IsSuccess)
                        {
                            if (pageQueryResultVM is null)
                            {
                                // A successful query without page data is turned into an
                                // exception, so the catch block reports it as a failed run.
                                throw new ArgumentNullException($"pageQueryResultVM is NULL");
                            }
                          

                            TotalItemsCount = pageQueryResultVM.TotalItemsCount;
                            TotalPagesCount = pageQueryResultVM.TotalPagesCount;
                            CurrentPageIndex = pageQueryResultVM.CurrentPageIndex;
                            var itemsCount = pageQueryResultVM.CurrentPageItemsCount;

                            // 쿼리에서 리졸트에 보낸시점의 쿼리 파라미터가 다시 들어옴
                            AttachedData = pageQueryResultVM.AttachedData;

                            // LoadData replaces every row, resets the row and cell selections and
                            // recomputes the checks, so all selection and check state from the
                            // previous page is lost.
                            LoadData(pageQueryResultVM.Items);
                            LogUtil.AddLog($"Paging Query Result:TotalItemsCount={pageQueryResultVM.TotalItemsCount}/TotalPagesCount={pageQueryResultVM.TotalPagesCount}/CurrentPageIndex={pageQueryResultVM.CurrentPageIndex}/pageQueryResultVM.Items={pageQueryResultVM.Items.Count()}");
                            ResetScrollKey = !ResetScrollKey; //스크롤 강제초기화

                            OnRunCompleted(new RunResultEventArgs(queryResult));
                        }
                        else
                        {
                            // When the result has no error log, the parameter text is appended to
                            // the message. Otherwise the message stays short, and the error log
                            // travels separately in the RunResult below.
                            if (string.IsNullOrWhiteSpace(result.ErrorLog))
                            {
                                LogStr = $"{Res.common_PagingQuery} {Res.common_Fail}\r\n- {queryResult.Reason}\r\n-QueryDelegateParameter:{PageQueryDelegateParameter}";
                            }
                            else
                            {
                                LogStr = $"{Res.common_PagingQuery} {Res.common_Fail}\r\n- {queryResult.Reason}";
                            }
                           
                            LogUtil.AddLog(LogStr, LogType.ERROR);

                            OnRunCompleted(new RunResultEventArgs(new RunResult(false, LogStr)
                            {
                                ErrorLog = result.ErrorLog, // DB표출
                            }));
                        }

                        IsQueryFinished = true;

                        pageQueryResultVM = null;
                        result = null;
                    }
                    else
                    {
                        // This message is logged as an error right after the progress run ends.
                        LogStr = "QueryDelegateParameter is NULL!";
                    }
                }, Res.common_OnQuery);

                if(!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                // The message combines the exception type, message and stack trace. It is logged,
                // optionally shown in a dialog, and sent as a failed RunResult.
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR);

                if (ShowMessagePopup)
                {
                    BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, ErrorMessage + "\r\n" + LogStr); });
                }

                OnRunCompleted(new RunResultEventArgs(new RunResult(false, LogStr, null)));
            }
            finally
            {
                // Queued to the UI thread so the all-check command re-evaluates CanExecute against
                // the rows that were just loaded.
                UiDispatcher?.BeginInvoke(() =>
                 {
                     _allCheckToggleCommand?.NotifyCanExecuteChanged();
                 });

                // Reset after every run, whether it succeeded, failed or threw.
                IsIntact = false;
                IsQueryFinished = true;
                // Only a parameter that ran in blocking mode is changed, and it is switched back
                // to awaited mode for the next run.
                if(PageQueryDelegateParameter != null && PageQueryDelegateParameter.AsAsync == false)
                {
                    PageQueryDelegateParameter.AsAsync = true; // 비동기 우회처리 여부와 상관없이 모두 디폴트 상태로 복구
                }
            }
        }
        #endregion
        #region Methods - Initialization, Destroy
        /// <summary>
        /// This override, LoadAsync and Destroyed only forward to the base class.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        /// <summary>
        /// disposedValue makes the cleanup run once; base.Dispose is called on every call. The
        /// handlers are detached before the rows are cleared, so clearing raises no
        /// ItemCollectionChanged and does not update ItemsCount.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_itemsCollectionChangedHandler is not null)
                    {
                        if(ItemCollectionView is not null)
                        {
                            ((INotifyCollectionChanged)ItemCollectionView).CollectionChanged -= _itemsCollectionChangedHandler;
                        }
                        _itemsCollectionChangedHandler = null;
                    }

                    if (_checkedItemsCollectionChangedHandler is not null)
                    {
                        if (CheckedItems is not null)
                        {
                            CheckedItems.CollectionChanged -= _checkedItemsCollectionChangedHandler;
                        }
                        _checkedItemsCollectionChangedHandler = null;
                    }

                    if (_selectedItemsCollectionChangedHandler is not null)
                    {
                        if (SelectedItems is not null)
                        {
                            SelectedItems.CollectionChanged -= _selectedItemsCollectionChangedHandler;
                        }
                        _selectedItemsCollectionChangedHandler = null;
                    }

                    if (_selectedCellsCollectionChangedHandler is not null)
                    {
                        if (SelectedCells is not null)
                        {
                            SelectedCells.CollectionChanged -= _selectedCellsCollectionChangedHandler;
                        }
                        _selectedCellsCollectionChangedHandler = null;
                    }

                    DelegateListOfItemsLoaded = null;
                    GetItemDisplayNameDelegate = null;
                    GetItemCategoryDelegate = null;
                    PageQueryDelegate = null;
                    PageQueryDelegateParameter = null;
                    // Setting Filter to null also removes the predicate from the view through the
                    // Filter setter.
                    Filter = null;
                    ShowMemoCommand = null;

                    // SelectedItems 정리
                    ResetSelectedItems();

                    // SelectedCells 정리
                    ResetSelectedCells();

                    // Items 정리
                    if (!Items.IsNullOrEmpty())
                    {
                        // Each row is disposed before the collection is emptied.
                        foreach (var item in Items)
                        {
                            item?.Dispose();
                        }

                        Items?.Clear();
                    }

                    // 체크된 항목들은 위에서 Items.Clear()될 때 이미 해제됨, 단지 목록만 비우면 됨
                    CheckedItems?.Clear();
                    CheckedRawItems = null;

                    // Synchronization is turned off last, after the collection has been emptied.
                    BindingOperations.DisableCollectionSynchronization(Items);
                }
                disposedValue = true;
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Methods - Methods
        /// <summary>
        /// 추가로 선택된 뷰모델 데이터 리스트를 제공합니다.
        /// </summary>
        /// <param name="items">항목 뷰모델의 원시 데이터</param>
        public void LoadData(IEnumerable<T> items, 
                             bool itemSelected = false, 
                             bool itemEnabled = true, 
                             bool isBookmarked = false, // 원본이 IBookMark; = > 상속 : SelectableItemViewModel<T>(원본은 IBookMark)
                             Func<T, string>? getDisplayName = null, 
                             Func<T, string>? getCategory = null) 
        {
            // A null sequence is rejected. An empty sequence is accepted and leaves the grid with
            // no rows.
            if (items is null)
                throw new ArgumentNullException(nameof(items));

            _isCheckedItemsUpdateDisabled = true;

            // The new rows are built in a separate collection first; the bound Items is touched
            // only later, on the UI dispatcher.
            var tempItems = new QuarelixObservableCollection<SelectableItemViewModel<T>>(); 

            try
            {
                LogUtil.AddLog($"LoadData:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);


                // The display-name and category delegates passed here are stored, so later AddItem
                // calls use them too.
                if (getDisplayName is not null)
                {
                    GetItemDisplayNameDelegate = getDisplayName;
                }                


                if (getCategory is not null)
                {
                    GetItemCategoryDelegate = getCategory;
                }               

                // When T implements ISelectable, each row's initial check comes from its payload's
                // IsSelected, and the itemSelected argument is not used.
                if (typeof(ISelectable).IsAssignableFrom(typeof(T)))
                {
                    // ISelectable
                    var newItems = items.Select(item =>
                    {
                        // Falls back to the payload's ToString when no display-name delegate is
                        // set or it returns null.
                        var displayName = GetItemDisplayNameDelegate?.Invoke(item) ?? item.ToString();
                        var isSelected = ((ISelectable)item!).IsSelected;
                        var isEnabled = itemEnabled; // 기본값 True

                        return PrepareItem(new SelectableItemViewModel<T>(
                            displayName, 
                            isSelected, 
                            item, 
                            isEnabled,
                            isHighlighted: false,
                            isBookmarked: isBookmarked,
                            category: GetItemCategoryDelegate?.Invoke(item)));
                    });

                    // AddRange enumerates the deferred Select here, so PrepareItem and both
                    // delegates run inside the try block while check updates are suppressed.
                    tempItems.AddRange(newItems);
                }
                else
                {
                    // UnSelectable
                    var newItems = items.Select(item =>
                    {
                        // A null payload gets a null display name instead of throwing.
                        var displayName = GetItemDisplayNameDelegate?.Invoke(item) ?? (item == null ? null : item.ToString());
                        var isSelected = itemSelected;
                        var isEnabled = itemEnabled;

                        return PrepareItem(new SelectableItemViewModel<T>(
                            displayName, 
                            isSelected, 
                            item, 
                            isEnabled,
                            isHighlighted: false,
                            isBookmarked: isBookmarked,
                            category: GetItemCategoryDelegate?.Invoke(item)));
                    });

                    tempItems.AddRange(newItems);
                }
            }
            catch (Exception ex)
            {
                // A failure while building is logged and not rethrown, and the swap below still
                // runs with whatever tempItems holds.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Cleared before the swap so that UpdateCheckedItems inside the dispatcher call is
                // not skipped.
                _isCheckedItemsUpdateDisabled = false;
            }


            // 항목 업데이트
            UiDispatcher?.Invoke(() =>
            {
                // The old selection is cleared first, so no selection keeps pointing at rows of
                // the collection that is being replaced.
                ResetSelectedItems();
                ResetSelectedCells();

                if (!Items.IsNullOrEmpty())
                {
                    Items?.Clear();
                }

                // The Items setter moves synchronization, grouping, the filter and the view
                // handler over to the new collection.
                Items = tempItems;

                UpdateCheckedItems();
                _allCheckToggleCommand?.NotifyCanExecuteChanged();
                OnItemsLoaded(EventArgs.Empty);
            });

            // Invoke is synchronous, so this logs the new count. When UiDispatcher is null, the
            // swap is skipped and the old count is logged.
            LogUtil.AddLog($"{Items.Count}");
        }

        /// <summary>
        /// Does nothing when there are no rows. Otherwise it empties the existing collection in
        /// place, on the UI dispatcher, and raises ItemsLoaded, as LoadData does.
        /// </summary>
        public void ClearData()
        {
            if (Items.IsNullOrEmpty()) return;

            LogUtil.AddLog($"ClearData:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

            // 항목 업데이트
            UiDispatcher?.Invoke(() =>
            {
                ResetSelectedItems();
                ResetSelectedCells();

                Items.Clear();

                UpdateCheckedItems();
                _allCheckToggleCommand?.NotifyCanExecuteChanged();
                OnItemsLoaded(EventArgs.Empty);
            });

            LogUtil.AddLog($"{Items.Count}");
        }

        /// <summary>
        /// A null payload is rejected. The row is built and added on the UI dispatcher, and the
        /// grid selection is cleared afterwards.
        /// </summary>
        public void AddItem(T item, 
                            bool itemSelected = false, 
                            bool itemEnabled = true, 
                            bool isBookmarked = false)
        {
            if (item is null)
                throw new ArgumentNullException(nameof(item));

            // Set before the dispatcher call and cleared in the finally block inside it, before
            // UpdateCheckedItems runs.
            _isCheckedItemsUpdateDisabled = true;

            UiDispatcher?.Invoke(() =>
            {
                try
                {
                    var displayName = GetItemDisplayNameDelegate?.Invoke(item) ?? item.ToString();
                    var isSelected = itemSelected;
                    var isEnabled = itemEnabled; // 기본값 True

                    var newItemVM = PrepareItem(new SelectableItemViewModel<T>(
                        displayName, 
                        isSelected, 
                        item, 
                        isEnabled, 
                        isHighlighted: false,
                        isBookmarked: isBookmarked,
                        category: GetItemCategoryDelegate?.Invoke(item)));

                    // Adding to Items updates the view, which updates ItemsCount and raises
                    // ItemCollectionChanged.
                    Items.Add(newItemVM);

                    _allCheckToggleCommand?.NotifyCanExecuteChanged();
                }
                finally
                {
                    _isCheckedItemsUpdateDisabled = false;
                }

                // Runs after the suppression flag is cleared, so the new row's initial check is
                // counted.
                UpdateCheckedItems();
                ResetSelectedItems();
                ResetSelectedCells();
            });

            LogUtil.AddLog($"{Items.Count}");
        }

        /// <summary>
        /// Detaching before attaching keeps one subscription even when the same row passes through
        /// here twice.
        /// </summary>
        private SelectableItemViewModel<T> PrepareItem(SelectableItemViewModel<T> item)
        {
            // A check set on the item itself (a check column bound to IsSelected) updates the checked lists too.
            item.IsSelectedChanged -= Item_IsSelectedChanged;
            item.IsSelectedChanged += Item_IsSelectedChanged;
            return item;
        }

        /// <summary>
        /// Runs when a row's IsSelectedChanged is raised. Handlers of ItemCheckedChanged get two
        /// events: first the full checked list from UpdateCheckedItems, then a one-row list with
        /// the changed row. While updates are suppressed, only the second event is raised.
        /// </summary>
        private void Item_IsSelectedChanged(object? sender, EventArgs e) // IsSelectedChanged 호출시점
        {
            UpdateCheckedItems();

            IEnumerable<SelectableItemViewModel<T>>? args = null;
            var selectableItem = (SelectableItemViewModel<T>)sender;

            if (selectableItem is not null)
            {
                args = new List<SelectableItemViewModel<T>> { selectableItem };
                OnItemCheckedChanged(new ItemSelectionChangedEventArgs(args));
            }
        }

        /// <summary>
        /// Rebuilds every piece of derived check state from the filtered view. With 5 rows, 3
        /// visible, 2 of those checked and 1 hidden row checked, CheckedItems holds the 2 visible
        /// ones and CheckedItemsCount is 2.
        /// </summary>
        private void UpdateCheckedItems()
        {
            if (_isCheckedItemsUpdateDisabled) return;

            // CheckedItems is cleared and re-added in full on every call, not patched.
            CheckedItems.Clear();

            // Enumerating the view skips rows hidden by the filter; the query stays deferred and
            // is enumerated again by each statement below.
            var allItems = ItemCollectionView.Cast<SelectableItemViewModel<T>>();

            // 체크된 항목 목록 갱신
            var selectedItems = allItems.Where(i => i.IsSelected);
            foreach (var item in selectedItems)
            {
                CheckedItems.Add(item);
            }

            // Copied into a list so the stored payloads do not change when CheckedItems is cleared
            // on the next recompute. IsAllItemsChecked, set next, is true for an empty view.
            CheckedRawItems = CheckedItems.Select(i => i.Payload).ToList();

            // 모두 체크됨 여부 갱신
            IsAllItemsChecked = allItems.All(i => i.IsSelected);

            // 표시 텍스트 갱신
            var displayNameList = CheckedItems.Select(i => i.DisplayName);
            // Both texts use the same DisplayName sequence; only the flag passed to
            // AggregatedPrint differs.
            CheckedItemsDisplayName = displayNameList?.AggregatedPrint();
            var displayNameListDetail = CheckedItems.Select(i => i.DisplayName);
            CheckedItemsDisplayNameDetail = displayNameListDetail?.AggregatedPrint(true);

            // 선택된 항목 수 갱신
            CheckedItemsCount = CheckedItems.Count();

            // The event carries the live CheckedItems collection, so a handler that keeps the
            // reference sees later recomputes.
            OnItemCheckedChanged(new ItemSelectionChangedEventArgs(CheckedItems));
        }

        /// <summary>
        /// Brings the selected-row state in line with the grid and then raises
        /// ItemSelectionChanged. In Extended mode the parameter must be an IList; otherwise args
        /// stays null and the ItemSelectionChangedEventArgs constructor rejects it.
        /// </summary>
        private void UpdateSelectedItems(object? obj)
        {
            IEnumerable<SelectableItemViewModel<T>>? args = null;

            if (SelectionMode == DataGridSelectionMode.Extended)
            {
                // 다중 선택 모드: 선택된 아이템 리스트 갱신
                if (obj is IList selectedItemsList)
                {
                    // Every element must be a row view model, or Cast throws when the sequence is
                    // enumerated.
                    var selectedItems = selectedItemsList.Cast<SelectableItemViewModel<T>>();

                    // 선택된 아이템 리스트를 갱신
                    SelectedItems.Clear();
                    SelectedItems.AddRange(selectedItems);
                    SelectedItemsDisplayName = SelectedItems.Select(i => i.DisplayName).AggregatedPrint(true);
                    SelectedItemsCount = SelectedItems.Count();

                    args = SelectedItems;
                }
            }
            else
            {
                // Outside Extended mode SelectedItem takes precedence, and the parameter is
                // consulted only when it is null.
                if (SelectedItem is not null)
                {
                    // 단일 선택 모드: 선택된 단일 아이템 업데이트
                    SelectedItemsDisplayName = SelectedItem.DisplayName;
                    SelectedItemsCount = 1;

                    args = new List<SelectableItemViewModel<T>> { SelectedItem };
                }
                else
                {
                    // Covers the case where the command delivers the row itself while SelectedItem
                    // is not yet set.
                    var selectedCell = obj as SelectableItemViewModel<T>;
                    if (selectedCell is not null)
                    {
                        SelectedItemsDisplayName = selectedCell.DisplayName;
                        SelectedItemsCount = 1;

                        args = new List<SelectableItemViewModel<T>> { selectedCell };
                    }
                    else
                    {
                        // 선택된 항목이 없는 경우
                        SelectedItemsDisplayName = "";
                        SelectedItemsCount = 0;

                        // No selection still raises ItemSelectionChanged, with an empty sequence.
                        args = Enumerable.Empty<SelectableItemViewModel<T>>();
                    }
                }
            }

            // 선택된 아이템과 관련된 이벤트 트리거
            OnItemSelectionChanged(new ItemSelectionChangedEventArgs(args));
        }

        /// <summary>
        /// Clearing SelectedItem sets SelectedItemIndex to -1. Outside Extended mode it also calls
        /// UpdateSelectedItems(null), which raises ItemSelectionChanged with an empty list, but
        /// only when a row was selected before.
        /// </summary>
        private void ResetSelectedItems()
        {
            SelectedItems.Clear();
            SelectedItemsCount = SelectedItems.Count();
            SelectedItem = null;
            SelectedItemsDisplayName = "";
        }

        /// <summary>
        /// Removed cells are applied before added cells. Starting from 5 cells, with 2 removed and
        /// 3 added, SelectedCellsCount becomes 6. Parameters of any other type are ignored.
        /// </summary>
        private void UpdateSelectedCells(object? obj)
        {
            if (obj is SelectedCellsChangedEventArgs e)
            {
                foreach (var cell in e.RemovedCells)
                {
                    var column = cell.Column;
                    var item = cell.Item;
                    SelectedCells.Remove(cell);
                }

                foreach (var cell in e.AddedCells)
                {
                    var column = cell.Column;
                    var item = cell.Item;

                    SelectedCells.Add(cell);
                }

                SelectedCellsCount = SelectedCells.Count();


                var selectionMode = SelectionMode;


                // The event carries the live SelectedCells collection, not a copy.
                OnSelectedCellCollectionChanged(new CellSelectionChangedEventArgs(SelectedCells));
            }
        }

        /// <summary>
        /// Clear raises a Reset on SelectedCells, which its handler reports through
        /// SelectedItemCollectionChanged.
        /// </summary>
        private void ResetSelectedCells()
        {
            SelectedCells.Clear();
            SelectedCellsCount = SelectedCells.Count();
        }
        #endregion
        #region Events - Items Loaded & Changed
        /// <summary>
        /// Carries the cells of a cell event; a null sequence is rejected.
        /// </summary>
        public class CellSelectionChangedEventArgs : EventArgs
        {
            public IEnumerable<DataGridCellInfo> Cells { get; }

            public CellSelectionChangedEventArgs(IEnumerable<DataGridCellInfo> cells)
            {
                Cells = cells ?? throw new ArgumentNullException(nameof(cells));
            }
        }

        /// <summary>
        /// Adds the payload of the double-clicked row to the cells of the event.
        /// </summary>
        public class CellDoubleClickEventArgs : CellSelectionChangedEventArgs
        {
            public T RowItem { get; }
           
            public CellDoubleClickEventArgs(T rowItem, IEnumerable<DataGridCellInfo> cells) : base(cells)
            {
                RowItem = rowItem;
            }
        }


        /// <summary>
        /// Raised by LoadData and ClearData inside their dispatcher calls, after the checks are
        /// recomputed; AddItem does not raise it.
        /// </summary>
        public event EventHandler<EventArgs> ItemsLoaded;
        protected virtual void OnItemsLoaded(EventArgs args)
        {
            ItemsLoaded?.Invoke(this, args);
        }

        private System.Delegate[]? _delegateListOfItemsLoaded;
        public System.Delegate[]? DelegateListOfItemsLoaded
        {
            // Each read returns a snapshot of the current ItemsLoaded subscribers, or null when
            // there are none.
            get => _delegateListOfItemsLoaded = ItemsLoaded?.GetInvocationList();
            set => SetProperty(ref _delegateListOfItemsLoaded, value);
        }


        public event EventHandler<NotifyCollectionChangedEventArgs> ItemCollectionChanged;
        protected virtual void OnItemCollectionChanged(NotifyCollectionChangedEventArgs args) // ItemsLoaded 이벤트와 별개로 호출
        {
            // Counts the filtered view, so filtering and removals keep the displayed count in
            // step. For example, 10 rows with 4 passing the filter gives 4.
            ItemsCount = ItemCollectionView.Count; // Collection이 변했을 떄 ItemsCount 표시 동기화 됨(XAML필터, 삭제)

            ItemCollectionChanged?.Invoke(this, args);
        }


        public event EventHandler<NotifyCollectionChangedEventArgs> CheckedItemCollectionChanged;
        /// <summary>
        /// Forwards the change notifications of CheckedItems, including the Reset and Add
        /// notifications of each full rebuild.
        /// </summary>
        protected virtual void OnCheckedItemCollectionChanged(NotifyCollectionChangedEventArgs args) 
        {
            CheckedItemCollectionChanged?.Invoke(this, args);
        }


        public event EventHandler<NotifyCollectionChangedEventArgs> SelectedItemCollectionChanged;
        /// <summary>
        /// Forwards change notifications from both SelectedItems and SelectedCells.
        /// </summary>
        protected virtual void OnSelectedItemCollectionChanged(NotifyCollectionChangedEventArgs args) 
        {
            SelectedItemCollectionChanged?.Invoke(this, args);
        }


        public event EventHandler<CellSelectionChangedEventArgs> SelectedCellCollectionChanged;
        protected virtual void OnSelectedCellCollectionChanged(CellSelectionChangedEventArgs args)
        {
            SelectedCellCollectionChanged?.Invoke(this, args);
        }


        public event EventHandler<CellDoubleClickEventArgs> CellDoubleClick;
        protected virtual void OnCellDoubleClick(CellDoubleClickEventArgs args)
        {
            CellDoubleClick?.Invoke(this, args);
        }


        public event EventHandler<MouseButtonEventArgs> PreviewMouseLeftButtonUpDown;
        protected virtual void OnPreviewMouseLeftButtonUpDown(MouseButtonEventArgs args)
        {
            PreviewMouseLeftButtonUpDown?.Invoke(this, args);
        }




        /// <summary>
        /// A null sequence is rejected. Items may be a live collection such as CheckedItems or
        /// SelectedItems, or a one-row list built for a single change.
        /// </summary>
        public class ItemSelectionChangedEventArgs : EventArgs
        {
            public IEnumerable<SelectableItemViewModel<T>> Items { get; }
            public ItemSelectionChangedEventArgs(IEnumerable<SelectableItemViewModel<T>> items)
            {
                Items = items ?? throw new ArgumentNullException(nameof(items));
            }
        }

        /// <summary>
        /// Raised by UpdateSelectedItems with the rows now selected.
        /// </summary>
        public event EventHandler<ItemSelectionChangedEventArgs> ItemSelectionChanged;
        protected virtual void OnItemSelectionChanged(ItemSelectionChangedEventArgs args) 
        {
            ItemSelectionChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Raised by UpdateCheckedItems with all checked rows, and by Item_IsSelectedChanged with
        /// the single changed row.
        /// </summary>
        public event EventHandler<ItemSelectionChangedEventArgs> ItemCheckedChanged;
        protected virtual void OnItemCheckedChanged(ItemSelectionChangedEventArgs args)
        {
            ItemCheckedChanged?.Invoke(this, args);
        }


        public event EventHandler<BookMarkStatusChangedEventArgs> BookMarkStatusChanged;
        /// <summary>
        /// Raised after a bookmark status has been changed by OnItemBookMarkToggle.
        /// </summary>
        protected virtual void OnBookMarkStatusChanged(BookMarkStatusChangedEventArgs args)
        {
            BookMarkStatusChanged?.Invoke(this, args);
        }


        #endregion
    }
}
