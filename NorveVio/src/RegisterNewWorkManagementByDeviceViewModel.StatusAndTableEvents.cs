/*
 * Loads a project's work-registration status, then the per-company worker status, and handles
 * events from the items list. ProjectWorkRegistMngStatusAsync checks IsBusy and queries MainVM for
 * the selected project inside the parent overlay's progress runner. It then picks a per-company
 * entry and awaits CompanyWorkManRegistStatusAsync, which queries by SelectedProjectCompanyMapId.
 * Both methods pass errors through LogStr, which is set inside the progress action, logged once
 * the runner returns, and reset in finally. The list handlers build map data for loaded rows,
 * remember the last page query parameter, and keep the selected row, checked rows and
 * PaginationInfo text in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using JalbeNex;
using DorleZo;
using FenteTro;

#pragma warning disable CS1998 
using Action = System.Action;

namespace NorveVio
{
    public partial class RegisterNewWorkManagementByDeviceViewModel : DialogViewModel
    {
        /// <summary>
        /// A call made while IsBusy is set only shows the busy text and later restores the earlier
        /// LogStr. Otherwise it replaces MeterUnitWorkerRegistMngStatusDtoVM, chooses
        /// SelectedMeterJobStatusInfoPerCompanies and loads that entry's worker status. loadParam
        /// is not read.
        /// </summary>
        public async Task ProjectWorkRegistMngStatusAsync(object loadParam = null)
        {
            // These two locals carry the busy-rejection state to finally, so a rejected call
            // leaves the running query's IsBusy and LogStr as they were.
            bool rejectedAsBusy = false;
            string priorLogStr = null;
            try
            {
                string errorLog = null;

                if (this.IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = this.LogStr;
                    // A null busy resource becomes an empty string.
                    this.LogStr = Res.common_IsBusy ?? "";
                }
                else
                {
                    this.IsBusy = true;

                    // The reset comes before the project check, so the early return below still
                    // leaves an empty status view model rather than the previous project's data.
                    this.MeterUnitWorkerRegistMngStatusDtoVM = new MeterUnitWorkerRegistMngStatusDtoViewModel();

                    // This return still passes through finally, which clears IsBusy and LogStr.
                    if (this._selectedTargetProject == null)
                        return;

                    // Every row in the list is unchecked before the new query starts.
                    this.SuyonggaTotalInfoListVM?.AllCheckToggleCommand.Execute(false);

                    await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        // Logs the id and background flag of the thread that runs the action.
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? "");

                        // 작업등록관리 현황 조회
                        var dataQueryResult = await MainVM.DataQueryMeterUnitWorkRegistMngStatus(this._selectedTargetProject.Payload.ProjectId);
                        var result = dataQueryResult.QueryResult;
                        // On success errorLog stays null, so LogStr is set to null further down
                        // and nothing is logged as an error.
                        if (result.IsSuccess)
                        {
                            this.MeterUnitWorkerRegistMngStatusDtoVM = dataQueryResult.ResultData;

                            // If the company list is null or empty, no entry is selected and the
                            // worker-status query does not run.
                            if (this.MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.IsNullOrEmpty() == false)
                            {
                                // 초기 로그인 상태
                                if (this.LastMeterJobStatusInfoPerCompany == null)
                                {
                                    // On the first load (LastMeterJobStatusInfoPerCompany is
                                    // null), only users whose AuthorityTarget is 고객사 or ALL and
                                    // whose AuthorityType is 운영자 or 현장작업자 try to match their own
                                    // company. Example: UserInfo.CompanyID 7 with entries for
                                    // companies 3 and 7 selects the second entry. With entries for
                                    // 3 and 5 it selects the first. Every other user gets the
                                    // first entry.
                                    if (UserInfo.AuthorityItemInfo.AuthorityTarget == LanvoRix.AuthorityTarget.고객사 ||
                                        UserInfo.AuthorityItemInfo.AuthorityTarget == LanvoRix.AuthorityTarget.ALL)
                                    {
                                        if (UserInfo.AuthorityItemInfo.AuthorityType == LanvoRix.AuthorityType.운영자 ||
                                            UserInfo.AuthorityItemInfo.AuthorityType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            // If several entries share the same ConsCompanyId,
                                            // FirstOrDefault takes the earliest.
                                            var v = this.MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies
                                                .Where(c => c.HisProjectCompanyMap.ConsCompanyId == UserInfo.CompanyID).FirstOrDefault();

                                            if (v != null)
                                                this.MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = v;
                                            else
                                                this.MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = this.MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.First();
                                        }
                                        else
                                        {
                                            this.MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = this.MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.First();
                                        }

                                    }
                                    else
                                    {
                                        this.MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = this.MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.First();
                                    }
                                }
                                // 데이터 쿼리 조건 변경
                                else
                                {
                                    // Later loads keep the earlier choice by matching
                                    // ProjectCompanyMapId. If that map id is missing from the new
                                    // result, the first entry is used. This method does not assign
                                    // LastMeterJobStatusInfoPerCompany.
                                    var v = this.MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies
                                                .Where(c => c.HisProjectCompanyMap.ProjectCompanyMapId == this.LastMeterJobStatusInfoPerCompany.HisProjectCompanyMap.ProjectCompanyMapId).FirstOrDefault();

                                    if (v != null)
                                        this.MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = v;
                                    else
                                        this.MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies = this.MeterUnitWorkerRegistMngStatusDtoVM.MeterJobStatusInfoPerCompanies.First();
                                }

                                // The worker-status query starts only after this 500 ms wait that
                                // follows setting the selection.
                                await Task.Delay(500);

                                // This is awaited inside the outer progress action, so the runner
                                // is entered again. The nested method's finally resets LogStr to
                                // an empty string before this action writes its own errorLog
                                // below.
                                await CompanyWorkManRegistStatusAsync();
                            }
                        }
                        else
                        {
                            // The error text joins the query's ErrorLog with ResultCode, the
                            // localized error-code label, ResultErrorCodeDisplay and Reason, on
                            // CRLF-separated lines.
                            errorLog = dataQueryResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        }



                        // LogStr hands the result to the check that runs after the progress runner
                        // returns. A non-blank value is logged as an error there.
                        this.LogStr = errorLog;

                        // End is reported after a failed query too. Only an exception skips it.
                        progress?.Report(Res.common_End ?? "");

                    }, Res.common_OnQuery, true);
                }

                // IsBusy is released here only on error. The finally block releases it in every
                // case anyway, except for a call rejected as busy.
                if (string.IsNullOrWhiteSpace(this.LogStr) == false)
                {
                    if (!rejectedAsBusy) this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the query, the selection or the runner are logged with their
                // type, message and stack trace.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                // Runs on every exit, including the early return for a missing project, so IsBusy
                // is always released and LogStr is cleared for the next query. A call rejected as
                // busy restores the running query's state instead.
                this.LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) this.IsBusy = false;
            }

        }

        /// <summary>
        /// Loads the worker status for SelectedProjectCompanyMapId into
        /// MeterUnitWorkerManRegistStatusDtoVM. It neither checks nor sets IsBusy, so it runs the
        /// same way whether it is nested in ProjectWorkRegistMngStatusAsync or called directly.
        /// loadParam is not read.
        /// </summary>
        public async Task CompanyWorkManRegistStatusAsync(object loadParam = null)
        {
            string errorLog;

            try
            {
                errorLog = null;


                // The reset comes first, so a failed query or an exception leaves an empty worker
                // status instead of the previous company's.
                this.MeterUnitWorkerManRegistStatusDtoVM = new MeterUnitWorkerManRegistStatusDtoViewModel();


                // Clears all row checks before loading, the same as the project-level query.
                this.SuyonggaTotalInfoListVM?.AllCheckToggleCommand.Execute(false);

                await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");

                    // 작업관리별 작업자 현황 조회
                    var dataQueryResult = await MainVM.DataQueryMeterUnitWorkerManMngRegistStatus(this.SelectedProjectCompanyMapId);
                    var result = dataQueryResult.QueryResult;
                    // Success replaces the view model with the query's ResultData. Failure builds
                    // the error text in the same form as the project-level query.
                    if (result.IsSuccess)
                    {
                        this.MeterUnitWorkerManRegistStatusDtoVM = dataQueryResult.ResultData;
                    }
                    else
                    {
                        errorLog = dataQueryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                            errorLog = $"{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        else
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                    }
                    // Set on both paths, to null on success, so the check after the runner decides
                    // whether to log.
                    this.LogStr = errorLog;
                    

                    progress?.Report(Res.common_End ?? "");

                }, Res.common_OnQuery, true);

                if (string.IsNullOrWhiteSpace(this.LogStr) == false)
                {
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // LogStr is cleared on every exit, including after an exception.
                this.LogStr = "";
            }

        }

        /// <summary>
        /// Acts only on a failed RunResult. Its Reason is shown in an alert on this view model's
        /// Overlay, queued through BeginInvoke. Successful results are ignored.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            var result = e.RunResult;

            if (result.IsSuccess == false)
            {
                string errLog = null;

                // The Reason is copied into a local before the lambda, so the alert shows the
                // value read when the event arrived.
                errLog = result.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(this.Overlay, errLog);
                });
            }
        }


        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            if (this.SuyonggaTotalInfoListVM != null)
            {
                // Switches pagination on after a load if it was off.
                if (!this.SuyonggaTotalInfoListVM.IsPaginationActionEnabled)
                    this.SuyonggaTotalInfoListVM.IsPaginationActionEnabled = true;

                // This count is taken before map data is built and appears in the PaginationInfo
                // text at the end.
                var newAddedItemCount = this.SuyonggaTotalInfoListVM.Items.Count();

                // The pattern matches any non-null value. A null parameter leaves
                // LastPageQueryParam at its previous value.
                if (this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter is { } pageQueryParam)
                {
                    this.LastPageQueryParam = pageQueryParam;
                }

                if (this.SuyonggaTotalInfoListVM.Items.IsNullOrEmpty() == false)
                {
                    foreach (var sel in this.SuyonggaTotalInfoListVM.Items)
                    {
                        var item = sel.Payload;

                        var suygInfo = item.SuyonggaInfo;

                        var meterUnitInfo = item.MeterUnitInfo;

                        if (meterUnitInfo != null)
                        {
                            // Each coordinate uses the current value if it is positive, otherwise
                            // the origin value if that is positive, otherwise 0. Example: GisY 0
                            // and OriginGisY 37.5 give 37.5, and when both are 0 or negative the
                            // result is 0. Longitude follows the same rule with GisX and
                            // OriginGisX.
                            double latitude = meterUnitInfo.GisY > 0 ? meterUnitInfo.GisY : meterUnitInfo.OriginGisY > 0 ? meterUnitInfo.OriginGisY : 0;  // Latitude 위도
                            double longitude = meterUnitInfo.GisX > 0 ? meterUnitInfo.GisX : meterUnitInfo.OriginGisX > 0 ? meterUnitInfo.OriginGisX : 0; // Longitude 경도

                            // Every row with MeterUnitInfo gets a new MapInterOpViewModel that
                            // replaces any earlier one. Its keys come from SuyPkMain and SuyPkRm,
                            // and its text comes from the number, name and two address lines.
                            sel.MapInterOpData = new MapInterOpViewModel()
                            {
                                PkMain = suygInfo.SuyPkMain,
                                PkSub = suygInfo.SuyPkRm,
                                DisplayNumber = suygInfo.SuyonggaNumber,
                                Title = suygInfo.SuyName,
                                Address = suygInfo.SuyAddr1,
                                Address2 = suygInfo.SuyAddr2,
                                Latitude = latitude,
                                Longitude = longitude
                            };
                        }
                        else
                        {
                            // A row without MeterUnitInfo keeps its previous MapInterOpData. Each
                            // such row logs an error and requests a toast that is not awaited.
                            var errLog = "MeterUnitInfo is NULL";
                            LogUtil.AddLog(errLog, LogType.ERROR);

                            (this.ParentViewModel as IOverlay)?.ToastAsync(errLog);
                        }
                    }
                }

                // Shows the count, and the word AttachedData only when AttachedData is set.
                // Otherwise the interpolated null leaves that part empty.
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {newAddedItemCount}항목 / {(this.SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Only logs the collection view's total count and the change details. Nothing is logged
        /// when ItemCollectionView is null.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var collectionView = this.SuyonggaTotalInfoListVM.ItemCollectionView;

            if (collectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);
            }
        }

        /// <summary>
        /// Only the first item in the event is used. It becomes SelectedSuyongga, and
        /// PaginationInfo shows its SuyonggaTitle and MeterManId separated by a slash. An empty
        /// item set leaves SelectedSuyongga unchanged.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            var selectedVM = e.Items.FirstOrDefault();
            if (selectedVM != null)
            {
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"{selectedVM.Payload.SuyonggaInfo.SuyonggaTitle}/{selectedVM.Payload.SuyonggaInfo.MeterManId}";
                this.SelectedSuyongga = selectedVM.Payload;
            }
        }

        /// <summary>
        /// SelectedTargetSuyonggaList is always reread from CheckedRawItems, so it holds the list's
        /// whole checked set rather than just the items in the event.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            if (e.Items.FirstOrDefault() != null)
            {
                this.SelectedTargetSuyonggaList = this.SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }
            else
            {
                this.SelectedTargetSuyonggaList = this.SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }

            // PaginationInfo lists the titles of the checked rows through AggregatedPrint, with a
            // comma separator, displayItemCount 1 and the unit 항목.
            this.SuyonggaTotalInfoListVM.PaginationInfo = this.SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", displayItemCount: 1, unit: "항목");
        }


        /// <summary>
        /// Builds a column-chooser list for filterTarget from
        /// MainVM.AppConfig.DataGridColumnFilteListDict. Items show ColumnName, are grouped by
        /// ColumnGroup and are all accepted by the filter. Any exception, including one from the
        /// dictionary lookup, is logged, and an empty list view model with a null owner is
        /// returned.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                // 항목 리스트 추가
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,

                    GetItemCategoryDelegate = item => item.ColumnGroup,
                };

                listVM.Filter = (item) =>
                {
                    return true;
                };

                // Initialization runs before the checked handler is attached and before LoadData
                // fills the list.
                listVM.InitiaizeVM();

                // The handler is empty, so check changes in this list are not written back to the
                // config entries here.
                listVM.ItemCheckedChanged += (s, e) =>
                {
                };

                var existedList = this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];


                if (!existedList.IsNullOrEmpty())
                {
                    // 신규 항목을 리스트에 삽입
                    listVM.LoadData(existedList);

                    // Each row and its payload take IsSelected from the config entry with the same
                    // ColumnType. If several entries share a type, the last one in existedList
                    // wins. Example: a config with Name selected and Address not selected marks
                    // those two rows the same way.
                    foreach (var i in listVM.Items)
                    {
                        foreach (var o in existedList)
                        {
                            if (o.ColumnType == i.Payload.ColumnType)
                                i.Payload.IsSelected = i.IsSelected = o.IsSelected;
                        }
                    }
                }
                else
                {
                    // An empty or null config list still returns the initialized but empty list
                    // view model.
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }


        /// <summary>
        /// Runs an action in the parent's progress runner that only logs the current thread and
        /// reports the End text. Exceptions are logged, and LogStr is cleared on every exit.
        /// </summary>
        public async Task AsSuyonggaSearch(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggalist)
        {
            try
            {
                SuyonggaUploadResultInfoDtoViewModel suygUploadResultInfoDtoVM = new SuyonggaUploadResultInfoDtoViewModel();

                await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_End ?? "");

                }, Res.common_OnQuery, true);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                this.LogStr = "";
            }
        }
    }
}
