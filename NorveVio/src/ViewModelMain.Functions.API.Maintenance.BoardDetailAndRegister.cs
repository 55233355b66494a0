/*
 * Wraps six maintenance-board server calls for the main view model: three reads for AS-board and
 * memo attachments and details, two board writes, and one maintenance-board detail read. Each
 * method does the same steps inside Task.Run. It logs its arguments and thread, checks its inputs,
 * builds a request DTO and sends it as JSON through App.Current.CommunicationService under one
 * action type. It then casts DtoDataObject to the expected type and wraps the query result, the
 * data and any error text in a DataQueryResult. Exceptions are caught and returned as a failed
 * RunResult with null data, and a failure reason can also be shown in a dialog.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FensaTia;
using CommunityToolkit.Mvvm.Input;
using System.Windows;
using System.Collections;
using static FensaTia.Localization.Res;
using System.Data;
using System.Diagnostics;

namespace NorveVio
{
	public sealed partial class ViewModelMain : WindowViewModel
	{
		#region 유지관리
		//DataQueryMaintenanceManagementMemoDetailByAttatchedFiles
		public Task<DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>?>> DataQueryMaintenanceManagementMemoDetailByAttatchedFiles(SuyonggaTotalInfoDtoViewModel? targetSuyongga, string suyonggaNoteKey, string? fileKey = null, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
		{
			// Task.Run moves the checks, the awaited send and the result wrapping off the caller's
			// thread, so a UI caller only awaits the returned task.
			return Task.Run(async () =>
			{
				try
				{
					// The managed thread id and background flag are logged so each entry shows
					// which pool thread ran the query.
					LogUtil.AddLog($"DataQueryMaintenanceManagementMemoDetailByAttatchedFiles: targetSuyongga={targetSuyongga}, suyonggaNoteKey={suyonggaNoteKey},fileKey={fileKey}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					// errorLog stays null on success; only the failure branch sets it, and it
					// becomes the third DataQueryResult argument.
					string? errorLog = null;

					if (targetSuyongga == null) { throw new NullReferenceException(nameof(targetSuyongga)); }
					// targetSuyongga and its SuyonggaInfo are only checked here; neither goes into
					// the request, which carries just the note key and the file key.
					if (targetSuyongga.SuyonggaInfo == null) { throw new NullReferenceException(nameof(targetSuyongga.SuyonggaInfo)); }
					if (string.IsNullOrWhiteSpace(suyonggaNoteKey)) { throw new NullReferenceException(nameof(suyonggaNoteKey)); }

					// fileKey is passed through as given, so the request's FileKey is null when
					// the caller omits it.
					var sendMsgDto = new PellaRen.SuyonggaNoteFileListRequestDTO()
					{
						SuyonggaNoteKey = suyonggaNoteKey,
						FileKey = fileKey,
					};
					// The action type selects the server operation; the response comes back with
					// its payload untyped in DtoDataObject.
					var result = await App.Current.CommunicationService.SendMessage<PellaRen.SuyonggaNoteFileListRequestDTO>(LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_NOTE_FILE_LIST, LanvoRix.DtoDataType.JSON, sendMsgDto);
					var queryResult = result.QueryResult;
					// The as-cast gives null instead of throwing when the payload is missing or of
					// another type.
					var resultData = result.DtoDataObject as GetResponseBaseDTO<FensaTia.FileInfoViewModel>;
					// A successful query must carry data: a null resultData throws, and the catch
					// returns a failed RunResult whose reason holds the exception type and
					// "resultData is NULL".
					if (queryResult != null && queryResult.IsSuccess)
					{
						if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
					}
					else
					{
						// The text joins a fixed Korean label, the localized Res.common_Fail word
						// and the server's Reason on its own dash-prefixed line.
						errorLog = "유지관리/수용가 메모 상세보기 - 첨부파일 조회 " + Res.common_Fail + "\r\n- " + queryResult!.Reason;
						LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

						// The dialog is shown only on request; BeginInvoke queues it without
						// waiting, so the task returns without waiting for the dialog to open or
						// close.
						if (showMessagePopup)
						{
							BeginInvoke(() =>
							{
								DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
							});
						}
					}

					// On failure the result still carries the server's queryResult and whatever
					// the cast produced, together with errorLog.
					return new DataQueryResult<GetResponseBaseDTO<FensaTia.FileInfoViewModel>?>(queryResult!, resultData, errorLog);
				}
				catch (Exception ex)
				{
					// The log keeps the stack trace, but the returned RunResult reason has only
					// the type and message, and the error text is just ex.Message.
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
					return new DataQueryResult<GetResponseBaseDTO<FensaTia.FileInfoViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
				}
			});
		}

		//유지관리/AS 요청게시판 - 상세보기
		public Task<DataQueryResult<AfterServiceItemDtoViewModel?>> DataQueryMaintenanceManagementAfterServiceDetail(string asBoardKey, string? maintenanceKey = null, bool isIncludeAttachFiles = true, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
		{
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($"DataQueryMaintenanceManagementAfterServiceDetail: asBoardKey={asBoardKey}, maintenanceKey={maintenanceKey}, isIncludeAttachFiles={isIncludeAttachFiles}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string? errorLog = null;

					// MaintenanceKey is null when not supplied; IsIncludeAttachFiles defaults to
					// true in the signature.
					var sendMsgDto = new PellaRen.AsBoardDetailRequestDTO()
					{
						AsBoardKey = asBoardKey,
						MaintenanceKey = maintenanceKey,
						IsIncludeAttachFiles = isIncludeAttachFiles,
					};
					var result = await App.Current.CommunicationService.SendMessage<PellaRen.AsBoardDetailRequestDTO>(LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_DETAIL, LanvoRix.DtoDataType.JSON, sendMsgDto);
					var queryResult = result.QueryResult;
					// This reply is cast straight to a single AfterServiceItemDtoViewModel, not to
					// a GetResponseBaseDTO wrapper as the file-list queries are.
					var resultData = result.DtoDataObject as AfterServiceItemDtoViewModel;
					// The same rule holds as for the other queries: success without a payload is
					// turned into a failed result by the catch.
					if (queryResult != null && queryResult.IsSuccess)
					{
						if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
					}
					else
					{
						errorLog = "유지관리/AS 요청게시판 상세보기 " + Res.common_Fail + "\r\n- " + queryResult!.Reason;
						LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

						if (showMessagePopup)
						{
							BeginInvoke(() =>
							{
								DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
							});
						}
					}

					return new DataQueryResult<AfterServiceItemDtoViewModel?>(queryResult!, resultData, errorLog);
				}
				catch (Exception ex)
				{
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
					return new DataQueryResult<AfterServiceItemDtoViewModel?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
				}
			});
		}

		//DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles
		public Task<DataQueryResult<GetResponseBaseDTO<FensaTia.FileInfoViewModel>?>> DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(string asReqReplyKey, string? fileKey = null, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
		{
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($"DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles: asReqReplyKey={asReqReplyKey},fileKey={fileKey}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string? errorLog = null;

					// Only asReqReplyKey is required; null, empty or whitespace throws and comes
					// back as a failed result.
					if (string.IsNullOrWhiteSpace(asReqReplyKey)) { throw new NullReferenceException(nameof(asReqReplyKey)); }

					var sendMsgDto = new PellaRen.AsBoardFileListRequestDTO()
					{
						AsReqReplyKey = asReqReplyKey,
						FileKey = fileKey,
					};
					// The file list is requested by the reply key, and FileKey is sent null when
					// omitted.
					var result = await App.Current.CommunicationService.SendMessage<PellaRen.AsBoardFileListRequestDTO>(LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_FILE_LIST, LanvoRix.DtoDataType.JSON, sendMsgDto);
					var queryResult = result.QueryResult;
					var resultData = result.DtoDataObject as GetResponseBaseDTO<FensaTia.FileInfoViewModel>;
					if (queryResult != null && queryResult.IsSuccess)
					{
						if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
					}
					else
					{
						errorLog = "유지관리/AS 요청게시판 - 상세보기 - 첨부파일 조회 " + Res.common_Fail + "\r\n- " + queryResult!.Reason;
						LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

						if (showMessagePopup)
						{
							BeginInvoke(() =>
							{
								DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
							});
						}
					}

					return new DataQueryResult<GetResponseBaseDTO<FensaTia.FileInfoViewModel>?>(queryResult!, resultData, errorLog);
				}
				catch (Exception ex)
				{
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
					return new DataQueryResult<GetResponseBaseDTO<FensaTia.FileInfoViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
				}
			});
		}

		//유지관리/AS 요청게시판 - 등록/수정/삭제
		public Task<DataQueryResult<SetResponseBaseDTO<AfterServiceItemDtoViewModel>?>> DataQueryMaintenanceManagementAfterServiceRegister(IEnumerable<AfterServiceItemDtoViewModel> asItemList, bool isRequestMergeOrEdit = false, bool isMultiTarget = true, EldaVio.SetType setType = EldaVio.SetType.INSERT, LanvoRix.BoardDmlDetailType setDetailType = BoardDmlDetailType.요청_추가, IEnumerable<FileInfoViewModel?>? attatchedPhotoFileInfoList = null, bool isDeleteFiles = true, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
		{
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($"DataQueryMaintenanceManagementAfterServiceRegister: asItemList={asItemList},workType= ,setType={setType}, isRequestMergeOrEdit={isRequestMergeOrEdit},isMultiTarget={isMultiTarget}, attatchedPhotoFileInfoList={attatchedPhotoFileInfoList}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string? errorLog = null;

					// IsNullOrEmpty rejects both a null list and an empty sequence, so a write
					// never goes out with no rows.
					if (asItemList.IsNullOrEmpty()) { throw new NullReferenceException(nameof(asItemList)); }

					// Each item is converted with ToDtoType, and DataList keeps the order of
					// asItemList.
					List<PellaRen.AsBoard> dataList = asItemList.Select(i => i.ToDtoType()).ToList();
					// A null attachment list gives a null asFileDataList; otherwise each entry is
					// converted with ToDtoAsBoardFileType.
					List<PellaRen.AsBoardFile>? asFileDataList = attatchedPhotoFileInfoList?.Select(i => i.ToDtoAsBoardFileType()).ToList();

					// AsDupProcess is 신청병합 only when isRequestMergeOrEdit is true, otherwise NONE;
					// setType and setDetailType go through unchanged, with INSERT and 요청_추가 as the
					// defaults.
					var askDto = new PellaRen.AsBoardSetRequestDTO()
					{
						SetType = setType,
						AllSuccess = allSuccess,
						ContainsData = containsData,
						DataList = dataList,
						IsDeleteFiles = isDeleteFiles,
						BoardDmlDetailType = setDetailType,
						AsDupProcess = isRequestMergeOrEdit ? AsDupProcess.신청병합 : AsDupProcess.NONE,
					};
					// Attachments go out only when isMultiTarget is true; with false the converted
					// list is built but ReqAsBoardFileList is left unset.
					if (isMultiTarget)
						askDto.ReqAsBoardFileList = asFileDataList;


					// One message carries every row and, if set, every file for the chosen set
					// type.
					var result = await App.Current.CommunicationService.SendMessage<PellaRen.AsBoardSetRequestDTO>(LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_LIST, LanvoRix.DtoDataType.JSON, askDto);
					var queryResult = result.QueryResult;
					// A write reply is expected as a SetResponseBaseDTO over the view-model item
					// type; any other shape gives null, which fails the success check below.
					var resultData = result.DtoDataObject as EldaVio.SetResponseBaseDTO<AfterServiceItemDtoViewModel>;
					if (queryResult != null && queryResult.IsSuccess)
					{
						if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
					}
					else
					{
						// The label marks this as the AS request edit or delete path, whatever
						// setType was passed.
						errorLog = "[유지관리/AS 요청게시판/요청 수정/삭제 " + Res.common_Fail + "]\r\n-" + queryResult!.Reason;
						LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

						if (showMessagePopup)
						{
							BeginInvoke(() =>
							{
								DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
							});
						}
					}

					return new DataQueryResult<SetResponseBaseDTO<AfterServiceItemDtoViewModel>?>(queryResult!, resultData, errorLog);
				}
				catch (Exception ex)
				{
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
					return new DataQueryResult<SetResponseBaseDTO<AfterServiceItemDtoViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
				}
			});
		}

		//유지관리/업무관리게시판 - 등록/수정/삭제
		public Task<DataQueryResult<SetResponseBaseDTO<WorkBoardItemDtoViewModel>?>> DataQueryMaintenanceManagementWorkBoardRegister(IEnumerable<WorkBoardItemDtoViewModel> workBoardItemList, EldaVio.SetType setType = EldaVio.SetType.INSERT, LanvoRix.BoardDmlDetailType setDetailType = BoardDmlDetailType.요청_추가, IEnumerable<FileInfoViewModel?>? attatchedPhotoFileInfoList = null, bool isDeleteFiles = true, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
		{
			// One request carries the whole list, as the AS-board write does.
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($"DataQueryMaintenanceManagementWorkBoardRegister: workBoardItemList={workBoardItemList}, setType={setType}, setDetailType={setDetailType}, attatchedPhotoFileInfoList={attatchedPhotoFileInfoList}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string? errorLog = null;

					// A null or empty item list throws here and is returned as a failed result.
					if (workBoardItemList.IsNullOrEmpty()) { throw new NullReferenceException(nameof(workBoardItemList)); }

					// DataList is built inline in list order, with the same set-type fields as the
					// AS write but no AsDupProcess value.
					var askDto = new PellaRen.WorkBoardSetRequestDTO()
					{
						SetType = setType,
						AllSuccess = allSuccess,
						ContainsData = containsData,
						DataList = workBoardItemList.Select(i => i.ToDtoType()).ToList(),
						IsDeleteFiles = isDeleteFiles,
						BoardDmlDetailType = setDetailType,
					};
					// Unlike the AS write there is no isMultiTarget flag: any non-null attachment
					// list is converted with ToDtoWorkBoardFileType and sent.
					if (attatchedPhotoFileInfoList != null)
						askDto.ReqWorkBoardFileList = attatchedPhotoFileInfoList.Select(i => i.ToDtoWorkBoardFileType()).ToList();

					// The work-board write uses its own action type but the same JSON send and
					// reply handling.
					var result = await App.Current.CommunicationService.SendMessage<PellaRen.WorkBoardSetRequestDTO>(LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_SET_WORK_BOARD_LIST, LanvoRix.DtoDataType.JSON, askDto);
					var queryResult = result.QueryResult;
					// The reply is cast to SetResponseBaseDTO over WorkBoardItemDtoViewModel; a
					// null cast on success is turned into a failure by the catch.
					var resultData = result.DtoDataObject as EldaVio.SetResponseBaseDTO<WorkBoardItemDtoViewModel>;
					if (queryResult != null && queryResult.IsSuccess)
					{
						if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
					}
					else
					{
						errorLog = "[유지관리/업무관리게시판/등록/수정/삭제 " + Res.common_Fail + "]\r\n-" + queryResult!.Reason;
						LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

						if (showMessagePopup)
						{
							BeginInvoke(() =>
							{
								DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
							});
						}
					}

					return new DataQueryResult<SetResponseBaseDTO<WorkBoardItemDtoViewModel>?>(queryResult!, resultData, errorLog);
				}
				catch (Exception ex)
				{
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
					return new DataQueryResult<SetResponseBaseDTO<WorkBoardItemDtoViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
				}
			});
		}

		//유지관리/유지관리게시판 - 상세보기
		public Task<DataQueryResult<MaintenanceBoardDetailItemDtoViewModel?>> DataQueryMaintenanceManagementBoardDetail(DetailViewMaintenanceBoardItemQueryParameterDtoViewModel? queryParam, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
		{
			return Task.Run(async () =>
			{
				try
				{
					LogUtil.AddLog($"DataQueryMaintenanceManagementBoardDetail: queryParam={queryParam}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					string? errorLog = null;

					// A null parameter object throws and is returned as a failed result;
					// MaintenanceKey itself is not checked.
					if (queryParam == null) { throw new NullReferenceException(nameof(queryParam)); }

					// Only MaintenanceKey is taken from queryParam; no other property of it is
					// sent.
					var sendMsgDto = new PellaRen.SuyonggaMaintenanceBoardDetailRequestDTO()
					{
						MaintenanceKey = queryParam.MaintenanceKey,
					};
					var result = await App.Current.CommunicationService.SendMessage<PellaRen.SuyonggaMaintenanceBoardDetailRequestDTO>(LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_MAINTENANCE_BOARD_DETAIL, LanvoRix.DtoDataType.JSON, sendMsgDto);
					var queryResult = result.QueryResult;
					// The detail reply is cast straight to MaintenanceBoardDetailItemDtoViewModel,
					// so a null payload on success ends in the catch as a failed result.
					var resultData = result.DtoDataObject as MaintenanceBoardDetailItemDtoViewModel;
					if (queryResult != null && queryResult.IsSuccess)
					{
						if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
					}
					else
					{
						errorLog = "[유지관리/유지관리게시판 - 상세보기 " + Res.common_Fail + "]\r\n-" + queryResult!.Reason;
						LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

						if (showMessagePopup)
						{
							BeginInvoke(() =>
							{
								DialogManager.DisplayMessage(Overlay, errorLog, null, false, false);
							});
						}
					}

					return new DataQueryResult<MaintenanceBoardDetailItemDtoViewModel?>(queryResult!, resultData, errorLog);
				}
				catch (Exception ex)
				{
					LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
					return new DataQueryResult<MaintenanceBoardDetailItemDtoViewModel?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
				}
			});
		}
		#endregion


	}


}
