/*
 * Resets the step-2 communication test results of the meter unit work dialog. The handler rechecks
 * its guard, logs the request, asks for confirmation on the view model's overlay, and then clears
 * the received data, dates, meter value, result details and the error and skip flags.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using NorveVio.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Text.Json;
using System.Windows;

namespace NorveVio
{
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        private async void OnInitStep2(object? obj)
        {
            try
            {
                // The guard is rechecked here, so a call that bypasses it returns before any log
                // entry or prompt.
                if (!CanInitStep2(obj))
                    return;
                LogUtil.AddLog($"초기화: 2단계: obj={obj}", LogType.INFO, LogSrcType.PC);

                // Nothing is cleared unless the user answers Yes; cancel or any other result leaves
                // every test field as it was.
                var res = DialogManager.Confirm(this.Overlay, "통신시험 조회결과가 초기화됩니다.\r\n" + Res.common_ProceedAsk, null, false, false, false, MessageBoxIconType.INFO);
                LogUtil.AddLog($"확인메시지 결과={res}", LogType.INFO, LogSrcType.PC);
                if (res is DialogReturnType.YES)
                {
                    // 각종 초기화
                    this.IsStep2Success = null;
                    this.IsStep2CommTestDone = false;
                    this.RcvTotalData = null;
                    this.MeteringDate = null;
                    this.ReceiveDate = null;
                    this.TestDate = null;
                    this.MeteringValue = null;
                    this.TestMeterSerialNo = null;
                    // SuyMeterSerialNo is refilled from the work history detail instead of
                    // cleared; it becomes null when SuyonggaTotalInfo or its MeterUnitInfo is
                    // missing.
                    this.SuyMeterSerialNo = this.MeterUnitWorkResultHistoryDetailInfo.SuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber; 
                    this.RmUnitTestResultDetail = null;
                    this.RemoteUnitInstallCommTestResultInfoList = null;
                    this.HasErrorByCommTestReceiveFailed = false;
                    this.HasErrorByCommTestMeterFailed = false;
                    this.HasErrorByThingNumberMismatch = false;
                    this.IsEnvCommTestSkip = false;
                    this.IsEnvCommTestSnSkip = false;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged but not rethrown, because an async void handler has no
                // caller to observe it.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
    }
}
