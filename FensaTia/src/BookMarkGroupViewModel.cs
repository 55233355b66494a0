/*
 * Holds one bookmark group: its identity and descriptive fields plus an observable list of
 * IBookMark items, shown to the view through a lazily built collection view that is filtered and
 * sorted. Three lazily created relay commands act on that list. Add and remove accept a single
 * bookmark or a sequence of bookmarks and then recompute ItemsCount. The sorting command replaces
 * the view's sort descriptions and refreshes the view. DeepCopy builds a detached copy with cloned
 * items and drops the cached view and commands so the copy builds its own, Clone forwards to it,
 * and Destroyed disposes the item list.
 */
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;

namespace FensaTia
{
    /// <summary>
    /// Implements ICloneable through DeepCopy, so Clone returns a detached group rather than a
    /// plain memberwise copy.
    /// </summary>
    public class BookMarkGroupViewModel : ServiceBaseViewModel, ICloneable
    {
        private int _userSeqenceID;
        private int _bookmarkGroupID;
        /// <summary>
        /// A fresh key is generated for every constructed instance, but MemberwiseClone in
        /// ShallowCopy and DeepCopy copies this field, so a copy keeps the source group's key.
        /// </summary>
        private string _bookmarkGroupKey = Util.CreateUniqueKeyOnUUID();
        private string _bookmarkGroupName;
        private string _bookmarkGroupColor;
        private string _bookmarkGroupCategory;
        private string _bookmarkGroupDesc;
        private string _bookmarkGroupMemo;
        /// <summary>
        /// ItemsCount follows this list's Count only through the Items setter and the add and
        /// remove handlers; no collection change event updates it here.
        /// </summary>
        private ObservableCollection<IBookMark> _items;
        /// <summary>
        /// Cached on the first read of ItemCollectionView; DeepCopy clears it in the copy.
        /// </summary>
        private ListCollectionView _itemCollectionView;
        private int _itemsCount;
        private int _selectedItemsCount;
        private bool _isItemDeleteEnabled;
        /// <summary>
        /// Each command is created on first access of its property and is bound to this instance's
        /// handlers, which is why DeepCopy clears them in the copy.
        /// </summary>
        private RelayCommand<object> _addBookmarkItemsCommand;
        private RelayCommand<object> _removeBookmarkItemsCommand;
        private RelayCommand<object> _changeSortingBaseCommand;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="bookmarkGroupName">북마크그룹명</param>
        /// <param name="parentViewModel">부모ViewModel</param>
        public BookMarkGroupViewModel(string bookmarkGroupName, ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "북마크 그룹 VM";
            this.BookmarkGroupName = bookmarkGroupName;

            // Starts the group with an empty collection, so ItemsCount is 0 and the commands have
            // a list to work on before any items are assigned.
            if (this.Items == null) this.Items = [];
        }

        /// <summary>
        /// 사용자 일련번호
        /// </summary>
        public int UserSeqenceID
        {
            get => _userSeqenceID;
            set
            {
                SetProperty(ref _userSeqenceID, value);
            }
        }

        /// <summary>
        /// 북마크그룹 아이디
        /// </summary>
        public int BookmarkGroupID
        {
            get => _bookmarkGroupID;
            set
            {
                SetProperty(ref _bookmarkGroupID, value);
            }
        }

        /// <summary>
        /// 북마크그룹 Key
        /// </summary>
        public string BookmarkGroupKey
        {
            get => _bookmarkGroupKey;
            set
            {
                SetProperty(ref _bookmarkGroupKey, value);
            }
        }

        /// <summary>
        /// 북마크그룹이름
        /// </summary>
        public string BookmarkGroupName
        {
            get => _bookmarkGroupName;
            set
            {
                SetProperty(ref _bookmarkGroupName, value);
            }
        }

        /// <summary>
        /// 북마크그룹 색상
        /// </summary>
        public string BookmarkGroupColor
        {
            get => _bookmarkGroupColor;
            set
            {
                SetProperty(ref _bookmarkGroupColor, value);
            }
        }

        /// <summary>
        /// 북마크그룹카테고리
        /// </summary>
        public string BookmarkGroupCategory
        {
            get => _bookmarkGroupCategory;
            set
            {
                SetProperty(ref _bookmarkGroupCategory, value);
            }
        }

        /// <summary>
        /// 북마크그룹설명
        /// </summary>
        public string BookmarkGroupDesc
        {
            get => _bookmarkGroupDesc;
            set
            {
                SetProperty(ref _bookmarkGroupDesc, value);
            }
        }

        /// <summary>
        /// 북마크그룹메모
        /// </summary>
        public string BookmarkGroupMemo
        {
            get => _bookmarkGroupMemo;
            set
            {
                SetProperty(ref _bookmarkGroupMemo, value);
            }
        }

        /// <summary>
        /// 북마크 Items
        /// </summary>
        public ObservableCollection<IBookMark> Items
        {
            get => _items;
            set
            {
                SetProperty(ref _items, value);
                // ItemsCount is recomputed here when the whole collection is replaced; the add and
                // remove commands refresh it after changing the existing collection.
                ItemsCount = _items?.Count ?? 0;
            }
        }

        /// <summary>
        /// 북마크 ItemCollectionView
        /// </summary>
        public ICollectionView ItemCollectionView
        {
            get
            {
                // Built once, from whatever collection Items holds at first access, and then
                // cached; assigning a new Items later does not rebuild the view here.
                if (_itemCollectionView == null)
                {
                    // GetDefaultView returns the shared default view for that collection, so other
                    // bindings to the same collection see the same sort and filter.
                    _itemCollectionView = CollectionViewSource.GetDefaultView(Items) as ListCollectionView;
                    _itemCollectionView?.SortDescriptions.Add(new SortDescription("BookmarkGroupName", ListSortDirection.Ascending));

                    _itemCollectionView.Filter = obj =>
                    {
                        if (obj is IBookMark info)
                        {
                            // The keyword is read from each item rather than from the group; a
                            // null, empty or whitespace keyword keeps the item visible.
                            string srcKeyword = info.BookmarkSearchKeyword;
                            if (string.IsNullOrWhiteSpace(srcKeyword))
                            {
                                return true;
                            }

                            // The match is a case-insensitive substring test made by lowercasing
                            // both sides: keyword "Ab" becomes "ab" and DisplayName "xABc" becomes
                            // "xabc", which contains it, so the item is shown.
                            srcKeyword = srcKeyword.ToLower();

                            return info.DisplayName.ToLower().Contains(srcKeyword);
                        }
                        // Objects that are not IBookMark are never filtered out.
                        return true;
                    };
                }

                return _itemCollectionView;
            }
        }

        /// <summary>
        /// 북마크 항목수
        /// </summary>
        public int ItemsCount
        {
            get => _itemsCount;
            set
            {
                SetProperty(ref _itemsCount, value);
            }
        }

        /// <summary>
        /// 북마크 선택 항목
        /// </summary>
        public List<IBookMark> SelectedItems => Items.Where(i => i.IsChecked).ToList();

        /// <summary>
        ///  북마크 선택 항목수
        /// </summary>
        public int SelectedItemsCount
        {
            get => _selectedItemsCount;
            set
            {
                SetProperty(ref _selectedItemsCount, value);
            }
        }

        /// <summary>
        /// Item 삭제 버튼을 누를수 있는지 여부 true=누를수 있음(활성화), false=비활성화
        /// </summary>
        public bool IsItemDeleteEnabled
        {
            get => _isItemDeleteEnabled;
            set
            {
                SetProperty(ref _isItemDeleteEnabled, value);
            }
        }

        /// <summary>
        /// 북마크 Items 추가 명령
        /// </summary>
        public ICommand AddBookmarkItemsCommand
        {
            get
            {
                // Created on first read and then reused; CanAddBookmarkItems is the CanExecute
                // predicate, so the command is enabled only when the parameter is a bookmark or a
                // bookmark sequence.
                return _addBookmarkItemsCommand ?? (_addBookmarkItemsCommand = new RelayCommand<object>(OnAddBookmarkItems, CanAddBookmarkItems));
            }
        }

        /// <summary>
        /// 북마크 Items 삭제 명령
        /// </summary>
        public ICommand RemoveBookmarkItemsCommand
        {
            get
            {
                return _removeBookmarkItemsCommand ?? (_removeBookmarkItemsCommand = new RelayCommand<object>(OnRemoveBookmarkItems, CanRemoveBookmarkItems));
            }
        }

        /// <summary>
        /// 북마크 Items 정렬기준 변경 명령
        /// </summary>
        public ICommand ChangeSortingBaseCommand
        {
            get
            {
                return _changeSortingBaseCommand ?? (_changeSortingBaseCommand = new RelayCommand<object>(OnChangeSortingBase, CanChangeSortingBase));
            }
        }

        private bool CanAddBookmarkItems(object obj)
        {
            if (obj is IBookMark) { return true; }
            if (obj is IEnumerable<IBookMark>) { return true; }

            return false;
        }

        private async void OnAddBookmarkItems(object obj)
        {
            // Re-checks the parameter because Execute can be called without a prior CanExecute;
            // any other type makes the call a no-op.
            if (!CanAddBookmarkItems(obj)) { return; }

            try
            {
                LogUtil.AddLog($"북마크 항목 추가: obj={obj}");

                if (obj is IBookMark info)
                {
                    // Duplicates are not checked, so adding the same bookmark twice stores it
                    // twice.
                    Items.Add(info);
                }
                else if (obj is IEnumerable<IBookMark> enumInfo)
                {
                    // An empty sequence adds nothing, but ItemsCount is still refreshed below.
                    if (!enumInfo.IsNullOrEmpty()) { Items.AddRange(enumInfo); }
                }
                // Required because ItemsCount is a stored value, not a live view of Items.Count.
                ItemsCount = Items.Count;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // Failures are logged with type, message and stack trace and then rethrown, unlike
                // in the sorting handler, which only logs them.
                throw;
            }
        }

        private bool CanRemoveBookmarkItems(object obj)
        {
            if (obj is IBookMark) { return true; }
            if (obj is IEnumerable<IBookMark>) { return true; }

            return false;
        }

        private async void OnRemoveBookmarkItems(object obj)
        {
            if (!CanRemoveBookmarkItems(obj)) { return; }

            try
            {
                LogUtil.AddLog($"북마크 항목 삭제: obj={obj}");

                if (obj is IBookMark info)
                {
                    // Removes the first matching occurrence; Remove ignores a bookmark that is not
                    // in the list.
                    Items.Remove(info);
                }
                else if (obj is IEnumerable<IBookMark> enumInfo)
                {
                    if (!enumInfo.IsNullOrEmpty()) 
                    {
                        // Snapshots the sequence first, because removing from Items while
                        // enumerating a lazy query over Items, such as a Where on IsChecked, would
                        // invalidate that enumeration.
                        var _items = enumInfo.ToList();
                        foreach(var item in _items) { Items.Remove(item); }
                    }
                }
                ItemsCount = Items.Count;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                throw;
            }
        }

        private bool CanChangeSortingBase(object obj)
        {
            // Always true, so the sorting command is enabled for any parameter, including null.
            return true;
        }

        private async void OnChangeSortingBase(object obj)
        {
            if (!CanChangeSortingBase(obj)) { return; }

            try
            {
                LogUtil.AddLog($"정렬기준 변경: obj={obj}");

                // A string is used directly as the property path: passing "DisplayName" replaces
                // all sorting with a single ascending sort on DisplayName.
                if (obj is string fieldName)
                {
                    ItemCollectionView?.SortDescriptions.Clear();
                    ItemCollectionView?.SortDescriptions.Add(new SortDescription($"{fieldName}", ListSortDirection.Ascending));
                }
                else if (obj is DataColumnType columnType)
                {
                    // Clearing first means each call leaves exactly one sort description, so
                    // successive sorts never stack.
                    ItemCollectionView?.SortDescriptions.Clear();

                    switch (columnType)
                    {
                        case DataColumnType.수용가번호      : ItemCollectionView?.SortDescriptions.Add(new SortDescription($"SuyonggaInfo.SuyonggaNumber", ListSortDirection.Ascending));  break;
                        case DataColumnType.수용가명        : ItemCollectionView?.SortDescriptions.Add(new SortDescription($"SuyonggaInfo.SuyName", ListSortDirection.Ascending));  break;
                        default                            : ItemCollectionView?.SortDescriptions.Add(new SortDescription("", ListSortDirection.Ascending));  break;
                    }
                }
                else if (obj is DataColumnItem di)
                {
                    // Uses the same mapping as the enum branch, taken from the column item's
                    // ColumnType.
                    ItemCollectionView?.SortDescriptions.Clear();

                    switch (di.ColumnType)
                    {
                        case DataColumnType.수용가번호: ItemCollectionView?.SortDescriptions.Add(new SortDescription($"SuyonggaInfo.SuyonggaNumber", ListSortDirection.Ascending)); break;
                        case DataColumnType.수용가명: ItemCollectionView?.SortDescriptions.Add(new SortDescription($"SuyonggaInfo.SuyName", ListSortDirection.Ascending)); break;
                        default: ItemCollectionView?.SortDescriptions.Add(new SortDescription("", ListSortDirection.Ascending)); break;
                    }
                }

                // Re-applies the sort and the filter; a parameter of any other type reaches this
                // call with the existing sort left unchanged.
                ItemCollectionView.Refresh();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed here, so failures do not propagate out of the
                // command.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 문자렬로 표현
        /// </summary>
        public override string ToString()
        {
            // Reports the stored ItemsCount rather than a fresh Items.Count.
            return $"BookmarkGroupId: {this.BookmarkGroupID} / BookmarkGroupName: {this.BookmarkGroupName} / ItemsCount: {this.ItemsCount}";
        }

        public override void Destroyed()
        {
            // Disposes this group's item list before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.Items?.Clear();
                    // Going through the Items setter also resets ItemsCount to 0.
                    this.Items = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// ShallowCopy 복사 (얕은 복사)
        /// </summary>
        protected virtual BookMarkGroupViewModel ShallowCopy()
        {
            // Fields are copied as they are, so the copy shares Items, the cached view and the
            // commands with this instance.
            return (BookMarkGroupViewModel)MemberwiseClone();
        }

        /// <summary>
        /// DeepCopy 복사 (깊은 복사)
        /// </summary>
        public virtual BookMarkGroupViewModel DeepCopy()
        {
            // Starts from a memberwise copy and then replaces each reference that the two
            // instances must not share.
            var entity = (BookMarkGroupViewModel)MemberwiseClone();

            entity.ResetCloneState();
            entity.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            entity.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            var items = new ObservableCollection<IBookMark>();
            if (!Items.IsNullOrEmpty())
            {
                foreach (var item in Items)
                {
                    // An item is cloned when it implements ICloneable and its clone is an
                    // IBookMark; otherwise the same instance is shared between both groups.
                    IBookMark newItem = (item as ICloneable)?.Clone() as IBookMark ?? item;
                    items.Add(newItem);
                }
            }
            // Assigned through the setter so the copy's ItemsCount matches the new list.
            entity.Items = items;


            // The original's cached view wraps the original list, and its commands call the
            // original's handlers; clearing them makes the copy build its own against its own
            // Items on first access.
            entity._itemCollectionView = null;
            entity._addBookmarkItemsCommand = null;
            entity._removeBookmarkItemsCommand = null;
            entity._changeSortingBaseCommand = null;

            return entity;
        }

        public object Clone()
        {
            // Returns the deep copy, so ICloneable callers get items that are cloned wherever they
            // are cloneable.
            return DeepCopy();
        }
    }
}
