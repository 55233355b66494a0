/*
 * Handles menu selection and bookmark toggling for a function menu bound to the application's main
 * view model. Selecting an item records it on the main view model, asks it to open that menu, then
 * asks it to close the menu panel. Bookmarking finds the item across MenuGroups and flips its
 * bookmark flag, capping bookmarks at eight. It then rewrites the bookmark list in the app
 * configuration and saves it. Both command handlers log any exception instead of passing it on.
 */
using FensaTia;
using FensaTia.Localization;
using LanvoRix;
using PellaRen.Common;
using DorleZo;
using FenteTro;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static FensaTia.ViewModelBase;

namespace NorveVio;

public class FunctionMenuViewModel : BaseFunctionMenuViewModel<MenuType>
{
    public FunctionMenuViewModel(ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        // The main view model comes from its shared instance, and the user info is read once here,
        // so a later change to AppConfig.UserInfo is not seen by this object.
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
    }

    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }

    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam);
    }

    protected override bool CanExcuteMenuActionCommand(object obj)
    {
        return base.CanExcuteMenuActionCommand(obj);
    }

    /// <summary>
    /// Because this handler is async void, the caller cannot observe its failures, so the catch
    /// below is where they end up.
    /// </summary>
    protected override async void OnExcuteMenuActionCommand(object obj)
    {
        try
        {
            base.OnExcuteMenuActionCommand(obj);

            // obj must be a boxed MenuType, or the cast throws into the catch.
            var menuID = (MenuType)obj;
            var selectedMenuItem =
                this.MenuGroups
                    .SelectMany(g => g.GroupedMenuItems)
                    .Where(m => m.MenuID == menuID)
                    .FirstOrDefault();
            // Holds null when no grouped item has this ID, and the IsTotalMenu check below then
            // throws into the catch.
            SelectedMenuItem = selectedMenuItem;

            MainVM.LastAccessMenuItem = SelectedMenuItem;
            if(SelectedMenuItem.IsTotalMenu == true)
                MainVM.CurrentTotalMenuItem = SelectedMenuItem;

            // The requested menu is fully loaded before MENU_CLOSE is sent, so the panel closes
            // only after navigation finishes.
            var reqTask = MainVM.RequestMenu(menuID, loadParam: SelectedMenuItem.LoadParam);
            await reqTask;
            var hideToolTask = MainVM.RequestMenu(MenuType.MENU_CLOSE);
            await hideToolTask;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    protected override bool CanExcuteBookMarkCommand(object obj)
    {
        return base.CanExcuteBookMarkCommand(obj);
    }

    protected override async void OnExcuteBookMarkCommand(object obj)
    {
        // The base call runs outside the try, so its exceptions are not logged here.
        base.OnExcuteBookMarkCommand(obj);

        try
        {
            MenuType menuID = (MenuType)obj;
            LogUtil.AddLog($"BookMarkRequest:{menuID}");
            // Clearing LogStr drops any earlier "menu not found" message before this request runs.
            LogStr = null;

            // The toggle runs inside the main view model's progress wrapper, which shows the query
            // message but no message box.
            await MainVM.RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                progress?.Report(Res.common_Begin ?? "");

                // The count is taken before the toggle. With eight bookmarks already, a ninth is
                // refused, while removing one is still allowed.
                var bookMarkCount = BookMarkedMenuItems.Count;
                LogUtil.AddLog($"BookMark #:{bookMarkCount}");

                BaseFunctionMenuItemViewModel<MenuType> bookMarkItem = null;
                // The search stops at the first group holding a matching ID, so a duplicate ID in
                // a later group is never toggled.
                foreach (var group in MenuGroups)
                {
                    bookMarkItem = group.GroupedMenuItems
                        .Where(item => item.MenuID == menuID)
                        .FirstOrDefault();
                    if (bookMarkItem != null)
                        break;
                }

                if (bookMarkItem != null)
                {
                    var newMenuUserFavoritesDto = new MenuUserFavoritesDtoViewModel() 
                    { 
                        UserSeqId = UserInfo.UserSeqId, 
                        MenuType = menuID 
                    };
                    var now = DateTime.Now;
                    newMenuUserFavoritesDto.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);

                    List<MenuUserFavoritesDtoViewModel> reqData =
                        [
                        newMenuUserFavoritesDto
                        ];

                    if (bookMarkItem.IsBookMarked == true)
                    {
                        bookMarkItem.IsBookMarked = false;
                        BookMarkedMenuItems.Remove(bookMarkItem);
                    }
                    else
                    {
                        // Over the limit, the item is left unbookmarked and a toast is shown. The
                        // configuration below is still rewritten and saved.
                        if(bookMarkCount >= 8)
                        {
                            bookMarkItem.IsBookMarked = true;
                            bookMarkItem.IsBookMarked = false;
                            string logStr = $"등록 가능한 최대 메뉴 즐겨찾기 수량({8}개)을 초과하였습니다!";
                            LogUtil.AddLog(logStr);
                            (ParentViewModel as IOverlay)?.ToastAsync(logStr, NotiLevel.URGENT);
                        }
                        else
                        {
                            bookMarkItem.IsBookMarked = true;
                            BookMarkedMenuItems.Add(bookMarkItem);
                        }
                    }

                    // The stored list is rebuilt from BookMarkedMenuItems in every branch where
                    // the item was found, so configuration follows the in-memory collection.
                    MainVM.AppConfig.BookmarkMenuList = BookMarkedMenuItems.Select(item => item.ToMenuItemInfo());
                    App.Current.AppSaveConfig(false);
                }
                else
                {
                    LogStr = "해당 메뉴가 없습니다! " + menuID.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.NAME);
                }

                progress?.Report(Res.common_End ?? "");
            },
            message: Res.common_OnQuery,
            isShowMessageBox: false);

            // Logged after the progress action has been awaited, so it reflects the count after
            // any add or remove.
            var newBookMarkCount = BookMarkedMenuItems.Count;
            LogUtil.AddLog($"New BookMark #:{newBookMarkCount}");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
}
