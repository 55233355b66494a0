using System;
using System.Collections.Generic;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;

namespace NorveVio;

public partial class CancelRegisteredSuyonggaManagementByProjectViewModel : DialogViewModel
{
    /// <summary>
    /// 메모 등록 처리
    /// </summary>
    private async void OnRegisterMemo(object? obj)
    {
        try
        {
            // The command's own guard is checked again here, since the handler can be invoked
            // directly; when it fails, nothing is logged or changed.
            if (!CanRegisterMemo(obj))
            {
                return;
            }

            LogUtil.AddLog($"메모등록: obj={ obj }");

            // 선택된 설비가 없는 경우
            if (obj is not IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems)
            {
                // The toast task is not awaited, so the handler returns at once without waiting
                // for the message to close.
                Overlay.ToastAsync(Res.common_NoSelectedItems);
                return;
            }
        }
        catch (Exception exception)
        {
            // Exceptions are logged rather than rethrown: this is an async void handler, so an
            // escaping exception would reach the dispatcher.
            LogUtil.AddLog($"{exception.GetType()}\r\n{exception.Message}\r\n{exception.StackTrace}",
                LogType.ERROR);
        }
    }

    /// <summary>
    /// 저장 대상 클리어
    /// </summary>
    private async void OnTargetClear(object? obj)
    {
        // Every step below runs inside one try, so a throw in an earlier step leaves the later
        // state uncleared.
        try
        {
            if (!CanTargetClear(obj))
            {
                return;
            }

            LogUtil.AddLog($"저장 대상 초기화: obj={obj}");

            // 세대별 설치 상황 크기 고정으로 변경
            InstallStatusByProjectRefresh(resetToNormal: true);

            // 업체별 설치 상황 크기 고정으로 변경
            InstallStatusByCompanyRefresh(resetToNormal: true);

            // 체크 전체 해제
            SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);

            // 그리드 선택 객체 리스트 초기화
            SelectedTargetSuyonggaList = null;

            // 저장 대상 초기화
            TargetDataVM = null;
        }
        catch (Exception exception)
        {
            LogUtil.AddLog($"{exception.GetType()}\r\n{exception.Message}\r\n{exception.StackTrace}",
                LogType.ERROR);
        }
    }
}
