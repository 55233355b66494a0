using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;

namespace NorveVio
{


	/// <summary>
	/// 단말기설치정보관리
	/// </summary>
	public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel

	{

		/// <summary>
		/// 이력 연계된 이미지/영상 조회하기
		/// </summary>
		/// <param name="suyonggaInfo"></param>
		/// <param name="projectSearchType"></param>
		/// <param name="isIncludeRawImage"></param>
		/// <returns></returns>
		private async Task QuerySuyonggaMaintenanceTotalHistoryResult(SuyonggaTotalInfoDtoViewModel suyonggaInfo, ProjectSearchType projectSearchType, bool isIncludeRawImage)
		{
			try
			{
				LogUtil.AddLog("수용가 이력조회", LogType.DEBUG);

				string errorLog = null;

				if (suyonggaInfo?.SuyonggaInfo is null)
				{
					return;
				}

				var suyPkMain = suyonggaInfo.SuyonggaInfo.SuyPkMain;

				await RunActionInProgressAsync(
					async progress =>
					{
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
						progress?.Report($"{Res.common_Begin}");

						var result = await MainVM.FundamentalDataQuerySuyonggaMaintenanceHistoryWithImage(suyPkMain, projectSearchType, isIncludeRawImage);

						var runResult = result.QueryResult;

						if (runResult.IsSuccess == true)
						{
							if (result.ResultData is SuyonggaMaintenanceTotalHistoryResultDtoViewModel suyonggaMaintenanceImage)
							{
								var stOnlyByRemoteUnit = suyonggaMaintenanceImage?.SuyonggaMaintenanceHistoryByRemoteUnit;
								var thumbnailListByRemoteUnit = suyonggaMaintenanceImage?.SuyonggaMaintenanceHistoryByRemoteUnitThumbnailList;
								var fileListByRemoteUnit = suyonggaMaintenanceImage?.SuyonggaMaintenanceHistoryByRemoteUnitImageList;

								var thumbCountByRemoteUnit = thumbnailListByRemoteUnit is not null ? thumbnailListByRemoteUnit.Count() : 0;
								var fileCountByRemoteUnit = fileListByRemoteUnit is not null ? fileListByRemoteUnit.Count() : 0;

								LogUtil.AddLog($"thumbCountByRemoteUnit={thumbCountByRemoteUnit} / fileCountByRemoteUnit={fileCountByRemoteUnit}");

								if (fileCountByRemoteUnit > 0)
								{
									suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = fileListByRemoteUnit.ToList();
								}
								else if (thumbCountByRemoteUnit > 0)
								{
									suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = thumbnailListByRemoteUnit.ToList();
								}
								else
								{
									suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = Enumerable.Empty<FileInfoViewModel>();
								}
								var stOnlyByMeterUnit = suyonggaMaintenanceImage?.SuyonggaMaintenanceHistoryByMeterUnit;
								var thumbnailListByMeterUnit = suyonggaMaintenanceImage?.SuyonggaMaintenanceHistoryByMeterUnitThumbnailList;
								var fileListByMeterUnit = suyonggaMaintenanceImage?.SuyonggaMaintenanceHistoryByMeterUnitImageList;

								var thumbCountByMeterUnit = thumbnailListByMeterUnit is not null ? thumbnailListByMeterUnit.Count() : 0;
								var fileCountByMeterUnit = fileListByMeterUnit is not null ? fileListByMeterUnit.Count() : 0;

								LogUtil.AddLog($"thumbCountByMeterUnit={thumbCountByMeterUnit} / fileCountByMeterUnit={fileCountByMeterUnit}");

								if (fileCountByMeterUnit > 0)
								{
									suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = fileListByMeterUnit;
								}
								else if (thumbCountByMeterUnit > 0)
								{
									suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = thumbnailListByMeterUnit;
								}
								else
								{
									suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = Enumerable.Empty<FileInfoViewModel>();
								}
							}
							else
							{
								errorLog = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
							}
						}
						else
						{
							errorLog = result.ErrorLog;
							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
							}
							else
							{
								errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
							}
						}

						progress?.Report($"{Res.common_End}");
					}
					, Res.common_OnQuery, true, false, false, true);


				if (!string.IsNullOrWhiteSpace(errorLog))
				{
					IsBusy = false;
					LogUtil.AddLog(errorLog, LogType.ERROR);
					DialogManager.Alert(Overlay, errorLog);
					return;
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// DXMap에 관한 초기화
		/// </summary>
		private void InitMapVM()
		{
			// 초기화
			MapVM = new QuarelixMapViewModel(this, MainVM.CustomerSite)
			{
				Title = string.Empty,
			};

			MapVM.InitiaizeVM(nameof(InitMapVM));

			WeakEventManager<QuarelixMapViewModel, LatLonChangedEventArgs>.AddHandler(this.MapVM, nameof(QuarelixMapViewModel.MapClickPointChanged), this.MapClickPointChanged);
			MapVM.MapFunctionInit(MapBaseFunction.CustomType1, MapLayerLegendType.NONE);

			MapVM.OnChangeDisplayItems(null);
		}



		/// <summary>
		/// 단말기검색-검색실행완료
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RunCompleted(object sender, RunResultEventArgs e)
		{
			LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

			var runResult = e.RunResult;

			if (runResult?.IsSuccess == true)
			{
				if (this.RemoteUnitSearchVM.IsQueryFinished && RemoteUnitSearchVM.IsQueryFinishedAsFail)
				{
				}
			}
			else
			{
				LogUtil.AddLog(runResult.ErrorLog ?? runResult.Reason, LogType.ERROR);
			}

			RunResultAsStep1 = runResult;

			IsSearchSuccess = runResult.IsSuccess;

			// 회피코드
			// 단말기 검색 --> 기존설치단말기 --> (단말기검색에서 선택해제된 상태) --> 단말기검색에서 조회버튼 클릭 시 SelectedSuyonggaByRemoteUnitSearch 가 유지되는 문제(뒤늦게 인지)
			// 최종선택된 수용가 초기화(기존 설치된 단말기 기존설치단말기와 단말기검색 결과 혼동 방지)
			if (IsSearchSuccess == true && this.RemoteUnitSearchVM.SelectedSuyongga == null)
			{
				this.SelectedSuyonggaByRemoteUnitSearch = null;
			}
		}


		/// <summary>
		/// 단말기검색-검색결과-수용가선택변경
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataItemSelected(object sender, DataItemSelectedEventArgs e)
		{
			// 단말기 검색 선택됨 --> 기존설치단말기 유지 --> 단말기검색 선택변경되도 기존설치단말기 여부 변경 없는문제 --> 평가문의
			// 기존설치단말기 유지 방지를 위한 UseInstalledRemoteUnit = false 지우지 말 것
			UseInstalledRemoteUnit = false;
			this.SelectedSuyonggaByRemoteUnitSearch = this.RemoteUnitSearchVM.SelectedSuyongga;
		}

		/// <summary>
		/// 지도상의 위치 선택해서 주소 가져오기
		/// </summary>
		private async void MapClickPointChanged(object sender, LatLonChangedEventArgs e)
		{
			LogUtil.AddLog($"MapClickPointChanged /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

			string errorLog = null;

			double gisY = e.Latitude;
			double gisX = e.Longitude;
			var gisSuyAddr2 = e.Address;
			var gisSuyAddr1 = e.NewAddress;

			LogUtil.AddLog($"{gisY}/{gisX}/{gisSuyAddr1}({gisSuyAddr2})", LogType.DEBUG);

			//지도에서 피커선택한 시점에 선택된 도시 명칭 매칭
			var testSiteName = MainVM.CustomerSiteGroupName;
			if (testSiteName == "시연") 
			{ 
				testSiteName = "부천"; 
			}
			else if (testSiteName == "개발서버")
			{ 
				testSiteName = "고양"; 
			}

			var result = await UtilMap.GetAddressFromLatLonAsync(gisY, gisX, testSiteName, ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList);

			string modResult = result.address;

			if (result.ok)
			{
				bool isMatch = result.sim;
				bool isMatchOverride = result.ismatchoverride;
				this.AddressByMod = gisSuyAddr1;
				this.AddressByModOld = gisSuyAddr2;

				this.LatByMod = gisY;
				this.LonByMod = gisX;

				if (isMatch)
				{
					this.HasErrorByBorderCross = false;
					this.MapVM.Title = null;

					if (isMatchOverride)
					{
						var isMatchOverrideLog = $"isMatchOverride: {ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList.AggregatedPrint(true, ",")}";
						LogUtil.AddLog(isMatchOverrideLog);
						BeginInvoke(() =>
						{
							Overlay.ToastAsync(isMatchOverrideLog);
						});
					}
				}
				else
				{
					this.HasErrorByBorderCross = true;
					this.MapVM.Title = $"위치를 조정하세요";

					errorLog = $"선택한 위치는 행정구역({testSiteName})을 벗어납니다." +
						$"다시 선택해 주세요.\r\n- 조회결과:{modResult}";

					LogUtil.AddLog(errorLog, LogType.ERROR);
					BeginInvoke(() =>
					{
						Overlay.ToastAsync(errorLog, NotiLevel.IMPORTANT);
					});
				}
			}
			else
			{
				errorLog = $"위치 조회 실패!\r\n- {modResult}";
				LogUtil.AddLog(errorLog, LogType.ERROR);
				BeginInvoke(() =>
				{
					Overlay.ToastAsync(errorLog, NotiLevel.IMPORTANT);
				});
			}
		}

		/// <summary>
		/// 수용가 이력조회
		/// </summary>
		/// <param name="selectedFileGroupKey"></param>
		/// <param name="attatchedFilesVM"></param>
		/// <param name="selectedFileItem"></param>
		/// <returns></returns>
		private async Task OnShowAttatchedFiles(string selectedFileGroupKey, FileItemsViewModel attatchedFilesVM, FileInfoViewModel selectedFileItem)
		{
			try
			{
				LogUtil.AddLog(" (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")");

				string errorLog = null;

				await this.RunActionInProgressAsync(
					async (statusKey) =>
					{
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
						statusKey?.Report($"{Res.common_Begin}");

						// 이력 조회
						var result = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(SuyonggaMaintenanceImgSearchType.FILE_GROUP_KEY, selectedFileGroupKey);

						var runResult = result.QueryResult;

						if (runResult.IsSuccess == true)
						{
							if (result.ResultData is SuyonggaMaintenanceImageResultDtoViewModel suyonggaMaintenanceImage)
							{
								var stOnly = suyonggaMaintenanceImage.HistoryBySuyonggaMaintenance;
								var thumbnailList = suyonggaMaintenanceImage.HistoryBySuyonggaMaintenanceThumbnailList;
								var fileList = suyonggaMaintenanceImage.HistoryBySuyonggaMaintenanceImageList;

								var thumbCount = thumbnailList is not null ? thumbnailList.Count() : 0;
								var fileCount = fileList is not null ? fileList.Count() : 0;

								LogUtil.AddLog($"thumbCount={thumbCount} / fileCount={fileCount}");

								attatchedFilesVM.FileRawDataList.Clear();
								attatchedFilesVM.MaxFileItemsCapacity = fileCount;
								if (!fileList.IsNullOrEmpty())
								{
									var clone = new List<FileInfoViewModel>();
									foreach (var item in fileList)
									{
										clone.Add(item.DeepCopy());
									}
									attatchedFilesVM.FileRawDataList.AddRange(clone);
								}

								selectedFileItem = attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedFileItem.FileKey);

							}
							else
							{
								errorLog = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
							}
						}
						else
						{
							errorLog = result.ErrorLog;
							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
							}
							else
							{
								errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
							}
						}

						statusKey?.Report($"{Res.common_End}");

					}, Res.common_OnCheckLog, null, true);

				// The caller, OnShowAttatchedFiles(object), logs and shows LogStr and then keeps the
				// viewer closed; a fetch that succeeds clears it.
				LogStr = errorLog;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}


	}
}
