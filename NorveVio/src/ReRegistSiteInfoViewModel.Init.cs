/*
 * Loads and prepares the site re-registration detail dialog. QueryDetaiInfoAsync fetches the
 * detail record through MainVM inside a progress wrapper. It returns that record, or null plus an
 * error alert when the query fails. PrepareTargetForEdit takes the record, rebuilds the
 * attached-photo section, copies original values into the target fields in VIEW mode, syncs
 * dropdown selections, dates and coordinates, and moves the map to the target point.
 * InitAttatchedFileSectionVM picks photo slots and limits per work type, InitMapVM builds the map
 * and wires its click event, and MoveToViewMode switches the dialog back to read-only display.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using Path = System.IO.Path;
namespace NorveVio
{
    public partial class ReRegistSiteInfoViewModel : DialogViewModel
    {
        #region INIT
        /// <summary>
        /// Casts loadParam to the query parameter type and runs the query inside
        /// RunActionInProgressAsync, so begin and end progress messages bracket the call. LogStr
        /// collects errors: it is cleared before the query and filled when the query fails,
        /// succeeds with no data, or the parameter has the wrong type. A non-empty LogStr at the
        /// end is logged and shown as an alert. The finally block resets LogStr to empty and IsBusy
        /// to false on every exit, so the next call starts with no leftover message.
        /// </summary>
        public async Task<DetailViewReRegistSiteInfoDtoViewModel> QueryDetaiInfoAsync(object loadParam)
        {
            // Stays null unless the query succeeds with data; whatever it holds when control
            // leaves is returned, including from the catch path.
            DetailViewReRegistSiteInfoDtoViewModel detailViewReRegistSiteInfo = null;
            ReRegistSiteInfoQueryParameterDtoViewModel queryParam;
            try
            {
                queryParam = loadParam as ReRegistSiteInfoQueryParameterDtoViewModel;
                if (queryParam is not null)
                {
                    string errorLog = null;
                    // Cleared before the query so that only messages from this run decide whether
                    // an alert is shown afterwards.
                    LogStr = null;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin);
                        // QueryResult carries the success flag, code and reason, while ResultData
                        // carries the detail record and is read only on success.
                        DataQueryResult<DetailViewReRegistSiteInfoDtoViewModel> result = await MainVM.DataQuerySiteInfoReRegistDetail(queryParam, false);
                        RunResult runResult = result.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            detailViewReRegistSiteInfo = result.ResultData;
                            // A successful query with no payload still fills LogStr, so the caller
                            // gets null together with an alert instead of a silent null.
                            if (detailViewReRegistSiteInfo is null)
                            {
                                errorLog = $"조회성공/결과 NULL";
                                LogStr = errorLog ?? "";
                            }
                        }
                        else
                        {
                            // Builds a multi-line message from the query's error log, result code,
                            // displayed error code and reason. It is logged here, and logged again
                            // after the progress block because LogStr is logged there too.
                            errorLog = $"{result.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            LogStr = errorLog ?? "";
                        }
                        progress?.Report(Res.common_End);
                    }, Res.common_OnQuery);
                }
                else
                {
                    // A parameter of another type, including null, skips the query. The message
                    // becomes LogStr when LogStr is blank; otherwise it is appended after a
                    // separator line.
                    string tmpMsg = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = tmpMsg ?? "";
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + tmpMsg;
                    }
                }
                // IsBusy is turned off before the alert is raised, and the same text is written to
                // the error log.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
                return detailViewReRegistSiteInfo;
            }
            catch (Exception ex)
            {
                // Any exception reaching here is logged with its type, message and stack trace and
                // is not rethrown. The caller receives whatever detail had been assigned, usually
                // null.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
                return detailViewReRegistSiteInfo;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion



        /// <summary>
        /// Refreshes the bound display values from MeterUnitWorkResultHistoryDetailInfo first, then
        /// turns off all three edit flags. Only after that does it recompute grant status and edit
        /// mode from the current GrantStatus and EditMode, so that final update runs with the flags
        /// already off.
        /// </summary>
        private void MoveToViewMode()
        {
            // 1) 조회 데이터 반영(뷰 바인딩용 있음/없음/수량)
            this.SpreadQueryResultData(this.MeterUnitWorkResultHistoryDetailInfo);
            // 2) 편집 off
            IsEditModeOnSuyonggaInfo = false;
            IsEditModeOnMeterUnitInfo = false;
            IsEditModeOnMeterUnitPhoto = false;
            // 3) UI 텍스트/버튼 상태 갱신
            this.TitleText = $"현장정보 재등록 - 상세보기";
            this.OkContents = "승인";
            this.UpdateGrantStatusAndEditMode(GrantStatus, EditMode);
        }


        /// <summary>
        /// Builds a fresh photo section whose title, slot placeholders, required-slot marks and
        /// fill limit depend on the work type. For a removal unit the limit stays 5: a completed
        /// result uses the removal placeholders, and any other result switches the title and uses
        /// the hold placeholders. Otherwise new installation gives 5, replacement 6 and
        /// cancellation 4, while any other type keeps 6 with the hold placeholders. With the
        /// defaults (not removal, new installation) the section has a limit of 5 and the
        /// new-installation placeholders.
        /// </summary>
        private FileItemsViewModel InitAttatchedFileSectionVM(bool isRmUnit = false, MngType mngType = MngType.계량기관리_신규설치, MngRst mngRst = MngRst.완료)
        {
            // Taken once so every initial file item gets the same registration time.
            DateTime registerDateTime = DateTime.Now;

            string title = "계량기 작업사진";
            int filledPhotosUpperLimit = 5;
            IEnumerable<string> placeHolders = placeHoldersByRmUnit;
            IEnumerable<bool> markList = placeHoldersMarkedByRmUnit;
            if (isRmUnit)
            {
                if (mngRst is MngRst.완료)
                {
                    placeHolders = placeHoldersByRmUnit;
                    markList = placeHoldersMarkedByRmUnit;
                }
                else
                {
                    title = "증적사진";
                    placeHolders = placeHoldersByRmUnitAsHold;
                    markList = placeHoldersMarkedByRmUnitAsHold;
                }
            }
            else
            {
                filledPhotosUpperLimit = 6;
                if (mngType is MngType.계량기관리_신규설치)
                {
                    filledPhotosUpperLimit = 5;
                    placeHolders = placeHoldersByMeterUnitAsNew;
                    markList = placeHoldersMarkedByMeterUnitAsNew;
                }
                else if (mngType is MngType.계량기관리_교체설치)
                {
                    filledPhotosUpperLimit = 6;
                    placeHolders = placeHoldersByMeterUnitAsReplace;
                    markList = placeHoldersMarkedByMeterUnitAsReplace;
                }
                else if (mngType is MngType.계량기관리_작업취소)
                {
                    filledPhotosUpperLimit = 4;
                    placeHolders = placeHoldersByMeterUnitAsHold;
                    markList = placeHoldersMarkedByMeterUnitAsHold;
                }
                else
                {
                    placeHolders = placeHoldersByMeterUnitAsHold;
                    markList = placeHoldersMarkedByMeterUnitAsHold;
                }
            }
            // A missing MainVM falls back to false for the shrink-disabled flag.
            bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // The positional constructor flags are passed as given. The initializer then enables
            // add, delete, view and check actions, disables download, and routes the photo view
            // and the sample-photo sub action to this view model's commands.
            FileItemsViewModel fileItemsVM = new(false, true, false, true, filledPhotosUpperLimit, placeHolders, markList, true, null, false, isFileSizeShrinkDisabled, this)
            {
                Title = title,
                IsConstraintGuideEnabled = true,
                ConstraintGuideMessageOverride = $"현장사진(*: 필수사진)",

                IsFileAddEnabled = true,
                IsFileDeleteEnabled = true,
                IsFileDownloadEnabled = false,
                IsFileShowEnabled = true,

                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,
                IsReadOnly = false,

                FileShowCommand = PhotoShowCommand,

                IsSubAction2Enabled = true,
                SubActionItem2 = "예시",
                SubActionItem2Command = ShowSamplePhotoCommand,
            };
            // Every item the constructor created is stamped with the current user's IDs and the
            // shared timestamp before the section is returned.
            foreach (var item in fileItemsVM.FileRawDataList)
            {
                item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, registerDateTime, UserInfo);
            }
            return fileItemsVM;
        }

        /// <summary>
        /// Creates the map view model for the main customer site and initializes it. It then
        /// subscribes MapClickPointChanged through WeakEventManager, which keeps only a weak
        /// reference to this listener, so the map does not keep the dialog alive. Map functions and
        /// the legend layer are set after the subscription, and OnChangeDisplayItems(null) runs
        /// last.
        /// </summary>
        private void InitMapVM()
        {
            MapVM = new(this, MainVM.CustomerSite)
            {
                Title = string.Empty,
            };

            MapVM.InitiaizeVM(nameof(InitMapVM));
            WeakEventManager<QuarelixMapViewModel, LatLonChangedEventArgs>.AddHandler(MapVM, nameof(QuarelixMapViewModel.MapClickPointChanged), MapClickPointChanged); // 지도 이벤트 연결
            MapVM.MapFunctionInit(MapBaseFunction.CustomType1 | MapBaseFunction.CustomType1, MapLayerLegendType.SUYONGGA_INFO, true);
            MapVM.OnChangeDisplayItems(null);
        }


        /// <summary>
        /// Resets the photo section, copies the fetched record into bound properties, and positions
        /// the map. The attached section is replaced before the null check, so even a null
        /// detailInfo leaves a fresh default section in place before ArgumentNullException is
        /// thrown. VIEW mode first overwrites every target field with its original value, MODIFY
        /// keeps the existing target values, and any other mode throws. Both modes then run the
        /// shared block for selections, dates and coordinates. Returns true on completion.
        /// </summary>
        private bool PrepareTargetForEdit(DetailViewReRegistSiteInfoDtoViewModel detailInfo)
        {
            // 0) 새 첨부 VM 준비
            if (this.AttatchedInputSectionVM is not null)
            {
                // The old section is disposed and cleared before a new default section (new
                // installation, 5 slots) is created.
                this.AttatchedInputSectionVM.Dispose();
                this.AttatchedInputSectionVM = null;
            }
            this.AttatchedInputSectionVM = InitAttatchedFileSectionVM();
            if (detailInfo is null)
            {
                ArgumentNullException.ThrowIfNull(detailInfo, nameof(detailInfo));
                return false;
            }

            DateTime registerDateTime = DateTime.Now;

            ReRegistSiteInfoItemDtoViewModel reRegistSiteInfoItem = detailInfo.ReRegistSiteInfoItem;
            IEnumerable<FileInfoViewModel> fileInfoList = detailInfo.ImgList;
            if (reRegistSiteInfoItem is not null)
            {
                if (EditMode is EditModeType.VIEW)
                {
                    reRegistSiteInfoItem.TgtSuyName = reRegistSiteInfoItem.OriSuyName;
                    reRegistSiteInfoItem.TgtSuyAddr2 = reRegistSiteInfoItem.OriSuyAddr2;
                    reRegistSiteInfoItem.TgtSuyAddr1 = reRegistSiteInfoItem.OriSuyAddr1;
                    reRegistSiteInfoItem.TgtSuyAddrDetail = reRegistSiteInfoItem.OriSuyAddrDetail;
                    reRegistSiteInfoItem.TgtSuyAddr2Full = reRegistSiteInfoItem.OriSuyAddr2Full;
                    reRegistSiteInfoItem.TgtSuyAddr1Full = reRegistSiteInfoItem.OriSuyAddr1Full;
                    reRegistSiteInfoItem.TgtSuyTelNo = reRegistSiteInfoItem.OriSuyTelNo;
                    reRegistSiteInfoItem.TgtSuyPhoneNo = reRegistSiteInfoItem.OriSuyPhoneNo;
                    // In debug mode a star is placed in PhoneNumber or CellPhoneNumber when the
                    // matching target number has text.
                    if (IsDebugMode)
                    {
                        if (!string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtSuyTelNo)) PhoneNumber = "*";
                        if (!string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtSuyPhoneNo)) CellPhoneNumber = "*";
                    }

                    reRegistSiteInfoItem.TgtBusinessSectorCode = reRegistSiteInfoItem.OriBusinessSectorCode;
                    reRegistSiteInfoItem.TgtBusinessSectorCodeInfo = reRegistSiteInfoItem.OriBusinessSectorCodeInfo;
                    if (string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtBusinessSectorCode))
                    {
                        // An empty code selects the first list entry; a code with no matching
                        // entry leaves the selection at its default because FirstOrDefault finds
                        // nothing.
                        this.BusinessSectorSelected = this.BusinessSectorList.FirstOrDefault();
                    }
                    else
                    {
                        this.BusinessSectorSelected = this.BusinessSectorList.Where(i => i.MstCode == reRegistSiteInfoItem.TgtBusinessSectorCode).FirstOrDefault();
                    }

                    reRegistSiteInfoItem.TgtMeterSerialNumber = reRegistSiteInfoItem.OriMeterSerialNumber;
                    reRegistSiteInfoItem.TgtModelId = reRegistSiteInfoItem.OriModelId;
                    reRegistSiteInfoItem.TgtModelInfo = reRegistSiteInfoItem.OriModelInfo;
                    this.ProductionCompanySelected = this.ProductionCompanyList.Where(i => i.ModelId == reRegistSiteInfoItem.TgtModelId).FirstOrDefault();

                    reRegistSiteInfoItem.TgtMeterType = reRegistSiteInfoItem.OriMeterType;
                    if (string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtMeterType))
                    {
                        this.MeterUnitTypeSelected = this.MeterUnitTypeList.FirstOrDefault();
                    }
                    else
                    {
                        this.MeterUnitTypeSelected = this.MeterUnitTypeList.Where(i => i.MstCode == reRegistSiteInfoItem.TgtMeterType).FirstOrDefault();
                    }

                    reRegistSiteInfoItem.TgtCaliber = reRegistSiteInfoItem.OriCaliber;
                    reRegistSiteInfoItem.TgtMeterGuDefine = reRegistSiteInfoItem.OriMeterGuDefine;
                    this.SelectedCaliberType = this.CaliberTypeList.Where(i => i.MeterCaliberNumber == reRegistSiteInfoItem.TgtCaliber).FirstOrDefault();
                    reRegistSiteInfoItem.TgtInstallMeterValue = reRegistSiteInfoItem.OriInstallMeterValue;
                    reRegistSiteInfoItem.TgtMeterExpireDate = reRegistSiteInfoItem.OriMeterExpireDate;
                    reRegistSiteInfoItem.TgtDefectExpirationDateTime = reRegistSiteInfoItem.OriDefectExpirationDateTime;
                    reRegistSiteInfoItem.TgtMeterAddr1 = reRegistSiteInfoItem.OriMeterAddr1;
                    reRegistSiteInfoItem.TgtMeterAddr2 = reRegistSiteInfoItem.OriMeterAddr2;
                    reRegistSiteInfoItem.TgtGisX = reRegistSiteInfoItem.OriGisX;
                    reRegistSiteInfoItem.TgtGisY = reRegistSiteInfoItem.OriGisY;
                }
                else if (EditMode is EditModeType.MODIFY)
                {

                    if (IsDebugMode)
                    {
                        if (!string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtSuyTelNo)) PhoneNumber = "*";
                        if (!string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtSuyPhoneNo)) CellPhoneNumber = "*";
                    }
                }
                else
                {
                    // Any mode other than VIEW or MODIFY stops preparation with an exception that
                    // carries the mode.
                    throw new Exception($"모드 오류: {EditMode}");
                }
                // 재편집/반려자 모드 진입에 대한 공통처리

                {
                    // These selections read the target fields, which hold the original values in
                    // VIEW mode and the edited ones in MODIFY mode.
                    if (string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtBusinessSectorCode))
                    {
                        this.BusinessSectorSelected = this.BusinessSectorList.FirstOrDefault();
                    }
                    else
                    {
                        this.BusinessSectorSelected = this.BusinessSectorList.Where(i => i.MstCode == reRegistSiteInfoItem.TgtBusinessSectorCode).FirstOrDefault();
                    }
                    this.ProductionCompanySelected = this.ProductionCompanyList.Where(i => i.ModelId == reRegistSiteInfoItem.TgtModelId).FirstOrDefault();

                    if (string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtMeterType))
                    {
                        this.MeterUnitTypeSelected = this.MeterUnitTypeList.FirstOrDefault();
                    }
                    else
                    {
                        this.MeterUnitTypeSelected = this.MeterUnitTypeList.Where(i => i.MstCode == reRegistSiteInfoItem.TgtMeterType).FirstOrDefault();
                    }

                    this.SelectedCaliberType = this.CaliberTypeList.Where(i => i.MeterCaliberNumber == reRegistSiteInfoItem.TgtCaliber).FirstOrDefault();

                    // 계량기 만료일자 = NOW() + 8년
                    if (reRegistSiteInfoItem.TgtMeterExpireDate <= DateTime.UnixEpoch)
                    {
                        // Any stored date at or before the Unix epoch counts as unset. With
                        // preparation time T the expiry becomes T plus eight years, and
                        // NewMeterExpireDate then mirrors whichever value the item holds.
                        reRegistSiteInfoItem.TgtMeterExpireDate = registerDateTime.AddYears(8);
                    }
                    NewMeterExpireDate = reRegistSiteInfoItem.TgtMeterExpireDate;
                    // 하자종료일자
                    if (reRegistSiteInfoItem.TgtDefectExpirationDateTime <= DateTime.UnixEpoch)
                    {
                        if (reRegistSiteInfoItem.TgtMeterExpireDate <= DateTime.UnixEpoch)
                        {
                            // 만료일자 없으면, 하자종료일 = 1970.1.1.
                            // default(DateTime)에 대한 localTime 처리 오류 방지
                            reRegistSiteInfoItem.TgtDefectExpirationDateTime = DateTime.UnixEpoch;
                        }
                        else
                        {
                            // 하자종료일 = 만료일자 + 하자기간(년)
                            reRegistSiteInfoItem.TgtDefectExpirationDateTime = reRegistSiteInfoItem.TgtMeterExpireDate.AddYears(DefectExpirationYear);
                        }
                    }
                    // Mirrors the item's value after defaulting. For example, an expiry defaulted
                    // to eight years out with a DefectExpirationYear of 2 gives a defect end ten
                    // years after preparation.
                    DefectExpirationDate = reRegistSiteInfoItem.TgtDefectExpirationDateTime;
                    // "지도 좌표" 프로퍼티 값과 바인딩
                    Address = reRegistSiteInfoItem.OriMeterAddr1;
                    AddressByOld = reRegistSiteInfoItem.OriMeterAddr2;
                    // GisY feeds latitude and GisX feeds longitude. The plain properties take the
                    // original location and the ByMod properties take the target location, which
                    // is the one the map moves to below.
                    Lat = reRegistSiteInfoItem.OriGisY;
                    Lon = reRegistSiteInfoItem.OriGisX;
                    AddressByMod = reRegistSiteInfoItem.TgtMeterAddr1;
                    AddressByModOld = reRegistSiteInfoItem.TgtMeterAddr2;
                    LatByMod = reRegistSiteInfoItem.TgtGisY;
                    LonByMod = reRegistSiteInfoItem.TgtGisX;

                    if (string.IsNullOrWhiteSpace(reRegistSiteInfoItem.FileGroupKey))
                    {
                        // A missing FileGroupKey only raises a toast that is not awaited, and
                        // preparation continues.
                        Overlay.ToastAsync($"FileGroupKey 없음", NotiLevel.IMPORTANT);
                    }
                }
            }
            else
            {
                // With no re-registration item, a toast reports how many images arrived and then
                // ArgumentNullException is thrown, so the image and map steps are not reached.
                if (!fileInfoList.IsNullOrEmpty()) Overlay.ToastAsync($"재등록정보 없음 / 이미지 목록 있음: {fileInfoList.Count()}개", NotiLevel.NORMAL);
                ArgumentNullException.ThrowIfNull(reRegistSiteInfoItem, nameof(reRegistSiteInfoItem));
            }

            // 2) 이미지 파일 목록 반영
            if (!fileInfoList.IsNullOrEmpty())
            {
                int fileInfoCount = fileInfoList.Count();
                LogUtil.AddLog($"fileCount={fileInfoCount}");

                // Images are paired with existing slots by position, up to the smaller count. With
                // 5 slots and 7 images, images 0 to 4 replace slots 0 to 4 and the last two are
                // dropped; with 3 images, slots 3 and 4 keep their placeholders.
                int repeatCount = Math.Min(AttatchedInputSectionVM?.FileRawDataList?.Count() ?? 0,
                                           fileInfoCount);
                for (int i = 0; i < repeatCount; i++)
                {
                    FileInfoViewModel tgtRcv = this.AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
                    FileInfoViewModel fileInfo = fileInfoList.ElementAt(i);
                    this.AttatchedInputSectionVM.ReplaceFileItem(fileInfo, tgtRcv);
                }
            }
            // The map is moved and marked only when HasErrorByLonLat is false, using the target
            // coordinates bound above; a null MapVM or command skips these steps.
            if (HasErrorByLonLat is false)
            {
                double lat = this.LatByMod;
                double lon = this.LonByMod;
                this.MapVM?.MapMoveCommand?.Execute((lat, lon));
                this.MapVM?.LocationAddMarker(lat, lon);
            }

            return true;
        }
    }
}
