using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio
{
    public class InterestGroupManagementViewModel : DialogViewModel
    {
        private ObservableCollection<BookMarkGroupViewModel>? _interestGroupList = null;
        private ListCollectionView? _interestGroupItemCollectionView = null;
        private BookMarkGroupViewModel? _interestGroupSelect = null;
        private int _interestGroupCount = 0;
        private bool _isManagementEnabled = true;
        private bool _isManagementMode = false;
        private string _titleSuffix = Res.common_Select;
        private string _groupItemSectionTitle = Res.common_SuyonggaList;
        private IEnumerable<IBookMark>? _bookmarkItemListToAdd;
        private bool _isBookmarkItemAddPhase;
        private string? _newGroupName = "기본그룹";
        private int _newGroupNameMaxLength = 12;
        private bool _hasUnsavedBookmarkItems = false;
        private ObservableCollection<DataColumnItem>? _sortingColumnList;
        private ListCollectionView? _sortingColumnCollectionView;
        private DataColumnItem? _selectedSortingColumn;
        private string? _searchKeyword;
        private RelayCommand<object>? _groupManagementCommand;
        private RelayCommand<object>? _groupSelectCommand;
        private RelayCommand<object>? _groupAddCommand;
        private RelayCommand<object>? _groupRemoveCommand;
        private RelayCommand<object>? _bookmarkItemAddCommand;
        private RelayCommand<object>? _bookmarkItemRemoveCommand;
        private RelayCommand<object>? _overallBySuyonggaCommand;
        private RelayCommand<object>? _suyonggaSelectionChangedCommand;

        public InterestGroupManagementViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "관심그룹관리  VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            var tmpAddSortingColumnList = new List<DataColumnItem>()
            {
                new DataColumnItem(DataColumnType.수용가명, false, false),
                new DataColumnItem(DataColumnType.주소_도로명, false, false),
            };
            SortingColumnList.AddRange(tmpAddSortingColumnList);
            SelectedSortingColumn = tmpAddSortingColumnList.First();
        }

        #region Properties
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public MenuType FromMenu { get; set; }

        public ObservableCollection<BookMarkGroupViewModel> InterestGroupList
        { 
            get
            {
                if (_interestGroupList == null)
                {
                    _interestGroupList = new QuarelixObservableCollection<BookMarkGroupViewModel>();
                    _interestGroupList.CollectionChanged += (sender, e) =>
                    {
                    };
                }

                return _interestGroupList;
            }
        }

        public ICollectionView InterestGroupItemCollectionView
        {
            get
            {
                if (_interestGroupItemCollectionView == null)
                {
                    // The default view is shared by every binding on InterestGroupList, so the
                    // sort by group name applies wherever the list is shown.
                    _interestGroupItemCollectionView = CollectionViewSource.GetDefaultView(InterestGroupList) as ListCollectionView;
                    _interestGroupItemCollectionView?.SortDescriptions.Add(new SortDescription(nameof(BookMarkGroupViewModel.BookmarkGroupName), ListSortDirection.Ascending));
                    if (_interestGroupItemCollectionView is INotifyCollectionChanged incc)
                    {
                        // New groups get the search filter attached to their item view; the filter
                        // is cleared first so reassigning the same delegate still forces the view
                        // to re-evaluate.
                        incc.CollectionChanged += (sender, e) =>
                        {
                            NotifyCollectionChangedAction action = e.Action;

                            switch (action)
                            {
                                case NotifyCollectionChangedAction.Add:
                                    if (e.NewItems != null)
                                    {
                                        foreach (BookMarkGroupViewModel newItem in e.NewItems)
                                        {
                                            newItem.ItemCollectionView.Filter = null;
                                            newItem.ItemCollectionView.Filter = SearchFilter;
                                        }
                                    }
                                    break;
                                case NotifyCollectionChangedAction.Remove:
                                    if (e.OldItems != null)
                                    {
                                        foreach (BookMarkGroupViewModel oldItem in e.OldItems)
                                        {

                                        }
                                    }
                                    break;
                                case NotifyCollectionChangedAction.Reset:
                                    if (e.NewItems != null)
                                    {
                                        foreach (BookMarkGroupViewModel newItem in e.NewItems)
                                        {

                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }

                            // InterestGroupCount is recomputed on every change, including Clear
                            // and refill during a reload.
                            InterestGroupCount = InterestGroupList.Count();
                        };
                    }
                }

                return _interestGroupItemCollectionView;
            }
        }

        /// <summary>
        /// Items that are not customers, or that have no SuyonggaInfo, always pass. A null name or
        /// address part also counts as a match, since the null-conditional result compared with !=
        /// false is true; for example, keyword "abc" matches a customer whose SuyAddr1 is null.
        /// </summary>
        private bool SearchFilter(object obj)
        {
            if (obj is SuyonggaTotalInfoDtoViewModel item)
            {
                var filterStr = SearchKeyword;
                if(string.IsNullOrWhiteSpace(filterStr))
                {
                    return true;
                }

                // Matching is case-insensitive by lowering both the keyword and each field.
                filterStr = filterStr.ToLower();
                if (item.SuyonggaInfo == null)
                {
                    return true;
                }

                if (item.SuyonggaInfo.SuyonggaTitle?.ToLower().Contains(filterStr) != false)
                {
                    return true;
                }
                if (item.SuyonggaInfo.SuyAddr1?.ToLower().Contains(filterStr) != false)
                {
                    return true;
                }
                return item.SuyonggaInfo.SuyAddr2?.ToLower().Contains(filterStr) != false;
            }

            return true;
        }

        public BookMarkGroupViewModel? InterestGroupSelect
        {
            get => _interestGroupSelect;
            set
            {
                // The section title is left as it was when the selection becomes null.
                SetProperty(ref _interestGroupSelect, value);

                if (_interestGroupSelect != null)
                {
                    GroupItemSectionTitle = $"'{_interestGroupSelect.BookmarkGroupName}' {Res.common_SuyonggaList}";
                }
            }
        }

        public int InterestGroupCount
        {
            get => _interestGroupCount;
            set => SetProperty(ref _interestGroupCount, value);
        }

        public bool IsManagementEnabled
        {
            get => _isManagementEnabled;
            set => SetProperty(ref _isManagementEnabled, value);
        }

        public bool IsManagementMode
        {
            get => _isManagementMode;
            set
            {
                if (SetProperty(ref _isManagementMode, value))
                {
                    if (_isManagementMode == true)
                    {
                        TitleSuffix = Res.common_Management;
                    }
                    else
                    {
                        TitleSuffix = Res.common_Select;
                    }
                }
            }
        }

        public string TitleSuffix
        {
            get => _titleSuffix;
            set => SetProperty(ref _titleSuffix, value);
        }

        public string GroupItemSectionTitle
        {
            get => _groupItemSectionTitle;
            set => SetProperty(ref _groupItemSectionTitle, value);
        }

        public IEnumerable<IBookMark>? BookmarkItemListToAdd
        {
            get => _bookmarkItemListToAdd;
            set
            {
                if (SetProperty(ref _bookmarkItemListToAdd, value))
                {
                    // Setting the list to null or empty ends the add phase; any non-empty list
                    // starts it.
                    if (_bookmarkItemListToAdd.IsNullOrEmpty() == true)
                    {
                        IsBookmarkItemAddPhase = false;
                    }
                    else
                    {
                        IsBookmarkItemAddPhase = true;
                    }
                }
            }
        }

        public bool IsBookmarkItemAddPhase
        {
            get => _isBookmarkItemAddPhase;
            set => SetProperty(ref _isBookmarkItemAddPhase, value);
        }

        /// <summary>
        /// Counts items marked INSERT or DELETE across all groups; recomputed on each read, so it
        /// raises no change notification of its own.
        /// </summary>
        public bool HasUnsavedBookmarkItems
        {
            get
            {
                var itemList = InterestGroupList.SelectMany(i => i.Items);
                _hasUnsavedBookmarkItems = itemList.Any(i => i.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                return _hasUnsavedBookmarkItems;
            }
        }

        public int UnsavedBookmarkItemsCount
        {
            get
            {
                var itemList = InterestGroupList.SelectMany(i => i.Items);
                return itemList.Where(i => i.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)).Count();
            }
        }

        public string? NewGroupName
        {
            get => _newGroupName;
            set => SetProperty(ref _newGroupName, value);
        }

        /// <summary>
        /// The attribute sits on an int property, so it has no effect on the 12-character limit the
        /// value carries.
        /// </summary>
        [MaxLength(12)]
        public int NewGroupNameMaxLength
        {
            get => _newGroupNameMaxLength;
            set => SetProperty(ref _newGroupNameMaxLength, value);
        }

        public ObservableCollection<DataColumnItem> SortingColumnList
        {
            get
            {
                if (_sortingColumnList == null)
                {
                    _sortingColumnList = new ObservableCollection<DataColumnItem>();
                }

                return _sortingColumnList;
            }
        }

        public ICollectionView SortingColumnCollectionView
        {
            get
            {
                if (_sortingColumnCollectionView == null)
                {
                    _sortingColumnCollectionView = CollectionViewSource.GetDefaultView(SortingColumnList) as ListCollectionView;
                    // Sorting columns are grouped by ColumnGroup in the view.
                    _sortingColumnCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DataColumnItem.ColumnGroup)));
                }

                return _sortingColumnCollectionView;
            }
        }

        public DataColumnItem? SelectedSortingColumn
        {
            get => _selectedSortingColumn;
            set
            {
                if (SetProperty(ref _selectedSortingColumn, value))
                {
                    // Changing the sort column re-sorts only the currently selected group; other
                    // groups keep their own sort until selected and changed again.
                    InterestGroupSelect?.ChangeSortingBaseCommand.Execute(_selectedSortingColumn);
                }
            }
        }

        public string? SearchKeyword
        {
            get => _searchKeyword;
            set
            {
                // The keyword is read live by SearchFilter, so only the selected group's view is
                // refreshed; other groups pick it up on their next refresh.
                if (SetProperty(ref _searchKeyword, value))
                {
                    if (InterestGroupSelect != null)
                    {
                        InterestGroupSelect.ItemCollectionView.Refresh();
                    }
                }
            }
        }

        public ICommand GroupManagementCommand
        {
            get => _groupManagementCommand ??= new RelayCommand<object>(OnGroupManagement, CanGroupManagement);
        }

        public ICommand GroupSelectCommand
        {
            get => _groupSelectCommand ??= new RelayCommand<object>(OnGroupSelect, CanGroupSelect);
        }

        public ICommand GroupAddCommand
        {
            get => _groupAddCommand ??= new RelayCommand<object>(OnGroupAdd, CanGroupAdd);
        }

        public ICommand GroupRemoveCommand
        {
            get => _groupRemoveCommand ??= new RelayCommand<object>(OnGroupRemove, CanGroupRemove);
        }

        public ICommand BookmarkItemAddCommand
        {
            get => _bookmarkItemAddCommand ??= new RelayCommand<object>(OnBookmarkItemAdd, CanBookmarkItemAdd);
        }

        public ICommand BookmarkItemRemoveCommand
        {
            get => _bookmarkItemRemoveCommand ??= new RelayCommand<object>(OnBookmarkItemRemove, CanBookmarkItemRemove);
        }

        public ICommand OverallBySuyonggaCommand
        {
            get => _overallBySuyonggaCommand ??= new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga);
        }

        public ICommand SuyonggaSelectionChangedCommand
        {
            get => _suyonggaSelectionChangedCommand ??= new RelayCommand<object>(OnSuyonggaSelectionChanged, CanSuyonggaSelectionChanged);
        }
        #endregion

        #region Command Methods
        private bool CanGroupManagement(object obj)
        {
            if(IsManagementEnabled)
            {
                return true;
            }

            return false;
        }

        private async void OnGroupManagement(object obj)
        {
            if (CanGroupManagement(obj) == false)
                return;

            try
            {
                LogUtil.AddLog("그룹관리", LogType.INFO);

                // Switching mode with unsaved INSERT or DELETE marks asks first; any answer other
                // than Yes or OK leaves the mode unchanged.
                if (HasUnsavedBookmarkItems)
                {
                    var allItems = InterestGroupList;
                    var tmpMsg = $"{Res.common_IgnoreSaveIsDirtyAsk} ({UnsavedBookmarkItemsCount} {Res.common_Item}){Environment.NewLine}- ";

                    var result = DialogManager.Confirm(Overlay, tmpMsg);
                    if (result != DialogReturnType.YES && result != DialogReturnType.OK)
                    {
                        return;
                    }
                }

                IsManagementMode = !IsManagementMode;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanGroupSelect(object obj)
        {
            // Selecting a group is only possible while customers are waiting to be added.
            if (BookmarkItemListToAdd.IsNullOrEmpty() == true)
            {
                return false;
            }

            if (obj is BookMarkGroupViewModel gVM)
            {
                return true;
            }

            return false;
        }

        private async void OnGroupSelect(object obj)
        {
            if (CanGroupSelect(obj) == false)
                return;

            try
            {
                LogUtil.AddLog("그룹적용/선택", LogType.INFO);

                if (obj is BookMarkGroupViewModel bookmarkGroup)
                {
                    if (IsBookmarkItemAddPhase)
                    {
                        var action = new Func<IProgress<string>, Task>(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                            // The pending customers are saved into the clicked group passed as
                            // obj, and without a popup so the failure is shown once by the Alert
                            // below.
                            var result = await SaveInterestGroupItem(BookmarkItemListToAdd, bookmarkGroup, showPopup: false).ConfigureAwait(true);
                            if (result != null && result.IsSuccess)
                            {
                                if (FromMenu != MenuType.NONE)
                                {
                                    // Only the menu that opened this dialog is asked to reload;
                                    // NONE means no page is notified.
                                    var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { FromMenu }.Distinct().ToList(), MenuType.관심그룹);
                                    MessagingService.SendMessage(msg);
                                }
                            }
                            else
                            {
                                DialogManager.Alert(Overlay, result.Reason);
                            }
                        });

                        // Fire-and-forget: the handler returns before the save finishes.
                        _ = RunActionInProgressAsync(action, Res.common_BookmarkSuyongga);
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanGroupAdd(object obj)
        {
            if (obj is string groupNameToAdd)
            {
                if (string.IsNullOrWhiteSpace(groupNameToAdd) == false)
                {
                    return true;
                }
            }

            return false;
        }

        private async void OnGroupAdd(object obj)
        {
            if (CanGroupAdd(obj) == false)
                return;

            try
            {
                LogUtil.AddLog($"그룹추가: obj={obj}", LogType.INFO);

                if (obj is string groupNameToAdd)
                {
                    if (string.IsNullOrWhiteSpace(groupNameToAdd))
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_EmptyValue}");
                        return;
                    }
                    else
                    {
                        // Group names are compared case-insensitively, so "Home" and "home" count
                        // as the same name.
                        if (InterestGroupList.Any(i => i.BookmarkGroupName.ToLower() == groupNameToAdd.ToLower()))
                        {
                            DialogManager.Alert(Overlay, $"{Res.common_EqualNameExists}");
                            return;
                        }
                    }

                    // LogStr collects errors from the whole operation; it is reset so an empty
                    // value afterwards means every step succeeded.
                    LogStr = null;

                    var userSeqId = UserInfo.UserSeqId;
                    var newBookmarkGroup = new BookMarkGroupViewModel(groupNameToAdd)
                    {
                        UserSeqenceID = userSeqId,
                    };
                    // Audit fields are filled from the current user before the confirm prompt;
                    // cancelling discards the new group.
                    newBookmarkGroup.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, DateTime.Now, UserInfo);

                    var bookmarkGroupName = newBookmarkGroup.BookmarkGroupName;
                    var initMsg = $"{bookmarkGroupName} 을 {Res.common_AddAsk}";
                    var result = DialogManager.Confirm(Overlay, initMsg);
                    if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                    {
                        var bookmarkGroupList = new List<BookMarkGroupViewModel>()
                        {
                            newBookmarkGroup,
                        };

                        LogUtil.AddLog("Add Item: " + bookmarkGroupName, LogType.INFO);
                        await Overlay.RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                            if (bookmarkGroupList.IsNullOrEmpty() == false)
                            {
                                var ret1 = await MainVM.FundamentalDataSaveInterestGroup(bookmarkGroupList, SetType.INSERT);
                                var qr1 = ret1.QueryResult;
                                if (qr1.IsSuccess)
                                {
                                    var successList = ret1.ResultData.SuccessList;
                                    var failList = ret1.ResultData.FailList;
                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);
                                    if (failList.Any())
                                    {
                                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 관심그룹 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                    }
                                }
                                else
                                {
                                    var tmpRsn = ret1.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = $"{tmpRsn}{Environment.NewLine}- {qr1.ResultCode}({Res.common_ErrorCode}: {qr1.ResultErrorCodeDisplay}){Environment.NewLine}- {qr1.Reason}";
                                    }
                                    else
                                    {
                                        LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}{Environment.NewLine}- {qr1.ResultCode}({Res.common_ErrorCode}: {qr1.ResultErrorCodeDisplay}){Environment.NewLine}- {qr1.Reason}";
                                    }
                                }
                            }
                            else
                            {
                                var tmpRsn = $"bookmarkGroupList.Cast<BookMarkGroupViewModel>() FAILED";
                                if (string.IsNullOrWhiteSpace(LogStr))
                                {
                                    LogStr = $"{tmpRsn}";
                                }
                                else
                                {
                                    LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                                }
                            }

                            // The groups and all their items are reloaded only when the insert
                            // succeeded, so the new group's server-assigned id reaches the list.
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                // 추가한 그룹 리로딩
                                var ret2 = await QueryInterestGroup(userSeqId);
                                if (ret2.IsSuccess)
                                {
                                    // 그룹아이템 리로딩
                                    if (InterestGroupList.IsNullOrEmpty() == false)
                                    {
                                        foreach (var inItem in InterestGroupList)
                                        {
                                            var ret3 = await QueryInterestGroupItem(userSeqId, inItem);
                                            if (ret3.IsSuccess == false)
                                            {
                                                var tmpRsn = ret3.Reason;
                                                if (string.IsNullOrWhiteSpace(LogStr))
                                                {
                                                    LogStr = $"{tmpRsn}";
                                                }
                                                else
                                                {
                                                    LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    var tmpRsn = ret2.Reason;
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = $"{tmpRsn}";
                                    }
                                    else
                                    {
                                        LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                                    }
                                }
                            }
                        }, Res.common_OnQuery);

                        if (string.IsNullOrWhiteSpace(LogStr) == false)
                        {
                            LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                            DialogManager.Alert(Overlay, LogStr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanGroupRemove(object obj)
        {
            if (obj is BookMarkGroupViewModel gVM)
            {
                return true;
            }

            return false;
        }

        private async void OnGroupRemove(object obj)
        {
            if (CanGroupRemove(obj) == false)
                return;

            try
            {
                LogUtil.AddLog($"그룹삭제: obj={obj}", LogType.INFO);

                if (obj is BookMarkGroupViewModel bookmarkGroup)
                {
                    LogStr = null;

                    var bookmarkGroupName = bookmarkGroup.BookmarkGroupName;
                    // A group that still holds customers cannot be deleted; its items must be
                    // removed first.
                    if(bookmarkGroup.ItemsCount > 0)
                    {
                        var cannotRemoveMsg = $"{Res.common_CanNotRemove}{Environment.NewLine}{bookmarkGroup.ItemsCount}개의 수용가가 등록되어 있습니다. 그룹을 삭제하려면 등록된 수용가를 먼저 삭제하세요.";
                        DialogManager.Alert(Overlay, cannotRemoveMsg);
                        return;
                    }

                    var initMsg = $"{bookmarkGroupName}을 {Res.common_DeleteAsk}";
                    var result = DialogManager.Confirm(Overlay, initMsg);
                    if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                    {
                        var bookmarkGroupList = new List<BookMarkGroupViewModel>()
                        {
                            bookmarkGroup,
                        };

                        LogUtil.AddLog("Remove Item: " + bookmarkGroupName, LogType.INFO);
                        await Overlay.RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                            var userSeqId = UserInfo.UserSeqId;
                            if (bookmarkGroupList.IsNullOrEmpty() == false)
                            {
                                var ret1 = await MainVM.FundamentalDataSaveInterestGroup(bookmarkGroupList, SetType.DELETE).ConfigureAwait(true);
                                var qr1 = ret1.QueryResult;
                                if (qr1.IsSuccess)
                                {
                                    var successList = ret1.ResultData.SuccessList;
                                    var failList = ret1.ResultData.FailList;
                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);
                                    if (failList.Any())
                                    {
                                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 관심그룹 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                    }
                                }
                                else
                                {
                                    var tmpRsn = ret1.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = $"{tmpRsn}{Environment.NewLine}- {qr1.ResultCode}({Res.common_ErrorCode}: {qr1.ResultErrorCodeDisplay}){Environment.NewLine}- {qr1.Reason}";
                                    }
                                    else
                                    {
                                        LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}{Environment.NewLine}- {qr1.ResultCode}({Res.common_ErrorCode}: {qr1.ResultErrorCodeDisplay}){Environment.NewLine}- {qr1.Reason}";
                                    }
                                }
                            }
                            else
                            {
                                var tmpRsn = $"bookmarkGroupList.Cast<BookMarkGroupViewModel>() FAILED";
                                if (string.IsNullOrWhiteSpace(LogStr))
                                {
                                    LogStr = $"{tmpRsn}";
                                }
                                else
                                {
                                    LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                                }
                            }

                            // After deletion the full list is reloaded so the removed group
                            // disappears and InterestGroupCount updates.
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                // 수정할 때는 재쿼리
                                var ret2 = await QueryInterestGroup(userSeqId);
                                if (ret2.IsSuccess)
                                {
                                    // 그룹아이템 리로딩
                                    if (InterestGroupList.IsNullOrEmpty() == false)
                                    {
                                        foreach (var inItem in InterestGroupList)
                                        {
                                            var ret3 = await QueryInterestGroupItem(userSeqId, inItem);
                                            if (ret3.IsSuccess == false)
                                            {
                                                var tmpRsn = ret3.Reason;
                                                if (string.IsNullOrWhiteSpace(LogStr))
                                                {
                                                    LogStr = $"{tmpRsn}";
                                                }
                                                else
                                                {
                                                    LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    var tmpRsn = ret2.Reason;
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = $"{tmpRsn}";
                                    }
                                    else
                                    {
                                        LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                                    }
                                }
                            }
                        }, Res.common_OnQuery);

                        if (string.IsNullOrWhiteSpace(LogStr) == false)
                        {
                            LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                            DialogManager.Alert(Overlay, LogStr);
                        }
                        else
                        {
                            // The removal event is raised only when deletion and reload both
                            // succeeded.
                            OnDataItemRemoved(new DataItemRemovedEventArgs(true, 1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanBookmarkItemAdd(object obj)
        {
            if (InterestGroupSelect == null)
            {
                return false;
            }

            if (obj is IBookMark instance)
            {
                return true;
            }
            else if (obj is IEnumerable<IBookMark> itemList)
            {
                if (itemList.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            return false;
        }

        private async void OnBookmarkItemAdd(object obj)
        {
            if (CanBookmarkItemAdd(obj) == false)
                return;

            try
            {
                LogStr = null;

                var itemName = null as string;

                if (obj is IBookMark itemInstance)
                {
                    itemName = itemInstance.DisplayName;
                    LogUtil.AddLog("Add Item: " + itemName, LogType.INFO);
                    // Adding only marks items in the selected group through its command; nothing
                    // is sent to the server until a save.
                    InterestGroupSelect.AddBookmarkItemsCommand.Execute(itemInstance);
                }
                else if (obj is IEnumerable<IBookMark> itemList)
                {
                    if (itemList.IsNullOrEmpty() == false)
                    {
                        itemName = itemList.Select(i => i.DisplayName).AggregatedPrint(printAll: true);
                        LogUtil.AddLog("Add Item: " + itemName, LogType.INFO);
                        InterestGroupSelect.AddBookmarkItemsCommand.Execute(itemList);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the pending list is dropped, which also ends the add phase.
                BookmarkItemListToAdd = null;
                IsBookmarkItemAddPhase = false;
                LogStr = $"{Res.common_Add} {Res.common_Fail}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        private bool CanBookmarkItemRemove(object obj)
        {
            if (InterestGroupSelect == null)
            {
                return false;
            }

            return true;
        }

        private async void OnBookmarkItemRemove(object obj)
        {
            if (CanBookmarkItemRemove(obj) == false)
                return;

            // InterestGroupSelect is dereferenced here before the null check below, so that check
            // does not cover this line.
            var originCollection = InterestGroupSelect.SelectedItems;
            if (InterestGroupSelect != null)
            {
                LogStr = null;

                if (InterestGroupSelect.SelectedItems.IsNullOrEmpty() == true)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                var bookmarkItemList = InterestGroupSelect.SelectedItems;
                var userSeqId = UserInfo.UserSeqId;

                var itemName = bookmarkItemList.Select(i => i.DisplayName).AggregatedPrint(false);
                var initMsg = $"'{InterestGroupSelect.BookmarkGroupName}'에서 {Res.common_DeleteAsk}{Environment.NewLine}- {itemName}";

                var result = DialogManager.Confirm(Overlay, initMsg);
                if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                {
                    LogUtil.AddLog("Remove Item: " + itemName, LogType.INFO);
                    await Overlay.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                        // Only customer items are deleted; if none of the selection are customers,
                        // the operation records an error instead.
                        var bookmarkItemListAsSuyongga = bookmarkItemList.OfType<SuyonggaTotalInfoDtoViewModel>();
                        if (bookmarkItemListAsSuyongga.IsNullOrEmpty() == false)
                        {
                            var ret = await MainVM.FundamentalDataSaveInterestGroupItem(bookmarkItemListAsSuyongga, SetType.DELETE).ConfigureAwait(true);
                            var qr = ret.QueryResult;
                            if (qr.IsSuccess)
                            {
                                var successList = ret.ResultData.SuccessList;
                                var failList = ret.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);
                                if (failList.Any())
                                {
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                }

                                if (FromMenu != MenuType.NONE)
                                {
                                    var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { FromMenu }.Distinct().ToList(), MenuType.관심그룹);
                                    MessagingService.SendMessage(msg);
                                }
                            }
                            else
                            {
                                var tmpRsn = ret.ErrorLog;
                                if (string.IsNullOrWhiteSpace(LogStr))
                                {
                                    LogStr = $"{tmpRsn}{Environment.NewLine}- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay}){Environment.NewLine}- {qr.Reason}";
                                }
                                else
                                {
                                    LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}{Environment.NewLine}- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay}){Environment.NewLine}- {qr.Reason}";
                                }
                            }
                        }
                        else
                        {
                            var tmpRsn = $"bookmarkItemList.Cast<SuyonggaInfoDtoViewModel>() FAILED";
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                LogStr = $"{tmpRsn}";
                            }
                            else
                            {
                                LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                            }
                        }

                        // Outside management mode the selected group is not re-queried after
                        // deletion, so its Items keep the removed rows until the next reload.
                        if (IsManagementMode == true)
                        {
                            // 수정할 때는 재쿼리
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                var ret2 = await QueryInterestGroupItem(userSeqId, InterestGroupSelect);
                                if (ret2.IsSuccess == false)
                                {
                                    var tmpRsn = ret2.Reason;
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = $"{tmpRsn}";
                                    }
                                    else
                                    {
                                        LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                                    }
                                }
                            }
                        }
                    }, Res.common_OnQuery);

                    // The removal event is raised even when the deletion failed; the error alert
                    // follows it.
                    OnDataItemRemoved(new DataItemRemovedEventArgs(true, 1));

                    if (string.IsNullOrWhiteSpace(LogStr) == false)
                    {
                        LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                        DialogManager.Alert(Overlay, LogStr);
                    }
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }

        private bool CanOverallBySuyongga(object obj)
        {
            if (InterestGroupSelect == null)
            {
                return false;
            }

            return true;
        }

        private async void OnOverallBySuyongga(object obj)
        {
            if (CanOverallBySuyongga(obj) == false)
                return;

            if (InterestGroupSelect != null)
            {
                if (InterestGroupSelect.SelectedItems.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                // The summary opens for exactly one selected customer; the other customers
                // currently visible through the filter are passed along with it.
                if (InterestGroupSelect.SelectedItems.Count() > 1)
                {
                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                // ItemCollectionView respects the search filter and sort, so the summary receives
                // only the visible customers in their displayed order.
                var suyonggaTotalInfoDtoList = InterestGroupSelect.ItemCollectionView.OfType<SuyonggaTotalInfoDtoViewModel>().ToList();
                var selectedSuyonggaInfo = InterestGroupSelect.SelectedItems.OfType<SuyonggaTotalInfoDtoViewModel>().ToList().FirstOrDefault();

                var param = new OverallBySuyonggaQueryParameterDtoViewModel()
                {
                    SuyonggaTotalInfoList = suyonggaTotalInfoDtoList,
                    SelectedSuyonggaInfo = selectedSuyonggaInfo,
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보, caller: nameof(OnOverallBySuyongga), loadParam: param);
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }

        private bool CanSuyonggaSelectionChanged(object obj)
        {
            return true;
        }

        private async void OnSuyonggaSelectionChanged(object obj)
        {
            if (CanSuyonggaSelectionChanged(obj) == false)
                return;

            if ((obj is BookMarkGroupViewModel bookmarkGroup))
            {
                var itemList = bookmarkGroup.SelectedItems;
                bookmarkGroup.SelectedItemsCount = itemList.Count();
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        #endregion

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            var userSeqId = UserInfo.UserSeqId;

            var action = new Func<IProgress<string>, Task>(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                progress?.Report("조회 시작");

                var ret1 = await QueryInterestGroup(userSeqId);
                if (ret1.IsSuccess)
                {
                    // 그룹아이템 리로딩
                    if (InterestGroupList.IsNullOrEmpty() == false)
                    {
                        foreach (var inItem in InterestGroupList)
                        {
                            // A failed item query for one group is recorded and the loop continues
                            // with the remaining groups.
                            ret1 = await QueryInterestGroupItem(userSeqId, inItem);
                            if (ret1.IsSuccess == false)
                            {
                                var tmpRsn = ret1.Reason;
                                if (string.IsNullOrWhiteSpace(LogStr))
                                {
                                    LogStr = $"{tmpRsn}";
                                }
                                else
                                {
                                    LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                                }
                            }
                        }
                    }
                }
                else
                {
                    var tmpRsn = ret1.Reason;
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{tmpRsn}";
                    }
                    else
                    {
                        LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{tmpRsn}";
                    }
                }

                progress?.Report("조회 종료");
            });

            await RunActionInProgressAsync(action, Res.common_OnQuery);

            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
				LogUtil.AddLog($"{LogStr}", LogType.ERROR);
				DialogManager.Alert(Overlay, LogStr);
            }
            else
            {
                // With no groups the user is told to create one, and any incoming customers are
                // not queued for adding.
                if (InterestGroupList.IsNullOrEmpty())
                {
                    LogStr = $"{Res.common_NoInterestGroup}{Environment.NewLine}{Res.common_AddNewRequest}";
					LogUtil.AddLog($"{LogStr}", LogType.WARN);
					DialogManager.Alert(Overlay, LogStr);
                    return;
                }

                // 조회용 파라메터를 재파싱하여 SuyonggaTotalInfoDtoViewModel 리스트로 만들고 BookmarkItemListToAdd로 전달
                var rawBookmarkItemList = loadParam as IEnumerable<IBookMark>;
                if (rawBookmarkItemList != null)
                {
                    var bookmarkItemListAsSuyongga = rawBookmarkItemList.OfType<SuyonggaTotalInfoDtoViewModel>();
                    // Incoming customers take the current user's sequence id and copy their
                    // bookmark state from SuyonggaInfo, so the INSERT or DELETE filtering in
                    // SaveInterestGroupItem sees the state carried by the nested info.
                    foreach(var jo in bookmarkItemListAsSuyongga)
                    {
                        jo.UserSeqenceID = userSeqId;
                        jo.IsBookmarked = jo.SuyonggaInfo.IsBookmarked;
                        jo.BookMarkStat = jo.SuyonggaInfo.BookMarkStat;
                    }
                    // The list is a lazy OfType query over loadParam, so it reflects the source
                    // collection each time it is enumerated.
                    BookmarkItemListToAdd = bookmarkItemListAsSuyongga;

                    if (InterestGroupSelect == null)
                    {
                        LogStr = $"관심그룹을 선택하세요!";
						LogUtil.AddLog($"{LogStr}", LogType.WARN);
						Overlay.ToastAsync($"{LogStr}");
                    }
                }
            }
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            // Resetting on close returns the dialog to select mode with no search, no pending
            // customers and no new group name for the next opening.
            IsManagementMode = false;
            SearchKeyword = null;
            BookmarkItemListToAdd = null;
            NewGroupName = null;

            base.OnCloseRequested();
        }

        #region Core Logics

        private async Task<RunResult> QueryInterestGroup(int userSeqId)
        {
            string? errorLog = null;

            var ret = await MainVM.FundamentalDataQueryInterestGroup(userSeqId);
            var qr = ret.QueryResult;
            if (qr.IsSuccess)
            {
                var fResultData = ret.ResultData;
                // The result is materialized once here so the emptiness check and AddRange below
                // do not enumerate the source twice.
                fResultData = fResultData.ToList();// IEnumerable를 list처럼 실체화를 한 번 해주기 위해 Cast하기
                // An empty server result leaves the previous groups in the list untouched and
                // still counts as success, so a stale list can survive a query that returns
                // nothing.
                if (fResultData.IsNullOrEmpty())
                {
                    LogUtil.AddLog($"InterestGroup is EMPTY", LogType.WARN);
                }
                else
                {
                    // MainWindow와 공유해야 하므로 Clear() 후 AddRange() 해준다. (새 객체를 할당하지 말 것)
                    InterestGroupList.Clear();
                    InterestGroupList.AddRange(fResultData);
                    MainVM.InterestGroupList = InterestGroupList;
                }

                return new RunResult(true, errorLog);
            }
            else
            {
                // 그룹 목록 조회에 실패하면 (통신 장애이므로) 상위 이벤트 중단!
                errorLog = $"{ret.ErrorLog}{Environment.NewLine}- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay}){Environment.NewLine}- {qr.Reason}";
                // A failed group query returns false, and every caller then skips the per-group
                // item reload, so no item query runs against an out-of-date group list.
                return new RunResult(false, errorLog);
            }
        }

        private async Task<RunResult> QueryInterestGroupItem(int userSeqId, BookMarkGroupViewModel? bookmarkGroup)
        {
            string? errorLog = null;

            // A null group is queried with id 0; on success the Items access below dereferences
            // the group, so callers pass a non-null group.
            var bookmarkGroupId = 0;
            if (bookmarkGroup != null)
            {
                bookmarkGroupId = bookmarkGroup.BookmarkGroupID;
            }

            var ret = await MainVM.FundamentalDataQueryInterestGroupItem(userSeqId, bookmarkGroupId).ConfigureAwait(true);
            var qr = ret.QueryResult;
            if (qr.IsSuccess)
            {
                var fResultData = ret.ResultData;
                if (fResultData == null)
                {
                    throw new NullReferenceException(nameof(ret.ResultData));
                }

                // Invalid rows are reported but still loaded, so the alert does not stop the
                // reload.
                if (fResultData.Any(i => i.IsContentValid == false))
                {
                    LogUtil.AddLog("HasInvalidData", LogType.ERROR);
					DialogManager.Alert(Overlay, "HasInvalidData");
                }

                // The group's Items are replaced wholesale, so any local INSERT or DELETE marks on
                // them are dropped by the reload; HasUnsavedBookmarkItems reads false afterwards.
                bookmarkGroup.Items.Clear();
                bookmarkGroup.Items.AddRange(fResultData);
                // ItemsCount is set from the fresh result; OnGroupRemove relies on it to refuse
                // deleting a group that still holds customers.
                bookmarkGroup.ItemsCount = fResultData.Count();

                return new RunResult(true, errorLog);
            }
            else
            {
                // 특정 그룹의 아이템 목록 조회에 실패하면 (통신 장애이므로) 상위 이벤트 중단!
                errorLog = $"{ret.ErrorLog}{Environment.NewLine}- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay}){Environment.NewLine}- {qr.Reason}";
                return new RunResult(false, errorLog);
            }
        }

        /// <summary>
        /// Saves the pending INSERT items first and the DELETE items second, then optionally
        /// reloads the selected group; errors from each step are joined with a separator line so
        /// one failure does not hide another. Only success clears BookmarkItemListToAdd.
        /// </summary>
        public async Task<RunResult> SaveInterestGroupItem(IEnumerable<IBookMark> targetItemList, BookMarkGroupViewModel? targetInterestGroup, bool forInterestGroupList = false, bool reloadLater = true, bool showPopup = true)
        {
            string? errorLog = null;

            // An empty or null list and a null group are caller errors and throw rather than
            // returning a failed result.
            if (targetItemList.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(targetItemList));
            }

            if (targetInterestGroup == null)
            {
                throw new ArgumentNullException(nameof(targetInterestGroup));
            }

            IEnumerable<IBookMark>? forSaveBookmarkedTargetItemList = null;
            var nowKst = DateTime.Now;

            var targetItemListAsSuyongga = targetItemList.OfType<SuyonggaTotalInfoDtoViewModel>();
            // Each customer is stamped with the target group's name, id and user sequence on both
            // the wrapper and its SuyonggaInfo, so the saved row and the nested info agree.
            foreach (var jo in targetItemListAsSuyongga)
            {
                jo.BookmarkGroupName = targetInterestGroup.BookmarkGroupName;
                jo.BookmarkGroupID = targetInterestGroup.BookmarkGroupID;
                jo.UserSeqenceID = targetInterestGroup.UserSeqenceID;

                jo.SuyonggaInfo.BookmarkGroupName = targetInterestGroup.BookmarkGroupName;
                jo.SuyonggaInfo.BookmarkGroupID = targetInterestGroup.BookmarkGroupID;
                jo.SuyonggaInfo.UserSeqenceID = targetInterestGroup.UserSeqenceID;

                jo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, nowKst, UserInfo);
            }

            // With forInterestGroupList the pending set comes from every group's Items, not just
            // the passed list; the passed list still gets the group stamping above.
            if (forInterestGroupList)
            {
                forSaveBookmarkedTargetItemList = InterestGroupList.SelectMany(i => i.Items).Where(i => i.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            }
            else
            {
                forSaveBookmarkedTargetItemList = targetItemListAsSuyongga.Where(i => i.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            }

            // Cast rather than OfType: a pending item that is not a SuyonggaTotalInfoDtoViewModel
            // throws when enumerated instead of being skipped.
            var filteredtargetItemListAsSuyongga = forSaveBookmarkedTargetItemList.Cast<SuyonggaTotalInfoDtoViewModel>();
            if (forSaveBookmarkedTargetItemList.IsNullOrEmpty()) { LogUtil.AddLog($"{Res.common_NoTargetItems}: {Res.common_Add}", LogType.INFO); }

            // No pending INSERT items is recorded as an error, so a call whose list holds only
            // deletions still returns failure even if the deletion succeeds.
            if (filteredtargetItemListAsSuyongga.IsNullOrEmpty())
            {
                errorLog = $"bookmarkItemList.Cast<SuyonggaInfoDtoViewModel>() FAILED";
            }
            else
            {
                var ret1 = await MainVM.FundamentalDataSaveInterestGroupItem(filteredtargetItemListAsSuyongga, SetType.INSERT);
                var qr1 = ret1.QueryResult;
                if (qr1.IsSuccess)
                {
                    var successList = ret1.ResultData.SuccessList;
                    var failList = ret1.ResultData.FailList;
                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);
                    if (failList.Any())
                    {
                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                    }
                }
                else
                {
                    errorLog = $"{ret1.ErrorLog}{Environment.NewLine}- {qr1.ResultCode}({Res.common_ErrorCode}: {qr1.ResultErrorCodeDisplay}){Environment.NewLine}- {qr1.Reason}";
                }
            }

            if (forInterestGroupList)
            {
                forSaveBookmarkedTargetItemList = InterestGroupList.SelectMany(i => i.Items).Where(i => i.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            }
            else
            {
                forSaveBookmarkedTargetItemList = targetItemListAsSuyongga.Where(i => i.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            }

            filteredtargetItemListAsSuyongga = forSaveBookmarkedTargetItemList.Cast<SuyonggaTotalInfoDtoViewModel>();
            // Unlike the insert step, an empty DELETE set is only logged, not treated as an error.
            if (forSaveBookmarkedTargetItemList.IsNullOrEmpty())
            {
                LogUtil.AddLog($"{Res.common_NoTargetItems}: {Res.common_Delete}", LogType.INFO);
            }
            else if (filteredtargetItemListAsSuyongga.IsNullOrEmpty())
            {
                if (string.IsNullOrWhiteSpace(errorLog))
                {
                    errorLog = $"bookmarkItemList.Cast<SuyonggaInfoDtoViewModel>() FAILED";
                }
                else
                {
                    errorLog += $"{Environment.NewLine}--------------------------------{Environment.NewLine}";
                    errorLog += $"bookmarkItemList.Cast<SuyonggaInfoDtoViewModel>() FAILED";
                }
            }
            else
            {
                var ret1 = await MainVM.FundamentalDataSaveInterestGroupItem(filteredtargetItemListAsSuyongga, SetType.DELETE);
                var qr1 = ret1.QueryResult;
                if (qr1.IsSuccess)
                {
                    var successList = ret1.ResultData.SuccessList;
                    var failList = ret1.ResultData.FailList;
                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);
                    if (failList.Any())
                    {
                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{ret1.ErrorLog}{Environment.NewLine}- {qr1.ResultCode}({Res.common_ErrorCode}: {qr1.ResultErrorCodeDisplay}){Environment.NewLine}- {qr1.Reason}";
                    }
                    else
                    {
                        errorLog += $"{Environment.NewLine}--------------------------------{Environment.NewLine}";
                        errorLog += $"{ret1.ErrorLog}{Environment.NewLine}- {qr1.ResultCode}({Res.common_ErrorCode}: {qr1.ResultErrorCodeDisplay}){Environment.NewLine}- {qr1.Reason}";
                    }
                }
            }

            // The reload targets InterestGroupSelect, not targetInterestGroup, so when the two
            // differ the target group's Items are not refreshed here.
            if (reloadLater && InterestGroupSelect != null)
            {
                var ret2 = await QueryInterestGroupItem(UserInfo.UserSeqId, InterestGroupSelect);
                if (ret2.IsSuccess == false)
                {
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{ret2.Reason}";
                    }
                    else
                    {
                        errorLog += $"{Environment.NewLine}--------------------------------{Environment.NewLine}";
                        errorLog += $"{ret2.Reason}";
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(errorLog) == false)
            {
                LogUtil.AddLog($"{errorLog}", LogType.ERROR);
                if (showPopup)
                {
                    DialogManager.Alert(Overlay, errorLog);
                }
                return new RunResult(false, errorLog);
            }
            else
            {
                // Clearing the pending list also turns IsBookmarkItemAddPhase off through its
                // setter, ending the add phase after a successful save.
                BookmarkItemListToAdd = null;
                return new RunResult(true, errorLog);
            }
        }

        #endregion
    }
}
