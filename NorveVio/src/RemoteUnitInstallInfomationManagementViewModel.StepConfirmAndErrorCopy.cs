using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;

namespace NorveVio
{
	/// <summary>
	/// 단말기설치정보  
	/// </summary>
	public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
	{
		/// <summary>
		/// 단말기 설치현황 쿼리
		/// </summary>
		private async Task QueryAsync(IProgress<string>? progress, string suyPkMain)
		{
			LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

			progress?.Report($"{Res.common_Query}: {Res.common_Begin}");

			var queryResult = await this.MainVM.DataQueryInstallCompletionInfoManagement(suyPkMain, false);

			var runResult = queryResult.QueryResult;

			if (runResult.IsSuccess == true)
			{
				this.InstallCompleteInfomationManagementInfo = queryResult.ResultData;

				#region 지도에 시설물 marker 추가하기

				if (!this.HasErrorByLonLat)
				{
					this.MapVM?.MapMoveCommand?.Execute((this.LatByMod!.Value, this.LonByMod!.Value));
					this.MapVM?.LocationAddMarker(this.LatByMod!.Value, this.LonByMod!.Value);
				}

				#endregion

				#region 행정구역 체크

				if (this.InstallCompleteInfomationManagementInfo?.RemoteUnitInstallResultInfo is not null &&
					!this.HasErrorByLonLat)
				{
					var customerSiteGroupName = this.MainVM.CustomerSiteGroupName;
					if (customerSiteGroupName == "시연") { customerSiteGroupName = "부천"; }
					else if (customerSiteGroupName == "개발서버") { customerSiteGroupName = "고양"; }

					var (isSuccess, msg, _, _, isMatchContains, isMatchOverride) = await AlraVio.UtilMap.GetAddressFromLatLonAsync(
						this.LatByMod!.Value, this.LonByMod!.Value, customerSiteGroupName, ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList);

					if (isSuccess == true)
					{
						if (isMatchContains == true)
						{
							this.HasErrorByBorderCross = false;

							if (isMatchOverride == true)
							{
								var isMatchOverrideLog = $"isMatchOverride: {ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList.AggregatedPrint(true, ",", 1)}";
								LogUtil.AddLog(isMatchOverrideLog);
								this.BeginInvoke(() => { this.Overlay.ToastAsync(isMatchOverrideLog); });
							}
						}
						else
						{
							this.HasErrorByBorderCross = true;

							this.LogStr = $"선택한 위치는 행정구역({customerSiteGroupName})을 벗어납니다.다시 선택해 주세요.\r\n- 조회결과:{msg}";
							LogUtil.AddLog(this.LogStr, LogType.ERROR);
						}
					}
					else
					{
						this.LogStr = $"위치 조회 실패!\r\n- {msg}";
						LogUtil.AddLog(this.LogStr, LogType.ERROR);
					}
				}
				#endregion
			}
			else
			{
				this.LogStr = $"{queryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
				LogUtil.AddLog(this.LogStr, LogType.ERROR);
				this.InstallCompleteInfomationManagementInfo = null;
			}

			progress?.Report($"{Res.common_Query}: {Res.common_End}");
		}

		/// <summary>
		/// 확인후 그대로 진행 여부 (1단계)
		/// </summary>
		private async void OnConfirmAndProceedStep1(object? obj)
		{
			try
			{
				if (CanConfirmAndProceedStep1(obj) == true)
				{
					LogUtil.AddLog($"확인후 그대로 진행: 1단계: obj={obj}");

					if (this.IsSearchSuccess == null ||
						this.HasErrorByKeyword ||
						this.HasErrorByUnregisteredRemoteUnit ||
						this.HasErrorByRemoteUnitAlreadyUsed ||
						this.HasErrorByEtcAsStep1)
					{
						var msg = $"확인 후 그대로 진행 불가(1단계)";
						if (this.IsSearchSuccess == null) { msg += $"\r\n- 단말기 검색 미완료(검색 혹은 기존 단말기 사용 필요)"; }
						if (this.HasErrorByKeyword) { msg += "\r\n- 검색 키워드 오류"; }
						if (this.HasErrorByUnregisteredRemoteUnit) { msg += "\r\n- 미등록 단말기"; }
						if (this.HasErrorByRemoteUnitAlreadyUsed) { msg += "\r\n- 다른 수용가에서 사용중인 단말기"; }
						if (this.HasErrorByEtcAsStep1) { msg += "\r\n- 기타 오류"; }

						LogUtil.AddLog(msg);

						this.Overlay.ToastAsync(msg, NotiLevel.IMPORTANT);
					}
					else
					{
						this.HasErrorByRemoteUnitTypeMismatch = false;
						this.DisplayTypeMisMatch = MisMatchType.미체크;
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 확인후 그대로 진행 여부 (2단계)
		/// </summary>
		private async void OnConfirmAndProceedStep2(object? obj)
		{
			try
			{
				if (CanConfirmAndProceedStep2(obj) == true)
				{
					LogUtil.AddLog($"확인후 그대로 진행: 2단계: obj={obj}");

					if (this.IsStep2QuerySuccess == false ||
						this.HasErrorByCommTestReceiveFailed ||
						this.HasErrorByEtcAsStep2 ||
						this.HasErrorByReceiveTime ||
						this.HasErrorByMeteringResetTime ||
						this.HasErrorByNoMeteringData ||
						this.HasErrorByManualMeterValue)
					{
						var msg = $"확인 후 그대로 진행 불가(2단계)";
						if (this.IsStep2QuerySuccess == false) { msg += $"\r\n- 통신시험 미완료"; }
						if (this.HasErrorByCommTestReceiveFailed) { msg += "\r\n- 수신 실패 오류"; }
						if (this.HasErrorByEtcAsStep2) { msg += "\r\n- 기타 오류"; }
						if (this.HasErrorByReceiveTime) { msg += "\r\n- 서버 수신시간 이상(12시간초과)"; }
						if (this.HasErrorByMeteringResetTime) { msg += "\r\n- 검침/리셋 시간 이상(1시간초과)"; }
						if (this.HasErrorByNoMeteringData) { msg += "\r\n- 검침데이터 없음"; }
						if (this.HasErrorByManualMeterValue) { msg += "\r\n- 현장지침 미입력"; }

						LogUtil.AddLog(msg);

						this.Overlay.ToastAsync(msg, NotiLevel.IMPORTANT);
					}
					else
					{
						this.HasErrorByThingNumberMismatch = false;
						this.MeterSerialNoMisMatch = MisMatchType.미체크;
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 오류정보 복사 (1단계)
		/// </summary>
		private async void OnErrorViewCopyStep1(object? obj)
		{
			try
			{
				if (CanErrorViewCopyStep1(obj) == true)
				{
					LogUtil.AddLog($"오류보기/복사: 1단계: obj={obj}");

					if (this.RunResultAsStep1 is not null && this.RunResultAsStep1.IsSuccess == false && string.IsNullOrWhiteSpace(this.RunResultAsStep1.Reason) == false)
					{
						UtilUI.SetClipboardText(this.RunResultAsStep1.Reason);
						DialogManager.DisplayMessage(this.Overlay, $"오류 정보\r\n -{this.RunResultAsStep1.Reason}");
					}
					else
					{
						DialogManager.Alert(this.Overlay, "오류 정보가 없습니다!");
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 오류정보 복사 (2단계)
		/// </summary>
		private async void OnErrorViewCopyStep2(object? obj)
		{
			try
			{
				if (CanErrorViewCopyStep2(obj) == true)
				{
					LogUtil.AddLog($"오류보기/복사: 2단계: obj={obj}");

					if (this.RunResultAsStep2 is not null && this.RunResultAsStep2.IsSuccess == true)
					{
						if (this.RmUnitTestResultDetail is not null)
						{
							UtilUI.SetClipboardText(this.RmUnitTestResultDetailDisplay);
							this.Overlay.ToastAsync($"[오류 정보]\r\n{this.RmUnitTestResultDetailDisplay}\r\n-------------------\r\n오류 내용이 클립보드에 복사되었습니다. Ctrl+V로 오류 내용을 붙여넣을 수 있습니다.");
						}
						else
						{
							this.Overlay.ToastAsync("오류 정보가 없습니다!");
						}
					}
					else
					{
						this.Overlay.ToastAsync("오류 정보가 없습니다!");
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 설치보류 단말기 사용 취소
		/// </summary>
		private async void OnIgnoreInstallOnHoldRemoteUnit(object? obj)
		{
			try
			{
				if (CanIgnoreInstallOnHoldRemoteUnit(obj) == true)
				{
					LogUtil.AddLog($"설치보류 단말기 사용 취소: 1단계: obj={obj}");

					this.HasInstalledRemoteUnitByHold = false;
					this.UseInstalledRemoteUnit = false;
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
	}
}
