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
	// OnFileManagement(object): the copy built is in RegisterASCompanyByRemoteUnitViewModel.3.cs (the command handler FileManagementCommand calls)

	/// <summary>
	/// This is an async void event handler. Failures inside the submit are caught and turned into
	/// errorLog, so they reach the alert instead of escaping the handler. NewFiles is submitted as
	/// given, with no key or user stamping.
	/// </summary>
	private async void OnFileManagement(FileAddRemoveEventArgs<FileInfoViewModel> e)
	{
		if (e is null)
			return;

		string errorLog = null;

		await ct.RunActionInProgressAsync(async progress =>
		{
			try
			{
				var responseVMData = await FileManager.SubmitFileDmlBatchAsync(e.NewFiles, this, progress).ConfigureAwait(false);
				errorLog = responseVMData.errorLog;
			}
			catch (Exception ex)
			{
				errorLog = ex.Message;
			}
		}, Res.common_OnQuery, true);

		// 1. 수정 실패
		if (!string.IsNullOrWhiteSpace(errorLog))
		{
			// The busy state is cleared explicitly before the alert on failure.
			ct.IsBusy = false;
			LogUtil.AddLog(errorLog, LogType.INFO);
			DialogManager.Alert(ct.Overlay, errorLog);
			return;
		}

		// Both dashboards are asked to reload. The remote unit map is passed as the target menu.
		ct.MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(
				[
							MenuType.AS업체_대상관리_단말기_등록수정,
					MenuType.AS업체_대상관리_단말기_등록수정
				]
				.Distinct().ToList()
				, MenuType.AS업체_대상관리_단말기_등록수정));
	}

	private async Task OnFileDownload(object obj)
	{
		logStr = "파일 다운로드 전처리!";
		LogUtil.AddLog(logStr);
		ct.Overlay.ToastAsync(logStr);
		// A single file or any sequence of files is accepted. Other argument types clear the
		// download flag and stop.
		List<FileInfoViewModel> fileList = new();
		if (obj is FileInfoViewModel file)
			fileList.Add(file);
		else if (obj is IEnumerable<FileInfoViewModel> files)
			fileList.AddRange(files);
		else
		{
			projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = false;
			logStr = $"obj Type Mismatch:{obj}";
			LogUtil.AddLog(logStr);
			ct.Overlay.ToastAsync(logStr);
			return;
		}

		var now = DateTime.Now;
		if (!fileList.IsNullOrEmpty())
		{
			foreach (var item in fileList)
			{
				// The first file that already holds data ends the whole pre-action as successful.
				// Files before it are already stamped, files after it are left unstamped, and no
				// toast is shown.
				if (item.IsFileDataExists)
				{
					projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = true;
					logStr = $"파일 다운로드 전처리 성공! 이미 데이터가 있습니다!\r\n-{fileList}";
					LogUtil.AddLog(logStr);
					return;
				}
				item.CustomKey = projectCompanyInfo.ProjectMaintenanceMapKey;
				item.UpdateBaseDmlData(ct.UserInfo.UserID, ct.UserInfo.UserSeqId, now, ct.UserInfo);
			}
		}
		else
		{
			// An empty file list is a failure, so the flag is cleared.
			projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = false;
			logStr = $"파일 다운로드 전처리 실패! 파일목록이 없습니다!\r\n-{fileList}";
			LogUtil.AddLog(logStr);
			ct.Overlay.ToastAsync(logStr);
			return;
		}

		var fileKey = fileList?.FirstOrDefault()?.FileKey;
		List<FileInfo> resultFileList = null;
		int resultFileCount = 0;
		int resultTotalFileCount = 0;
		string errorLog = null;

		await ct.RunActionInProgressAsync(async progress =>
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
			projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = false;

			logStr = $"파일 다운로드 전처리 실패! obj={obj}";
			LogUtil.AddLog(logStr);
			ct.Overlay.ToastAsync(logStr);

			LogUtil.AddLog(errorLog, LogType.INFO);
			DialogManager.Alert(ct.Overlay, errorLog);
			return;
		}

		projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = true;
		logStr = $"파일 다운로드 전처리 성공! obj={obj}";
		LogUtil.AddLog(logStr);
		ct.Overlay.ToastAsync(logStr);

		// The result counts are reported even on success, and a zero count only adds a toast.
		if (resultFileCount == 0)
		{
			ct.Overlay.ToastAsync($"파일 목록이 없습니다!");
		}
	}

	private async void OnFileDownload(FileDownloadEventArgs<FileInfoViewModel> e)
	{
		if (e is null)
			return;

		string errorLog = null;

		await ct.RunActionInProgressAsync(async progress =>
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
			ct.IsBusy = false;
			LogUtil.AddLog(errorLog, LogType.INFO);
			DialogManager.Alert(ct.Overlay, errorLog);
			return;
		}

		// 2. 저장 성공
		LogUtil.AddLog(logStr, LogType.INFO);
		ct.Overlay.ToastAsync(logStr);
	}
}
