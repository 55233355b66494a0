/*
 * Sends user-management settings requests to the communication service on behalf of the main view
 * model. The calls toggle activation for a set of user IDs, make a second bulk call that builds
 * the same activation request, check a user ID for duplication, fetch one user's details, and save
 * a user together with its alarm-receive settings. Every method follows one pattern: run on a
 * thread-pool thread via Task.Run, log the call, build a request DTO, await SendMessage, cast the
 * returned DtoDataObject to the expected type, and wrap everything in a DataQueryResult. Failures
 * do not escape as exceptions. They come back as a result holding a failed RunResult and an error
 * text, which can optionally also be shown in a popup.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;

namespace NorveVio;
public sealed partial class ViewModelMain : WindowViewModel
{
    /// <summary>
    /// Sends an activation change for the given user IDs. An empty or null list, a success without
    /// a payload, and any thrown error all end in the catch block, so callers must inspect the
    /// returned result rather than catch exceptions.
    /// </summary>
    public async Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryConfigSetUserInfoActivation(IEnumerable<int> targetItemList, bool isActivate, SetType setType = SetType.BULK_UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
    {
        // Task.Run moves the whole exchange onto a thread-pool thread, and the thread ID and
        // IsBackground flag in the log line let you confirm this.
        return await Task.Run(async Task<DataQueryResult<SetResponseBaseDTO<int>>> () =>
        {
            LogUtil.AddLog($"DataQueryConfigSetUserInfoActivation: targetItemList={targetItemList}, isActivate={isActivate}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            try
            {
                // Stays null on success and is set only on a reported failure, so the returned
                // DataQueryResult carries error text only in that case.
                string? errorLog = null;

                // A null or empty list is rejected before any request is sent. The exception is
                // caught below and turned into a failed result, so an empty list gives the caller
                // IsSuccess false with the NullReferenceException message.
                if (targetItemList.IsNullOrEmpty())
                    throw new System.NullReferenceException(nameof(targetItemList));
                // This is an identity projection, and Select is deferred, so the caller's sequence
                // is enumerated only when DataList is read; changes made to it before then are
                // seen.
                var ids = targetItemList.Select(i => i);

                var requestDto = new UserActivationSetRequestDTO
                {
                    DataList = ids,
                    SetType = setType,
                    AllSuccess = allSuccess,
                    ContainsData = containsData,
                    IsActivation = isActivate
                };

                var datqQueryResult = await App.Current.CommunicationService.SendMessage<UserActivationSetRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_SET_USER_ACTIVATION, DtoDataType.JSON, requestDto);

                var queryResult = datqQueryResult.QueryResult;
                // The as cast yields null instead of throwing when the payload is missing or of
                // another type.
                var resultData = datqQueryResult.DtoDataObject as SetResponseBaseDTO<int>;

                // The property pattern is also false when queryResult itself is null.
                if (queryResult is { IsSuccess: true })
                {
                    // A success without a usable payload is treated as a failure, because this
                    // throw is caught below. ArgumentNullException takes this string as the
                    // parameter name, so the resulting message reads like "Value cannot be null.
                    // (Parameter 'resultData is NULL')".
                    if (resultData == null)
                        throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    // On a reported failure the result still carries whatever resultData the cast
                    // produced, possibly null, plus this text built from the localized fail word
                    // and the server's Reason.
                    errorLog = $"[환경설정/사용자관리 활성화 처리 {Res.common_Fail}]\r\n-{queryResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        // The popup is queued with BeginInvoke and not awaited, so the method
                        // returns its result without waiting for the dialog to be shown or closed.
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                // This return serves both reported success and reported failure, and the caller
                // tells them apart through queryResult.
                return new DataQueryResult<SetResponseBaseDTO<int>>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                // The full stack trace goes only to the log, while the returned RunResult message
                // holds just the exception type and message.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // On this path the payload is always null, and the error text is only ex.Message,
                // without the type name.
                return new DataQueryResult<SetResponseBaseDTO<int>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// Builds the same UserActivationSetRequestDTO and sends the same action type as
    /// DataQueryConfigSetUserInfoActivation, with isActivate passed as IsActivation. Only the
    /// failure text below differs, and the entry log line uses the activation method's name.
    /// </summary>
    public async Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryConfigSetUserPasswordLockRelease(IEnumerable<int> targetItemList, bool isActivate, SetType setType = SetType.BULK_UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
    {
        return await Task.Run(async Task<DataQueryResult<SetResponseBaseDTO<int>>> () =>
        {
            LogUtil.AddLog($"DataQueryConfigSetUserInfoActivation: targetItemList={targetItemList}, isActivate={isActivate}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            try
            {
                string? errorLog = null;

                // The empty-list rule is the same as in the activation call: the throw is caught
                // below and returned as a failed result.
                if (targetItemList.IsNullOrEmpty())
                    throw new System.NullReferenceException(nameof(targetItemList));
                var ids = targetItemList.Select(i => i);

                var requestDto = new UserActivationSetRequestDTO
                {
                    DataList = ids,
                    SetType = setType,
                    AllSuccess = allSuccess,
                    ContainsData = containsData,
                    IsActivation = isActivate
                };

                var datqQueryResult = await App.Current.CommunicationService.SendMessage<UserActivationSetRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_SET_USER_ACTIVATION, DtoDataType.JSON, requestDto);

                var queryResult = datqQueryResult.QueryResult;
                var resultData = datqQueryResult.DtoDataObject as SetResponseBaseDTO<int>;

                if (queryResult is { IsSuccess: true })
                {
                    if (resultData == null)
                        throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    // This text is the only part of the log output or popup that tells this call
                    // apart from the activation one.
                    errorLog = $"[환경설정/사용자관리 비밀번호 잠금 해제 처리 {Res.common_Fail}]\r\n-{queryResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<SetResponseBaseDTO<int>>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new DataQueryResult<SetResponseBaseDTO<int>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }


    /// <summary>
    /// Asks the server whether queryParam.UserId is already in use, and only UserId is taken from
    /// queryParam.
    /// </summary>
    public async Task<DataQueryResult<bool?>> DataQueryConfigUserInfoDuplicationCheck(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
    {
        return await Task.Run(async Task<DataQueryResult<bool?>> () =>
        {
            LogUtil.AddLog($"DataQueryConfigUserInfoDuplicationCheck: queryParam={queryParam}, (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            try
            {
                string? errorLog = null;

                if (queryParam == null)
                    throw new System.NullReferenceException(nameof(queryParam));

                var requestDto = new UserDuplicateRequestDTO
                {
                    UserId = queryParam.UserId
                };

                var datqQueryResult = await App.Current.CommunicationService.SendMessage<UserDuplicateRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_GET_USER_DUPLICATE, DtoDataType.JSON, requestDto);

                var queryResult = datqQueryResult.QueryResult;
                // The as bool? cast unboxes a boxed bool and gives null for anything else, so a
                // non-bool payload on success is reported as a failure through the check below.
                var resultData = datqQueryResult.DtoDataObject as bool?;

                if (queryResult is { IsSuccess: true })
                {
                    // HasValue is tested because the result is a nullable value type, and a false
                    // answer is a valid value that passes this check.
                    if (!resultData.HasValue)
                        throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    errorLog = $"[환경설정/사용자관리 중복체크 {Res.common_Fail}]\r\n-{queryResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                // On failure resultData may be null, so callers should test IsSuccess before
                // reading the value.
                return new DataQueryResult<bool?>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new DataQueryResult<bool?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// Fetches one user's details keyed by queryParam.UserSeqId, and no other field of queryParam
    /// is sent.
    /// </summary>
    public async Task<DataQueryResult<SystemConfigUserInfoResultDtoViewModel>> DataQueryConfigGetUserInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
    {
        return await Task.Run(async Task<DataQueryResult<SystemConfigUserInfoResultDtoViewModel>> () =>
        {
            LogUtil.AddLog($"DataQueryConfigGetUserInfo: queryParam={queryParam}, (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            try
            {
                string? errorLog = null;

                if (queryParam == null)
                    throw new System.NullReferenceException(nameof(queryParam));

                var requestDto = new UserInfoRequestDTO
                {
                    UserSeqId = queryParam.UserSeqId
                };

                var datqQueryResult = await App.Current.CommunicationService.SendMessage<UserInfoRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_GET_USER_INFO, DtoDataType.JSON, requestDto);

                var queryResult = datqQueryResult.QueryResult;
                // The payload is cast straight to the view-model type, with no DTO conversion step
                // here.
                var resultData = datqQueryResult.DtoDataObject as SystemConfigUserInfoResultDtoViewModel;

                if (queryResult is { IsSuccess: true })
                {
                    if (resultData == null)
                        throw new ArgumentNullException("resultData is NULL");
                }  
                else
                {
                    errorLog = $"[환경설정/사용자관리 사용자정보 조회 {Res.common_Fail}]\r\n-{queryResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<SystemConfigUserInfoResultDtoViewModel>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new DataQueryResult<SystemConfigUserInfoResultDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// Saves one user, with optional alarm-receive settings, converting each view-model object to
    /// its DTO form before sending.
    /// </summary>
    public async Task<DataQueryResult<SetResponseSingleBaseDto<UserItemInfo>>> DataQueryConfigSetUserInfo(SystemConfigUserInfoResultDtoViewModel userItem,
        SetType setType = SetType.UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
    {
        return await Task.Run(async Task<DataQueryResult<SetResponseSingleBaseDto<UserItemInfo>>> () =>
        {
            LogUtil.AddLog($"DataQueryConfigSetUserInfo: divisionItem={userItem}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            try
            {
                string? errorLog = null;

                if (userItem == null)
                    throw new System.NullReferenceException(nameof(userItem));

                // UserItem is dereferenced without a null check, so a null UserItem ends in the
                // catch block as a failed result.
                UserInfo dtoItem = userItem.UserItem.ToDtoType();
                
                // The null-conditional conversion leaves missing alarm info as null in the request
                // instead of failing.
                UserAlarmRcvInfo? userAlarmRcvInfo = userItem.UserAlarmReceiveInfo?.ToDtoType();
                // ToList converts the items now, so the request holds a fixed list, and a null
                // source list stays null.
                List<UserAlarmRcvItem>? userAlarmRcvInfoItemList = userItem.UserAlarmReceiveInfoItemList?.Select(i => i.ToDtoType()).ToList();

                UserInfoSetRequestDTO requestDto = new UserInfoSetRequestDTO
                {
                    SetType = setType,
                    ContainsData = containsData,
                    Data = dtoItem,
                    UserAlarmRcvInfo = userAlarmRcvInfo,
                    UserAlarmRcvItemList = userAlarmRcvInfoItemList
                };

                var datqQueryResult = await App.Current.CommunicationService.SendMessage<UserInfoSetRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_SET_USER_INFO, DtoDataType.JSON, requestDto);
                var queryResult = datqQueryResult.QueryResult;
                // The response is the single-item set response wrapping UserItemInfo, unlike the
                // bulk calls above, which return SetResponseBaseDTO<int>.
                var resultData = datqQueryResult.DtoDataObject as SetResponseSingleBaseDto<UserItemInfo>;

                if (queryResult is { IsSuccess: true })
                {
                    if (resultData == null)
                        throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    errorLog = $"[환경설정/사용자관리 사용자정보 설정 {Res.common_Fail}]\r\n-{queryResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<SetResponseSingleBaseDto<UserItemInfo>>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // As in the other methods, every exception, including the null checks above,
                // becomes a failed result with a null payload.
                return new DataQueryResult<SetResponseSingleBaseDto<UserItemInfo>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }
}
