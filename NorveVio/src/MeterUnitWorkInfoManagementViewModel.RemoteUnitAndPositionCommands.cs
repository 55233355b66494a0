/*
 * Four command handlers for the remote-unit and position steps of a dialog view model. Each one
 * checks its matching Can… guard, writes a step-tagged log line and catches every exception,
 * logging its type, message and stack trace as an error. The existing-unit handler marks step 1 as
 * succeeded. The on-hold-unit handler drives RemoteUnitSearchVM to search by UUID/IMEI.
 */
using System;
using System.Dynamic;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using LanvoRix;
using EldaVio;
using DorleZo;
using FenteTro;

namespace NorveVio
{
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        async void OnUseBeforeRemoteUnit(object? obj)
        {
            try
            {
                // If the guard fails, the handler returns without logging and leaves
                // IsStep1Success unchanged.
                if (!CanUseBeforeRemoteUnit(obj))
                {
                    return;
                }

                LogUtil.AddLog($"기존 단말기 사용: 1단계: {nameof(obj)}={obj}");

                IsStep1Success = true;
            }
            catch (Exception ex)
            {
                // No await occurs in the body, so the handler runs synchronously, and this catch
                // stops exceptions from escaping the async void method.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        async void OnUseInstallOnHoldRemoteUnit(object? obj)
        {
            try
            {
                if (!CanUseInstallOnHoldRemoteUnit(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치보류 단말기 사용: 1단계: {nameof(obj)}={obj}");

                // The type is set before the keyword and the search runs last, so the search uses
                // UUID/IMEI mode.
                RemoteUnitSearchVM.SelectedRemoteUnitTypeItem = RmUnitSearchType.UUID_IMEI;
                // If RemoteUnitInfo is null, the keyword becomes null.
                RemoteUnitSearchVM.SearchKeyword = SelectedSuyongga.RemoteUnitInfo?.ImeiUuid;
                // If SearchCommand is null, no search runs and no error is raised.
                RemoteUnitSearchVM.SearchCommand?.Execute(null);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        async void OnSearchAddress(object? obj)
        {
            try
            {
                if (!CanSearchAddress(obj))
                {
                    return;
                }

                LogUtil.AddLog($"주소검색: 3단계: {nameof(obj)}={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        async void OnSavePosition(object? obj)
        {
            try
            {
                if (!CanSavePosition(obj))
                {
                    return;
                }

                LogUtil.AddLog($"위치저장: 3단계: {nameof(obj)}={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
    }
}
