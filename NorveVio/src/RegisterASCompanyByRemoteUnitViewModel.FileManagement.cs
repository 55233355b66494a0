/*
 * Handles attached-file events for a maintenance dialog: it submits added or removed files to the
 * server, prepares selected files for download, and reacts to download events. Each handler runs
 * its work inside RunActionInProgressAsync and records any failure in a local errorLog that the
 * lambda captures. It checks errorLog only after that call returns, then either alerts the user or
 * carries on. LogStr is shared state: the object-based download method writes it, and the
 * event-based download handler logs and toasts whatever it holds.
 */
#pragma warning disable CS0612
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;

namespace NorveVio;

public partial class RegisterASCompanyByRemoteUnitViewModel : DialogViewModel
{
	// OnFileManagement(object): the copy built is in RegisterASCompanyByRemoteUnitViewModel.LoadAndQuery.cs (the command handler FileManagementCommand calls)

	/// <summary>
	/// This is an async void event handler. Failures inside the submit are caught and turned into
	/// errorLog, so they reach the alert instead of escaping the handler. The event's files are submitted as
	/// given (added: INSERT, removed: DELETE), with no key or user stamping.
	/// </summary>
	private async void OnFileManagement(FileAddRemoveEventArgs<FileInfoViewModel> e)
	{
		if (e is null)
			return;

		string errorLog = null;

		await this.RunActionInProgressAsync(async progress =>
		{
			try
			{
				var serverResult = await MainVM.DataQueryASCompanyManagementMaintenanceSetAttatchedFiles(e.FileList, e.IsAdd ? SetType.INSERT : SetType.DELETE);
				// If the query itself fails, ErrorLog is preferred and Reason is the fallback:
				// with IsSuccess false, ErrorLog null and Reason "timeout", errorLog becomes
				// "timeout".
				errorLog = serverResult.QueryResult.IsSuccess ? null : serverResult.ErrorLog ?? serverResult.QueryResult.Reason;
				// A query that succeeds still counts as a failure when ResultData is null or
				// reports no success, because the check is `!= true`; a blank ErrorLog is then
				// replaced by a fixed message.
				if (serverResult.QueryResult.IsSuccess && serverResult.ResultData?.IsSuccess != true)
					errorLog = string.IsNullOrWhiteSpace(serverResult.ErrorLog) ? "첨부파일 저장에 실패했습니다." : serverResult.ErrorLog;
			}
			catch (Exception ex)
			{
				errorLog = ex.Message;
			}
		}, Res.common_OnQuery, true);

		// 1. 수정 실패
		if (!string.IsNullOrWhiteSpace(errorLog))
		{
			this.IsBusy = false;
			LogUtil.AddLog(errorLog, LogType.INFO);
			DialogManager.Alert(this.Overlay, errorLog);
			return;
		}

		// The reload request is sent only after a successful submit. Distinct collapses the two
		// identical menu entries to one target.
		this.MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(
				new List<MenuType>
				{
							MenuType.AS업체_대상관리_단말기_등록수정,
					MenuType.AS업체_대상관리_단말기_등록수정
				}
				.Distinct().ToList()
				, MenuType.AS업체_대상관리_단말기_등록수정));
	}

	/// <summary>
	/// Takes a single file or a sequence of files and stamps each one with the maintenance map key
	/// and the current user's DML data. It sets IsFileDownloadPreActionDone to report the outcome.
	/// </summary>
	private async Task OnFileDownload(object obj)
	{
		LogStr = "파일 다운로드 전처리!";
		LogUtil.AddLog(LogStr);
		this.Overlay.ToastAsync(LogStr);
		List<FileInfoViewModel> fileList = new();
		// The single-file pattern is checked before the sequence pattern; any other type,
		// including null, clears the flag and stops.
		if (obj is FileInfoViewModel file)
			fileList.Add(file);
		else if (obj is IEnumerable<FileInfoViewModel> files)
			fileList.AddRange(files);
		else
		{
			AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = false;
			LogStr = $"obj Type Mismatch:{obj}";
			LogUtil.AddLog(LogStr);
			this.Overlay.ToastAsync(LogStr);
			return;
		}

		// The time is read once, so every file stamped in this call gets the same timestamp.
		var now = DateTime.Now;
		if (!fileList.IsNullOrEmpty())
		{
			foreach (var item in fileList)
			{
				// The first file that already holds data ends the method with the flag set. Any
				// files before it in the list have already been stamped.
				if (item.IsFileDataExists)
				{
					AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = true;
					LogStr = $"파일 다운로드 전처리 성공! 이미 데이터가 있습니다!\r\n-{fileList}";
					LogUtil.AddLog(LogStr);
					return;
				}
				item.CustomKey = AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.ProjectMaintenanceMapKey;
				item.UpdateBaseDmlData(this.UserInfo.UserID, this.UserInfo.UserSeqId, now, this.UserInfo);
			}
		}
		else
		{
			AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = false;
			LogStr = $"파일 다운로드 전처리 실패! 파일목록이 없습니다!\r\n-{fileList}";
			LogUtil.AddLog(LogStr);
			this.Overlay.ToastAsync(LogStr);
			return;
		}

		// The list is non-empty at this point, so this is the first file's key.
		var fileKey = fileList?.FirstOrDefault()?.FileKey;
		List<FileInfo> resultFileList = null;
		int resultFileCount = 0;
		int resultTotalFileCount = 0;
		string errorLog = null;

		await this.RunActionInProgressAsync(async progress =>
		{
			try
			{
			}
			catch (Exception ex)
			{
				errorLog = ex.Message;
			}
		}, Res.common_OnQuery, true);

		if (!string.IsNullOrWhiteSpace(errorLog))
		{
			AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = false;

			LogStr = $"파일 다운로드 전처리 실패! obj={obj}";
			LogUtil.AddLog(LogStr);
			this.Overlay.ToastAsync(LogStr);

			LogUtil.AddLog(errorLog, LogType.INFO);
			DialogManager.Alert(this.Overlay, errorLog);
			return;
		}

		AttatchedFileSelectedProjectCompanyInfoByMaintenance.ProjectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = true;
		LogStr = $"파일 다운로드 전처리 성공! obj={obj}";
		LogUtil.AddLog(LogStr);
		this.Overlay.ToastAsync(LogStr);

		if (resultFileCount == 0)
		{
			this.Overlay.ToastAsync($"파일 목록이 없습니다!");
		}
	}

	private async void OnFileDownload(FileDownloadEventArgs<FileInfoViewModel> e)
	{
		if (e is null)
			return;

		string errorLog = null;

		await this.RunActionInProgressAsync(async progress =>
		{
			try
			{
			}
			catch (Exception ex)
			{
				errorLog = ex.Message;
			}
		}, Res.common_OnQuery, true);

		// 1. 저장 실패
		if (!string.IsNullOrWhiteSpace(errorLog))
		{
			this.IsBusy = false;
			LogUtil.AddLog(errorLog, LogType.INFO);
			DialogManager.Alert(this.Overlay, errorLog);
			return;
		}

		// 2. 저장 성공
		LogUtil.AddLog(LogStr, LogType.INFO);
		// LogStr is not assigned in this handler. It shows whatever the last writer left, such as
		// a message from the object-based overload.
		this.Overlay.ToastAsync(LogStr);
	}
}
