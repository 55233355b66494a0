/*
 * Runs the commands and lifecycle of the install status detail history dialog: changing terminal
 * defect expiration dates, setting or clearing priority work, re-querying, switching project or
 * company, and opening the period photo export menu. LoadAsync turns its parameter into
 * SelectedTargetProject, CompanyList, SelectedCompany and the ids in QueryParameterVM, and it
 * queries only when both a project and a company are selected. The selection handlers rewrite
 * those same ids. The project handler also stores QueryParameterVM in base.LoadParam, which
 * ReLoadAsync replays. A reload message aimed at this menu type triggers ReLoadAsync.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    public partial class InstallStatusDetailHistoryViewModel : DialogViewModel
    {
        /// <summary>
        /// Takes the selected rows and keeps those with a remote unit key and an applied defect
        /// expiration date after the Unix epoch. For each kept row it builds a change item whose
        /// new value is the dialog's current DefectExpirationDate, then opens the terminal defect
        /// expiration menu with the list. Errors are logged and also shown to the user as a toast
        /// that includes the stack trace.
        /// </summary>
        private async void OnDefectExpirationDateChange(object obj)
        {
            try
            {
                if (!CanDefectExpirationDateChange(obj))
                {
                    return;
                }
                LogUtil.AddLog($"하자만료일변경: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    // -----
                    int selectedCount = suyonggaList.Count();
                    // Where is deferred, so the key filter runs again each time this sequence or
                    // the projection built from it is enumerated. Example: if 5 rows are selected
                    // and 2 lack RemoteUnitInfo or a key, 3 remain.
                    var validSuyonggaList = suyonggaList.Where(i => i.RemoteUnitInfo is not null && !string.IsNullOrWhiteSpace(i.RemoteUnitInfo.RemoteUnitKey));
                    if (!validSuyonggaList.Any())
                    {
                        Overlay.ToastAsync("유효한 대상 단말기 정보가 없습니다!", NotiLevel.URGENT);
                        return;
                    }
                    // -----
                    var applyItemList = validSuyonggaList // 선택 항목 중 단말기하자만료일(적용) 값이 유효한 항목만 추림
                        .Where(i => i.RemoteUnitInfo.DefectExpirationDateByApply > DateTime.UnixEpoch)
                        .Select(i => new DefectExpirationDateChangeItem(
                            i.RemoteUnitInfo.RemoteUnitKey,
                            i.RemoteUnitInfo.DefectExpirationDateByApply,
                            DefectExpirationDate,
                            0,
                            null,
                            false,
                            false,
                            null,
                            null,
                            true,
                            false
                            )
                        );
                    // applyItemList is a deferred projection that Any, Count and ToList each
                    // enumerate separately, so new change items are built each time. Only the
                    // instances created by ToList are passed to the menu.
                    if (!applyItemList.Any())
                    {
                        Overlay.ToastAsync("유효한 단말기 하자만료일(적용) 정보가 없습니다! \r\n단말기 하자만료일이 유효한 항목만 선택하세요!", NotiLevel.URGENT);
                        return;
                    }
                    // --
                    var validCount = applyItemList.Count();
                    // Example: with 5 rows selected and 3 valid, the toast reads 5 and 3 and uses
                    // IMPORTANT. With 5 of 5 valid it uses URGENT.
                    var resultMessage = $"선택하신 항목 {selectedCount:N0}건 중, 유효 항목 {validCount:N0}건에 대한 하자 만료일 변경 작업을 수행합니다";
                    var levelType = selectedCount == validCount ? NotiLevel.URGENT : NotiLevel.IMPORTANT;
                    Overlay.ToastAsync(resultMessage, levelType);
                    // --
                    await Overlay.RequestMenu(MenuType.하자만료일변경_단말기, null, false, null, MenuType.NONE, applyItemList.ToList(), caller: "OnDefectExpirationDateChange");
                }
                else
                {
                    // Reached when the parameter passes the can-execute check but is not a
                    // sequence of the row view model.
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                }
            }
            catch (Exception ex)
            {
                var logStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(logStr, LogType.ERROR);
                Overlay.ToastAsync(logStr, NotiLevel.IMPORTANT);
            }
        }

        /// <summary>
        /// Returns true only when obj is a sequence of the row view model that IsNullOrEmpty does
        /// not reject. A null obj fails the type pattern and returns false.
        /// </summary>
        private bool CanPriorityWork(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 우선작업지정 지정
        private bool CanPriorityWorkImpose(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Asks for confirmation with the selected count, then calls QueryPriorityWorkAsync with
        /// true to set priority work and closes the popup. If the user declines, nothing is sent
        /// and the popup stays open. The popup is also closed when an exception occurs.
        /// </summary>
        private async void OnPriorityWorkImpose(object obj)
        {
            try
            {
                if (!CanPriorityWorkImpose(obj))
                {
                    return;
                }
                LogUtil.AddLog($"우선작업지정: obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    int selectedCount = suyonggaList.Count();
                    var resultMessage = $"선택하신 수용가 {selectedCount:N0}건을 우선작업 대상으로 지정합니다";
                    if (DialogManager.Confirm(Overlay, resultMessage) == DialogReturnType.YES)
                    {
                        await QueryPriorityWorkAsync(suyonggaList,true);
                        ShowPriorityWorkPopUp = false;
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    ShowPriorityWorkPopUp = false;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                ShowPriorityWorkPopUp = false;
            }
        }

        // 우선작업지정 해제
        private bool CanPriorityWorkLift(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Works like the impose handler but passes false to QueryPriorityWorkAsync to clear
        /// priority work. The confirmation, popup closing and error handling are the same.
        /// </summary>
        private async void OnPriorityWorkLift(object obj)
        {
            try
            {
                if (!CanPriorityWorkLift(obj))
                {
                    return;
                }
                LogUtil.AddLog($"우선작업지정 해제: obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    int selectedCount = suyonggaList.Count();
                    var resultMessage = $"선택하신 수용가 {selectedCount:N0}건을 우선작업 대상에서 해제합니다";
                    if (DialogManager.Confirm(Overlay, resultMessage) == DialogReturnType.YES)
                    {
                        await QueryPriorityWorkAsync(suyonggaList,false);
                        ShowPriorityWorkPopUp = false;
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.URGENT);
                    ShowPriorityWorkPopUp = false;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                ShowPriorityWorkPopUp = false;
            }
        }

        /// <summary>
        /// Always allows the query, so OnQuery runs whenever it is invoked.
        /// </summary>
        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// Re-runs QueryAsync with the current QueryParameterVM as it is, without re-resolving the
        /// selection. Errors are only logged.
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
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanProjectSelectionChanged(object obj)
        {
            return true;
        }

        /// <summary>
        /// A null argument re-queries with the current parameters, but only when both a project and
        /// a company are selected. A project node updates the project id and flags, rebuilds
        /// CompanyList and auto-selects its first company. It then stores QueryParameterVM in
        /// base.LoadParam so a later ReLoadAsync uses it. For a non-null argument this handler does
        /// not query.
        /// </summary>
        private async void OnProjectSelectionChanged(object obj)
        {
            try
            {
                if (!CanProjectSelectionChanged(obj))
                {
                    return;
                }
                LogUtil.AddLog($"사업선택 변경: obj={obj} ");
                if (obj is null)
                {
                    if (SelectedTargetProject is not null && SelectedCompany is not null)
                    {
                        await QueryAsync(QueryParameterVM);
                    }
                }
                else if (obj is TreeViewItemByProjectInfoViewModel selProject)
                {
                    // This equality check only writes a log entry. Processing continues the same
                    // way whether or not the node was already selected.
                    if (SelectedTargetProject == selProject) 
                    {
                        LogUtil.AddLog($"SelectedTargetProject == selProject"); // 더미 데이터 또는 모든 항목 선택인 경우
                    }
                    // A dummy or select-all node clears the project id to 0 and marks all projects
                    // selected.
                    if (selProject.IsDummy || selProject.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectId = 0;
                        QueryParameterVM.IsProjectAllSelected = true;

                        if(UserInfo.AsCompanyRole)
                        {
                            // For company-role users the all-projects choice is replaced by the
                            // first real project. Example: if the list is [select-all dummy,
                            // project 12, project 15], the id becomes 12. If no real project
                            // exists, the method returns before base.LoadParam is updated.
                            var wkProjectInfo = TargetProjectList.Where(i => i.Payload is not null && i.IsDummy is false && i.IsSelectAllDummy is false).FirstOrDefault();
                            if (wkProjectInfo is null)
                            {
                                // --- 리턴
                                return;
                            }
                            else
                            {
                                QueryParameterVM.SelectedProjectId = wkProjectInfo.Payload.ProjectId;
                            }
                        }
                        
                    }
                    else
                    {
                        // 사업지정
                        QueryParameterVM.SelectedProjectId = selProject.Payload.ProjectId;
                        QueryParameterVM.IsProjectAllSelected = false;
                        // 선택사업 변경
                        CompanyList = SelectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();
                        // 선택업체 자동선택 (첫 번째 업체)
                        if (CompanyList.IsNullOrEmpty())
                        {
                            // When the project has no companies, the map id is reset to 0 and
                            // SelectedCompany is cleared. Any query path that requires both
                            // selections is then skipped.
                            QueryParameterVM.SelectedProjectCompanyMapId = 0;
                            SelectedCompany = null;
                        }
                        else
                        {
                            var wkCompanyInfo = CompanyList.FirstOrDefault();
                            // A missing company or payload falls back to map id 0.
                            QueryParameterVM.SelectedProjectCompanyMapId = wkCompanyInfo?.Payload?.ProjectCompanyMapId ?? 0;
                            SelectedCompany = wkCompanyInfo;
                        }
                    }
                    // -----
                    base.LoadParam = QueryParameterVM;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanCompanySelectionChanged(object obj)
        {
            return true;
        }

        /// <summary>
        /// Mirrors the project handler at the company level. Unlike that handler, it queries right
        /// after updating the map id for both specific and select-all nodes. A null argument
        /// re-queries only when both selections exist.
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
                if (obj is null)
                {
                    if (SelectedTargetProject is not null && SelectedCompany is not null)
                    {
                        await QueryAsync(QueryParameterVM);
                    }
                }
                else if (obj is TreeViewItemByProjectCompanyInfoViewModel selCompany)
                {
                    if (SelectedCompany == selCompany)
                    {
                        LogUtil.AddLog($"SelectedCompany == selCompany"); // 더미 데이터 또는 모든 항목 선택인 경우
                    }
                    // A dummy or select-all company node clears the map id to 0 and marks all
                    // companies selected.
                    if (selCompany.IsDummy || selCompany.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectCompanyMapId = 0;
                        QueryParameterVM.IsCompanyAllSelected = true;

                        if (UserInfo.AsCompanyRole)
                        {
                            // Company-role users get the first real company of CompanyList instead
                            // of all companies. If there is none, the method returns without
                            // querying.
                            var wkProjectCompanyMapInfo = CompanyList.Where(i => i.Payload is not null && i.IsDummy is false && i.IsSelectAllDummy is false).FirstOrDefault();
                            if (wkProjectCompanyMapInfo is null)
                            {
                                // --- 리턴
                                return;
                            }
                            else
                            {
                                QueryParameterVM.SelectedProjectCompanyMapId = wkProjectCompanyMapInfo.Payload.ProjectCompanyMapId;
                            }
                        }

                    }
                    else
                    {
                        // 업체지정
                        QueryParameterVM.SelectedProjectCompanyMapId = selCompany.Payload.ProjectCompanyMapId;
                        QueryParameterVM.IsCompanyAllSelected = false;
                    }
                    // -----
                    await QueryAsync(QueryParameterVM);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // 기간별사진출력 링크
        private bool CanPhotoExportByPeriodLink(object obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the period completion photo export menu with a (project id, company map id) tuple
        /// taken from QueryParameterVM. Either value can be 0 while the matching all-selected flag
        /// is set.
        /// </summary>
        private async void OnPhotoExportByPeriodLink(object obj)
        {
            try
            {
                if (!CanPhotoExportByPeriodLink(obj))
                {
                    return;
                }
                LogUtil.AddLog($"기간별사진출력 링크: obj={obj}");
                var wkTuple = new ValueTuple<int, int>(QueryParameterVM.SelectedProjectId, QueryParameterVM.SelectedProjectCompanyMapId);
                await Overlay.RequestMenu(MenuType.준공사진저장_기간별, null, false, null, MenuType.NONE, wkTuple);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Adds nothing beyond the base initialization.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
            // -----
        }

        /// <summary>
        /// The base load runs first. Then LogStr and the dirty state are reset, so only messages
        /// written during this load are reported at the end.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            LogStr = null;
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            // -----
            if (_applyInterestSuyonggaCommand is not null)
            {
                // Makes the interest-customer command re-evaluate whether it can run. The null
                // check skips this when the command has not been created.
                _applyInterestSuyonggaCommand.NotifyCanExecuteChanged();
            }

            // -----
            if (UserInfo.AsCompanyRole)
            {
                // PJTACQ-140 업체계정 로그인에 한하여, 설치철거취소, 보류취소, 취소 항목 출력 여부에 대한 서버 환경설정 (ServerConfigurationInfoType.RemoteUnitInstallCancelRetriveEnabled) 준수
                IsRemoteUnitInstallCancelRetrieveEnabled = false;
            }
            // --
            if (loadParam is InstallStatusDetailHistoryQueryParameterDtoViewModel queryParameterVM)
            {
                // The requested ids are copied first because QueryParameterVM may be a different
                // object that is rewritten below.
                var selectedProjectId = queryParameterVM.SelectedProjectId;
                var selectedProjectCompanyMapId = queryParameterVM.SelectedProjectCompanyMapId;
                // --
                QueryParameterVM.SelectedProjectId = selectedProjectId;
                SelectedTargetProject = TargetProjectList.Where(i => i.Payload is not null).FirstOrDefault(i => i.Payload.ProjectId == selectedProjectId);
                // If the requested project is not in the list, the first entry is used. Example:
                // requesting id 7 when only 3 and 5 exist selects the first entry and sets the id
                // to its ProjectId, or to 0 when that entry has no payload.
                if (SelectedTargetProject is null)
                {
                    SelectedTargetProject = TargetProjectList.FirstOrDefault();
                    QueryParameterVM.SelectedProjectId = SelectedTargetProject?.Payload?.ProjectId ?? 0;
                }
                // --
                CompanyList = SelectedTargetProject?.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList() ?? new List<TreeViewItemByProjectCompanyInfoViewModel>();
                // --
                QueryParameterVM.SelectedProjectCompanyMapId = selectedProjectCompanyMapId;
                // Map id 0 means no particular company, so the first company is chosen. Otherwise
                // the company is looked up by id and stays null if not found, which prevents the
                // query below.
                if (selectedProjectCompanyMapId == 0)
                {
                    SelectedCompany = CompanyList.FirstOrDefault();
                }
                else
                {
                    SelectedCompany = CompanyList.Where(i => i.Payload is not null).FirstOrDefault(i => i.Payload.ProjectCompanyMapId == selectedProjectCompanyMapId);

                }
                // -----
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                // -----
            }
            else 
            {
                // With no usable parameter, the first project that has a payload and its first
                // company become the defaults.
                LogUtil.AddLog($"사업을 지정하세요-> loadParam is Null -> 목록 기본값 지정", LogType.ERROR);

                var firstSelectedProject = TargetProjectList.Where(i => i.Payload is not null).FirstOrDefault();
                var firstSelectedProjectId = firstSelectedProject?.Payload.ProjectId ??  0;
                SelectedTargetProject = firstSelectedProject;

                QueryParameterVM.SelectedProjectId = firstSelectedProjectId;

                if (SelectedTargetProject is not null) 
                {
                    CompanyList = SelectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();
                    var firstSelectedProjectCompanyMap = CompanyList.FirstOrDefault();
                    if (firstSelectedProjectCompanyMap is not null)
                    {
                        QueryParameterVM.SelectedProjectCompanyMapId = firstSelectedProjectCompanyMap.Payload.ProjectCompanyMapId;
                        SelectedCompany = firstSelectedProjectCompanyMap;
                    }
                }
            }
            // ----
            if (SelectedTargetProject is not null && SelectedCompany is not null)
            {
                // Queries only when both selections resolved. Otherwise the dialog loads without
                // data.
                await QueryAsync(QueryParameterVM);
            }
            // -----
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                // If LogStr has text after loading, the busy flag is cleared and the message is
                // logged as an error and shown as an alert.
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
            // -----
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Ignores its own loadParam argument and reloads with base.LoadParam, which
            // OnProjectSelectionChanged keeps up to date.
            await base.ReLoadAsync(base.LoadParam, caller);
            // -----
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // ----
            base.MessagingService = MessagingManager.Instance;
            // Subscribes this instance to reload-request messages from the shared messaging
            // manager.
            base.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                // Reloads only when the message lists the install status detail history menu among
                // its targets. Other reload messages are only logged.
                if (message is not null && message.TargetList.Contains(MenuType.설치현황상세내역))
                {
                    await ReLoadAsync();
                }

            });
        }
        // -----

        public override void Destroyed()
        {
            // Disposes this view model before the base teardown runs.
            Dispose();
            // -----
            base.Destroyed();
        }
    }
}
