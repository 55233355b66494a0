/*
 * Five async wrappers send meter-reading SNS notification requests to the server and turn the
 * replies into DataQueryResult objects: send history, target search, target register/unregister,
 * notification settings save, and resend. Each one runs on a pool thread via Task.Run and checks
 * its input. It builds a request DTO and awaits App.Current.CommunicationService.SendMessage with
 * an action type, then casts DtoDataObject to the expected type. A server failure sets errorLog
 * and, when showMessagePopup is true, shows a dialog on Overlay. Exceptions raised inside each try
 * block become a failed RunResult with null data instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using Res = FensaTia.Localization.Res;

namespace NorveVio;

public sealed partial class ViewModelMain : WindowViewModel
{
	/// <summary>
	/// 계기관리 - 원격검침결과확인 API
	/// </summary>
	/// <returns></returns>
	/// <exception cref="Exception"></exception>
	public Task<DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationInfoDtoViewModel>>> DataQueryMeteringSnsNotiSendHistory(PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
	{
		// Task.Run moves the whole request, including the awaited SendMessage, off the caller's
		// thread. Callers await the returned task to get the result object.
		return Task.Run(async () =>
		{
			// The thread id and background flag are logged so a log reader can confirm the work
			// ran on a pool thread.
			LogUtil.AddLog($"DataQueryMeteringSnsNotiSendHistory: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
			// errorLog stays null on success. It is set only when the server reports failure, and
			// then it goes both into the returned result and into the optional popup.
			string? errorLog = null;
			try
			{
				// The null-conditional check rejects a null page query and a null payload with the
				// same exception. The catch turns it into a failed result whose message is the
				// parameter name.
				if (pageQueryParam?.Payload == null)
				{
					throw new NullReferenceException($"{nameof(pageQueryParam)}");
				}

				// Only filter items in the DATETIME_BEGIN_END_WITH_METERING_SNS_NOTI group count.
				// The date range, customer filter, phone number and send result all come from the
				// first such item, and any further matches are ignored.
				var dt = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_METERING_SNS_NOTI);

				if (dt.IsNullOrEmpty())
				{
					// Without a matching filter item there is no date range to send, so the query
					// ends here with a failed result.
					throw new ArgumentNullException(" 필터  NULL");
				}

				var f1 = dt.First();

				var startdt = f1.StartDate;
				// The end date is passed through EndOfDay, while the start date is sent unchanged.
				var enddt = f1.EndDate.EndOfDay();

				var suyongt = f1.ToFilterSuyonggaDtoType();
				var strNumbert = f1.SnsNotiReceiveNumber;

				// A null or blank receive number skips ExtractDigitsOnly and is sent as it is. Any
				// other value is reduced by that call before it goes into TelNo.
				if (!string.IsNullOrWhiteSpace(strNumbert))
				{
					strNumbert = strNumbert.ExtractDigitsOnly();
				}
				// Paging comes straight from the page query: ItemsPerPageCount becomes
				// PageRowCount and TargetPageIndex becomes PageIndex.
				var param1 = new GumchimSnsAlarmHistoryRequestDTO()
				{
					FromDateTime = startdt,
					ToDateTime = enddt,
					FilterSuyonggaInfo = suyongt,
					TelNo = strNumbert,
					SnsSendResult = f1.SnsNotiSendResult,
					PageRowCount = pageQueryParam.ItemsPerPageCount,
					PageIndex = pageQueryParam.TargetPageIndex
				};
				var result = await App.Current.CommunicationService.SendMessage<GumchimSnsAlarmHistoryRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM_HISTORY, DtoDataType.JSON, param1);
				var runResult = result.QueryResult;
				// The as cast yields null instead of throwing when the returned object has another
				// type, so a mismatched payload is caught by the check below.
				var resultData = result.DtoDataObject as PaginationQueryResultItemViewModel<MeteringSnsNotificationInfoDtoViewModel>;
				// A success report without usable data is treated as an error: the thrown
				// ArgumentNullException reaches the catch and becomes a failed result. On a
				// failure report, the cast data, possibly null, is still returned with the
				// server's RunResult.
				if (runResult != null && runResult.IsSuccess)
				{
					if (resultData == null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					errorLog = $"{Res.common_MeteringSnsNotiManagementBySendHistory} {Res.common_Fail}\r\n- {runResult.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup)
					{
						// The dialog is queued through BeginInvoke rather than shown directly from
						// this pool thread, and the method returns without waiting for it.
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(this.Overlay, errorLog);
						});
					}
				}
				// The result bundles the server's RunResult, the cast data, and errorLog, which is
				// null when the call succeeded.
				return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationInfoDtoViewModel>>(runResult, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				// The failed RunResult's reason holds the exception type and message, and the
				// stack trace goes only to the log. The third argument carries just the message.
				return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
			}
		});
	}

	/// <summary>
	/// 계기관리 - 수용가 조회 검색 API
	/// </summary>
	/// <returns></returns>
	/// <exception cref="Exception"></exception>
	public Task<DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>>> DataQueryMeteringSnsNotiTargetManagementBySuyongga(PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> pageQueryParam, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			LogUtil.AddLog($"DataQueryMeteringSnsNotiTargetManagementBySuyongga: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
			string? errorLog = null;
			try
			{
				// The page query and its payload are checked one after the other, so the exception
				// text names whichever one was missing.
				if (pageQueryParam == null)
				{
					throw new NullReferenceException($"{nameof(pageQueryParam)}");
				}
				var searchParam = pageQueryParam.Payload;
				if (searchParam == null)
				{
					throw new NullReferenceException("payload");
				}
				DataQueryDtoResult? result = null;
				// One FilterSuyonggaSearch, built from the search type, keyword and city code, is
				// shared by both request kinds below.
				var suyongt = new FilterSuyonggaSearch()
				{
					SuyonggaSearchType = searchParam.SearchType,
					SearchValue = searchParam.SearchKeyword,
					CityCd = searchParam.CityCode
				};
				// SearchTargetActionType picks the server operation. METERING_SNS_REGISTER_TARGET
				// sends the registration-target request and METERING_SNS_NOTI_TARGET sends the
				// notification-target request. Both use the same filter and paging, and their
				// replies are cast to the same item type.
				switch (searchParam.SearchTargetActionType)
				{
					case SuyonggaSearchTargetActionType.METERING_SNS_REGISTER_TARGET:
						var param1 = new GumchimSnsAlarmRegistrationTargetRequestDTO()
						{
							FilterSuyonggaSearch = suyongt,
							PageRowCount = pageQueryParam.ItemsPerPageCount,
							PageIndex = pageQueryParam.TargetPageIndex
						};
						result = await App.Current.CommunicationService.SendMessage<GumchimSnsAlarmRegistrationTargetRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM_REGISTRATION_TARGET, DtoDataType.JSON, param1);
						break;
					case SuyonggaSearchTargetActionType.METERING_SNS_NOTI_TARGET:
						var param2 = new GumchimSnsAlarmTargetRequestDTO()
						{
							FilterSuyonggaSearch = suyongt,
							PageRowCount = pageQueryParam.ItemsPerPageCount,
							PageIndex = pageQueryParam.TargetPageIndex
						};
						result = await App.Current.CommunicationService.SendMessage<GumchimSnsAlarmTargetRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM_TARGET, DtoDataType.JSON, param2);
						break;
					default:
						// Any other action type throws before a request is sent, and the catch
						// turns this into a failed result. So result is always assigned once
						// execution passes the switch.
						throw new ArgumentException($"SearchTargetActionType in valid: {searchParam.SearchTargetActionType}");
				}
				var runResult = result.QueryResult;
				var resultData = result.DtoDataObject as PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>;
				if (runResult != null && runResult.IsSuccess)
				{
					if (resultData == null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					errorLog = $"수용가조회(SNS등록대상) {Res.common_Fail}\r\n- {runResult.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup)
					{
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(this.Overlay, errorLog);
						});
					}
				}
				return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>>(runResult, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
			}
		});
	}

	/// <summary>
	/// 계기관리 - 수용가 조회- 대상에 추가(삭제)
	/// </summary>
	/// <returns></returns>
	/// <exception cref="Exception"></exception>
	public Task<DataQueryResult<SetResponseBaseDTO<MeteringSnsNotificationHistoryInfoDtoViewModel>>> DataQueryMeteringSnsNotiTargetManagementRegisterUnregister(IEnumerable<string> suyPkMainList, SetType setType = SetType.UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			LogUtil.AddLog($"DataQueryMeteringSnsNotiTargetManagementRegisterUnregister: companyIdList={suyPkMainList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
			string? errorLog = null;
			try
			{
				// A null or empty id list is rejected before any request is made, and the catch
				// returns a failed result naming the parameter.
				if (suyPkMainList.IsNullOrEmpty())
				{
					throw new NullReferenceException($"{nameof(suyPkMainList)}");
				}
				// setType, which defaults to UPDATE, decides the operation; together with
				// allSuccess and containsData it passes through unchanged. The id list is sent as
				// given, so this method does not remove duplicates.
				var param1 = new GumchimSnsAlarmTargetSetRequestDTO()
				{
					SetType = setType,
					AllSuccess = allSuccess,
					ContainsData = containsData,
					DataList = suyPkMainList
				};
				var result = await App.Current.CommunicationService.SendMessage<GumchimSnsAlarmTargetSetRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_GUMCHIM_SNS_ALARM_TARGET, DtoDataType.JSON, param1);
				var runResult = result.QueryResult;
				// The reply is cast to a set-response wrapper over the same item view model used
				// by the target search.
				var resultData = result.DtoDataObject as SetResponseBaseDTO<MeteringSnsNotificationHistoryInfoDtoViewModel>;
				if (runResult != null && runResult.IsSuccess)
				{
					if (resultData == null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					errorLog = $"검침값SNS알림관리-대상관리-등록/삭제 {Res.common_Fail}\r\n- {runResult.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup)
					{
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(this.Overlay, errorLog);
						});
					}
				}
				return new DataQueryResult<SetResponseBaseDTO<MeteringSnsNotificationHistoryInfoDtoViewModel>>(runResult, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				return new DataQueryResult<SetResponseBaseDTO<MeteringSnsNotificationHistoryInfoDtoViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
			}
		});
	}

	/// <summary>
	/// 계기관리 - 알림설정 저장 API
	/// </summary>
	/// <returns></returns>
	/// <exception cref="Exception"></exception>
	public Task<DataQueryResult<SetResponseBaseDTO<object>?>> DataQueryMeteringSnsNotiTargetManagementSaveNotiConfig(MeteringSnsNotificationHistoryInfoDtoViewModel item, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			LogUtil.AddLog($"DataQueryMeteringSnsNotiTargetManagementSaveNotiConfig: item={item}, allSuccess={allSuccess}, containsData={containsData} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
			string? errorLog = null;
			try
			{
				// A null item is rejected before conversion, because ToDtoType is called on it
				// next.
				if (item == null)
				{
					throw new NullReferenceException($"{nameof(item)}");
				}
				// The single view model is converted by ToDtoType into the request's
				// ListNoticeMeterValue, alongside the two pass-through flags.
				var param1 = new GumchimSnsAlarmSetRequestDTO()
				{
					AllSuccess = allSuccess,
					ContainsData = containsData,
					ListNoticeMeterValue = item.ToDtoType()
				};
				var result = await App.Current.CommunicationService.SendMessage<GumchimSnsAlarmSetRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_GUMCHIM_SNS_ALARM, DtoDataType.JSON, param1);
				var runResult = result.QueryResult;
				// The reply is cast to SetResponseBaseDTO<object>, so on success only its presence
				// is checked, not its content.
				var resultData = result.DtoDataObject as SetResponseBaseDTO<object>;
				if (runResult != null && runResult.IsSuccess)
				{
					if (resultData == null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					errorLog = $"검침값SNS알림관리-대상관리-알림설정 저장{Res.common_Fail}\r\n- {runResult.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup)
					{
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(this.Overlay, errorLog);
						});
					}
				}
				return new DataQueryResult<SetResponseBaseDTO<object>?>(runResult, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				return new DataQueryResult<SetResponseBaseDTO<object>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
			}
		});
	}

	/// <summary>
	/// 계기관리 - SNS재전송 API
	/// </summary>
	/// <returns></returns>
	/// <exception cref="Exception"></exception>
	public Task<DataQueryResult<SetResponseBaseDTO<string>>> DataQueryMeteringSnsNotiReSend(IEnumerable<string> suyPkMainList, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			LogUtil.AddLog($"DataQueryMeteringSnsNotiReSend: companyIdList={suyPkMainList} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
			string? errorLog = null;
			try
			{
				// The id list goes into the request without a local null or empty check, unlike
				// the register/unregister method.
				var param1 = new SendGumchimSnsAlarmSetRequestDTO()
				{
					DataList = suyPkMainList
				};
				var result = await App.Current.CommunicationService.SendMessage<SendGumchimSnsAlarmSetRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_SEND_GUMCHIM_SNS_ALARM, DtoDataType.JSON, param1);

				var runResult = result.QueryResult;
				// On success the reply must be a SetResponseBaseDTO<string>. Any other type, or
				// null, ends in the same failed result as a missing payload.
				var resultData = result.DtoDataObject as SetResponseBaseDTO<string>;
				if (runResult != null && runResult.IsSuccess)
				{
					if (resultData == null)
					{
						throw new ArgumentNullException($"resultData is NULL");
					}
				}
				else
				{
					errorLog = $"검침관리/검침값 SNS 알림 관리 전체/부분 재전송 {Res.common_Fail}\r\n- {runResult.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);
					if (showMessagePopup)
					{
						BeginInvoke(() =>
						{
							DialogManager.DisplayMessage(this.Overlay, errorLog);
						});
					}
				}
				return new DataQueryResult<SetResponseBaseDTO<string>>(runResult, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				return new DataQueryResult<SetResponseBaseDTO<string>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
			}
		});
	}

	// DataQueryMeterHistoryByTaxMonthUsageLink(): the copy built is in ViewModelMain.Functions.API.Metering.TaxMonthUsageLinkAndWorkResultExport.cs

}
