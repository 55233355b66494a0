using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Res = FensaTia.Localization.Res;

namespace NorveVio;
partial class ViewModelMain
{
	/// <summary>
	/// [유지관리/기간별 요금] AS 업체 설정 현황 조회 (수용가 설정내역)
	/// === 
	/// 수용가별 AS 업체 설정 현황을 페이지 단위로 조회하여 반환합니다.
	/// </summary>
	/// <param name="pageQueryParam">페이징 조회 파라미터 (공급사 필터 포함)</param>
	/// <param name="showMessagePopup">에러 발생 시 호출 뷰 UI 팝업 표출 여부</param>
	/// <returns>조회 결과 정보와 수용가 설정내역 페이지 결과를 담은 DataQueryResult </returns>
	public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
		DataQueryMaintenanceManagementASCompanyStatus(PaginationQueryItemViewModel<ASCompanyStatusQueryParameterDtoViewModel> pageQueryParam
		, bool showMessagePopup = false)
	{
		// Task.Run keeps the request and logging off the calling thread; the log line records the
		// thread id to confirm this.
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"DataQueryMaintenanceManagementASCompanyStatus: " +
					$"queryParams={pageQueryParam} " +
					$"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				string? errorLog = null;

				 if(pageQueryParam == null)
					throw new NullReferenceException(nameof(pageQueryParam));
			
			

				// The cast uses "as" with "!", so a Payload of another type surfaces as a
				// NullReferenceException here and is returned as a failed result by the catch
				// below, not thrown to the caller.
				var dtoType = pageQueryParam.Payload!.ToDtoType();

				// Paging comes from the wrapper, not the payload, and is written after ToDtoType,
				// so it replaces any page values carried by the payload.
				dtoType.PageRowCount = pageQueryParam.ItemsPerPageCount;
				dtoType.PageIndex = pageQueryParam.TargetPageIndex;
				var queryResultDto = await App.Current.CommunicationService.SendMessage(
					DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_COMPANY_MNG_LIST,
					DtoDataType.JSON,
					dtoType);

				var resultQuery = queryResultDto.QueryResult;
				var resultData = queryResultDto.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

				// A reported success with no payload of the expected type counts as a failure: the
				// throw sends it to the catch, which returns a failed result.
				if (resultQuery != null && resultQuery.IsSuccess)
				{
					if (resultData == null) throw new ArgumentNullException("resultData is NULL");
				}
				else
				{
					errorLog = "AS업체 설정현황(단말기) " + Res.common_Fail + "\r\n- " + resultQuery!.Reason;
					LogUtil.AddLog(errorLog, LogType.ERROR);

					// The popup is marshalled through BeginInvoke because this code runs on a pool
					// thread, and it is not awaited, so the result returns without waiting for the
					// dialog.
					if (showMessagePopup)
						BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
				}

				// On failure the server's result is still returned along with errorLog, so callers
				// read success from the result and not from a non-null data value.
				return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(resultQuery!, resultData
					, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				// Every exception, including the argument checks above, is returned as a failed
				// result rather than thrown, so the returned task never faults.
				return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
					new RunResult(isSuccess: false, reason: $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
			}
		});
	}

	/// <summary>
	/// [유지관리/기간별 요금] 특정 수용가들의 AS 업체 설정/해제 (단말기)
	/// </summary>
	/// <param name="asCompanyId">대상 AS 업체 고유 식별자</param>
	/// <param name="projectSuyonggaMapKeyList">공급사-수용가 복합 키 리스트</param>
	/// <param name="setType">설정(Add) 또는 해제(Delete) 구분</param>
	/// <param name="isTargetAll">전체 데이터 대상 여부</param>
	/// <param name="pageQueryParam">페이징 조회 파라미터</param>
	/// <param name="allSuccess">전체 설정 성공 보장 여부</param>
	/// <param name="containsData">데이터 포함 여부</param>
	/// <param name="showMessagePopup">에러 발생 시 호출 뷰 UI 팝업 표출 여부</param>
	/// <returns>설정 결과 정보와 설정 응답 DTO를 포함하는 결과 객체</returns>
	public Task<DataQueryResult<SetResponseBaseDTO<string>>>
		DataQueryMaintenanceManagementSetASCompany(int asCompanyId
		, IEnumerable<string> projectSuyonggaMapKeyList
		, SetType setType = SetType.INSERT
		, bool isTargetAll = false
		, PaginationQueryItemViewModel<ASCompanyStatusQueryParameterDtoViewModel> pageQueryParam = null
		, bool allSuccess = true
		, bool containsData = true
		, bool showMessagePopup = false)
	{
		// Task.Run keeps the request and logging off the calling thread; the log line records the
		// thread id to confirm this.
		return Task.Run(async () =>
		{
			try
			{
				// The key list is logged with its default ToString, which usually shows only the
				// type name, not the keys.
				LogUtil.AddLog($"DataQueryMaintenanceManagementSetASCompany: " +
					$"asCompanyId={asCompanyId}" +
					$",suyonggaSuyPkMainList={projectSuyonggaMapKeyList} " +
					$",setType={setType}" +
					$", isTargetAll={isTargetAll}" +
					$", pageQueryParam ={pageQueryParam}" +
					$", allSuccess ={allSuccess}" +
					$", containsData={containsData} " +
					$"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				string? errorLog = null;

				// A null or empty key list is rejected before any request is built; the exception
				// is caught below and becomes a failed result whose reason names the parameter.
				if (projectSuyonggaMapKeyList.IsNullOrEmpty())
					throw new NullReferenceException(nameof(projectSuyonggaMapKeyList));

				// The sequence is passed on as given, so a deferred enumerable is enumerated again
				// when the request is serialized.
				// isTargetAll and pageQueryParam are only logged; the request carries only the key
				// list, so the call acts on exactly those keys.
				var requestDto = new AsCompanyMngListSetRequestDTO
				{
					SetType = setType,
					AllSuccess = allSuccess,
					ContainsData = containsData,
					AsCompanyId = asCompanyId,
					DataList = projectSuyonggaMapKeyList
				};

				var queryResultDto = await App.Current.CommunicationService.SendMessage(
					DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_COMPANY_MNG_LIST,
					DtoDataType.JSON,
					requestDto);

				var resultQuery = queryResultDto.QueryResult;
				var resultData = queryResultDto.DtoDataObject as SetResponseBaseDTO<string>;

				// A reported success with no payload of the expected type counts as a failure: the
				// throw sends it to the catch, which returns a failed result.
				if (resultQuery != null && resultQuery.IsSuccess)
				{
					if (resultData == null) throw new ArgumentNullException("resultData is NULL");
				}
				else
				{
					errorLog = "유지관리/AS업체 설정(단말기) " + Res.common_Fail + "\r\n- " + resultQuery!.Reason;
					LogUtil.AddLog(errorLog, LogType.ERROR);

					if (showMessagePopup)
						BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
				}

				return new DataQueryResult<SetResponseBaseDTO<string>>(resultQuery!, resultData
					, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				return new DataQueryResult<SetResponseBaseDTO<string>>(
					new RunResult(isSuccess: false, reason: $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
			}
		});
	}

	/// <summary>
	/// [유지관리/기간별 요금] AS 업체 설정 현황 조회 (계량기 기준)
	/// === 
	/// 계량기 단위별 AS 업체 설정 현황을 페이지 단위로 조회하여 반환합니다.
	/// </summary>
	/// <param name="pageQueryParam">페이징 조회 파라미터 (계량기 조회 필터 포함)</param>
	/// <param name="showMessagePopup">에러 발생 시 호출 뷰 UI 팝업 표출 여부</param>
	/// <returns>조회 결과 정보와 계량기별 설정내역 페이지 결과를 담은 DataQueryResult </returns>
	public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
		DataQueryMaintenanceManagementASCompanyStatusByMeterUnit(PaginationQueryItemViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel> pageQueryParam
		, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"DataQueryMaintenanceManagementASCompanyStatusByMeterUnit: " +
					$"queryParams={pageQueryParam} " +
					$"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				string? errorLog = null;

				 if(pageQueryParam == null)
					throw new NullReferenceException(nameof(pageQueryParam));
			

				// The cast uses "as" with "!", so a Payload of another type surfaces as a
				// NullReferenceException here and is returned as a failed result by the catch
				// below, not thrown to the caller.
				var dtoType = pageQueryParam.Payload!.ToDtoType();

				// Paging comes from the wrapper, not the payload, and is written after ToDtoType,
				// so it replaces any page values carried by the payload.
				dtoType.PageRowCount = pageQueryParam.ItemsPerPageCount;
				dtoType.PageIndex = pageQueryParam.TargetPageIndex;
				var queryResultDto = await App.Current.CommunicationService.SendMessage(
					DtoActionType.SMARTMETERING_MAINTENANCE_GET_METER_AS_COMPANY_MNG_LIST,
					DtoDataType.JSON,
					dtoType);

				var resultQuery = queryResultDto.QueryResult;
				var resultData = queryResultDto.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

				// A reported success with no payload of the expected type counts as a failure: the
				// throw sends it to the catch, which returns a failed result.
				if (resultQuery != null && resultQuery.IsSuccess)
				{
					if (resultData == null) throw new ArgumentNullException("resultData is NULL");
				}
				else
				{
					errorLog = $"[AS업체 설정현황(계량기) {Res.common_Fail}]" + "\r\n" + $"-{resultQuery!.Reason}";
					LogUtil.AddLog(errorLog, LogType.ERROR);

					// The popup is marshalled through BeginInvoke because this code runs on a pool
					// thread, and it is not awaited, so the result returns without waiting for the
					// dialog.
					if (showMessagePopup)
						BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
				}

				return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(resultQuery!, resultData
					, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
					new RunResult(isSuccess: false, reason: $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
			}
		});
	}

	/// <summary>
	/// [유지관리/기간별 요금] 계량기 기준 AS 업체 설정/해제
	/// </summary>
	/// <param name="asCompanyId">대상 AS 업체 고유 식별자</param>
	/// <param name="suyonggaSuyPkMainList">계량기 고유 식별자(수용가메인키) 리스트</param>
	/// <param name="setType">설정(Add) 또는 해제(Delete) 구분</param>
	/// <param name="isTargetAll">전체 데이터 대상 여부</param>
	/// <param name="pageQueryParam">페이징 조회 파라미터</param>
	/// <param name="allSuccess">전체 설정 성공 보장 여부</param>
	/// <param name="containsData">데이터 포함 여부</param>
	/// <param name="showMessagePopup">에러 발생 시 호출 뷰 UI 팝업 표출 여부</param>
	/// <returns>설정 결과 정보와 설정 응답 DTO를 포함하는 결과 객체</returns>
	public Task<DataQueryResult<SetResponseBaseDTO<string>>>
		DataQueryMaintenanceManagementSetASCompanyByMeterUnit(int asCompanyId
		, IEnumerable<string> suyonggaSuyPkMainList
		, SetType setType = SetType.INSERT
		, bool isTargetAll = false
		, PaginationQueryItemViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel> pageQueryParam = null
		, bool allSuccess = true
		, bool containsData = true
		, bool showMessagePopup = false)
	{
		return Task.Run(async () =>
		{
			try
			{
				LogUtil.AddLog($"DataQueryMaintenanceManagementSetASCompanyByMeterUnit: " +
					$"asCompanyId={asCompanyId}" +
					$",suyonggaSuyPkMainList={suyonggaSuyPkMainList} " +
					$",setType={setType}" +
					$", isTargetAll={isTargetAll}" +
					$", pageQueryParam ={pageQueryParam}" +
					$", allSuccess ={allSuccess}" +
					$", containsData={containsData} " +
					$"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				string? errorLog = null;

				// A null or empty key list is rejected before any request is built; the exception
				// is caught below and becomes a failed result whose reason names the parameter.
				if (suyonggaSuyPkMainList.IsNullOrEmpty())
					throw new NullReferenceException(nameof(suyonggaSuyPkMainList));

				// The sequence is passed on as given, so a deferred enumerable is enumerated again
				// when the request is serialized.
				// isTargetAll and pageQueryParam are only logged; the request carries only the key
				// list, so the call acts on exactly those keys.
				var requestDto = new MeterAsCompanyMngListSetRequestDTO
				{
					SetType = setType,
					AllSuccess = allSuccess,
					ContainsData = containsData,
					MeterAsCompanyId = asCompanyId,
					DataList = suyonggaSuyPkMainList
				};

				var queryResultDto = await App.Current.CommunicationService.SendMessage(
					DtoActionType.SMARTMETERING_MAINTENANCE_SET_METER_AS_COMPANY_MNG_LIST,
					DtoDataType.JSON,
					requestDto);

				var resultQuery = queryResultDto.QueryResult;
				var resultData = queryResultDto.DtoDataObject as SetResponseBaseDTO<string>;

				// A reported success with no payload of the expected type counts as a failure: the
				// throw sends it to the catch, which returns a failed result.
				if (resultQuery != null && resultQuery.IsSuccess)
				{
					if (resultData == null) throw new ArgumentNullException("resultData is NULL");
				}
				else
				{
					errorLog = "유지관리/AS업체 설정(계량기) " + Res.common_Fail + "\r\n- " + resultQuery!.Reason;
					LogUtil.AddLog(errorLog, LogType.ERROR);

					if (showMessagePopup)
						BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
				}

				return new DataQueryResult<SetResponseBaseDTO<string>>(resultQuery!, resultData
					, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				return new DataQueryResult<SetResponseBaseDTO<string>>(
					new RunResult(isSuccess: false, reason: $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
			}
		});
	}
}
