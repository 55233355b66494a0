/*
 * Routes a menu request to its screen. RequestMenu is an extension on IOverlay. For each MenuType
 * it does one of four things: switches the main window's panels, closes the function menu popup,
 * runs a file download dialog, or opens a window through RequestWindow and returns that window
 * when there is one. RequestWindow initializes the view model unless it is the shared
 * MenuViewModel, decides whether its LoadAsync runs, and shows the window either modally
 * (ShowWindow) or not (ShowWindowAsync), passing the requesting overlay. FindOverlayProvider
 * recovers that overlay from any element as the DataContext of its window. The statics
 * MenuViewModel, MenuViewTypeOfMainMenu and FromMenuType are shared by every call, and
 * MenuViewModel is resolved before RequestWindow compares against it.
 */
using LanvoRix;
using FensaTia;
using DorleZo;



using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using UIElement = System.Windows.UIElement;
using Window = System.Windows.Window;
using WindowStartupLocation = System.Windows.WindowStartupLocation;

namespace NorveVio
{
    public static partial class IOverlayExtension
    {
        /// <summary>
        /// Returns the IOverlay that serves an element, which is the DataContext of the window
        /// hosting it when that DataContext implements IOverlay. The result is null when the
        /// element sits in no window or when the window's DataContext is of any other type. A
        /// caller that passes the result on to RequestMenu therefore has to expect null.
        /// </summary>
        public static IOverlay FindOverlayProvider(this DependencyObject self) {
            // A null element is refused at once, with the parameter named, before Window.GetWindow
            // is reached.
            if (self == null) { throw new ArgumentNullException(nameof(self)); }
            
            // Window.GetWindow walks up to the Window that contains the element. For an element
            // not yet placed in a window it returns null, and the next line carries that through
            // as a null result.
            var owner = Window.GetWindow(self);

            // A Window is itself a FrameworkElement, so the first cast only adds null propagation.
            // The as IOverlay turns a DataContext of another type into null instead of raising an
            // exception.
            return (owner as FrameworkElement)?.DataContext as IOverlay;
        }

        /// <summary>
        /// 화면내의 특정 파트에서 요청에 따라 MainWindow의 각 아이템을 수행할 때의 호출 메소드를 공통 함수화 시킴 
        /// </summary>
        /// <param name="overlay">오버레이 전용 ViewModel</param>
        /// <param name="targetMenu">메뉴에 대한 Enum 값.</param>
        /// <param name="targetViewModel">해당 메뉴에서 사용하는 뷰모델에 대한 인스턴스(보통 뷰모델 인스턴스가 없는 경우가 많은데... ex: new MeteringMapViewModel() )</param>
        /// <param name="closeTargetWindowType">타입은 대상에 대한 타입을 지정하면 해당타입으로 열린 윈도우 중 종료되지 않은 화면을 찾아서 종료한다</param>
        /// <param name="fromMenu">선택적으로 이전 메뉴에 대한 정보를 입력하여 사용할수 있다.</param>
        /// <param name="loadParam">Load 시점에 전달할 선택적 전달 파리미터</param>
        /// <param name="asDialog">Dialog모드인지 여부(기본값은 false)</param>
        /// <param name="caller">호출지점</param>
        public static async Task<WindowBase> RequestMenu(this IOverlay overlay
                                                       , MenuType targetMenu 
                                                       , ViewModelBase targetViewModel = null
                                                       , bool asDialog = false
                                                       , Type closeTargetWindowType = null
                                                       , MenuType fromMenu = MenuType.NONE
                                                       , object loadParam = null
                                                       , [CallerMemberName] string caller = "") 
        {

            // MenuViewModel is static and resolved once, on the first call: the one main view
            // model. Every later call reuses it, whichever overlay it comes from.
            if (MenuViewModel == null)
            {
                // Instance is read only while the field is still null. The lookups below
                // dereference MenuViewModel directly, so RequestMenu expects
                // ViewModelMain.Instance to be set before its first call.
                MenuViewModel = ViewModelMain.Instance;
            }

            // Awaited before the menu lookup and before any window is requested, so whatever
            // ClearDialogView does with closeTargetWindowType (null by default) is finished before
            // the new screen is shown. It runs for every MenuType, including MENU_CLOSE and the
            // panel-switching menus that open no window.
            await overlay.ClearDialogView(closeTargetWindowType);

            // Searches the flat menu list first for the item whose MenuID equals targetMenu. A
            // null AllMenuList makes this expression null instead of throwing, and the group
            // search below then takes over.
            var originMainMenu = MenuViewModel.AllMenuList?.FirstOrDefault(m => m.MenuID == targetMenu);

            // The groups are searched only when the flat list gave no match.
            if (originMainMenu == null)
            {
                // A null AllMenuGroupList is replaced by an empty collection (target-typed new()),
                // so the loop then runs zero times. A group whose GroupedMenuItems is null yields
                // null for that group, and the search moves on to the next one.
                foreach (var item in MenuViewModel.AllMenuGroupList ?? new())
                {
                    originMainMenu = item.GroupedMenuItems?.FirstOrDefault(m => m.MenuID == targetMenu);

                    // The first group that holds the MenuID wins and later groups are not checked.
                    // If no group has it, originMainMenu stays null.
                    if (originMainMenu != null)
                        break;
                }
            }

            // Stays null unless a case below assigns the result of RequestWindow. The panel
            // switch, MENU_CLOSE, the file download and any MenuType without a case all leave it
            // null. So does RequestWindow itself when called with asDialog true.
            WindowBase dialog = null;

            // Both statics are written before the switch on every request, including one for a
            // MenuType that no case handles. Worked through: a MAIN request with fromMenu left at
            // its default sets FromMenuType to MenuType.NONE, replacing whatever an earlier call
            // stored.
            MenuViewTypeOfMainMenu = targetMenu;
            FromMenuType = fromMenu;

            // Each case maps a MenuType to its window type. Only the main window runs on
            // MenuViewModel itself. A MenuType with no case opens nothing, and the method returns null.
            switch (targetMenu)
            {
                   

                // The overall (TOTAL_MENU) menus open no window: they switch the main window's
                // centre and side panels (LoadWithMenuTypeAsync), with loadParam delivered as is.
                case var _ when targetMenu is MenuType.사업추진종합정보
                                                    or MenuType.사업관리종합정보
                                                    or MenuType.사업관리종합정보_사업구분
                                                    or MenuType.사업관리종합정보_업체구분
                                                    or MenuType.사업관리종합정보_통신타입구분
                                                    or MenuType.사업관리종합정보_프로토콜구분
                                                    or MenuType.설치현황종합정보
                                                    or MenuType.검침관리종합정보_일_시단위통합조회
                                                    or MenuType.검침관리종합정보_일단위이력조회
                                                    or MenuType.검침관리종합정보_시단위이력조회
                                                    or MenuType.검침관리종합정보_실시간검침조회
                                                    or MenuType.검침관리종합정보_기간별사용량비교
                                                    or MenuType.검침관리종합정보_경보이상알람분석현황
                                                    or MenuType.검침관리종합정보_월과금사용량분석
                                                    or MenuType.원격단말기종합정보
                                                    or MenuType.유지관리종합정보_원격대상변동현황게시판
                                                    or MenuType.유지관리종합정보_수용가메모관리게시판
                                                    or MenuType.유지관리종합정보_유지관리게시판
                                                    or MenuType.유지관리종합정보_AS요청게시판
                                                    or MenuType.유지관리종합정보_AS승인게시판
                                                    or MenuType.유지관리종합정보_업무관리게시판
                                                    or MenuType.유지관리종합정보_민원관리게시판
                                                    or MenuType.유지관리종합정보
                                                    or MenuType.계량기종합정보
                                                    or MenuType.통신관리종합정보:
                    await MenuViewModel.LoadWithMenuTypeAsync(targetMenu, loadParam as DeliveredItem<object> ?? new DeliveredItem<object>(targetMenu.ToString(), loadParam));
                    // The call above passes loadParam unchanged only when it already is a
                    // DeliveredItem<object>. Anything else, null included, is wrapped in a new
                    // DeliveredItem<object> named by targetMenu.ToString() and holding the
                    // original loadParam. No window is requested here, so this path returns null.
                    break;


                // The function menu asks for this after it ran a menu: its popup closes.
                case var _ when targetMenu == MenuType.MENU_CLOSE:
                    // Only the popup's IsMenuOpen flag is cleared. No window is requested, and
                    // nothing else on the function menu view model changes.
                    MenuViewModel.FunctionMenuVM.IsMenuOpen = false;
                    break;


                case var _ when targetMenu == MenuType.MAIN:
                    // This is the only case in the switch that hands RequestWindow the shared
                    // MenuViewModel. RequestWindow therefore skips InitiaizeVM, but because
                    // TWindow is MainWindow it still runs LoadAsync with loadParam. The overlay is
                    // passed as null, so the requesting overlay plays no part in showing the main
                    // window.
                    dialog = await RequestWindow<MainWindow, ViewModelMain>(targetMenu, MenuViewModel, asDialog, loadParam: loadParam, overlay: null);
                    break;


                // The mini view, the authentication and the login windows run on their own view
                // models (their loads and close requests are theirs), kept in MenuViewModel. Like
                // the main window they are top-level (no overlay, so no owner): closing the window
                // that asked for one does not close it.
                case var _ when targetMenu == MenuType.MINI_VIEW:
                    // The ??= builds a MiniViewViewModel on MenuViewModel only when none is stored
                    // yet, and keeps it in MiniViewVM. Later MINI_VIEW requests reuse that
                    // instance, and RequestWindow initializes it again on each request because it
                    // is not MenuViewModel itself.
                    dialog = await RequestWindow<MainWindowMiniView, MiniViewViewModel>(targetMenu, MenuViewModel.MiniViewVM ??= new MiniViewViewModel(MenuViewModel), asDialog, loadParam: loadParam, overlay: null);
                    break;


                case var _ when targetMenu == MenuType.AUTHENTICATION:
                    // AuthenticationVM is passed as it stands, with no fallback construction. The
                    // window runs on whatever MenuViewModel holds at the moment of the request,
                    // and a caller's targetViewModel is not consulted.
                    dialog = await RequestWindow<AuthenticationWindow, AuthenticationViewModel>(targetMenu, MenuViewModel.AuthenticationVM, asDialog, loadParam: loadParam, overlay: null);
                    break;


                case var _ when targetMenu == MenuType.LOGIN:
                    // Has to come before the next line, because the RequestWindow call reads
                    // MenuViewModel.LoginVM when its arguments are evaluated. The view model
                    // prepared here is therefore the one the login window gets.
                    MenuViewModel.CreateLoginViewModel();
                    dialog = await RequestWindow<LoginWindow, LoginViewModel>(targetMenu, MenuViewModel.LoginVM, asDialog, loadParam: loadParam, overlay: null);
                    break;


                // From here most cases follow one shape. A caller's view model is used when it has
                // the expected type or derives from it; otherwise a new one is built on
                // MenuViewModel. The requesting overlay is passed on. A targetViewModel of an
                // unrelated type is dropped without notice and replaced by a fresh instance.
                case var _ when targetMenu == MenuType.MANUAL:
                    dialog = await RequestWindow<ManualWindow, ManualViewModel>(targetMenu, targetViewModel as ManualViewModel ?? new ManualViewModel(MenuViewModel), asDialog, loadParam: loadParam, overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.MANUAL_WEB:
                    // Uses the same fallback as the manual case but with a ManualWebViewModel. The
                    // two manual menus use different view model types, so an instance supplied for
                    // one is never picked up by the other.
                    dialog = await RequestWindow<ManualWebWindow, ManualWebViewModel>(targetMenu, targetViewModel as ManualWebViewModel ?? new ManualWebViewModel(MenuViewModel), asDialog, loadParam: loadParam, overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.WEB_PAGE:
                    // A new WebPageViewModel is made for every request that supplies none.
                    // loadParam, null included, reaches its LoadAsync unchanged through
                    // RequestWindow.
                    dialog = await RequestWindow<WebPageWindow, WebPageViewModel>(targetMenu, targetViewModel as WebPageViewModel ?? new WebPageViewModel(MenuViewModel), asDialog, loadParam: loadParam, overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.미니뷰알람공지팝업:
                    // This popup gets a new view model on every request. targetViewModel is not
                    // consulted here, so a caller cannot hand one in.
                    dialog = await RequestWindow<CommonMiniViewAlarmWindow, CommonMiniViewAlarmPopupViewModel>(targetMenu, new CommonMiniViewAlarmPopupViewModel(MenuViewModel), asDialog, loadParam: loadParam, overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.수용가검색결과:
                    // The view model is chosen in three steps: a caller's
                    // SuyonggaSearchResultViewModel, else the instance kept on MenuViewModel, else
                    // a new one built on CustomerInfoVM. A new one is not stored back, so without
                    // a kept instance each request creates a separate view model.
                    dialog = await RequestWindow<SuyonggaSearchResultDialog, SuyonggaSearchResultViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as SuyonggaSearchResultViewModel ?? MenuViewModel.SuyonggaSearchResultVM ?? new SuyonggaSearchResultViewModel(MenuViewModel.CustomerInfoVM, parent: MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.원격단말기검색결과:
                    // The fallback RemoteUnitSearchResultViewModel gets CustomerInfoVM and a
                    // literal true ahead of the parent. Unlike the customer search result case
                    // above, no instance kept on MenuViewModel is tried.
                    dialog = await RequestWindow<RemoteUnitSearchResultDialog, RemoteUnitSearchResultViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RemoteUnitSearchResultViewModel ?? new RemoteUnitSearchResultViewModel(MenuViewModel.CustomerInfoVM, true, MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.결선_리셋_방법예시:
                    // The same view model type is read again by the 파일다운로드 case below, which takes
                    // OriginFilePath from an instance of it passed as targetViewModel.
                    dialog = await RequestWindow<PhotoExampleByWiringAndResetDialog, PhotoExampleByWiringAndResetViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as PhotoExampleByWiringAndResetViewModel ?? new PhotoExampleByWiringAndResetViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.IMAGE_VIEW:
                    // When no FileItemsViewModel is supplied, the viewer gets a new one created
                    // with isReadOnly true. A caller's instance keeps whatever read-only setting
                    // it already has.
                    dialog = await RequestWindow<AttatchedFileItemsViewerDialog, FileItemsViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as FileItemsViewModel ?? new FileItemsViewModel(isReadOnly: true, parent: MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.파일다운로드:
                    
                    // Stays empty unless targetViewModel is one of the two types tested below. Any
                    // other view model, or null, sends this empty path into the download.
                    string originFilePath = string.Empty;

                    // The two types are tested in order and the first match supplies
                    // OriginFilePath. No other view model type is read for a path here.
                    if (targetViewModel is SuyonggaFileItemViewModel sfivm)
                    {
                        originFilePath = sfivm.OriginFilePath;
                    }
                    else if (targetViewModel is PhotoExampleByWiringAndResetViewModel pexivm)
                    {
                        originFilePath = pexivm.OriginFilePath;
                    }

                    // ShowDialog is awaited, so RequestMenu returns only after the task it hands
                    // back has completed. The factory builds a FileDownloadProgressViewModel on
                    // MenuViewModel. The action calls DownloadFileAsync with the captured
                    // originFilePath, then Item1 (the same path), then Item2 (the System.Text.Json
                    // text of an empty FileItemInfo array). The result is not stored in dialog, so
                    // this case returns null.
                    await new FileDownloadProgressDialog().ShowDialog<FileDownloadProgressDialog, FileDownloadProgressViewModel, Tuple<string, string>>
                        ( overlay
                        , () => new FileDownloadProgressViewModel(MenuViewModel)
                        , (vm, p) => vm.DownloadFileAsync(originFilePath, p.Item1  , p.Item2)
                        , new Tuple<string, string>(originFilePath, System.Text.Json.JsonSerializer.Serialize(new FileItemInfo[] { }) ));
                    break;

                case var _ when targetMenu == MenuType.사업정보등록관리_상세보기:

                    // The caller's ProjectInfoDetailViewModel is used when given. This detail
                    // window and the registration dialog in the next case use different view model
                    // types, so one never receives the other's targetViewModel.
                    dialog = await RequestWindow<ProjectInfoDetailWindow, ProjectInfoDetailViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as ProjectInfoDetailViewModel ?? new ProjectInfoDetailViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam 
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.사업정보등록관리:
                    // loadParam reaches this view model's LoadAsync unchanged, null included.
                    // asDialog decides between a modal show and a non-modal one that closes an
                    // open window of the same type.
                    dialog = await RequestWindow<ProjectInfoRegisterManagementDialog, ProjectInfoRegisterManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as ProjectInfoRegisterManagementViewModel ?? new ProjectInfoRegisterManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.사업관리업무게시판:

                    // The only request in RequestMenu that passes asFullScreen, and it passes the
                    // same value as asDialog. RequestWindow then waits delayToFullScreenMSec, 100
                    // ms by default, and maximizes only a window it holds that is visible at that
                    // point.
                    dialog = await RequestWindow<ProjectManagementWorkBoardWindow, ProjectManagementWorkBoardViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as ProjectManagementWorkBoardViewModel ?? new ProjectManagementWorkBoardViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay
                                                                     , asFullScreen : asDialog
                    );
                    break;

                case var _ when targetMenu == MenuType.사업관리업무게시판_상세보기:
                    // Shows one work board item. The add/modify case below reuses this same view
                    // model type with a different dialog.
                    dialog = await RequestWindow<ProjectManagementWorkBoardItemDetailDialog, ProjectManagementWorkBoardItemDetailViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as ProjectManagementWorkBoardItemDetailViewModel ?? new ProjectManagementWorkBoardItemDetailViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.사업관리업무게시판_추가수정:
                    {
                        // The add/modify dialog runs on the detail view model, its mode following
                        // the item's ItemSetType (UPDATE: modify, else: new).
                        var workBoardItemVM = targetViewModel as ProjectManagementWorkBoardItemDetailViewModel ?? new ProjectManagementWorkBoardItemDetailViewModel(MenuViewModel);
                        // Worked through: a ProjectWorkBoardItemDtoViewModel whose ItemSetType is
                        // UPDATE gives MODIFY. Any other SetType, a loadParam of another type, or
                        // null (the null-conditional yields null, which is not UPDATE) gives NEW.
                        // The mode is also written onto a view model the caller passed in.
                        workBoardItemVM.EditMode = (loadParam as ProjectWorkBoardItemDtoViewModel)?.ItemSetType == SetType.UPDATE ? EditModeType.MODIFY : EditModeType.NEW;
                        // EditMode is already set when RequestWindow receives the view model, so
                        // it is in place before InitiaizeVM and LoadAsync run on it.
                        dialog = await RequestWindow<ProjectManagementWorkBoardItemAddModifyDialog, ProjectManagementWorkBoardItemDetailViewModel>
                                                            (          targetMenu
                                                                     , workBoardItemVM
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    }
                    break;


                // Both MenuTypes open the same window on the same view model type. This case
                // passes neither of them into the view model; RequestWindow uses targetMenu only
                // for its Topmost check. The static MenuViewTypeOfMainMenu, set before the switch,
                // still holds the value.
                case var _ when targetMenu is MenuType.사업별수용가등록관리_신규등록 or MenuType.사업별수용가등록관리_등록취소:

                    dialog = await RequestWindow<RegisterSuyonggaManagementByProjectWindow, RegisterSuyonggaManagementByProjectViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RegisterSuyonggaManagementByProjectViewModel ?? new RegisterSuyonggaManagementByProjectViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam 
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.사업별준공관리:

                    // A caller's CompletionManagementViewModel is used as it is, including any
                    // state it already carries. Otherwise a new one on MenuViewModel is
                    // initialized and loaded with loadParam.
                    dialog = await RequestWindow<CompletionManagementWindow, CompletionManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as CompletionManagementViewModel ?? new CompletionManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.준공사진저장_기간별:

                    // This period photo window pairs with the viewer dialog in the next case. The
                    // two use different view model types, so a targetViewModel meant for one falls
                    // back to a new instance in the other.
                    dialog = await RequestWindow<PhotoOutputByPeriodWindow, PhotoOutputByPeriodViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as PhotoOutputByPeriodViewModel ?? new PhotoOutputByPeriodViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.준공사진저장_기간별_사진보기:
                    // The fallback is built with the named argument parent, leaving the
                    // constructor's other parameters at their defaults. The meter unit viewer
                    // further down is built the same way.
                    dialog = await RequestWindow<FileItemsViewerOnPhotoOutputByPeriodDialog, FileItemsViewerOnPhotoOutputByPeriodViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as FileItemsViewerOnPhotoOutputByPeriodViewModel ?? new FileItemsViewerOnPhotoOutputByPeriodViewModel(parent: MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.설치현황상세내역:
                    // loadParam goes to the new or supplied InstallStatusDetailHistoryViewModel
                    // unchanged. The window is non-modal unless the caller asks for asDialog.
                    dialog = await RequestWindow<InstallStatusDetailHistoryWindow, InstallStatusDetailHistoryViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as InstallStatusDetailHistoryViewModel ?? new InstallStatusDetailHistoryViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.설치완료수량트렌드:
                    // With asDialog false, ShowWindowAsync gets isNewWindow false, so its handling
                    // of an already open InstallTrendWindow applies. The returned window is passed
                    // back to the caller.
                    dialog = await RequestWindow<InstallTrendWindow, InstallTrendViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as InstallTrendViewModel ?? new InstallTrendViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.원격단말기통신해지대상관리:
                    // loadParam, null included, is handed through to LoadAsync unchanged. A caller
                    // view model of another type is replaced by a new
                    // RemoteUnitUnregisterTargetManagementViewModel.
                    dialog = await RequestWindow<RemoteUnitUnregisterTargetManagementWindow, RemoteUnitUnregisterTargetManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RemoteUnitUnregisterTargetManagementViewModel ?? new RemoteUnitUnregisterTargetManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;



                case var _ when targetMenu == MenuType.사업별수용가등록관리_등록대상재확인:
                    // Registration and unregistration confirmations (this case and the next) use
                    // separate dialogs and separate view model types, so each has its own fallback
                    // instance.
                    dialog = await RequestWindow<RegisterTargetConfirmDialog, RegisterTargetConfirmViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RegisterTargetConfirmViewModel ?? new RegisterTargetConfirmViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.사업별수용가등록관리_등록해지대상재확인:
                    // The fallback UnRegisterTargetConfirmViewModel is built on MenuViewModel. In
                    // dialog mode the result stays on that view model and this case returns null.
                    dialog = await RequestWindow<UnRegisterTargetConfirmDialog, UnRegisterTargetConfirmViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as UnRegisterTargetConfirmViewModel ?? new UnRegisterTargetConfirmViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.설치관리_설치변경요청관리_설치이전 or MenuType.설치관리_설치변경요청관리_설치취소 or MenuType.설치관리_설치변경요청관리_교체목록일괄등록 or MenuType.설치관리_설치변경요청관리_설치맞교환:
                    // Four install-change MenuTypes share one window and one view model type.
                    // Unlike the meter unit install-change case further down, no default loadParam
                    // is built here. A null loadParam reaches LoadAsync as null, and this case
                    // does not tell the view model which of the four was requested.
                    dialog = await RequestWindow<InstallChangeReqestManagementWindow, InstallChangeReqestManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as InstallChangeReqestManagementViewModel ?? new InstallChangeReqestManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.설치관리_설치변경요청관리_교체목록일괄등록_업로드이력:
                    // The upload history window has its own view model type. It is not shared with
                    // the install-change window of the case above, even though both come from the
                    // same menu group.
                    dialog = await RequestWindow<InstallChangeReqestManagementByBatchUploadHistoryWindow, InstallChangeReqestManagementByBatchUploadHistoryViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as InstallChangeReqestManagementByBatchUploadHistoryViewModel ?? new InstallChangeReqestManagementByBatchUploadHistoryViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.설치관리_설치변경요청관리_거절사유등록 or MenuType.계량기_설치변경요청관리_거절사유등록:
                    // A reject-reason request from either the 설치관리 or the 계량기 install-change area
                    // opens the same dialog. Only loadParam and a supplied view model travel on,
                    // so the view model does not learn which area asked.
                    dialog = await RequestWindow<RegisterRejectReasonDialog, RegisterRejectReasonViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RegisterRejectReasonViewModel ?? new RegisterRejectReasonViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                // Case order matters, because this guard runs before the 단말기설치정보 case below.
                // 단말기설치정보_조회 always lands here. 단말기설치정보 lands here only when loadParam is a
                // RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel whose EditMode
                // is VIEW; otherwise it falls through to the editable window. Both windows run on
                // the same view model type.
                case var _ when targetMenu == MenuType.단말기설치정보_조회 || (targetMenu == MenuType.단말기설치정보 && loadParam is RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel { EditMode: EditModeType.VIEW }):
                    dialog = await RequestWindow<RemoteUnitInstallInfomationManagementReadOnlyWindow, RemoteUnitInstallInfomationManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RemoteUnitInstallInfomationManagementViewModel ?? new RemoteUnitInstallInfomationManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.단말기설치정보:
                    // Reached for 단말기설치정보 with a null loadParam, with a loadParam of another type,
                    // or with a query parameter whose EditMode is anything other than VIEW.
                    dialog = await RequestWindow<RemoteUnitInstallInfomationManagementWindow, RemoteUnitInstallInfomationManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RemoteUnitInstallInfomationManagementViewModel ?? new RemoteUnitInstallInfomationManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.작업진행트렌드:
                    {
                        // The braces only scope this case's statements. The call is the usual
                        // fallback-and-show on WorkProgressTrendViewModel.
                        dialog = await RequestWindow<WorkProgressTrendWindow, WorkProgressTrendViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as WorkProgressTrendViewModel ?? new WorkProgressTrendViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    }

                    break;

                case var _ when targetMenu == MenuType.단말기작업진행GIS상황판:

                    // The GIS board runs on its own view model type. The meter unit GIS board
                    // further down uses a different one, so the two never share a supplied
                    // instance.
                    dialog = await RequestWindow<WorkProgressGisBoardWindow, WorkProgressGisBoardViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as WorkProgressGisBoardViewModel ?? new WorkProgressGisBoardViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.원격단말기작업자별등록관리:
                    // A caller's RegisterWorkManagementByRemoteUnitViewModel is reused as given;
                    // otherwise a new one is created and initialized by RequestWindow before
                    // loading.
                    dialog = await RequestWindow<RegisterWorkManagementByRemoteUnitWindow, RegisterWorkManagementByRemoteUnitViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RegisterWorkManagementByRemoteUnitViewModel ?? new RegisterWorkManagementByRemoteUnitViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu is MenuType.원격단말기작업자간대상관리 or MenuType.원격단말기작업자간대상관리_작업자간대상관리 or MenuType.원격단말기작업자간대상관리_작업자대상초기화:
                    // Three MenuTypes share this overall dialog. The view model is built only from
                    // MenuViewModel, so this case does not hand it the requested subtype.
                    dialog = await RequestWindow<RemoteUnitWorkManTargetManagementOverallDialog, RemoteUnitWorkManTargetManagementOverallDialogViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RemoteUnitWorkManTargetManagementOverallDialogViewModel ?? new RemoteUnitWorkManTargetManagementOverallDialogViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.원격단말기작업자별작업현황조회:
                    // Uses the usual fallback. In a non-modal show the window object is returned
                    // to the caller; in a modal show null is returned.
                    dialog = await RequestWindow<RemoteUnitWorkersStatusWindow, RemoteUnitWorkersStatusViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RemoteUnitWorkersStatusViewModel ?? new RemoteUnitWorkersStatusViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.원격사업_지정금지_목록관리:
                    // A new ProjectProhibitListManagementViewModel is made per request unless one
                    // is passed in. Nothing is kept on MenuViewModel between requests.
                    dialog = await RequestWindow<ProjectProhibitListManagementWindow, ProjectProhibitListManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as ProjectProhibitListManagementViewModel ?? new ProjectProhibitListManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.원격사업_지정금지_사유등록:
                    // The reason registration dialog uses a view model type separate from the
                    // prohibit list window above. State flows between them only through loadParam
                    // or a passed view model.
                    dialog = await RequestWindow<RegisterProjectProhibitedReasonDialog, RegisterProjectProhibitedReasonViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RegisterProjectProhibitedReasonViewModel ?? new RegisterProjectProhibitedReasonViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.하자만료일변경_단말기:
                    // loadParam reaches DefectExpirationDateChangeViewModel.LoadAsync unchanged,
                    // and nothing in this case checks its type.
                    dialog = await RequestWindow<DefectExpirationDateChangeDialog, DefectExpirationDateChangeViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as DefectExpirationDateChangeViewModel ?? new DefectExpirationDateChangeViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.월과금사용량연계이력:
                    // Opens the link history window on a caller's view model or a new one. Its
                    // LoadAsync receives loadParam as given.
                    dialog = await RequestWindow<TaxMonthUsageLinkHistoryWindow, TaxMonthUsageLinkHistoryViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as TaxMonthUsageLinkHistoryViewModel ?? new TaxMonthUsageLinkHistoryViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.수기검침내역관리:
                    // The history management window here and the registration dialog in the next
                    // case use separate view model types.
                    dialog = await RequestWindow<ManualMeterHistoryManagementWindow, ManualMeterHistoryManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as ManualMeterHistoryManagementViewModel ?? new ManualMeterHistoryManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;
                case var _ when targetMenu == MenuType.수기검침내역등록:
                    // The fallback RegisterManualMeterHistoryViewModel is built on MenuViewModel,
                    // and in dialog mode this case returns null.
                    dialog = await RequestWindow<RegisterManualMeterHistoryDialog, RegisterManualMeterHistoryViewModel>
                                               (targetMenu
                                              , targetViewModel as RegisterManualMeterHistoryViewModel ?? new RegisterManualMeterHistoryViewModel(MenuViewModel)
                                              , asDialog
                                              , loadParam: loadParam
                                              , overlay: overlay);

                    break;


                case var _ when targetMenu == MenuType.검침값SNS알림관리:

                    // This window and the send history and target windows in the next two cases
                    // are three separate window and view model pairs. Each builds its own fallback
                    // instance.
                    dialog = await RequestWindow<MeteringSnsNotificationManagementWindow, MeteringSnsNotificationManagementViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as MeteringSnsNotificationManagementViewModel ?? new MeteringSnsNotificationManagementViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.검침값SNS알림관리_전송이력:
                    // loadParam is passed unchanged. A view model supplied for the main
                    // notification window is not of this type and is therefore replaced here.
                    dialog = await RequestWindow<MeteringSnsNotificationManagementBySendHistoryWindow, MeteringSnsNotificationManagementBySendHistoryViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as MeteringSnsNotificationManagementBySendHistoryViewModel ?? new MeteringSnsNotificationManagementBySendHistoryViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.검침값SNS알림관리_대상관리:
                    // Same shape as the two cases above, with the target management view model. No
                    // instance is shared with them.
                    dialog = await RequestWindow<MeteringSnsNotificationManagementByTargetWindow, MeteringSnsNotificationManagementByTargetViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as MeteringSnsNotificationManagementByTargetViewModel ?? new MeteringSnsNotificationManagementByTargetViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);

                    break;

                case var _ when targetMenu == MenuType.GIS분포분석:
                    // A caller's GisDistributionAnalysisViewModel is used as given; otherwise a
                    // new instance on MenuViewModel is created and loaded with loadParam.
                    dialog = await RequestWindow<GisDistributionAnalysisWindow, GisDistributionAnalysisViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as GisDistributionAnalysisViewModel ?? new GisDistributionAnalysisViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.유수율연계분석:
                    // The usual fallback on MenuViewModel. A modal request returns null, and a
                    // non-modal one returns the window ShowWindowAsync gave back.
                    dialog = await RequestWindow<LinkedAnalysisRevenueWaterRateWindow, LinkedAnalysisRevenueWaterRateViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as LinkedAnalysisRevenueWaterRateViewModel ?? new LinkedAnalysisRevenueWaterRateViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.구역사용량조회_일:
                    // The day, hour and tax usage menus (this case and the next two) each have
                    // their own window and view model type, so they share no view model instance.
                    dialog = await RequestWindow<RemoteUsagedbyDayWindow, RemoteUsagedbyDayViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as RemoteUsagedbyDayViewModel ?? new RemoteUsagedbyDayViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.구역사용량조회_시:
                    // Same pattern as the day query, with the hour view model type. loadParam is
                    // not converted.
                    dialog = await RequestWindow<RemoteUsagedbyHourWindow, RemoteUsagedbyHourViewModel>
                                                    (          targetMenu
                                                             , targetViewModel as RemoteUsagedbyHourViewModel ?? new RemoteUsagedbyHourViewModel(MenuViewModel)
                                                             , asDialog
                                                             , loadParam: loadParam
                                                             , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.구역사용량조회_과금:
                    // Same pattern again, with the tax view model type.
                    dialog = await RequestWindow<RemoteUsagedbyTaxWindow, RemoteUsagedbyTaxViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as RemoteUsagedbyTaxViewModel ?? new RemoteUsagedbyTaxViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.장비별이력조회:
                    // loadParam reaches WaterDeviceHistoryViewModel.LoadAsync as given. A supplied
                    // view model of another type is replaced by a new one.
                    dialog = await RequestWindow<WaterDeviceHistoryWindow, WaterDeviceHistoryViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as WaterDeviceHistoryViewModel ?? new WaterDeviceHistoryViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.월과금_정례일_지침출력:
                    // The usual fallback on MenuViewModel, opened through RequestWindow.
                    dialog = await RequestWindow<TaxMonthUsageHistoryByVelsanixWindow, TaxMonthUsageHistoryByVelsanixViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as TaxMonthUsageHistoryByVelsanixViewModel ?? new TaxMonthUsageHistoryByVelsanixViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.수기검침_일괄업로드_검증결과확인:
                    // The upload verification result dialog in this case and the upload
                    // verification window in the next use different view model types.
                    dialog = await RequestWindow<ManualMeterUploadResultDialog, ManualMeterUploadResultViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as ManualMeterUploadResultViewModel ?? new ManualMeterUploadResultViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);

                    break;

                case var _ when targetMenu == MenuType.수기검침_업로드_검증:
                    // A caller's ManualMeterRegistManagementViewModel is used when given.
                    // Otherwise a new one is created, initialized and loaded with loadParam.
                    dialog = await RequestWindow<ManualMeterRegistManagementWindow, ManualMeterRegistManagementViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as ManualMeterRegistManagementViewModel ?? new ManualMeterRegistManagementViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);

                    break;

                case var _ when targetMenu is MenuType.통신현황분석 or MenuType.통신현황분석_일 or MenuType.통신현황분석_시:
                    // On a newly built view model, SelectedMenuType becomes 통신현황분석_시 only for that
                    // exact menu; 통신현황분석 and 통신현황분석_일 both map to 통신현황분석_일. A caller's view model
                    // keeps its own SelectedMenuType, since the initializer applies only to the
                    // new instance.
                    dialog = await RequestWindow<CommunicationStatusAnalysisOverallWindow, CommunicationStatusAnalysisOverallViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as CommunicationStatusAnalysisOverallViewModel ?? new CommunicationStatusAnalysisOverallViewModel(MenuViewModel) { SelectedMenuType = targetMenu == MenuType.통신현황분석_시 ? MenuType.통신현황분석_시 : MenuType.통신현황분석_일 }
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.통신현황분석_일_표보기:
                    // The day grid view runs on its own view model type. A view model from the
                    // analysis window above is not accepted here.
                    dialog = await RequestWindow<CommunicationStatusAnalysisGridViewByDayWindow, CommunicationStatusAnalysisGridViewByDayViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as CommunicationStatusAnalysisGridViewByDayViewModel ?? new CommunicationStatusAnalysisGridViewByDayViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.통신현황분석_시_표보기:
                    // Same pattern as the day grid, with the hour grid view model.
                    dialog = await RequestWindow<CommunicationStatusAnalysisGridViewByHourWindow, CommunicationStatusAnalysisGridViewByHourViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as CommunicationStatusAnalysisGridViewByHourViewModel ?? new CommunicationStatusAnalysisGridViewByHourViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.통신시험 or MenuType.통신시험_지정기기서버수신데이터검증 or MenuType.통신시험_지정기기수신로그조회:
                    // Worked through: 통신시험 selects 통신시험_지정기기서버수신데이터검증, and each of the two
                    // subtypes selects itself. As in the other grouped cases, the initializer runs
                    // only on a view model built here.
                    dialog = await RequestWindow<CommunicationTestOverallWindow, CommunicationTestOverallViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as CommunicationTestOverallViewModel ?? new CommunicationTestOverallViewModel(MenuViewModel) { SelectedMenuType = targetMenu == MenuType.통신시험 ? MenuType.통신시험_지정기기서버수신데이터검증 : targetMenu }
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.통신현황기간별분석 or MenuType.통신현황기간별분석_통신타입별 or MenuType.통신현황기간별분석_단말기업체제조사별 or MenuType.통신현황기간별분석_사업_단말기업체제조사별:
                    // The requested MenuType goes into the view model's constructor, so any of the
                    // four menus reaches a newly built instance. A caller-supplied instance is
                    // used as it is and does not receive targetMenu.
                    dialog = await RequestWindow<AnalysisByCommunicationStatusPeriodOverallWindow, AnalysisByCommunicationStatusPeriodOverallViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AnalysisByCommunicationStatusPeriodOverallViewModel ?? new AnalysisByCommunicationStatusPeriodOverallViewModel(targetMenu, MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.통신현황기간별분석_표보기:
                    // The grid window for period analysis has a view model type separate from the
                    // overall window above.
                    dialog = await RequestWindow<AnalysisByCommunicationStatusPeriodGridWindow, AnalysisByCommunicationStatusPeriodGridViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AnalysisByCommunicationStatusPeriodGridViewModel ?? new AnalysisByCommunicationStatusPeriodGridViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.통신현황수용가별현황분석:
                    // loadParam reaches AnalysisByCommunicationStatusSuyonggaViewModel.LoadAsync
                    // unchanged.
                    dialog = await RequestWindow<AnalysisByCommunicationStatusSuyonggaWindow, AnalysisByCommunicationStatusSuyonggaViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AnalysisByCommunicationStatusSuyonggaViewModel ?? new AnalysisByCommunicationStatusSuyonggaViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.통신원본검증유틸:
                    // The usual fallback on MenuViewModel, with the requesting overlay passed on.
                    dialog = await RequestWindow<OriginalCommunicationVerificationUtilWindow, OriginalCommunicationVerificationUtilViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as OriginalCommunicationVerificationUtilViewModel ?? new OriginalCommunicationVerificationUtilViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.통신원본분석:
                    // A caller's OriginalCommunicationAnalysisViewModel is used when given.
                    // Otherwise a new one is made, and it is not kept anywhere after the request.
                    dialog = await RequestWindow<OriginalCommunicationAnalysisWindow, OriginalCommunicationAnalysisViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as OriginalCommunicationAnalysisViewModel ?? new OriginalCommunicationAnalysisViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.수용가별종합정보 or MenuType.수용가별종합정보_수용가정보 or MenuType.수용가별종합정보_단말기정보 or MenuType.수용가별종합정보_검침이력_일 or MenuType.수용가별종합정보_검침이력_시 or MenuType.수용가별종합정보_월과금연계이력 or MenuType.수용가별종합정보_경보_이상_알람 or MenuType.수용가별종합정보_AS요청현황 or MenuType.수용가별종합정보_통신현황:
                    // Nine MenuTypes share this window. The new OverallBySuyonggaViewModel is
                    // built from MenuViewModel alone, so this case does not tell it which of the
                    // nine was requested; MenuViewTypeOfMainMenu, set before the switch, holds
                    // that value.
                    dialog = await RequestWindow<OverallBySuyonggaWindow, OverallBySuyonggaViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as OverallBySuyonggaViewModel ?? new OverallBySuyonggaViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.수용가별유지관리이력:
                    // Opens the maintenance history window with the usual fallback, and returns it
                    // when the show is non-modal.
                    dialog = await RequestWindow<SuyonggaMaintenanceManagementHistoryWindow, SuyonggaMaintenanceManagementHistoryViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as SuyonggaMaintenanceManagementHistoryViewModel ?? new SuyonggaMaintenanceManagementHistoryViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.이상사용량감지기준설정관리:
                    // The detection setting dialog, the exception registration dialog and the
                    // exception management window (this case and the next two) are separate view
                    // model types.
                    dialog = await RequestWindow<AbnormalUsagedDetectSettingManagementDialog, AbnormalUsagedDetectSettingManagementViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AbnormalUsagedDetectSettingManagementViewModel ?? new AbnormalUsagedDetectSettingManagementViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.이상사용량감지예외등록 or MenuType.이상사용량감지예외등록_수용가별 or MenuType.이상사용량감지예외등록_업종_구경별:
                    // Three MenuTypes share this registration dialog. The fallback view model is
                    // built only from MenuViewModel, so this case passes it no subtype.
                    dialog = await RequestWindow<AbnormalUsagedDetectExceptionRegisterDialog, AbnormalUsagedDetectExceptionRegisterViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AbnormalUsagedDetectExceptionRegisterViewModel ?? new AbnormalUsagedDetectExceptionRegisterViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.이상사용량감지예외관리:
                    // The usual fallback, with loadParam passed unchanged to LoadAsync.
                    dialog = await RequestWindow<AbnormalUsagedDetectExceptionManagementWindow, AbnormalUsagedDetectExceptionManagementViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AbnormalUsagedDetectExceptionManagementViewModel ?? new AbnormalUsagedDetectExceptionManagementViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.경보감지_대상관리:
                    // The target management window in this case and the exclusion dialog in the
                    // next use different view model types.
                    dialog = await RequestWindow<AlarmDetectionTargetManagementWindow, AlarmDetectionTargetManagementViewModel>
                            (         targetMenu
                                    , targetViewModel as AlarmDetectionTargetManagementViewModel ?? new AlarmDetectionTargetManagementViewModel(MenuViewModel)
                                    , asDialog
                                    , loadParam: loadParam
                                    , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.경보감지_제외등록:
                    // A caller's AlarmDetectionExceptionViewModel is used as given; otherwise a
                    // new one on MenuViewModel is created.
                    dialog = await RequestWindow<AlarmDetectionExceptionDialog, AlarmDetectionExceptionViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AlarmDetectionExceptionViewModel ?? new AlarmDetectionExceptionViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.수용가_변동이력:
                    // The customer and remote unit change history windows (this case and the next)
                    // each have their own view model type.
                    dialog = await RequestWindow<SuyonggaInfoChangeHistoryWindow, SuyonggaInfoChangeHistoryViewModel>
                                        (         targetMenu
                                                , targetViewModel as SuyonggaInfoChangeHistoryViewModel ?? new SuyonggaInfoChangeHistoryViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.원격단말기_변동이력:
                    // Same pattern as the customer change history, with
                    // RemoteUnitInfoChangeHistoryViewModel.
                    dialog = await RequestWindow<RemoteUnitInfoChangeHistoryWindow, RemoteUnitInfoChangeHistoryViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUnitInfoChangeHistoryViewModel ?? new RemoteUnitInfoChangeHistoryViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.수용가메모게시판_등록:
                    // The memo registration dialog and the memo detail dialog in the next case do
                    // not share a view model type.
                    dialog = await RequestWindow<RegisterSuyonggaMemoDialog, RegisterSuyonggaMemoViewModel>
                                        (         targetMenu
                                                , targetViewModel as RegisterSuyonggaMemoViewModel ?? new RegisterSuyonggaMemoViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.수용가메모게시판_상세보기:
                    // loadParam reaches DetailViewSuyonggaMemoViewModel.LoadAsync as given, and a
                    // modal show returns null.
                    dialog = await RequestWindow<DetailViewSuyonggaMemoDialog, DetailViewSuyonggaMemoViewModel>
                                        (         targetMenu
                                                , targetViewModel as DetailViewSuyonggaMemoViewModel ?? new DetailViewSuyonggaMemoViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS요청게시판_접수:
                    // The usual constructor-based fallback on MenuViewModel.
                    dialog = await RequestWindow<RegisterAfterServiceRequestDialog, RegisterAfterServiceRequestViewModel>
                                        (         targetMenu
                                                , targetViewModel as RegisterAfterServiceRequestViewModel ?? new RegisterAfterServiceRequestViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS요청게시판_결과등록:
                    // The fallback view model is built with an object initializer instead of a
                    // constructor. MainVM is the shared MenuViewModel, and UserInfo is whatever
                    // MenuViewModel.AppConfig.UserInfo holds at the moment of the request.
                    dialog = await RequestWindow<RegisterAfterServiceRequestResultDialog, RegisterAfterServiceRequestResultViewModel>
                                        (         targetMenu
                                                , targetViewModel as RegisterAfterServiceRequestResultViewModel ?? new RegisterAfterServiceRequestResultViewModel { MainVM = MenuViewModel, UserInfo = MenuViewModel.AppConfig.UserInfo }
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS요청게시판_이력등록:
                    // Built the same way as the result registration dialog above, with MainVM and
                    // UserInfo set by initializer.
                    dialog = await RequestWindow<RegisterAfterServiceRequestHistoryDialog, RegisterAfterServiceRequestHistoryViewModel>
                                        (         targetMenu
                                                , targetViewModel as RegisterAfterServiceRequestHistoryViewModel ?? new RegisterAfterServiceRequestHistoryViewModel { MainVM = MenuViewModel, UserInfo = MenuViewModel.AppConfig.UserInfo }
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS요청게시판_상세:
                    // The AS request detail dialog uses the constructor fallback on MenuViewModel.
                    dialog = await RequestWindow<DetailViewAfterServiceRequestDialog, DetailViewAfterServiceRequestViewModel>
                                        (         targetMenu
                                                , targetViewModel as DetailViewAfterServiceRequestViewModel ?? new DetailViewAfterServiceRequestViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS요청승인:
                    // The grant dialog in this case and the reject dialog in the next are separate
                    // view model types, each with its own fallback.
                    dialog = await RequestWindow<ASGrantDialog, ASGrantViewModel>
                                        (         targetMenu
                                                , targetViewModel as ASGrantViewModel ?? new ASGrantViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS요청거절:
                    // A caller's ASRejectViewModel is used as given; otherwise a new one on
                    // MenuViewModel is created.
                    dialog = await RequestWindow<ASRejectDialog, ASRejectViewModel>
                                        (         targetMenu
                                                , targetViewModel as ASRejectViewModel ?? new ASRejectViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS결과_처리등록_연결안내:
                    // Built by initializer like the AS result and history dialogs, with MainVM and
                    // UserInfo taken from MenuViewModel at the moment of the request.
                    dialog = await RequestWindow<AfterServiceResultRoutingDialog, AfterServiceResultRoutingViewModel>
                                        (         targetMenu
                                                , targetViewModel as AfterServiceResultRoutingViewModel ?? new AfterServiceResultRoutingViewModel { MainVM = MenuViewModel, UserInfo = MenuViewModel.AppConfig.UserInfo }
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.업무관리게시판_문의_요청등록:
                    // The request registration, result registration and detail dialogs for the
                    // work board (this case and the next two) are three separate view model types.
                    dialog = await RequestWindow<RegisterWorkBoardItemRequestDialog, RegisterWorkBoardItemRequestViewModel>
                                        (         targetMenu
                                                , targetViewModel as RegisterWorkBoardItemRequestViewModel ?? new RegisterWorkBoardItemRequestViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.업무관리게시판_처리등록:
                    // The usual fallback, with loadParam passed unchanged.
                    dialog = await RequestWindow<RegisterWorkBoardItemRequestResultDialog, RegisterWorkBoardItemRequestResultViewModel>
                                        (         targetMenu
                                                , targetViewModel as RegisterWorkBoardItemRequestResultViewModel ?? new RegisterWorkBoardItemRequestResultViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.업무관리게시판_상세보기:
                    // A caller's DetailViewWorkBoardItemRequestViewModel is used when given;
                    // otherwise a new one on MenuViewModel is created.
                    dialog = await RequestWindow<DetailViewWorkBoardItemRequestDialog, DetailViewWorkBoardItemRequestViewModel>
                                        (         targetMenu
                                                , targetViewModel as DetailViewWorkBoardItemRequestViewModel ?? new DetailViewWorkBoardItemRequestViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS업체_대상관리_단말기:
                    // This target management dialog and the register/modify window in the next
                    // case do not share a view model type.
                    dialog = await RequestWindow<ASCompanyManagementByRemoteUnitDialog, ASCompanyManagementByRemoteUnitViewModel>
                                        (         targetMenu
                                                , targetViewModel as ASCompanyManagementByRemoteUnitViewModel ?? new ASCompanyManagementByRemoteUnitViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS업체_대상관리_단말기_등록수정:
                    // The usual fallback on MenuViewModel, with the requesting overlay passed on.
                    dialog = await RequestWindow<RegisterASCompanyByRemoteUnitWindow, RegisterASCompanyByRemoteUnitViewModel>
                                        (         targetMenu
                                                , targetViewModel as RegisterASCompanyByRemoteUnitViewModel ?? new RegisterASCompanyByRemoteUnitViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS업체_유지관리이력_단말기:
                    // The history window runs on its own view model type, and loadParam goes to it
                    // unchanged.
                    dialog = await RequestWindow<ASCompanyHistoryByRemoteUnitWindow, ASCompanyHistoryByRemoteUnitViewModel>
                                        (         targetMenu
                                                , targetViewModel as ASCompanyHistoryByRemoteUnitViewModel ?? new ASCompanyHistoryByRemoteUnitViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS업체설정현황:
                    // The status window in this case and its meter unit counterpart in the next
                    // use different view model types.
                    dialog = await RequestWindow<ASCompanyStatusWindow, ASCompanyStatusViewModel>
                                        (         targetMenu
                                                , targetViewModel as ASCompanyStatusViewModel ?? new ASCompanyStatusViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS업체설정현황_계량기:
                    // Same pattern as the status window above, with
                    // ASCompanyStatusByMeterUnitViewModel.
                    dialog = await RequestWindow<ASCompanyStatusByMeterUnitWindow, ASCompanyStatusByMeterUnitViewModel>
                                        (         targetMenu
                                                , targetViewModel as ASCompanyStatusByMeterUnitViewModel ?? new ASCompanyStatusByMeterUnitViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.유지관리게시판_상세보기:
                    // The usual fallback, and a modal show returns null.
                    dialog = await RequestWindow<DetailViewMaintenanceBoardItemDialog, DetailViewMaintenanceBoardItemViewModel>
                                        (         targetMenu
                                                , targetViewModel as DetailViewMaintenanceBoardItemViewModel ?? new DetailViewMaintenanceBoardItemViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.유지관리_작업사진촬영예시:
                    // A caller's PhotoExampleByWorkViewModel is used as given; otherwise a new one
                    // on MenuViewModel is created.
                    dialog = await RequestWindow<PhotoExampleByWorkDialog, PhotoExampleByWorkViewModel>
                                        (         targetMenu
                                                , targetViewModel as PhotoExampleByWorkViewModel ?? new PhotoExampleByWorkViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.대표사진등록 or MenuType.대표사진등록_원격단말기 or MenuType.대표사진등록_계량기:
                    // Three MenuTypes share this dialog. The new view model is built from
                    // MenuViewModel alone, so the requested subtype is not passed to it here.
                    dialog = await RequestWindow<RegisterCoverPhotoDialog, RegisterCoverPhotoViewModel>
                                        (         targetMenu
                                                , targetViewModel as RegisterCoverPhotoViewModel ?? new RegisterCoverPhotoViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS접수현황SNS알림관리:

                    // This notification window and the send history and target windows in the next
                    // two cases are three separate view model types.
                    dialog = await RequestWindow<AsRequestStatusSnsNotificationManagementWindow, AsRequestStatusSnsNotificationManagementViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AsRequestStatusSnsNotificationManagementViewModel ?? new AsRequestStatusSnsNotificationManagementViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS접수현황SNS알림관리_전송이력:
                    // The usual fallback on MenuViewModel, with loadParam unchanged.
                    dialog = await RequestWindow<AsRequestStatusSnsNotificationManagementBySendHistoryWindow, AsRequestStatusSnsNotificationManagementBySendHistoryViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AsRequestStatusSnsNotificationManagementBySendHistoryViewModel ?? new AsRequestStatusSnsNotificationManagementBySendHistoryViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS접수현황SNS알림관리_대상관리:
                    // Unlike its two neighbours, the fallback view model here is made with the
                    // parameterless constructor, so this case does not give it MenuViewModel.
                    dialog = await RequestWindow<AsRequestStatusSnsNotificationManagementByTargetWindow, AsRequestStatusSnsNotificationManagementByTargetViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as AsRequestStatusSnsNotificationManagementByTargetViewModel ?? new AsRequestStatusSnsNotificationManagementByTargetViewModel()
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);

                    break;

                case var _ when targetMenu == MenuType.통신이상AS접수자동설정:
                    // The usual constructor-based fallback on MenuViewModel.
                    dialog = await RequestWindow<CommAnomalyASRegisterAutoSetDialog, CommAnomalyASRegisterAutoSetViewModel>
                                        (         targetMenu
                                                , targetViewModel as CommAnomalyASRegisterAutoSetViewModel ?? new CommAnomalyASRegisterAutoSetViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AS자동승인설정:
                    // A caller's ASGranAutoSetViewModel is used as given; otherwise a new one on
                    // MenuViewModel is created.
                    dialog = await RequestWindow<ASGranAutoSetDialog, ASGranAutoSetViewModel>
                                        (         targetMenu
                                                , targetViewModel as ASGranAutoSetViewModel ?? new ASGranAutoSetViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.현장정보_재등록_이력:
                    // The history window, the re-registration dialog and the detail dialog (this
                    // case and the next two) are separate view model types.
                    dialog = await RequestWindow<SiteInfoReRegistHistoryWindow, SiteInfoReRegistHistoryViewModel>
                                        (         targetMenu
                                                , targetViewModel as SiteInfoReRegistHistoryViewModel ?? new SiteInfoReRegistHistoryViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.현장정보_재등록:
                    // The usual fallback, with loadParam handed to LoadAsync unchanged.
                    dialog = await RequestWindow<ReRegistSiteInfoDialog, ReRegistSiteInfoViewModel>
                                        (         targetMenu
                                                , targetViewModel as ReRegistSiteInfoViewModel ?? new ReRegistSiteInfoViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.현장정보_재등록_상세보기:
                    // The fallback is built by initializer, with MainVM and UserInfo taken from
                    // MenuViewModel at the moment of the request.
                    dialog = await RequestWindow<DetailViewReRegistSiteInfoDialog, DetailViewReRegistSiteInfoViewModel>
                                        (         targetMenu
                                                , targetViewModel as DetailViewReRegistSiteInfoViewModel ?? new DetailViewReRegistSiteInfoViewModel { MainVM = MenuViewModel, UserInfo = MenuViewModel.AppConfig.UserInfo }
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.원격단말기자산관리:
                    // The usual fallback on MenuViewModel, and the window is returned for a
                    // non-modal show.
                    dialog = await RequestWindow<RemoteUnitAssetManagementWindow, RemoteUnitAssetManagementViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUnitAssetManagementViewModel ?? new RemoteUnitAssetManagementViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.통신비트렌드분석 or MenuType.통신비트렌드분석_통신타입별 or MenuType.통신비트렌드분석_단기품목별 or MenuType.통신비트렌드분석_기기상태별:
                    // The group menu 통신비트렌드분석 selects 통신비트렌드분석_통신타입별, and each of the three
                    // subtypes selects itself. This applies only when this case builds the view
                    // model.
                    dialog = await RequestWindow<CommunicationCostTrendAnalysisWindow, CommunicationCostTrendAnalysisViewModel>
                                        (         targetMenu
                                                , targetViewModel as CommunicationCostTrendAnalysisViewModel ?? new CommunicationCostTrendAnalysisViewModel(MenuViewModel) { SelectedMenuType = targetMenu == MenuType.통신비트렌드분석 ? MenuType.통신비트렌드분석_통신타입별 : targetMenu }
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.통신비단가관리:
                    // A caller's CommunicationUnitCostManagementViewModel is used as given;
                    // otherwise a new one on MenuViewModel is created.
                    dialog = await RequestWindow<CommunicationUnitCostManagementWindow, CommunicationUnitCostManagementViewModel>
                                        (         targetMenu
                                                , targetViewModel as CommunicationUnitCostManagementViewModel ?? new CommunicationUnitCostManagementViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.원격단말기등록관리:
                    // The usual fallback, with the requesting overlay passed on.
                    dialog = await RequestWindow<RemoteUnitRegistManagementWindow, RemoteUnitRegistManagementViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUnitRegistManagementViewModel ?? new RemoteUnitRegistManagementViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.설치취소_회수_대상재확인:
                    // The four target confirmation dialogs (this case and the next three) each
                    // have their own view model type.
                    dialog = await RequestWindow<RemoteUnitInstallCancelTargetConfirmDialog, RemoteUnitInstallCancelTargetConfirmViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUnitInstallCancelTargetConfirmViewModel ?? new RemoteUnitInstallCancelTargetConfirmViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.자산취소_등록취소_대상재확인:
                    // Same pattern as the confirmation above, with
                    // RemoteUnitAssetRegisterCancelTargetConfirmViewModel.
                    dialog = await RequestWindow<RemoteUnitAssetRegisterCancelTargetConfirmDialog, RemoteUnitAssetRegisterCancelTargetConfirmViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUnitAssetRegisterCancelTargetConfirmViewModel ?? new RemoteUnitAssetRegisterCancelTargetConfirmViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.폐기처리_불용_대상재확인:
                    // Same pattern, with RemoteUnitDumpAsNotAvailableTargetConfirmViewModel.
                    dialog = await RequestWindow<RemoteUnitDumpAsNotAvailableTargetConfirmDialog, RemoteUnitDumpAsNotAvailableTargetConfirmViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUnitDumpAsNotAvailableTargetConfirmViewModel ?? new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.폐기처리_분실_대상재확인:
                    // Same pattern, with RemoteUnitDumpAsLostTargetConfirmViewModel.
                    dialog = await RequestWindow<RemoteUnitDumpAsLostTargetConfirmDialog, RemoteUnitDumpAsLostTargetConfirmViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUnitDumpAsLostTargetConfirmViewModel ?? new RemoteUnitDumpAsLostTargetConfirmViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.신규원격단말기등록및검증:
                    // The usual fallback, with loadParam passed unchanged.
                    dialog = await RequestWindow<NewRemoteUnitRegistWindow, NewRemoteUnitRegistViewModel>
                                        (         targetMenu
                                                , targetViewModel as NewRemoteUnitRegistViewModel ?? new NewRemoteUnitRegistViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.관리필요단말기현황 or MenuType.관리필요단말기현황_설치취소_회수_단말관리 or MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리 or MenuType.관리필요단말기현황_재약정필요_단말관리 or MenuType.관리필요단말기현황_확인불가_서버수신_단말관리 or MenuType.관리필요단말기현황_재전송_과다_단말관리:
                    // Six MenuTypes open this window. With no loadParam, the requested MenuType
                    // itself is boxed and passed as the load parameter, so a request for
                    // 관리필요단말기현황_재약정필요_단말관리 loads with that value. A caller's own loadParam
                    // replaces it entirely.
                    dialog = await RequestWindow<ManagementRequiredRmUnitStatusOverallWindow, ManagementRequiredRmUnitStatusOverallViewModel>
                                        (         targetMenu
                                                , targetViewModel as ManagementRequiredRmUnitStatusOverallViewModel ?? new ManagementRequiredRmUnitStatusOverallViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam ?? targetMenu
                                                , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.단말기_회수등록:
                    // The usual fallback on MenuViewModel; a modal show returns null.
                    dialog = await RequestWindow<RemoteUnitRecallRegisterDialog, RemoteUnitRecallRegisterViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUnitRecallRegisterViewModel ?? new RemoteUnitRecallRegisterViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.해지신청_출력방식_재확인:
                    // A caller's RemoteUniCloseRequestExportTypeConfirmViewModel is used as given;
                    // otherwise a new one on MenuViewModel is created.
                    dialog = await RequestWindow<RemoteUniCloseRequestExportTypeConfirmDialog, RemoteUniCloseRequestExportTypeConfirmViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUniCloseRequestExportTypeConfirmViewModel ?? new RemoteUniCloseRequestExportTypeConfirmViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                    

                case var _ when targetMenu == MenuType.통신해지_목록_출력이력:
                    // The usual fallback, with loadParam unchanged.
                    dialog = await RequestWindow<CommunicationCloseListExportHistoryWindow, CommunicationCloseListExportHistoryViewModel>
                                        (         targetMenu
                                                , targetViewModel as CommunicationCloseListExportHistoryViewModel ?? new CommunicationCloseListExportHistoryViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.단말기일괄설정변경:
                    // The batch setting dialog runs on RemoteUnitSettingChangeDialogViewModel,
                    // either supplied by the caller or created on MenuViewModel.
                    dialog = await RequestWindow<RemoteUnitSettingChangeDialog, RemoteUnitSettingChangeDialogViewModel>
                                        (         targetMenu
                                                , targetViewModel as RemoteUnitSettingChangeDialogViewModel ?? new RemoteUnitSettingChangeDialogViewModel(MenuViewModel)
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.계량기사업등록관리_상세보기:

                    // The meter unit project detail window in this case and the registration
                    // dialog in the next use different view model types.
                    dialog = await RequestWindow<ProjectInfoDetailByMeterUnitWindow, ProjectInfoDetailByMeterUnitViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as ProjectInfoDetailByMeterUnitViewModel ?? new ProjectInfoDetailByMeterUnitViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기사업등록관리:
                    // The usual fallback, with loadParam passed unchanged.
                    dialog = await RequestWindow<MeterUnitProjectInfoRegisterManagementDialog, MeterUnitProjectInfoRegisterManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitProjectInfoRegisterManagementViewModel ?? new MeterUnitProjectInfoRegisterManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu is MenuType.계량기작업등록관리 or MenuType.계량기작업등록관리_신규등록 or MenuType.계량기작업등록관리_작업취소관리:

                    // Three MenuTypes share this window. The fallback view model is built from
                    // MenuViewModel alone, so this case does not pass the requested subtype.
                    dialog = await RequestWindow<RegisterWorkManagementByDeviceWindow, RegisterWorkManagementByDeviceViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RegisterWorkManagementByDeviceViewModel ?? new RegisterWorkManagementByDeviceViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기작업등록재확인:
                    // A caller's MeterUnitRegisterTargetConfirmViewModel is used as given;
                    // otherwise a new one on MenuViewModel is created.
                    dialog = await RequestWindow<MeterUnitRegisterTargetConfirmDialog, MeterUnitRegisterTargetConfirmViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitRegisterTargetConfirmViewModel ?? new MeterUnitRegisterTargetConfirmViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기등록반출관리:
                    // The usual fallback on MenuViewModel.
                    dialog = await RequestWindow<MeterUnitResistInOutManagementWindow, MeterUnitResistInOutManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitResistInOutManagementViewModel ?? new MeterUnitResistInOutManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기작업진행GIS상황판:

                    // The meter unit GIS board has its own view model type, separate from the
                    // remote unit board.
                    dialog = await RequestWindow<MeterUnitWorkProgressGisBoardWindow, MeterUnitWorkProgressGisBoardViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitWorkProgressGisBoardViewModel ?? new MeterUnitWorkProgressGisBoardViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기작업진행트랜드:
                    {
                        // The braces only scope this case's statements. The call is the usual
                        // fallback-and-show.
                        dialog = await RequestWindow<MeterUnitWorkProgressTrendWindow, MeterUnitWorkProgressTrendViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitWorkProgressTrendViewModel ?? new MeterUnitWorkProgressTrendViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    }

                    break;

                case var _ when targetMenu == MenuType.계량기작업결과이력:
                    // The result history window and the new-install history window in the next
                    // case use different view model types.
                    dialog = await RequestWindow<MeterUnitWorkResultHistoryWindow, MeterUnitWorkResultHistoryViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitWorkResultHistoryViewModel ?? new MeterUnitWorkResultHistoryViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.계량기작업결과이력_신설:
                    // The usual fallback, with loadParam passed unchanged.
                    dialog = await RequestWindow<NewMeterUnitWorkResultHistoryWindow, NewMeterUnitWorkResultHistoryViewModel>
                                                            (        targetMenu
                                                                    ,targetViewModel as NewMeterUnitWorkResultHistoryViewModel ?? new NewMeterUnitWorkResultHistoryViewModel(MenuViewModel)
                                                                    ,asDialog
                                                                    , loadParam: loadParam
                                                                    , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기작업결과이력_신설_등록:
                    // A caller's RegisterMeterUnitWorkResultViewModel is used as given; otherwise
                    // a new one on MenuViewModel is created.
                    dialog = await RequestWindow<RegisterMeterUnitWorkResultDialog, RegisterMeterUnitWorkResultViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RegisterMeterUnitWorkResultViewModel ?? new RegisterMeterUnitWorkResultViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기작업동파이력:
                    // The usual fallback on MenuViewModel; a modal show returns null.
                    dialog = await RequestWindow<MeterUnitWorkFrozenHistoryWindow, MeterUnitWorkFrozenHistoryViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitWorkFrozenHistoryViewModel ?? new MeterUnitWorkFrozenHistoryViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.계량기작업자간대상관리 or MenuType.계량기작업자간대상관리_작업자간대상관리 or MenuType.계량기작업자간대상관리_작업자대상초기화:
                    // Three MenuTypes share this dialog. The fallback view model is built from
                    // MenuViewModel alone, so this case does not pass it the subtype.
                    dialog = await RequestWindow<MeterUnitWorkManTargetManagementOverallDialog, MeterUnitWorkManTargetManagementOverallViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitWorkManTargetManagementOverallViewModel ?? new MeterUnitWorkManTargetManagementOverallViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기작업자별작업현황조회:
                    // The usual fallback, with the requesting overlay passed on.
                    dialog = await RequestWindow<MeterUnitWorkersStatusWindow, MeterUnitWorkersStatusViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitWorkersStatusViewModel ?? new MeterUnitWorkersStatusViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.사진저장_기간별_계량기:

                    // The meter unit period photo window in this case and its viewer in the next
                    // use different view model types.
                    dialog = await RequestWindow<PhotoOutputByPeriodByMeterUnitWindow, PhotoOutputByPeriodByMeterUnitViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as PhotoOutputByPeriodByMeterUnitViewModel ?? new PhotoOutputByPeriodByMeterUnitViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.사진저장_기간별_계량기_사진보기:
                    // The fallback is built with the named argument parent, leaving the
                    // constructor's other parameters at their defaults.
                    dialog = await RequestWindow<FileItemsViewerOnPhotoOutputByPeriodByMeterUnitDialog, FileItemsViewerOnPhotoOutputByPeriodByMeterUnitViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as FileItemsViewerOnPhotoOutputByPeriodByMeterUnitViewModel ?? new FileItemsViewerOnPhotoOutputByPeriodByMeterUnitViewModel(parent: MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.계량기_설치변경요청관리_설치이전 or MenuType.계량기_설치변경요청관리_설치취소 or MenuType.계량기_설치변경요청관리_교체목록일괄등록:
                    // With no loadParam, a new query parameter DTO is built with SelectedMenuType
                    // set to the requested menu, so a request for 계량기_설치변경요청관리_설치취소 loads with
                    // that menu selected. A caller's loadParam passes unchanged, and its
                    // SelectedMenuType is not touched.
                    dialog = await RequestWindow<MeterUnitInstallChangeReqestManagementWindow, MeterUnitInstallChangeReqestManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitInstallChangeReqestManagementViewModel ?? new MeterUnitInstallChangeReqestManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam ?? new MeterUnitInstallChangeManagementQueryParameterDtoViewModel { SelectedMenuType = targetMenu }
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기_설치변경요청관리_교체목록일괄등록_업로드이력:
                    // The upload history window runs on its own view model type, apart from the
                    // install-change window above.
                    dialog = await RequestWindow<MeterUnitInstallChangeReqestManagementByBatchUploadHistoryWindow, MeterUnitInstallChangeReqestManagementByBatchUploadHistoryViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitInstallChangeReqestManagementByBatchUploadHistoryViewModel ?? new MeterUnitInstallChangeReqestManagementByBatchUploadHistoryViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu is MenuType.계량기수용가연결관리 or MenuType.계량기수용가연결관리_수용가연결 or MenuType.계량기수용가연결관리_수용가연결이력:
                    // IsSuyonggaLinkTabSelected is set only on a newly built view model. It is
                    // true for 계량기수용가연결관리 and 계량기수용가연결관리_수용가연결, and false for 계량기수용가연결관리_수용가연결이력.
                    // A missing loadParam becomes an empty
                    // SuyonggaLinkManagementQueryParameterDtoViewModel, so LoadAsync never gets
                    // null from this case.
                    dialog = await RequestWindow<SuyonggaLinkManagementWindow, SuyonggaLinkManagementViewModel>
                                                                (           targetMenu
                                                                         , targetViewModel as SuyonggaLinkManagementViewModel ?? new SuyonggaLinkManagementViewModel(MenuViewModel) { IsSuyonggaLinkTabSelected = targetMenu != MenuType.계량기수용가연결관리_수용가연결이력 }
                                                                         , asDialog
                                                                         , loadParam: loadParam ?? new SuyonggaLinkManagementQueryParameterDtoViewModel()
                                                                         , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기_작업정보:
                    // The usual fallback on MenuViewModel.
                    dialog = await RequestWindow<MeterUnitWorkInfoManagementWindow, MeterUnitWorkInfoManagementViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitWorkInfoManagementViewModel ?? new MeterUnitWorkInfoManagementViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.계량기_작업결과_변경:
                    // A caller's MeterUnitWorkResultModifyViewModel is used as given; otherwise a
                    // new one on MenuViewModel is created.
                    dialog = await RequestWindow<MeterUnitWorkResultModifyDialog, MeterUnitWorkResultModifyViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitWorkResultModifyViewModel ?? new MeterUnitWorkResultModifyViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기_설비작업_이력:
                    // The facility work history window in this case and the registration dialog in
                    // the next use different view model types.
                    dialog = await RequestWindow<MeterUnitFacilityWorkHistoryWindow, MeterUnitFacilityWorkHistoryViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as MeterUnitFacilityWorkHistoryViewModel ?? new MeterUnitFacilityWorkHistoryViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.계량기_설비작업_등록:
                    // The usual fallback, with loadParam passed unchanged.
                    dialog = await RequestWindow<RegisterMeterUnitFacilityWorkDialog, RegisterMeterUnitFacilityWorkViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as RegisterMeterUnitFacilityWorkViewModel ?? new RegisterMeterUnitFacilityWorkViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                // Nine MenuTypes share the settings window: the group menu and eight tabs. The
                // default query parameter is built on MenuViewModel only when loadParam is null; a
                // caller's loadParam is passed unchanged, with its own SelectedMenuType.
                case var _ when targetMenu == MenuType.환경설정
                              || targetMenu == MenuType.환경설정_권한관리
                              || targetMenu == MenuType.환경설정_사용자관리
                              || targetMenu == MenuType.환경설정_사업소관리
                              || targetMenu == MenuType.환경설정_업체관리
                              || targetMenu == MenuType.환경설정_업체별통신타입관리
                              || targetMenu == MenuType.환경설정_공통코드관리
                              || targetMenu == MenuType.환경설정_기술지원
                              || targetMenu == MenuType.환경설정_라이선스관리:
                    // A tab menu opens the settings window on that tab (SystemConfigViewModel takes the
                    // tab from the parameter's SelectedMenuType); the group menu opens it on the first tab.
                    dialog = await RequestWindow<SystemConfigWindow, SystemConfigViewModel>
                                                                (           targetMenu
                                                                         , targetViewModel as SystemConfigViewModel ?? new SystemConfigViewModel(MenuViewModel)
                                                                         , asDialog
                                                                         , loadParam: loadParam ?? new SystemConfigQueryParameterDtoViewModel(MenuViewModel)
                                                                           {
                                                                               SelectedMenuType = targetMenu == MenuType.환경설정 ? MenuType.환경설정_권한관리 : targetMenu
                                                                           }
                                                                         , overlay: overlay);

                    break;



                case var _ when targetMenu == MenuType.환경설정_권한관리_등록수정:
                    // Each settings registration dialog, from here through the common code case,
                    // is its own window with its own view model type. It is separate from
                    // SystemConfigViewModel.
                    dialog = await RequestWindow<SystemConfigManagementAuthorityRegisterDialog, SystemConfigManagementAuthorityRegisterViewModel>
                                                               (           targetMenu
                                                                          , targetViewModel as SystemConfigManagementAuthorityRegisterViewModel ?? new SystemConfigManagementAuthorityRegisterViewModel(MenuViewModel)
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.환경설정_사용자관리_등록수정:
                    // The user registration dialog uses the usual fallback on MenuViewModel.
                    dialog = await RequestWindow<SystemConfigManagementUserRegisterDialog, SystemConfigManagementUserRegisterViewModel>
                                                               (           targetMenu
                                                                          , targetViewModel as SystemConfigManagementUserRegisterViewModel ?? new SystemConfigManagementUserRegisterViewModel(MenuViewModel)
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.환경설정_사업소관리_등록수정:
                    // The window type here is SystemConfigManagementDivisionRegistDialog, while
                    // its view model is SystemConfigManagementDivisionRegisterViewModel.
                    dialog = await RequestWindow<SystemConfigManagementDivisionRegistDialog, SystemConfigManagementDivisionRegisterViewModel>
                                                               (           targetMenu
                                                                          , targetViewModel as SystemConfigManagementDivisionRegisterViewModel ?? new SystemConfigManagementDivisionRegisterViewModel(MenuViewModel)
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.환경설정_업체관리_등록수정:
                    // Same pairing as the division case, for the company registration dialog.
                    dialog = await RequestWindow<SystemConfigManagementCompanyRegistDialog, SystemConfigManagementCompanyRegisterViewModel>
                                                               (           targetMenu
                                                                          , targetViewModel as SystemConfigManagementCompanyRegisterViewModel ?? new SystemConfigManagementCompanyRegisterViewModel(MenuViewModel)
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.환경설정_업체별통신타입관리_등록수정:
                    // The dialog type and the view model type differ in name here; RequestWindow
                    // only requires that they derive from WindowBase and WindowViewModel.
                    dialog = await RequestWindow<SystemConfigManagementIspCommTypeByCompanyRegistDialog, SystemConfigManagementCommTypeByCompanyRegisterViewModel>
                                                               (           targetMenu
                                                                          , targetViewModel as SystemConfigManagementCommTypeByCompanyRegisterViewModel ?? new SystemConfigManagementCommTypeByCompanyRegisterViewModel(MenuViewModel)
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.환경설정_공통코드관리_등록수정:
                    // The last settings registration dialog uses the usual fallback on
                    // MenuViewModel.
                    dialog = await RequestWindow<SystemConfigManagementCommonCodeRegistDialog, SystemConfigManagementCommonCodeRegisterViewModel>
                                                               (           targetMenu
                                                                          , targetViewModel as SystemConfigManagementCommonCodeRegisterViewModel ?? new SystemConfigManagementCommonCodeRegisterViewModel(MenuViewModel)
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.관심그룹:
                    // The view model is chosen in three steps: a caller's instance, else
                    // InterestGroupManagementVM kept on MenuViewModel, else a new one. A kept
                    // instance is initialized again by RequestWindow on each request.
                    dialog = await RequestWindow<InterestGroupManagementWindow, InterestGroupManagementViewModel>
                                                                (           targetMenu
                                                                              , targetViewModel as InterestGroupManagementViewModel ?? MenuViewModel.InterestGroupManagementVM ?? new InterestGroupManagementViewModel(MenuViewModel)
                                                                              , asDialog
                                                                              , loadParam: loadParam
                                                                              , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.수용가검색:
                    // The view model is chosen in three steps: a caller's instance, else
                    // SuyonggaSearchVM on MenuViewModel, else a new one built on CustomerInfoVM.
                    // RequestWindow also makes this dialog Topmost when it is shown non-modally.
                    dialog = await RequestWindow<SuyonggaSearchDialog, SuyonggaSearchViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as SuyonggaSearchViewModel ?? MenuViewModel.SuyonggaSearchVM ?? new SuyonggaSearchViewModel(MenuViewModel.CustomerInfoVM, MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);

                    break;

                case var _ when targetMenu == MenuType.화면캡쳐:
                    // The same three-step choice, with CaptureQueryVM as the kept instance.
                    dialog = await RequestWindow<CaptureQueryDialog, CaptureQueryViewModel>
                                                            (          targetMenu
                                                                     , targetViewModel as CaptureQueryViewModel ?? MenuViewModel.CaptureQueryVM ?? new CaptureQueryViewModel(MenuViewModel)
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.위치지도:
                    // The usual fallback on MenuViewModel, with loadParam passed unchanged.
                    dialog = await RequestWindow<LocationMapWindow, LocationMapWindowViewModel>
                                                (           targetMenu
                                                         , targetViewModel as LocationMapWindowViewModel ?? new LocationMapWindowViewModel(MenuViewModel)
                                                         , asDialog
                                                         , loadParam: loadParam
                                                         , overlay: overlay);
                    
                    break;

                // A loadParam that is not a string reaches the RoadViewModel constructor as null.
                // The same object is also passed on as loadParam to LoadAsync.
                case var _ when targetMenu == MenuType.로드뷰:
                    // The road view uses a new RoadViewModel on the requested URL (loadParam), not
                    // the shared MenuViewModel. Each request therefore starts with fresh map state.
                    // The MenuType is passed as a literal, and it is equal to targetMenu in this
                    // case.
                    dialog = await RequestWindow<AlraVio.RoadViewDialog, AlraVio.RoadViewModel>(
                          MenuType.로드뷰
                        , new AlraVio.RoadViewModel(loadParam as string)
                        , asDialog
                        , loadParam: loadParam
                        , overlay: overlay
                        );
                    break;

                case var _ when targetMenu == MenuType.TEST:
                    // Opens the test window with the usual fallback.
                    dialog = await RequestWindow<TestWindow, TestViewModel>
                                            (           targetMenu
                                                     , targetViewModel as TestViewModel ?? new TestViewModel(MenuViewModel)
                                                     , asDialog
                                                     , loadParam: loadParam
                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.TEST2:
                    // Same pattern as TEST, with Test2ViewModel.
                    dialog = await RequestWindow<Test2Window, Test2ViewModel>
                                        (           targetMenu
                                                 , targetViewModel as Test2ViewModel ?? new Test2ViewModel(MenuViewModel)
                                                 , asDialog
                                                 , loadParam: loadParam
                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.DEBUG:
                    // Opens the debug dialog with the usual fallback on MenuViewModel.
                    dialog = await RequestWindow<DebugDialog, DebugViewModel>
                                                        (          targetMenu
                                                                 , targetViewModel as DebugViewModel ?? new DebugViewModel(MenuViewModel)
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

            }

            // Null for every path that opens no window through RequestWindow, and for every
            // RequestWindow call made with asDialog true. Callers that need the window must check
            // for null.
            return dialog;
        }

        /// <summary>
        /// Opens TWindow on the given view model and returns it. The steps run in order: initialize
        /// the view model, show it modally (asDialog) or not, optionally maximize, then apply
        /// per-menu window settings. The constraints on TWindow and TViewModel are what allow the
        /// show helpers, InitiaizeVM and LoadAsync to be called here. In modal mode nothing assigns
        /// window, so the method returns null.
        /// </summary>
        private static async Task<TWindow> RequestWindow<TWindow, TViewModel>(MenuType targetMenu, TViewModel viewModel, bool asDialog = false, bool asFullScreen = false
                                                                    , int delayToFullScreenMSec = 100, object loadParam = null, IOverlay overlay = null
                                                                    , bool isNewWindow = false ) where TWindow : WindowBase
                                                                                                 where TViewModel : WindowViewModel
        {
            // Assigned only in the non-modal branch. After a modal show it stays null, and the
            // maximize and Topmost steps below then skip it through their null checks.
            TWindow window = null;

            // The view model is initialized before it is handed to the window. The shared
            // MenuViewModel was initialized once at start (App) and holds what the login set up,
            // so it is not initialized again; its load is the main window's (the start menu), so
            // other windows sharing it do not run it.
            bool isSharedMainVM = ReferenceEquals(viewModel, MenuViewModel);
            if (!isSharedMainVM)
            {
                // InitiaizeVM runs before the show. A view model reused across requests, such as
                // the mini view's or one kept on MenuViewModel, is therefore initialized again on
                // each request that reaches here.
                viewModel.InitiaizeVM();
            }
            // The load is handed on as a delegate and is not run here. Worked through: MAIN passes
            // MenuViewModel with TWindow MainWindow, so LoadAsync(loadParam) runs. MenuViewModel
            // given to any other window type would get Task.CompletedTask. Every other view model
            // gets LoadAsync(loadParam).
            Func<TViewModel, Task> load = (vm) => isSharedMainVM && typeof(TWindow) != typeof(MainWindow) ? Task.CompletedTask : vm.LoadAsync(loadParam);

            // asDialog comes straight from RequestMenu's caller. No case forces it on or off; one
            // board window only reuses it as asFullScreen.
            if (asDialog)
            {
                // ShowWindow is not awaited, and the TViewModel it returns replaces the local
                // viewModel. The log line below reads IsOk and SelectedRestult from that returned
                // instance.
                viewModel = DorleZo.NewWindow.ShowWindow<TWindow, TViewModel>(
                                        () => viewModel,
                                        load,
                                        overlay: overlay);
                // SelectedRestult may be null, for example when the dialog was closed without a
                // choice, and a view model that is no dialog has neither. The null-conditionals
                // log empty values in those cases.
                LogUtil.AddLog($"IsOk={(viewModel as DialogViewModel)?.IsOk} / DialogResult={(viewModel as DialogViewModel)?.SelectedRestult?.Result}", LogType.INFO, LogSrcType.PC);
            }
            else
            {
                // ShowWindowAsync closes an open window of the same type first and shows the new
                // one. isNewWindow is forwarded unchanged, and it is false for every caller in
                // this file.
                window = await DorleZo.NewWindow.ShowWindowAsync<TWindow, TViewModel>(
                                        () => viewModel,
                                        load, isNewWindow, overlay: overlay);
            }

            // Reached in both modes. The window is maximized only if it is non-null and visible
            // after the delay, and this is done through WindowStateEx rather than WPF's
            // WindowState.
            if (asFullScreen)
            {
                // delayToFullScreenMSec defaults to 100 and no call in this file overrides it. The
                // visibility check therefore happens about 100 ms after the show step.
                await Task.Delay(delayToFullScreenMSec);

                if (window != null && window.IsVisible)
                {
                    window.WindowStateEx = WindowStateEx.Maximized;
                }
            }


            // Per-menu settings applied after the show, keyed by the same targetMenu that
            // RequestMenu received. Only 수용가검색 has one, and every other MenuType goes to default.
            switch (targetMenu)
            {
                case var _ when targetMenu == MenuType.수용가검색:
                    // The null-conditional assignment does nothing after a modal show, where
                    // window is null. For a non-modal search dialog, Topmost keeps it above the
                    // application's other windows.
                    window?.Topmost = true;
                    break;
                default:
                    break;
            }

            // Either the window ShowWindowAsync returned or null in modal mode. RequestMenu hands
            // it back to its caller unchanged.
            return window;
        }
    }
}
