/*
 * Queries the server for suyongga link data: the first filter item of the link group is taken from
 * the temporary filter view model and from the real one, and each is turned into a
 * SuyonggaLinkSearch. Both go with a search mode into one JSON request sent through
 * App.Current.CommunicationService. The reply's RunResult, its data cast to
 * SuyonggaLinkListDtoViewModel and an error log are wrapped in a DataQueryResult, and exceptions
 * are logged and returned as a failed result instead of being thrown.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using System.Linq;

namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        /// <summary>
        /// 계량기 자산관리>수용가 정보 연결 화면 >수용가 연계정보(미연계/연계) 모델을 조회합니다.
        /// </summary>
        /// <param name="queryParam"></param>
        /// <param name="queryMode"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        public async Task<DataQueryResult<SuyonggaLinkListDtoViewModel>> DataQueryMeterAssetManagementGetSuyonggaLinkList(
            SuyonggaLinkQueryParameterDtoViewModel? queryParam, object? queryMode, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            LogUtil.AddLog($"DataQueryMeterAssetManagementGetSuyonggaLinkList: queryParam={queryParam}, " +
                $"queryMode={queryMode}, allSuccess ={allSuccess}, containsData={containsData} " +
                $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            string? errorLog = null;
            try
            {
                // A null parameter throws here and is caught below, so the caller gets a failed
                // result with the exception message rather than an exception.
                if (queryParam == null)
                    throw new NullReferenceException(nameof(queryParam));

                // Either filter view model may be null, which makes the whole chain null; only
                // items in the suyongga link group count, and items of other groups are ignored.
                var availableItems1 = queryParam.QueryFilterByTempVM?.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.계량기수용가연결관리_수용가연결);
                var availableItems2 = queryParam.QueryFilterByRealVM?.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.계량기수용가연결관리_수용가연결);

                // Only the first matching item is used; no match leaves that search null, so the
                // request goes out without that side's filter.
                var firstFilter1 = availableItems1?.FirstOrDefault();
                var firstFilter2 = availableItems2?.FirstOrDefault();

                SuyonggaLinkSearch? 미연계필터 = firstFilter1?.ToFilterSuyonggaLinkSearchDtoType();

                SuyonggaLinkSearch? 연계필터 = firstFilter2?.ToFilterSuyonggaLinkSearchDtoType();

                // With no mode given, the search defaults to both not-yet-linked lists (temporary and real).
                SuyonggaLinkSearchMode suyonggaLinkSearchMode = SuyonggaLinkSearchMode.임시수용가목록 | SuyonggaLinkSearchMode.실수용가목록;
                // Unboxing succeeds only when queryMode holds a SuyonggaLinkSearchMode or its
                // underlying integral type; anything else throws InvalidCastException, which the
                // catch turns into a failed result.
                if (queryMode != null)
                    suyonggaLinkSearchMode = (SuyonggaLinkSearchMode)queryMode;

                SuyonggaLinkListRequestDTO request = new()
                {
                    SuyonggaLinkSearchMode = suyonggaLinkSearchMode,

                    TempSuyonggaLinkSearch = 미연계필터,
                    RealSuyonggaLinkSearch = 연계필터
                };

                var dataQueryDtoResult = await App.Current.CommunicationService.SendMessage<SuyonggaLinkListRequestDTO>(
                    DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_SUYONGGA_LINK_LIST,
                    DtoDataType.JSON,
                    request);

                RunResult? runResult = dataQueryDtoResult.QueryResult;

                // The as cast yields null instead of throwing when the reply data has another
                // type.
                SuyonggaLinkListDtoViewModel? resultData = dataQueryDtoResult.DtoDataObject as SuyonggaLinkListDtoViewModel;

                // A null RunResult fails the is-true test and takes the failure branch.
                if (runResult?.IsSuccess is true)
                {
                    // Success without data is treated as an error: the throw is caught below and
                    // the caller gets a failed result with null data.
                    if (resultData is null)
                        throw new ArgumentNullException($"{nameof(resultData)} is " + Res.common_null);
                }
                else
                {
                    errorLog = $"[계량기 자산관리 수용가 연결정보 조회 {Res.common_Fail}]\r\n-" + runResult.Reason;
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup)
                        BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                }

                return new DataQueryResult<SuyonggaLinkListDtoViewModel>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // The RunResult reason carries the exception type and message, the error log only
                // the message; the stack trace goes only to the log.
                return new DataQueryResult<SuyonggaLinkListDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        }
    }
}
