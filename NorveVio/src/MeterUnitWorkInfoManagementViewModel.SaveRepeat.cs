/*
 * Validates the meter work dialog's inputs and, when they pass, saves the work result by filling
 * RegisterMeterUnitWorkResultItem and its MeterUnitInstallInfo from the view model's selections,
 * readings, test data, location and photos. Checks run in a fixed order, and the first one that
 * fails shows an alert and returns before anything is written. The filled item is then sent
 * through RegisterMeterUnitWorkResult inside RunActionInProgressAsync, whose returned string is
 * treated as an error message when it is not blank. After a successful save it can make a second
 * AS re-registration call, then sends a reload request for the result history menu and closes the
 * dialog. Every exit, including early returns and exceptions, clears LogStr and IsBusy.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using NorveVio.Views;
using CommunityToolkit.Mvvm.Input;
using MeterUnitInstallInfoDtoViewModel =
    PellaRen.WebApi.MeterUnit.MeterUnit.MeterUnitInstallInfoDtoViewModel;
using System;
using MelvaNex;


namespace NorveVio
{
    public partial class
        MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// Save handler for the dialog. Work happens only when CanSave(obj) passes and obj is a
        /// bool, and saving is refused in VIEW mode.
        /// </summary>
        private async Task OnSave(object obj)
        {
            // Exceptions are logged only and no dialog is shown. The finally block still resets
            // LogStr and IsBusy after every early return below.
            try
            {
            if (CanSave(obj))
            {
                LogUtil.AddLog($"저장: 5단계: obj={obj}");

                // One timestamp taken up front is passed to every UpdateBaseDmlData call, so the
                // result item and all photo entries are stamped with the same time.
                DateTime now = DateTime.Now;
                // errorLog is written from inside the progress lambdas. After each await, a
                // non-blank value means the call failed.
                string? errorLog = null;
                // Local snapshot of UserInfo, used for all audit stamps in this save.
                UserInfo userInfo = UserInfo;
                if (obj is bool bIsNeedAlert)
                {
                    if (EditMode == EditModeType.VIEW)
                    {
                        DialogManager.Alert(Overlay, "상세보기 화면에서는 저장할 수 없습니다!");
                    }
                    else
                    {
                        // Both focus flags are cleared before validation, so only the
                        // old-meter-value check further down can set its flag back to true when
                        // the user declines to save.
                        IsFocusedOldMeterValueInput = false;
                        IsFocusedNewMeterValueInput = false;

                        // Every save step relies on the loaded detail info, such as the skip flags
                        // and the old photo list. Without it, the else branch at the end logs and
                        // alerts instead.
                        if (MeterUnitWorkResultHistoryDetailInfo != null)
                        {
                            // The target customer must carry a non-blank SuyPkMain, because that
                            // key is copied into installInfo later in this method.
                            if (SelectedSuyongga == null || SelectedSuyongga.SuyonggaInfo == null ||
                                string.IsNullOrWhiteSpace(SelectedSuyongga.SuyonggaInfo.SuyPkMain))
                            {
                                DialogManager.Alert(Overlay, $"대상 수용가 정보가 없습니다:{nameof(SelectedSuyongga)}");
                                return;
                            }

                            // RegisterMeterUnitWorkResultItem and its MeterUnitInstallInfo are
                            // written without further null checks below, so both are required
                            // here.
                            if (RegisterMeterUnitWorkResultItem == null)
                            {
                                DialogManager.Alert(Overlay, $"계량기 작업 저장 정보가 없습니다:{nameof(RegisterMeterUnitWorkResultItem)}");
                                return;
                            }

                            if (RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo == null)
                            {
                                DialogManager.Alert(Overlay, $"계량기 작업 저장 정보(계량기설지정보)가 없습니다:{nameof(RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo)}");
                                return;
                            }

                            // 필수입력!!!!
                            if (SelectedTargetProject == null ||
                                SelectedTargetProject.IsDummy ||
                                SelectedProjectId <= 0)
                            {
                                // A project counts as chosen only if it is not the dummy
                                // placeholder and its id is positive.
                                DialogManager.Alert(Overlay, "계량기 사업 미선택");
                                return;
                            }

                            // 필수입력!!!!
                            if (SelectedCompany == null ||
                                SelectedCompany.IsDummy ||
                                SelectedCompanyId <= 0)
                            {
                                // The same rule applies to the company: not the dummy entry, and
                                // an id greater than zero.
                                DialogManager.Alert(Overlay, "계량기 구축사 미선택");
                                return;
                            }

                            // 필수입력!!!!
                            if (IsWorkTypeExists)
                            {
                                // When IsWorkTypeListHasOnlyItem is true, a missing or dummy work
                                // type does not block the save. The alert shows the customer's
                                // previous WorkDivisionCode next to the first non-null, non-dummy
                                // WorkTypeList entry, that entry becomes the selection, and
                                // validation continues.
                                if (IsWorkTypeListHasOnlyItem)
                                {
                                    if (SelectedWorkType == null || SelectedWorkType.IsDummy)
                                    {
                                        string? sbg = SelectedSuyongga?.HistoryByMeterUnitMaintenance?.WorkDivisionCode;
                                        CommonCodeInfoDtoViewModel? item = WorkTypeList.FirstOrDefault(i =>i != null && !i.IsDummy);
                                        DialogManager.Alert(Overlay,$"작업구분 항목 미선택! 유효값으로 교체합니다!\r\n- 기존:{sbg}\r\n- 변경:{item.MstDisplayName}");
                                        SelectedWorkType = item;
                                    }
                                }else if (SelectedWorkType == null || SelectedWorkType.IsDummy)
                                {
                                    // With more choices available, the user has to pick a work
                                    // type before saving can continue.
                                    DialogManager.Alert(Overlay, "작업구분 항목을 선택하세요!");
                                    return;
                                }

                            }

                            // 필수입력!!!!
                            if (SelectedWorkReason == null || SelectedWorkReason.IsDummy)
                            {
                                // A work reason is required in every case, whether or not work
                                // types exist.
                                DialogManager.Alert(Overlay, "작업사유 항목을 선택하세요!");
                                return;
                            }
                            
                            // 필수입력!!!!
                            if (IsWorkReasonClose == false && (MeterUnitTypeSelected == null || MeterUnitTypeSelected.IsDummy))
                            {
                                // A meter type is only required when the work reason is not a
                                // close. Closing work skips this check.
                                DialogManager.Alert(Overlay, MeterUnitTypeTitle + " 항목을 선택하세요!");
                                return;
                            }
                            
                            // The plausibility check on the removal reading runs only when the
                            // meter can be read and no invalid-value error is already flagged. A
                            // YES or OK answer to either confirm lets the save continue.
                            if (CanNotReadMeterValue == false && !HasErrorByOldMeterValueInvalid)
                            {

                                // With no last-month billed reading, the removal reading is
                                // compared with the oldMeterValueCirteria threshold instead of a
                                // previous value.
                                if (LastMonthTaxMeterValue is null)
                                {
                                    if (OldMeterValue< oldMeterValueCirteria)
                                    {
                                        var confirm = DialogManager.Confirm(Overlay,$"'철거지침'이 '너무 작은' 값입니다.\r\n-철거지침: {OldMeterValue:N3}{"m³"}\r\n{Res.common_SaveAsk}");
                                        if (confirm != DialogReturnType.YES && confirm != DialogReturnType.OK)
                                        {
                                            // Declining sets the focus flag again, pointing the
                                            // user back to the removal reading input.
                                            IsFocusedOldMeterValueInput = true;
                                            return;
                                        }
                                    }
                                }
                                else if (OldMeterValue < LastMonthTaxMeterValue)
                                {
                                    // Example: with a last-month billed reading of 120.500 and a
                                    // removal reading of 118.200, this confirm appears. Any answer
                                    // other than YES or OK stops the save.
                                    var confirm = DialogManager.Confirm(Overlay,$"'철거지침'이 '전월 과금 지침'보다 작습니다.\r\n-철거지침: {OldMeterValue:N3}{"m³"}\r\n-전월과금지침: {LastMonthTaxMeterValue:N3}{"m³"}\r\n{Res.common_SaveAsk}");
                                    if (confirm != DialogReturnType.YES && confirm != DialogReturnType.OK)
                                    {
                                        IsFocusedOldMeterValueInput = true;
                                        return;
                                    }
                                }
                            }

                            // The communication test is enforced only for a completed result when
                            // step 2 is enabled. Other results can be saved without it.
                            if (IsWorkResultGood == MngRst.완료)
                            {
                                if (IsStep2Enabled && IsStep2CommTestDone == false)
                                {
                                    DialogManager.Alert(Overlay, "원격대상 수용가입니다.통신시험을 진행하세요!");
                                    return;
                                }
                            }

                            // 필수입력!!!!
                            var photoFileInfoList = AttatchedFilesVM.FileRawDataList.Where(i => i != null && i.IsDummy == false)?.ToList();
                            // fileCount is overwritten on the next line with the size of the
                            // filtered list, so only non-null, non-dummy files are counted.
                            var fileCount = AttatchedFilesVM.FileItemCount;
                                               fileCount = photoFileInfoList.Count();

                            // One photo is required by default. With AsWorkPhotoRegister set, a
                            // close needs 4 and any other reason needs 6. For example, a
                            // replacement with AsWorkPhotoRegister and 5 photos is rejected with a
                            // request for 6.
                            int neededPhotoCount = 1;

                            if (IsWorkReasonClose == true)
                            {
                                if (AsWorkPhotoRegister == true)
                                {
                                    neededPhotoCount = 4;
                                }
                            }
                            else
                            {
                                if (AsWorkPhotoRegister == true)
                                {
                                    neededPhotoCount = 6;
                                }
                            }

                            if (photoFileInfoList.IsNullOrEmpty() || fileCount < neededPhotoCount)
                            {
                                DialogManager.Alert(Overlay, $"작업사진을 등록하세요({neededPhotoCount}장)");
                                return;
                            }

                            // At least one photo must sit at FileIndex 0, the first slot,
                            // regardless of how many others are attached.
                            if (photoFileInfoList.Any(i => i.FileIndex == 0) == false)
                            {
                                DialogManager.Alert(Overlay, "증적사진을 등록하세요! \r\n첫 번째 항목에 등록해야합니다");
                                return;
                            }

                            // 계량기 작업정보 상세 조회 ---> 저장:As처리현황
                            // 필수입력!!!!
                            if (IsWorkReasonClose == false)
                            {
                                // A fault reason is required only for work that is not a close,
                                // which matches the meter type rule above.
                                if ( AsFaultReasonSelected == null || AsFaultReasonSelected.IsDummy)
                                {
                                    DialogManager.Alert(Overlay, "장애사유를 선택하세요!");
                                    return;
                                }
                            }

                            // 필수입력!!!!
                            if (AsFaultHandleSelected == null || AsFaultHandleSelected.IsDummy)
                            {
                                // The handling item is required for every work reason.
                                DialogManager.Alert(Overlay, "처리항목을 선택하세요!");
                                return;
                            }

                            // 필수입력!!!!
                                if (IsAbnormalItemNeeded )
                                {
                                    // A special-note item is demanded only when
                                    // IsAbnormalItemNeeded is true. Otherwise AbnormalItemSelect
                                    // may stay empty and is sent as null.
                                    if (AbnormalItemSelect == null || AbnormalItemSelect.IsDummy)
                                    {
                                        DialogManager.Alert(Overlay, "특이사항을 선택하세요!");
                                        return;
                                    }
                                }

                            if (NeedAsReRegister == true)
                            {
                                // A re-registration type must be chosen whenever NeedAsReRegister
                                // is set, because the second AS call after a successful save
                                // depends on it.
                                if (AsTypeByCommonCodeSelected == null || AsTypeByCommonCodeSelected.IsDummy)
                                {
                                    DialogManager.Alert(Overlay, "재접수 요청타입을 선택하세요!");
                                    return;
                                }
                            }

                            // All checks have passed at this point, and the request object is
                            // filled from here on.
                            RegisterMeterUnitWorkResultItem.InstallMngSaveType = InstallMngSaveType;
                            if (EditMode == EditModeType.NEW)
                            {
                                // Only a NEW entry carries the mapping key from the customer's
                                // maintenance history. Edits send null.
                                RegisterMeterUnitWorkResultItem.MeterSuyonggaMapKey = SelectedSuyongga.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                            }
                            else
                            {
                                RegisterMeterUnitWorkResultItem.MeterSuyonggaMapKey = null;
                            }

                            // The AS reply codes come from the fault reason and handling
                            // selections, so a close with no fault reason sends a null reason
                            // code.
                            RegisterMeterUnitWorkResultItem.AsReplyReasonCode = AsFaultReasonSelected?.MstCode;
                            RegisterMeterUnitWorkResultItem.AsReplyProcessCode = AsFaultHandleSelected?.MstCode;

                            // Temporary customer data is always cleared, so the save targets the
                            // selected customer.
                            RegisterMeterUnitWorkResultItem.TempSuyonggaInfo = null;
                            RegisterMeterUnitWorkResultItem.IsTempSuyongga = false;

                            // Communication test results are attached only when the step 2 test
                            // was done. Otherwise any earlier list is replaced with null.
                            if (IsStep2CommTestDone)
                            {
                                RegisterMeterUnitWorkResultItem.CommTestResult =
                                    RemoteUnitInstallCommTestResultInfoList;
                            }
                            else
                            {
                                RegisterMeterUnitWorkResultItem.CommTestResult = null;
                            }

                            var installInfo = RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo;

                            installInfo.SuyPkMain = SelectedSuyongga?.SuyonggaInfo?.SuyPkMain;
                            installInfo.MeterUnitKey = SelectedSuyongga?.SuyonggaInfo?.MeterUnitKey;

                            // The previous keys are blanked and the result id is reset to 0. Each
                            // call generates a fresh result key.
                            installInfo.BeforeMeterUnitKey = "";
                            installInfo.MaintenanceKey = "";
                            installInfo.MeterUnitInstallResultId = 0;
                            installInfo.MeterUnitInstallResultKey = Util.CreateUniqueKeyOnUUID();

                            installInfo.BuildUse = null;
                            // The three skip flags are copied from the loaded detail info rather
                            // than from the dialog's own state.
                            installInfo.IsEnvMeterTypeSkip = MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithDisplayTypeMismatch;
                            installInfo.IsEnvCommTestSkip = MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithCommTestSkip;
                            installInfo.IsEnvCommTestSnSkip = MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithSerialNoMismatch;

                            // WorkAddMngType is stored on the view model as well as on
                            // installInfo: close work for a close reason, replacement install for
                            // anything else.
                            if (IsWorkReasonClose == true)
                            {
                                WorkAddMngType = MngType.계량기관리_폐전작업;
                            }
                            else
                            {
                                WorkAddMngType = MngType.계량기관리_교체설치;
                            }
                            installInfo.WorkAddMngType = WorkAddMngType;
                            installInfo.MngRst = IsWorkResultGood;
                            installInfo.WorkAddProjectId = SelectedProjectId;
                            installInfo.WorkAddCompanyId = SelectedCompanyId;
                            // With no worker selected, the user sequence id is sent as 0.
                            installInfo.MeterUserSeqId = MeterUnitWorkerSelected?.UserSeqId ?? 0;
                            // The work division code is sent only when work types exist. Otherwise
                            // it is null even if a selection lingers.
                            if (IsWorkTypeExists)
                            {
                                installInfo.WorkAddWorkDivisionCode = SelectedWorkType?.MstCode;
                            }
                            else
                            {
                                installInfo.WorkAddWorkDivisionCode = null;
                            }

                            installInfo.WorkAddWorkReasonCode = SelectedWorkReason?.MstCode;
                            installInfo.WorkMeterType = MeterUnitTypeSelected?.MstCode;

                            installInfo.WorkOrder = WorkOrder;
                            installInfo.OldMeterSn = MeterSerialNumber;

                            installInfo.OldMeterType = SelectedSuyongga?.MeterUnitInfo?.MeterType;

                            // The last billed date is formatted as yyyyMMdd, for example 20240315,
                            // and becomes null when there is no date.
                            installInfo.BeforeGumchimDt = LastMonthTaxMeterDate?.ToString("yyyyMMdd");
                            installInfo.BeforeMeterValue = LastMonthTaxMeterValue;
                            installInfo.BeforeUsagedValue = LastMonthUsagedValue;
                            installInfo.OldMeterValue = OldMeterValue;
                            installInfo.IsImpossibleMeterValue = CanNotReadMeterValue;

                            // The building, reason and lagging codes are sent only for a frozen
                            // burst. They are nulled otherwise, so earlier selections are not
                            // carried along.
                            installInfo.IsFrozenBreak = HasFrozenBurst;
                            if (HasFrozenBurst)
                            {
                                installInfo.BuildType = BuildingUseSelected?.MstCode;
                                installInfo.FrozenReason = FrozenBurstReasonSelected?.MstCode;
                                installInfo.LaggingType = LaggingTypeSelected?.MstCode;
                            }
                            else
                            {
                                installInfo.BuildType = null;
                                installInfo.FrozenReason = null;
                                installInfo.LaggingType = null;
                            }

                            installInfo.NewMeterSn = MeterSerialNumberAsNew;
                            installInfo.NewMeterValue = NewMeterValue;
                            installInfo.NewMeterExpireDate = NewMeterExpireDate;
                            // Without a selected production model, the model id is 0 and the name
                            // is null.
                            installInfo.NewModelId = ProductionCompanySelected?.ModelId ?? 0;
                            installInfo.NewModelName = ProductionCompanySelected?.ModelName;
                            installInfo.NewMeterType = MeterUnitTypeAsNewSelected?.MstCode;
                            // The meter type mismatch is always sent as False, while the serial
                            // number mismatch comes from MeterSerialNoMisMatch.
                            installInfo.MeterTypeMismatch = MisMatchType.False;
                            installInfo.MeterSerialNoMismatch = MeterSerialNoMisMatch;

                            // Both caliber numbers fall back to 0 when the new caliber or the
                            // customer's current meter info is missing.
                            installInfo.NewMeterGuNo = SelectedCaliberType?.MeterCaliberNumber ?? 0;
                            installInfo.OldMeterGuNo = SelectedSuyongga?.MeterUnitInfo?.Caliber ?? 0;

                            installInfo.NewSealngSeCde = SealNumber;
                            
                            // The test readings and dates are copied only when the test was done.
                            // Otherwise all six fields are nulled.
                            installInfo.IsCommTest = IsStep2CommTestDone;
                            if (IsStep2CommTestDone)
                            {
                                installInfo.RcvTotalData = RcvTotalData;
                                installInfo.MeteringDate = MeteringDate;
                                installInfo.ReceiveDate = ReceiveDate;
                                installInfo.TestDate = TestDate;
                                installInfo.TestResultMeterValue = MeteringValue;
                                installInfo.TestMeterSerialNo = TestMeterSerialNo;
                            }
                            else
                            {
                                installInfo.RcvTotalData = null;
                                installInfo.MeteringDate = null;
                                installInfo.ReceiveDate = null;
                                installInfo.TestDate = null;
                                installInfo.TestResultMeterValue = null;
                                installInfo.TestMeterSerialNo = null;
                            }

                            if (MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithCommTestSkip)
                            {
                                UtilExtensions.GetDisplayAttributeInfo(MeterUnitWorkInfoErrorType.통신시험_미수행,DisplayAttrType.DESCRIPTION);
                            }
                            if (MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithSerialNoMismatch)
                            {
                                UtilExtensions.GetDisplayAttributeInfo(MeterUnitWorkInfoErrorType.신규계량기정보_통신조회_기물번호불일치,DisplayAttrType.DESCRIPTION);
                            }
                            
                            // X holds longitude and Y holds latitude. The Ori fields take the
                            // original position and the Last fields take the modified one.
                            installInfo.OriGisX = Lon;
                            installInfo.OriGisY = Lat;
                            installInfo.LastGisX = LonByMod;
                            installInfo.LastGisY = LatByMod;

                            // Address1 is the current-form address and Address2 the old-form one,
                            // each for both the original and the modified location.
                            installInfo.OriSuyAddr1 = Address;
                            installInfo.OriSuyAddr2 = AddressByOld;
                            installInfo.LastSuyAddr1 = AddressByMod;
                            installInfo.LastSuyAddr2 = AddressByModOld;

                            // The image list is made of copies of the current photos. The view's
                            // own file items are not placed in the request.
                            var imgList = new List<FileInfoViewModel>();
                            // The first photo's CustomKey is applied to every photo, including old
                            // ones merged in below.
                            string? customKey = photoFileInfoList.FirstOrDefault()?.CustomKey;
                            foreach (var item in photoFileInfoList)
                            {
                                // CustomKey and the audit stamp are set on the original item
                                // before it is copied, so the copy carries both.
                                item.CustomKey = customKey;

                                item.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, now, userInfo,false);
                                var itm = item.DeepCopy();
                                // In Add mode each copy gets a new unique FileKey and a FileID of
                                // 0. In other modes the existing key and id are kept.
                                if (InstallMngSaveType == MeterInstallMngSaveType.Add)
                                {
                                    itm.FileKey = Util.CreateUniqueKeyOnUUID();
                                    itm.FileID = 0;
                                }

                                imgList?.Add(itm);
                            }

                            // Old photos are merged in when both lists have entries, keeping only
                            // those whose FileIndex is not used by a current photo. For example,
                            // current indices {0,2} and old indices {0,1,2,3} add the old 1 and 3.
                            // ExceptBy keeps one old item per remaining index.
                            var old = MeterUnitWorkResultHistoryDetailInfo.AttatchedPhotoFileInfoList.ToList();
                            if (old.IsNullOrEmpty() == false && imgList.IsNullOrEmpty() == false)
                            {
                                List<int> left = imgList.Select(f => f.FileIndex).ToList();
                                List<FileInfoViewModel>? addImageList = old.ExceptBy(left, i => i.FileIndex)?.ToList();
                                if (addImageList.IsNullOrEmpty() == false)
                                {
                                    foreach (var item in addImageList)
                                    {
                                        item.CustomKey = customKey;

                                        item.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, now, userInfo, false);
                                        var itm = item.DeepCopy();
                                        if (InstallMngSaveType == MeterInstallMngSaveType.Add)
                                        {
                                            itm.FileKey = Util.CreateUniqueKeyOnUUID();
                                            itm.FileID = 0;
                                        }

                                        // Merged old photos are sent without FileData, so only
                                        // their metadata goes with the request.
                                        itm.FileData = null;
                                        imgList.Add(itm);
                                    }
                                }
                            }

                            // The combined list replaces any earlier ImgList on the request.
                            RegisterMeterUnitWorkResultItem.ImgList =  imgList;

                            // The note index comes from the special-note selection and the note
                            // text from AbnormalContent.
                            installInfo.MngNoteIndex = AbnormalItemSelect?.MstCode;
                            installInfo.MngNote = AbnormalContent;

                            // The request item is stamped with the same user and time as the
                            // photos. RetisterDate then takes whatever SaveTime holds after that
                            // stamp.
                            RegisterMeterUnitWorkResultItem.UpdateBaseDmlData(userInfo.UserID,userInfo.UserSeqId,now,userInfo,false);
                            RegisterMeterUnitWorkResultItem.RetisterDate = RegisterMeterUnitWorkResultItem.SaveTime;
                            // Errors from steps 1 to 5 are concatenated in step order, and a null
                            // step list counts as empty.
                            List<MeterUnitWorkInfoErrorType> errors = new List<MeterUnitWorkInfoErrorType>();
                            errors.AddRange(ErrorByStep1List ?? []);
                            errors.AddRange(ErrorByStep2List ?? []);
                            errors.AddRange(ErrorByStep3List ?? []);
                            errors.AddRange(ErrorByStep4List ?? []);
                            errors.AddRange(ErrorByStep5List ?? []);
                            z<MeterUnitWorkInfoErrorType> z = new z<MeterUnitWorkInfoErrorType>(errors);

                            // The save runs inside the progress wrapper. Awaiting it here makes
                            // errorLog hold the call's result before it is checked.
                            var dds = RunActionInProgressAsync(async (progress) =>
                            {
                                string rslt = await RegisterMeterUnitWorkResult(progress);
                                errorLog = rslt;
                            }, "계량기 작업정보 등록/수정");
                            await dds;

                            // A non-blank result means failure. The error is logged and shown, and
                            // the dialog stays open.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogUtil.AddLog(errorLog,LogType.ERROR);
                                DialogManager.Alert(Overlay, errorLog);
                            }
                            else
                            {
                                DialogManager.DisplayMessage(Overlay, "저장 성공");

                                // The AS re-registration runs only after the first save succeeded.
                                // It calls the same method with its second argument set to true.
                                if (NeedAsReRegister)
                                {
                                    // errorLog is reset so the second call's outcome is judged on
                                    // its own.
                                    errorLog = null; //오류는 계속 보여도 AS요청 진행은 진행함

                                    // Waits 200 ms after the success message before starting the
                                    // second call.
                                    await Task.Delay(200);

                                    
                                    var ddr = RunActionInProgressAsync(async (progress) =>
                                    {
                                        string rslt = await RegisterMeterUnitWorkResult(progress, true);
                                        errorLog = rslt;
                                    }, "AS재접수 요청 진행");
                                    await ddr;

                                    // A failed re-registration is logged and alerted, but the code
                                    // still goes on to the reload message and closes.
                                    if (!string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        LogUtil.AddLog(errorLog, LogType.ERROR);
                                        DialogManager.Alert(Overlay, errorLog);
                                    }
                                    else
                                    {
                                        DialogManager.DisplayMessage(Overlay, "AS요청 재접수 처리 완료 되었습니다.(동일건: 접수제외)");
                                    }
                                }

                                // The reload request names the work result history menu as the
                                // target, with the work info menu as the second argument.
                                DataReloadRequestMessageWithTarget<MenuType> dto =
                                    new DataReloadRequestMessageWithTarget<MenuType>(
                                        [MenuType.계량기작업결과이력]
                                            .Distinct().ToList(), MenuType.계량기_작업정보);
                                MessagingService.SendMessage(dto);

                                // The dialog closes only on this success path. A failed first save
                                // leaves it open so the user can retry.
                                OnCloseRequested();
                            }
                        }
                        else
                        {
                            // Missing detail info is reported as an error both in the log and in
                            // an alert, with no save attempted.
                            errorLog = "계량기 작업정보 조회결과(MeterUnitWorkResultHistoryDetailInfo)가 NULL 입니다!";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            DialogManager.Alert(Overlay, errorLog);
                        }
                    }
                }
            }
            }
            catch (Exception ex)
            {
                // The exception type, message and stack trace are logged at error level, and the
                // user sees no dialog.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // LogStr and IsBusy are reset on every exit, whether the save succeeded, returned
                // early or threw.
                LogStr = "";
                IsBusy = false;
            }
        }

    }
}
