/*
 * Implements the commands and lifecycle of a dialog for cancelling Suyongga registrations by
 * project and company. Loading the dialog or picking a company sets SelectedProjectId and
 * SelectedProjectCompanyMapId, then refreshes the install-status counts through
 * InstallStatusQueryAsync. Query and save hand off to QueryAsync and UnRegisterAsync.
 * Un-registering first opens a confirmation menu with the selected rows; on OK, the confirmed rows
 * are subtracted from the project and company status counts. Each async void handler catches and
 * logs its own exceptions, because no caller can await it; disposal detaches the weak event
 * handlers from SuyonggaTotalInfoListVM.
 */
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace NorveVio;


public partial class CancelRegisteredSuyonggaManagementByProjectViewModel : DialogViewModel
{
    #region 커맨드

    /// <summary>
    /// Handles a company pick in the tree. A null argument re-runs the status query for the current
    /// selection. Otherwise every check in the list is cleared and the map id is taken from the
    /// chosen node before the query runs.
    /// </summary>
    private async void OnCompanySelectionChanged(object obj)
    {
        try
        {
            if (!CanCompanySelectionChanged(obj))
            {
                return;
            }

            LogUtil.AddLog($"업체선택 변경: obj={obj}");
            // A null argument carries no new node, so the status is re-queried with the ids
            // already held. This happens only when both a project and a company are selected.
            if (obj is null)
            {
                if (SelectedTargetProject is not null && SelectedCompany is not null)
                {
                    await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));
                }

                return;
            }

            // Clearing every check first keeps rows from the previous company from staying checked
            // once the list changes.
            SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);


            var selCompany = obj as TreeViewItemByProjectCompanyInfoViewModel;
            if (selCompany is not null)
            {
                // Picking the same node again is only logged; the status query below still runs.
                if (ReferenceEquals(SelectedCompany, selCompany))
                {
                    LogUtil.AddLog($"SelectedCompany == selCompany");
                }

                // Dummy and select-all nodes carry no single company, so the map id becomes 0. For
                // a user with AsCompanyRole, it is replaced by the id of the first real node in
                // CompanyList. If there is no such node, the method returns without querying.
                if (selCompany.IsDummy || selCompany.IsSelectAllDummy)
                {
                    SelectedProjectCompanyMapId = 0;
                    if (UserInfo.AsCompanyRole)
                    {
                        var firstCompanyInProject = CompanyList.Where(i => i.Payload is not null && i.IsDummy is false && i.IsSelectAllDummy is false).FirstOrDefault(); ;
                        if (firstCompanyInProject is null)
                        {
                            return;
                        }

                        SelectedProjectCompanyMapId = firstCompanyInProject.Payload.ProjectCompanyMapId;
                    }
                }
                else
                {
                    SelectedProjectCompanyMapId = selCompany.Payload.ProjectCompanyMapId;
                }

                // The tuple holds the project id first, then the project-company map id.
                await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));
            }
        }
        catch (Exception err)
       {
            LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
        }
    }

    bool CanQuery(object obj)
    {
        return true;
    }
    /// <summary>
    /// Runs the main list query with the current QueryParameterVM; CanQuery always allows it.
    /// </summary>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj))
            {
                return;
            }


            LogUtil.AddLog($"조회: obj={obj}");


            await QueryAsync(QueryParameterVM);
        }
        catch (Exception err)
        {
            LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
        }
    }
    bool CanUnRegister(object obj)
    {
        return true;
    }
    /// <summary>
    /// Confirms the selected rows in a separate menu. On OK, it adjusts the shown status counts
    /// locally instead of re-querying.
    /// </summary>
    private async void OnUnRegister(object obj)
    {
        try
        {
            if (!CanUnRegister(obj))
            {
                return;
            }


            LogUtil.AddLog($"등록 해지: obj={obj}");

            // With nothing selected, an alert is shown and the method stops, so the confirmation
            // menu never opens with an empty list.
            if (SelectedTargetSuyonggaList.IsNullOrEmpty())
            {
                DorleZo.DialogManager.Alert(Overlay, Res.common_NoSelectedItems);
                return;
            }

            var vm = new UnRegisterTargetConfirmViewModel(this) 
            { 
                OkContents = Res.common_UnRegister ?? ""
            };
            // The menu gets SelectedTargetSuyonggaList as its load parameter. The await ends when
            // the menu closes, and the outcome is then read from vm.IsOk and vm.TargetDataVM.
            await Overlay.RequestMenu(MenuType.사업별수용가등록관리_등록해지대상재확인, vm, true, loadParam: SelectedTargetSuyonggaList);
            if (vm is not null)
            {
                if (vm.IsOk)
                {
                    var sel = vm.TargetDataVM;
                    LogUtil.AddLog($"SelectedItemCount={sel.SelectedItemCount} / ExportTargetSuyonggaList.Count={sel.ExportTargetSuyonggaList.Count()} / DisplayType= {sel.DisplayType} / WorkOrder={sel.WorkOrder}");

                    TargetDataVM = vm.TargetDataVM;
                    if (!TargetSuyonggaList.IsNullOrEmpty())
                    {
                        // Every counter starts at zero and is only decremented, so the values
                        // handed to the refresh methods are zero or negative, never totals.
                        var projTotCount         = 0;
                        var projPossibleCount    = 0;
                        var projReplaceCount     = 0;
                        var projInstalledCount   = 0;
                        var projFailedCount      = 0;
                        var projFieldFailedCount = 0;

                        var compTotCount         = 0;
                        var compPossibleCount    = 0;
                        var compReplaceCount     = 0;
                        var compInstalledCount   = 0;
                        var compFailedCount      = 0;
                        var compFieldFailedCount = 0;

                        var curBuildStatusCount = InstallStatusByProject.BuildStatusInfo;
                        var 설치전 = curBuildStatusCount.RegisteredCount;
                        var 교체대기 = curBuildStatusCount.ReplaceReady.Count;
                        var 설치가능 = curBuildStatusCount.InstallPossible.Count;

                        // Worked example: two targets in the selected project, one 설치가능 in the
                        // selected company and one 교체대기 in another company. They give projTotCount
                        // -2, projPossibleCount -1, projReplaceCount -1, compTotCount -1 and
                        // compPossibleCount -1.
                        foreach (var target in TargetSuyonggaList)
                        {
                            var buildStatus = target.SuyonggaInfo.BuildStatus;
                            // A target without ProjectCompanyInfo cannot be matched to a project
                            // or company, so it is skipped and counted nowhere.
                            if (target.ProjectCompanyInfo is null)
                            {
                                continue;
                            }

                            if (SelectedProjectId == target.ProjectCompanyInfo.ProjectId)
                            {
                                // Any status other than these five leaves every counter unchanged,
                                // the total included.
                                switch (buildStatus)
                                {
                                    case BuildStatus.설치가능:    projPossibleCount--;    projTotCount--; break;
                                    case BuildStatus.교체대기:    projReplaceCount--;     projTotCount--; break;
                                    case BuildStatus.설치완료:       projInstalledCount--;   projTotCount--; break;
                                    case BuildStatus.설치보류:     projFailedCount--;      projTotCount--; break;
                                    case BuildStatus.AS점검:projFieldFailedCount--; projTotCount--; break;
                                }

                                // Company counters are only reached inside the project match, so a
                                // target must match both the selected project and the selected map
                                // id.
                                if (SelectedProjectCompanyMapId == target.ProjectCompanyInfo.ProjectCompanyMapId)
                                {
                                    switch (buildStatus)
                                    {
                                        case BuildStatus.설치가능: compPossibleCount--;    compTotCount--; break;
                                        case BuildStatus.교체대기: compReplaceCount--;     compTotCount--; break;
                                        case BuildStatus.설치완료:    compInstalledCount--;   compTotCount--; break;
                                        case BuildStatus.설치보류:  compFailedCount--;      compTotCount--; break;
                                        case BuildStatus.AS점검: compFieldFailedCount--; compTotCount--; break;
                                    }
                                }
                            }
                        }

                        // Both refresh methods get false as their first argument, followed by the
                        // zero-or-negative counts gathered above.
                        InstallStatusByProjectRefresh(false, projTotCount, projPossibleCount, projReplaceCount, projInstalledCount, projFailedCount, projFieldFailedCount);
                        InstallStatusByCompanyRefresh(false, compTotCount, compPossibleCount, compReplaceCount, compInstalledCount, compFailedCount, compFieldFailedCount);
                    }
                }
                else
                {
                    LogUtil.AddLog($"{vm.IsOk}");
                }
                // This runs whether the menu ended with OK or not. Every check is cleared and the
                // selection is dropped, so the next un-register starts empty.
                SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                SelectedTargetSuyonggaList = null;
            }
        }
        catch (Exception err)
        {
            LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Save is allowed only while IsTargetSuyonggaListValid is true. OnSave checks this again
    /// before calling UnRegisterAsync.
    /// </summary>
    bool CanSave(object obj)
    {
        if (IsTargetSuyonggaListValid)
        {
            return true;
        }
        return false;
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

            await UnRegisterAsync();
        }
        catch (Exception err)
        {
            LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
        }
    }

    bool CanTargetClear(object obj)
    {
        return true;
    }

    /// <summary>
    /// The parameter must be a non-empty sequence of SuyonggaTotalInfoDtoViewModel; any other
    /// argument, null included, disables the command.
    /// </summary>
    bool CanOverallBySuyongga(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selList &&
            !selList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Opens the 수용가별종합정보 menu for exactly one checked row.
    /// </summary>
    private async void OnOverallBySuyongga(object obj)
    {
        try
        {
            if (!CanOverallBySuyongga(obj))
            {
                return;
            }


            LogUtil.AddLog($"수용가별 종합정보: obj={obj}");
            // After the parameter check, the decision uses CheckedRawItems of the list view model,
            // not the command parameter. Zero checked rows or more than one shows a toast and
            // stops.
            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
                return;
            }

            if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
            {
                MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                return;
            }

            var selected = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
            // The menu receives the whole RawItems list together with the chosen row, not just the
            // single row.
            var qp = new OverallBySuyonggaQueryParameterDtoViewModel() { SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems, SelectedSuyonggaInfo = selected };
            await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, loadParam: qp);
        }
        catch (Exception err)
        {
            LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region 생성자

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);

    }
    /// <summary>
    /// Resets the dirty flags, the message list and LogStr on every load. Only a
    /// SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel parameter goes on to resolve
    /// the project and company nodes, store their ids and run the status query. Any other parameter
    /// skips that part.
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        IsDirtyMessageList = [];
        IsDirty = false;
        LogStr = null;
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        if (loadParam is SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel qp)
        {
            var selProjectId = qp.SelectedProjectId;
            var selProjectCompanyMapId = qp.SelectedProjectCompanyMapId;

            #region 사업
            // An id of zero or less falls back to the first project that has a payload and logs a
            // warning. The id is then taken from that project, or 0 if none exists.
            if (selProjectId <= 0)
            {
                SelectedTargetProject = TargetProjectList
                                        .Where(i => i.Payload is not null)
                                        .FirstOrDefault();
                LogUtil.AddLog($"Invalid SelectedProjectId: {selProjectId}", LogType.WARN);
                selProjectId = SelectedTargetProject?.Payload?.ProjectId ?? 0;
            }
            else
            {
                SelectedTargetProject = TargetProjectList.Where(i => i.Payload is not null).Where(i => i.Payload.ProjectId == selProjectId).FirstOrDefault();
            }

            // If nothing matched, the first node is taken even without a payload; selProjectId
            // keeps the value chosen above.
            if (SelectedTargetProject is null)
            {
                SelectedTargetProject = TargetProjectList.FirstOrDefault();
            }
            #endregion

            #region 업체
            // With an empty project list SelectedTargetProject is null and the company list is
            // empty.
            CompanyList = SelectedTargetProject?.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList() ?? [];
            // Same fallback as for the project: an id of zero or less selects the first company
            // node, logs a warning and takes that node's map id, or 0.
            if (selProjectCompanyMapId <= 0)
            {
                SelectedCompany = CompanyList.FirstOrDefault();
                LogUtil.AddLog($"\tInvalid SelectedProjectCompanyMapId: {selProjectCompanyMapId}", LogType.WARN);
                selProjectCompanyMapId = SelectedCompany?.Payload?.ProjectCompanyMapId ?? 0;
            }
            else
            {
                SelectedCompany = CompanyList.Where(i => i.Payload is not null).Where(i => i.Payload.ProjectCompanyMapId == selProjectCompanyMapId).FirstOrDefault();
            }

            if (SelectedCompany is null)
            {
                SelectedCompany = CompanyList.FirstOrDefault();
            }
            #endregion

            // The ids are stored only after both nodes are resolved. InitWithLoadParam runs before
            // the status query that uses them.
            SelectedProjectId = selProjectId;
            SelectedProjectCompanyMapId = selProjectCompanyMapId;

            InitWithLoadParam(qp);
            await InstallStatusQueryAsync((SelectedProjectId, SelectedProjectCompanyMapId));
        }

        // LogStr was reset to null at the start. If it is non-blank at this point, it is logged as
        // an error and shown to the user in an alert.
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DorleZo.DialogManager.Alert(Overlay, LogStr);
        }
    }

    /// <summary>
    /// The reload reuses the stored LoadParam instead of the argument.
    /// </summary>
    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        // After the base setup, the messaging service is set to the shared MessagingManager
        // instance.
        MessagingService = MessagingManager.Instance;
    }
    /// <summary>
    /// Dispose runs before base.Destroyed, so the list handlers are detached first.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }

    /// <summary>
    /// Handlers are removed only while disposedValue is false and disposing is true; base.Dispose
    /// is called in every case. Each of the eight RemoveHandler calls names SuyonggaTotalInfoListVM
    /// as the source, plus an event name and this class's matching handler.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Adds nothing to the base close handling.
    /// </summary>
    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }
    #endregion
}
