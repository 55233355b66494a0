/*
 * Command handlers and lifecycle overrides for a dialog that lists water customers and cancels
 * registered meter work per device. Most handlers check their Can predicate, log the call, and
 * then open another menu through Overlay.RequestMenu or run a query. Because the handlers are
 * async void, they catch and log exceptions instead of throwing them. LoadAsync chooses between
 * querying the customer list and loading project status. QueryAsync runs the list's paging command
 * on a background task and reports any text gathered in LogStr. Dispose removes the weak event
 * handlers from SuyonggaTotalInfoListVM.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using FenteTro;
using FensaTia.Localization;
using Grpc.Core;
using LanvoRix;
using DorleZo;



namespace NorveVio;

public partial class CancelRegisteredWorkManagementByDeviceViewModel : DialogViewModel
{
    //지관계량기 설치취소(회수)
    private async void OnRemoteUnitInstallCancelRetrieve(object obj)
    {
        try
        {
            if (!CanRemoteUnitInstallCancelRetrieve(obj))
            {
                return;
            }

            LogUtil.AddLog($"설치취소(회수): obj={obj}");

            // Only a sequence of SuyonggaTotalInfoDtoViewModel counts as a selection. Any other
            // obj, null included, falls through to the no-selection toast.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedSuyonggaList)
            {
                RemoteUnitInstallCancelTargetConfirmViewModel vm = new(this) { OkContents = $"{Res.common_CancelInstall}({Res.common_Retrieve})" };

                // RequestMenu is awaited, so the confirm view model's IsOk,
                // ExportTargetSuyonggaList and SelectedRestult are read only after that menu
                // finishes. The checked rows are passed as the last argument.
                await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, true, null,
                    MenuType.NONE, checkedSuyonggaList);

                if (vm is not null)
                {
                    // Both outcomes only log: on OK the number of export targets, otherwise the
                    // result the user chose. No cancellation work happens in this method.
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");

                        return;
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                    }
                }

                return;
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
            }


        }
        catch (Exception ex)
        {
            // An async void method cannot pass exceptions to its caller, so every failure above
            // ends here as an ERROR log entry with type, message and stack trace.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }




    //Command: 사업선택, Begin
    #region ProjectSelectionChanged Command Predicate, OnQuery
    private bool CanProjectSelectionChanged(object obj)
    {
        return true;
    }

    private async void OnProjectSelectionChanged(object obj)
    {
        try
        {
            if (!CanProjectSelectionChanged(obj))
            {
                return;
            }

            LogUtil.AddLog($"사업선택 변경: obj={obj} ");

            // A null selection resets both the query parameter's SelectedProjcetID and
            // SelectedProjectId to -1. It returns before the status refresh, so the screen keeps
            // its previous status data.
            if (obj == null)
            {
                QueryParameterVM.SelectedProjcetID = -1;
                SelectedProjectId = -1;
                return;
            }

            // The project id is copied into QueryParameterVM so the next QueryAsync searches under
            // the newly chosen project. The project-level status is then reloaded.
            SelectedProjectId = (obj as TreeViewItemByProjectInfoViewModel).Payload.ProjectId;
            QueryParameterVM.SelectedProjcetID = SelectedProjectId;

            await ProjectWorkRegistMngStatusAsync(null);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    #endregion ProjectSelectionChanged Command Execute Method  

    //Command: 업체선택, Begin
    #region CompanySelectionChanged Command Predicate, OnQuery
    private bool CanCompanySelectionChanged(object obj)
    {
        return true;
    }

    // OnCompanySelectionChanged(): the copy built is in CancelRegisteredWorkManagementByDeviceViewModel.SelectionMenusAndUnRegister.cs (takes the MeterJobStatusInfoPerCompany row the status view selects)

    #endregion CompanySelectionChanged Command Execute Method  

    #region Query Command Predicate, OnQuery
    private bool CanQuery(object obj)
    {
        return true;
    }

    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj))
            {
                return;
            }

            LogUtil.AddLog($"조회: obj={obj}");

            // The query always uses QueryParameterVM; obj is only logged.
            await QueryAsync(QueryParameterVM);

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    #endregion Query Command Execute Method   



    //Command: Begin
    #region UnRegister Command Predicate, OnQuery, 해제
    private bool CanUnRegister(object obj)
    {
        return true;
    }

    // OnUnRegister(): the copy built is in CancelRegisteredWorkManagementByDeviceViewModel.SelectionMenusAndUnRegister.cs


    #endregion UnRegister Command Execute Method

    #region Save Command Predicate, OnSave
    private bool CanSave(object obj)
    {
        // Save is enabled only while IsTargetSuyonggaListValid is true. OnSave checks this
        // predicate again before it does anything.
        if (IsTargetSuyonggaListValid)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private async void OnSave(object obj)
    {
        try
        {
            if (!CanSave(obj))
            {
                return;
            }

            LogUtil.AddLog($"저장: obj={obj}");
            // The steps run in order: unregister, then refresh project status only if the worker
            // registration view model now reports no valid target list, then re-query with the
            // current parameters, and last empty RegistRequestList. If a step throws, the later
            // steps are skipped and RegistRequestList keeps its entries.
            await UnRegisterAsync(null);
            if(MeterUnitWorkerManRegistStatusDtoVM.IsTargetSuyonggaListValid == false)
            {
                await ProjectWorkRegistMngStatusAsync(null);
            }
            
            await QueryAsync(QueryParameterVM);
            RegistRequestList.Clear();
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    #endregion Save Command Execute Method

    #region TargetClear Command Predicate, OnQuery, 초기화
    private bool CanTargetClear(object obj)
    {
        return true;
    }

    // OnTargetClear(): the copy built is in CancelRegisteredWorkManagementByDeviceViewModel.SelectionMenusAndUnRegister.cs (this one only logged)


    #endregion TargetClear Command Execute Method

    #region 사업정보 상세 Command Predicate, OnQuery
    /// <summary>
    /// 사업정보 상세
    /// </summary>
    /// <param name="obj"></param>
    private async void OnProjectDetailInfo(object obj)
    {
        try
        {
            // Only a project tree item carries a project id, so other obj values do nothing. The
            // detail menu opens as a non-modal view with that id as its load parameter.
            if (obj is TreeViewItemByProjectInfoViewModel objProjectID)
            {
                LogUtil.AddLog($"사업정보 상세: ProjectID ={obj}");

                await Overlay.RequestMenu(MenuType.계량기사업등록관리_상세보기, asDialog: false, loadParam: objProjectID.Payload.ProjectId);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion 사업정보 상세 Command Execute Method

    #region 계량기작업자간대상관리 상세 Command Predicate, OnQuery
    private async void OnWorkersTargetManagement(object obj)
    {
        try
        {
            LogUtil.AddLog($"계량기작업자간대상관리 상세: ProjectID ={obj}");

            // The whole MeterUnitWorkerRegistMngStatusDtoVM is handed over as the load parameter,
            // not a single id.
            await Overlay.RequestMenu(MenuType.계량기작업자간대상관리, asDialog: false, loadParam: MeterUnitWorkerRegistMngStatusDtoVM);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion 계량기작업자간대상관리 상세 Command Execute Method

    #region 작업자별 작업현황 조회 Command Predicate, OnQuery
    /// <summary>
    /// 작업자별 작업현황 조회
    /// </summary>
    /// <param name="obj"></param>
    private async void OnWorkersByHistorytStatus(object obj)
    {
        try
        {
            LogUtil.AddLog("작업자별 작업현황 조회 ");

            // Each id is read through null-conditional access. If no project or company is
            // selected, the opened menu receives null for that field instead of this code
            // throwing.
            MeterUnitWorkersStatusQueryParameterDtoViewModel loadParam = new()
            {
                ProjectID = MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerProjectInfo?.HisProject?.ProjectId,
                ConsCompanyId = MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies?.HisProjectCompanyMap?.ConsCompanyId,
                AuthorityName = MeterUnitWorkerManRegistStatusDtoVM.SelectedMeterJobWorkerAuthorityName
            };

            await Overlay.RequestMenu(MenuType.계량기작업자별작업현황조회, asDialog: false, loadParam: loadParam);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion 작업자별 작업현황 조회 Command Execute Method

    #region OverallBySuyongga Command Predicate, OnQuery
    private bool CanOverallBySuyongga(object obj)
    {
        // The command is enabled only for a non-empty sequence of customer rows. Null or any other
        // type disables it.
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaList && !targetSuyonggaList.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    private async void OnOverallBySuyongga(object obj)
    {
        if (!CanOverallBySuyongga(obj))
        {
            return;
        }

        // The predicate looks at obj, but the real target comes from the list's CheckedItems,
        // which must hold exactly one row. No rows gives the no-selection toast; two or more give
        // the single-item toast.
        if (SuyonggaTotalInfoListVM is not null)
        {
            if (SuyonggaTotalInfoListVM.CheckedItems.IsNullOrEmpty())
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);

                return;
            }

            if (SuyonggaTotalInfoListVM.CheckedItems.Count() > 1)
            {
                Overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);

                return;

            }

            // Every row in ItemCollectionView goes along with the single checked row. The opened
            // menu therefore gets the surrounding list as well as the chosen row's Payload.
            List<SuyonggaTotalInfoDtoViewModel> selectedSuyonggaList = SuyonggaTotalInfoListVM.ItemCollectionView.OfType<SuyonggaTotalInfoDtoViewModel>().ToList();

            var selectedSuyongga = SuyonggaTotalInfoListVM.CheckedItems.FirstOrDefault();

            OverallBySuyonggaQueryParameterDtoViewModel vm = new() { SuyonggaTotalInfoList = selectedSuyonggaList, SelectedSuyonggaInfo = selectedSuyongga.Payload };
            await Overlay.RequestMenu(MenuType.수용가별종합정보, asDialog: false, loadParam: vm);

        }
        else
        {
            Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
        }
    }
    #endregion OverallBySuyongga Command Execute Method

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // The base load runs first. Afterwards the dirty messages and IsDirty are cleared so
        // freshly loaded data does not count as unsaved, and the interest-customer command
        // re-evaluates whether it can run.
        await base.LoadAsync(loadParam, caller);
        base.IsDirtyMessageList = Enumerable.Empty<string>();
        IsDirty = false;
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        // With a query parameter, the project id and project-company map id are copied over. A
        // project id of 0 or below only records an error and skips both queries. A bad map id
        // records an error but still runs the list query and the company status load. Any other
        // load parameter, null included, loads project-level status instead.
        if (loadParam is MeterUnitWorkRegisterManagementQueryParameterDtoViewModel queryParam)
        {
            this.SelectedProjectId = queryParam.SelectedProjectId;
            this.SelectedProjectCompanyMapId = queryParam.SelectedProjectCompanyMapId;

            if (SelectedProjectId <= 0)
            {
                LogStr = $"Invalid SelectedProjectId: {SelectedProjectId}";
            }
            else
            {
                if (SelectedProjectCompanyMapId <= 0)
                {
                    LogStr = $"Invalid SelectedProjectCompanyMapId: {SelectedProjectCompanyMapId}";
                }

                // When the map id is invalid, for example project 5 with map 0, QueryAsync finds
                // that message in LogStr, alerts it, and clears LogStr in its finally block. The
                // check below then sees nothing from it.
                await QueryAsync(loadParam);
                await CompanyWorkManRegistStatusAsync(null);
            }
        }
        else
        {
            await ProjectWorkRegistMngStatusAsync(null);
        }

        // LogStr gathers the validation messages from the branches above. Any non-blank text is
        // logged as an error and shown in an alert over the overlay.
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(base.Overlay, LogStr);
        }
    }

    

    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        
        await base.ReLoadAsync(LoadParam,caller);
    }



    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        // After the base setup, MessagingService is set to the shared MessagingManager instance.
        MessagingService = FensaTia.MessagingManager.Instance;
    }


    public override void Destroyed()
    {

        // Disposal runs before the base Destroyed call.
        Dispose();

        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // disposedValue stops a second pass from detaching again. The handlers are removed only
        // when disposing is true, while the base Dispose runs in every case.
        if (!disposedValue)
        {

            if (disposing)
            {
                // Eight handlers are removed from SuyonggaTotalInfoListVM by event name through
                // WeakEventManager. For each removal, the generic sender and event-args types must
                // match the ones the event uses. ItemSelectionChanged and ItemCheckedChanged share
                // the same args type.
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.RunCompleted), this.RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemsLoaded), this.ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCollectionChanged), this.ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChanged), this.ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCheckedChanged), this.ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.SelectedCellCollectionChanged), this.SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClick), this.CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.BookMarkStatusChanged), this.BookMarkStatusChanged);
            }
        }
        base.Dispose(disposing);
        
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }


    #region Method : Query,Housekeeping Query Methods, OK

    /// <summary>
    /// 검색조건을 고려하여 입력작업 통계 조회 - 위치
    /// </summary>
    /// <param name="loadParam"></param>
    public async Task QueryAsync(object loadParam)
    {
        try
        {


            // Only the query parameter DTO type starts a query. Any other argument adds a
            // type-mismatch message to LogStr, separated from existing text by a dashed line.
            if (loadParam is MeterUnitWorkRegisterManagementQueryParameterDtoViewModel)
            {
                await this.RunActionInProgressAsync(async progress =>
                {
                    // The DEBUG entry records the thread id and whether it is a background thread,
                    // which shows where the progress wrapper runs this lambda.
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    //개수만 조회
                    if (SuyonggaTotalInfoListVM is not null)
                    {
                        _ = SuyonggaTotalInfoListVM.CurrentPageIndex;
                        _ = SuyonggaTotalInfoListVM.TotalPagesCount;

                        if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
                        {
                            _ = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }

                    }


                    // Every query restarts at page 1 with 100 rows per page. It uses
                    // QueryParameterVM as the payload whatever loadParam held, and stores the
                    // parameter in LastPageQueryParam before running it.
                    PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel> param = new(PageMoveType.InitPage, 0
                        , targetPageIndex: 1, itemsPerPageCount: 100, payload: QueryParameterVM) { AsAsync = false };
                    LastPageQueryParam = param;

                    // The page command runs on a thread-pool thread through Task.Run while the
                    // progress wrapper awaits it, so the calling thread is not blocked during the
                    // fetch.
                    await Task.Run(() => { SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam); });

                    progress?.Report(Res.common_End ?? "");

                }, Res.common_OnQuery);
            }
            else
            {
                string sMsg = $"loadParam type mismatch: {loadParam}";

                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = sMsg;
                }
                else
                {
                    LogStr = LogStr + $"\r\n---------------\r\n{sMsg}";
                }
            }

            // Any gathered message, including one LoadAsync set before calling here, is logged and
            // alerted once. IsBusy is cleared first so the busy state does not stay up behind the
            // alert.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(base.Overlay, LogStr);
            }



        }
        catch (Exception ex)
        {
            // A failure is only logged, and the busy flag is dropped so the view does not stay
            // locked.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            // LogStr and IsBusy are reset whether the query succeeded, failed or was rejected, so
            // messages never carry into the next call.
            LogStr = "";
            IsBusy = false;
        }


    }
    #endregion Method : Query,Housekeeping Query Methods ,OK



}
