/*
 * Sends five kinds of request to a server and wraps each reply for the caller: two read lists, two
 * write lists, and one reads a list for a given group. Each method runs its body through Task.Run,
 * builds a request DTO, and awaits App.Current.CommunicationService.SendMessage with its own
 * action type in JSON. It then casts the returned payload to the expected type and packs the query
 * result, the data and an error text into a DataQueryResult. All five share the same failure path:
 * an error log, an optional dialog on Overlay through BeginInvoke, and a catch that turns
 * exceptions into a failed RunResult. No state is kept between calls, so they can be made in any
 * order.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using MelvaNex;
using DorleZo;
using CommunityToolkit.Mvvm.Messaging;
using System.Text.Json.Serialization;
using System.Linq;
using System.Collections.Generic;

namespace NorveVio;

public sealed partial class ViewModelMain : DorleZo.WindowViewModel
{
    /// <summary>
    /// With its defaults this asks with CommonIndex.ALL, an empty code and CommonCodeInnerType.ALL.
    /// The three filters go unchanged into CommonCodeRequestDTO.
    /// </summary>
    public Task<DataQueryResult<IEnumerable<CommonCodeInfoDtoViewModel>>> FundamentalDataQueryCommonCode(CommonIndex mstIndex = CommonIndex.ALL, string mstCode = "", CommonCodeInnerType mstInnerMngCode = CommonCodeInnerType.ALL, bool showMessagePopup = false) =>
        Task.Run(async ()  =>
        {
            try
            {
                LogUtil.AddLog($"FundamentalDataQueryCommonCode: mstIndex={mstIndex}, mstCode={mstCode}, mstInnerMngCode={mstInnerMngCode} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                // Stays null on success because only the failure branch assigns it, so the
                // caller's third field is non-null only after that branch or the catch.
                string errorLog = null;

                // DTO 객체 준비
                var requestDto = new CommonCodeRequestDTO()
                {
                    CommonIndex = mstIndex,
                    MstCode = mstCode,
                    CommonCodeInnerType = mstInnerMngCode,
                };

                // The action type selects the server operation and DtoDataType.JSON the encoding.
                // The awaited result carries both the status (QueryResult) and the payload
                // (DtoDataObject).
                var dtoResult = await App.Current.CommunicationService.SendMessage<CommonCodeRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_COMMON_CODE_LIST, DtoDataType.JSON, requestDto
                    );

                var queryResult = dtoResult.QueryResult;
                // `as` yields null instead of throwing when the payload is absent or of another
                // type, so the null check below covers both cases.
                var resultData = dtoResult.DtoDataObject as IEnumerable<CommonCodeInfoDtoViewModel>;
                // A null queryResult is treated like IsSuccess false and takes the failure branch.
                if (queryResult is not null && queryResult.IsSuccess)
                {
                    // A success without usable data is turned into an exception so it ends in the
                    // catch. The caller then gets a failed RunResult rather than success with null
                    // data. The single string argument is the exception's parameter name.
                    if (resultData is null)
                        throw new ArgumentNullException("resultData is NULL");                    
                }
                else
                {
                    // 실패시 로그 + 메시지박스 표시
                    errorLog = $"[{Res.common_CommonCodeQueryFailed}]";
                    // Logged before the popup check, so the failure is recorded whether or not
                    // showMessagePopup is set.
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                    if (showMessagePopup)
                    {
                        // The dialog is queued through BeginInvoke and not shown from this worker
                        // thread. The method returns without waiting for it, and the lambda
                        // captures errorLog after its final assignment.
                        BeginInvoke(() =>
                            DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }


                // On failure resultData is still passed through, so it is non-null whenever the
                // cast succeeded, even with a failed queryResult.
                return new DataQueryResult<IEnumerable<CommonCodeInfoDtoViewModel>>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                // The stack trace goes only to the log. The returned RunResult gets type and
                // message, and the error field gets the message alone.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return new DataQueryResult<IEnumerable<CommonCodeInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),null,ex.Message);
            }
        });

    #region 관심 그룹

    /// <summary>
    /// Same flow as the common-code query, with a request that carries only the user sequence id.
    /// </summary>
    public Task<DataQueryResult<IEnumerable<BookMarkGroupViewModel>>> FundamentalDataQueryInterestGroup(int userSequenceId, bool showMessagePopup = false) =>
        Task.Run(async () =>
        {
            try
            {
                // Only the user id is logged here.
                LogUtil.AddLog($"FundamentalDataQueryInterestGroup: userSequenceId={userSequenceId}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                string errorLog = null;


                // DTO 객체 준비
                var requestDto = new SuyonggaUserFavoritesGroupListRequestDTO()
                {
                    UserSeqId = userSequenceId
                };

                // The reply is expected as a list of BookMarkGroupViewModel.
                var dtoResult = await App.Current.CommunicationService.SendMessage<SuyonggaUserFavoritesGroupListRequestDTO>(
                        DtoActionType.SMARTMETERING_CONFIG_GET_SUYONGGA_USER_FAVORITES_GROUP_LIST, DtoDataType.JSON, requestDto
                    );

                var queryResult = dtoResult.QueryResult;
                var resultData = dtoResult.DtoDataObject as IEnumerable<BookMarkGroupViewModel>; // 수신한 DTO에서 실제 데이터 컨텐츠로 캐스팅
                if (queryResult is not null && queryResult.IsSuccess)
                {
                    if (resultData is null)
                        throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    // 실패시 로그 + 메시지박스 표시
                    errorLog = $"[{Res.common_InterestGroup} {Res.common_Fail}]";
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                            DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }



                return new DataQueryResult<IEnumerable<BookMarkGroupViewModel>>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return new DataQueryResult<IEnumerable<BookMarkGroupViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });

    /// <summary>
    /// Sends the given groups with setType (default BULK_UPDATE) and the allSuccess and
    /// containsData flags passed on unchanged. The reply is one SetResponseBaseDTO, not a list.
    /// </summary>
    public Task<DataQueryResult<SetResponseBaseDTO<BookMarkGroupViewModel>>> FundamentalDataSaveInterestGroup(
        IEnumerable<BookMarkGroupViewModel> bookMarkGroupList,
        SetType setType = SetType.BULK_UPDATE,
        bool allSuccess = true,
        bool containsData = true,
        bool showMessagePopup = false) =>
        Task.Run(async () =>
        {
            try
            {
                // The list is written through its string form, not item by item.
                LogUtil.AddLog($"FundamentalDataSaveInterestGroup: bookMarkGroupList={bookMarkGroupList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                string errorLog = null;

                // DTO 객체 준비
                var requestDto = new SuyonggaUserFavoritesGroupSetRequestDTO()
                {
                    SetType = setType,
                    AllSuccess = allSuccess,
                    ContainsData = containsData,
                    DataList = bookMarkGroupList.Select(i=> i.ToDtoType()),
                };

                // DataList was built with Select, which is deferred: ToDtoType runs for each item
                // only when DataList is enumerated, not when the request DTO is created. A null
                // bookMarkGroupList makes Select throw at DTO construction, which the catch turns
                // into a failed result.
                var dtoResult = await App.Current.CommunicationService.SendMessage<SuyonggaUserFavoritesGroupSetRequestDTO>(
                        DtoActionType.SMARTMETERING_CONFIG_SET_SUYONGGA_USER_FAVORITES_GROUP_LIST, DtoDataType.JSON, requestDto
                    );

                var queryResult = dtoResult.QueryResult;
                // The payload is cast to SetResponseBaseDTO of the view-model type, not of the DTO
                // type that was sent.
                var resultData = dtoResult.DtoDataObject as SetResponseBaseDTO<BookMarkGroupViewModel>; // 수신한 DTO에서 실제 데이터 컨텐츠로 캐스팅
                if (queryResult is not null && queryResult.IsSuccess)
                {
                    if (resultData is null)
                        throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    // 실패시 로그 + 메시지박스 표시
                    errorLog = $"[{Res.common_InterestGroup} {Res.common_Fail}]\r\n-{queryResult.Reason}";
                    // This failure text adds queryResult.Reason on a second line after the
                    // bracketed message.
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                            DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }



                // On success errorLog is null and resultData is the SetResponseBaseDTO from the
                // reply.
                return new DataQueryResult<SetResponseBaseDTO<BookMarkGroupViewModel>>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return new DataQueryResult<SetResponseBaseDTO<BookMarkGroupViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });

    #endregion

    #region 관심 항목

    /// <summary>
    /// Asks for the items of one group of one user. Both ids go into
    /// SuyonggaUserFavoritesMapListRequestDTO.
    /// </summary>
    public Task<DataQueryResult<IEnumerable<SuyonggaTotalInfoDtoViewModel>>> FundamentalDataQueryInterestGroupItem(int userSequenceId, int bookmarkGroupId, bool showMessagePopup = false) =>
        Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"FundamentalDataQueryInterestGroup: userSequenceId={userSequenceId}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                string errorLog = null;


                // DTO 객체 준비
                var requestDto = new SuyonggaUserFavoritesMapListRequestDTO()
                {
                    UserSeqId = userSequenceId,
                    FavoritesGroupId = bookmarkGroupId
                };

                // Uses the map-list read action. The reply is expected as a list of
                // SuyonggaTotalInfoDtoViewModel.
                var dtoResult = await App.Current.CommunicationService.SendMessage<SuyonggaUserFavoritesMapListRequestDTO>(
                        DtoActionType.SMARTMETERING_CONFIG_GET_SUYONGGA_USER_FAVORITES_MAP_LIST, DtoDataType.JSON, requestDto
                    );

                var queryResult = dtoResult.QueryResult;
                var resultData = dtoResult.DtoDataObject as IEnumerable<SuyonggaTotalInfoDtoViewModel>; // 수신한 DTO에서 실제 데이터 컨텐츠로 캐스팅
                if (queryResult is not null && queryResult.IsSuccess)
                {
                    // The null check runs before Any, so Any never sees a null sequence.
                    if (resultData is null)
                        throw new ArgumentNullException("resultData is NULL");

                    // View 변환 시 canParse==false 인 항목들 하나라도 있을 경우 경고 로그
                    if (resultData.Any(i => !i.IsContentValid))
                    {
                        // Any stops at the first invalid item, so this is written at most once per
                        // call. No item is removed, and the call still returns success with the
                        // full list, invalid items included.
                        LogUtil.AddLog($"HasInvalidData", LogType.ERROR, LogSrcType.PC);
                    }
                }
                else
                {
                    // 실패시 로그 + 메시지박스 표시
                    errorLog = $"[{Res.common_BookmarkSuyongga} {Res.common_Fail}]";
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                            DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }



                return new DataQueryResult<IEnumerable<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return new DataQueryResult<IEnumerable<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });

    /// <summary>
    /// Same flow as the group save, but each item is converted with
    /// ToSuyonggaUserFavoritesMapDtoType and sent with the map-list set action.
    /// </summary>
    public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> FundamentalDataSaveInterestGroupItem(
        IEnumerable<SuyonggaTotalInfoDtoViewModel> bookmarkItemList,
        SetType setType = SetType.BULK_UPDATE,
        bool allSuccess = true,
        bool containsData = true,
        bool showMessagePopup = false) =>
        Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"FundamentalDataSaveInterestGroupItem: bookmarkItemList={bookmarkItemList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                string errorLog = null;

                // DTO 객체 준비
                var requestDto = new SuyonggaUserFavoritesMapSetRequestDTO()
                {
                    SetType = setType,
                    AllSuccess = allSuccess,
                    ContainsData = containsData,
                    DataList = bookmarkItemList.Select(i => i.ToSuyonggaUserFavoritesMapDtoType()),
                };

                // As in the group save, the Select projection is deferred until DataList is
                // enumerated. A null bookmarkItemList throws at DTO construction and ends in the
                // catch.
                var dtoResult = await App.Current.CommunicationService.SendMessage<SuyonggaUserFavoritesMapSetRequestDTO>(
                        DtoActionType.SMARTMETERING_CONFIG_SET_SUYONGGA_USER_FAVORITES_MAP_LIST, DtoDataType.JSON, requestDto
                    );

                var queryResult = dtoResult.QueryResult;
                var resultData = dtoResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>; // 수신한 DTO에서 실제 데이터 컨텐츠로 캐스팅
                if (queryResult is not null && queryResult.IsSuccess)
                {
                    if (resultData is null)
                        throw new ArgumentNullException("resultData is NULL");

                }
                else
                {
                    // 실패시 로그 + 메시지박스 표시
                    errorLog = $"[{Res.common_BookmarkSuyongga} {Res.common_Fail}]\r\n-{queryResult.Reason}";
                    // The error text combines the bookmark resource, the fail resource and
                    // queryResult.Reason on its own line.
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                            DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }



                // On failure the caller still gets queryResult, so it can read Reason itself.
                return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                // Same shape as the other catches: RunResult(false, type and message), null data,
                // and ex.Message as the error text.
                return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });

    #endregion
}
