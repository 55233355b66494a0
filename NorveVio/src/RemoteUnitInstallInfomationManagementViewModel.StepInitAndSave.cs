using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using static LanvoRix.UtilExtensions;

namespace NorveVio
{
    /// <summary>
    /// NorveVio - [설치정보관리] 뷰모델
    /// </summary>
    public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// 초기화 - 1단계 (관제괸련 초기화)
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInitStep1(object obj)
        {
            // An async void command handler, so nothing awaits it. Any exception has to be caught
            // and logged here, or it would reach the dispatcher unhandled.
            try
            {
                // Common
                if (!CanInitStep1(obj)) return;

                LogUtil.AddLog($"초기화: 1단계: obj={obj}");

                // Confirm is called synchronously and its result is compared right away. The reset
                // happens only when the answer is exactly DialogReturnType.YES.
                var rst = DialogManager.Confirm(Overlay, 
                    "단말기 조회결과가 초기화됩니다.\r\n" 
                    + Res.common_ProceedAsk);

                LogUtil.AddLog($"확인메시지 결과={rst}");

                // 관제정보 초기화
                if (rst == DialogReturnType.YES)
                {
                    // The unit search result is only cleared after a Yes. On any other answer the
                    // earlier lookup stays in place and the handler just returns.
                    IsSearchSuccess = null;
                    IsStep1Success = null;
                    SelectedSuyonggaByRemoteUnitSearch = null;
                    RemoteUnitSearchVM.SearchKeyword = null;
                }               
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 초기화 - 2단계 (통신시험 관련 초기화)
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInitStep2(object obj)
        {
            // Like step 1, this is async void with its own catch. A failed reset is logged and
            // does not propagate.
            try
            {
                // Common
                if (!CanInitStep2(obj)) return;

                LogUtil.AddLog($"초기화: 2단계: obj={obj}");

                var rst = DialogManager.Confirm(Overlay,
                    "통신시험 조회결과가 초기화됩니다.\r\n"
                    + Res.common_ProceedAsk);

                LogUtil.AddLog($"확인메시지 결과={rst}");
                // 통신시험 정보 초기화
                if (rst == DialogReturnType.YES)
                {
                    // All communication-test fields go back to null, and both error flags go back
                    // to false. This means a later save cannot reuse values from a test that was
                    // cleared.
                    IsStep2Success = null;
                    MeteringDate = null;
                    ReceiveDate = null;
                    TestDate = null;
                    MeteringValue = null;
                    MeteringValueByManual = null;
                    // - - - - - - - - - - - - - - - -
                    var taxDateLastmonth = _installCompleteInfomationManagementInfo.LastMonthTaxMeterDate;
                    var taxValueLastmonth = _installCompleteInfomationManagementInfo.LastMonthTaxMeterValue;
                    
                    var taxDateTwoMonthAgo = _installCompleteInfomationManagementInfo.TwoMonthAgoTaxMeterDate;
                    var taxValueTwoMonthAgo = _installCompleteInfomationManagementInfo.TwoMonthAgoTaxMeterValue;
                    // - - - - - - - - - - - - - - - -
                    TestMeterSerialNo = null;
                    // The customer meter serial is reloaded from the loaded install info rather
                    // than cleared. Every link in the chain is null-conditional, so a missing
                    // SuyonggaTotalInfo or MeterUnitInfo leaves it null.
                    SuyMeterSerialNo = _installCompleteInfomationManagementInfo.SuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber;
                    RmUnitTestResultDetail = null;
                    RemoteUnitInstallCommTestResultInfoList = null;
                    HasErrorByCommTestReceiveFailed = false;
                    HasErrorByEtcAsStep2 = false;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 저장
        /// </summary>
        /// <param name="obj"></param>
        private async void OnSave(object obj)
        {
            // Save runs only when the command parameter is a bool. true means a forced save and
            // false means a normal save. Any other parameter, including null, falls through to the
            // return in the else branch without doing anything.
            try
            {
                // Common
                if (!CanSave(obj)) return;
                LogUtil.AddLog($"저장: 5단계: obj={obj}");

                // (단말기)설치정보 수정
                string errMsg = null;

                // 지시자 (강제수행 여부, 기본값: false)
                bool isForceSave = default;
                if (obj is bool)
                {
                    isForceSave = (bool)obj;

                    // 강제수행 진입시 - 경고창 띄움!
                    if (isForceSave == true)
                    {
                        // Check=> '1.단말기 정보조회 단계'
                        if (IsStep1Success != true)
                            Overlay.ToastAsync("'1.단말기 정보조회 단계': 점검사항 미해결!", NotiLevel.IMPORTANT);

                        // Check=> '5.작업결과 단계'
                        if (!IsStep5Success)
                            Overlay.ToastAsync("'5.작업결과 단계': 점검사항 미해결!", NotiLevel.IMPORTANT);

                        // Resolve=> 강제수행 갈거냐고 한번 물어봄!
                        var rst = DialogManager.Confirm(Overlay, "[설치정보 관리 / 설치완료 저장(강제)]" +
                            "\r\n\r\n" +
                            "일부 항목 유효성 체크없이, " +
                            "'설치완료' 저장합니다." +
                            "\r\n" +
                            "일부 메뉴(준공관리/준공사진/유지관리)에서, " +
                            "값의 누락이나, 이상값이 조회될 수 있습니다." +
                            "\r\n" +
                            Res.common_SaveAsk);
                        // A forced save goes ahead on either Yes or Ok. Any other answer cancels
                        // before the install result is touched.
                        if (!(rst == DialogReturnType.YES  
                            || rst == DialogReturnType.OK)) return;
                    }
                }
                else
                {
                    // A non-bool parameter is not treated as a normal save. It returns here before
                    // any validation or write.
                    return;
                }

                // Check!! 단말기설치정보(RemoteUnitInstallResultInfo) NULL 여부
                // * RemoteUnitInstallResultInfo => RemoteUnitInstallResultInfoDtoViewModel
                // * 만일을 대비한 방어코딩!!
                if (InstallCompleteInfomationManagementInfo?.RemoteUnitInstallResultInfo != null)
                {
                    // ↑ 영역: RemoteUnitInstallResultInfo=> NULL 아님!!
                    // =====================================================================

                    // Check - 1. NULL + 단말기 타입 불일치 체크
                    if (MngTypeByLoad != MngType.원격단말기_정보변경)
                    {
                        // The display-type mismatch blocks the save only when the stored record
                        // does not already mark that mismatch (Yes flag false) and the live check
                        // found one. In edit mode this check is skipped.
                        if (InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.EnvDisplayTypeMismatchYn == false
                            && HasErrorByRemoteUnitTypeMismatch == true)
                        {
                            errMsg = "단말기 타입 불일치";
                            DialogManager.Alert(Overlay, $"'1.단말기 정보조회 단계': {errMsg}!");
                            return;
                        }
                    }
                 
                    // Check - 2. NULL + 기물번호 불일치 체크
                    if (MngTypeByLoad != MngType.원격단말기_정보변경)
                    {
                        // The meter-serial mismatch follows the same rule as the display-type
                        // mismatch. It blocks only when the record has not recorded it and the
                        // live check flags it, and never in edit mode.
                        if (InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.EnvMeterSerialNoMismatchYn == false
                            && HasErrorByThingNumberMismatch == true)
                        {
                            errMsg = "기물번호 불일치";
                            DialogManager.Alert(Overlay, $"'2.단말기 통신시험 단계': {errMsg}!");
                            return;
                        }
                    }
                   
                    // =====================================================================
                    // ↑ - NULL 체크
                    // ↓ - 단말기 & 통신시험 정보 변경
                    // =====================================================================

                    // 단말기 신규 등록(설치) // 단말기 FOTA(변경) // 단말기 FOTA(재등록) // 단말기 철거(변경) ! (기본값)
                    // ※ 단말기번호 직접 입력은 불가! 조회만 가능함!
                    // ※ 단말기와 통신시험은 무조건 한 묶음임!!!
                    // 예1: 단말기 변경 시, 통신 시험결과는 보통 하나만 있음! (단말기 1개에 수용가 1개)
                    // 예2: 스마트FOTA 시, 통신 시험결과는 보통 2개 가짐! (단말기 2개에 수용가 1개)
                    // - - - - - - - - - - - - - - - - - - - - - - -
                    // ※ 추가 설명: '정보변경모드(MngType.원격단말기_정보변경)'에서는 재등록이 불가함
                    // - - - - - - - - - - - - - - - - - - - - - - -
                    if (MngTypeByLoad == MngType.원격단말기_정보변경)
                        Overlay.ToastAsync("정보변경모드: 단말기 정보 변경 없음!", NotiLevel.IMPORTANT);

                    // Check - 1. NULL(기본값) && !정보변경모드
                    if (!UseInstalledRemoteUnit && MngTypeByLoad != MngType.원격단말기_정보변경)
                    {
                        // Check=> '1.단말기 정보조회 단계'
                        if (IsStep1Success != true)
                            Overlay.ToastAsync("'1.단말기 정보조회 단계': 점검사항 미해결!", NotiLevel.IMPORTANT);
                        // - - - - - - - - - - - - - - - - - -

                        // 재등록 선택 시!
                        // 단말기에 연결된 설치완료 정보(InstallCompleteInfomationManagementInfo)을 초기화
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.BeforeRemoteUnitKey = RemoteUnitKeyFromBasic;

                        // 반영 시점: '설치관리'가 저장될 때
                        if (SelectedSuyonggaByRemoteUnitSearch?.RemoteUnitInfo?.RemoteUnitKey is not null)
                            InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.RemoteUnitKey = SelectedSuyonggaByRemoteUnitSearch?.RemoteUnitInfo?.RemoteUnitKey;

                        // # 문자값 컨버터(9.5 => 9.5형)
                        if (SelectedSuyonggaByRemoteUnitSearch?.RemoteUnitInfo?.DisplayType is not null)
                            InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.InstallDisplayType = SelectedSuyonggaByRemoteUnitSearch.RemoteUnitInfo.DisplayType;
                    }

                    // Check - 2. NULL(기본값) && 정보변경모드
                    if (MngTypeByLoad == MngType.원격단말기_정보변경)
                    {
                        // 설치정보관리(편집)에서만 가능하기 때문에!
                        // 설치모드 -> 정보변경모드는 => 단말기/수용가 인터페이스에서 변경하는 것이기 때문에!
                        Overlay.ToastAsync("정보변경모드: 단말기 통신시험 변경 없음!", NotiLevel.IMPORTANT);
                    }
                    else
                    {
                        // 1) 검증 - 수동입력 지침값값
                        // ※ 통신시험 결과 값은 원격지로부터 무조건 조회된다. 단! 수동입력할 수도 있다(2024.12대응)
                        if (!MeteringValueByManual.HasValue || MeteringValueByManual < 0)
                        {
                            // A manual reading is required outside edit mode. Null or a negative
                            // value stops the save, while 0 passes. This check runs even when the
                            // save is forced.
                            var msg = $"'2.단말기 통신시험 단계' 현장지침값을 입력하세요(0 이상값)!";
                            DialogManager.Alert(Overlay, msg);
                            return;
                        }

                        // Check=> '2.단말기 통신시험 단계'
                        if (IsStep2Success != true)
                            Overlay.ToastAsync("'2.단말기 통신시험 단계': 점검사항 미해결!", NotiLevel.IMPORTANT);

                        // These test fields are copied onto the record before the photo and step-5
                        // checks. If a later check returns, the record keeps these edits even
                        // though nothing is sent.
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.MeteringDate = MeteringDate;
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.ReceiveDate = ReceiveDate;
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.TestDate = TestDate;
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.MeteringValue = MeteringValue;
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.MeteringValueByManual = MeteringValueByManual;
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.TestMeterSerialNo = TestMeterSerialNo;
                        // # 통신시험 결과(msg)에서, 수용가의 기물번호(SuyMeterSerialNo)랑 단말기의 통신시험 기물번호(TestMeterSerialNo)는, 다를시 치명적인 오류다!
                        // # 그래서, 통신시험 결과(msg)에서, 수용가의 기물번호(SuyMeterSerialNo) 항목은, 기물원장(m_Meter) 기물번호가 들어 있을 시 기물원장(m_Meter) 기물번호로 바꿔줌!
                        // # 여기서는 변환된 수용가의 기물번호(SuyMeterSerialNo) 값을 업데이트 해줌!
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.SuyMeterSerialNo = SuyMeterSerialNo;
                        // SuyMeterSerialNo is assigned twice in this block, both times from the
                        // same field. The second assignment leaves the value as it was.
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.RmUnitTestResultDetail = RmUnitTestResultDetail;
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.SuyMeterSerialNo = SuyMeterSerialNo;
                    }

                    // Set - 통신시험 전용 값
                    // * RemoteUnitInstallCommTestResultInfoList => RemoteUnitInstallResultInfoDtoViewModel
                    // * MngType.원격단말기_정보변경
                    // - - - - - - - - - - - - - - - - - - - -

                    // Check=> '3.단말기 위치등록 단계'
                    if (IsStep3Success != true)
                        Overlay.ToastAsync("'3.단말기 위치등록 단계': 점검사항 미해결!", NotiLevel.IMPORTANT);

                    // The modified coordinates and addresses are always written, in every mode.
                    // Step 3 only raises a warning toast and never blocks the save.
                    InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.LastGisX = LonByMod;
                    InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.LastGisY = LatByMod;
                    InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.LastSuyAddr1 = AddressByMod;
                    InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.LastSuyAddr2 = AddressByModOld;

                    // =====================================================================

                    // Check - 4. 첨부파일(attatchedFileInfoList)
                    IEnumerable<FileInfoViewModel> attatchedFileInfoList = AttatchedFilesVM
                        .FileRawDataList
                        .Where(i => i is not null && i.IsDummy == false)
                        ?.ToList();

                    // Dummy and null file entries are removed first. With no real photo left, the
                    // save stops even when it is forced.
                    if (attatchedFileInfoList.IsNullOrEmpty())
                    {
                        var msg = $"'4.작업사진 등록 단계'를 확인하세요!\r\n"
                        + $"유효한 작업 사진이 없습니다!\r\n"
                        + $"최소 1장 이상의 사진을 등록하세요!";

                        DialogManager.Alert(Overlay, msg);
                        return;
                    }
                    else
                    {
                        // 통과
                        // - - - - - - - - - - - - - - - - - -

                        // Check=> '4 작업사진 등록 단계'
                        if (IsStep4Success != true)
                            Overlay.ToastAsync("'4.작업사진 등록 단계': 점검사항 미해결!", NotiLevel.IMPORTANT);

                        // attatchedfilesCount, taken from FileItemCount, is not used anywhere. The
                        // count that matters is the filtered one on the next line.
                        var attatchedfilesCount = AttatchedFilesVM.FileItemCount;
                        var attatchedFilesCount = attatchedFileInfoList.Count();
                        // The first real file's CustomKey becomes the group key (CustomKey, sent as
                        // FileGroupKey) of every file. If that key is blank, none is stamped.
                        var fileGroupKey = attatchedFileInfoList.FirstOrDefault()?.CustomKey;
                        // One timestamp is taken and shared, so all files in this save carry the
                        // same ModifyTime.
                        var now = DateTime.Now;

                        // 현재일시(ModifyTime) 세팅
                        attatchedFileInfoList.ForEach(i => i.ModifyTime = now);

                        // 그룹키값 있을 때!   
                        if (!string.IsNullOrWhiteSpace(fileGroupKey))
                        {
                            attatchedFileInfoList.ForEach(i => i.CustomKey = fileGroupKey);
                        }
                    }

                    // =====================================================================

                    if (IsStep5Success || isForceSave)
                    {
                        // Check - 3. 장애/이상 구분은 선택형
                        // - 장애: '장애': 선택값은 유일할 것이다!
                        // - 이상: '정상'(기본값) or '이상': 다중선택이 가능할 것이다!
                        if (IsAsFaultReasonNeeded)
                        {
                            // A dummy item counts as no selection. When a fault reason is
                            // required, leaving the placeholder chosen blocks the save.
                            if (AsFaultReasonSelected is null || AsFaultReasonSelected.IsDummy)
                            {
                                var msg = $"'5-1. 결과관리' 장애사유를 선택하세요!";
                                DialogManager.Alert(Overlay, msg);
                                return;
                            }
                        }
                        if (IsAbnormalItemNeeded)
                        {
                            if (AbnormalItemSelect is null || AbnormalItemSelect.IsDummy)
                            {
                                var msg = $"'5-1. 결과관리' 특이사항 선택하세요!";
                                DialogManager.Alert(Overlay, msg);
                                return;
                            }
                        }
                        // 특이내용(기물번호자릿수: 비정상) 선택했을 시, 특이내용 직접 입력
                        if (IsAbnormalContentNeeded && string.IsNullOrWhiteSpace(AbnormalContent))
                        {
                            var msg = $"'5-1. 결과관리' 특이내용을 입력하세요!";
                            DialogManager.Alert(Overlay, msg);
                            return;
                        }

                        // Check - 4. 회수 시, 반납처 직접 입력 체크
                        if (IsRmUnitRecall)
                        {
                            // (1) 반납처 직접 입력!
                            if (IsRmUnitRecallLocationEnabled)
                            {
                                if (string.IsNullOrWhiteSpace(RmUnitRecallLocation))
                                {
                                    var msg = $"'5-2. 회수관리' 단말기 반납처를 직접 입력하세요!";
                                    DialogManager.Alert(Overlay, msg);
                                    return;
                                }
                            }
                            // (2) 반납처 선택!
                            else
                            {
                                // When the return location is not typed in, a real (non-dummy)
                                // code must be selected from the list.
                                if (SelectedCommonCodeByRmUnitRecallLocation is null
                                    || SelectedCommonCodeByRmUnitRecallLocation.IsDummy)
                                {
                                    var msg = $"'5-2. 회수관리' 단말기 반납처를 선택하세요!";
                                    DialogManager.Alert(Overlay, msg);
                                    return;
                                }
                            }
                        }

                        // =====================================================================

                        // 관제에서 관리할 빌드 상태를 가져오기 위해서는 수용가를 선택해 수용가 소진을 가져올 필요가 있음
                        var buildStatus = SelectedSuyongga.SuyonggaInfo.BuildStatus;
                        var remoteUnitKeyOld = SelectedSuyongga.RemoteUnitInfo?.RemoteUnitKey;
                        var remoteUnitKeyNow = SelectedSuyonggaByRemoteUnitSearch?.RemoteUnitInfo?.RemoteUnitKey;

                        // 설치정보 관리타입
                        var installType = MngTypeBySave;
                        var suyPkMain = SelectedSuyongga.SuyonggaInfo.SuyPkMain;
                        var asReplyReasonCode = AsFaultReasonSelected?.MstCode;

                        // 강제수행 시, 현재 빌드상태와 단말기 변경 여부로 관리타입 결정
                        if (isForceSave)
                        {
                            // A forced save starts as add-unit. It becomes replace only when the
                            // build status is install_completed or maintenance, a unit is already
                            // installed, and the old and new unit keys are equal. Every other case
                            // stays add-unit.
                            installType = RmInstallMngSaveType.설치완료저장;
                            buildStatus = BuildStatusNow;
                            remoteUnitKeyOld = SelectedSuyongga?.RemoteUnitInfo?.RemoteUnitKey;
                            remoteUnitKeyNow = SelectedSuyonggaByRemoteUnitSearch?.RemoteUnitInfo?.RemoteUnitKey;

                            if (buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.AS점검)
                            {
                                if (HasInstalledRemoteUnit)
                                {
                                    if (remoteUnitKeyOld != remoteUnitKeyNow)
                                        installType = RmInstallMngSaveType.설치완료저장;
                                    else
                                        installType = RmInstallMngSaveType.단말기재등록;
                                }
                                else
                                {
                                    installType = RmInstallMngSaveType.설치완료저장;
                                }
                            }
                        }
                        // 설치 or (재등록)인 경우 첨부파일(준공사진) 선택은 최소 5개 이상 선택하여야 함!
                        else if (installType == RmInstallMngSaveType.설치완료저장 || installType == RmInstallMngSaveType.단말기재등록)
                        {
                            // Outside a forced save, add-unit and replace-unit saves need at least
                            // 5 real photos. For example, 4 photos passes the earlier check but is
                            // rejected here.
                            if (attatchedFileInfoList.Count() < 5)
                            {
                                var msg = $"'4.작업사진 등록 단계'를 확인하세요!\r\n"
                                    + $"설치완료저장 및 단말기재등록은 최소 5장 이상의 사진 등록하세요!";

                                DialogManager.Alert(Overlay, msg);
                                return;
                            }
                        }

                        // If the searched unit key is null or blank, the unit-change test check is
                        // skipped completely.
                        if (!string.IsNullOrWhiteSpace(remoteUnitKeyNow))
                        {
                            // A changed unit key with no communication test done is handled in two
                            // ways. A normal save stops. A forced save replaces the test list with
                            // an empty sequence, so no test results go with it.
                            if (!(remoteUnitKeyOld == remoteUnitKeyNow) && !IsStep2CommTestDone)
                            {
                                if (isForceSave)
                                {
                                    Overlay.ToastAsync("'2.단말기 통신시험 단계': 통신시험 결과를 초기화합니다!\r\n" +
                                    $"단말기가 변경되었습니다!", NotiLevel.IMPORTANT);
                                    RemoteUnitInstallCommTestResultInfoList = Enumerable.Empty<RemoteUnitInstallCommTestResultInfoDtoViewModel>();
                                }
                                else
                                {
                                    var msg = $"'2.단말기 통신시험 단계': 통신시험을 수행하세요!\r\n" +
                                        $"단말기가 변경되었습니다!";
                                    DialogManager.Alert(Overlay, msg);
                                    return;
                                }
                            }
                        }

                        // =====================================================================

                        // 통신시험 값 설정
                        InstallCompleteInfomationManagementInfo.RemoteUnitInstallCommTestResultInfoList = RemoteUnitInstallCommTestResultInfoList;

                        // - - - - - - - - - - - - - - - - - - - -

                        // 단말기 신규 등록(설치) // 단말기 FOTA(변경) // 단말기 FOTA(재등록) ! (기본값)
                        if (MngTypeByLoad != MngType.원격단말기_정보변경)
                        {
                            // 저장시 단말구분 불일치 여부 체크
                            if (DisplayTypeMisMatch == MisMatchType.체크)
                            {
                                // A display-type mismatch is recorded on the result, and a note is
                                // added to AbnormalContent. Existing text is kept, with the note
                                // added on a new line, e.g. "abc" becomes "abc\r\n<msg> 그대로 진행".
                                InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.DisplayTypeMisMatch = DisplayTypeMisMatch;
                                errMsg = InstallCompletionInfoErrorType.단말기타입불일치.GetDisplayAttributeInfo();

                                // # 기존에 입력된 값 그대로 유지, 나머지 켄텐츠에 대한 변경 여부 확인 후 입력창에 추가로 관련 내용 링크! 
                                if (string.IsNullOrWhiteSpace(AbnormalContent))
                                {
                                    // This line runs after the 5-1 content check. So a mismatch
                                    // note can fill a blank AbnormalContent that would otherwise
                                    // have failed that check.
                                    AbnormalContent = $"{errMsg} 그대로 진행";
                                }
                                else
                                {
                                    AbnormalContent = $"{AbnormalContent}\r\n{errMsg} 그대로 진행";
                                }
                            }
                        }

                        // 단말기 신규 등록(설치) // 단말기 FOTA(변경) // 단말기 FOTA(재등록) // 단말기 철거(변경) ! (기본값)
                        // ※ 철거 시 기물번호 수정/불형석 여부를 자동 체크 하지 않기 때문에 전체 실행 흐름상 체크하도록 함
                        if (MeterSerialNoMisMatch == MisMatchType.체크)
                        {
                            // The meter-serial mismatch note is added in every mode, edit mode
                            // included. When both mismatches are present, AbnormalContent ends up
                            // with two lines appended.
                            InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.MeterSerialNoMisMatch = MeterSerialNoMisMatch;
                            errMsg = InstallCompletionInfoErrorType.시험_요금시스템기물번호불일치.GetDisplayAttributeInfo();

                            // # 기존에 입력된 값 그대로 유지, 나머지 켄텐츠에 대한 변경 여부 확인 후 입력창에 추가로 관련 내용 링크! 
                            if (string.IsNullOrWhiteSpace(AbnormalContent))
                            {
                                AbnormalContent = $"{errMsg} 그대로 진행";
                            }
                            else
                            {
                                AbnormalContent = $"{AbnormalContent}\r\n{errMsg} 그대로 진행";
                            }
                        }

                        if (AbnormalItemSelect is not null && !AbnormalItemSelect.IsDummy)
                        {
                            var ot = AbnormalItemSelect?.MstCode;
                            var nt = InstallCompleteInfomationManagementInfo
                                .RemoteUnitInstallResultInfo
                                .AbnormalItemSelect;
                            // The record's AbnormalItemSelect is overwritten only when a real
                            // selection differs from it. A dummy or null selection leaves the
                            // stored value unchanged.
                            if (ot != nt)
                                InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.AbnormalItemSelect = ot;
                        }
                        // AbnormalContent, including any mismatch notes added above, is copied
                        // whenever it differs from the record, even when the new value is blank.
                        if (AbnormalContent != InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.AbnormalContent)
                            InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo.AbnormalContent = AbnormalContent;

                        // - - - - - - - - - - - - - - - - - - - -

                        // 특이사항 정보 : 단계별 오류목록 통합
                        IEnumerable<InstallCompletionInfoErrorType> installCompletionInfoErrorTypeList =
                        [
                            .. ErrorByStep1List,
                            .. ErrorByStep2List,
                            .. ErrorByStep3List,
                            .. ErrorByStep4List,
                            .. ErrorByStep5List,
                        ];

                        // =====================================================================

                        await RunActionInProgressAsync(async (progress) =>
                        {
                            // The save goes through the program's API (OnSave(progress, ...) in RemoteUnitInstallInfomationManagementViewModel.MeterUnitFilesCommTestAndSave.cs):
                            // the save type, the customer key, the record, the fault code, the
                            // filtered files, the forced flag and the merged step errors in step
                            // order 1 through 5.
                            await OnSave(progress, installType, suyPkMain, asReplyReasonCode, attatchedFileInfoList, isForceSave, installCompletionInfoErrorTypeList);
                        }, "단말기설치정보(설치완료 정보 관리) 등록/수정",
                        true, false, false, true);
                    }
                    else
                    {
                        // When step 5 has not passed and the save is not forced, it stops here. By
                        // this point the record fields and file timestamps have already been
                        // changed.
                        var msg = $"'5.작업결과 단계'를 확인하세요!";

                        DialogManager.Alert(Overlay, msg);
                        return;
                    }
                }
                else 
                {
                    // ↑ 영역: RemoteUnitInstallResultInfo=> NULL 값임!!
                    // =====================================================================

                    errMsg = "단말기설치정보(InstallCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo)가 NULL 입니다!";
                    // A missing install result record is both logged as an error and shown to the
                    // user. Nothing is validated or sent.
                    LogUtil.AddLog($"{errMsg}", LogType.ERROR);
                    DialogManager.Alert(Overlay, errMsg);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown before or during the server call ends the save silently for
                // the user. It appears only in the error log.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }        
    }
}
