/*
 * Sends a latitude and longitude pair to the server to ask whether the point lies in an
 * administrative district. It follows the same request, result-check and error-reporting pattern
 * as the facility-work DataQuery methods.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
   
namespace NorveVio;

public sealed partial class ViewModelMain : WindowViewModel
{
    /// <summary>
    /// 모바일 > 서버기반행정구역 체크
    /// </summary>
    /// <param name="longitude"></param>
    /// <param name="latitud"></param>
    /// <param name="showMessagePopup"></param>
    /// <returns></returns>
    [Obsolete("vWorld REST API 직접 사용으로 변경되어 해당 API는 더이상 사용되지 않습니다.")]
    public Task<DataQueryResult<AdministrativeDistrictCheckResponseDtoViewModel>> DataQueryAdministrativeDistrictCheck(double latitud, double longitude, bool showMessagePopup = false)
    {
        // Runs on the thread pool like the other DataQuery methods; the returned task completes
        // with a DataQueryResult whether or not the call succeeds.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryAdministrativeDistrictCheck: {nameof(latitud)}={latitud} / {nameof(longitude)}={longitude}" +
                               $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string? errorLog = null;

                // Any coordinate at or below zero, including exactly 0, is rejected before a
                // request is sent; the exception is caught below and returned as a failed result.
                if (latitud <= 0 || longitude <= 0)
                {
                    throw new ArgumentNullException("latitud or longitude is invalid");
                }

                #region DtoSetRequest 구성

                // Longitude goes to GisX and latitude to GisY, the reverse of the parameter order.
                var requestDTO = new AdministrativeDistrictCheckRequestDTO
                {
                    GisX = longitude,
                    GisY = latitud,
                };

                var resultObject = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MOBILE_COMMON_GET_IS_ADMINISTRATIVE_DISTRICT, DtoDataType.JSON, requestDTO);

                var runResult = resultObject.QueryResult;
                var resultData = resultObject.DtoDataObject as AdministrativeDistrictCheckResponseDtoViewModel;

                #endregion

                // A successful run whose payload is missing or of another type is turned into an
                // exception and reported as a failure.
                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"[좌표기반 행정구역 체크 {Res.common_Fail}]\r\n-{runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                    // The dialog is queued to the UI thread only when requested, and the method
                    // does not wait for it before returning.
                    if (showMessagePopup)
                    {
                        // UI 갱신은 UI 스레드에서 실행
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
                        });
                    }
                }

                return new DataQueryResult<AdministrativeDistrictCheckResponseDtoViewModel>(runResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return new DataQueryResult<AdministrativeDistrictCheckResponseDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }
}
