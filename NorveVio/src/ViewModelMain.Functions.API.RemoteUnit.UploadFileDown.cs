using LanvoRix;
using FensaTia.Localization;
using JalbeNex;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Spreadsheet;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Windows;

namespace NorveVio;


public sealed partial class ViewModelMain : WindowViewModel
{
    public Task<DataQueryResult<RemoteUnitUploadInfoDtoViewModel>> DataQueryRemoteUnitUploadFileDown(string uploadkey, int seq, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($" 단말기자산관리/업로드 파일 다운로드 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            string ? errorLog = null;
            try
            {
                var request = new PellaRen.RmUnitUploadFileRequestDTO() { UploadKey = uploadkey, FileSeq = seq };
                var resultRaw = await App.Current.CommunicationService.SendMessage<PellaRen.RmUnitUploadFileRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_UPLOAD_FILE,
                    LanvoRix.DtoDataType.JSON, request);

                RunResult? result = resultRaw.QueryResult;
                var resultData = resultRaw.DtoDataObject as RemoteUnitUploadInfoDtoViewModel;
                if (result != null && result.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"단말기 업로드 검증결과 조회 {Res.common_Fail}\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);


                    if (showMessagePopup == true)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog!);
                        });
                    }
                }
                
                return new DataQueryResult<RemoteUnitUploadInfoDtoViewModel>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                errorLog = ex.Message;

#if DEBUG
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
#else
                            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}", LogType.ERROR);
#endif
                return new DataQueryResult<RemoteUnitUploadInfoDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
            }
        });
    }
    

}
