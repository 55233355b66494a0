/*
 * Generic function menu view model keyed by an enum. The constructor installs action and bookmark
 * commands whose virtual handlers cast the command parameter to the enum and log the request.
 * Initialization clears the bookmark list and then walks every group's items. It gives each item
 * the two shared commands with its own enum member as their parameter, and rebuilds the bookmark
 * list from flagged items, up to the shared limit. MenuGroups therefore has to be filled before
 * InitiaizeVM runs.
 */
using LanvoRix;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using static LanvoRix.LogUtil;

namespace FensaTia
{
    /// <summary>
    /// 메뉴 버튼을 Event 처리하고 Tree 형식의 하위 메뉴를 처리하는 ViewModel
    /// </summary>
    public class BaseFunctionMenuViewModel<T> : BaseFunctionMenuViewModel where T : Enum
    {

        #region 멤버 변수
        private IEnumerable<T>?                             _bookMarkedMenuItemsOld;
        private BaseFunctionMenuItemViewModel<T>?           _selectedMenuItem;
        private ObservableCollection<BaseFunctionMenuItemGroupViewModel<T>> _menuGroups           = new();
        private ObservableCollection<BaseFunctionMenuItemViewModel<T>>      _bookMarkedMenuItems  = new();
        #endregion // 멤버 변수

        #region Constructor

        public BaseFunctionMenuViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Both can-execute methods return true, so the commands stay enabled unless a subclass
            // overrides those methods.
            MenuActionCommand = new RelayCommand<object>(OnExcuteMenuActionCommand, CanExcuteMenuActionCommand);
            BookMarkCommand = new RelayCommand<object>(OnExcuteBookMarkCommand, CanExcuteBookMarkCommand);
        }

        #endregion // Constructor

        #region 프로퍼티 처리
        public ObservableCollection<BaseFunctionMenuItemGroupViewModel<T>> MenuGroups
        {
            get => _menuGroups;
            set => SetProperty(ref _menuGroups, value);
        }

        public ObservableCollection<BaseFunctionMenuItemViewModel<T>> BookMarkedMenuItems
        {
            get => _bookMarkedMenuItems;
            set => SetProperty(ref _bookMarkedMenuItems, value);
        }

        public IEnumerable<T>? BookMarkedMenuItemsOld
        {
            get => _bookMarkedMenuItemsOld;
            set => SetProperty(ref _bookMarkedMenuItemsOld, value);
        }

        public BaseFunctionMenuItemViewModel<T>? SelectedMenuItem
        {
            get => _selectedMenuItem;
            set => SetProperty(ref _selectedMenuItem, value);
        }
        #endregion // 프로퍼티 처리

        #region IRelayCommand

        protected virtual bool CanExcuteMenuActionCommand(object obj) { return true; }
        protected virtual void OnExcuteMenuActionCommand(object obj)
        {
            try
            {
                // The cast throws when the parameter is not a boxed T, for example null; the catch
                // logs that as an error so it does not escape the command.
                T runMenuItem = (T)obj;
                LogUtil.AddLog($"MenuRunRequest:{runMenuItem}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        protected virtual bool CanExcuteBookMarkCommand(object obj) { return true; }

        protected virtual void OnExcuteBookMarkCommand(object obj)
        {
            try
            {
                // Uses the same cast and error handling as the action handler.
                T bookMarkItem = (T)obj;
                LogUtil.AddLog($"BookMarkRequest:{bookMarkItem}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion // IRelayCommand


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            try
            {
                base.InitiaizeVM(caller);

                // BookMarkedMenuItems 초기화
                if (BookMarkedMenuItems != null)
                {
                    // Clearing first makes repeated initialization rebuild the list from the
                    // items' flags instead of adding duplicates.
                    BookMarkedMenuItems.Clear();
                }

                // Iterates MenuGroups as it stands now; groups or items added later get no
                // commands until InitiaizeVM is called again.
                foreach (var group in MenuGroups)
                {
                    foreach (var item in group.GroupedMenuItems)
                    {
                        // MenuActionCommand, MenuBookMarkCommand 할당
                        item.MenuActionCommand = MenuActionCommand;
                        item.MenuBookMarkCommand = BookMarkCommand;
                        // Their parameter is the item's own menu, the T both command handlers cast to.
                        item.MenuActionCommandParameter = item.MenuID;
                        item.MenuBookMarkCommandParameter = item.MenuID;

                        // The count is taken before each item, and items are visited in
                        // group-then-item order. With the limit of 8, the ninth and later flagged
                        // items are un-bookmarked and left out of the list.
                        int bookMarkNum = BookMarkedMenuItems.Count;
                        if (bookMarkNum >= BaseFunctionMenuViewModel._maxBookMarkItemNum)
                        {
                            item.IsBookMarked = false;
                            LogUtil.AddLog($"Max BookMark #:{bookMarkNum}");
                        }
                        else if (item.IsBookMarked == true)
                        {
                            BookMarkedMenuItems.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the base initialization, is logged here, and
                // the items not yet visited are left unprocessed.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

    }

}
