/*
 * Drives the meter-unit AS company status screen: command handlers, project selection, loading,
 * reload messages and teardown. Each On* command handler re-checks its Can* method, logs, and then
 * either opens another menu through Overlay.RequestMenu or runs QueryAsync with QueryParameterVM.
 * The project-selection handler and LoadAsync both write SelectedProjectId and
 * IsProjectAllSelected into QueryParameterVM before querying. InitMessaging registers a reload
 * handler that Dispose(bool) unregisters, and Dispose(bool) also detaches the list view model's
 * weak event handlers and disposes the listed items. Each On* handler catches exceptions and logs
 * them as warnings instead of rethrowing.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// AS유지관리업체설정현황(계량기단위) ViewModel - 설치관리/원격사업관리
    /// </summary>
    public partial class ASCompanyStatusByMeterUnitViewModel
        : DialogViewModel
    {
        #region 커맨드 구현

        /// <summary>
        /// 설치취소(회수) 버튼 커맨드
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            // The handler is async void, so an exception escaping it would not reach any awaiting
            // caller; the catch block logs it instead.
            try
            {
                // The validation is repeated here so that a direct call, not only the command
                // binding, is filtered the same way.
                if (!CanRemoteUnitInstallCancelRetrieve(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치취소(회수): obj={obj}", logSrcType: LogSrcType.PC);

                // Only a sequence of SuyonggaTotalInfoDtoViewModel is handled; any other argument,
                // including null, falls to the no-selection toast below.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selSuyonggaList)
                {
                    // The check uses the list view model's checked rows, not obj, so a non-empty
                    // argument still stops here when no row is checked.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // The confirm button text joins the cancel-install and retrieve resource
                    // strings, with the retrieve text in parentheses.
                    var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")"
                    };

                    // The selection is passed as the menu payload, and the results are read from
                    // vm only after this await returns.
                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, true, null, default, selSuyonggaList);
                    // vm was constructed as this type, so the match succeeds; it only introduces
                    // the confirmVM name.
                    if (vm is RemoteUnitInstallCancelTargetConfirmViewModel confirmVM)
                    {
                        // Either outcome is only logged here: the export target count on OK,
                        // otherwise the selected result.
                        if (confirmVM.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={confirmVM.ExportTargetSuyonggaList.Count()}", logSrcType: LogSrcType.PC);
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={confirmVM.SelectedRestult}", logSrcType: LogSrcType.PC);
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                // Type, message and stack trace are written as a WARN entry, and the exception is
                // not rethrown.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.WARN, LogSrcType.PC);
            }
        }

        /// <summary>
        /// 원격사업 지정금지 버튼 Validation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanProjectProhibit(object obj)
        {
            // Returns true only for a non-empty sequence of the row type; null, an empty sequence
            // or any other type gives false.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selSuyonggaList && !selSuyonggaList.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 원격사업 지정금지 버튼 커맨드
        /// </summary>
        /// <param name="obj"></param>
        private async void OnProjectProhibit(object obj)
        {
            // async void like the other handlers; the catch keeps an exception from escaping.
            try
            {
                if (!CanProjectProhibit(obj))
                {
                    return;
                }

                LogUtil.AddLog($"원격사업 지정금지(선택 수용가에 대하여, 원격사업 제외 처리): obj={obj}", logSrcType: LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selSuyonggaList)
                {
                    // As with cancel/retrieve, the checked rows of the list view model decide, not
                    // the contents of obj.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // msg2 is reused both in the no-candidate alert and inside the confirmation
                    // markup.
                    string msg2 = "불가 수용가는 [설치관리 ➡️ 설치변경 요청관리 ➡️ 설치취소] 진행 후 원격사업 지정금지 가능합니다";
                    string msg3 = "지정금지 가능 수용가 없음" + "\r\n" + msg2;
                    int selectedCount = SuyonggaTotalInfoListVM.CheckedRawItems.Count();
                    int selectedCountSuyonggaInfo = 0;
                    int selectedCountNoSuyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.Count(i => i.SuyonggaInfo == null);
                    // A checked row is eligible only if it has SuyonggaInfo and its build status
                    // is neither 설치완료 nor AS점검; rows with null SuyonggaInfo count as ineligible.
                    // Where is deferred and AsEnumerable does not copy, so each later Count or
                    // enumeration re-reads CheckedRawItems.
                    var _selSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.Where(i => i.SuyonggaInfo != null &&
                                                                                               (i.SuyonggaInfo.BuildStatus != BuildStatus.설치완료 &&
                                                                                                 i.SuyonggaInfo.BuildStatus != BuildStatus.AS점검))
                                                                                            .AsEnumerable();
                    // When no checked row is eligible, the user is alerted and every row is
                    // unchecked by running AllCheckToggleCommand with false.
                    if (_selSuyonggaList.IsNullOrEmpty())
                    {
                        DialogManager.Alert(Overlay, msg3);
                        SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                        return;
                    }
                    selectedCountSuyonggaInfo = _selSuyonggaList.Count();
                    // The ineligible count is derived by subtraction, e.g. 10 checked rows with 7
                    // eligible gives 3, covering both rows without SuyonggaInfo and installed or
                    // AS-inspection rows.
                    selectedCountNoSuyonggaInfo = selectedCount - selectedCountSuyonggaInfo;

                    // Header line of the confirmation dialog.
                    string command = "가능한 수용가만" + " " + Res.common_RegisterAsk + "";
                    // The dialog body is a XAML string; the doubled braces make the interpolated
                    // string emit literal {StaticResource ...} markup, while command, msg2 and the
                    // two counts are inserted, the counts formatted with N0 group separators, e.g.
                    // 1234 as 1,234.
                    string messageBoxStr = $@"<StackPanel xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' 
                                                                      xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Orientation='Vertical' Margin='8' 
                                                                      HorizontalAlignment='Center' VerticalAlignment='Center'>
                                                   <TextBlock
                                                       Style = '{{StaticResource Header1TextBlockStyle}}'
                                                       Text = '{command}'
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
                                                       <Run Foreground = '{{StaticResource RoyalBlueBrush}}' FontSize='20' Text = '{selectedCountSuyonggaInfo:N0}' />
                                                       <Run Text = '전' />
                                                       <LineBreak />
                                                       <Run Text = '지정금지' />
                                                       <Run Foreground = '{{StaticResource RedBrush}}' FontSize='20' Text = '불가' />
                                                       <Run Text = '수용가: ' />
                                                       <Run Foreground = '{{StaticResource RedBrush}}' FontSize='20' Text = '{selectedCountNoSuyonggaInfo:N0}' />
                                                       <Run Text = '전' />
                                                   <TextBlock
                                                       Style = '{{StaticResource Label2LeftAlignTextBlockStyle}}'
                                                       Text = '{msg2}'
                                                       TextTrimming = 'None'
                                                       TextWrapping = 'Wrap' 
                                                       FontStyle='Italic'/>
                                                   </TextBlock >
                                               </StackPanel>";
                    // Confirm returns its result directly, and the next line inspects it.
                    var dialogResult = DialogManager.Confirm(Overlay, messageBoxStr, iconType: MessageBoxIconType.INFO);// 원격사업 지정금지 작업 대상 수용가를 원격사업에서 제외하시겠습니까?
                    // Only YES or OK continues; any other result ends the method without opening
                    // the registration menu.
                    if (dialogResult == DialogReturnType.YES || dialogResult == DialogReturnType.OK || dialogResult == DialogReturnType.YES)
                    {
                        #region 데이터 요청
                        // The parameter carries the eligible rows, the prohibit flag, this
                        // screen's menu type as the source and view mode; the eligible rows are
                        // passed as the deferred query built above.
                        var suyonggaSearchQueryParam = new ProjectProhibitSuyonggaQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfoList = _selSuyonggaList,
                            ProjectProhibitStatus = RmProhibitFlag.원격사업지정금지,
                            SelectedMenuType = MenuType.AS업체설정현황_계량기,
                            EditMode = EditModeType.VIEW
                        };

                        // Registration of the reason happens in the opened menu; this method only
                        // opens it with the parameter.
                        await Overlay.RequestMenu(MenuType.원격사업_지정금지_사유등록, null, false, null, default, suyonggaSearchQueryParam);
                        #endregion
                    }
                }
                else
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                }


            }
            catch (Exception ex)
            {
                // Logged as a WARN entry; the exception is not rethrown.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.WARN, LogSrcType.PC);
            }
        }

        /// <summary>
        /// 조회 버튼 Validation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanQuery(object obj)
        {
            // No condition is checked; querying is allowed at any time.
            return true;
        }

        /// <summary>
        /// 조회 버튼 커맨드
        /// </summary>
        /// <param name="obj"></param>
        private async void OnQuery(object obj)
        {
            // async void, so the catch keeps an exception from escaping.
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}", logSrcType: LogSrcType.PC);

                // The query uses whatever QueryParameterVM currently holds, as set by project
                // selection or LoadAsync.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                // Logged as a WARN entry; the exception is not rethrown.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.WARN, LogSrcType.PC);
            }
        }

        /// <summary>
        /// 사업선택 변경 Validation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanProjectSelectionChanged(object obj)
        {
            // No condition is checked; every selection change is accepted.
            return true;
        }

        /// <summary>
        /// 사업선택 변경 커맨드
        /// </summary>
        /// <param name="obj"></param>
        private async void OnProjectSelectionChanged(object obj)
        {
            try
            {
                if (!CanProjectSelectionChanged(obj))
                {
                    return;
                }

                LogUtil.AddLog($"사업선택 변경: obj={obj} ", logSrcType: LogSrcType.PC);

                // A null selection is logged above and then ignored without querying.
                if (obj == null)
                {
                    return;
                }

                // Only tree items of this type change the query; any other argument is ignored.
                if (obj is TreeViewItemByProjectInfoViewModel selProject)
                {
                    // Reselecting the current project is only logged; the query below still runs.
                    if (SelectedTargetProject == selProject)
                    {
                        LogUtil.AddLog("SelectedTargetProject == selProject", logSrcType: LogSrcType.PC);
                    }

                    // A dummy or select-all entry maps to project id 0 with IsProjectAllSelected
                    // true.
                    if (selProject.IsDummy || selProject.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectId = 0;
                        QueryParameterVM.IsProjectAllSelected = true;
                    }
                    else
                    {
                        // A real project takes its id from Payload, so its Payload must not be
                        // null here.
                        QueryParameterVM.SelectedProjectId = selProject.Payload.ProjectId;
                        QueryParameterVM.IsProjectAllSelected = false;
                    }

                    // Every accepted selection re-runs the query with the updated parameters.
                    await QueryAsync(QueryParameterVM);
                }
            }
            catch (Exception ex)
            {
                // Logged as a WARN entry; the exception is not rethrown.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.WARN, LogSrcType.PC);
            }
        }


        /// <summary>
        /// (UC13126) 기간별사진 출력 Validation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanPhotoExportByPeriodLink(object obj)
        {
            // No condition is checked; the link is available at any time.
            return true;
        }

        /// <summary>
        /// (UC13126) 기간별사진 출력 커맨드
        /// </summary>
        /// <param name="obj"></param>
        private async void OnPhotoExportByPeriodLink(object obj)
        {
            // async void, so the catch keeps an exception from escaping.
            try
            {
                if (!CanPhotoExportByPeriodLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"기간별사진출력 링크: obj={obj}", logSrcType: LogSrcType.PC);

                // The payload is a tuple of the current project id and project-company map id;
                // with all projects selected the project id is 0.
                var param = (QueryParameterVM.SelectedProjectId, QueryParameterVM.SelectedProjectCompanyMapId);
                // Opens the period photo export menu with that tuple as its payload.
                await Overlay.RequestMenu(MenuType.사진저장_기간별_계량기, null, false, null, default, param);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.WARN, LogSrcType.PC);
            }
        }

        #endregion

        #region 기본 구현

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialization.
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first, then the log text and dirty state are reset for this load.
            await base.LoadAsync(loadParam, caller);
            LogStr = null;
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            // Raises can-execute re-evaluation for the apply-interest command; the
            // null-conditional skips this when the command has not been created.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // Users with the AS company role get cancel/retrieve disabled; for other roles the
            // flag is left as it was.
            if (UserInfo.AsCompanyRole)
            {
                IsRemoteUnitInstallCancelRetrieveEnabled = false;
            }

            if (loadParam is ASCompanyStatusByMeterUnitQueryParameterDtoViewModel newParam)
            {
                // The requested ids are read from the typed load parameter.
                int selectedProjectId = newParam.SelectedProjectId;
                int selectedProjectCompanyMapId = newParam.SelectedProjectCompanyMapId;

                // The requested project is selected; if it is not in the list, the first entry
                // becomes the default selection.
                var findItem = TargetProjectList.FirstOrDefault(i => i.Payload != null && i.Payload.ProjectId == selectedProjectId)
                    ?? TargetProjectList.FirstOrDefault();
                // Example: if project 42 is requested but absent and the first entry is project 7,
                // the id becomes 7; if that first entry has no payload, it becomes 0.
                selectedProjectId = findItem?.Payload?.ProjectId ?? 0;

                // An empty list, or a dummy or select-all entry, means "all projects" with
                // id 0.
                if (findItem == null || findItem.IsDummy || findItem.IsSelectAllDummy)
                {
                    selectedProjectId = 0;
                    // All-projects mode uses id 0 together with IsProjectAllSelected true.
                    QueryParameterVM.IsProjectAllSelected = true;
                }
                else
                {
                    QueryParameterVM.IsProjectAllSelected = false;
                }

                SelectedTargetProject = findItem;
                QueryParameterVM.SelectedProjectId = selectedProjectId;
                // The map id is taken from the parameter as is, without checking it against the
                // chosen project.
                QueryParameterVM.SelectedProjectCompanyMapId = selectedProjectCompanyMapId;

                // Records the current thread id and whether it is a background thread, at DEBUG
                // level.
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
            }
            else
            {
                // Without a typed load parameter, a warning is logged and the first list entry
                // becomes the default.
                LogUtil.AddLog("사업을 지정하세요-> loadParam is Null -> 목록 기본값 지정", LogType.WARN, LogSrcType.PC);

                // Without a typed load parameter the first entry is the default: the first project,
                // or all projects when it is a dummy.
                var findItem = TargetProjectList.FirstOrDefault();
                // This path leaves SelectedProjectCompanyMapId at whatever value it already held.
                int selectedProjectId = findItem?.Payload?.ProjectId ?? 0;

                if (findItem == null || findItem.IsDummy || findItem.IsSelectAllDummy)
                {
                    selectedProjectId = 0;
                    QueryParameterVM.IsProjectAllSelected = true;
                }
                else
                {
                    QueryParameterVM.IsProjectAllSelected = false;
                }

                SelectedTargetProject = findItem;
                QueryParameterVM.SelectedProjectId = selectedProjectId;
            }

            // With an empty project list SelectedTargetProject is null and no query runs.
            if (SelectedTargetProject != null)
            {
                await QueryAsync(QueryParameterVM);
            }

            // LogStr was cleared at the start of this method, so only text set during this load
            // triggers the alert; IsBusy is cleared before the alert is shown.
            if (!String.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;

                LogUtil.AddLog(LogStr, LogType.WARN, LogSrcType.PC);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// ViewModel 재조회
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The stored LoadParam property is forwarded instead of the loadParam argument, so
            // what that property holds decides the reload.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// VM의 메시지를 각 handler에 등록
        /// </summary>
        /// <param name="caller"></param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base registrations come first, then this view model's reload handler is added.
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;
            // The handler is keyed on this instance and
            // DataReloadRequestMessageWithTarget<MenuType>; Dispose(bool) removes it.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", logSrcType: LogSrcType.PC);

                // Only messages whose TargetList includes this screen's menu type trigger a
                // reload; others are logged and ignored.
                if (message != null && message.TargetList.Contains(MenuType.AS업체설정현황_계량기))
                {
                    // Reloads through ReLoadAsync, which passes the stored load parameter.
                    await ReLoadAsync(); // 재 조회
                }
            });
        }

        /// <summary>
        /// 화면이 파괴될 때, 내부적으로 호출
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before the base Destroyed logic, so the teardown in Dispose(bool)
            // happens first.
            base.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 소멸자
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The disposedValue flag makes repeated calls skip the cleanup block.
            if (!disposedValue)
            {
                // Managed cleanup runs only when disposing is true; base.Dispose(disposing) runs
                // in either case.
                if (disposing)
                {
                    // Removes the seven weak handlers from the list view model; each event name
                    // string and argument type must match the one used when the handler was added.
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // Each item is disposed, the collection is cleared if it is an IList, and the
                    // reference is dropped; null entries are skipped.
                    if (!AsCompanyTargetSuyonggaList.IsNullOrEmpty())
                    {
                        foreach (var item in AsCompanyTargetSuyonggaList)
                        {
                            item?.Dispose();
                        }
                        (AsCompanyTargetSuyonggaList as IList<SuyonggaTotalInfoDtoViewModel>)?.Clear();
                        AsCompanyTargetSuyonggaList = null;
                    }
                    // The list view model is disposed and released after its handlers are removed.
                    SuyonggaTotalInfoListVM?.Dispose();
                    SuyonggaTotalInfoListVM = null;

                    // Removes the reload handler so that reload messages no longer reach this
                    // instance.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            // The base cleanup runs whether or not this instance was already disposed.
            base.Dispose(disposing);
        }
        #endregion
    }
}
