/*
 * Handles two commands of the main view model, each of which checks its guard first and returns
 * silently when the guard fails. The help-query command only writes a debug log entry. The link
 * command passes its argument to Util.OpenUrl: a string is used as given, and a FileInfo or
 * DirectoryInfo by its full path. Any exception is logged with its type, message and stack trace
 * rather than rethrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Windows;
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using AlraVio;
using DorleZo;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region 외부창고_계열

        #region 실행_명령

        private async void OnExcuteKakaoTalkQueryCommand(object obj)
        {
            if (!CanExcuteKakaoTalkQueryCommand(obj)) return;
            try
            {
                // The handler does nothing else after its guard passes: it writes this debug entry
                // and returns.
                LogUtil.AddLog("카카오톡 문의 버튼 클릭", LogType.DEBUG, LogSrcType.PC, true);
            }
            catch (Exception ddd)
            {
                LogUtil.AddLog($"{ddd.GetType()}\r\n{ddd.Message}\r\n{ddd.StackTrace}", LogType.ERROR, LogSrcType.PC,
                    true, "OnExcuteKakaoTalkQueryCommand");
            }
        }

        #endregion

        #region 명령수행_조건

        // CanExcuteKakaoTalkQueryCommand(): the copy built is in ViewModelMain.MenuCommands.cs

        #endregion

        #region 링크_명령

        private async void OnOpenLink(object obj)
        {
            if (!CanOpenLink(obj)) return;
            try
            {
                LogUtil.AddLog($"OnOpenLink Start: target={obj}", LogType.DEBUG, LogSrcType.PC, true);
                // This null check runs after CanOpenLink has accepted obj, and logs a distinct
                // message before returning.
                if (obj == null)
                {
                    LogUtil.AddLog("obj is NULL", LogType.DEBUG, LogSrcType.PC, true);
                    return;
                }

                // The type is tested in this order; an argument of any other type matches no
                // branch and returns without opening anything or logging.
                if (obj is string url) Util.OpenUrl(url);
                else if (obj is FileInfo fi) Util.OpenUrl(fi.FullName);
                else if (obj is DirectoryInfo di) Util.OpenUrl(di.FullName);
            }
            catch (Exception ddd)
            {
                // The last argument tags the entry with the handler's name so it can be told apart
                // from the other commands' error entries.
                LogUtil.AddLog($"{ddd.GetType()}\r\n{ddd.Message}\r\n{ddd.StackTrace}", LogType.ERROR, LogSrcType.PC,
                    true, "OnOpenLink");
            }
        }

        #endregion

        #region 명령수행_조건

        // CanOpenLink(): the copy built is in ViewModelMain.MenuCommands.cs

        #endregion

        #endregion
    }
}
