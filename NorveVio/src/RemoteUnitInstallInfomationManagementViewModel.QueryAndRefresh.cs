/*
 * Holds the teardown, loading, save-mode and photo-slot logic of the remote unit install dialog.
 * QueryAsync checks the load parameter and runs the detailed query inside a progress wrapper.
 * RefreshSelectedSuyongga pushes the chosen consumer record into both sub panels and sets
 * BuildStatusNow. RefreshSaveType combines BuildStatusNow, MngTypeByLoad, the step success flags
 * and the old and new remote unit keys into the save mode kept in MngTypeBySave.
 * InitAttatchedFilesVM rebuilds the photo list and hooks its DataChanged event, whose handler
 * keeps the HasErrorByPhoto flags in step with filled slots. Dispose undoes the subscriptions and
 * releases child view models.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using Directory = System.IO.Directory;
using File = System.IO.File;
using Path = System.IO.Path;

namespace NorveVio
{
    public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// Skips its own cleanup when disposedValue is already true, and releases managed objects
        /// only when disposing is true; base.Dispose runs on every path, so the base type still
        /// gets its cleanup even when this class does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Removing a weak handler needs the same source, event name and handler used
                    // when it was added, so this must run while RemoteUnitSearchVM is still set;
                    // it is disposed and nulled further down.
                    WeakEventManager<RemoteUnitSearchViewModel, RunResultEventArgs>.RemoveHandler(RemoteUnitSearchVM, nameof(RemoteUnitSearchVM.RunCompleted), RunCompleted);
                    WeakEventManager<RemoteUnitSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(RemoteUnitSearchVM, nameof(RemoteUnitSearchVM.DataItemSelected), DataItemSelected);

                    // Runs before MapVM is disposed and nulled near the end, for the same reason
                    // as the search view model handlers above.
                    WeakEventManager<QuarelixMapViewModel, LatLonChangedEventArgs>.RemoveHandler(MapVM, nameof(MapVM.MapClickPointChanged), MapClickPointChanged);
                    // The same cleanup repeats for four picture items, two per sub panel: dispose
                    // every attached file entry, then drop the list. The null-conditional access
                    // skips the block when the sub panel or picture item is missing.
                    if (SubPanelBySuyonggaVM?.RemoteUnitOnSitePictureInfoItemVM is not null)
                    {
                        if (SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty() is false)
                        {
                            // The count is taken once and ElementAtOrDefault returns null past the
                            // end, so null entries are skipped instead of throwing; assigning null
                            // to item clears only the local variable, and the list itself is
                            // dropped after the loop.
                            var cnt = SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.Count();
                            for (int i = 0; i < cnt; i++)
                            {
                                var item = SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
                                if (item is not null)
                                {
                                    item.Dispose();
                                    item = null;
                                }
                            }
                        }

                        // Clearing the list after disposal keeps later code from reaching already
                        // disposed file entries through this picture item.
                        SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                    }
                    // Metering unit pictures of the consumer panel, handled like the remote unit
                    // pictures above.
                    if (SubPanelBySuyonggaVM?.MeteringUnitOnSitePictureInfoItemVM is not null)
                    {
                        if (SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty() is false)
                        {
                            var cnt = SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.Count();
                            for (int i = 0; i < cnt; i++)
                            {
                                var item = SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
                                if (item is not null)
                                {
                                    item.Dispose();
                                    item = null;
                                }
                            }
                        }

                        SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                    }

                    // Same cleanup for the remote unit panel, whose picture items hold their own
                    // file lists.
                    if (SubPanelByRemoteUnitVM?.RemoteUnitOnSitePictureInfoItemVM is not null)
                    {
                        if (SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty() is false)
                        {
                            var cnt = SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.Count();
                            for (int i = 0; i < cnt; i++)
                            {
                                var item = SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
                                if (item is not null)
                                {
                                    item.Dispose();
                                    item = null;
                                }
                            }
                        }

                        SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                    }
                    // Metering unit pictures of the remote unit panel, the last of the four
                    // picture items.
                    if (SubPanelByRemoteUnitVM?.MeteringUnitOnSitePictureInfoItemVM is not null)
                    {
                        if (SubPanelByRemoteUnitVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty() is false)
                        {
                            var cnt = SubPanelByRemoteUnitVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.Count();
                            for (int i = 0; i < cnt; i++)
                            {
                                var item = SubPanelByRemoteUnitVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
                                if (item is not null)
                                {
                                    item.Dispose();
                                    item = null;
                                }
                            }
                        }

                        SubPanelByRemoteUnitVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                    }
                    // Unsubscribing before Dispose means any DataChanged raised during disposal no
                    // longer reaches AttatchedFilesVM_DataChanged, which reads AttatchedFilesVM.
                    if (AttatchedFilesVM is not null)
                    {
                        AttatchedFilesVM.DataChanged -= AttatchedFilesVM_DataChanged;
                        AttatchedFilesVM.Dispose();
                        AttatchedFilesVM = null;
                    }
                    // Disposed only after its weak handlers were removed above, so no handler is
                    // left pointing at a disposed source.
                    RemoteUnitSearchVM?.Dispose();
                    RemoteUnitSearchVM = null;
                    if (MapVM is not null)
                    {
                        MapVM.Dispose();
                        MapVM = null;
                    }

                    // Drops every DataReloadRequestMessageWithTarget<MenuType> registration held
                    // for this instance, so the messenger stops delivering reload requests to a
                    // disposed dialog.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Accepts only a SuyonggaTotalInfoDtoViewModel; problems are gathered in LogStr, then
        /// logged and shown as an alert. The finally block clears LogStr and IsBusy on every path,
        /// including after the early return and after an exception.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                LogStr = null;

                // The as cast yields null for both a null argument and a wrong type, so both end
                // in the mismatch branch; passing the string abc, for example, produces the
                // message loadParam type mismatch: abc.
                var suyonggaTotalInfo = loadParam as SuyonggaTotalInfoDtoViewModel;
                if (suyonggaTotalInfo is not null)
                {
                    string errorLog = null;
                    var suyonggaInfo = suyonggaTotalInfo?.SuyonggaInfo;
                    if (suyonggaInfo is not null)
                    {
                        string suyPkMain = suyonggaInfo.SuyPkMain;
                        // A blank or whitespace-only key is treated like a missing one: no query
                        // runs and the reason goes to LogStr.
                        if (string.IsNullOrWhiteSpace(suyPkMain))
                        {
                            LogStr = "suyonggaInfo.TargetSuyPkMain is NULL";
                        }
                        else
                        {
                            // Exceptions from the inner query are logged here and swallowed, so
                            // they never reach the outer catch and never produce an alert; LogStr
                            // stays blank for this path.
                            await RunActionInProgressAsync(async (progress) =>
                            {
                                try
                                {
                                    // The install record is read through the program's API (QueryAsync(progress, suyPkMain) in RemoteUnitInstallInfomationManagementViewModel.StepConfirmAndErrorCopy.cs).
                                    await QueryAsync(progress, suyPkMain);
                                }
                                catch (Exception ex)
                                {
                                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                                }
                            }, "단말기설치정보(설치완료 정보 관리)", true, false, false, true);
                        }
                    }
                    else
                    {
                        LogStr = "suyonggaInfo is NULL";
                    }
                }
                else
                {
                    // Becomes the whole message when LogStr is blank, otherwise it is appended
                    // under a dashed separator line.
                    var msg = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = msg + "";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{msg}";
                    }
                }

                // Only a non-blank LogStr triggers logging and the alert, so a successful query
                // shows nothing; IsBusy is cleared before the alert is raised.
                if (string.IsNullOrWhiteSpace(LogStr) is false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC, true);
                    DialogManager.Alert(Overlay, LogStr);
                }

                return;
            }
            catch (Exception e)
            {
                // Logs the failure; the finally block below still resets LogStr and IsBusy
                // afterwards.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);

                IsBusy = false;
            }
            finally
            {
                // Resets to an empty string rather than null; both count as blank for the
                // IsNullOrWhiteSpace checks at the next call.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// The values it decides on are read at the start from SelectedSuyongga,
        /// SelectedSuyonggaByRemoteUnitSearch and BuildStatusNow, and the load mode from the
        /// MngTypeByLoad property. The result is stored in MngTypeBySave and returned;
        /// IsRmUnitRecall is set as a side effect.
        /// </summary>
        public RmInstallMngSaveType RefreshSaveType(BuildStatus buildStatus = BuildStatus.NONE, string remoteUnitKeyOld = null, string remoteUnitKeyNew = null, MngType mngTypeByLoad = MngType.NONE)
        {
            // Default result. Every branch that only raises a toast leaves it in place, so
            // combinations reported as unreachable still return and store 설치완료저장.
            var newSaveType = RmInstallMngSaveType.설치완료저장;

            remoteUnitKeyOld = SelectedSuyongga?.RemoteUnitInfo?.RemoteUnitKey;
            remoteUnitKeyNew = SelectedSuyonggaByRemoteUnitSearch?.RemoteUnitInfo?.RemoteUnitKey;

            buildStatus = BuildStatusNow;

            // The 조회 load mode decides the result alone and leaves IsRmUnitRecall untouched; on
            // every other path it is reset to false first.
            if (MngTypeByLoad == MngType.조회)
            {
                newSaveType = RmInstallMngSaveType.설치정보수정;
            }
            else
            {
                // Reset so that IsRmUnitRecall ends up true only when this call finds a changed
                // unit key with a non-blank old key.
                IsRmUnitRecall = false;
                //1단계 단말기 설치 및 최종마무리의 결과물 정상적으로 받은경우
                if (IsStep1Success.HasValue && IsStep1Success == true)
                {
                    //1단계 성공 & 2단계 조사기본정보 등록완료 & 3단계 사진등록완료 & 4단계 맵위치확인 & 5단계 특이사항 작성완료시 >> 저장버튼전환
                    if (IsStep2Success.HasValue && IsStep2Success == true
                        && IsStep3Success && IsStep4Success && IsStep5Success)
                    {
                        //수용가의 설치중/철거중
                        if (buildStatus == BuildStatus.설치가능 || buildStatus == BuildStatus.설치보류)
                        {
                            // For 설치가능 or 설치보류 status, only a 원격단말기_신규설치 load with no unit
                            // installed is accepted; any other combination raises an URGENT toast
                            // and keeps the default.
                            if (MngTypeByLoad == MngType.원격단말기_신규설치 && HasInstalledRemoteUnit == false)
                            {
                                newSaveType = RmInstallMngSaveType.설치완료저장;
                            }
                            else
                            {
                                // ToastAsync is not awaited, so the method carries on at once and
                                // returns the default save type.
                                Overlay.ToastAsync($"저장모드 갱신 오류(진입불가 경로): BuildStatus={buildStatus} / MngTypeByLoad={MngTypeByLoad} / remoteUnitKeyOld={remoteUnitKeyOld} /remoteUnitKeyNew={remoteUnitKeyNew}", NotiLevel.URGENT);
                            }
                        }
                        //수용가의 설치완료/철거완료 경우
                        else if (buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.AS점검)
                        {
                            if (HasInstalledRemoteUnit)
                            {
                                //이전 단말기가 설치된(조회일 때) 120번의 단말기와 동일한 경우(교체가 없었다) >> 수정버튼 설정
                                if (IsStep1Success != null && remoteUnitKeyOld == remoteUnitKeyNew)
                                {
                                    newSaveType = RmInstallMngSaveType.설치정보수정;
                                }
                                //이전 단말기가 설치된(조회일 때) 120번의 단말기와 다른 경우(교체가 있었다) >> 신규버튼 설정
                                else
                                {
                                    newSaveType = RmInstallMngSaveType.설치완료저장;
                                    if (!string.IsNullOrWhiteSpace(remoteUnitKeyOld))
                                    {
                                        IsRmUnitRecall = true;
                                    }
                                }
                            }
                            else
                            {
                                // No unit installed yet under a completed status, so a new
                                // completion save is chosen and no recall is possible.
                                newSaveType = RmInstallMngSaveType.설치완료저장;
                            }
                        }
                        else
                        {
                            Overlay.ToastAsync($"저장모드 갱신 오류(진입불가 경로): BuildStatus={buildStatus} / MngTypeByLoad={MngTypeByLoad} / remoteUnitKeyOld={remoteUnitKeyOld} /remoteUnitKeyNew={remoteUnitKeyNew}", NotiLevel.URGENT);
                        }
                    }
                    //전 단계가 완료되지 않은 경우 >> 보류
                    else
                    {
                        //수용가의 설치중/철거중
                        if (buildStatus == BuildStatus.설치가능 || buildStatus == BuildStatus.설치보류)
                        {
                            // Same acceptance rule as the completed-steps case, but with
                            // unfinished steps the result is 설치보류저장.
                            if (MngTypeByLoad == MngType.원격단말기_신규설치 && HasInstalledRemoteUnit == false)
                            {
                                newSaveType = RmInstallMngSaveType.설치보류저장;
                            }
                            else
                            {
                                Overlay.ToastAsync($"저장모드 갱신 오류(진입불가 경로): BuildStatus={buildStatus} / MngTypeByLoad={MngTypeByLoad} / remoteUnitKeyOld={remoteUnitKeyOld} /remoteUnitKeyNew={remoteUnitKeyNew}", NotiLevel.URGENT);
                            }
                        }
                        //수용가의 설치완료/철거완료 경우
                        else if (buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.AS점검)
                        {
                            if (HasInstalledRemoteUnit)
                            {
                                //이전 단말기가 설치된(조회일 때) 120번의 단말기와 동일한 경우(교체가 없었다)
                                if (IsStep1Success == null || remoteUnitKeyOld == remoteUnitKeyNew)
                                {
                                    newSaveType = RmInstallMngSaveType.AS점검저장;
                                }
                                //이전 단말기가 설치된(조회일 때) 120번의 단말기와 다른 경우(교체가 있었다)
                                else
                                {
                                    newSaveType = RmInstallMngSaveType.AS점검저장;
                                    if (!string.IsNullOrWhiteSpace(remoteUnitKeyOld))
                                    {
                                        IsRmUnitRecall = true;
                                    }
                                }
                            }
                            else
                            {
                                newSaveType = RmInstallMngSaveType.AS점검저장;
                            }
                        }
                        else
                        {
                            Overlay.ToastAsync($"저장모드 갱신 오류(진입불가 경로): BuildStatus={buildStatus} / MngTypeByLoad={MngTypeByLoad} / remoteUnitKeyOld={remoteUnitKeyOld} /remoteUnitKeyNew={remoteUnitKeyNew}", NotiLevel.URGENT);
                        }
                    }
                }
                //1단계 단말기 설치 및 최종마무리의 정보확인 버튼이 클릭되지 않았다면 
                else
                {
                    //수용가의 설치중/철거중
                    if (buildStatus == BuildStatus.설치가능 || buildStatus == BuildStatus.설치보류)
                    {
                        // Reached when IsStep1Success is null or false; the status rules match the
                        // branches above, with the new-install path giving 설치보류저장.
                        if (MngTypeByLoad == MngType.원격단말기_신규설치 && HasInstalledRemoteUnit == false)
                        {
                            newSaveType = RmInstallMngSaveType.설치보류저장;
                        }
                        else
                        {
                            Overlay.ToastAsync($"저장모드 갱신 오류(진입불가 경로): BuildStatus={buildStatus} / MngTypeByLoad={MngTypeByLoad} / remoteUnitKeyOld={remoteUnitKeyOld} /remoteUnitKeyNew={remoteUnitKeyNew}", NotiLevel.URGENT);
                        }
                    }
                    //수용가의 설치완료/철거완료 경우
                    else if (buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.AS점검)
                    {
                        if (HasInstalledRemoteUnit)
                        {
                            //이전 단말기가 설치된(조회일 때) 120번의 단말기와 동일한 경우(교체가 없었다)
                            if (IsStep1Success == null || remoteUnitKeyOld == remoteUnitKeyNew)
                            {
                                newSaveType = RmInstallMngSaveType.AS점검저장;
                            }
                            //이전 단말기가 설치된(조회일 때) 120번의 단말기와 다른 경우(교체가 있었다)
                            else
                            {
                                newSaveType = RmInstallMngSaveType.AS점검저장;
                                if (!string.IsNullOrWhiteSpace(remoteUnitKeyOld))
                                {
                                    IsRmUnitRecall = true;
                                }
                            }
                        }
                        else
                        {
                            newSaveType = RmInstallMngSaveType.AS점검저장;
                        }
                    }
                    else
                    {
                        Overlay.ToastAsync($"저장모드 갱신 오류(진입불가 경로): BuildStatus={buildStatus} / MngTypeByLoad={MngTypeByLoad} / remoteUnitKeyOld={remoteUnitKeyOld} /remoteUnitKeyNew={remoteUnitKeyNew}", NotiLevel.URGENT);
                    }
                }
            }

            // Stored as well as returned, so callers that discard the return value still see the
            // new mode through MngTypeBySave.
            MngTypeBySave = newSaveType;
            return newSaveType;
        }

        /// <summary>
        /// CallerMemberName fills caller with the calling member's name for the log entry. Each
        /// list is copied from MainVM with ToList, and its default selection is the first item, or
        /// null for an empty list, except AsFaultHandleSelected, which always starts empty.
        /// </summary>
        public void Init([CallerMemberName] string caller = "")
        {
            LogUtil.AddLog($"Init Called: caller={caller}", LogType.INFO, LogSrcType.PC, true);

            AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.ToList();
            AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();

            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList.ToList();
            AsFaultHandleSelected = null;

            AbnormalItemList = MainVM.CommonCodeByRemoteUnitRemarkList.ToList();
            AbnormalItemSelect = AbnormalItemList.FirstOrDefault();

            // Holds every value of the IsRmUnitRecall enum, not the bool property of the same
            // name; the default is the first element returned by Enum.GetValues.
            IsRmUnitRecallType = Enum.GetValues<IsRmUnitRecall>();
            SelectedIsRmUnitRecall = IsRmUnitRecallType.FirstOrDefault();

            CommonCodeByRmUnitRecallLocationList = MainVM.CommonCodeByRmUnitRecallLocationList.ToList();
            SelectedCommonCodeByRmUnitRecallLocation = CommonCodeByRmUnitRecallLocationList.FirstOrDefault();
        }

        /// <summary>
        /// Being async void, callers cannot await it, and exceptions from the awaited query are not
        /// returned to them; the panel updates and BuildStatusNow are set only after the query
        /// completes, so code running right after a call still sees the old values. A null record
        /// or blank key returns at once.
        /// </summary>
        private async void RefreshSelectedSuyongga(SuyonggaTotalInfoDtoViewModel? suyonggaTotalInfo = null, bool runQuery = false)
        {
            if (suyonggaTotalInfo == null
            || suyonggaTotalInfo.SuyonggaInfo == null
            || string.IsNullOrWhiteSpace(suyonggaTotalInfo.SuyonggaInfo.SuyPkMain))
            {
                return;
            }

            // The branches choose a search type from which thumbnail history lists are empty, but
            // the assignment after them sets 전체 again, so the query always runs with
            // ProjectSearchType.전체.
            ProjectSearchType _projSearchType = ProjectSearchType.전체;
            bool _isBringSuypkRemote = false;
            if (suyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty() &&
                suyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.IsNullOrEmpty())
            {
                _projSearchType = ProjectSearchType.전체;
            }
            else if (suyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty())
            {
                _projSearchType = ProjectSearchType.계량기사업;
            }
            else if (suyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.IsNullOrEmpty())
            {
                _projSearchType = ProjectSearchType.원격단말기사업;
            }
            _projSearchType = ProjectSearchType.전체;

            // Awaited before the panels are updated, so the subtitle code below reads the
            // thumbnail history lists on suyonggaTotalInfo only after the query has finished.
            await QuerySuyonggaMaintenanceTotalHistoryResult(suyonggaTotalInfo, _projSearchType, _isBringSuypkRemote);

            // Both sub panels receive the same suyonggaTotalInfo instance, so a change made
            // through one panel's record is visible to the other.
            SubPanelBySuyonggaVM.SuyonggaTotalInfo = suyonggaTotalInfo;
            if (SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM is not null)
            {
                if (SubPanelBySuyonggaVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty() is false)
                {
                    // OrderDescending then FirstOrDefault yields the newest SaveTime; with three
                    // thumbnails the subtitle shows the latest of the three in yyyy-MM-dd form. An
                    // empty list clears the subtitle to null instead.
                    var recentSaveTime = SubPanelBySuyonggaVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.Select(i => i.SaveTime).OrderDescending().FirstOrDefault();
                    SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = $"(최근 등록일시: {recentSaveTime.ToString("yyyy-MM-dd")})";
                }
                else
                {
                    SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = null;
                }
            }
            // Metering unit pictures take their date from the separate meter-unit thumbnail list.
            if (SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM is not null)
            {
                if (SubPanelBySuyonggaVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.IsNullOrEmpty() is false)
                {
                    var recentSaveTime = SubPanelBySuyonggaVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.Select(i => i.SaveTime).OrderDescending().FirstOrDefault();
                    SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.SubTitle = $"(최근 등록일시: {recentSaveTime.ToString("yyyy-MM-dd")})";
                }
                else
                {
                    SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.SubTitle = null;
                }
            }

            // The remote unit panel gets the same record, but only its remote unit picture
            // subtitle is refreshed here; its metering picture subtitle is left as it was.
            SubPanelByRemoteUnitVM.SuyonggaTotalInfo = suyonggaTotalInfo;
            if (SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM is not null)
            {
                if (SubPanelByRemoteUnitVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty() is false)
                {
                    var recentSaveTime = SubPanelByRemoteUnitVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.Select(i => i.SaveTime).OrderDescending().FirstOrDefault();
                    SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = $"(최근 등록일시: {recentSaveTime.ToString("yyyy-MM-dd")})";
                }
                else
                {
                    SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = null;
                }
            }

            // A missing ProjectSuyonggaInfo gives BuildStatus.NONE, which RefreshSaveType reports
            // with an URGENT toast unless the load mode is 조회.
            BuildStatusNow = suyonggaTotalInfo.ProjectSuyonggaInfo?.BuildStatus ?? BuildStatus.NONE;
        }

        /// <summary>
        /// asHold false selects work photo mode with the placeHoldersMarkedByRmUnit marks, asHold
        /// true uses the AsHold marks; both modes share placeHoldersByRmUnit. The previous view
        /// model is unhooked before being replaced so its events stop reaching the handler.
        /// </summary>
        private void InitAttatchedFilesVM(bool asHold = false)
        {
            var now = DateTime.Now;
            AsWorkPhotoRegister = !asHold;
            PhotoRegisterTitle = "작업사진 등록";
            string title = "현장설치 사진";

            IEnumerable<string>? placeHolders = placeHoldersByRmUnit;
            IEnumerable<bool>? placeHoldersMarked = null;
            if (AsWorkPhotoRegister)
            {
                placeHoldersMarked = placeHoldersMarkedByRmUnit;
            }
            else
            {
                placeHoldersMarked = placeHoldersMarkedByRmUnitAsHold;
            }

            if (AttatchedFilesVM is not null)
            {
                AttatchedFilesVM.DataChanged -= AttatchedFilesVM_DataChanged;
            }

            // Falls back to false when MainVM or its setting is unavailable.
            var _isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
            AttatchedFilesVM = new FileItemsViewModel(false, true, false, true, 5, placeHolders, placeHoldersMarked, true, null, true, _isFileSizeShrinkDisabled, this)
            {
                Title = title,
                IsTitleVisible = false,
                IsConstraintGuideEnabled = false,
                IsSubActionEnabled = false,
                IsSubAction2Enabled = false,
                IsFileDeleteEnabled = EditMode != EditModeType.VIEW,
                IsFileDownloadEnabled = false,
                IsFileShowEnabled = true,
                FileShowCommand = PhotoShowCommand
            };
            // The final flags come from this block: VIEW mode makes the list read-only with no
            // add, delete or screen capture, while any other mode allows deletion, overriding the
            // initializer value.
            if (EditMode == EditModeType.VIEW)
            {
                AttatchedFilesVM.IsReadOnly = true;
                AttatchedFilesVM.IsPositional = true;
                AttatchedFilesVM.IsFileDeleteEnabled = false;
                AttatchedFilesVM.IsFileAddEnabled = false;
                AttatchedFilesVM.IsScreenCaptureEnabled = false;
                AttatchedFilesVM.IsConstraintGuideEnabled = false;
                AttatchedFilesVM.AddButtonTitle = null;
                AttatchedFilesVM.IsFileShowEnabled = true;
            }
            else
            {
                AttatchedFilesVM.IsReadOnly = false;
                AttatchedFilesVM.IsPositional = true;
                AttatchedFilesVM.IsFileDeleteEnabled = true;
            }
            // Subscribed only after construction and configuration, so the handler does not run
            // for anything done before this line; the HasErrorByPhoto flags change only on later
            // edits.
            AttatchedFilesVM.DataChanged += AttatchedFilesVM_DataChanged;
            foreach (var item in AttatchedFilesVM.FileRawDataList)
            {
                // Every entry, placeholders included, is stamped with the current user and the
                // single timestamp taken at the start, so all entries share the same time.
                item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo, false);
            }
        }

        /// <summary>
        /// In work photo mode, file indexes 0 to 4 map to HasErrorByPhoto1 to HasErrorByPhoto5, and
        /// a flag is true when its slot has no real file; in hold mode only slot 0 is checked, and
        /// flags 2 to 5 keep their earlier values.
        /// </summary>
        private void AttatchedFilesVM_DataChanged(object? sender, DataChangedEventArgs e)
        {
            LogUtil.AddLog($"AttatchedFilesVM File Changed!", LogType.INFO, LogSrcType.PC, true);
            // An empty list marks every checked slot as missing, which is five flags in work photo
            // mode and only the first in hold mode.
            if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
            {
                HasErrorByPhoto1 = true;
                if (AsWorkPhotoRegister)
                {
                    HasErrorByPhoto2 = true;
                    HasErrorByPhoto3 = true;
                    HasErrorByPhoto4 = true;
                    HasErrorByPhoto5 = true;
                }
                return;
            }

            // Null entries and dummy placeholders do not count as photos, so a list made only of
            // placeholders is treated like an empty one.
            var itemsExceptDummy = AttatchedFilesVM.FileRawDataList.Where(i => i is not null && i.IsDummy is false);

            if (itemsExceptDummy.IsNullOrEmpty())
            {
                HasErrorByPhoto1 = true;
                if (AsWorkPhotoRegister)
                {
                    HasErrorByPhoto2 = true;
                    HasErrorByPhoto3 = true;
                    HasErrorByPhoto4 = true;
                    HasErrorByPhoto5 = true;
                }
                return;
            }

            var itemsExceptDummyCnt = itemsExceptDummy.Count();
            // The query is lazy, so each Contains call enumerates again. For example, real files
            // at indexes 0, 2 and 4 set flags 1, 3 and 5 to false and flags 2 and 4 to true.
            var files = itemsExceptDummy.Select(i => i.FileIndex);
            if (AsWorkPhotoRegister)
            {
                if (files.Contains(0))
                {
                    HasErrorByPhoto1 = false;
                }
                else
                {
                    HasErrorByPhoto1 = true;
                }
                if (files.Contains(1))
                {
                    HasErrorByPhoto2 = false;
                }
                else
                {
                    HasErrorByPhoto2 = true;
                }
                if (files.Contains(2))
                {
                    HasErrorByPhoto3 = false;
                }
                else
                {
                    HasErrorByPhoto3 = true;
                }
                if (files.Contains(3))
                {
                    HasErrorByPhoto4 = false;
                }
                else
                {
                    HasErrorByPhoto4 = true;
                }
                
                if (files.Contains(4))
                {
                    HasErrorByPhoto5 = false;
                }
                else
                {
                    HasErrorByPhoto5 = true;
                }
            }
            else
            {
                // Hold mode needs only the first slot, and the other flags are left unchanged.
                if (files.Contains(0))
                {
                    HasErrorByPhoto1 = false;
                }
                else
                {
                    HasErrorByPhoto1 = true;
                }
            }
        }
    }
}
