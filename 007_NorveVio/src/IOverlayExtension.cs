using LanvoRix;
using FensaTia;
using DorleZo;
using NorveVio.MeterUnitManagement;
using NorveVio.MeterUnitMobileManagement;
using NorveVio.MeterUnitWorkManagement;
using NorveVio.Management;
using NorveVio.MapManagement;
using NorveVio.RemoteUnitManagement;
using NorveVio.SystemAdmin;
using NorveVio.SystemConfiguration;
using FileItemCommon = DorleZo.FileItemCommon;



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
        /// Finds the IOverlay for a control by going through the window that hosts it. A null
        /// argument throws. If the control is not inside a window, or that window's DataContext is
        /// not an IOverlay, the result is null.
        /// </summary>
        public static IOverlay FindOverlayProvider(this DependencyObject self) {
            if (self == null) { throw new ArgumentNullException(nameof(self)); }
            
            // Window.GetWindow returns null for an element that is not yet attached to a window.
            // The null-conditional on the next line turns that case into a null result instead of
            // an exception.
            var owner = Window.GetWindow(self);

            // Only the DataContext of the top-level window is checked. A nested control's own
            // DataContext is never used here.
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
                                                       , MenuType fromMenu = MenuType.Unknown
                                                       , object loadParam = null
                                                       , [CallerMemberName] string caller = "") 
        {

            // MenuViewModel is static and resolved once from the first overlay that calls in.
            // Every later call reuses it, whichever overlay it comes from.
            if (MenuViewModel == null)
            {
                MenuViewModel = (ViewModelMain)ViewModelMain.Find(overlay, out _);
            }

            // The windows of closeTargetWindowType are cleared before the new screen is resolved
            // and opened. Passing null leaves the clearing decision to ClearDialogView.
            await overlay.ClearDialogView(closeTargetWindowType);

            // Top-level menu items are searched first. Submenus are only searched when no
            // top-level item has this MenuID.
            var originMainMenu = MenuViewModel.MainMenuItemViewModels.FirstOrDefault(m => m.MenuID == targetMenu);

            if (originMainMenu == null)
            {
                // Only one level of submenus is searched, and the first parent whose submenu
                // matches wins. If nothing matches, originMainMenu stays null and the window below
                // is still opened.
                foreach (var item in MenuViewModel.MainMenuItemViewModels)
                {
                    originMainMenu = item.SubMenuItemViewModels.FirstOrDefault(m => m.MenuID == targetMenu);

                    if (originMainMenu != null)
                        break;
                }
            }

            WindowBase dialog = null;

            // These static fields are set before any window is created, so the view model's load
            // step can read the target menu and the calling menu. They keep the values of the most
            // recent request.
            MenuViewTypeOfMainMenu = targetMenu;
            fromMenuType = fromMenu;

            // Each case maps a MenuType to its window type. All but one share MenuViewModel. A
            // MenuType with no case opens nothing, and the method returns null.
            switch (targetMenu)
            {
                   

                case var _ when targetMenu == MenuType.MainWindow:
                    // When asDialog is true, RequestWindow returns null, so callers in dialog mode
                    // get a null WindowBase here and in every case below.
                    dialog = await RequestWindow<MainWindow, ViewModelMain>(targetMenu, MenuViewModel, asDialog, loadParam: loadParam, overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.MainWindowMiniView:
                    dialog = await RequestWindow<MainWindowMiniView, ViewModelMain>(targetMenu, MenuViewModel, asDialog, loadParam: loadParam, overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.AuthenticationWindow:
                    dialog = await RequestWindow<AuthenticationWindow, ViewModelMain>(targetMenu, MenuViewModel, asDialog, loadParam: loadParam, overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.LoginWindow:
                    dialog = await RequestWindow<LoginWindow, ViewModelMain>(targetMenu, MenuViewModel, asDialog, loadParam: loadParam, overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.ManualWindow:
                    dialog = await RequestWindow<ManualWindow, ViewModelMain>(targetMenu, MenuViewModel, asDialog, loadParam: loadParam, overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.ManualWebWindow:
                    dialog = await RequestWindow<ManualWebWindow, ViewModelMain>(targetMenu, MenuViewModel, asDialog, loadParam: loadParam, overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.WebPageWindow:
                    dialog = await RequestWindow<WebPageWindow, ViewModelMain>(targetMenu, MenuViewModel, asDialog, loadParam: loadParam, overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.CommonMiniViewAlarmWindow:
                    dialog = await RequestWindow<CommonMiniViewAlarmWindow, ViewModelMain>(targetMenu, MenuViewModel, asDialog, loadParam: loadParam, overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.SuyonggaSearchResultDialog:
                    dialog = await RequestWindow<SuyonggaSearchResultDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitSearchResultDialog:
                    dialog = await RequestWindow<RemoteUnitSearchResultDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.PhotoExampleByWiringAndResetDialog:
                    dialog = await RequestWindow<PhotoExampleByWiringAndResetDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AttatchedFileItemsViewerDialog:
                    dialog = await RequestWindow<AttatchedFileItemsViewerDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                // This case opens a download progress dialog instead of a menu window. dialog
                // stays null, so the caller always gets null for this menu.
                case var _ when targetMenu == MenuType.FileItemsDownloadDialog:
                    
                    // The source path is taken only from the two view model types below. Any other
                    // targetViewModel, including null, leaves the path empty.
                    string originFilePath = string.Empty;

                    if (targetViewModel is SuyonggaFileItemViewModel sfivm)
                    {
                        originFilePath = sfivm.OriginFilePath;
                    }
                    else if (targetViewModel is PhotoExampleByWiringAndResetViewModel pexivm)
                    {
                        originFilePath = pexivm.OriginFilePath;
                    }

                    // The parameter tuple carries the path and a JSON array of file items. Here
                    // that array is always serialized as "[]". The download call reads both values
                    // back from the tuple as p.Item1 and p.Item2.
                    await new FileDownloadProgressDialog().ShowDialog<FileDownloadProgressDialog, FileDownloadProgressViewModel, Tuple<string, string>>
                        ( overlay
                        , () => new FileDownloadProgressViewModel()
                        , (vm, p) => vm.DownloadFileAsync(originFilePath, p.Item1  , p.Item2)
                        , new Tuple<string, string>(originFilePath, System.Text.Json.JsonSerializer.Serialize(new FileItemCommon[] { }) ));
                    break;

                case var _ when targetMenu == MenuType.ProjectInfoDetailWindow:

                    dialog = await RequestWindow<ProjectInfoDetailWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam 
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ProjectInfoRegisterManagementDialog:
                    dialog = await RequestWindow<ProjectInfoRegisterManagementDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ProjectManagementWorkBoardWindow:

                    // This is the only menu that maximizes, and asFullScreen follows asDialog, so
                    // maximizing is tied to the same flag as modal mode.
                    dialog = await RequestWindow<ProjectManagementWorkBoardWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay
                                                                     , asFullScreen : asDialog
                    );
                    break;

                case var _ when targetMenu == MenuType.ProjectManagementWorkBoardItemDetailDialog:
                    dialog = await RequestWindow<ProjectManagementWorkBoardItemDetailDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ProjectManagementWorkBoardItemAddModifyDialog:
                    dialog = await RequestWindow<ProjectManagementWorkBoardItemAddModifyDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.RegisterSuyonggaManagementByProjectWindow:

                    dialog = await RequestWindow<RegisterSuyonggaManagementByProjectWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam 
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.CompletionManagementWindow:

                    dialog = await RequestWindow<CompletionManagementWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.PhotoOutputByPeriodWindow:

                    dialog = await RequestWindow<PhotoOutputByPeriodWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.FileItemsViewerOnPhotoOutputByPeriodDialog:
                    dialog = await RequestWindow<FileItemsViewerOnPhotoOutputByPeriodDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.InstallStatusDetailHistoryWindow:
                    dialog = await RequestWindow<InstallStatusDetailHistoryWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.InstallTrendWindow:
                    dialog = await RequestWindow<InstallTrendWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitUnregisterTargetManagementWindow:
                    dialog = await RequestWindow<RemoteUnitUnregisterTargetManagementWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;



                case var _ when targetMenu == MenuType.RegisterTargetConfirmDialog:
                    dialog = await RequestWindow<RegisterTargetConfirmDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.UnRegisterTargetConfirmDialog:
                    dialog = await RequestWindow<UnRegisterTargetConfirmDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.InstallChangeReqestManagementWindow:
                    dialog = await RequestWindow<InstallChangeReqestManagementWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.InstallChangeReqestManagementByBatchUploadHistoryWindow:
                    dialog = await RequestWindow<InstallChangeReqestManagementByBatchUploadHistoryWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterRejectReasonDialog:
                    dialog = await RequestWindow<RegisterRejectReasonDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitInstallInfomationManagementReadOnlyWindow:
                    dialog = await RequestWindow<RemoteUnitInstallInfomationManagementReadOnlyWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitInstallInfomationManagementWindow:
                    dialog = await RequestWindow<RemoteUnitInstallInfomationManagementWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.WorkProgressTrendWindow:
                    {
                        dialog = await RequestWindow<WorkProgressTrendWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    }

                    break;

                case var _ when targetMenu == MenuType.WorkProgressGisBoardWindow:

                    dialog = await RequestWindow<WorkProgressGisBoardWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterWorkManagementByRemoteUnitWindow:
                    dialog = await RequestWindow<RegisterWorkManagementByRemoteUnitWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.RemoteUnitWorkManTargetManagementOverallDialog:
                    dialog = await RequestWindow<RemoteUnitWorkManTargetManagementOverallDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ProjectProhibitListManagementWindow:
                    dialog = await RequestWindow<ProjectProhibitListManagementWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterProjectProhibitedReasonDialog:
                    dialog = await RequestWindow<RegisterProjectProhibitedReasonDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.DefectExpirationDateChangeDialog:
                    dialog = await RequestWindow<DefectExpirationDateChangeDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.TaxMonthUsageLinkHistoryWindow:
                    dialog = await RequestWindow<TaxMonthUsageLinkHistoryWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ManualMeterHistoryManagementWindow:
                    dialog = await RequestWindow<ManualMeterHistoryManagementWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;
                case var _ when targetMenu == MenuType.RegisterManualMeterHistoryDialog:
                    dialog = await RequestWindow<RegisterManualMeterHistoryDialog, ViewModelMain>
                                               (targetMenu
                                              , MenuViewModel
                                              , asDialog
                                              , loadParam: loadParam
                                              , overlay: overlay);

                    break;


                case var _ when targetMenu == MenuType.MeteringSnsNotificationManagementWindow:

                    dialog = await RequestWindow<MeteringSnsNotificationManagementWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeteringSnsNotificationManagementBySendHistoryWindow:
                    dialog = await RequestWindow<MeteringSnsNotificationManagementBySendHistoryWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeteringSnsNotificationManagementByTargetWindow:
                    dialog = await RequestWindow<MeteringSnsNotificationManagementByTargetWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);

                    break;

                case var _ when targetMenu == MenuType.GisDistributionAnalysisWindow:
                    dialog = await RequestWindow<GisDistributionAnalysisWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.LinkedAnalysisRevenueWaterRateWindow:
                    dialog = await RequestWindow<LinkedAnalysisRevenueWaterRateWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUsagedbyDayWindow:
                    dialog = await RequestWindow<RemoteUsagedbyDayWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUsagedbyHourWindow:
                    dialog = await RequestWindow<RemoteUsagedbyHourWindow, ViewModelMain>
                                                    (          targetMenu
                                                             , MenuViewModel
                                                             , asDialog
                                                             , loadParam: loadParam
                                                             , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUsagedbyTaxWindow:
                    dialog = await RequestWindow<RemoteUsagedbyTaxWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.WaterDeviceHistoryWindow:
                    dialog = await RequestWindow<WaterDeviceHistoryWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.TaxMonthUsageHistoryByVelsanixWindow:
                    dialog = await RequestWindow<TaxMonthUsageHistoryByVelsanixWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ManualMeterUploadResultDialog:
                    dialog = await RequestWindow<ManualMeterUploadResultDialog, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);

                    break;

                case var _ when targetMenu == MenuType.ManualMeterRegistManagementWindow:
                    dialog = await RequestWindow<ManualMeterRegistManagementWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);

                    break;

                case var _ when targetMenu == MenuType.CommunicationStatusAnalysisOverallWindow:
                    dialog = await RequestWindow<CommunicationStatusAnalysisOverallWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.CommunicationStatusAnalysisOverallWindow_GridView_Day:
                    dialog = await RequestWindow<CommunicationStatusAnalysisGridViewByDayWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.CommunicationStatusAnalysisOverallWindow_GridView_Hourly:
                    dialog = await RequestWindow<CommunicationStatusAnalysisGridViewByHourWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.CommunicationTestOverallWindow:
                    dialog = await RequestWindow<CommunicationTestOverallWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AnalysisByCommunicationStatusPeriodOverallWindow:
                    dialog = await RequestWindow<AnalysisByCommunicationStatusPeriodOverallWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AnalysisByCommunicationStatusPeriodGridWindow:
                    dialog = await RequestWindow<AnalysisByCommunicationStatusPeriodGridWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AnalysisByCommunicationStatusSuyonggaWindow:
                    dialog = await RequestWindow<AnalysisByCommunicationStatusSuyonggaWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.OriginalCommunicationVerificationUtilWindow:
                    dialog = await RequestWindow<OriginalCommunicationVerificationUtilWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.OriginalCommunicationAnalysisWindow:
                    dialog = await RequestWindow<OriginalCommunicationAnalysisWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.OverallBySuyonggaWindow:
                    dialog = await RequestWindow<OverallBySuyonggaWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.SuyonggaMaintenanceManagementHistoryWindow:
                    dialog = await RequestWindow<SuyonggaMaintenanceManagementHistoryWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AbnormalUsagedDetectSettingManagementDialog:
                    dialog = await RequestWindow<AbnormalUsagedDetectSettingManagementDialog, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AbnormalUsagedDetectExceptionRegisterDialog:
                    dialog = await RequestWindow<AbnormalUsagedDetectExceptionRegisterDialog, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.AbnormalUsagedDetectExceptionManagementWindow:
                    dialog = await RequestWindow<AbnormalUsagedDetectExceptionManagementWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AlarmDetectionTargetManagementWindow:
                    dialog = await RequestWindow<AlarmDetectionTargetManagementWindow, ViewModelMain>
                            (         targetMenu
                                    , MenuViewModel
                                    , asDialog
                                    , loadParam: loadParam
                                    , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.AlarmDetectionExceptionDialog:
                    dialog = await RequestWindow<AlarmDetectionExceptionDialog, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.SuyonggaInfoChangeHistoryWindow:
                    dialog = await RequestWindow<SuyonggaInfoChangeHistoryWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitInfoChangeHistoryWindow:
                    dialog = await RequestWindow<RemoteUnitInfoChangeHistoryWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterSuyonggaMemoDialog:
                    dialog = await RequestWindow<RegisterSuyonggaMemoDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.DetailViewSuyonggaMemoDialog:
                    dialog = await RequestWindow<DetailViewSuyonggaMemoDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterAfterServiceRequestDialog:
                    dialog = await RequestWindow<RegisterAfterServiceRequestDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterAfterServiceRequestResultDialog:
                    dialog = await RequestWindow<RegisterAfterServiceRequestResultDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterAfterServiceRequestHistoryDialog:
                    dialog = await RequestWindow<RegisterAfterServiceRequestHistoryDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.DetailViewAfterServiceRequestDialog:
                    dialog = await RequestWindow<DetailViewAfterServiceRequestDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ASGrantDialog:
                    dialog = await RequestWindow<ASGrantDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ASRejectDialog:
                    dialog = await RequestWindow<ASRejectDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AfterServiceResultRoutingDialog:
                    dialog = await RequestWindow<AfterServiceResultRoutingDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterWorkBoardItemRequestDialog:
                    dialog = await RequestWindow<RegisterWorkBoardItemRequestDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterWorkBoardItemRequestResultDialog:
                    dialog = await RequestWindow<RegisterWorkBoardItemRequestResultDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.DetailViewWorkBoardItemRequestDialog:
                    dialog = await RequestWindow<DetailViewWorkBoardItemRequestDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ASCompanyManagementByRemoteUnitDialog:
                    dialog = await RequestWindow<ASCompanyManagementByRemoteUnitDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterASCompanyByRemoteUnitWindow:
                    dialog = await RequestWindow<RegisterASCompanyByRemoteUnitWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ASCompanyHistoryByRemoteUnitWindow:
                    dialog = await RequestWindow<ASCompanyHistoryByRemoteUnitWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ASCompanyStatusWindow:
                    dialog = await RequestWindow<ASCompanyStatusWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ASCompanyStatusByMeterUnitWindow:
                    dialog = await RequestWindow<ASCompanyStatusByMeterUnitWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.DetailViewMaintenanceBoardItemDialog:
                    dialog = await RequestWindow<DetailViewMaintenanceBoardItemDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.PhotoExampleByWorkDialog:
                    dialog = await RequestWindow<PhotoExampleByWorkDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterCoverPhotoDialog:
                    dialog = await RequestWindow<RegisterCoverPhotoDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AsRequestStatusSnsNotificationManagementWindow:

                    dialog = await RequestWindow<AsRequestStatusSnsNotificationManagementWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AsRequestStatusSnsNotificationManagementBySendHistoryWindow:
                    dialog = await RequestWindow<AsRequestStatusSnsNotificationManagementBySendHistoryWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.AsRequestStatusSnsNotificationManagementByTargetWindow:
                    dialog = await RequestWindow<AsRequestStatusSnsNotificationManagementByTargetWindow, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);

                    break;

                case var _ when targetMenu == MenuType.CommAnomalyASRegisterAutoSetDialog:
                    dialog = await RequestWindow<CommAnomalyASRegisterAutoSetDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ASGranAutoSetDialog:
                    dialog = await RequestWindow<ASGranAutoSetDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.SiteInfoReRegistHistoryWindow:
                    dialog = await RequestWindow<SiteInfoReRegistHistoryWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ReRegistSiteInfoDialog:
                    dialog = await RequestWindow<ReRegistSiteInfoDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.DetailViewReRegistSiteInfoDialog:
                    dialog = await RequestWindow<DetailViewReRegistSiteInfoDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitAssetManagementWindow:
                    dialog = await RequestWindow<RemoteUnitAssetManagementWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.CommunicationCostTrendAnalysisWindow:
                    dialog = await RequestWindow<CommunicationCostTrendAnalysisWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.CommunicationUnitCostManagementWindow:
                    dialog = await RequestWindow<CommunicationUnitCostManagementWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitRegistManagementWindow:
                    dialog = await RequestWindow<RemoteUnitRegistManagementWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitInstallCancelTargetConfirmDialog:
                    dialog = await RequestWindow<RemoteUnitInstallCancelTargetConfirmDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitAssetRegisterCancelTargetConfirmDialog:
                    dialog = await RequestWindow<RemoteUnitAssetRegisterCancelTargetConfirmDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitDumpAsNotAvailableTargetConfirmDialog:
                    dialog = await RequestWindow<RemoteUnitDumpAsNotAvailableTargetConfirmDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RemoteUnitDumpAsLostTargetConfirmDialog:
                    dialog = await RequestWindow<RemoteUnitDumpAsLostTargetConfirmDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.NewRemoteUnitRegistWindow:
                    dialog = await RequestWindow<NewRemoteUnitRegistWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.ManagementRequiredRmUnitStatusOverallWindow:
                    dialog = await RequestWindow<ManagementRequiredRmUnitStatusOverallWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.RemoteUnitRecallRegisterDialog:
                    dialog = await RequestWindow<RemoteUnitRecallRegisterDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.RemoteUniCloseRequestExportTypeConfirmDialog:
                    dialog = await RequestWindow<RemoteUniCloseRequestExportTypeConfirmDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;

                    

                case var _ when targetMenu == MenuType.CommunicationCloseListExportHistoryWindow:
                    dialog = await RequestWindow<CommunicationCloseListExportHistoryWindow, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.RemoteUnitSettingChangeDialog:
                    dialog = await RequestWindow<RemoteUnitSettingChangeDialog, ViewModelMain>
                                        (         targetMenu
                                                , MenuViewModel
                                                , asDialog
                                                , loadParam: loadParam
                                                , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.ProjectInfoDetailByMeterUnitWindow:

                    dialog = await RequestWindow<ProjectInfoDetailByMeterUnitWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitProjectInfoRegisterManagementDialog:
                    dialog = await RequestWindow<MeterUnitProjectInfoRegisterManagementDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.RegisterWorkManagementByDeviceWindow:

                    dialog = await RequestWindow<RegisterWorkManagementByDeviceWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitRegisterTargetConfirmDialog:
                    dialog = await RequestWindow<MeterUnitRegisterTargetConfirmDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitResistInOutManagementWindow:
                    dialog = await RequestWindow<MeterUnitResistInOutManagementWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitWorkProgressGisBoardWindow:

                    dialog = await RequestWindow<MeterUnitWorkProgressGisBoardWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitWorkProgressTrendWindow:
                    {
                        dialog = await RequestWindow<MeterUnitWorkProgressTrendWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    }

                    break;

                case var _ when targetMenu == MenuType.MeterUnitWorkResultHistoryWindow:
                    dialog = await RequestWindow<MeterUnitWorkResultHistoryWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.NewMeterUnitWorkResultHistoryWindow:
                    dialog = await RequestWindow<NewMeterUnitWorkResultHistoryWindow, ViewModelMain>
                                                            (        targetMenu
                                                                    ,MenuViewModel
                                                                    ,asDialog
                                                                    , loadParam: loadParam
                                                                    , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterMeterUnitWorkResultDialog:
                    dialog = await RequestWindow<RegisterMeterUnitWorkResultDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitWorkFrozenHistoryWindow:
                    dialog = await RequestWindow<MeterUnitWorkFrozenHistoryWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitWorkManTargetManagementOverallDialog:
                    dialog = await RequestWindow<MeterUnitWorkManTargetManagementOverallDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitWorkersStatusWindow:
                    dialog = await RequestWindow<MeterUnitWorkersStatusWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.PhotoOutputByPeriodByMeterUnitWindow:

                    dialog = await RequestWindow<PhotoOutputByPeriodByMeterUnitWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.FileItemsViewerOnPhotoOutputByPeriodByMeterUnitDialog:
                    dialog = await RequestWindow<FileItemsViewerOnPhotoOutputByPeriodByMeterUnitDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitInstallChangeReqestManagementWindow:
                    dialog = await RequestWindow<MeterUnitInstallChangeReqestManagementWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitInstallChangeReqestManagementByBatchUploadHistoryWindow:
                    dialog = await RequestWindow<MeterUnitInstallChangeReqestManagementByBatchUploadHistoryWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.SuyonggaLinkManagementWindow:
                    dialog = await RequestWindow<SuyonggaLinkManagementWindow, ViewModelMain>
                                                                (           targetMenu
                                                                         , MenuViewModel
                                                                         , asDialog
                                                                         , loadParam: loadParam
                                                                         , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitWorkInfoManagementWindow:
                    dialog = await RequestWindow<MeterUnitWorkInfoManagementWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.MeterUnitWorkResultModifyDialog:
                    dialog = await RequestWindow<MeterUnitWorkResultModifyDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.MeterUnitFacilityWorkHistoryWindow:
                    dialog = await RequestWindow<MeterUnitFacilityWorkHistoryWindow, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.RegisterMeterUnitFacilityWorkDialog:
                    dialog = await RequestWindow<RegisterMeterUnitFacilityWorkDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.SystemConfigWindow:
                    dialog = await RequestWindow<SystemConfigWindow, ViewModelMain>
                                                                (           targetMenu
                                                                         , MenuViewModel
                                                                         , asDialog
                                                                         , loadParam: loadParam
                                                                         , overlay: overlay);

                    break;



                case var _ when targetMenu == MenuType.SystemConfigManagementAuthorityRegisterDialog:
                    dialog = await RequestWindow<SystemConfigManagementAuthorityRegisterDialog, ViewModelMain>
                                                               (           targetMenu
                                                                          , MenuViewModel
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.SystemConfigManagementUserRegisterDialog:
                    dialog = await RequestWindow<SystemConfigManagementUserRegisterDialog, ViewModelMain>
                                                               (           targetMenu
                                                                          , MenuViewModel
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.SystemConfigManagementDivisionRegistDialog:
                    dialog = await RequestWindow<SystemConfigManagementDivisionRegistDialog, ViewModelMain>
                                                               (           targetMenu
                                                                          , MenuViewModel
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.SystemConfigManagementCompanyRegistDialog:
                    dialog = await RequestWindow<SystemConfigManagementCompanyRegistDialog, ViewModelMain>
                                                               (           targetMenu
                                                                          , MenuViewModel
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.SystemConfigManagementIspCommTypeByCompanyRegistDialog:
                    dialog = await RequestWindow<SystemConfigManagementIspCommTypeByCompanyRegistDialog, ViewModelMain>
                                                               (           targetMenu
                                                                          , MenuViewModel
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;


                case var _ when targetMenu == MenuType.SystemConfigManagementCommonCodeRegistDialog:
                    dialog = await RequestWindow<SystemConfigManagementCommonCodeRegistDialog, ViewModelMain>
                                                               (           targetMenu
                                                                          , MenuViewModel
                                                                          , asDialog
                                                                          , loadParam: loadParam
                                                                          , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.InterestGroupManagementWindow:
                    dialog = await RequestWindow<InterestGroupManagementWindow, ViewModelMain>
                                                                (           targetMenu
                                                                              , MenuViewModel
                                                                              , asDialog
                                                                              , loadParam: loadParam
                                                                              , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.SuyonggaSearchDialog:
                    dialog = await RequestWindow<SuyonggaSearchDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);

                    break;

                case var _ when targetMenu == MenuType.CaptureQueryDialog:
                    dialog = await RequestWindow<CaptureQueryDialog, ViewModelMain>
                                                            (          targetMenu
                                                                     , MenuViewModel
                                                                     , asDialog
                                                                     , loadParam: loadParam
                                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.LocationMapWindow:
                    dialog = await RequestWindow<LocationMapWindow, ViewModelMain>
                                                (           targetMenu
                                                         , MenuViewModel
                                                         , asDialog
                                                         , loadParam: loadParam
                                                         , overlay: overlay);
                    
                    break;

                case var _ when targetMenu == MenuType.RoadViewDialog:
                    // The road view uses a new RoadMapDialogViewModel set to RoadView, not the
                    // shared MenuViewModel. Each request therefore starts with fresh map state.
                    // The MenuType is passed as a literal, and it is equal to targetMenu in this
                    // case.
                    dialog = await RequestWindow<AlraVio.RoadViewDialog, RoadMapDialogViewModel>(
                          MenuType.RoadViewDialog
                        , new RoadMapDialogViewModel() { RoadMapType = RoadMapDialogType.RoadView }
                        , asDialog
                        , loadParam: loadParam
                        , overlay: overlay
                        );
                    break;

                case var _ when targetMenu == MenuType.TestWindow:
                    dialog = await RequestWindow<TestWindow, ViewModelMain>
                                            (           targetMenu
                                                     , MenuViewModel
                                                     , asDialog
                                                     , loadParam: loadParam
                                                     , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.Test2Window:
                    dialog = await RequestWindow<Test2Window, ViewModelMain>
                                        (           targetMenu
                                                 , MenuViewModel
                                                 , asDialog
                                                 , loadParam: loadParam
                                                 , overlay: overlay);
                    break;

                case var _ when targetMenu == MenuType.DebugDialog:
                    dialog = await RequestWindow<DebugDialog, ViewModelMain>
                                                        (          targetMenu
                                                                 , MenuViewModel
                                                                 , asDialog
                                                                 , loadParam: loadParam
                                                                 , overlay: overlay);
                    break;

            }

            // The result is null for dialog-mode requests, the download menu, and unmatched
            // MenuType values.
            return dialog;
        }

        /// <summary>
        /// Shows TWindow with the given view model and loads it with loadParam. With asDialog the
        /// call is modal: it returns only after the window closes, and it always returns null.
        /// Otherwise the window is created through ShowWindowAsync and returned. asFullScreen waits
        /// delayToFullScreenMSec milliseconds, 100 by default, before maximizing.
        /// </summary>
        private static async Task<TWindow> RequestWindow<TWindow, TViewModel>(MenuType targetMenu, TViewModel viewModel, bool asDialog = false, bool asFullScreen = false
                                                                    , int delayToFullScreenMSec = 100, object loadParam = null, IOverlay overlay = null
                                                                    , bool isNewWindow = false ) where TWindow : WindowBase
                                                                                                 where TViewModel : DialogViewModel
        {
            TWindow window = null;

            // The view model is initialized before it is handed to the window. Shared instances
            // such as MenuViewModel are re-initialized on every request, so state from a previous
            // screen does not carry over.
            viewModel.InitiaizeVM();

            if (asDialog)
            {
                // ShowWindow is synchronous and modal. It hands back the view model after the
                // window closes, so the IsOk and result logged on the next line are the values at
                // close time.
                viewModel = DorleZo.NewWindow.ShowWindow<TWindow, TViewModel>(
                                        () => viewModel,
                                        (vm) => vm.LoadAsync(loadParam),
                                        overlay: overlay);
                // SelectedRestult may be null, for example when the dialog was closed without a
                // choice. The null-conditional logs an empty result in that case.
                LogUtil.AddLog($"IsOk={viewModel.IsOk} / DialogResult={viewModel.SelectedRestult?.Result}", LogType.Info, LogSrcType.Unknown);
            }
            else
            {
                // showWindow is false, so ShowWindowAsync decides when the window actually
                // appears. isNewWindow is forwarded unchanged, and it is false for every caller in
                // this file.
                window = await DorleZo.NewWindow.ShowWindowAsync<TWindow, TViewModel>(
                                        () => viewModel,
                                        (vm) => vm.LoadAsync(loadParam), isNewWindow, overlay: overlay, showWindow : false);
            }

            if (asFullScreen)
            {
                // The delay gives the window time to appear and lay out before it is maximized.
                // Maximizing is skipped when the window is null, as in dialog mode, or not yet
                // visible when the delay ends.
                await Task.Delay(delayToFullScreenMSec);

                if (window != null && window.IsVisible)
                {
                    // WindowStateEx is set, not the WPF WindowState, so the maximize goes through
                    // WindowBase's own state handling.
                    window.WindowStateEx = WindowStateEx.MAXIMIZED;
                }
            }


            // Window settings that depend on the menu are applied after the window is created.
            // Only SearchFunctionDialog has one: it is kept above other windows.
            switch (targetMenu)
            {
                case var _ when targetMenu == MenuType.SearchFunctionDialog:
                    window.Topmost = true;
                    break;
                default:
                    break;
            }

            return window;
        }
    }
}
