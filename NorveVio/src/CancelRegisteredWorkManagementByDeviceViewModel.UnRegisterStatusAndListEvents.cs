/*
 * Sends work-deregistration requests and loads per-project and per-company registration status
 * through MainVM, then keeps the list, column filter and selection state of this view model in
 * step with the results. UnRegisterAsync and ProjectWorkRegistMngStatusAsync share an IsBusy and
 * LogStr protocol. A call made while busy only shows the busy message and then puts the earlier
 * LogStr back. Otherwise the method sets IsBusy, runs its queries inside a progress overlay and
 * clears both flags in finally. ProjectWorkRegistMngStatusAsync ends by awaiting
 * CompanyWorkManRegistStatusAsync, which has no busy guard, so it runs nested under the caller's
 * IsBusy. The remaining methods build a column-filter list tied to AppConfig and handle list
 * events by logging and updating pagination text, LastPageQueryParam and SelectedSuyongga.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using DorleZo;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using SciChart.Charting.Model.DataSeries;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Net.Mail;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DialogResult = System.Windows.Forms.DialogResult;

namespace NorveVio
{
    public partial class CancelRegisteredWorkManagementByDeviceViewModel : DialogViewModel
    {
        #region Method

        #region 일기별 각종 설정 등록 


        /// <summary>
        /// Validates state and builds one or more deregistration requests from RegistRequestList.
        /// It asks for confirmation, then sends the requests one after another inside the overlay.
        /// Any text left in LogStr afterwards is logged and alerted; finally then resets LogStr and
        /// IsBusy unless this call was rejected as busy.
        /// </summary>
        public async Task UnRegisterAsync(object loadParam = null)
        {

            // Set only when another operation already holds IsBusy; it tells the later code and
            // finally to leave IsBusy and LogStr to that running operation.
            bool rejectedAsBusy = false;
            // Holds the running operation's LogStr from before the busy message overwrote it.
            string priorLogStr = null;
            try
            {

                // Shared by all batches in the loop and only ever overwritten, never reset, so a
                // later fully successful batch leaves an earlier batch's message in place.
                string errorLog = null;

                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    // The alert after the if chain shows this message; if the resource is null,
                    // the empty string skips that alert.
                    LogStr = Res.common_IsBusy ?? "";
                }
                else if (TargetDataVM == null)
                {
                    // Validation failures leave IsBusy unset and fall through to the alert below
                    // with this message.
                    LogStr = Res.common_NullOrEmptyValue + ": TargetDataVM";
                }
                else if (TargetSuyonggaList.IsNullOrEmpty())
                {
                    LogStr = Res.common_NullOrEmptyValue + ": TargetSuyonggaList";
                }
                else
                {
                    IsBusy = true;



                    var reqs = new List<MeterJobDeRegistWorkersSetRequestDTO>();



                    // Exactly 100 items take the single-request branch; 101 or more are split by
                    // Util.SplitList into chunks, each sent as its own request.
                    if (RegistRequestList.Count() > 100)
                    {
                        foreach (var chunk in Util.SplitList(RegistRequestList, 100))
                        {
                            // Each request carries only the MeterSuyonggaMapKey of each item; the
                            // project and company map ids come from the current selection.
                            MeterJobDeRegistWorkersSetRequestDTO request = new MeterJobDeRegistWorkersSetRequestDTO()
                            {
                                ProjectId = SelectedProjectId,
                                ProjectCompanyMapId = SelectedProjectCompanyMapId,
                                ReqReason = "등록취소",
                                DataList = chunk.Select(c => c.HistoryByMeterUnitMaintenance.MeterSuyonggaMapKey)
                            };

                            reqs.Add(request);
                        }
                    }
                    else
                    {
                        MeterJobDeRegistWorkersSetRequestDTO request = new MeterJobDeRegistWorkersSetRequestDTO()
                        {
                            ProjectId = SelectedProjectId,
                            ProjectCompanyMapId = SelectedProjectCompanyMapId,
                            ReqReason = "등록취소"
                            ,
                            DataList = RegistRequestList.Select(c => c.HistoryByMeterUnitMaintenance.MeterSuyonggaMapKey)
                        };

                        reqs.Add(request);
                    }


                    // Asked after the requests are built but before anything is sent; answering No
                    // returns through finally, which clears IsBusy and LogStr.
                    var f = DialogManager.Confirm("선택한 수용가를 작업취소 하시겠습니까?");


                    if (f == DialogReturnType.NO) return;



                    IsBusy = true;



                    // Uses the parent's overlay when the parent implements IOverlay, otherwise
                    // this view model's own Overlay.
                    await (this.ParentViewModel as IOverlay ?? this.Overlay).RunActionInProgressAsync(async progress =>
                    {

                        LogUtil.AddLog(log: $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        // reqcount and competeCt identify the last request: with three requests
                        // competeCt takes the values 0, 1 and 2, and the clean-up block runs when
                        // it equals 2.
                        var reqcount = reqs.Count;

                        var competeCt = 0;

                        // Requests are awaited one at a time, so batches are sent in order, and a
                        // failed batch does not stop the remaining ones.
                        foreach (var req in reqs)
                        {
                            DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> result = await MainVM.DataQueryMeterUnitWorkUnRegister(req);

                            var rst = result.QueryResult;

                            if (rst.IsSuccess)
                            {
                                // Units in a batch's fail list are alerted through errorLog.
                                if (result.ResultData.FailList.Any())
                                {
                                    // A partial failure still counts as success for the loop; only
                                    // this message records it, and the counts cover this batch
                                    // alone.
                                    errorLog = $"일부 수용가 처리 실패\r\n- 성공: {result.ResultData.SuccessList.Count()} / 실패: {result.ResultData.FailList.Count()}";
                                }

                                // The clean-up runs only if the last request succeeds; a failed
                                // last batch keeps the selection even when earlier batches went
                                // through.
                                if (competeCt == reqcount -1)
                                {
                                
                                    IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = result.ResultData.SuccessList;
                                    IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = result.ResultData.FailList;
                                    LogUtil.AddLog(log: $"successList={successList.Count()} / failList={failList.Count()}");
                                    // Unchecks every row and drops the target data; with
                                    // TargetDataVM null, a repeated call stops at the validation
                                    // check above until a new target is set.
                                    SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                                    SelectedTargetSuyonggaList = null;
                                    TargetDataVM = null;
                                    MeterUnitWorkerManRegistStatusDtoVM.IsTargetSuyonggaListValid = false;
                                }



                            }
                            else
                            {
                                // The server's ErrorLog is the base text; when it is blank, the
                                // result code, display error code and reason make up the message
                                // instead.
                                errorLog = result.ErrorLog;

                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {rst.ResultCode}({Res.common_ErrorCode}: {rst.ResultErrorCodeDisplay})\r\n- {rst.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {rst.ResultCode}({Res.common_ErrorCode}: {rst.ResultErrorCodeDisplay})\r\n- {rst.Reason}";
                                }

                            }

                            // Written after every request, so LogStr shows the latest message
                            // while later batches are still running.
                            LogStr = errorLog;

                            competeCt++;


                            // Adds 100 ms between requests, so three requests add about 300 ms
                            // beyond the query time.
                            await Task.Delay(100);
                        }


                        progress?.Report(Res.common_End ?? "");




                    }, message: Res.common_OnQuery, true, false, false, true);
                }




                // A non-empty LogStr here means a busy rejection, a validation message or a batch
                // error; a run with no failures leaves it null and shows nothing.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // A rejected call must not clear IsBusy, because the operation that set it is
                    // still running.
                    if (!rejectedAsBusy) IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
                }



                return;
            }
            catch (Exception ex)
            {

                // Exceptions are only logged, with no alert to the user.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

                IsBusy = false;

            }
            finally
            {
                // Runs on every path, including the early return on No and after an exception. The
                // screen is never left busy, and no stale message carries over to the next call. A
                // call rejected as busy restores the running operation's state instead.
                LogStr = rejectedAsBusy ? priorLogStr : "";

                if (!rejectedAsBusy) IsBusy = false;

            }

            return;
        }

        /// <summary>
        /// Loads per-company registration status for the selected project, preselects a company,
        /// and then awaits CompanyWorkManRegistStatusAsync inside the same overlay action. It
        /// follows the same busy and LogStr protocol as UnRegisterAsync, but it only logs errors
        /// and raises no alert.
        /// </summary>
        public async Task ProjectWorkRegistMngStatusAsync(object loadParam = null)
        {


            bool rejectedAsBusy = false;
            string priorLogStr = null;
            try
            {
                string errorLog = null;

                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = Res.common_IsBusy ?? "";
                }
                else
                {
                    IsBusy = true;

                    // The placeholder replaces the previous project's data before the query, so a
                    // failed query does not leave that data on screen.
                    MeterUnitWorkerRegistMngStatusDtoVM = new MeterUnitWorkerRegistMngStatusDtoViewModel(null);

                    // With no project selected, the method returns through finally, which clears
                    // IsBusy again.
                    if (_selectedTargetProject == null) return;

                    SuyonggaTotalInfoListVM?.AllCheckToggleCommand.Execute(false);


                    await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {

                        LogUtil.AddLog(log: $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        DataQueryResult<MeterUnitWorkerRegistMngStatusDtoViewModel> result = await MainVM.DataQueryMeterUnitWorkRegistMngStatus(_selectedTargetProject.Payload.ProjectId);

                        var rst = result.QueryResult;

                        if (rst.IsSuccess)
                        {

                            MeterUnitWorkerRegistMngStatusDtoVM = result.ResultData;

                            if (!MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.IsNullOrEmpty())
                            {



                                // Only a user whose rights target a company and who has
                                // Write or Execute rights gets their own company preselected.
                                // Every other case, and a company with no match, falls back to the
                                // first entry. First cannot throw here because the list was
                                // checked non-empty just above.
                                if (UserInfo.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.업체)
                                {
                                    if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.운영자 || UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.현장작업자)
                                    {

                                        var com = MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.Where(c => c.HisProjectCompanyMap.ConsCompanyId == UserInfo.CompanyID).FirstOrDefault();

                                        if (com != null)
                                        {
                                            MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = com;
                                        }
                                        else
                                        {
                                            MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.First();
                                        }


                                    }
                                    else
                                    {
                                        MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.First();
                                    }

                                }
                                else
                                {
                                    MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.First();
                                }


                                // A zero company map id means none is set yet; the command then
                                // runs with a null parameter before the company status is loaded.
                                if (SelectedProjectCompanyMapId == 0)
                                {
                                    CompanySelectionChangedCommand.Execute(null);
                                }

                                // Waits 500 ms before the company status query below.
                                await Task.Delay(500);

                                // This nested call has no busy guard of its own, so it runs even
                                // though this method still holds IsBusy, and it queries by
                                // SelectedProjectCompanyMapId as it stands at this point.
                                await CompanyWorkManRegistStatusAsync();
                            }



                        }
                        else
                        {
                            errorLog = result.ErrorLog;

                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {rst.ResultCode}({Res.common_ErrorCode}: {rst.ResultErrorCodeDisplay})\r\n- {rst.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {rst.ResultCode}({Res.common_ErrorCode}: {rst.ResultErrorCodeDisplay})\r\n- {rst.Reason}";
                            }

                        }


                        // On success errorLog is still null, so this replaces the empty string
                        // that the nested call's finally left in LogStr.
                        LogStr = errorLog;


                        progress?.Report(Res.common_End ?? "");


                    }, message: Res.common_OnQuery, true, false, false, true);
                }

                // Errors here are only logged; unlike UnRegisterAsync, no alert is shown.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    if (!rejectedAsBusy) IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                }

                return;
            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

                IsBusy = false;

            }
            finally
            {
                LogStr = rejectedAsBusy ? priorLogStr : "";

                if (!rejectedAsBusy) IsBusy = false;

            }

            return;
        }




        /// <summary>
        /// Loads worker registration status for SelectedProjectCompanyMapId and pushes its worker
        /// list into the cancel query filter. It neither checks nor sets IsBusy, which lets it run
        /// nested inside ProjectWorkRegistMngStatusAsync. It uses this view model's own
        /// RunActionInProgressAsync rather than the parent's overlay.
        /// </summary>
        public async Task CompanyWorkManRegistStatusAsync(object loadParam = null)
        {

            try
            {

                string errorLog = null;


                // Reset first, so a failed query leaves this placeholder instead of the previous
                // company's data.
                MeterUnitWorkerManRegistStatusDtoVM = new MeterUnitWorkerManRegistStatusDtoViewModel(null);

                SuyonggaTotalInfoListVM?.AllCheckToggleCommand.Execute(false);

                await RunActionInProgressAsync(async progress =>
                {

                    LogUtil.AddLog(log: $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    DataQueryResult<MeterUnitWorkerManRegistStatusDtoViewModel> result = await MainVM.DataQueryMeterUnitWorkerManMngRegistStatus(SelectedProjectCompanyMapId);

                    var rst = result.QueryResult;

                    if (rst.IsSuccess)
                    {


                        MeterUnitWorkerManRegistStatusDtoVM = result.ResultData;



                    }
                    else
                    {
                        errorLog = result.ErrorLog;

                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {rst.ResultCode}({Res.common_ErrorCode}: {rst.ResultErrorCodeDisplay})\r\n- {rst.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {rst.ResultCode}({Res.common_ErrorCode}: {rst.ResultErrorCodeDisplay})\r\n- {rst.Reason}";
                        }

                    }

                    // Runs on success and on failure alike; after a failure the filter gets the
                    // worker list of the placeholder created above.
                    QueryParameterVM.QueryFilterByCancelVM.UpdateMeterUnitWorkerList(MeterUnitWorkerManRegistStatusDtoVM.MeterJobWorkerStatusInfos);

                    LogStr = errorLog;


                    progress?.Report(Res.common_End ?? "");


                }, message: Res.common_OnQuery, true, false, false, true);

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                }
                return;
            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

            }
            finally
            {
                // Clears LogStr on every path; when nested, the calling method writes its own
                // errorLog into LogStr right after this returns.
                LogStr = "";
            }

            return;
        }
        /// <summary>
        /// Builds a checkable list of the columns stored in MainVM.AppConfig for filterTarget and
        /// writes check changes back to those stored entries. Entries are matched by ColumnType
        /// rather than by reference, so every stored entry sharing a ColumnType follows the same
        /// check.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {

            ItemsControlViewModel<object, DataColumnItem> listVM = null;

            try
            {


                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
                    GetItemCategoryDelegate = (item) => { return item.ColumnGroup; }
                };


                // Every column is listed (DataColumnItem carries no "enable" flag).
                listVM.Filter = (item) =>
                {
                    return true;
                };

                listVM.InitiaizeVM();

                listVM.ItemCheckedChanged += (s, e) =>
                {

                    try
                    {

                        foreach (var changed in e.Items)
                        {
                            // The dictionary is read again on each change, so the handler writes
                            // to whatever list is stored under filterTarget at that moment.
                            foreach (DataColumnItem p in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                            {
                                if (p.ColumnType == changed.Payload.ColumnType)
                                {
                                    p.IsSelected = changed.IsSelected;
                                }

                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                    }



                };


                // A filterTarget missing from the dictionary throws KeyNotFoundException here, and
                // the outer catch returns a new view model made with the parameterless
                // constructor.
                List<DataColumnItem> columnItems = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];


                if (!columnItems.IsNullOrEmpty())
                {

                    listVM.LoadData(columnItems);

                    // Copies each stored IsSelected onto both the item and its payload. With
                    // duplicate ColumnType entries the last match wins. The cost is items times
                    // entries: 40 columns mean 1,600 comparisons.
                    foreach (SelectableItemViewModel<DataColumnItem> mn in listVM.Items)
                    {
                        foreach (DataColumnItem p in columnItems)
                        {
                            if (p.ColumnType == mn.Payload.ColumnType)
                            {
                                mn.Payload.IsSelected = mn.IsSelected = p.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    // No items are loaded, but the configured view model is still returned.
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", logType: LogType.ERROR);
                }


                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

                return new ItemsControlViewModel<object, DataColumnItem>();
            }

        }






        #endregion 일기별 각종 설정 등록 


        #region Callback Method
        /// <summary>
        /// Callback for a finished run. Success is only logged; on failure, RunResult.Reason is
        /// shown in an alert that is posted through BeginInvoke.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {

            LogUtil.AddLog(log: $"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rst = e.RunResult;

            if (rst.IsSuccess == false)
            {
                string errLog = null;

                {
                    errLog = rst.Reason;
                }

                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
            }
        }
        /// <summary>
        /// After a page load, stores the page query parameter in LastPageQueryParam and writes the
        /// loaded item count to PaginationInfo; a null parameter keeps the previously stored one.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {

            LogUtil.AddLog(log: $"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");



            if (SuyonggaTotalInfoListVM != null)
            {

                var count = SuyonggaTotalInfoListVM.Items.Count();
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    var pqi = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;


                    LastPageQueryParam = pqi;





                }
                // With no attached data, the interpolated null adds nothing: 25 items give the
                // count 25, a slash and no marker.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";




            }



        }




        /// <summary>
        /// Only logs collection changes; a null OldItems or NewItems prints as an empty count.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            var collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;

            if (collectionView != null)
            {
                LogUtil.AddLog(log: $"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }


        }




        /// <summary>
        /// Only the first item of the event is used; an event with no items leaves SelectedSuyongga
        /// and PaginationInfo as they were.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {

            LogUtil.AddLog(log: $"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            var mn = e.Items.FirstOrDefault();

            if (mn != null)
            {

                // A null SuyonggaInfo gives just a slash as the pagination text.
                SuyonggaTotalInfoListVM.PaginationInfo = $"{mn.Payload.SuyonggaInfo?.SuyonggaTitle}/{ mn.Payload.SuyonggaInfo?.MeterManId}";

                this.SelectedSuyongga = mn.Payload;


            }
        }



        #endregion Callback Method
        #endregion Method
    }
}
