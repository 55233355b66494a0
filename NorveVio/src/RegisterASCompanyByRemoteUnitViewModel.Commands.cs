/*
 * Binds the register, cancel, maintenance-item, history and file-management commands to their
 * Can/On pairs, and holds the handlers for manual, Excel export, query, register, delete and
 * history. The command objects are created on first access and cached in backing fields. Handlers
 * that write data follow one path: check the Can guard again, log, ask for confirmation, and run
 * the server call inside RunActionInProgressAsync. They build an error text inside that action and
 * show it once it has finished. On a successful write they broadcast a
 * DataReloadRequestMessageWithTarget so the target and history menus query again. Shared state
 * read here includes TargetProjectCompanyInfo, IsEditMode, QueryParameterVM and
 * QueryParameterByMaintenanceVM.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;

namespace NorveVio
{
    public partial class RegisterASCompanyByRemoteUnitViewModel : DialogViewModel
    {
        #region ICommand Property
        /// <summary>
        /// Created on the first get and kept in _registerASCompanyCommand, so every binding gets
        /// the same RelayCommand instance. Its guard, CanRegisterASCompany, always returns true.
        /// </summary>
        public ICommand RegisterASCompanyCommand
        {
            get
            {
                _registerASCompanyCommand ??= new RelayCommand<object>(OnRegisterASCompany, CanRegisterASCompany);
                return _registerASCompanyCommand ?? throw new ArgumentNullException(nameof(_registerASCompanyCommand));
            }
        }

        /// <summary>
        /// Same lazy caching as RegisterASCompanyCommand; its guard CanRegisterCancelASCompany
        /// always returns true.
        /// </summary>
        public ICommand RegisterCancelASCompanyCommand
        {
            get
            {
                _registerCancelASCompanyCommand ??= new RelayCommand<object>(OnRegisterCancelASCompany, CanRegisterCancelASCompany);
                return _registerCancelASCompanyCommand ?? throw new ArgumentNullException(nameof(_registerCancelASCompanyCommand));
            }
        }

        /// <summary>
        /// Lazily cached. CanMaintenanceItemModify only enables it when the command parameter is a
        /// non-empty sequence of ASCompanyProjectCompanyInfoDtoViewModel.
        /// </summary>
        public ICommand MaintenanceItemModifyCommand
        {
            get
            {
                _maintenanceItemModifyCommand ??= new RelayCommand<object>(OnMaintenanceItemModify, CanMaintenanceItemModify);
                return _maintenanceItemModifyCommand ?? throw new ArgumentNullException(nameof(_maintenanceItemModifyCommand));
            }
        }
        /// <summary>
        /// Lazily cached. CanMaintenanceItemDelete needs a non-empty selection, while
        /// OnMaintenanceItemDelete also rejects more than one item.
        /// </summary>
        public ICommand MaintenanceItemDeleteCommand
        {
            get
            {
                _maintenanceItemDeleteCommand ??= new RelayCommand<object>(OnMaintenanceItemDelete, CanMaintenanceItemDelete);
                return _maintenanceItemDeleteCommand ?? throw new ArgumentNullException(nameof(_maintenanceItemDeleteCommand));
            }
        }

        /// <summary>
        /// Lazily cached. It uses the same non-empty selection guard as the maintenance commands
        /// and opens the history menu for one selected entry.
        /// </summary>
        public ICommand ASCompanyHistoryCommand
        {
            get
            {
                _aSCompanyHistoryCommand ??= new RelayCommand<object>(OnASCompanyHistory, CanASCompanyHistory);
                return _aSCompanyHistoryCommand ?? throw new ArgumentNullException(nameof(_aSCompanyHistoryCommand));
            }
        }

        /// <summary>
        /// Lazily cached; its guard CanFileManagement always returns true.
        /// </summary>
        public ICommand FileManagementCommand
        {
            get
            {
                _fileManagementCommand ??= new RelayCommand<object>(OnFileManagement, CanFileManagement);
                return _fileManagementCommand ?? throw new ArgumentNullException(nameof(_fileManagementCommand));
            }
        }

        #endregion

        #region Common Command callback

        /// <summary>
        /// Adds no condition of its own; the base decides whether the manual can be opened.
        /// </summary>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// The base handler runs first, then the web manual menu is requested with ManualLinkUrl as
        /// its load parameter.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            //메뉴얼페이지 열기
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        #endregion Common Command callback

        #region ExcelExport

        /// <summary>
        /// Only a null parameter is rejected, so any non-null object passes, including types that
        /// OnExcelExport does nothing with.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            // 파라미터 체크
            if (obj is null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Declared async void, so the caller cannot observe exceptions; the catch block at the end
        /// logs them as ERROR instead.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // 업체별
                if (obj is ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> projectCompanyInfoListVM)
                {
                    // If the save dialog returns null or empty, the method returns before any
                    // progress UI opens and nothing is written.
                    string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("단말기AS업체대상관리_등록수정", false);
                    if (filepath.IsNullOrEmpty())
                        return;

                    // The export runs only when the parameter is the per-company items control;
                    // other types pass through silently.
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        var dics = new List<Dictionary<string, string>>();
                        // One dictionary is built per item, in Items order, from its Payload. For
                        // example, three items give three dictionaries and so three data rows in
                        // the sheet.
                        foreach (var row in projectCompanyInfoListVM.Items.Select(c => c.Payload))
                        {
                            var dic = new Dictionary<string, string>();
                            // FixColumnAdd fills the column-to-value pairs for this row, using the
                            // menu type to pick the column set.
                            ExcelConvertManager.FixColumnAdd(MenuType.AS업체_대상관리_단말기_등록수정, dic, row);
                            dics.Add(dic);
                        }
                        // The list of dictionaries becomes a DataTable and is written to filepath
                        // with paging, under the same sheet name as the save dialog.
                        await ObvoTo.UtilExcel.PagingExcelExport(filepath, "단말기AS업체대상관리_등록수정", null, ObvoTo.UtilExcel.ConvertToDataTable(dics), true);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    }, Res.common_Excel);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        #endregion ExcelExport


        /// <summary>
        /// Always true, so the check inside OnQuery never stops a query.
        /// </summary>
        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// Async void with its own catch, like every handler here. The query runs with the current
        /// QueryParameterVM.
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

                var expirationTime = DateTime.MinValue;

                #region AS 업체 대상 관리 조회

                // Awaited, so an exception from QueryAsync is caught and logged below.
                await QueryAsync(QueryParameterVM);

                #endregion
                
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanQueryByMaintenance(object obj)
        {
            return true;
        }

        /// <summary>
        /// Same shape as OnQuery, but it queries with QueryParameterByMaintenanceVM.
        /// </summary>
        private async void OnQueryByMaintenance(object obj)
        {
            try
            {
                if (!CanQueryByMaintenance(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}");

                var expirationTime = DateTime.MinValue;

                await QueryByMaintenanceAsync(QueryParameterByMaintenanceVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterASCompany(object obj)
        {
            return true;
        }

        /// <summary>
        /// Saves the single TargetProjectCompanyInfo as an INSERT or an UPDATE after the user
        /// confirms. On success it asks related menus to reload and clears the form. On failure it
        /// shows the collected error text and keeps the form as it is.
        /// </summary>
        private async void OnRegisterASCompany(object obj)
        {
            try
            {
                if (!CanRegisterASCompany(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS업체 등록: obj={obj}");

                string? errorLog = null;
                // Both the target and its ProjectCompanyInfo must be set, or nothing is sent. The
                // toast is not awaited, so the method returns at once after it is queued.
                if (TargetProjectCompanyInfo is null
                    || TargetProjectCompanyInfo.ProjectCompanyInfo is null)
                {
                    errorLog = $"등록 정보 객체가 없습니다(TargetProjectCompanyInfo)";
                    LogUtil.AddLog(errorLog);
                    Overlay.ToastAsync(errorLog);
                    return;
                }

                // This runs before the target is wrapped in the single-item list that goes to the
                // server.
                UpdateTargetProjectCompanyInfo();

                var projectCompanyList = new List<ASCompanyProjectCompanyInfoDtoViewModel>() { TargetProjectCompanyInfo };

                // Only OK or YES continue. Any other result ends the handler with nothing saved
                // and the form unchanged.
                var result = DialogManager.ConfirmSave(Overlay, Res.common_RegisterAsk);
                Console.WriteLine($"확인메시지 결과={result}");
                if (result is DialogReturnType.OK || result is DialogReturnType.YES)
                {
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? string.Empty);

                        var setType = SetType.INSERT;
                        // Edit mode sends UPDATE for the loaded entry, and otherwise a new entry
                        // is created. IsEditMode is read inside the progress action, so its value
                        // at that moment decides.
                        if (IsEditMode)
                        {
                            setType = SetType.UPDATE;
                        }
                        else
                        {
                            setType = SetType.INSERT;
                        }

                        progress?.Report("유지보수 항목 삭제");

                        // Success here means the request as a whole succeeded. Items in failList
                        // are counted in the log and raise an alert.
                        var dataRes = await MainVM.DataQueryASCompanyManagementMaintenanceRegister(projectCompanyList, setType, true, true);
                        // QueryResult describes the request as a whole, and ResultData splits it
                        // into per-item success and failure lists.
                        var queryResult = dataRes.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            var resultData = dataRes.ResultData;

                            var successList = resultData.SuccessList;
                            var failList = resultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure only raises an alert here; errorLog stays null.
                            // The reload is still sent and the form is still reset after the
                            // progress action. For example, 1 success and 1 failure gives the
                            // alert "성공: 1 / 실패: 1" followed by a normal finish.
                            if (failList.Any())
                            {
                                DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                            }

                            // 관련 데이터 다시 조회 및 갱신
                            var msg = new DataReloadRequestMessageWithTarget<MenuType>([
                                    MenuType.AS업체_대상관리_단말기,
                                MenuType.AS업체_유지관리이력_단말기,
                                ], MenuType.AS업체_대상관리_단말기);
                            // The reload message lists both the target menu and the maintenance
                            // history menu, and names the target menu as its target.
                            MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(msg);
                        }
                        else
                        {
                            // On failure, errorLog starts from dataRes.ErrorLog, and the result
                            // code, display error code and reason are added. When ErrorLog is
                            // blank they become the whole text; otherwise they are appended after
                            // a dashed separator line.
                            errorLog = dataRes.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? string.Empty);

                    }, Res.common_OnQuery);

                    // errorLog is assigned inside the lambda and read here only after the awaited
                    // progress action has finished. As a result, the alert appears after the
                    // progress UI and only for a request-level failure.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    // Reached only when the request succeeded, including the partial-failure case,
                    // so after an error the user keeps the entered values.
                    InitTargetASCompanyInfo(null);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterCancelASCompany(object obj)
        {
            return true;
        }

        /// <summary>
        /// This checks only that the sequence is non-empty; how many items are selected is not
        /// limited here.
        /// </summary>
        private bool CanMaintenanceItemModify(object obj)
        {
            if (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> projectCompanyList)
            {
                if (!projectCompanyList.IsNullOrEmpty())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Two or more selected items pass this guard, and OnMaintenanceItemDelete then stops them
        /// with a toast.
        /// </summary>
        private bool CanMaintenanceItemDelete(object obj)
        {
            if (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> projectCompanyList)
            {
                if (!projectCompanyList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Deletes exactly one selected entry after confirmation, using the same register call as
        /// create and modify with SetType.DELETE. Any error text, including partial failure, is
        /// shown after the progress action ends.
        /// </summary>
        private async void OnMaintenanceItemDelete(object obj)
        {
            try
            {
                if (!CanMaintenanceItemDelete(obj))
                {
                    return;
                }

                LogUtil.AddLog($"유지보수 업체 현황 항목 삭제: obj={obj}");

                if (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> projectCompanyList)
                {
                    if (projectCompanyList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);

                        return;
                    }
                    else
                    {
                        // With more than one item, a toast goes through MainVM rather than Overlay
                        // and nothing is deleted. For example, two selected rows return here
                        // without a request.
                        if (projectCompanyList.Count() > 1)
                        {
                            MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                            return;
                        }
                    }

                    string? errorLog = null;

                    // A plain delete confirmation; as in register, only OK or YES go on.
                    var result = DialogManager.Confirm(Overlay, Res.common_DeleteAsk);
                    Console.WriteLine($"확인메시지 결과={result}");
                    if (result is DialogReturnType.OK || result is DialogReturnType.YES)
                    {
                        await this.RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report(Res.common_Begin ?? string.Empty);

                            var setType = SetType.DELETE;

                            progress?.Report("유지보수 항목 삭제");

                            // The whole selection, always one item at this point, is sent with
                            // SetType.DELETE through the same register call used for create and
                            // modify.
                            var dataRes = await MainVM.DataQueryASCompanyManagementMaintenanceRegister(projectCompanyList, setType, true, true);
                            var queryResult = dataRes.QueryResult;
                            if (queryResult.IsSuccess)
                            {
                                var resultData = dataRes.ResultData;

                                var successList = resultData.SuccessList;
                                var failList = resultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // Unlike register, a partial failure is stored in errorLog and
                                // shown as an error alert after progress ends. The reload message
                                // is still sent because the request itself succeeded.
                                if (failList.Any())
                                {
                                    errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }

                                // 7. 관련 데이터 다시 조회 및 갱신
                                var msg = new DataReloadRequestMessageWithTarget<MenuType>([
                                        MenuType.AS업체_대상관리_단말기,
                                    MenuType.AS업체_유지관리이력_단말기,
                                    ], MenuType.AS업체_대상관리_단말기);
                                MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(msg);
                            }
                            else
                            {
                                errorLog = dataRes.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                            }

                            progress?.Report(Res.common_End ?? string.Empty);

                        }, Res.common_OnQuery);

                        // There is no form reset after a delete; on success the handler simply
                        // ends.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            DialogManager.Alert(Overlay, errorLog);
                            return;
                        }
                    }
                }
                else
                {
                    // Reached when the parameter is not a sequence of
                    // ASCompanyProjectCompanyInfoDtoViewModel, which the guard already blocks.
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Enables history only for a non-empty selection; the single-item rule is applied in
        /// OnASCompanyHistory.
        /// </summary>
        private bool CanASCompanyHistory(object obj)
        {
            if (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> projectCompanyList)
            {
                if (!projectCompanyList.IsNullOrEmpty())
                {
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Opens the maintenance history menu for one selected entry and passes it as the menu's
        /// load parameter. Selections of zero items, more than one item, or the wrong type end in a
        /// toast instead.
        /// </summary>
        private async void OnASCompanyHistory(object obj)
        {
            try
            {
                if (!CanASCompanyHistory(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS업체 유지관리 이력: obj={obj}");

                if  (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> projectCompanyList)
                {
                    if (projectCompanyList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);

                        return;
                    }
                    else
                    {
                        // As in delete, two or more items give a toast through MainVM and no menu
                        // is opened.
                        if (projectCompanyList.Count() > 1)
                        {
                            MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                            return;
                        }
                    }

                    // The query parameters take this screen's ProjectTypeList and ProgressStatus,
                    // and the selected contractor whose history is shown.
                    var queryParameters = new ASCompanyManagementQueryParameterDtoViewModel(null)
                    {
                        ProjectTypeList = ProjectTypeList,
                        ProgressStatus = ProgressStatus,
                        ASCompanyProjectCompanyInfo = projectCompanyList.First(),
                    };
    
                    // Awaited, so a failure while opening the history menu is caught and logged by
                    // this handler.
                    await this.Overlay.RequestMenu(MenuType.AS업체_유지관리이력_단말기, loadParam: queryParameters);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }


        #region 업체에게 보낼 파일 관리


        /// <summary>
        /// Always true, so the file management command is never disabled by its guard.
        /// </summary>
        private bool CanFileManagement(object obj)
        {
            return true;
        }

        #endregion 업체에게 보낼 파일 관리
    }
}
