/*
 * Validates the meter work dialog's selections, readings and photos, copies the view-model state
 * into RegisterMeterUnitWorkResultItem and its MeterUnitInstallInfo, and sends it through
 * MainVM.DataQueryMeterUnitWorkResultRegister inside RunActionInProgressAsync. Each failed check
 * shows an alert and returns. The old-reading check instead asks for confirmation and, if the user
 * declines, returns with focus on that input. After a successful save it can register an AS
 * re-request in a second progress run, then sends a reload message and asks the dialog to close.
 * errorLog is shared between each progress lambda and the code after its await, and the finally
 * block resets LogStr and IsBusy on every exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;

namespace NorveVio
{
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// An async void command handler has no caller that could observe an exception after an
        /// await, so the whole body is wrapped in try/catch. The obj argument decides whether the
        /// save path runs at all.
        /// </summary>
        async void OnSave(object obj)
        {
            // errorLog carries failure text out of the progress lambdas into the checks after each
            // await. It is set to null before the first run so that a value left from earlier
            // cannot mark a successful save as failed.
            string errorLog;

            try
            {
                // CanSave is checked again with the same argument. When it is false the method
                // returns before anything is logged, and the finally block still clears LogStr and
                // IsBusy.
                if (!CanSave(obj)) return;

                LogUtil.AddLog($"저장: 5단계: obj={obj}");

                // now is read once, so every UpdateBaseDmlData stamp and both AS request dates
                // carry the same timestamp.
                DateTime now = DateTime.Now;

                // UserInfo is read once into a local, so the file stamps, the item stamp and the
                // AS request all use the same user object across the awaits below.
                var userInfo = UserInfo;

                errorLog = null;

                // Only a bool argument reaches the save path; null or any other type skips the
                // block and leaves only the finally block to run. The value of isForceSave is not
                // read, so true and false both save.
                if (obj is bool isForceSave)
                {
                    //경고 무시후 강제 저장
                    if (EditMode == EditModeType.VIEW)
                    {
                        DialogManager.Alert(Overlay, "상세보기 화면에서는 저장할 수 없습니다!");
                        return;
                    }

                    // Both focus flags are reset to false first, so that a later assignment of
                    // true after a declined confirm starts from false.
                    this.IsFocusedOldMeterValueInput = false;
                    this.IsFocusedNewMeterValueInput = false;

                    // Every check and the save itself need the loaded detail info. When it is
                    // null, the else branch at the end logs and alerts instead.
                    if (this.MeterUnitWorkResultHistoryDetailInfo != null)
                    {
                        // The target customer must have a non-blank SuyPkMain, because that key is
                        // written to item.SuyPkMain and to the AS request further down.
                        if (this.SelectedSuyongga == null || this.SelectedSuyongga.SuyonggaInfo == null || string.IsNullOrWhiteSpace(this.SelectedSuyongga.SuyonggaInfo.SuyPkMain))
                        {
                            DialogManager.Alert(Overlay, "대상 수용가 정보가 없습니다:SelectedSuyongga");
                            return;
                        }

                        if (this.RegisterMeterUnitWorkResultItem == null)
                        {
                            DialogManager.Alert(Overlay, "계량기 작업 저장 정보가 없습니다:RegisterMeterUnitWorkResultItem");
                            return;
                        }

                        if (this.RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo == null)
                        {
                            DialogManager.Alert(Overlay, "계량기 작업 저장 정보(계량기설지정보)가 없습니다:MeterUnitInstallInfo");
                            return;
                        }

                        // Dummy entries are the placeholder rows of the selection lists. Both the
                        // selected object and its id must be valid, so a real entry whose id is 0
                        // or negative is still rejected.
                        if (this.SelectedTargetProject == null || this.SelectedTargetProject.IsDummy || this.SelectedProjectId <= 0)
                        {
                            DialogManager.Alert(Overlay, "계량기 사업 미선택");
                            return;
                        }

                        if (this.SelectedCompany == null || this.SelectedCompany.IsDummy || this.SelectedCompanyId <= 0)
                        {
                            DialogManager.Alert(Overlay, "계량기 구축사 미선택");
                            return;
                        }

                        // The work type is checked only when the list exists. With a single real
                        // option, a missing selection does not stop the save: after an
                        // informational alert, the first non-dummy entry is selected
                        // automatically.
                        if (this.IsWorkTypeExists == true)
                        {
                            if (this.IsWorkTypeListHasOnlyItem == true)
                            {
                                if (this.SelectedWorkType == null || this.SelectedWorkType.IsDummy == true)
                                {
                                    // selected only supplies the previous work division code from
                                    // the maintenance history for the alert text.
                                    var selected = this.SelectedSuyongga?.HistoryByMeterUnitMaintenance?.WorkDivisionCode;
                                    var validItem = this.WorkTypeList.FirstOrDefault(i => i != null && !i.IsDummy);

                                    DialogManager.Alert(Overlay, $"작업구분 항목 미선택! 유효값으로 교체합니다!\r\n- 기존:{selected}\r\n- 변경:{validItem.MstDisplayName}");
                                    this.SelectedWorkType = validItem;
                                }

                            }
                            else
                            {
                                if (this.SelectedWorkType == null || this.SelectedWorkType.IsDummy == true)
                                {
                                    DialogManager.Alert(Overlay, "작업구분 항목을 선택하세요!");
                                    return;
                                }

                            }
                        }

                        if (this.SelectedWorkReason == null || this.SelectedWorkReason.IsDummy == true)
                        {
                            DialogManager.Alert(Overlay, "작업사유 항목을 선택하세요!");
                            return;
                        }

                        // For a work reason that is not a closing one, the meter type selection is
                        // mandatory; closing work skips this check. The alert uses
                        // MeterUnitTypeTitle as the field label.
                        if (IsWorkReasonClose == false)
                        {
                            //2025-01-07 계량기 타입 입력사항 추가 (OCR)
                            if (MeterUnitTypeSelected == null || MeterUnitTypeSelected.IsDummy)
                            {
                                DialogManager.Alert(Overlay, $"{MeterUnitTypeTitle} 항목을 선택하세요!");
                                return;
                            }
                        }


                        #region 전월지침, 전월지수 이상값 체크 (사용자 확인팝업 표시)
                        // The old reading is checked only when the meter could be read and the
                        // value passed its own validation. Without a last-month billed reading it
                        // is compared with oldMeterValueCirteria; otherwise it is compared with
                        // LastMonthTaxMeterValue. Example: a billed reading of 120.000 and an
                        // entered 118.500 raise a confirm, and any answer other than YES or OK
                        // returns and focuses the old-reading input.
                        if ((this.CanNotReadMeterValue == false)
                            && (this.HasErrorByOldMeterValueInvalid == false))
                        {
                            if (this.LastMonthTaxMeterValue == null)
                            {
                                if ((this.OldMeterValue < this.oldMeterValueCirteria))
                                {
                                    var isAlert = DialogManager.Confirm(Overlay, $"'철거지침'이 '너무 작은' 값입니다.\r\n-철거지침: {OldMeterValue:N3}m³" + "\r\n" + Res.common_SaveAsk);
                                    if (isAlert != DialogReturnType.YES
                                        && isAlert != DialogReturnType.OK)
                                    {
                                        this.IsFocusedOldMeterValueInput = true;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                if (OldMeterValue < this.LastMonthTaxMeterValue)
                                {
                                    var isAlert = DialogManager.Confirm(Overlay, $"'철거지침'이 '전월 과금 지침'보다 작습니다.\r\n-철거지침: {OldMeterValue:N3}m³\r\n-전월과금지침: {LastMonthTaxMeterValue:N3}m³" + "\r\n" + Res.common_SaveAsk);
                                    if (isAlert != DialogReturnType.YES
                                        && isAlert != DialogReturnType.OK)
                                    {
                                        this.IsFocusedOldMeterValueInput = true;
                                        return;
                                    }
                                }
                            }
                        }
                        #endregion 전월지침, 전월지수 이상값 체크

                        // A completed result on a customer with the remote step enabled cannot be
                        // saved until the communication test has been done.
                        if (this.IsWorkResultGood == MngRst.완료 && this.IsStep2Enabled == true)
                        {

                            if (this.IsStep2CommTestDone == false)
                            {
                                DialogManager.Alert(Overlay, "원격대상 수용가입니다.통신시험을 진행하세요!");
                                return;
                            }
                        }

                        #region 첨부파일 데이터 세팅
                        // Placeholder rows are dropped, and fileCnt is then taken from this
                        // filtered list, so the dummy row never counts toward the photo minimum.
                        IEnumerable<FileInfoViewModel> fileList = null;

                        fileList = this.AttatchedFilesVM.FileRawDataList.Where(i => i != null && i.IsDummy == false).ToList();
                        var fileCnt = this.AttatchedFilesVM.FileItemCount;

                        fileCnt = fileList.Count();

                        // The photo minimum is 1. With AsWorkPhotoRegister it rises to 4 for
                        // closing work and to 6 otherwise. Example: non-closing AS work with 5
                        // real photos fails, and the alert asks for 6.
                        int minReqPhotoCnt = 1; //최소 1장
                                                //정상(설치)으로 처리불가 상태일 경우 4장 필수
                        if (IsWorkReasonClose == true)
                        {
                            if (this.AsWorkPhotoRegister)
                            {
                                minReqPhotoCnt = 4;
                            }
                        }
                        else
                        {
                            if (this.AsWorkPhotoRegister)
                            {
                                minReqPhotoCnt = 6; //장애 조치시 이슈성 사진 첨부 필수 (기존 5장)
                            }
                        }

                        if (fileList.IsNullOrEmpty() || fileCnt < minReqPhotoCnt)
                        {
                            DialogManager.Alert(Overlay, $"작업사진을 등록하세요({minReqPhotoCnt}장)");
                            return;
                        }

                        // Besides the count, a photo must sit in slot FileIndex 0; a full set that
                        // leaves the first slot empty is rejected.
                        if (fileList.Any(i => i.FileIndex == 0) == false)
                        {
                            DialogManager.Alert(Overlay, "증적사진을 등록하세요! \r\n첫 번째 항목에 등록해야합니다");
                            return;
                        }
                        #endregion 첨부파일 데이터 세팅

                        // A fault reason is required only for non-closing work, while the handling
                        // item below is required in every case.
                        if (this.IsWorkReasonClose == false)
                        {
                            if (this.AsFaultReasonSelected == null || this.AsFaultReasonSelected.IsDummy == true)
                            {
                                DialogManager.Alert(Overlay, "장애사유를 선택하세요!");
                                return;
                            }
                        }

                        if (this.AsFaultHandleSelected == null || this.AsFaultHandleSelected.IsDummy == true)
                        {
                            DialogManager.Alert(Overlay, "처리항목을 선택하세요!");
                            return;
                        }

                        if (this.IsAbnormalItemNeeded)
                        {
                            if (this.AbnormalItemSelect == null || this.AbnormalItemSelect.IsDummy == true)
                            {
                                DialogManager.Alert(Overlay, "특이사항을 선택하세요!");
                                return;
                            }
                        }

                        // When an AS re-request is needed, a request type must be chosen; its
                        // MstCode becomes AsTypeCode of the request built after the save.
                        if (this.NeedAsReRegister)
                        {
                            if (this.AsTypeByCommonCodeSelected == null || this.AsTypeByCommonCodeSelected.IsDummy == true)
                            {
                                DialogManager.Alert(Overlay, "재접수 요청타입을 선택하세요!");
                                return;
                            }
                        }

                        // From here on, view-model state is copied into
                        // RegisterMeterUnitWorkResultItem, which is the object handed to the
                        // register query.
                        RegisterMeterUnitWorkResultItem.InstallMngSaveType = this.InstallMngSaveType;

                        // Edits reuse the customer-meter mapping key from the maintenance history,
                        // which may itself be null; new entries always send null.
                        if (EditMode != EditModeType.NEW)
                        {
                            this.RegisterMeterUnitWorkResultItem.MeterSuyonggaMapKey = this.SelectedSuyongga.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                        }
                        else
                        {
                            this.RegisterMeterUnitWorkResultItem.MeterSuyonggaMapKey = null;
                        }

                        this.RegisterMeterUnitWorkResultItem.AsReplyReasonCode = this.AsFaultReasonSelected?.MstCode;
                        this.RegisterMeterUnitWorkResultItem.AsReplyProcessCode = this.AsFaultHandleSelected?.MstCode;

                        // The temporary-customer fields are always cleared, because the save
                        // targets SelectedSuyongga.
                        this.RegisterMeterUnitWorkResultItem.TempSuyonggaInfo = null;
                        this.RegisterMeterUnitWorkResultItem.IsTempSuyongga = false;

                        // The comm test result list is attached only when the test was done;
                        // otherwise it is null, matching item.IsCommTest further down.
                        if (this.IsStep2CommTestDone == true)
                        {
                            this.RegisterMeterUnitWorkResultItem.CommTestResult = this.RemoteUnitInstallCommTestResultInfoList;
                        }
                        else
                        {
                            this.RegisterMeterUnitWorkResultItem.CommTestResult = null;
                        }

                        // item is read from RegisterMeterUnitWorkResultItem and not copied here,
                        // so each assignment below changes the data that is sent.
                        var item = this.RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo;

                        item.SuyPkMain = this.SelectedSuyongga?.SuyonggaInfo?.SuyPkMain;
                        item.MeterUnitKey = this.SelectedSuyongga?.SuyonggaInfo?.MeterUnitKey;
                        // The previous-meter and maintenance keys are emptied, the result id is 0,
                        // and a fresh UUID is set as the result key, so each save produces a new
                        // result key.
                        item.BeforeMeterUnitKey = "";
                        item.MaintenanceKey = "";
                        item.MeterUnitInstallResultId = 0;
                        item.MeterUnitInstallResultKey = Util.CreateUniqueKeyOnUUID();

                        item.BuildUse = null;
                        // The three environment skip flags are taken from the permissions in the
                        // detail info, not from the user's input.
                        item.IsEnvMeterTypeSkip = MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithDisplayTypeMismatch;
                        item.IsEnvCommTestSkip = MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithCommTestSkip;
                        item.IsEnvCommTestSnSkip = MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithSerialNoMismatch;
                        // The management type is chosen from IsWorkReasonClose: closing work uses
                        // the closing type, and everything else uses replacement install. The
                        // choice is kept on the view model as well as on item.
                        WorkAddMngType = IsWorkReasonClose == true ? MngType.계량기관리_폐전작업 : MngType.계량기관리_교체설치;
                        item.WorkAddMngType = WorkAddMngType;
                        item.MngRst = IsWorkResultGood;
                        item.WorkAddProjectId = this.SelectedProjectId;
                        item.WorkAddCompanyId = this.SelectedCompanyId;
                        // With no worker selected, the worker id falls back to 0. The work
                        // division code is sent only when work types exist; otherwise it is null.
                        item.MeterUserSeqId = this.MeterUnitWorkerSelected?.UserSeqId ?? 0;
                        item.WorkAddWorkDivisionCode = this.IsWorkTypeExists ? this.SelectedWorkType?.MstCode : null;
                        item.WorkAddWorkReasonCode = this.SelectedWorkReason?.MstCode;

                        item.WorkMeterType = this.MeterUnitTypeSelected?.MstCode; //2025-01-07 OCR

                        item.WorkOrder = WorkOrder;
                        item.OldMeterSn = MeterSerialNumber;
                        item.OldMeterType = this.SelectedSuyongga?.MeterUnitInfo?.MeterType;
                        // The last-month reading date is sent as a yyyyMMdd string; a null date
                        // stays null.
                        item.BeforeGumchimDt = this.LastMonthTaxMeterDate?.ToString("yyyyMMdd");
                        item.BeforeMeterValue = LastMonthTaxMeterValue;
                        item.BeforeUsagedValue = this.LastMonthUsagedValue;
                        item.OldMeterValue = OldMeterValue;
                        item.IsImpossibleMeterValue = this.CanNotReadMeterValue;
                        item.IsFrozenBreak = this.HasFrozenBurst;
                        // Building use, freeze reason and lagging type are sent only for a frozen
                        // burst. Otherwise they are nulled, so earlier selections in those lists
                        // are not saved.
                        if (HasFrozenBurst)
                        {
                            item.BuildType = this.BuildingUseSelected?.MstCode;
                            item.FrozenReason = this.FrozenBurstReasonSelected?.MstCode;
                            item.LaggingType = this.LaggingTypeSelected?.MstCode;
                        }
                        else
                        {
                            item.BuildType = null;
                            item.FrozenReason = null;
                            item.LaggingType = null;
                        }
                        item.NewMeterSn = MeterSerialNumberAsNew;
                        item.NewMeterValue = NewMeterValue;

                        item.NewMeterExpireDate = NewMeterExpireDate;
                        // With no production company selected, the model id is 0 and the model
                        // name is null.
                        item.NewModelId = this.ProductionCompanySelected?.ModelId ?? 0;
                        item.NewModelName = this.ProductionCompanySelected?.ModelName;

                        item.NewMeterType = this.MeterUnitTypeAsNewSelected?.MstCode;

                        // The meter type mismatch is always sent as NONE, while the serial number
                        // mismatch comes from the view state.
                        item.MeterTypeMismatch = MisMatchType.NONE;
                        item.MeterSerialNoMismatch = this.MeterSerialNoMisMatch;

                        // Both caliber numbers fall back to 0 when the caliber selection or the
                        // meter info is missing.
                        item.NewMeterGuNo = this.SelectedCaliberType?.MeterCaliberNumber ?? 0;
                        item.OldMeterGuNo = this.SelectedSuyongga?.MeterUnitInfo?.Caliber ?? 0;
                        item.NewSealngSeCde = this.SealNumber;
                        item.IsCommTest = this.IsStep2CommTestDone;

                        // The test receive data, dates, reading and serial number are copied only
                        // after a completed comm test; otherwise all six are nulled.
                        if (this.IsStep2CommTestDone)
                        {
                            item.RcvTotalData = this.RcvTotalData;
                            item.MeteringDate = this.MeteringDate;
                            item.ReceiveDate = this.ReceiveDate;
                            item.TestDate = this.TestDate;
                            item.TestResultMeterValue = this.MeteringValue;
                            item.TestMeterSerialNo = this.TestMeterSerialNo;
                        }
                        else
                        {
                            item.RcvTotalData = null;
                            item.MeteringDate = null;
                            item.ReceiveDate = null;
                            item.TestDate = null;
                            item.TestResultMeterValue = null;
                            item.TestMeterSerialNo = null;
                        }

                        if (MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithCommTestSkip == true)
                        {
                            var keyAttr = MeterUnitWorkInfoErrorType.통신시험_미수행.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        }

                        if (MeterUnitWorkResultHistoryDetailInfo.IsCanInstallWithSerialNoMismatch == true)
                        {
                            var keyAttr = MeterUnitWorkInfoErrorType.신규계량기정보_통신조회_기물번호불일치.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        }

                        // Longitude goes to X and latitude to Y. The original and the modified
                        // coordinates and addresses are both sent.
                        item.OriGisX = this.Lon;
                        item.OriGisY = this.Lat;
                        item.LastGisX = this.LonByMod;
                        item.LastGisY = this.LatByMod;
                        item.OriSuyAddr1 = this.Address;
                        item.OriSuyAddr2 = this.AddressByOld;
                        item.LastSuyAddr1 = this.AddressByMod;
                        item.LastSuyAddr2 = this.AddressByModOld;

                        var newFileInfoList = new List<FileInfoViewModel>();
                        // The CustomKey of the first photo is applied to every new file and to
                        // every stored file that is merged below, so all attachments share one
                        // key.
                        var commentKey = fileList?.FirstOrDefault()?.CustomKey;

                        foreach (var fi in fileList)
                        {
                            fi.CustomKey = commentKey;

                            // Each file is stamped before DeepCopy, so the copy carries the stamp,
                            // and the stamp also stays on the original entry in AttatchedFilesVM.
                            // With 정보변경저장 the copy gets a new FileKey and FileID 0, so it does not
                            // carry the stored file's identity.
                            fi.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, now, userInfo);

                            var newItem = fi.DeepCopy();
                            if (this.InstallMngSaveType == MeterInstallMngSaveType.정보변경저장)
                            {
                                newItem.FileKey = Util.CreateUniqueKeyOnUUID();
                                newItem.FileID = 0;
                            }

                            newFileInfoList.Add(newItem);
                        }

                        var srcFileList = this.MeterUnitWorkResultHistoryDetailInfo.AttatchedPhotoFileInfoList.ToList();

                        // Stored photos are merged only when both the stored and the new lists
                        // have items. A stored photo is re-added only if its FileIndex is not
                        // taken by a new one. Example: new indexes 0 and 2 against stored 0, 1, 2
                        // and 3 add back stored 1 and 3.
                        if (srcFileList.IsNullOrEmpty() == false && newFileInfoList.IsNullOrEmpty() == false)
                        {
                            // 신규 파일 리스트의 index를 구함
                            var srcFileIndexList = newFileInfoList.Select(f => f.FileIndex).ToList();

                            // 두번째 파일 리스트에서 첫번째 파일 리스트에 없는 상대 여집합 리스트를 구함 (차집합)
                            var exceptList = srcFileList.ExceptBy(srcFileIndexList, i => i.FileIndex).ToList();

                            if (!exceptList.IsNullOrEmpty())
                            {
                                foreach (var fi in exceptList)
                                {
                                    fi.CustomKey = commentKey;

                                    fi.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, now, userInfo);

                                    var newItem = fi.DeepCopy();
                                    if (this.InstallMngSaveType == MeterInstallMngSaveType.정보변경저장)
                                    {
                                        newItem.FileKey = Util.CreateUniqueKeyOnUUID();
                                        newItem.FileID = 0;
                                    }

                                    newItem.FileData = null; //데이터는 올리지 않는다...(서버에서 데이터 가져옴)
                                    
                                    newFileInfoList.Add(newItem);
                                }
                            }
                        }

                        // ImgList receives the merged list: new photos with their data, plus
                        // stored photos without data.
                        this.RegisterMeterUnitWorkResultItem.ImgList = newFileInfoList;

                        item.MngNoteIndex = this.AbnormalItemSelect?.MstCode;
                        item.MngNote = this.AbnormalContent;

                        // The item is stamped only after all of its fields are set. RetisterDate
                        // is copied from SaveTime after this stamp, so it reads the value present
                        // after stamping.
                        this.RegisterMeterUnitWorkResultItem.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, now, userInfo);

                        this.RegisterMeterUnitWorkResultItem.RetisterDate = this.RegisterMeterUnitWorkResultItem.SaveTime;

                        #region 오류리스트 항목에 대한 String 갱신
                        // The errors of the five steps are gathered in step order; a null step
                        // list adds nothing, through the empty collection expression.
                        var newErrStrList = new List<MeterUnitWorkInfoErrorType>();

                        newErrStrList.AddRange(this.ErrorByStep1List ?? []);
                        newErrStrList.AddRange(this.ErrorByStep2List ?? []);
                        newErrStrList.AddRange(this.ErrorByStep3List ?? []);
                        newErrStrList.AddRange(this.ErrorByStep4List ?? []);
                        newErrStrList.AddRange(this.ErrorByStep5List ?? []);

                        #endregion 오류리스트 항목에 대한 String 갱신

                        // errorLog is captured by the lambda. It is set when the query reports
                        // failure or the item lands in the fail list, and is checked after the
                        // progress run ends.
                        await RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            // The begin and end reports bracket the query, so the progress display
                            // shows when the server call starts and finishes.
                            progress?.Report(Res.common_Query + ": " + Res.common_Begin);

                            // The request wraps the prepared item without copying it, so the query
                            // sends the state built above.
                            var requestParam = new RegisterMeterUnitWorkResultQueryParameterDtoViewModel(null);
                            requestParam.RegisterMeterUnitWorkResultItemForSave = this.RegisterMeterUnitWorkResultItem;

                            var reponseResult = await this.MainVM.DataQueryMeterUnitWorkResultRegister(requestParam);

                            // A successful query can still report failed entries; any entry in
                            // failList counts as a failed save, and the message shows the success
                            // and failure counts.
                            var queryResult = reponseResult.QueryResult;
                            if (queryResult.IsSuccess)
                            {
                                var data = reponseResult.ResultData;

                                var successList = data.SuccessList;
                                var failList = data.FailList;

                                LogUtil.AddLog($"successList={successList?.Count()} / failList={failList?.Count()}");
                                if (failList?.Any() == true)
                                {
                                    errorLog = $"계량기 작업정보 저장 실패\r\n- 성공: {successList?.Count()} / 실패: {failList?.Count()}";
                                }
                            }
                            else
                            {
                                // For a failed query, the message combines the response's ErrorLog
                                // with the result code, the displayed error code and the reason.
                                errorLog = reponseResult.ErrorLog + $"\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }

                            progress?.Report(Res.common_Query + ": " + Res.common_End);
                        }, "계량기 작업정보 등록/수정");

                        // A blank errorLog means the save succeeded. Otherwise the method alerts
                        // and returns before the AS request, the reload message and the close
                        // request.
                        if (string.IsNullOrWhiteSpace(errorLog) == false)
                        {
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            DialogManager.Alert(Overlay, errorLog);
                            return;
                        }

                        DialogManager.DisplayMessage(Overlay, "저장 성공");

                        #region AS재접수 요청 등록
                        // The AS re-request runs only after a successful save. errorLog is cleared
                        // so this second run is judged on its own result, and a 200 ms wait
                        // separates the two progress runs.
                        if (NeedAsReRegister)
                        {
                            errorLog = null;

                            await Task.Delay(200);

                            await RunActionInProgressAsync(async progress =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                                progress?.Report(Res.common_Query + ": " + Res.common_Begin);

                                var itemList = new List<AfterServiceItemDtoViewModel>();

                                // The request starts in the waiting status, with fresh board,
                                // request and reply keys and CompanyId 0. All reply fields are
                                // emptied, because only the request side is filled in.
                                var asItem = new AfterServiceItemDtoViewModel(null);

                                asItem.RequestDateTime = now;
                                asItem.SuyPkMain = this.SelectedSuyongga?.SuyonggaInfo?.SuyPkMain ?? "";
                                asItem.CompanyId = 0;
                                asItem.CompanyInfo = null;
                                asItem.AsBoardId = 0;
                                asItem.AsBoardKey = Util.CreateUniqueKeyOnUUID();
                                asItem.AsStatus = AsStatus.대기;
                                asItem.AsTypeCode = AsTypeByCommonCodeSelected?.MstCode;
                                asItem.ReqKey = Util.CreateUniqueKeyOnUUID();
                                asItem.ReqUserSeqId = userInfo.UserSeqId;
                                asItem.RequestDateTime = now;
                                asItem.RequestUserInfo = userInfo;
                                // The request text lists the fault reason and the handling item by
                                // display name. The abnormal content is added on its own line only
                                // when it is not blank.
                                var strb = $"장애사유:{this.AsFaultReasonSelected.MstDisplayName}" +
                                $"\r\n처리항목:{this.AsFaultHandleSelected.MstDisplayName}";
                                if (string.IsNullOrWhiteSpace(this.AbnormalContent)  == false)
                                {
                                    strb += $"\r\n특이내용:{this.AbnormalContent}";
                                }
                                asItem.ReqContent = strb;

                                asItem.ReplyKey = Util.CreateUniqueKeyOnUUID();
                                asItem.ReplyUserSeqId = 0;
                                asItem.ReplyDateTime = default;
                                asItem.ReplyUserInfo = null;
                                asItem.ReplyContent = null;
                                asItem.ReplyReasonCode = null;
                                asItem.ReplyReasonInfo = null;
                                asItem.ReplyProcessCode = null;
                                asItem.ReplyProcessInfo = null;
                                asItem.AttatchedPhotoFileInfoByReplyList = null;

                                // The AS item is stamped with the same user and timestamp as the
                                // saved work, plus an extra true argument.
                                asItem.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, now, userInfo, true);

                                itemList.Add(asItem);

                                // The request is sent as an INSERT with the request-add detail
                                // type. The photo argument is AttatchedPhotoFileInfoByRequestList,
                                // which this method never sets.
                                SetType saveSetType = SetType.INSERT;
                                BoardDmlDetailType boardDetailType = BoardDmlDetailType.요청_추가;
                                var reponseResult = await this.MainVM.DataQueryMaintenanceManagementAfterServiceRegister(itemList
                                    , setType: saveSetType
                                    , setDetailType: boardDetailType
                                    , attatchedPhotoFileInfoList: asItem.AttatchedPhotoFileInfoByRequestList);

                                var queryResult = reponseResult.QueryResult;
                                if (queryResult.IsSuccess)
                                {
                                    var data = reponseResult.ResultData;

                                    var successList = data.SuccessList;
                                    var failList = data.FailList;

                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                    // Failed entries in a successful response count as a failed
                                    // re-request, reported with the success and failure counts.
                                    if (failList.Any())
                                    {
                                        errorLog = $"AS요청 재접수 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                    }
                                }
                                else
                                {
                                    // For a failed query, the message is built from the response's
                                    // ErrorLog together with the result code, the displayed error
                                    // code and the reason.
                                    errorLog = reponseResult.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = errorLog + $"\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                    }
                                    else
                                    {
                                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                    }
                                }

                                progress?.Report(Res.common_Query + ": " + Res.common_End);
                            }, "AS재접수 요청 진행");

                            // A failed AS request only alerts and does not return, because the
                            // work save has already succeeded, so the reload and the close request
                            // below still run.
                            if (string.IsNullOrWhiteSpace(errorLog) == false)
                            {
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                DialogManager.Alert(Overlay, errorLog);
                            }
                            else
                            {
                                DialogManager.DisplayMessage(Overlay, "AS요청 재접수 처리 완료 되었습니다.(동일건: 접수제외)");
                            }
                        }
                        #endregion AS재접수 요청 등록

                        //데이터 리로드 요청
                        var param = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.유지관리종합정보_AS요청게시판 }, MenuType.계량기_작업정보);
                        // The reload message names the AS request board as its target list and the
                        // meter work info menu as its second argument, so those screens can
                        // refresh after the save.
                        MessagingService.SendMessage(param);

                        // The close request is reached only after a successful save, whatever the
                        // result of the optional AS request.
                        OnCloseRequested();

                        return;
                    }
                    else
                    {
                        // Reached when the detail info was not loaded. Nothing is validated or
                        // sent; the message is logged as an error and shown to the user.
                        errorLog = $"계량기 작업정보 조회결과(MeterUnitWorkResultHistoryDetailInfo)가 NULL 입니다!";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is only logged, with its type, message and stack trace. No alert
                // is shown, and the dialog stays open.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // The finally block runs on every return, including each validation early-return
                // and the CanSave exit, so LogStr is cleared and IsBusy is reset in all cases.
                LogStr = "";
                IsBusy = false;
            }
        }

    }
}
