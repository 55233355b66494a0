/*
 * Wraps five settings requests around the shared communication service: extending user expiration,
 * changing a user password, listing divisions by page, toggling division activation and reading
 * one division. Each method runs its work through Task.Run, builds a request DTO from its
 * arguments, sends it as JSON with a fixed action type, and casts the reply to the expected type.
 * Results come back as a DataQueryResult holding the RunResult, the typed data and an error text.
 * Exceptions raised inside the work are returned in that result instead of being thrown to the
 * caller. A failure popup is optional and is posted through BeginInvoke.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System.Net.WebSockets;
using System.Threading;
using static FensaTia.Localization.Res;

namespace NorveVio;

public sealed partial class ViewModelMain
{
	/// <summary>
	/// Sends one request that sets the same expiration date on every user id in targetItemList.
	/// setType, allSuccess and containsData are forwarded unchanged for the server to interpret.
	/// </summary>
	public Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryConfigChangeUserExpirationDaten(IEnumerable<int> targetItemList, DateTime targetExpirationDate, SetType setType = SetType.PART_UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
	{
		// Task.Run moves logging, validation and the send off the caller's thread. The logged
		// thread id and IsBackground show which thread did the work.
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"{nameof(DataQueryConfigChangeUserExpirationDaten)}: targetItemList={targetItemList}, targetExpirationDate={targetExpirationDate}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} " +
							   $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				var errorLog = default(string?);
				// A null or empty list is rejected before anything is sent. The throw is caught
				// below, so the caller gets a failed RunResult carrying the exception type and
				// message, not an exception.
				if (targetItemList.IsNullOrEmpty())
				{
					throw new NullReferenceException(nameof(targetItemList));
				}
				// Select is deferred, so ids is a lazy view over targetItemList rather than a
				// copy, and it is enumerated only when something reads DataList.
				var ids = targetItemList.Select(i => i);

				var sendData = new UserChangeEffectiveLifeSetRequestDTO()
				{
					EffectiveLifeDt = targetExpirationDate,
					DataList = ids,
					SetType = setType,
					AllSuccess = allSuccess,
					ContainsData = containsData
				};
				var queryResult = await App.Current.CommunicationService.SendMessage(
																   DtoActionType.SMARTMETERING_SETTINGS_SET_USER_CHANGE_EFFECTIVE_LIFE,
																   DtoDataType.JSON,
																   sendData);
				var run = queryResult.QueryResult;
				// The as cast yields null when the reply object is missing or of another type, and
				// the success check below turns that into an error.
				var resultData = queryResult.DtoDataObject as SetResponseBaseDTO<int>;

				// A reported success without typed data counts as a failure: the
				// ArgumentNullException is caught and returned as a failed RunResult with a null
				// payload.
				if ((run is not null) && run.IsSuccess == true)
				{
					if (resultData is null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					// On this path errorLog holds the message that is logged, optionally shown and
					// returned. On success it stays null, so a null error text goes with a
					// successful run.
					errorLog = $"[환경설정/사용자관리 유효기간 연장 {Res.common_Fail}]\r\n-{run.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup is true)
					{
						// The popup is queued with BeginInvoke and not awaited, so the task can
						// complete before the dialog appears.
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(Overlay, errorLog);
						});
					}
				}

				// resultData is returned on both paths, so a failed run may still carry whatever
				// typed object the reply held.
				return new(run, resultData, errorLog);
			}
			catch (Exception ex)
			{
				// Exceptions from validation, sending or the result check all end here. The stack
				// trace goes only to the log, while the returned RunResult keeps the type and
				// message.
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

				var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
				return new DataQueryResult<SetResponseBaseDTO<int>>(result, null, ex.Message ?? "");

			}
		});
	}

	/// <summary>
	/// Sends the user sequence id and the already encrypted password from queryParam. No encryption
	/// happens here, so the caller must fill UserPasswordEncrypted beforehand, and a single-result
	/// DTO is expected back.
	/// </summary>
	public Task<DataQueryResult<SetResponseSingleBaseDto<int>>> DataQueryConfigChangeUserPassword(SystemConfigQueryParameterDtoViewModel queryParam, SetType setType = SetType.PART_UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"{nameof(DataQueryConfigChangeUserPassword)}: queryParam={queryParam}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} " +
							   $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				var errorLog = default(string?);
				if (queryParam is null)
				{
					throw new NullReferenceException(nameof(queryParam));
				}
				// allSuccess is logged but not placed in this request; only setType, containsData,
				// the id and the password are sent.
				var sendData = new UserChangePasswordSetRequestDTO()
				{
					SetType = setType,
					ContainsData = containsData,
					Data = queryParam.UserSeqId,
					UserChangePassword = queryParam.UserPasswordEncrypted
				};
				var queryResult = await App.Current.CommunicationService.SendMessage(
																   DtoActionType.SMARTMETERING_SETTINGS_SET_USER_CHANGE_PASSWORD,
																   DtoDataType.JSON,
																   sendData);
				var run = queryResult.QueryResult;
				var resultData = queryResult.DtoDataObject as SetResponseSingleBaseDto<int>;

				if ((run is not null) && run.IsSuccess == true)
				{
					if (resultData is null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					errorLog = $"[환경설정/사용자관리 사용자 비밀번호 변경 {Res.common_Fail}]\r\n-{run.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup is true)
					{
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(Overlay, errorLog);
						});
					}
				}
				return new(run, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

				var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
				return new DataQueryResult<SetResponseSingleBaseDto<int>>(result, null, ex.Message ?? "");

			}
		});
	}

	/// <summary>
	/// Requests one page of divisions, filtered by search type, search text and whether inactive
	/// divisions are included. Page size and index come from the wrapper, and the filters come from
	/// its Payload.
	/// </summary>
	public Task<DataQueryResult<PaginationQueryResultItemViewModel<DivisionInfoDtoViewModel>>> DataQueryConfigGetDivisionInfoList(PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"{nameof(DataQueryConfigGetDivisionInfoList)}: queryParams={pageQueryParam} " +
							   $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				var errorLog = default(string?);
				if (pageQueryParam is null)
				{
					throw new NullReferenceException(nameof(pageQueryParam));
				}
				// Payload is not checked separately. If it is null, the property reads below throw
				// and the catch returns a failed result.
				var param = pageQueryParam.Payload;

				var sendData = new DivisionInfoListRequestDTO()
				{
					DivisionSearchType = param.DivisionSearchType,
					SearchText = param.SearchText,
					IsContainInActive = param.IsContainInActive,
					PageRowCount = pageQueryParam.ItemsPerPageCount,
					PageIndex = pageQueryParam.TargetPageIndex
				};
				var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_SETTINGS_GET_DIVISION_LIST, DtoDataType.JSON, sendData);
				var run = queryResult.QueryResult;
				// The reply must already be deserialized as the paged view-model type. Any other
				// type fails the cast and is reported as a failure despite a successful run.
				var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<DivisionInfoDtoViewModel>;

				if ((run is not null) && run.IsSuccess == true)
				{
					if (resultData is null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					errorLog = $"[환경설정/사업소관리 - 사업소 목록 조회 {Res.common_Fail}]\r\n-{run.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup is true)
					{
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(Overlay, errorLog);
						});
					}
				}

				return new(run, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

				var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
				return new DataQueryResult<PaginationQueryResultItemViewModel<DivisionInfoDtoViewModel>>(result, null, ex.Message ?? "");

			}
		});
	}


	/// <summary>
	/// Activates or deactivates every division id in one request. For example, ids {3, 7} with
	/// isActivate false send a DataList yielding 3 and 7 with IsActivation false.
	/// </summary>
	public Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryConfigSetDivisionInfoActivation(IEnumerable<int> targetItemList, bool isActivate, SetType setType = SetType.PART_UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"{nameof(DataQueryConfigSetDivisionInfoActivation)}: targetItemList={targetItemList}, isActivate={isActivate}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} " +
							   $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				var errorLog = default(string?);
				if (targetItemList.IsNullOrEmpty())
				{
					throw new NullReferenceException(nameof(targetItemList));
				}
				// The same deferred projection as in the expiration request; the list is not
				// copied here.
				var ids = targetItemList.Select(i => i);

				var sendData = new DivisionActivationSetRequestDTO()
				{
					IsActivation = isActivate,
					DataList = ids,
					SetType = setType,
					AllSuccess = allSuccess,
					ContainsData = containsData
				};
				var queryResult = await App.Current.CommunicationService.SendMessage(
																   DtoActionType.SMARTMETERING_SETTINGS_SET_DIVISION_ACTIVATION,
																   DtoDataType.JSON,
																   sendData);
				var run = queryResult.QueryResult;
				var resultData = queryResult.DtoDataObject as SetResponseBaseDTO<int>;

				if ((run is not null) && run.IsSuccess == true)
				{
					if (resultData is null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					errorLog = $"[환경설정/사업소관리 - 활성화처리 {Res.common_Fail}]\r\n-{run.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup is true)
					{
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(Overlay, errorLog);
						});
					}
				}

				return new(run, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

				var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
				return new DataQueryResult<SetResponseBaseDTO<int>>(result, null, ex.Message ?? "");

			}
		});
	}


	/// <summary>
	/// Fetches a single division by DivisionId; other fields of queryParam are not used for this
	/// request.
	/// </summary>
	public Task<DataQueryResult<DivisionInfoDtoViewModel>> DataQueryConfigGetDivisionInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"{nameof(DataQueryConfigGetDivisionInfo)}: queryParam={queryParam}, " +
							   $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				var errorLog = default(string?);
				if (queryParam is null)
				{
					throw new NullReferenceException(nameof(queryParam));
				}
				var sendData = new DivisionInfoRequestDTO()
				{
					DivisionId = queryParam.DivisionId
				};
				var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_SETTINGS_GET_DIVISION_INFO, DtoDataType.JSON, sendData);
				var run = queryResult.QueryResult;
				// A missing or differently typed reply object fails this cast, so the check below
				// turns a successful run without a division into a failed result.
				var resultData = queryResult.DtoDataObject as DivisionInfoDtoViewModel;

				if ((run is not null) && run.IsSuccess == true)
				{
					if (resultData is null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					errorLog = $"[환경설정/사업소관리 - 사업소 조회 {Res.common_Fail}]\r\n-{run.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup is true)
					{
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(Overlay, errorLog);
						});
					}
				}

				return new(run, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

				var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
				return new DataQueryResult<DivisionInfoDtoViewModel>(result, null, ex.Message ?? "");

			}
		});
	}
}
