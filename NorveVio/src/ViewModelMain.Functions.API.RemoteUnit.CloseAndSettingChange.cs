/*
 * Sends remote-unit cancellation queries and updates, and bulk setting changes, to the server.
 * Every method follows one pattern: it builds a request DTO from the caller's input, sends it with
 * CommunicationService.SendMessage under a fixed DtoActionType, and wraps the outcome in a
 * DataQueryResult. Each method does its work inside Task.Run and catches every exception, so the
 * returned task completes with a failure result instead of faulting. A reply counts as success
 * only when QueryResult reports IsSuccess and DtoDataObject casts to the method's expected type.
 * Failure text is logged and, when showMessagePopup is set, shown through DialogManager on the
 * view model's Overlay; no method calls another.
 */
using System.Data.Common;
using System.Net.Http;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using DorleZo;
using FenteTro;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;

namespace NorveVio {
    public sealed partial class ViewModelMain {
        #region 통신해지 목록 출력이력
        /// <summary>
        /// 통신해지 목록 출력이력 데이텉셋터
        /// </summary>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryCommunicationCloseListExportHistory(PaginationQueryItemViewModel<CommunicationCloseListExportHistoryQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false) {
            // The whole request runs inside a Task.Run task, the awaited SendMessage continues
            // inside that task, and every exit path returns a DataQueryResult rather than
            // throwing.
            return Task.Run(async () => {
                try {
                    // The thread id and background flag are logged so the log shows which worker
                    // thread handled the call.
                    LogUtil.AddLog($"통신해지 목록 출력이력 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // errorLog stays null on success, so a caller can tell a clean result from one
                    // that carries failure text.
                    string? errorLog = null;
                    // The current filter is cast with as; if it is another filter type, qf is null
                    // and the first qf! dereference below throws NullReferenceException, which the
                    // catch turns into a failure result.
                    var qf = pageQueryParam.Payload.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByCommunicationCloseListExportHistoryDtoViewModel;

                    // Only the filter's date range and selected ISP communication types are sent;
                    // the pagination values in pageQueryParam are not read here.
                    var sendingParam = new RmUnitCancelExportInfoRequestDTO() {
                        FromDateTime = qf!.StartDate,
                        ToDateTime = qf!.EndDate,
                        IspCommType = qf!.SelectedIspCommTypes
                    };

                    // CancellationToken.None means the caller cannot cancel this request; it ends
                    // only when SendMessage completes or throws.
                    var data = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GETRM_UNIT_CANCEL_EXPORT_INFO_LIST, DtoDataType.JSON,
                        sendingParam, CancellationToken.None, false, false);

                    var runResult = data.QueryResult;
                    // DtoDataObject is cast with as, so a payload of any other type yields null
                    // here instead of an exception.
                    var resultData = data.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // Success needs both a non-null QueryResult and IsSuccess; anything else takes
                    // the else branch.
                    if (runResult is not null && runResult.IsSuccess) {
                        if (resultData is null) {
                            // A reported success without a usable payload is treated as an error:
                            // the throw jumps to the catch, which returns a failed RunResult even
                            // though the server reported success. ArgumentNullException's
                            // single-string constructor takes a parameter name, so this text
                            // appears in the message as that name.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    } else {
                        // For example, a Reason of "timeout" gives the heading, a space,
                        // Res.common_Fail, then "\r\n- timeout"; that same string is logged,
                        // optionally shown, and returned.
                        errorLog = $"통신해지 목록 출력이력 {Res.common_Fail}" + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup) {
                            // The dialog is handed to base.BeginInvoke rather than shown from
                            // inside the Task.Run worker, and it is not awaited, so the method
                            // returns without waiting for the popup.
                            base.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog!));
                        }
                    }

                    // On a failed reply the raw runResult is passed through together with whatever
                    // payload the cast produced.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                        runResult, resultData, errorLog);
                } catch (Exception ex) {
                    // Any exception, including those thrown above for a missing payload or a wrong
                    // filter type, is logged with its stack trace and does not escape the task.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The failure RunResult carries the exception type and message but not the
                    // stack trace, and the payload is always null on this path.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        #endregion

        #region 통신해지 목록 출력 상세이력
        /// <summary>
        /// 통신해지 목록 출력 상세이력 데이텉셋터
        /// </summary>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryCommunicationCloseListExportDetailHistory(PaginationQueryItemViewModel<RmUnitCancelUploadInfoSetRequestDTO> pageQueryParam, bool showMessagePopup = false) {
            return Task.Run(async () => {
                try {
                    LogUtil.AddLog($"통신해지 목록 출력이력 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;
					   // Only CancelExportKey from the payload is sent; paging values in
					   // pageQueryParam are not read, and a null Payload throws inside the try and
					   // becomes a failure result.
					   var sendingParam = new RmUnitCancelExportRowInfoRequestDTO() {
                        CancelExportKey = pageQueryParam.Payload.CancelExportKey,
                    };

                    // This follows the list-history query but uses the row-level export action,
                    // with the same blocking, uncancellable call.
                    var data = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GETRM_UNIT_CANCEL_EXPORT_ROW_INFO_LIST, DtoDataType.JSON,
                        sendingParam, CancellationToken.None, false, false);

                    var runResult = data.QueryResult;
                    var resultData = data.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (runResult is not null && runResult.IsSuccess) {
                        if (resultData is null) {
                            // As in the other methods, a success without a payload of the expected
                            // type ends in the catch.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    } else {
                        // The failure text uses its own heading, so error log entries from this
                        // detail query carry that heading.
                        errorLog = $"단말기자산관리/통신해지 목록 출력 상세이력 {Res.common_Fail}" + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup) {
                            // The popup is again queued through BeginInvoke and not awaited.
                            base.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog!));
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                        runResult, resultData, errorLog);
                } catch (Exception ex) {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // Failure results from this method also always carry a null payload.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        #endregion

        #region 단말기 해지 업로드 파일 등록
        /// <summary>
        /// 단말기 해지 업로드 파일 등록
        /// </summary>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryCloseReqestFileUpload(RmUnitCancelUploadInfoSetRequestDTO requst, bool showMessagePopup = false) {
            return Task.Run(async () => {
                try {
                    LogUtil.AddLog($"통신해지 목록 출력이력 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;
                    // The caller's request object is sent unchanged; no validation or field
                    // mapping happens here, so any fields left unset reach the server as they are.
                    var data = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_UPLOAD_FILE_RM_UNIT_CANCEL, DtoDataType.JSON,
                        requst, CancellationToken.None, false, false);

                    var runResult = data.QueryResult;
                    // The reply is expected as a SetResponseBaseDTO rather than a paginated
                    // result, the same type the two set operations below expect.
                    var resultData = data.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (runResult is not null && runResult.IsSuccess) {
                        if (resultData is null) {
                            // A success without that payload type is reported to the caller as a
                            // failure through the catch.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    } else {
                        // The failure text is built from runResult.Reason in the same format as
                        // the other methods.
                        errorLog = $"통신해지 목록 출력이력 {Res.common_Fail}" + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup) {
                            base.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog!));
                        }
                    }

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                        runResult, resultData, errorLog);
                } catch (Exception ex) {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        #endregion

        #region 원격단말기 해지처리
        /// <summary>
        /// 원격단말기 해지처리
        /// </summary>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitClose(IEnumerable<string> rmunitkeys, bool showMessagePopup = false) {
            return Task.Run(async () => {
                try {
                    LogUtil.AddLog($"원격단말기 해지처리 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;
                    // The keys are placed in DataList as given; an empty sequence is still sent,
                    // and the server's reply decides the outcome.
                    var sendingParam = new RmUnitCancelExportSetRequestDTO() {
                        DataList = rmunitkeys
					};

                    // The cancellation request goes out under the set action for unit
                    // cancellation, with the same flags and token as the queries.
                    var data = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_CANCEL, DtoDataType.JSON,
                        sendingParam, CancellationToken.None, false, false);

                    var runResult = data.QueryResult;
                    var resultData = data.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (runResult is not null && runResult.IsSuccess) {
                        if (resultData is null) {
                            // A successful cancellation reply without a SetResponseBaseDTO payload
                            // is still turned into a failure result.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    } else {
                        // This heading identifies cancellation failures in the error log and the
                        // popup.
                        errorLog = $"원격단말기 해지처리 {Res.common_Fail}" + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup) {
                            base.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog!));
                        }
                    }

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                        runResult, resultData, errorLog);
                } catch (Exception ex) {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        #endregion

        #region 단말기 일괄설정변경
        /// <summary>
        /// 단말기 일괄설정변경
        /// </summary>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitSettingChange(RmUnitUploadInfo info, NewRemoteUnitRegistParameterDtoViewModel dto, bool showMessagePopup = false) {
            return Task.Run(async () => {

                try {
                    LogUtil.AddLog($" 단말기자산관리/단말기 일괄설정변경 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;
                    // SetType.BULK_UPDATE marks this upload as a change to existing terminals rather
                    // than a new registration, using the same action as the upload path.
                    var sendingParam = new RmUnitContractInfoSetRequestDTO() {
                        SetType = SetType.BULK_UPDATE,
                        Data = info,
                    };
					// The database file is attached only when it has at least one byte: a
					// zero-length array leaves DbFileData and DbFileName at their defaults, while
					// a null DBFileData makes Length throw and the call ends in the catch.
					if (dto.DBFileData.Length > 0) {
						sendingParam.DbFileData = dto.DBFileData;
                        sendingParam.DbFileName = dto.UpLoadDBFileName;
					}

					// This uses the contract-info set action; info always goes in Data, whether or
					// not a file is attached.
					var data = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_CONTRACT_INFO, DtoDataType.JSON,
                        sendingParam, CancellationToken.None, false, false);

                    var runResult = data.QueryResult;
                    var resultData = data.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (runResult is not null && runResult.IsSuccess) {
                        if (resultData is null) {
                            // The same payload check applies: a success without a
                            // SetResponseBaseDTO becomes a failure result.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    } else {
                        // The bulk-change heading separates these failures in the log from
                        // registration or cancellation failures.
                        errorLog = $"단말기 일괄설정변경 {Res.common_Fail}" + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup) {
                            base.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog!));
                        }
                    }

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                        runResult, resultData, errorLog);
                } catch (Exception ex) {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
		#endregion

		#region 일괄 설정 변경 검증 결과 조회
		/// <summary>
		/// 일괄 설정 변경 검증 결과 조회
		/// </summary>
		/// <param name="showMessagePopup"></param>
		/// <returns></returns>
		public Task<DataQueryResult<NewRemoteUnitRegistDtoViewModel>> DataQueryRemoteUnitGetUploadRowInfo(string uploadkey, bool showMessagePopup = false) {
            return Task.Run(async () => {
				try {
					LogUtil.AddLog($" 단말기자산관리/단말기 업로드 검증결과 조회 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string? errorLog = null;
					// The upload key is sent in the UpdateKey field; nothing here checks it for
					// null or empty.
					var sendingParam = new RmUnitUploadRowInfoListRequestDTO() {
						UpdateKey = uploadkey
					};

					var data = await App.Current.CommunicationService.SendMessage(
						DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_UPLOAD_ROW_INFO, DtoDataType.JSON,
						sendingParam, CancellationToken.None, false, false);

					var runResult = data.QueryResult;
					// Unlike the set methods, the reply is cast to
					// NewRemoteUnitRegistDtoViewModel, so a SetResponseBaseDTO or paginated
					// payload fails the cast and, with a successful QueryResult, ends in the
					// catch.
					var resultData = data.DtoDataObject as NewRemoteUnitRegistDtoViewModel;

					if (runResult is not null && runResult.IsSuccess) {
						if (resultData is null) {
							throw new ArgumentNullException("resultData is NULL");
						}
					} else {
						// The heading names the upload validation result lookup, so its failures
						// are distinct in the log.
						errorLog = $"단말기 업로드 검증결과 조회 {Res.common_Fail}" + "\r\n- " + runResult.Reason;

						LogUtil.AddLog(errorLog, LogType.ERROR);

						if (showMessagePopup) {
							base.BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog!));
						}
					}

					return new DataQueryResult<NewRemoteUnitRegistDtoViewModel>(
						runResult, resultData, errorLog);
				} catch (Exception ex) {
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
					// As elsewhere, the exception becomes a failed RunResult with a null payload.
					return new DataQueryResult<NewRemoteUnitRegistDtoViewModel>(
						new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
				}
			});
        }
		#endregion
	}
}
