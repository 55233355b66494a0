/*
 * Sends two install-management write requests to the server and wraps each reply in a
 * DataQueryResult: one sets or releases the remote-project prohibition for a set of customers, and
 * the other changes terminal defect expiration dates. Both methods run their work through
 * Task.Run, build a request DTO from the caller's input, await CommunicationService.SendMessage
 * with a JSON payload, and then apply the same result check. Neither lets an exception from inside
 * its try block escape. Such failures come back as a DataQueryResult whose RunResult is false and
 * whose error text is set.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using SciChart.Charting.Model.DataSeries;

namespace NorveVio
{
    /// <summary>
    /// 주 메인 화면 Partial 클래스 (ViewModelMain)
    /// </summary>
    public sealed partial class ViewModelMain : WindowViewModel
    {

        /// <summary>
        /// [설치/교체 현황 - 사업관리] 원격사업 지정 금지 요청 및 해제
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<string>>> DataQueryProjectProhibitSetReset(ProjectProhibitSuyonggaQueryParameterDtoViewModel queryParam,
            bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // The whole request runs inside Task.Run, so the returned task completes only after
            // the server reply is handled; the log line records which worker thread picked it up.
            return Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQueryProjectProhibitSetReset: queryParam={queryParam} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                // Stays null on success; on failure it holds the text returned to the caller and
                // shown in the optional popup.
                string? errorLog = null;
                try
                {
                    if (queryParam == null)
                        throw new ArgumentNullException(nameof(queryParam));

                    // Only each customer's SuyPkMain key is sent. The Select is deferred, so keys
                    // are read when DataList is enumerated, and a null SuyonggaTotalInfoList
                    // leaves DataList null rather than throwing here.
                    var suyonggaPkMainList = queryParam.SuyonggaTotalInfoList?.Select(i => i.SuyonggaInfo.SuyPkMain);

                    var RmProhibitFlag = queryParam.ProjectProhibitStatus;
                    var Reason = queryParam.Reason;

                    // A reason is required only when requesting the prohibition, so a release
                    // request passes with an empty or blank reason. Throwing here lands in the
                    // catch below, so the caller gets a failed result instead of an exception.
                    if (RmProhibitFlag == RmProhibitFlag.원격사업지정금지 && string.IsNullOrWhiteSpace(Reason))
                        throw new ArgumentNullException("원격사업지정금지 요청 시, 사유는 필수 입력 항목입니다.");


                    var requestDTO = new SuyonggaRmProhibitSetRequestDTO
                    {
                        RmProhibitFlag = RmProhibitFlag,
                        Reason = Reason,
                        DataList = suyonggaPkMainList,
                    };

                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_SUYONGGA_RM_PROHIBIT_LIST, DtoDataType.JSON, requestDTO);


                    var queryResult = result.QueryResult;


                    // The as cast gives null when the reply object is missing or of another type.
                    var resultData = result.DtoDataObject as SetResponseBaseDTO<string>;

                    // Success needs a non-null result with IsSuccess set. Even then, a null or
                    // mistyped payload is turned into a failure by throwing into the catch.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Reached when the result is null or not successful; the text joins the
                        // localized failure word with the server's reason.
                        errorLog = $"설치관리/원격사업지정금지 사유 등록/해제 {Res.common_Fail}\r\n- {queryResult.Reason}";

                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup)
                        {
                            // The popup appears only when the caller asked for it, and it is
                            // queued through BeginInvoke instead of being shown from the Task.Run
                            // worker.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On a server-side failure resultData may still be non-null, so callers decide
                    // by the RunResult, not by resultData alone.
                    return new DataQueryResult<SetResponseBaseDTO<string>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // Every exception in the try, including the validation throws above, becomes a
                    // failed RunResult carrying the exception type and message, with null data.
                    return new DataQueryResult<SetResponseBaseDTO<string>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });

        }

        /// <summary>
        /// [설치/교체 현황 - 단말기하자만료일변경] 단말기 하자만료일 변경
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<RemoteUnitInfoDtoViewModel>>> DataQueryDefectExpirationDateChange(
            IEnumerable<DefectExpirationDateChangeItem> defectExpirationDateChangeItemList,
            UserItemInfo? userInfo = null,
            DateTime? saveTime = null,
            SetType setType = SetType.BULK_UPDATE,
            bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQueryDefectExpirationDateChange: defectExpirationDateChangeItemList={defectExpirationDateChangeItemList} / userInfo={userInfo} / saveTime={saveTime} / setType={setType}, allSuccess={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string? errorLog = null;
                try
                {
                    // A null or empty list is rejected before any request is built, which ends in
                    // the failed result from the catch.
                    if (defectExpirationDateChangeItemList.IsNullOrEmpty())
                        throw new ArgumentNullException(nameof(defectExpirationDateChangeItemList));

                    // Each change item is mapped with ToDtoType; the projection is deferred until
                    // DataList is enumerated.
                    var rmUnitInfoList = defectExpirationDateChangeItemList.Select(i => i.ToDtoType());
                    // setType defaults to BULK_UPDATE, and allSuccess and containsData are passed
                    // through unchanged in the request.
                    var requestDTO = new CompanyInstallStatusDefectExpirationSetRequestDTO
                    {
                        DataList = rmUnitInfoList,
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData
                    };
                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPANY_INSTALL_STATUS_DEFECT_EXPIRATION, DtoDataType.JSON, requestDTO);


                    var queryResult = result.QueryResult;


                    // Typed to RemoteUnitInfoDtoViewModel, so a reply of another type casts to
                    // null and fails the success check below.
                    var resultData = result.DtoDataObject as SetResponseBaseDTO<RemoteUnitInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"단말기하자만료일변경 {Res.common_Fail}\r\n- {queryResult.Reason}";

                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<SetResponseBaseDTO<RemoteUnitInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<SetResponseBaseDTO<RemoteUnitInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
