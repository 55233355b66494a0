/*
 * Handles the Ok command of the dialog for registering or editing a new meter installation work
 * result. It takes one of two paths. When EditMode is VIEW and IsEditMode is off, it approves: it
 * needs a 완료 work result and a meter-to-customer map key, asks for confirmation, calls
 * MultipleGrant and reloads. Otherwise it saves: it checks the form fields in a fixed order,
 * copies the chosen values onto RegisterMeterUnitWorkResultItemForSave, builds the image list, and
 * cleans up phone numbers and address/GIS fields by mode. It then stamps base DML data, confirms
 * and calls SaveMeterUnitWorkResult, refreshing the screen on success. Exceptions are only logged,
 * and LogStr and IsBusy are cleared on every exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;


namespace NorveVio;

/// <summary>
/// 신설 작업결과 정보 등록/수정
/// </summary>
public partial class RegisterMeterUnitWorkResultViewModel : DialogViewModel
{
    /// <summary>
    /// The method stops at the first failed check and shows an alert or toast. Many selection
    /// values are written onto RegisterMeterUnitWorkResultItemForSave just before their own check,
    /// so an early return can leave the item partly updated with the values already checked.
    /// </summary>
    private async Task Ok(object? obj)
    {
        // The catch below logs exceptions and does not rethrow them, so the command always
        // completes from the caller's side.
        try
        {
            LogUtil.AddLog($" {OkContents}");

            //
            // 1. 승인
            //
            if (RegisterMeterUnitWorkResultItemForSave == null)
            {
                // These three null guards run before both the approval path and the save path.
                // Later code uses TempSuyonggaInfo and MeterUnitInstallInfo with null-forgiving
                // operators and relies on these checks.
                DialogManager.Alert(Overlay, "신설 항목 정보가 없습니다:RegisterMeterUnitWorkResultItemForSave");
                return;
            }
            if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
            {
                DialogManager.Alert(Overlay, "신설 항목 정보(수용가정보)가 없습니다:TempSuyonggaInfo");
                return;
            }
            if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
            {
                DialogManager.Alert(Overlay, "신설 항목 정보(계량기설지정보)가 없습니다:MeterUnitInstallInfo");
                return;
            }

            // A single timestamp is reused for SaveTime, ModifyTime, the base DML data and the
            // expiry-date reset, so every stamp from one Ok press is the same value.
            var now = DateTime.Now;
            // UserInfo is asserted non-null. If it were null, the dereference when stamping base
            // data would throw and end in the catch block.
            var userInfo = UserInfo!;
            // errorLog holds the error text returned by the grant and save calls. Null or
            // whitespace means the call succeeded.
            var errorLog = default(string);

            // Only VIEW mode with editing off approves. VIEW mode with IsEditMode on falls through
            // to the save path and is stored as 정보변경저장.
            if (EditMode == EditModeType.VIEW && !IsEditMode) //승인
            {
                //승인: 작업결과 = 완료만
                if (RegisterMeterUnitWorkResultItemForSave?.MeterUnitInstallInfo?.MngRst is null
                    || RegisterMeterUnitWorkResultItemForSave?.MeterUnitInstallInfo?.MngRst != MngRst.완료
                )
                {
                    // ToastAsync is not awaited, so the method returns at once while the toast is
                    // still shown.
                    Overlay.ToastAsync($"작업결과 완료 항목만 승인처리 가능합니다! \r\n{RegisterMeterUnitWorkResultItemForSave?.MeterUnitInstallInfo?.MngRst}", NotiLevel.IMPORTANT);
                    return;
                }

                // The map key for approval comes from the target customer's maintenance history,
                // not from the item being saved.
                var meterUnitHistory = this.TargetSuyonggaInfo.HistoryByMeterUnitMaintenance;
                if (meterUnitHistory == null)
                {
                    Overlay.ToastAsync("이력정보가 없습니다! HistoryByMeterUnitMaintenance is NULL!", NotiLevel.IMPORTANT);
                    return;
                }
                if (string.IsNullOrWhiteSpace(meterUnitHistory.MeterSuyonggaMapKey))
                {
                    Overlay.ToastAsync("계량기 수용가 매핑 키가 없습니다!", NotiLevel.IMPORTANT);
                    return;
                }
                // The single key is wrapped in an array because MultipleGrant takes a list of
                // keys.
                var meterSuyonggaMapKeyList = new[] { meterUnitHistory.MeterSuyonggaMapKey };

                if (meterSuyonggaMapKeyList.IsNullOrEmpty() || meterSuyonggaMapKeyList.All(i => string.IsNullOrWhiteSpace(i)))
                {
                    Overlay.ToastAsync("계량기 수용가 매핑 키가 없습니다! meterSuyonggaMapKeyList is NULL!", NotiLevel.IMPORTANT);
                    return;
                }

                // Only a YES answer approves. Any other answer reaches the return below with
                // nothing changed.
                var r = DialogManager.ConfirmSave(this.Overlay, "승인을 진행하시겠습니까?");
                if (r == DialogReturnType.YES)
                {
                    // The approval goes through the grant API (MultipleGrant in RegisterMeterUnitWorkResultViewModel.GrantAndSave.cs), which
                    // returns its error text.
                    errorLog = await MultipleGrant(meterSuyonggaMapKeyList);

                    // On an error the text is logged and shown, and the screen is not reloaded.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(this.Overlay, errorLog);
                        return;
                    }

                    // Approval reloads the work result (ReLoadAsync) rather than switching to
                    // view mode, which is what a successful save does in EditView.
                    await this.ReLoadAsync(LoadParam);
                }
                // The approval path always ends here, whatever the answer, so none of the save
                // checks below run for an approval.
                return; //승인 처리 후 끝
            }

            //
            //2. 저장
            //
            if (IsEditModeOnSuyonggaInfo) //수용가 수정모드에서는 중복확인 요구
            {
                // IsSuyonggaDupChecked is reset to false after every successful save, so each new
                // customer edit needs a fresh duplicate check.
                if (!IsSuyonggaDupChecked) //수용가 수정모드에서 신설 승인인 경우 => 수용가에 대한 중복확인이 수행됐는지 여부 확인
                {
                    DialogManager.Alert(Overlay, $"{SuyonggaManagementNumberTitle} 중복확인을 수행하세요!");
                    return;
                }
            }

            // Both the bound management number and the item's SuyPkFull must be non-blank.
            if (string.IsNullOrWhiteSpace(SuyonggaManagementNumberInternal)
                || string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo?.SuyPkFull)
            )
            {
                DialogManager.Alert(Overlay, $"{SuyonggaManagementNumberTitle} 오류!");
                return;
            }

            // For these two sites the customer number and the current SuyPk2 are also required,
            // because SuyPk2 is overwritten from the customer number right after this.
            if (CustomerSite == ServerCode.인천 || CustomerSite == ServerCode.인천_외부)//신설수용가명과 수용가번호 오류 다시 확인
            {
                if (string.IsNullOrWhiteSpace(SuyonggaCustomerNumberInternal)
                    || string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo?.SuyPk2)
                )
                {
                    DialogManager.Alert(Overlay, $"{SuyonggaCustomerNumberTitle} 오류!");
                    return;
                }
            }

            // For 인천 and 인천_외부, SuyPk2 takes the customer number checked above. Other sites take
            // the management number.
            RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo!.SuyPk2 = (CustomerSite == ServerCode.인천 || CustomerSite == ServerCode.인천_외부)
                ? SuyonggaCustomerNumberInternal
                : SuyonggaManagementNumberInternal;

            // The alert texts treat SuyAddr2 as the lot-number address and SuyAddr1 as the
            // road-name address. The NEW path later copies both into OriSuyAddr2 and OriSuyAddr1.
            if (string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyName))
            {
                DialogManager.Alert(Overlay, "수용가명 오류!");
                return;
            }
            if (string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyAddr2))
            {
                DialogManager.Alert(Overlay, "지번 주소 오류!");
                return;
            }
            if (string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyAddr1))
            {
                DialogManager.Alert(Overlay, "도로명 주소 오류!");
                return;
            }

            //건물용도
            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo!.BuildUse = BuildingUseSelected?.MstCode;
            // The code is copied before the check, so a null selection writes null into BuildUse
            // before the alert. An entry flagged IsDummy counts as no selection. The same pattern
            // is used for the business sector, the meter reader, the project and the company
            // below.
            if (BuildingUseSelected == null || BuildingUseSelected.IsDummy || string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.BuildUse))
            {
                DialogManager.Alert(Overlay, $"건물용도 미선택");
                return;
            }
            //업종
            RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo!.BusinessSectorCode = BusinessSectorSelected?.MstCode;
            if (BusinessSectorSelected == null || BusinessSectorSelected.IsDummy || string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.BusinessSectorCode))
            {
                DialogManager.Alert(Overlay, $"업종 미선택");
                return;
            }
            //검침원
            RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo!.MeterManCode = MeterManSelected?.MeterManCode;
            if (MeterManSelected == null || MeterManSelected.IsDummy || string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.MeterManCode))
            {
                DialogManager.Alert(Overlay, $"검침원 미선택");
                return;
            }
            //계량기 사업
            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo!.WorkAddProjectId = SelectedProjectId;
            // The project must be a real selection and its id must be positive. A stored id of 0
            // fails even when a project is selected.
            if (SelectedTargetProject == null || SelectedTargetProject.IsDummy || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddProjectId <= 0)
            {
                DialogManager.Alert(Overlay, $"계량기 사업 미선택");
                return;
            }
            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddCompanyId = SelectedCompanyId;
            if (SelectedCompany == null || SelectedCompany.IsDummy || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddCompanyId <= 0)
            {
                DialogManager.Alert(Overlay, $"계량기 구축사 미선택");
                return;
            }

            // Without a manufacturer, ModelId falls back to 0, and the <= 0 test below reports it
            // as unselected.
            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewModelId = ProductionCompanySelected?.ModelId ?? 0;
            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewModelName = ProductionCompanySelected?.ModelName;
            if (ProductionCompanySelected == null || ProductionCompanySelected.IsDummy || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewModelId <= 0)
            {
                DialogManager.Alert(Overlay, $"계량기 제조사 미선택");
                return;
            }

            //신설번호 오류
            if (string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterSn))
            {
                // NewMeterSn, NewMeterType and NewMeterGuNo are not copied here. They are checked
                // as already present on MeterUnitInstallInfo.
                DialogManager.Alert(Overlay, $"{MeterUnitNumberTitle} 오류!");
                return;
            }
            //신설타입
            if (MeterUnitTypeSelected == null || MeterUnitTypeSelected.IsDummy || string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterType))
            {
                DialogManager.Alert(Overlay, $"{MeterUnitTypeTitle} 오류!");
                return;
            }
            //계량기 구경 미선택
            if (SelectedCaliberType == null || SelectedCaliberType.IsDummy || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterGuNo <= 0)
            {
                DialogManager.Alert(Overlay, $"계량기구경 미선택");
                return;
            }
            //작업자
            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MeterUserSeqId = MeterUnitWorkerSelected?.UserSeqId ?? 0;
            if (MeterUnitWorkerSelected == null || MeterUnitWorkerSelected.IsDummy || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MeterUserSeqId <= 0)
            {
                DialogManager.Alert(Overlay, $"작업자 미선택");
                return;
            }

            //작업결과
            if (MeterUnitWorkResultSelected == MngRst.NONE || MeterUnitWorkResultSelected == MngRst.NONE
                || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngRst == MngRst.NONE || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngRst == MngRst.NONE)
            {
                // The selected work result and the stored MngRst must both be something other than
                // NONE.
                DialogManager.Alert(Overlay, $"작업결과 오류");
                return;
            }

            //계량기 특이사항
            if (MeterUnitRemarkSelected == null || MeterUnitRemarkSelected.IsDummy || string.IsNullOrWhiteSpace(RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngNoteIndex))
            {
                // A remark selection is valid only if MngNoteIndex is also set on the install
                // info.
                DialogManager.Alert(Overlay, $"계량기 특이사항 미선택");
                return;
            }
            //계량기 특이사항 비고 > 기타 항목 처리
            var meterUnitRemark = RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngNote;
            // When the chosen remark type needs a note and the note is blank, the note is stored
            // as an empty string. No alert is shown and saving continues.
            if (MeterUnitRemarkSelected.IsNeedNoteType)
            {
                if (string.IsNullOrWhiteSpace(meterUnitRemark))
                {
                    RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngNote = "";
                }
            }

            // The expiry date on the view model and on the install info must both be set and later
            // than the Unix epoch.
            if (NewMeterExpireDate == null || NewMeterExpireDate <= DateTime.UnixEpoch
                || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterExpireDate == null
                || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterExpireDate <= DateTime.UnixEpoch)
            {
                DialogManager.Alert(Overlay, "유효년월 오류! 오늘 기준 8년 뒤로 초기화합니다!");
                // On failure only the view-model value is reset, to now.AddYears(8), which keeps
                // the month and day. The user must press Ok again to go on.
                var year = 8;
                this.NewMeterExpireDate = now.AddYears(year);
                return;
            }

            // Both the item's RetisterDate and the install info's SaveTime must be later than the
            // Unix epoch.
            if (RegisterMeterUnitWorkResultItemForSave.RetisterDate <= DateTime.UnixEpoch || RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.SaveTime <= DateTime.UnixEpoch)
            {
                DialogManager.Alert(Overlay, "등록일 오류");
                return;
            }

            //위치정보 체크
            if (!IsStep3Success)
            {
                // Each ErrorByStep3List entry is shown as its display name followed by its
                // description, and AggregatedPrint joins the entries with commas.
                errorLog = $"위치정보 오류! \r\n{ErrorByStep3List.Select(i => $"{i.GetDisplayAttributeInfo(DisplayAttrType.NAME)} {i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION)}").AggregatedPrint(true, ",", 1, "항목")}";
                DialogManager.Alert(Overlay, errorLog);
                return;
            }

            //첨부사진 체크
            if (AttatchedInputSectionVM == null || AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() || AttatchedInputSectionVM.FileItemCount < 5)
            {
                // At least five attached files are required, so four photos fail here.
                DialogManager.Alert(Overlay, "첨부사진을 등록하세요(5장)");
                return;
            }

            if (IsEditModeOnMeterUnitPhoto) //계량기 화면에 있는 사진 재확인
            {
                if (!AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty())
                {
                    // In photo edit mode every entry, dummies included, gets a new UUID FileKey
                    // before the list is filtered and copied.
                    AttatchedInputSectionVM.FileRawDataList.ForEach(i => i.FileKey = Util.CreateUniqueKeyOnUUID());
                }
            }

            // Dummy entries are dropped, so only real photos go into the saved list.
            var imgList = AttatchedInputSectionVM.FileRawDataList
                ?.Where(i => !i.IsDummy) //더미인 항목이 있는 경우 제외
                ?.ToList();

            var imgListForSaveAndHistory = new List<FileInfoViewModel>();
            if (!imgList.IsNullOrEmpty())
            {
                foreach (var d in imgList!)
                {
                    // Each entry goes through DeepCopy, and in NEW mode the copy gets a new UUID
                    // FileKey and a FileID of 0 before it is stored in the save list.
                    var newImgItem = d.DeepCopy();
                    if (this.EditMode == EditModeType.NEW) //등록인경우만 신규파일 아이디 채번해서 넣어줘야 함!
                    {
                        newImgItem.FileKey = Util.CreateUniqueKeyOnUUID();  //파일 키 생성
                        newImgItem.FileID = 0;
                    }
                    imgListForSaveAndHistory.Add(newImgItem);
                }
            }

            // The item's ImgList is replaced outright by the list built above.
            RegisterMeterUnitWorkResultItemForSave.ImgList = imgListForSaveAndHistory;

            // Phone numbers are cleaned and checked only for a new registration or when customer
            // info is edited in VIEW mode.
            if (EditMode == EditModeType.NEW
                || (EditMode == EditModeType.VIEW && IsEditModeOnSuyonggaInfo))
            {
                if (!string.IsNullOrEmpty(PhoneNumber))
                {
                    // The value is trimmed first and asterisks are removed next. For example, "
                    // 02-12**-5678 " becomes "02-12**-5678" and then "02-12-5678".
                    PhoneNumber = PhoneNumber.Trim();
                }
                if (!string.IsNullOrEmpty(CellPhoneNumber))
                {
                    CellPhoneNumber = CellPhoneNumber.Trim();
                }

                if (!string.IsNullOrEmpty(PhoneNumber))
                {
                    PhoneNumber = PhoneNumber.Replace("*", "");
                }
                if (!string.IsNullOrEmpty(CellPhoneNumber))
                {
                    CellPhoneNumber = CellPhoneNumber.Replace("*", "");
                }

                string? mas = null;
                // mas picks the warning that fits: both numbers missing, only the landline
                // missing, or only the mobile missing. When both are present, no question is
                // asked.
                if (string.IsNullOrWhiteSpace(PhoneNumber) && string.IsNullOrWhiteSpace(CellPhoneNumber))
                {
                    mas = "'전화번호', '휴대폰번호'가 입력되지 않았습니다. \r\n그대로 진행 하시겠습니까?";
                }
                else if (string.IsNullOrWhiteSpace(PhoneNumber))
                {
                    mas = "'전화번호'가 입력되지 않았습니다. \r\n그대로 진행 하시겠습니까?";
                }
                else if (string.IsNullOrWhiteSpace(CellPhoneNumber))
                {
                    mas = "'휴대폰번호'가 입력되지 않았습니다. \r\n그대로 진행 하시겠습니까?";
                }
                if (!string.IsNullOrWhiteSpace(mas))  //'전화번호','휴대폰번호'가 입력되지 않았습니다. 그대로 진행 하시겠습니까?
                {
                    // A YES or an OK answer continues. Any other answer abandons the save.
                    var confirmResult = DialogManager.Confirm(Overlay, mas);
                    if (confirmResult != DialogReturnType.YES && confirmResult != DialogReturnType.OK)
                    {
                        return;
                    }
                }
                if(!string.IsNullOrWhiteSpace(PhoneNumber))
                {
                    // The format is checked only for numbers that are present, so a blank number
                    // the user accepted passes.
                    if (!PhoneNumber.IsValidPhoneNumber())
                    {
                        DialogManager.Alert(Overlay, $"올바른 전화번호를 입력하세요!");
                        return;
                    }
                }
                if (!string.IsNullOrWhiteSpace(CellPhoneNumber))
                {
                    if (!CellPhoneNumber.IsValidCellPhoneNumber())
                    {
                        DialogManager.Alert(Overlay, $"올바른 휴대전화번호를 입력하세요!");
                        return;
                    }
                }
                    // The formatted values are written back both to the bound properties and to
                    // SuyTelNo and SuyPhoneNo on the customer info.
                    PhoneNumber = PhoneNumber.FormatAsPhoneNumber();
                    RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyTelNo = PhoneNumber;

                    CellPhoneNumber = CellPhoneNumber.FormatAsCellPhoneNumber();

                    RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyPhoneNo = CellPhoneNumber;
                // Private info is marked as masked unless the app config exists and has
                // IsPcShowPrivateInfo set to true.
                RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.IsPrivateInfoMasked = !(MainVM.AppConfig?.IsPcShowPrivateInfo ?? false);
            }

            // These address logs run before the mode-specific assignments below, and the Last* log
            // after them, so both states appear in the log.
            LogUtil.AddLog($"Address={Address} / AddressByOld={AddressByOld} / Lat={Lat} / Lon={Lon}");
            LogUtil.AddLog($"OriSuyAddr1={RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.OriSuyAddr1} / OriSuyAddr2={RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.OriSuyAddr2} / OriGisY={RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.OriGisY} / OriGisX={RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.OriGisX}");
            LogUtil.AddLog($"AddressByMod={AddressByMod} / AddressByModOld={AddressByModOld} / LatByMod={LatByMod} / LonByMod={LonByMod}");

            if (EditMode == EditModeType.VIEW)
            {
                // Editing in VIEW mode stores the modified addresses and coordinates as the Last*
                // values, with longitude as GisX and latitude as GisY. Only ModifyTime is updated,
                // and the save type is 정보변경저장.
                if (IsEditMode) //승인
                {
                    RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastSuyAddr1 = AddressByMod;
                    RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastSuyAddr2 = AddressByModOld;
                    RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastGisX = LonByMod;
                    RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastGisY = LatByMod;

                    RegisterMeterUnitWorkResultItemForSave.InstallMngSaveType = MeterInstallMngSaveType.정보변경저장; //승인
                    RegisterMeterUnitWorkResultItemForSave.ModifyTime = now;
                }
            }
            else if (EditMode == EditModeType.NEW)
            {
                // A new registration takes its Ori* addresses from the customer info, its Last*
                // values from the modified address and coordinates, and stamps both SaveTime and
                // ModifyTime.
                RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.OriSuyAddr2 = RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyAddr2;
                RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.OriSuyAddr1 = RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyAddr1;

                RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastSuyAddr1 = AddressByMod;
                RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastSuyAddr2 = AddressByModOld;
                RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastGisX = LonByMod;
                RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastGisY = LatByMod;

                RegisterMeterUnitWorkResultItemForSave.InstallMngSaveType = MeterInstallMngSaveType.작업정보저장; //저장
                RegisterMeterUnitWorkResultItemForSave.SaveTime = now;
                RegisterMeterUnitWorkResultItemForSave.ModifyTime = now;
            }

            LogUtil.AddLog($"LastSuyAddr1={RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastSuyAddr1} / LastSuyAddr2={RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastSuyAddr2} / LastGisY={RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastGisY} / LastGisX={RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.LastGisX}");

            // The extension is called in static form to stamp the user id, the user seq id and the
            // shared timestamp onto the item before it is sent.
            ServiceBaseViewModelExtensions.UpdateBaseDmlData(RegisterMeterUnitWorkResultItemForSave, userInfo!.UserID, userInfo!.UserSeqId, now, userInfo);

            // errorLog is cleared before the save; the save returns its error text.
            errorLog = null;

            // Any answer other than YES returns without saving, and the values prepared above stay
            // on the item.
            var result = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);

            if (result == DialogReturnType.YES)
            {
                // The save goes through the work-result API (SaveMeterUnitWorkResult in RegisterMeterUnitWorkResultViewModel.GrantAndSave.cs).
                errorLog = await SaveMeterUnitWorkResult(userInfo);
            }
            else
            {
                return;
            }

            // On a failed save the error is logged and shown, the duplicate-check flag is kept,
            // and the screen stays as it is.
            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog(errorLog, LogType.ERROR);
                DialogManager.Alert(this.Overlay, errorLog);
                return;
            }

            // The reset forces a new duplicate check before the next save that edits customer
            // info.
            IsSuyonggaDupChecked = false;

            DialogManager.DisplayMessage(this.Overlay, $"저장 성공");

            // VIEW mode queries fresh data before switching back to view mode. NEW mode reloads
            // with the same LoadParam.
            if (EditMode == EditModeType.VIEW)
            {
                await QueryAsync(LoadParam); // 데이터 갱신 후 화면 이동
                this.MoveToViewMode();
            }
            else if (EditMode == EditModeType.NEW)
            {
                await this.ReLoadAsync(LoadParam);
            }
        }
        catch (Exception ex) //예외
        {
            // The exception type, message and stack trace are logged, and no dialog is shown to
            // the user.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            LogStr = "";
            IsBusy = false;
        }
        finally
        {
            // This runs after every return as well as after exceptions, so the busy flag never
            // stays set.
            LogStr = "";
            IsBusy = false;
        }
    }
}
