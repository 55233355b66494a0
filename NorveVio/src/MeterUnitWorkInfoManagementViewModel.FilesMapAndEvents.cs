/*
 * Builds and maintains the work-photo slots for a meter-unit work dialog, looks up a customer's
 * maintenance-history images, and sets up the map and its click handling. InitAttatchedFilesVM
 * replaces AttatchedFilesVM with a new slot model shaped by MngType and AsWorkPhotoRegister.
 * AttatchedFilesVM_DataChanged then recomputes the HasErrorByPhoto1–6 flags each time the slot
 * model raises DataChanged. QuerySuyonggaMaintenanceTotalHistoryResult writes image lists back
 * into the DTO it is given. MapClickPointChanged, attached in InitMapVM through a weak event,
 * reverse-geocodes the clicked point, stores it on this view model and sets HasErrorByBorderCross.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mime;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using static NorveVio.ViewModelMain;
using Action = System.Action;

namespace NorveVio
{
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// Builds a new slot model in four steps. It picks the slot count, placeholders and
        /// per-slot mutability from mngType and AsWorkPhotoRegister, then copies photos from
        /// MeterUnitWorkResultHistoryDetailInfo into slots with the same FileIndex. It then applies
        /// VIEW or edit flags and stamps every item with the current user. The asHold parameter is
        /// not read.
        /// </summary>
        private void InitAttatchedFilesVM(bool asHold = false, MngType mngType = MngType.계량기관리_신규설치)
        {
            // The toast appears only after the detail query has finished and the work reason has
            // switched to or from close, because the model built below starts from fresh slots
            // rather than carrying over the previous ones.
            if (IsDetailQueryDone && IsWorkReasonCloseChanged)
            {
                base.Overlay.ToastAsync("작업사유 교체, 폐전 변경 시 등록된 작업 사진은 초기화됩니다!", NotiLevel.NORMAL);
            }

            // One timestamp is taken up front, so every item stamped in the final loop records the
            // same time.
            var now = DateTime.Now;

            PhotoRegisterTitle = "작업사진 등록";

            var title = "현장설치 사진";
            // All four branches below reassign placeholders and mutability, so only the default
            // count of 6 carries through, and only in the final else branch.
            var placeholders = placeHoldersByRmUnit;
            IEnumerable<bool> mutability = null;
            var maxFileItemCount = 6;
            // Slot counts are 5 for new install, 6 for replace, 4 for close, and 6 with the close
            // placeholders for any other type. When AsWorkPhotoRegister is false, each branch
            // swaps in the matching Hold mutability list.
            if (mngType == MngType.계량기관리_신규설치)
            {
                maxFileItemCount = 5;
                placeholders = placeHoldersByMeterUnitAsNew;
                mutability = placeHoldersMarkedByMeterUnitAsNew;

                if (!AsWorkPhotoRegister)
                {
                    mutability = placeHoldersMarkedByMeterUnitAsHoldByNew;
                }
            }
            else if (mngType == MngType.계량기관리_교체설치)
            {
                maxFileItemCount = 6;
                placeholders = placeHoldersByMeterUnitAsReplace;
                mutability = placeHoldersMarkedByMeterUnitAsReplace;

                if (!AsWorkPhotoRegister)
                {
                    mutability = placeHoldersMarkedByMeterUnitAsHoldByReplace;
                }
            }
            else if (mngType == MngType.계량기관리_폐전작업)
            {
                maxFileItemCount = 4;
                placeholders = placeHoldersByMeterUnitAsClose;
                mutability = placeHoldersMarkedByMeterUnitAsClose;

                if (!AsWorkPhotoRegister)
                {
                    mutability = placeHoldersMarkedByMeterUnitAsHoldByClose;
                }
            }
            else
            {
                placeholders = placeHoldersByMeterUnitAsClose;
                mutability = placeHoldersMarkedByMeterUnitAsClose;

                if (!AsWorkPhotoRegister)
                {
                    mutability = placeHoldersMarkedByMeterUnitAsHoldByClose;
                }
            }

            // Detaches this handler from the outgoing model so that model can no longer change the
            // HasErrorByPhoto flags once it is replaced.
            if (AttatchedFilesVM != null)
            {
                var dummyFileList = AttatchedFilesVM.FileRawDataList.Where(i => i != null && i.IsDummy == false);
                AttatchedFilesVM.DataChanged -= AttatchedFilesVM_DataChanged;
            }

            // If MainVM is null, false is passed, which leaves shrinking enabled.
            var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // The delete flag set here follows EditMode, but the VIEW or edit block further down
            // overwrites it.
            AttatchedFilesVM = new FileItemsViewModel(false, 
                                                      true, 
                                                      false, 
                                                      true,
                                                      maxFileItemCount, 
                                                      placeholders, 
                                                      mutability, 
                                                      true,
                                                      null,
                                                      true,
                                                      isFileSizeShrinkDisabled,
                                                      this)
            {
                Title = title,
                IsTitleVisible = false,
                IsConstraintGuideEnabled = false,
                IsSubActionEnabled = false,
                IsSubAction2Enabled = false,
                IsFileDeleteEnabled = EditMode != EditModeType.VIEW,
                IsFileDownloadEnabled = false,
                IsFileShowEnabled = true,
                FileShowCommand = PhotoShowCommand,
            };

            // Copying from history happens only when the detail record has a non-empty photo list
            // and the new model already has slots to receive it.
            if (MeterUnitWorkResultHistoryDetailInfo?.AttatchedPhotoFileInfoList != null)
            {
                var readOnlyImageList = MeterUnitWorkResultHistoryDetailInfo.AttatchedPhotoFileInfoList.ToList();
                if (readOnlyImageList.IsNullOrEmpty() == false)
                {
                    if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty() == false)
                    {
                        // Caps how many history entries are examined: 6 for replace, 4 for close,
                        // and 1 for every other type, new install included. For example, 5 history
                        // photos under close means entries 0–3 are tried. The cap counts list
                        // positions, so a null entry or one with no matching slot still uses up an
                        // iteration.
                        var maxLoopCount = readOnlyImageList.Count();
                        if (mngType == MngType.계량기관리_교체설치)
                        {
                            maxLoopCount = Math.Min(maxLoopCount, 6);
                        }
                        else if (mngType == MngType.계량기관리_폐전작업)
                        {
                            maxLoopCount = Math.Min(maxLoopCount, 4);
                        }
                        else
                        {
                            maxLoopCount = Math.Min(maxLoopCount, 1);
                        }

                        for (var i = 0; i < maxLoopCount; i++)
                        {
                            LogUtil.AddLog($"i={i}", LogType.DEBUG);
                            var newItem = readOnlyImageList.ElementAt(i);
                            if (newItem == null)
                            {
                                LogUtil.AddLog($"newItem({i}) is NULL!", LogType.ERROR);
                                continue;
                            }

                            // A history photo goes only into the slot whose FileIndex equals its
                            // own. A photo whose index has no slot is dropped without a log entry.
                            var originItem = AttatchedFilesVM.FileRawDataList.FirstOrDefault(i => i != null && i.FileIndex == newItem.FileIndex);
                            if (originItem == null)
                            {
                                continue;
                            }

                            AttatchedFilesVM.ReplaceFileItem(newItem, originItem);
                        }
                    }
                }
            }

            // VIEW mode makes the slots read-only and turns off add, delete, screen capture and
            // the add button. It leaves show enabled so photos can still be opened through
            // PhotoShowCommand. Every other mode enables delete.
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

            // The handler is attached only after the history photos have been placed, so a
            // DataChanged raised while ReplaceFileItem runs does not reach it.
            AttatchedFilesVM.DataChanged += AttatchedFilesVM_DataChanged;
            // Every item, placeholders included, is stamped with the user id, sequence id, the
            // shared timestamp and the UserInfo object.
            foreach (var item in AttatchedFilesVM.FileRawDataList)
            {
                item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo, false);
            }
        }

        /// <summary>
        /// Recomputes the photo error flags from the FileIndex values held by real files, ignoring
        /// null and dummy items. A flag set to true means the required photo for that slot is
        /// missing.
        /// </summary>
        private void AttatchedFilesVM_DataChanged(object sender, DataChangedEventArgs e)
        {
            LogUtil.AddLog("AttatchedFilesVM File Changed!", LogType.INFO);
            // An empty list and a list holding only nulls or dummies are treated the same way. In
            // register mode, flags 1–4 are set and flags 5–6 are set unless IsWorkReasonClose is
            // true. Otherwise only flag 1 is set and the others keep their values.
            if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
            {
                if (AsWorkPhotoRegister)
                {
                    HasErrorByPhoto1 = HasErrorByPhoto2 = HasErrorByPhoto3 = HasErrorByPhoto4 = true;
                    if (IsWorkReasonClose == true)
                    {
                        HasErrorByPhoto5 = HasErrorByPhoto6 = false;
                    }
                    else
                    {
                        HasErrorByPhoto5 = HasErrorByPhoto6 = true;
                    }
                }
                else
                {
                    HasErrorByPhoto1 = true;
                }

                return;
            }

            var fileDataList = AttatchedFilesVM.FileRawDataList.Where(i => i != null && i.IsDummy == false);
            if (fileDataList.IsNullOrEmpty())
            {
                if (AsWorkPhotoRegister)
                {
                    HasErrorByPhoto1 = HasErrorByPhoto2 = HasErrorByPhoto3 = HasErrorByPhoto4 = true;
                    if (IsWorkReasonClose == true)
                    {
                        HasErrorByPhoto5 = HasErrorByPhoto6 = false;
                    }
                    else
                    {
                        HasErrorByPhoto5 = HasErrorByPhoto6 = true;
                    }
                }
                else
                {
                    HasErrorByPhoto1 = true;
                }

                return;
            }

            var fileCount = fileDataList.Count();
            // fileIndexs is a deferred query, so each Contains below filters the list again. All
            // checks run against the same list contents.
            var fileIndexs = fileDataList.Select(i => i.FileIndex);
            // In register mode, flags 1–6 map to NEXUS_INSTALL_POS, ATTACH_METER_POS,
            // INSTALL_METER_POS, NEW_INSTALL_METER_POS, REMOVE_STAND_POS and RETURN_COMP_POS.
            // Example: files at NEXUS_INSTALL_POS and INSTALL_METER_POS with a close reason leave
            // flags 2 and 4 true and flags 1, 3, 5 and 6 false.
            if (AsWorkPhotoRegister)
            {
                if (fileIndexs.Contains((int)ImageClass.NEXUS_INSTALL_POS))
                {
                    HasErrorByPhoto1 = false;
                }
                else
                {
                    HasErrorByPhoto1 = true;
                }

                if (fileIndexs.Contains((int)ImageClass.ATTACH_METER_POS))
                {
                    HasErrorByPhoto2 = false;
                }
                else
                {
                    HasErrorByPhoto2 = true;
                }

                if (fileIndexs.Contains((int)ImageClass.INSTALL_METER_POS))
                {
                    HasErrorByPhoto3 = false;
                }
                else
                {
                    HasErrorByPhoto3 = true;
                }

                if (fileIndexs.Contains((int)ImageClass.NEW_INSTALL_METER_POS))
                {
                    HasErrorByPhoto4 = false;
                }
                else
                {
                    HasErrorByPhoto4 = true;
                }

                // With a close work reason, slots 5 and 6 are never required, whatever files are
                // present.
                if (IsWorkReasonClose == true)
                {
                    HasErrorByPhoto5 = false;
                    HasErrorByPhoto6 = false;
                }
                else
                {
                    if (fileIndexs.Contains((int)ImageClass.REMOVE_STAND_POS))
                    {
                        HasErrorByPhoto5 = false;
                    }
                    else
                    {
                        HasErrorByPhoto5 = true;
                    }

                    if (fileIndexs.Contains((int)ImageClass.RETURN_COMP_POS))
                    {
                        HasErrorByPhoto6 = false;
                    }
                    else
                    {
                        HasErrorByPhoto6 = true;
                    }
                }
            }
            else
            {
                // Outside register mode, RF_INSTALL_POS is the only required photo, and flags 2–6
                // are always cleared.
                if (fileIndexs.Contains((int)ImageClass.RF_INSTALL_POS))
                {
                    HasErrorByPhoto1 = false;
                }
                else
                {
                    HasErrorByPhoto1 = true;
                }

                HasErrorByPhoto5 = HasErrorByPhoto6 = false;
                HasErrorByPhoto4 = HasErrorByPhoto3 = HasErrorByPhoto2 = false;

            }
        }

        /// <summary>
        /// (3차) 계량기작업결과내역 사진 BFF 패키징 API를 호출하는 조회 작업
        /// </summary>
        private async Task QuerySuyonggaMaintenanceTotalHistoryResult(SuyonggaTotalInfoDtoViewModel suyonggaInfo, ProjectSearchType projectSearchType, bool isIncludeRawImage)
        {
            // Returns without logging an error or alerting when the DTO or its inner SuyonggaInfo
            // is null.
            LogUtil.AddLog("수용가 이력조회", LogType.INFO);

            /*-->> 전역변수 정리 시퀀스 시작 <<--*/
            var errorLog = default(string);
            /*-->> 전역변수 정리 시퀀스 끝 <<--*/

            /*-->> 파라메터 정리 시퀀스 시작 <<--*/
            if (suyonggaInfo?.SuyonggaInfo == null)
            {
                return;
            }

            var suyPkMain = suyonggaInfo.SuyonggaInfo.SuyPkMain;
            /*-->> 파라메터 정리 시퀀스 끝 <<--*/

            try
            {
                // The fetch runs inside RunActionInProgressAsync, which reports begin and end
                // progress. errorLog is captured by the lambda and read only after the await
                // finishes.
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Begin ?? string.Empty);

                    // The images are fetched by SuyPkMain. The results go back into the
                    // suyonggaInfo DTO passed in, not into fields of this view model.
                    var dataQueryResult = await MainVM.FundamentalDataQuerySuyonggaMaintenanceHistoryWithImage(suyPkMain, projectSearchType, isIncludeRawImage, true, true);
                    var queryResult = dataQueryResult.QueryResult;
                    if (queryResult.IsSuccess == true)
                    {
                        var responseData = dataQueryResult.ResultData;
                        if (responseData != null)
                        {
                            _ = responseData.SuyonggaMaintenanceHistoryByRemoteUnit;
                            var thumbnailListByRemoteUnit = responseData.SuyonggaMaintenanceHistoryByRemoteUnitThumbnailList;
                            var imageListByRemoteUnit = responseData.SuyonggaMaintenanceHistoryByRemoteUnitImageList;

                            var thumbCountByRemoteUnit = thumbnailListByRemoteUnit == null ? 0 : thumbnailListByRemoteUnit.Count();
                            var fileCountByRemoteUnit = imageListByRemoteUnit == null ? 0 : imageListByRemoteUnit.Count();
                            LogUtil.AddLog($"thumbCountByRemoteUnit={thumbCountByRemoteUnit} / fileCountByRemoteUnit={fileCountByRemoteUnit}", LogType.DEBUG);

                            // Full images are preferred over thumbnails, and an empty sequence is
                            // used when neither is present. For example, 3 images and 5 thumbnails
                            // store the 3 images, even though the target property name says
                            // thumbnail.
                            if (fileCountByRemoteUnit > 0)
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = imageListByRemoteUnit.ToList();
                            }
                            else if (thumbCountByRemoteUnit > 0)
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = thumbnailListByRemoteUnit.ToList();
                            }
                            else
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = Enumerable.Empty<FileInfoViewModel>();
                            }

                            _ = responseData.SuyonggaMaintenanceHistoryByMeterUnit;
                            var thumbnailListByMeterUnit = responseData.SuyonggaMaintenanceHistoryByMeterUnitThumbnailList;
                            var imageListByMeterUnit = responseData.SuyonggaMaintenanceHistoryByMeterUnitImageList;

                            var thumbCountByMeterUnit = thumbnailListByMeterUnit == null ? 0 : thumbnailListByMeterUnit.Count();
                            var fileCountByMeterUnit = imageListByMeterUnit == null ? 0 : imageListByMeterUnit.Count();
                            LogUtil.AddLog($"thumbCountByMeterUnit={thumbCountByMeterUnit} / fileCountByMeterUnit={fileCountByMeterUnit}", LogType.DEBUG);

                            // The same image-then-thumbnail rule applies per meter unit. These
                            // lists are assigned without ToList, unlike the remote-unit list
                            // above.
                            if (fileCountByMeterUnit > 0)
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = imageListByMeterUnit;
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
                            // A successful result with no payload becomes an error message, so it
                            // is alerted after the progress run.
                            errorLog = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
                        }
                    }
                    else
                    {
                        // On failure the message combines dataQueryResult.ErrorLog with the result
                        // code, the display form of the error code and the reason, joined with
                        // CRLF.
                        errorLog = dataQueryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog) == true)
                        {
                            errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                    }

                    progress?.Report(Res.common_End ?? string.Empty);
                }, Res.common_OnQuery);

                // The alert is shown only when a message was built. IsBusy is cleared before the
                // alert is shown.
                if (string.IsNullOrWhiteSpace(errorLog) == false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(base.Overlay, errorLog);
                }
            }
            catch (Exception ex)
            {
                // An exception from the query or the progress wrapper is only logged; no alert is
                // shown.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Creates the map view model for this dialog and MainVM.CustomerSite with an empty title.
        /// It then initializes it, subscribes to clicks, sets CustomType1 with no legend and passes
        /// null to OnChangeDisplayItems.
        /// </summary>
        private void InitMapVM()
        {
            MapVM = new QuarelixMapViewModel(this, MainVM.CustomerSite)
            {
                Title = string.Empty,
            };
            MapVM.InitiaizeVM();
            // WeakEventManager holds the subscription weakly, so the map's MapClickPointChanged
            // event does not keep this dialog alive.
            WeakEventManager<QuarelixMapViewModel, LatLonChangedEventArgs>.AddHandler(MapVM, nameof(QuarelixMapViewModel.MapClickPointChanged), MapClickPointChanged);
            MapVM.MapFunctionInit(MapBaseFunction.CustomType1, MapLayerLegendType.NONE);
            MapVM.OnChangeDisplayItems(null);
        }

        public string InitMeterValue(double? serverValue)
        {
            // Formats with three decimals and the current culture's group separator; null gives an
            // empty string. For example, 1234.5 under an en-US culture becomes "1,234.500".
            return serverValue?.ToString("N3", CultureInfo.CurrentCulture) ?? string.Empty;
        }

        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            var runResult = e.RunResult;
            // On failure the log uses ErrorLog and falls back to Reason when ErrorLog is null.
            if (runResult?.IsSuccess == true)
            {
                if (RemoteUnitSearchVM.IsQueryFinished)
                {
                    _ = RemoteUnitSearchVM.IsQueryFinishedAsFail;
                }
            }
            else
            {
                LogUtil.AddLog(runResult?.ErrorLog ?? runResult?.Reason, LogType.ERROR);
            }
        }

        private void DataItemSelected(object sender, DataItemSelectedEventArgs e)
        {
        }

        /// <summary>
        /// Handles a map click. It takes the latitude, longitude and both address forms from the
        /// event, checks the point against the site through UtilMap, stores the position on
        /// success, and sets HasErrorByBorderCross and the map title.
        /// </summary>
        private async void MapClickPointChanged(object sender, LatLonChangedEventArgs e)
        {
            LogUtil.AddLog($"MapClickPointChanged /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            var errorLog = default(string);
            var gisY = e.Latitude;
            var gisX = e.Longitude;
            var gisSuyAddr2 = e.Address;
            var gisSuyAddr1 = e.NewAddress;
            LogUtil.AddLog($"{gisY}/{gisX}/{gisSuyAddr1}({gisSuyAddr2})", LogType.DEBUG);

            // Two specific group names are swapped for other site names before the lookup, so
            // their boundary check runs against those sites. Any other group name is used as is.
            var testSiteName = MainVM.CustomerSiteGroupName;
            if (testSiteName == "시연")
            {
                testSiteName = "부천";
            }
            else if (testSiteName == "개발서버")
            {
                testSiteName = "고양";
            }

            // The third and fourth tuple values are discarded. isInsideSite drives the border
            // error, and isMatchOverride shows that the site matched through
            // TargetCustomerSiteNameMatchOverrideList.
            var (isSuccess, resultMessage, _, _, isInsideSite, isMatchOverride) = await UtilMap.GetAddressFromLatLonAsync(gisY, gisX, testSiteName, ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList);
            if (isSuccess)
            {
                // The clicked position is stored on every successful lookup, even outside the
                // site; that case shows up only through HasErrorByBorderCross. NewAddress goes to
                // AddressByMod and Address goes to AddressByModOld.
                AddressByMod = gisSuyAddr1;
                AddressByModOld = gisSuyAddr2;
                LatByMod = gisY;
                LonByMod = gisX;

                if (isInsideSite)
                {
                    HasErrorByBorderCross = false;
                    // Clearing the title removes the prompt to adjust the position that an earlier
                    // outside-the-site click may have set.
                    MapVM.Title = null;

                    if (isMatchOverride)
                    {
                        var isMatchOverrideLog = "isMatchOverride: " + ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList.AggregatedPrint(true, ",", 1, "항목");
                        LogUtil.AddLog(isMatchOverrideLog, LogType.DEBUG);
                        // Toasts are queued through BeginInvoke rather than raised directly from
                        // this async handler. Each closure captures the message string built just
                        // before it.
                        BeginInvoke(new Action(() =>
                        {
                            base.Overlay.ToastAsync(isMatchOverrideLog, NotiLevel.NORMAL);
                        }));
                    }
                }
                else
                {
                    HasErrorByBorderCross = true;
                    MapVM.Title = "위치를 조정하세요";
                    // The message includes the substituted site name and the lookup's
                    // resultMessage.
                    errorLog = "선택한 위치는 행정구역(" + testSiteName + ")을 벗어납니다.다시 선택해 주세요.\r\n- 조회결과:" + resultMessage;
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    BeginInvoke(new Action(() =>
                    {
                        base.Overlay.ToastAsync(errorLog, NotiLevel.IMPORTANT);
                    }));
                }
            }
            else
            {
                // A failed lookup leaves AddressByMod, the coordinates and HasErrorByBorderCross
                // at their previous values and shows only an error toast.
                errorLog = "위치 조회 실패!\r\n- " + resultMessage;
                LogUtil.AddLog(errorLog, LogType.ERROR);
                BeginInvoke(new Action(() =>
                {
                    base.Overlay.ToastAsync(errorLog, NotiLevel.IMPORTANT);
                }));
            }
        }
    }
}
