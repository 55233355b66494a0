/*
 * Holds the column list for a column-picker dialog and lets the user search, check and uncheck
 * columns. DataColumnItemList is the source. ItemCollectionView is a grouped, sorted and
 * keyword-filtered view over that list; it is built on first read and refreshed whenever
 * SearchKeyword changes. The all-check command writes through that view, so only rows visible
 * under the current keyword change, while the per-row command flips one item. IsAllItemsChecked is
 * computed from the whole list on each read, and Dispose drops the list and the filter grid
 * reference.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using LocalizationRes = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// [ViewModel] 컬럼선택 - 공용 to GetGridPresentationSettingDataAsync
    /// - 조회필터 등, 컬럼선택 활성화를 위해 사용
    /// </summary>
    public class ColumnSelectorViewModel : DialogViewModel
    {

        /// <summary>
        /// Set from outside; this class only stores it and clears it in Dispose.
        /// </summary>
        private ItemsControlViewModel<object, DataColumnItem>? _dataGridColumnFilterListVM;

        private bool _isColumnSelectButtomVisible = true;
        private bool _isAllCheckable = true;
        private bool _isKeywordSearchEnabled = true;
        private string? _searchKeyword;
        /// <summary>
        /// Written only as a side effect of the IsAllItemsChecked getter.
        /// </summary>
        private bool _isAllItemsChecked;

        private ObservableCollection<DataColumnItem> _dataColumnItemList;
        /// <summary>
        /// Built lazily by ItemCollectionView and kept after that, even if DataColumnItemList is
        /// later replaced with another collection.
        /// </summary>
        private ListCollectionView _itemCollectionView;
        /// <summary>
        /// Dialog height starts at 560 until a caller sets ColumnSelectorHeight.
        /// </summary>
        private double _columnSelectorHeight = 560;

        private RelayCommand<DataColumnItem>? _itemCheckToggleCommand;
        private RelayCommand<bool>? _allCheckToggleCommand;

        // Constructors
        #region ■ ColumnSelectorViewModel(constructor)
        /// <summary>
        /// 생성자
        /// </summary>
        public ColumnSelectorViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "컬럼선택  VM";

            // Null when no parent is given or the parent is not a ViewModelMain.
            MainVM = (parentViewModel as ViewModelMain);

            // Creates an empty list so the view and commands below start from a non-null source.
            if (DataColumnItemList == null)
                DataColumnItemList = new ObservableCollection<DataColumnItem>();
            // Runs on the UI thread and ties the list to _itemsVMLock, so WPF accepts changes made
            // from other threads while that lock is held. A list assigned later through the setter
            // is not registered here.
            this.UiDispatcher.Invoke(() =>
                BindingOperations.EnableCollectionSynchronization(DataColumnItemList, _itemsVMLock));
        }
        #endregion

        /// <summary>
        /// 화면 종류에 맞는 MainVM
        /// </summary>
        public ViewModelMain MainVM { get; init; }


        /// <summary>
        /// 컬럼 필터 & 정렬 & 그룹 지정을 위한 DataGrid VM (1번째 행의 [필터/정렬/그룹 제어] 숨김 상태이며, 2번째 행의 컬럼명 및 열 너비는 원본 DataGrid와 동일하게 유지됨)
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem>? DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set { SetProperty(ref _dataGridColumnFilterListVM, value); }
        }
        /// <summary>
        /// 컬럼선택 버튼 보이기 여부
        /// </summary>
        public bool IsColumnSelectButtomVisible
        {
            get => _isColumnSelectButtomVisible;
            set { SetProperty(ref _isColumnSelectButtomVisible, value); }
        }

        /// <summary>
        /// 전체 [선택] 토글 가능 여부
        /// </summary>
        public bool IsAllCheckable
        {
            get => _isAllCheckable;
            set { SetProperty(ref _isAllCheckable, value); }
        }
        /// <summary>
        /// 키워드 검색 가능 여부
        /// </summary>
        public bool IsKeywordSearchEnabled
        {
            get => _isKeywordSearchEnabled;
            set { SetProperty(ref _isKeywordSearchEnabled, value); }
        }
        public string? SearchKeyword
        {
            get => _searchKeyword;
            set
            {
                SetProperty(ref _searchKeyword, value);
                // Re-runs the filter so the view shows only names containing the new keyword.
                // Reading ItemCollectionView here also builds the view if it does not exist yet.
                ItemCollectionView?.Refresh();
            }
        }
        public bool IsAllItemsChecked
        {
            // Recomputed on every read from the whole list, not only the visible rows. For
            // example, three items with one unchecked give false, and an empty list gives true
            // because All over nothing is true. A null list gives false. No change notification is
            // raised here when items toggle.
            get => _isAllItemsChecked = this.DataColumnItemList?.All(i => i.IsSelected) ?? false;
        }
        public ObservableCollection<DataColumnItem> DataColumnItemList
        {
            get => _dataColumnItemList;
            set { SetProperty(ref _dataColumnItemList, value); }
        }
        public ICollectionView ItemCollectionView
        {
            get
            {
                if (_itemCollectionView == null)
                {
                    // The default view is the one WPF gives every binding on this collection, so
                    // the grouping, sorting and filter added below apply to all of them.
                    _itemCollectionView = CollectionViewSource.GetDefaultView(DataColumnItemList) as ListCollectionView;
                    // Rows are grouped by ColumnGroup and sorted by ColumnName ascending, so
                    // "Address" comes before "Meter" within the same group.
                    _itemCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DataColumnItem.ColumnGroup)));
                    _itemCollectionView?.SortDescriptions.Add(new SortDescription(nameof(DataColumnItem.ColumnName), ListSortDirection.Ascending));
                    _itemCollectionView.Filter = obj =>
                    {
                        if (obj is DataColumnItem item)
                        {
                            // A null, empty or whitespace keyword shows every row.
                            if (string.IsNullOrWhiteSpace(this.SearchKeyword))
                                return true;
                            // Both sides are lowercased, so the match is a case-insensitive
                            // substring test. For example, keyword "Date" matches "InstallDate"
                            // because "installdate" contains "date".
                            var keyword = this.SearchKeyword.ToLower();
                            return item.ColumnName.ToLower().Contains(keyword);
                        }
                        // Objects that are not DataColumnItem are never filtered out.
                        return true;
                    };
                }
                return _itemCollectionView;
            }
        }
        public double ColumnSelectorHeight
        {
            get => _columnSelectorHeight;
            set { SetProperty(ref _columnSelectorHeight, value); }
        }

        /// <summary>
        /// 전체 [선택] 토글
        /// </summary>
        public ICommand AllCheckToggleCommand
        {
            // Created on first read and then cached; CanAllCheckToggle decides whether the command
            // is enabled.
            get => _allCheckToggleCommand
                ??= new RelayCommand<bool>(OnAllCheckToggle, CanAllCheckToggle);
        }
        /// <summary>
        /// 행 우측 [선택] 토글
        /// </summary>
        public ICommand ItemCheckToggleCommand
        {
            get => _itemCheckToggleCommand
                ??= new RelayCommand<DataColumnItem>(OnItemCheckToggle);
        }

        private bool CanAllCheckToggle(bool obj)
        {
            if (!IsAllCheckable)
                return false;

            // With a null list the ?. gives null, and GetValueOrDefault(true) turns that into
            // true, so a null list and an empty list both disable the command.
            if ((this.DataColumnItemList?.IsNullOrEmpty()).GetValueOrDefault(true))
                return false;

            return true;
        }
        private void OnAllCheckToggle(bool obj)
        {
            // Checked again because Execute can be called without CanExecute being consulted
            // first.
            if (!CanAllCheckToggle(obj))
                return;

            // Runs on the UI thread, so the items change before the command returns.
            this.UiDispatcher.Invoke(() =>
            {
                LogUtil.AddLog($"ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);
                // Goes through the filtered view, so only rows that match the current keyword get
                // the new value; hidden rows keep theirs. The view is read on the UI thread.
                foreach (DataColumnItem? item in this.ItemCollectionView)
                    item!.IsSelected = obj;
            });
        }

        private void OnItemCheckToggle(DataColumnItem? item)
        {
            // A null parameter, as from a binding with no row, is ignored.
            if (item == null)
                return;

            item.IsSelected = !item.IsSelected;
        }


        #region ■ OnQuery(with CanQuery)
        /// <summary>
        /// 조회
        /// </summary>
        public virtual bool CanQuery(object? obj)
        {
            return true;
        }
        /// <summary>
        /// 조회
        /// </summary>
        public virtual async void OnQuery(object? obj)
        {
            // An async void method gives its caller no task to observe, so exceptions are caught
            // and logged here.
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO);
                // Input that is not a QueryFilterBaseDtoViewModel ends the query after it has been
                // logged.
                if (!(obj is QueryFilterBaseDtoViewModel vm))
                    return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        // Methods  (조회 관련 공용 함수들)
        #region ■ InitiaizeVM(override)
        public override void InitiaizeVM([CallerMemberName] string? caller = "")
        {
            // Passes the received caller name on explicitly, so the base sees the original caller
            // rather than this method's name.
            base.InitiaizeVM(caller);
        }
        #endregion

        #region ■ LoadAsync(override)
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string? caller = "")
        {
            // Awaited, so this method returns after the base load has finished.
            await base.LoadAsync(loadParam, caller);
        }
        #endregion

        #region ■ Destroyed(override)
        public override void Destroyed()
        {
            base.Destroyed();
        }
        #endregion

        // Disposable
        #region ▶ Dispose(bool disposing) : override
        protected override void Dispose(bool disposing)
        {
            // Clearing happens only while disposedValue is unset; base.Dispose below runs in every
            // case.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Cleared through the properties, so bound views receive change notifications.
                    DataGridColumnFilterListVM = null!;
                    DataColumnItemList = null!;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
