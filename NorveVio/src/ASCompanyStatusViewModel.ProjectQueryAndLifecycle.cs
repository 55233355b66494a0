/*
 * Runs the commands and the load, reload and teardown steps of the ASCompanyStatus screen: the
 * RemoteUnitInstallCancelRetrieve and ProjectProhibit actions on checked grid rows, the query and
 * project-selection triggers, and the period photo export link. Each command handler checks its
 * Can* guard, logs, then works on the checked rows of SuyonggaTotalInfoListVM or on
 * QueryParameterVM, and opens dialogs or menus through Overlay. The project choice lives in
 * QueryParameterVM as SelectedProjectId plus IsProjectAllSelected, where id 0 with the flag set
 * stands for a dummy or select-all entry. Each query started here goes through
 * RunActionInProgressAsync with QueryAsync(false, progress). LoadAsync settles the project before
 * querying, InitMessaging adds a reload hook, and Dispose removes the list event handlers and that
 * hook.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using LanvoRix;
using BelraRia;
using FensaTia;
using ObvoTo;
using DorleZo;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    public partial class ASCompanyStatusViewModel : DialogViewModel
    {
        /// <summary>
        /// This is an async void command handler, so the whole body sits in try/catch. An exception
        /// escaping an async void method is not observed by any caller, so every failure here is
        /// only logged.
        /// </summary>
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                if (CanRemoteUnitInstallCancelRetrieve(obj) == false)
                    return;

                LogUtil.AddLog($"설치취소(회수): obj={obj}");
                // The passed list is only forwarded to the confirm menu as loadParam. Whether the
                // menu opens depends on the grid's checked rows, so a non-empty argument with no
                // checked rows still ends in the no-selection toast.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList )
                {
                    var checkeditems = SuyonggaTotalInfoListVM.CheckedRawItems;

                    if (checkeditems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelInstall + "("+ Res.common_Retrieve + ")"
                    };
                    // The call is awaited, so vm.IsOk and ExportTargetSuyonggaList are read only
                    // after the confirm menu has finished.
                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, true, loadParam: targetList);
                    if (vm != null)
                    {
                        // A declined confirmation logs the menu's SelectedRestult and stops here.
                        if (vm.IsOk == false)
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                            return;
                        }

                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                    }
                }
                else 
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                // The exception type, message and stack trace are logged at ERROR level. The user
                // sees no message.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Returns true only when obj is a non-empty enumerable of row view models. A null, another
        /// type or an empty list all disable the command.
        /// </summary>
        private bool CanProjectProhibit(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> tagetlist && !tagetlist.IsNullOrEmpty())
                return true;
            else
                return false;
        }

        private async void OnProjectProhibit(object obj)
        {
            try
            {
                if (CanProjectProhibit(obj) == false)
                    return;
                LogUtil.AddLog($"원격사업 지정금지(선택 수용가에 대하여, 원격사업 제외 처리): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
                {
                    // Eligibility is worked out from the grid's checked rows, not from obj. The
                    // obj argument only has to pass the type and non-empty check.
                    var selectedItems = SuyonggaTotalInfoListVM.CheckedRawItems;
                    if (selectedItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    string infoMsg = $"불가 수용가는 [설치관리 ➡️ 설치변경 요청관리 ➡️ 설치취소] 진행 후 원격사업 지정금지 가능합니다";
                    string alertMsg = $"지정금지 가능 수용가 없음"+ "\r\n" + infoMsg;

                    var totalCount = selectedItems.Count();
                    int enabledCount = 0;
                    // This count of null-info rows is only shown if no site is eligible; otherwise
                    // the subtraction below replaces it with the total minus the eligible count.
                    int disableCount = selectedItems.Count(i => i.SuyonggaInfo == null);

                    // A row is eligible when it has SuyonggaInfo and its BuildStatus is neither
                    // 설치완료 nor AS점검. Example: five checked rows, one with null info, one at 설치완료
                    // and three at other statuses give enabledCount 3 and disableCount 5 - 3 = 2.
                    // The query is deferred LINQ, so IsNullOrEmpty and Count each enumerate it
                    // again.
                    var enableditems = selectedItems.Where(i => i.SuyonggaInfo != null && i.SuyonggaInfo.BuildStatus != BuildStatus.설치완료 && i.SuyonggaInfo.BuildStatus != BuildStatus.AS점검);
                    if (enableditems.IsNullOrEmpty())
                    {
                        // With no eligible row, the alert is shown and all checks are cleared
                        // through the list's toggle command, so the user starts the selection
                        // again.
                        Overlay.Alert(alertMsg);
                        SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false); //전체 선택 해제
                        return;
                    }


                    enabledCount = enableditems.Count();
                    disableCount = totalCount - enabledCount;

                    string msg = Res.common_RegisterAsk ?? "";
                    msg += $"\r\n- 지정금지 '가능' 수용가: {enabledCount:N0}전";
                    msg += $"\r\n- 지정금지 '불가' 수용가: {disableCount:N0}전";
                    string headerMsg = $"가능한 수용가만 " + Res.common_RegisterAsk; ;

                    // The dialog body is XAML markup held in an interpolated string. Doubled
                    // braces keep the StaticResource markup extensions literal, while headerMsg,
                    // infoMsg and the two counts are inserted as text.
                    string xamlContents =
                        $@"<StackPanel xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' 
                                                 xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Orientation='Vertical' Margin='8' 
                                                 HorizontalAlignment='Center' VerticalAlignment='Center'>
                                        <TextBlock
                                            Style = '{{StaticResource Header1TextBlockStyle}}'
                                            Text = '{headerMsg}'
                                            TextTrimming = 'None'
                                            TextWrapping = 'Wrap' />
                                        <TextBlock
                                            Margin = '0,6,0,0'
                                            Style = '{{StaticResource Header2TextBlockStyle}}'
                                            TextTrimming = 'None'
                                            TextWrapping = 'Wrap' >
                                            <Run Text = '지정금지' />
                                            <Run Foreground = '{{StaticResource RoyalBlueBrush}}' FontSize='20' Text = '가능' />
                                            <Run Text = '수용가: ' />
                                            <Run Foreground = '{{StaticResource RoyalBlueBrush}}' FontSize='20' Text = '{enabledCount:N0}' />
                                            <Run Text = '전' />
                                            <LineBreak />
                                            <Run Text = '지정금지' />
                                            <Run Foreground = '{{StaticResource RedBrush}}' FontSize='20' Text = '불가' />
                                            <Run Text = '수용가: ' />
                                            <Run Foreground = '{{StaticResource RedBrush}}' FontSize='20' Text = '{disableCount:N0}' />
                                            <Run Text = '전' />
                                        <TextBlock
                                            Style = '{{StaticResource Label2LeftAlignTextBlockStyle}}'
                                            Text = '{infoMsg}'
                                            TextTrimming = 'None'
                                            TextWrapping = 'Wrap' 
                                            FontStyle='Italic'/>
                                        </TextBlock >
                                    </StackPanel>";

                    // A null result from Confirm is treated as CANCEL. OK, YES and CLOSE all count
                    // as acceptance and open the reason-registration menu. Any other result ends
                    // the command with nothing changed.
                    var validData = Overlay.Confirm(xamlContents, null, true, false, false, iconType: MessageBoxIconType.INFO)
                        ?? DialogReturnType.CANCEL;
                    if (validData == DialogReturnType.OK || validData == DialogReturnType.CLOSE || validData == DialogReturnType.YES)
                    {
                        // The parameter view model carries only the eligible rows, together with
                        // the prohibit flag and MODIFY mode. It is handed to the menu as
                        // loadParam, and the menu's view model argument is null.
                        var vm = new ProjectProhibitSuyonggaQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfoList = enableditems,
                            ProjectProhibitStatus = RmProhibitFlag.원격사업지정금지,
                            SelectedMenuType = MenuType.원격사업_지정금지_사유등록,
                            EditMode = EditModeType.MODIFY
                        };
                        await Overlay.RequestMenu(MenuType.원격사업_지정금지_사유등록, null, loadParam: vm);
                    }
                }
                else
                {
                    if (ParentViewModel is IOverlay parentOverlay)
                        parentOverlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// Always returns true, so the query command is never disabled.
        /// </summary>
        private bool CanQuery(object obj)
        {
            return true;
        }

        private async void OnQuery(object obj)
        {
            try
            {
                if (CanQuery(obj) == false)
                    return;

                LogUtil.AddLog($"조회: obj={obj}");

                // QueryAsync runs inside RunActionInProgressAsync, which supplies the progress
                // callback and shows the Res.common_OnQuery text. The false argument is passed
                // through unchanged.
                await RunActionInProgressAsync(progress => QueryAsync(false, progress), Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanProjectSelectionChanged(object obj)
        {
            return true;
        }

        private async void OnProjectSelectionChanged(object obj)
        {
            try
            {
                if (CanProjectSelectionChanged(obj) == false)
                    return;

                LogUtil.AddLog($"사업선택 변경: obj={obj} ");
                if (obj is null)
                    return;

                if (obj is TreeViewItemByProjectInfoViewModel selProject)
                {
                    // Reselecting the current project is only logged. The query below still runs.
                    if (SelectedTargetProject == selProject)
                    {
                        LogUtil.AddLog($"SelectedTargetProject == selProject");
                    }
                    // Dummy and select-all tree entries map to project id 0 with
                    // IsProjectAllSelected set, the same pairing LoadAsync uses. A real entry sets
                    // its Payload.ProjectId and clears the flag.
                    if (selProject.IsDummy || selProject.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectId = 0;
                        QueryParameterVM.IsProjectAllSelected = true;
                    }
                    else
                    {
                        QueryParameterVM.SelectedProjectId = selProject.Payload.ProjectId;
                        QueryParameterVM.IsProjectAllSelected = false;
                    }

                    // The query runs only for TreeViewItemByProjectInfoViewModel selections. Any
                    // other non-null object is ignored after logging.
                    await RunActionInProgressAsync(progress => QueryAsync(false, progress), Res.common_OnQuery);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanPhotoExportByPeriodLink(object obj)
        {
            return true;
        }

        private async void OnPhotoExportByPeriodLink(object obj)
        {
            try
            {
                if (CanPhotoExportByPeriodLink(obj) == false)
                    return;

                LogUtil.AddLog($"기간별사진출력 링크: obj={obj}");

                // The menu receives a value tuple of (SelectedProjectId,
                // SelectedProjectCompanyMapId) as its loadParam. Both values are read from the
                // current query parameters when the link is clicked.
                var queryParameter = (QueryParameterVM.SelectedProjectId, QueryParameterVM.SelectedProjectCompanyMapId);
                await Overlay.RequestMenu(MenuType.준공사진저장_기간별, loadParam: queryParameter);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Runs the base load first, then clears LogStr and the dirty state so that messages from
        /// an earlier load cannot trigger the alert at the end. It then picks the project and
        /// queries only when a project was found.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            #region 권한별 버튼 및 추가 정보 조회 제어
            LogStr = null;
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            // Raising CanExecuteChanged makes bound controls check the apply command's guard again
            // after the dirty state has been reset.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // For an AsCompanyRole user the cancel/retrieve action is turned off. Other roles keep
            // whatever value the property already has.
            if (UserInfo.AsCompanyRole) //AS업체
            {
                IsRemoteUnitInstallCancelRetrieveEnabled = false; //설치취소 허용 안됨
            }

            if (loadParam is ASCompanyStatusQueryParameterDtoViewModel queryParam)
            {
                var newSelectedProjectId = queryParam.SelectedProjectId;
                var newSelectedProjectCompanyMapId = queryParam.SelectedProjectCompanyMapId;
                QueryParameterVM.SelectedProjectId = newSelectedProjectId;
                // Entries without a Payload are skipped before matching, so dummy rows never match
                // by id. If the requested id is absent, the first entry is used and its id, or 0,
                // is written back so the parameter and the selection agree.
                SelectedTargetProject =
                    TargetProjectList
                    .Where(i => i.Payload != null)
                    .FirstOrDefault(i => i.Payload.ProjectId == newSelectedProjectId)
                    ;
                if (SelectedTargetProject == null)
                {
                    SelectedTargetProject = TargetProjectList.FirstOrDefault();
                    QueryParameterVM.SelectedProjectId = SelectedTargetProject?.Payload?.ProjectId ?? 0;
                }
                // A null, dummy or select-all selection sets IsProjectAllSelected. Example: an
                // empty TargetProjectList gives SelectedTargetProject null, SelectedProjectId 0
                // and the flag true, and no query runs below.
                QueryParameterVM.IsProjectAllSelected = SelectedTargetProject == null || SelectedTargetProject.IsDummy || SelectedTargetProject.IsSelectAllDummy;
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
            }
            else
            {
                LogUtil.AddLog("사업을 지정하세요-> loadParam is Null -> 목록 기본값 지정", LogType.ERROR);

                // Without a query parameter, the first list entry becomes the selection. For a
                // dummy or select-all entry, the id is forced to 0 even if its Payload has an id.
                var project = TargetProjectList.FirstOrDefault();
                int name = project?.Payload?.ProjectId ?? 0;
                if (project == null || project.IsDummy || project.IsSelectAllDummy)
                {
                    name = 0;
                    QueryParameterVM.IsProjectAllSelected = true;
                }
                else
                {
                    QueryParameterVM.IsProjectAllSelected = false;
                }

                SelectedTargetProject = project;
                QueryParameterVM.SelectedProjectId = name;
            }
            #endregion
                
            // A null selection, as with an empty project list, skips the query entirely.
            if (SelectedTargetProject is not null)
            {
                await RunActionInProgressAsync(progress => QueryAsync(false, progress), Res.common_OnQuery);
            }

            // LogStr was cleared at the start, so any text in it now was set during this load.
            // IsBusy is cleared before the alert so the busy state does not stay up behind the
            // message.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // This passes the stored LoadParam property and not the argument, so a reload repeats
            // the last load target.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The handler is registered on the shared MessagingManager instance, the same service
            // that Dispose unregisters from.
            MessagingService = MessagingManager.Instance;
            // Only messages whose TargetList contains MenuType.AS업체설정현황 trigger a reload. The
            // handler is an async lambda, so the sender does not wait for the reload to finish.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null)
                {
                    if (message.TargetList.Contains(MenuType.AS업체설정현황))
                    {
                        // ConfigureAwait(false) lets the continuation resume off the original
                        // context. Nothing follows the await in this handler.
                        await ReLoadAsync().ConfigureAwait(false);
                    }
                }
            });
        }

        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        #region #IDisposable apply
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes a repeated call skip the cleanup, but base.Dispose is
            // still called every time.
            if (disposedValue == false)
            {
                if (disposing)
                {
                    // Each RemoveHandler needs SuyonggaTotalInfoListVM as its event source, so
                    // these calls must come before that property is set to null further down.
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(
                        SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                    TargetProjectList = null;
                    SelectedTargetProject = null;
                    SubPanelVM = null;
                    // ASCompanyList is cleared and nulled only when it has items. An empty list
                    // stays assigned.
                    if (!ASCompanyList.IsNullOrEmpty())
                    {
                        ASCompanyList.Clear();
                        ASCompanyList = null;
                    }
                    SelectedASCompany = null;
                    if (!AsCompanyTargetSuyonggaList.IsNullOrEmpty())
                    {
                        // Each row view model is disposed before the list is cleared. Clear runs
                        // only when the collection is an IList; any other enumerable is simply
                        // dropped when the property is set to null.
                        foreach (var vm in AsCompanyTargetSuyonggaList)
                        {
                            vm?.Dispose();
                        }
                        if(AsCompanyTargetSuyonggaList is IList<SuyonggaTotalInfoDtoViewModel> list)
                        {
                            list.Clear();
                        }
                        AsCompanyTargetSuyonggaList = null;
                    }
                    SuyonggaTotalInfoListVM?.Dispose();
                    SuyonggaTotalInfoListVM = null;
                    // Removes the reload handler added in InitMessaging, so a reload message sent
                    // after disposal does not reach this instance.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
