/*
 * Sends remote-unit asset management requests to the server and wraps each reply as a
 * DataQueryResult for the view model. Every method runs its work on a thread-pool thread through
 * Task.Run, builds a request DTO from its arguments, sends it as JSON through
 * App.Current.CommunicationService.SendMessage with its own DtoActionType, and casts the reply's
 * DtoDataObject to the expected view-model type. Registration takes two calls in order:
 * DataQueryNewRemoteUnitRegist uploads the data and returns a NewRemoteUnitRegistDtoViewModel, and
 * DataQueryNewRemoteUnitRegisResult then sends that reply's UploadKey to finish it. Failures are
 * logged, optionally shown in the overlay, and returned as a result rather than thrown.
 */
#nullable disable
using LanvoRix;
using BelraRia;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using LL = FensaTia.Localization.Res;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Uploads the new-unit list and its source file for server-side checking and returns the
        /// parsed reply, whose UploadKey is what DataQueryNewRemoteUnitRegisResult needs next. When
        /// showMessagePopup is false, a failure is only logged and reported through the returned
        /// result.
        /// </summary>
        public Task<DataQueryResult<NewRemoteUnitRegistDtoViewModel>> DataQueryNewRemoteUnitRegist(
            NewRemoteUnitRegistParameterDtoViewModel param,
            bool showMessagePopup = false)
             => Task.Run(async () =>
             {
                 try
                 {
                     // The thread id and IsBackground flag are logged so a trace can confirm the
                     // call ran on a pool thread rather than the UI thread.
                     LogUtil.AddLog($" 단말기자신관리/신규단말기등록및검증 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                     // Stays null on success, so callers receive a null error text when the query
                     // succeeded.
                     string errorLog = default;
                     // Every selection on param is dereferenced here (SelectedCompany.Payload,
                     // SelectedComtype.Payload, SelectedCommCharge and the others). A null one
                     // throws, and the catch below turns that into a failed result. FileType is
                     // fixed to EXCEL whatever file was chosen. The file at UpLoadFilePath is read
                     // into FileData through FileToByteArray before anything is sent.
                     var dtoSetModel = new RmUnitUploadInfoSetRequestDTO
                     {
                         CompanyId = param.SelectedCompany.Payload.CompanyId,
                         DisplayType = param.SelectedDisplayType,
                         IspCommType = param.SelectedComtype.Payload.IspCommType,
                         ProtocolType = param.SelectedProtocolType.ProtocolType,
                         CommChargeId = param.SelectedCommCharge.CommChargeId,
                         ContractStartDateTime = param.StartDate,
                         ContractEndDateTime = param.EndDate,
                         CommInterval = param.SelectedPeriod,
                         DataList = param.UpLoadDataList,
                         FileData = param.UpLoadFilePath.FileToByteArray(),
                         FileName = param.UpLoadFileName,
                         FileType = AttatchedFileType.EXCEL,
                         DeliveryMethod = param.SelectedDeliveryType,
                         DefectExpirationDateTime = param.ExpiredDate
                     };

                     // The DB file fields are filled only for this one ProtocolType member and
                     // only when a DB file was selected. For any other combination they keep their
                     // defaults and no DB file goes with the request.
                     if (dtoSetModel.ProtocolType == ProtocolType.레오테크_암호화_v1_5 && param.IsDBfileSelect)
                     {
                         // The DB file is tagged NONE, unlike the main upload file, which is
                         // tagged EXCEL.
                         dtoSetModel.DbFileType = AttatchedFileType.NONE;
                         dtoSetModel.DbFileName = param.UpLoadDBFileName;
                         dtoSetModel.DbFileData = param.DBFileData;
                     }

                     // Awaited inside the Task.Run lambda, so the code after the reply also runs
                     // off the UI thread.
                     var ret = await App.Current.CommunicationService.SendMessage(
                             DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_UPLOAD_INFO,
                             DtoDataType.JSON,
                             dtoSetModel);

                     var qResult = ret.QueryResult;
                     // The as cast yields null instead of throwing when the reply object is
                     // missing or of another type. The success check below decides what that null
                     // means.
                     var resultData = ret.DtoDataObject as NewRemoteUnitRegistDtoViewModel;

                     // Success needs both a non-null QueryResult and IsSuccess set; anything else
                     // goes to the failure branch.
                     if (qResult is not null && qResult.IsSuccess)
                     {
                         // A reported success without a usable payload is treated as an error. The
                         // exception lands in the catch below, so the caller gets a failed result
                         // instead of a success with null data.
                         if (!(resultData is NewRemoteUnitRegistDtoViewModel))
                             throw new ArgumentNullException("resultData is NULL");
                     }
                     else
                     {
                         // The failure text joins the operation label, the localized common_Fail
                         // string and the server's Reason, split by CRLF and a dash. The same text
                         // is logged, shown and returned.
                         errorLog = $"단말기자신관리/신규단말기등록및검증 {LL.common_Fail}\r\n- {qResult.Reason}";
                         LogUtil.AddLog(errorLog, LogType.ERROR);
                         if (showMessagePopup)
                         {
                             // The popup is queued through BeginInvoke rather than called directly
                             // because this code runs on a pool thread. The method does not wait
                             // for it, so it may return before the message appears.
                             BeginInvoke(() =>
                             {
                                 Overlay.DisplayMessage(errorLog);
                             });
                         }
                     }

                     // On the failure branch resultData is passed through as it is and may be
                     // null.
                     return new DataQueryResult<NewRemoteUnitRegistDtoViewModel>(qResult, resultData, errorLog);
                 }
                 catch (Exception ex)
                 {
                     // The full stack trace goes only to the log; the returned result carries just
                     // the exception type and message.
                     LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                     // Target-typed new builds the same DataQueryResult type with three parts: a
                     // failed QueryResult holding the type and message, default data, and the bare
                     // message as error text.
                     return new(new(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                 }
             });
        /// <summary>
        /// Second registration step, which sends only the UploadKey from the first step's reply. It
        /// therefore has to be given the result of a successful DataQueryNewRemoteUnitRegist. Its
        /// logging, validation and failure handling follow the same steps as that method.
        /// </summary>
        public Task<DataQueryResult<NewRemoteUnitRegistResultDtoViewModel>> DataQueryNewRemoteUnitRegisResult(
            NewRemoteUnitRegistDtoViewModel param,
            bool showMessagePopup = false)
             => Task.Run(async () =>
             {
                 try
                 {
                     // Logs the same label as the upload step, so log lines alone do not tell the
                     // two steps apart.
                     LogUtil.AddLog($" 단말기자신관리/신규단말기등록및검증 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                     string errorLog = default;
                     // param is dereferenced here. A null param throws and comes back through the
                     // catch as a failed result.
                     var dtoSetModel = new RmUnitInfoSetRequestDTO
                     {
                         UploadKey = param.UploadKey
                     };

                     var ret = await App.Current.CommunicationService.SendMessage(
                             DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_INFO,
                             DtoDataType.JSON,
                             dtoSetModel);

                     var qResult = ret.QueryResult;
                     var resultData = ret.DtoDataObject as NewRemoteUnitRegistResultDtoViewModel;

                     if (qResult is not null && qResult.IsSuccess)
                     {
                         if (!(resultData is NewRemoteUnitRegistResultDtoViewModel))
                             throw new ArgumentNullException("resultData is NULL");
                     }
                     else
                     {
                         // The error text uses a different label from the upload step, so failures
                         // of the two steps can be told apart even though their entry log lines
                         // cannot.
                         errorLog = $"단말기 등록요청 {LL.common_Fail}\r\n- {qResult.Reason}";
                         LogUtil.AddLog(errorLog, LogType.ERROR);
                         if (showMessagePopup)
                         {
                             BeginInvoke(() =>
                             {
                                 Overlay.DisplayMessage(errorLog);
                             });
                         }
                     }

                     return new DataQueryResult<NewRemoteUnitRegistResultDtoViewModel>(qResult, resultData, errorLog);
                 }
                 catch (Exception ex)
                 {
                     LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                     return new(new(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                 }
             });


        /// <summary>
        /// Fetches one page of registered units. Paging comes from the wrapper and the filters come
        /// from its Payload.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
         DataQueryRemoteUnitRegistManagement(
            PaginationQueryItemViewModel<RemoteUnitRegistManagementQueryParameterDtoViewModel> pageQueryParam,
            bool showMessagePopup = false)
         => Task.Run(async () =>
         {
             try
             {
                 // This log runs before the null check. Interpolating a null pageQueryParam just
                 // produces an empty value, so the logging itself does not throw.
                 LogUtil.AddLog($"DataQueryRemoteUnitRegistManagement: queryParams={pageQueryParam}" +
                     $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                 string errorLog = default;
                 // A null argument throws NullReferenceException. The catch converts it to a
                 // failed result carrying that exception's type, with the parameter name as the
                 // message.
                 if (pageQueryParam is null)
                 {
                     throw new NullReferenceException(nameof(pageQueryParam));
                 }
                 // The payload is converted through ToCancelDtoType, and then page size and index
                 // are written onto the resulting DTO. These wrapper values therefore replace
                 // anything the conversion set. Example: ItemsPerPageCount 20 and TargetPageIndex
                 // 3 send PageRowCount 20 and PageIndex 3.
                 var dtoSetModel = pageQueryParam.Payload.ToCancelDtoType();
                 dtoSetModel.PageRowCount = pageQueryParam.ItemsPerPageCount;
                 dtoSetModel.PageIndex = pageQueryParam.TargetPageIndex;
                 var ret = await App.Current.CommunicationService.SendMessage(
                         DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_UPLOAD_INFO_LIST,
                         DtoDataType.JSON,
                         dtoSetModel);

                 var qResult = ret.QueryResult;
                 var resultData = ret.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                 // This only checks that the page object exists on success, not how many rows it
                 // holds.
                 if (qResult is not null && qResult.IsSuccess)
                 {
                     if (!(resultData is PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>))
                         throw new ArgumentNullException("resultData is NULL");
                 }
                 else
                 {
                     errorLog = $"단말기자산관리/단말기 등록관리 {LL.common_Fail}\r\n- {qResult.Reason}";
                     LogUtil.AddLog(errorLog, LogType.ERROR);
                     if (showMessagePopup)
                     {
                         BeginInvoke(() =>
                         {
                             Overlay.DisplayMessage(errorLog);
                         });
                     }
                 }

                 return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(qResult, resultData, errorLog);
             }
             catch (Exception ex)
             {
                 LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                 return new(new(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
             }
         });
        /// <summary>
        /// Requests communication charge trend data for the year held in year. The full DateTime is
        /// sent as TargetYear, so its month, day and time go along unchanged.
        /// </summary>
        public Task<DataQueryResult<CommunicationCostTrendAnalysisDtoViewModel>> DataQueryCommunicationCostTrendAnalysis(
            DateTime year,
            bool showMessagePopup = false)
             => Task.Run(async () =>
             {
                 try
                 {
                     LogUtil.AddLog($" 단말기자산관리/통신비 트랜드 분석: Year : {year} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                     string errorLog = default;
                     // Only TargetYear is set; every other request field keeps its default.
                     var dtoSetModel = new CommChargeTrendRequestDTO
                     {
                         TargetYear = year
                     };

                     var ret = await App.Current.CommunicationService.SendMessage(
                             DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_COMM_CHARGE_TREND,
                             DtoDataType.JSON,
                             dtoSetModel);

                     var qResult = ret.QueryResult;
                     var resultData = ret.DtoDataObject as CommunicationCostTrendAnalysisDtoViewModel;

                     if (qResult is not null && qResult.IsSuccess)
                     {
                         if (!(resultData is CommunicationCostTrendAnalysisDtoViewModel))
                             throw new ArgumentNullException("resultData is NULL");
                     }
                     else
                     {
                         errorLog = $"단말기자산관리/통신비 트랜드 분석 {LL.common_Fail}\r\n- {qResult.Reason}";
                         LogUtil.AddLog(errorLog, LogType.ERROR);
                         if (showMessagePopup)
                         {
                             BeginInvoke(() =>
                             {
                                 Overlay.DisplayMessage(errorLog);
                             });
                         }
                     }

                     return new DataQueryResult<CommunicationCostTrendAnalysisDtoViewModel>(qResult, resultData, errorLog);
                 }
                 catch (Exception ex)
                 {
                     LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                     return new(new(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                 }
             });

        /// <summary>
        /// Requests the change history of communication charges for the given year. It differs from
        /// DataQueryCommunicationCostTrendAnalysis only in its request DTO, action type and reply
        /// type.
        /// </summary>
        public Task<DataQueryResult<CommunicationCostChangeHistoryDtoViewModel>> DataQueryCommunicationCostChangeHistory(
            DateTime year,
            bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                try
                {
                    // The log and error labels are the same text as in the trend analysis method,
                    // so those lines alone do not show which of the two ran.
                    LogUtil.AddLog($" 단말기자산관리/통신비 트랜드 분석: Year : {year} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = default;
                    var dtoSetModel = new CommChargeChangesRequestDTO
                    {
                        TargetYear = year
                    };

                    var ret = await App.Current.CommunicationService.SendMessage(
                            DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_COMM_CHARGE_CHANGES,
                            DtoDataType.JSON,
                            dtoSetModel);

                    var qResult = ret.QueryResult;
                    var resultData = ret.DtoDataObject as CommunicationCostChangeHistoryDtoViewModel;

                    if (qResult is not null && qResult.IsSuccess)
                    {
                        if (!(resultData is CommunicationCostChangeHistoryDtoViewModel))
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"단말기자산관리/통신비 트랜드 분석 {LL.common_Fail}\r\n- {qResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                Overlay.DisplayMessage(errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<CommunicationCostChangeHistoryDtoViewModel>(qResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new(new(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });


        /// <summary>
        /// Marks a set of units as recalled or not, with a storage location and a note, and returns
        /// the server's set response. The whole keys list is sent in one request, so one call
        /// covers every key in it. An empty list is sent as it is, with no local check.
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitRecallRegister(
            List<string> keys,
            IsRmUnitRecall type,
            string loaction,
            string reason = "",
            bool showMessagePopup = false)
             => Task.Run(async () =>
             {
                 try
                 {
                     // keys is interpolated directly, so the log shows the list's ToString output
                     // rather than the individual keys.
                     LogUtil.AddLog($"단말기자산관리/단말기 회수등록: RmKey={keys} " +
                         $"/  IsRmUnitRecall={type} " +
                         $" / MeterUnitRecallLocation={loaction} " +
                         $" / RmUnitRecallLocationNote={reason}" +
                         $" / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                     string errorLog = default;
                     // reason defaults to an empty string, so a call without a note still sends a
                     // non-null RmUnitRecallLocationNote. loaction has no default and is sent as
                     // given.
                     var dtoSetModel = new RmUnitRecallSetRequestDTO
                     {
                         DataList = keys,
                         IsRmUnitRecall = type,
                         RmUnitRecallLocation = loaction, // 보관
                         RmUnitRecallLocationNote = reason // 저장비고
                     };

                     var ret = await App.Current.CommunicationService.SendMessage(
                             DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_RECALL,
                             DtoDataType.JSON,
                             dtoSetModel);

                     var qResult = ret.QueryResult;
                     var resultData = ret.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                     // A success with no SetResponseBaseDTO payload becomes a failed result
                     // through the catch, as in the other methods.
                     if (qResult is not null && qResult.IsSuccess)
                     {
                         if (!(resultData is SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>))
                             throw new ArgumentNullException("resultData is NULL");
                     }
                     else
                     {
                         errorLog = $"단말기자산관리/단말기 회수등록 {LL.common_Fail}\r\n- {qResult.Reason}";
                         LogUtil.AddLog(errorLog, LogType.ERROR);
                         if (showMessagePopup)
                         {
                             BeginInvoke(() =>
                             {
                                 Overlay.DisplayMessage(errorLog);
                             });
                         }
                     }

                     // Callers learn whether the recall was recorded from the returned
                     // QueryResult, not from an exception.
                     return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(qResult, resultData, errorLog);
                 }
                 catch (Exception ex)
                 {
                     LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                     return new(new(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                 }
             });
    }
}
