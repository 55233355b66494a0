/*
 * Handles the main window's menu commands: a throttled overview refresh, a manual shown from a
 * local file or a web link, a screen-capture inquiry, and saving bookmark changes when the
 * function menu popup closes. Most handlers first call their matching CanExcute check and return
 * early if it fails, then log and route a request through Overlay.RequestMenu. Except for the test
 * command, each handler catches every exception and logs its type, message and stack trace as an
 * error rather than rethrowing. Bookmark saving compares the current bookmarked MenuIDs with
 * BookMarkedMenuItemsOld, sends additions and then removals through
 * DataQueryConfigSetMenuFavorites inside RunActionInProgressAsync, and stores the confirmed result
 * as the new baseline.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;

namespace NorveVio
{
    /// <summary>
    /// Main Window
    /// </summary>
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// 데이터 갱신 요청
        /// </summary>
        /// <param name="obj"></param>
        private async Task OnExcuteOverviewDataRefreshCommand(MenuType obj)
        {
            // The whole body sits in try/catch, so a failed refresh is only logged and never
            // propagates out of the awaited command.
            try
            {
                if (!CanExcuteOverviewDataRefreshCommand(obj))
                {
                    return;
                }

                LogUtil.AddLog($"메인화면 종합화면 데이터 갱신: obj={obj}");

                #region <<Actino 데이터 갱신>>

                // Throttle: span is the time since the last refresh that was issued, and spanPivot
                // is the minimum interval in seconds. For example, with an interval of 5 and a
                // last refresh 3 seconds ago, 3s is not greater than 5s, so the request is
                // skipped. Because the test is strictly greater, a gap of exactly 5s is also
                // skipped.
                DateTime timeStampCurrent = DateTime.Now;
                TimeSpan span = timeStampCurrent - _dataRefreshRequestLastTimeStamp;
                TimeSpan spanPivot = TimeSpan.FromSeconds(_dataRefreshRequestMinimumInterval);
                // A refresh needs a selected total menu, whose MenuID is requested again (its
                // overview reloads in place), and the last timestamp starts at UnixEpoch, so the
                // first request passes the UnixEpoch check and loads.
                if (CurrentTotalMenuItem != null && _dataRefreshRequestLastTimeStamp >= DateTime.UnixEpoch)
                {
                    if (span > spanPivot)
                    {
                        await Overlay.RequestMenu(CurrentTotalMenuItem.MenuID);
                        // The timestamp is stored only after RequestMenu completes. If it throws,
                        // the catch logs the error and the old timestamp stays, so the next click
                        // can retry at once.
                        _dataRefreshRequestLastTimeStamp = timeStampCurrent;
                    }
                    else
                    {
                        // Outside debug mode a throttled request is dropped silently, with no log
                        // and no toast.
                        if (IsDebugMode)
                        {
                            LogUtil.AddLog(_dataRefreshRequestLog);
                            Overlay.ToastAsync(_dataRefreshRequestLog, NotiLevel.NORMAL);
                        }
                    }
                }

                #endregion
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n" + $"{exc.Message}\r\n" + $"{exc.StackTrace}", LogType.ERROR);
            }
        }


        #region <<시스템 메시지>>

        /// <summary>
        /// Always true, so the guard in the handler never blocks it.
        /// </summary>
        private bool CanExcuteShowSystemMessagesCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// Only writes a log entry; the parameter is not used.
        /// </summary>
        private void OnExcuteShowSystemMessagesCommand(object obj)
        {
            try
            {
                if (!CanExcuteShowSystemMessagesCommand(obj))
                {
                    return;
                }

                LogUtil.AddLog($"시스템 메시지 목록 전시");
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n" + $"{exc.Message}\r\n" + $"{exc.StackTrace}", LogType.ERROR);
            }
        }

        #endregion


        #region <<테마 변경>>

        private static bool CanExcuteThemeChangeCommand(Uri obj)
        {
            return true;
        }

        /// <summary>
        /// Static and only logs; the Uri argument is checked by a guard that always passes and is
        /// otherwise unused.
        /// </summary>
        private static void OnExcuteThemeChangeCommand(Uri obj)
        {
            try
            {
                if (!CanExcuteThemeChangeCommand(obj))
                {
                    return;
                }

                LogUtil.AddLog($"테마 변경");
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n" + $"{exc.Message}\r\n" + $"{exc.StackTrace}", LogType.ERROR);
            }
        }
        #endregion



        #region <<메뉴팝업 숨김>>

        /// <summary>
        /// This is an async void handler, so nothing can observe an exception once it has awaited.
        /// The outer try/catch is the only place such errors are handled. It acts only on
        /// FunctionMenuViewModel arguments, and only when the popup has closed.
        /// </summary>
        private async void OnMenuPopupVisibleChanged(object obj)
        {
            try
            {
                LogUtil.AddLog($"메뉴팝업 숨김: obj={obj}");
                if (obj is not FunctionMenuViewModel functionMenuVM)
                {
                    return;
                }

                // While the popup is open nothing is saved. Bookmark edits made in the popup are
                // written once, when IsMenuOpen turns false.
                if (functionMenuVM.IsMenuOpen)
                {
                    Console.WriteLine(functionMenuVM.IsMenuOpen);
                    return;
                }




                // One timestamp is shared by every DTO built in this save, for both additions and
                // removals.
                DateTime timeStampCurrent = DateTime.Now;
                UserItemInfo userInfo = AppConfig.UserInfo;

                #region <<즐겨찾기 추가 및 삭제 목록 생성>>

                // This is a deferred LINQ query over BookMarkedMenuItems. It is re-enumerated by
                // each IsNullOrEmpty, ToList and Except call below.
                var menuBookMarkTypes = functionMenuVM.BookMarkedMenuItems.Select(i => i.MenuID);
                var menuBookMarkTypesOld = functionMenuVM.BookMarkedMenuItemsOld;

                // If both the current and the previous lists are empty, there is nothing to add or
                // remove and the handler ends.
                if (!menuBookMarkTypes.IsNullOrEmpty() || !menuBookMarkTypesOld.IsNullOrEmpty())
                {
                    bool isAdd = true;
                    List<MenuUserFavoritesDtoViewModel> menuBookMarkListAdd = [];
                    List<MenuUserFavoritesDtoViewModel> menuBookMarkListRemove = [];
                    IEnumerable<MenuType> menuBookMarkTypesToAdd = null;
                    IEnumerable<MenuType> menuBookMarkTypesToRemove = null;
                    // There are three cases. With no previous list, everything current is added.
                    // With no current list, everything previous is removed. Otherwise the two
                    // lists are compared both ways.
                    if (menuBookMarkTypesOld.IsNullOrEmpty())
                    {
                        // '추가'만
                        isAdd = true;
                        menuBookMarkTypesToAdd = menuBookMarkTypes.ToList();
                    }
                    else if (menuBookMarkTypes.IsNullOrEmpty())
                    {
                        // '삭제'만
                        isAdd = false;
                        menuBookMarkTypesToRemove = menuBookMarkTypesOld.ToList();
                    }
                    else
                    {
                        // Unchanged bookmarks end the handler here, so no query and no progress UI
                        // runs.
                        if (menuBookMarkTypes.IsEnumerableEqual(menuBookMarkTypesOld))
                        {
                            return;
                        }

                        // Example: current {A,B,C} and old {B,D} give additions {A,C} and removals
                        // {D}. Except also drops duplicate IDs.
                        menuBookMarkTypesToAdd = menuBookMarkTypes.Except(menuBookMarkTypesOld).ToList();
                        menuBookMarkTypesToRemove = menuBookMarkTypesOld.Except(menuBookMarkTypes).ToList();
                    }

                    if (!menuBookMarkTypesToAdd.IsNullOrEmpty())
                    {
                        foreach (var menuType in menuBookMarkTypesToAdd)
                        {
                            // Additions and removals are built the same way from the user's
                            // UserSeqId and the MenuType. Only the isAdd flag passed to the query
                            // tells them apart.
                            var v = new MenuUserFavoritesDtoViewModel(null)
                            {
                                UserSeqId = userInfo.UserSeqId,
                                MenuType = menuType,
                            };
                            v.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, timeStampCurrent, userInfo);
                            menuBookMarkListAdd.Add(v);
                        }
                    }
                    if (!menuBookMarkTypesToRemove.IsNullOrEmpty())
                    {
                        foreach (var menutype in menuBookMarkTypesToRemove)
                        {
                            var v = new MenuUserFavoritesDtoViewModel(null)
                            {
                                UserSeqId = userInfo.UserSeqId,
                                MenuType = menutype,
                            };
                            v.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, timeStampCurrent, userInfo);
                            menuBookMarkListRemove.Add(v);
                        }
                    }

                    #endregion


                    #region <<즐겨찾기 저장: INSERT/DELETE => Actual Run>>


                    // Captured by the lambda below and read after RunActionInProgressAsync
                    // returns, so the alert is shown after the progress UI has finished.
                    string errorLog = null;

                    // finalList starts as a copy of the old baseline. Confirmed additions are
                    // appended and confirmed removals are taken out, so failed items are left out
                    // of the new baseline. A failed addition therefore stays in the current list
                    // but not in the baseline, and the next close sends it again.
                    List<MenuType> finalList = [];
                    finalList.AddRange(functionMenuVM.BookMarkedMenuItemsOld ?? Enumerable.Empty<MenuType>());
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        #region <<즐겨찾기 추가>>

                        if (!menuBookMarkListAdd.IsNullOrEmpty())
                        {
                            // Set explicitly because the outer isAdd may have been left false by
                            // the "remove only" case.
                            isAdd = true;

                            var queryResult = await DataQueryConfigSetMenuFavorites(menuBookMarkListAdd, isAdd, SetType.UPDATE, true);
                            var runResult = queryResult.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                var successList = queryResult.ResultData.SuccessList;
                                var failList = queryResult.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // A partial failure replaces any earlier errorLog text. If the
                                // removal block below also fails, its message replaces this one,
                                // so only the last message reaches the alert.
                                if (failList.Any())
                                {
                                    errorLog = $"즐겨찾기 일부 저장 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }
                                var successIDs = successList?.Select(i => i.MenuType).ToList();

                                var lst = successIDs ?? Enumerable.Empty<MenuType>();
                                if (!lst.IsNullOrEmpty())
                                {
                                    // Example continued: old {B,D} plus confirmed additions {A,C}
                                    // gives {B,D,A,C}.
                                    finalList.AddRange(lst);
                                }
                            }
                            else
                            {
                                errorLog = "즐겨찾기 저장 실패(추가)!\r\n";
                                errorLog += queryResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                            }
                        }
                        #endregion


                        #region <<즐겨찾기 제거>>

                        if (!menuBookMarkListRemove.IsNullOrEmpty())
                        {
                            // Set to false so this call is sent as a removal whatever value the
                            // addition block left.
                            isAdd = false;

                            var queryResult = await DataQueryConfigSetMenuFavorites(menuBookMarkListRemove, isAdd, SetType.UPDATE, true);
                            var runResult = queryResult.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                var successList = queryResult.ResultData.SuccessList;
                                var failList = queryResult.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                if (failList.Any())
                                {
                                    errorLog = $"즐겨찾기 일부 저장 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }
                                var successIDs = successList?.Select(i => i.MenuType).ToList();

                                var lst = successIDs ?? Enumerable.Empty<MenuType>();
                                if (!lst.IsNullOrEmpty())
                                {
                                    foreach (var id in lst)
                                    {
                                        // List.Remove takes out only the first matching entry.
                                        // Continuing the example, removing D gives {B,A,C}.
                                        finalList.Remove(id);
                                    }
                                }
                            }
                            else
                            {
                                errorLog = "즐겨찾기 저장 실패(삭제)!\r\n";
                                errorLog += queryResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                            }
                        }
                        #endregion



                        // The baseline is replaced only here, after both queries. If an exception
                        // escapes the lambda earlier, the old baseline is kept and the next close
                        // compares against it again.
                        functionMenuVM.BookMarkedMenuItemsOld = finalList;

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery, true, false, false, true);

                    // A single alert is shown, after the progress action has completed, and only
                    // if some step recorded an error.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                    }
                    #endregion
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n" + $"{exc.Message}\r\n" + $"{exc.StackTrace}", LogType.ERROR);
            }
        }

        #endregion








        #region <<매뉴얼 조회 - PDF>>


        /// <summary>
        /// The relative path is resolved against the process's current directory. If the file is
        /// missing, each evaluation logs an error and disables the command.
        /// </summary>
        private bool CanExcuteShowManualCommand(object obj)
        {
            const string localPath = ".\\Assets\\Manuals\\manual.xps";
            if (!File.Exists(localPath))
            {
                LogUtil.AddLog(Res.common_ManualFileNotFound + $": {localPath}", LogType.ERROR);
                return false;
            }
            return true;
        }

        private void OnExcuteShowManualCommand(object obj)
        {
            try
            {
                if (!CanExcuteShowManualCommand(obj))
                {
                    return;
                }

                // This request is not awaited. An exception raised after it first yields therefore
                // never reaches this catch.
                Overlay.RequestMenu(MenuType.MANUAL, null, false, null, MenuType.NONE, null);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n" + $"{exc.Message}\r\n" + $"{exc.StackTrace}", LogType.ERROR);
            }
        }


        #endregion



        #region <<매뉴얼 조회 - WEB>>

        private bool CanExcuteShowManualByWebCommand(object obj)
        {
            // Both the PC and the mobile configuration must exist and have their link enabled,
            // even though only one link is opened. Until both are set, the command stays disabled.
            if (TotalManualConfigByPc == null || !TotalManualConfigByPc.IsManualLinkEnabled || TotalManualConfigByMobile == null || !TotalManualConfigByMobile.IsManualLinkEnabled)
            {
                return false;
            }

            // The parameter must be a bool; any other type, including null, disables the command.
            if (obj is bool flag)
            {
                return true;
            }

            return false;
        }

        private void OnExcuteShowManualByWebCommand(object obj)
        {
            try
            {
                if (!CanExcuteShowManualByWebCommand(obj))
                {
                    return;
                }

                string uriPath = null;
                if (obj is bool isPcVersion)
                {
                    // true selects the PC manual link and false the mobile one. A blank URL ends
                    // the handler with an error log and a toast.
                    uriPath = isPcVersion ? TotalManualConfigByPc.ManualLinkUrl : TotalManualConfigByMobile.ManualLinkUrl;
                    if (string.IsNullOrWhiteSpace(uriPath))
                    {
                        LogUtil.AddLog("WebManual url is NULL: ", LogType.ERROR);
                        Overlay.ToastAsync("WebManual url is NULL", NotiLevel.NORMAL);
                        return;
                    }
                }

                // The chosen URL is passed as the last argument of the menu request.
                Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, uriPath);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n" + $"{exc.Message}\r\n" + $"{exc.StackTrace}", LogType.ERROR);
            }
        }

        #endregion








        #region <<Open Link>>


        /// <summary>
        /// Rejects null and blank strings. Any other non-null object, including non-string values,
        /// is accepted.
        /// </summary>
        private bool CanOpenLink(object obj)
        {
            if (obj == null || obj is string p && string.IsNullOrWhiteSpace(p))
            {
                return false;
            }
            return true;
        }

        #endregion



        #region <<화면 캡쳐 후 이상 상황 문의>>

        private bool CanExcuteCaptureQueryCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// An async void command handler, so the try/catch is the only place an error here is
        /// caught.
        /// </summary>
        private async void OnExcuteCaptureQueryCommand(object obj)
        {
            try
            {
                if (!CanExcuteCaptureQueryCommand(obj))
                {
                    return;
                }

                LogUtil.AddLog($"캡쳐 문의 버튼 클릭");

                // The screen is captured before the menu request, so the image shows the screen as
                // it was when the button was clicked.
                BitmapSource bitmapSource = UtilUI.ScreenCapture();

                // The captured bitmap goes to the capture menu as its last argument.
                await Overlay.RequestMenu(MenuType.화면캡쳐, null, false, null, MenuType.NONE, bitmapSource);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n" + $"{exc.Message}\r\n" + $"{exc.StackTrace}", LogType.ERROR);
            }
        }
        #endregion



        #region <<카카오톡 상담>>

        private bool CanExcuteKakaoTalkQueryCommand(object obj)
        {
            // Always true, so the command is never disabled.
            return true;
        }

        #endregion






        #region <<테스트>>


        private bool CanExcuteTestCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// Logs display-attribute text for two sample enum values, writes the open window count,
        /// and raises 30 toasts through both the view model and Overlay. There is no try/catch, so
        /// any exception here propagates.
        /// </summary>
        private void OnExcuteTestCommand(object obj)
        {
            var xxx1 = DisplayAttributeSampleType.BBB;
            var xxx2 = DisplayAttributeSampleType.CCC;

            var str1 = xxx1.GetDisplayAttributeInfo(DisplayAttrType.NAME);
            var str2 = xxx1.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);
            var str3 = xxx1.GetDisplayAttributeInfo(DisplayAttrType.PROMPT);
            var str4 = xxx1.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME);
            LogUtil.AddLog($"111) {str1} / {str2} / {str3} / {str4}");

            str1 = xxx2.GetDisplayAttributeInfo(DisplayAttrType.NAME);
            str2 = xxx2.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);
            str3 = xxx2.GetDisplayAttributeInfo(DisplayAttrType.PROMPT);
            str4 = xxx2.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME);
            LogUtil.AddLog($"222) {str1} / {str2} / {str3} / {str4}");

            Console.WriteLine($"aWnd Ret = {Application.Current.Windows.Count}");
            for (int i = 0; i < 30; i++)
            {
                ToastAsync($"ToastAsync Test ---> {i}", NotiLevel.NORMAL);
                // Overlay is null-checked here, while the view model's own ToastAsync call above
                // is always made.
                Overlay?.ToastAsync($"Overlay.ToastAsync Test ---> {i}", NotiLevel.NORMAL);
            }
        }

        #endregion






        public event EventHandler<WindowRequestEventArgs> WindowRequested;
        /// <summary>
        /// If no handler is subscribed, the null-conditional invoke does nothing. The sender is
        /// always this view model.
        /// </summary>
        protected void OnWindowRequested(WindowRequestEventArgs e)
        {
            WindowRequested?.Invoke(this, e);
        }






        #region <<초기화>>

        /// <summary>
        /// The base initialization runs first. After it, CreateCommonViewModels runs before
        /// CreateManualConfigInfo.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

            CreateCommonViewModels();
            CreateManualConfigInfo();
        }
        #endregion
    }
}
