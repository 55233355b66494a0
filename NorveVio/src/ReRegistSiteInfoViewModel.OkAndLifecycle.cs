/*
 * Saves a re-registration of a customer's site and meter information from a dialog, and manages
 * that dialog's loading, cancelling and teardown. LoadAsync reads the entry named by the load
 * parameter, takes the edit mode from it and fills the target fields. OnMeterUnitInfoFromHistory
 * can replace the item with a deep copy of one picked in the history dialog. Ok copies the current
 * selections into the item and validates them in order, stopping at the first failure with an
 * alert; it then builds the photo list, checks phone numbers, stamps audit data and, after a Yes
 * to the save prompt, sends the record through MainVM. A successful save asks the two re-register
 * menus to reload and finishes the dialog, and Dispose releases the map and attachment view
 * models.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    public partial class ReRegistSiteInfoViewModel : DialogViewModel
    {
        // MeterUnitTypeSelected: the copy built is in ReRegistSiteInfoViewModel.Properties.cs

        /// <summary>
        /// 저장
        /// </summary>
        /// <param name="obj"></param>
        public override async void Ok(object obj)
        {
            // Ok is async void, so no caller can observe its exceptions; every failure is caught
            // below and logged, and finally resets the busy flag and the log text.
            try
            {
                LogUtil.AddLog(OkContents);

                // Both the detail view and its item must exist, because every later step writes
                // into the item; a missing one is reported by name and nothing is saved.
                if (DetailViewReRegistSiteInfo == null)
                {
                    DialogManager.Alert(Overlay, "현장정보 재등록 상세조회 항목 정보가 없습니다(DetailViewReRegistSiteInfo)");
                    return;
                }

                if (DetailViewReRegistSiteInfo.ReRegistSiteInfoItem == null)
                {
                    DialogManager.Alert(Overlay, "현장정보 재등록 상세조회 항목 정보가 없습니다(ReRegistSiteInfoItem)");
                    return;
                }

                // One timestamp from DateTime.Now is reused for the default expiry date and every
                // audit stamp below, so all records of one save carry the same time.
                DateTime utcNow = DateTime.Now;
                // errorLog is used first for the location message, then reset and set again only
                // by a failed save.
                string errorLog = null;

                var reRegistSiteInfoItem = DetailViewReRegistSiteInfo.ReRegistSiteInfoItem;
                var imgList = DetailViewReRegistSiteInfo.ImgList;

                if (string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtSuyName))
                {
                    DialogManager.Alert(Overlay, "수용가명 오류!");
                    return;
                }
                // Each selection is written into the item before it is checked, so the check reads
                // the value that will be saved; a missing or dummy placeholder selection stops the
                // save.
                reRegistSiteInfoItem.TgtBusinessSectorCode = this.BusinessSectorSelected?.MstCode;
                reRegistSiteInfoItem.TgtBusinessSectorCodeInfo = this._businessSectorSelected;
                if (this.BusinessSectorSelected == null || this.BusinessSectorSelected.IsDummy ||
                    string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtBusinessSectorCode))
                {
                    DialogManager.Alert(Overlay, "업종 미선택");
                    return;
                }
                // A null selection gives a model id of 0, which the <= 0 test rejects along with
                // the null and dummy cases.
                reRegistSiteInfoItem.TgtModelId = this.ProductionCompanySelected?.ModelId ?? 0;
                reRegistSiteInfoItem.TgtModelInfo = this.ProductionCompanySelected;
                if (this.ProductionCompanySelected == null || this.ProductionCompanySelected.IsDummy ||
                    reRegistSiteInfoItem.TgtModelId <= 0)
                {
                    DialogManager.Alert(Overlay, "계량기 제조사 미선택");
                    return;
                }
                if (string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtMeterSerialNumber))
                {
                    DialogManager.Alert(Overlay, $"{MeterUnitNumberTitle} 오류!");
                    return;
                }
                // Unlike the fields around it, TgtMeterType is not assigned here and must already
                // hold the type copied from MeterUnitTypeSelected.
                if (this.MeterUnitTypeSelected == null || this.MeterUnitTypeSelected.IsDummy ||
                    string.IsNullOrWhiteSpace(reRegistSiteInfoItem.TgtMeterType))
                {
                    DialogManager.Alert(Overlay, $"{MeterUnitTypeTitle} 오류!");
                    return;
                }

                reRegistSiteInfoItem.TgtMeterGuDefine = this._selectedCaliberType;
                // As with the model, a null caliber becomes 0 and is rejected by the <= 0 test.
                reRegistSiteInfoItem.TgtCaliber = _selectedCaliberType?.MeterCaliberNumber ?? 0;
                if (this.SelectedCaliberType == null || this.SelectedCaliberType.IsDummy ||
                    reRegistSiteInfoItem.TgtCaliber <= 0)
                {
                    DialogManager.Alert(Overlay, "계량기구경 미선택");
                    return;
                }
                // Only a null reading is rejected, so a reading of zero passes.
                if (reRegistSiteInfoItem.TgtInstallMeterValue == null)
                {
                    DialogManager.Alert(Overlay, "현장지침 미입력");
                    return;
                }
                // An expiry at or before the Unix epoch counts as unset: the property is reset and
                // the save stops, so the user sees the new date and must press save again.
                if (this.NewMeterExpireDate <= DateTime.UnixEpoch)
                {
                    DialogManager.Alert(Overlay, "유효년월 오류! 오늘 기준 8년 뒤로 초기화합니다!");
                    NewMeterExpireDate = utcNow.AddYears(8); // 오늘 기준 8년 뒤!
                    return;
                }
                reRegistSiteInfoItem.TgtMeterExpireDate = this.NewMeterExpireDate;

                // Unlike the expiry, a bad defect date does not stop the save; it becomes the
                // expiry plus DefectExpirationYear years, e.g. an expiry eight years out with a
                // value of 2 gives a date ten years out.
                if (this.DefectExpirationDate <= DateTime.UnixEpoch)
                {
                    DialogManager.Alert(Overlay, "하자만료일 오류! 유효년월 기준으로 갱신합니다!");
                    if (reRegistSiteInfoItem.TgtMeterExpireDate <= DateTime.UnixEpoch)
                    {
                        DefectExpirationDate = DateTime.UnixEpoch;
                    }
                    else
                    {
                        DefectExpirationDate = reRegistSiteInfoItem.TgtMeterExpireDate.AddYears(DefectExpirationYear);
                    }
                }
                reRegistSiteInfoItem.TgtDefectExpirationDateTime = this.DefectExpirationDate;

                // The location must have passed step 3; otherwise each entry of ErrorByStep3List
                // is shown as its display name and description, joined with commas, and the save
                // stops.
                if (!this.IsStep3Success)
                {
                    errorLog = $"위치정보 오류! \r\n" +
                        $"{this.ErrorByStep3List.Select(i => $"{i.GetDisplayAttributeInfo(DisplayAttrType.NAME)} {i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION)}")
                        .AggregatedPrint(true, ",", unit: "항목")}";
                    DialogManager.Alert(Overlay, errorLog);
                    return;
                }

                // The current, original and modified addresses and coordinates are logged before
                // the targets are overwritten, so the log shows both sides.
                LogUtil.AddLog($"Address={Address} / AddressByOld={AddressByOld} / Lat={Lat} / Lon={Lon}");
                LogUtil.AddLog($"reRegistSiteInfoItem.OriMeterAddr1={reRegistSiteInfoItem.OriMeterAddr1} / reRegistSiteInfoItem.OriMeterAddr2={reRegistSiteInfoItem.OriMeterAddr2} / reRegistSiteInfoItem.OriGisY={reRegistSiteInfoItem.OriGisY} / reRegistSiteInfoItem.OriGisX={reRegistSiteInfoItem.OriGisX}");
                LogUtil.AddLog($"AddressByMod={AddressByMod} / AddressByModOld={AddressByModOld} / LatByMod={LatByMod} / LonByMod={LonByMod}");
                // The targets take the modified address and coordinates, with longitude in TgtGisX
                // and latitude in TgtGisY.
                reRegistSiteInfoItem.TgtMeterAddr1 = AddressByMod;
                reRegistSiteInfoItem.TgtMeterAddr2 = AddressByModOld;
                reRegistSiteInfoItem.TgtGisX = LonByMod;
                reRegistSiteInfoItem.TgtGisY = LatByMod;
                LogUtil.AddLog($"reRegistSiteInfoItem.TgtMeterAddr1={reRegistSiteInfoItem.TgtMeterAddr1} / reRegistSiteInfoItem.TgtMeterAddr2={reRegistSiteInfoItem.TgtMeterAddr2} / reRegistSiteInfoItem.TgtGisY={reRegistSiteInfoItem.TgtGisY} / reRegistSiteInfoItem.TgtGisX={reRegistSiteInfoItem.TgtGisX}");

                // 사진 파일 리스트는 반드시 존재해야 함, 현재 사진 등록 5장까지만 가능하도록 제한하므로 5장 미만의 경우 저장 불가
                if (AttatchedInputSectionVM == null || AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() || AttatchedInputSectionVM.FileItemCount < 5)
                {
                    DialogManager.Alert(Overlay, "첨부사진을 등록하세요(5장)");
                    return;
                }

                // While meter photos are being edited, each attached file is stamped with the
                // current user and time and given the item's FileGroupKey as CustomKey, tying the
                // files to this entry.
                if (IsEditModeOnMeterUnitPhoto == true)
                {
                    if (!AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty())
                    {
                        AttatchedInputSectionVM.FileRawDataList.ForEach(i => i.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, utcNow, UserInfo));

                        foreach (var ids in AttatchedInputSectionVM.FileRawDataList)
                        {
                            ids.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, utcNow, UserInfo);
                            ids.CustomKey = reRegistSiteInfoItem.FileGroupKey;
                        }
                    }
                }

                // Dummy placeholders are dropped and each remaining file is deep-copied, so the
                // changes below never reach the attachment section's own list.
                var op_ImgList = AttatchedInputSectionVM.FileRawDataList.Where(i => !i.IsDummy).ToList();
                List<FileInfoViewModel> hst_ImgList = new List<FileInfoViewModel>();

                if (!op_ImgList.IsNullOrEmpty())
                {
                    foreach (var img in op_ImgList)
                    {
                        var copyImg = img.DeepCopy();

                        // For a new entry each copy gets a fresh UUID key and a file id of 0, so
                        // its photos do not carry the keys of the files they were copied from.
                        if (EditMode == EditModeType.NEW)
                        {
                            copyImg.FileKey = Util.CreateUniqueKeyOnUUID(); // 신규 file key 생성
                            copyImg.FileID = 0;
                        }

                        hst_ImgList.Add(copyImg);
                    }
                }

                // The copies replace the detail view's image list, which is what the save sends;
                // the count is checked again because dummies were removed, so placeholders cannot
                // make up the five photos.
                DetailViewReRegistSiteInfo.ImgList = hst_ImgList;
                if (DetailViewReRegistSiteInfo.ImgList == null || DetailViewReRegistSiteInfo.ImgList.IsNullOrEmpty() || DetailViewReRegistSiteInfo.ImgList.Count() < 5)
                {
                    // 사진이 등록되지 않은 경우 저장 불가 처리
                    DialogManager.Alert(Overlay, "첨부사진이 등록되지 않았습니다(5장)");
                    return;
                }

                // Trimming and then removing asterisks clears masking characters, e.g. " 12*34 "
                // becomes "1234".
                PhoneNumber = PhoneNumber?.Trim();
                CellPhoneNumber = CellPhoneNumber?.Trim();

                PhoneNumber = PhoneNumber?.Replace("*", "");
                CellPhoneNumber = CellPhoneNumber?.Replace("*", "");

                string confirmMsg = null;
                // Empty numbers are allowed but need confirmation; the message names whichever
                // number is missing, and only YES or OK lets the save go on.
                if (string.IsNullOrWhiteSpace(PhoneNumber) && string.IsNullOrWhiteSpace(CellPhoneNumber))
                {
                    confirmMsg = "'전화번호', '휴대폰번호'가 입력되지 않았습니다. \r\n그대로 진행 하시겠습니까?";
                }
                else if (string.IsNullOrWhiteSpace(PhoneNumber))
                {
                    confirmMsg = "'전화번호'가 입력되지 않았습니다. \r\n그대로 진행 하시겠습니까?";
                }
                else if (string.IsNullOrWhiteSpace(CellPhoneNumber))
                {
                    confirmMsg = "'휴대폰번호'가 입력되지 않았습니다. \r\n그대로 진행 하시겠습니까?";
                }

                if (!string.IsNullOrWhiteSpace(confirmMsg))
                {
                    var confirmModifyLat = DialogManager.Confirm(Overlay, confirmMsg);
                    if (confirmModifyLat != DialogReturnType.YES && confirmModifyLat != DialogReturnType.OK)
                    {
                        return;
                    }
                }

                // Only numbers that were entered are validated, so an empty number the user
                // confirmed passes through.
                if (!string.IsNullOrWhiteSpace(PhoneNumber) && !PhoneNumber.IsValidPhoneNumber())
                {
                    DialogManager.Alert(Overlay, "올바른 전화번호를 입력하세요!");
                    return;
                }
                if (!string.IsNullOrWhiteSpace(CellPhoneNumber) && !CellPhoneNumber.IsValidCellPhoneNumber())
                {
                    DialogManager.Alert(Overlay, "올바른 휴대전화번호를 입력하세요!");
                    return;
                }

                // Numbers are written back in dash-separated form to both the bound properties and
                // the item's target fields.
                PhoneNumber = PhoneNumber.FormatAsPhoneNumber("-");
                reRegistSiteInfoItem.TgtSuyTelNo = this.PhoneNumber;
                CellPhoneNumber = CellPhoneNumber.FormatAsCellPhoneNumber("-");
                reRegistSiteInfoItem.TgtSuyPhoneNo = this.CellPhoneNumber;

                // The item is marked masked unless the app configuration allows showing private
                // info on PC; a missing configuration counts as not allowed.
                bool isPrivateInfoMasked = false;
                if (MainVM.AppConfig?.IsPcShowPrivateInfo ?? false)
                {
                    isPrivateInfoMasked = false;
                }
                else
                {
                    isPrivateInfoMasked = true;
                }
                reRegistSiteInfoItem.IsPrivateInfoMasked = isPrivateInfoMasked;

                // Only NEW and MODIFY can be saved; any other mode throws, and the catch below
                // only logs it, so the user sees no alert.
                if (EditMode != EditModeType.NEW && EditMode != EditModeType.MODIFY)
                {
                    throw new Exception($"모드 오류: {EditMode}");
                }

                // utc time으로 DB 저장하면 Linux에선 DBMS문제로 9시간 더해져서 표출되고 Window에선 줄어 들어서 보임 일치하도록 수정 시작
                reRegistSiteInfoItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, utcNow, UserInfo);
                DetailViewReRegistSiteInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, utcNow, UserInfo);
                // utc time으로 DB 저장하면 Linux에선 DBMS문제로 9시간 더해져서 표출되고 Window에선 줄어 들어서 보임 일치하도록 수정 끝

                errorLog = null;

                // Only Yes goes on to save; any other answer leaves the dialog open.
                var res = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);

                if (res == DialogReturnType.YES)
                {
                    // The save runs inside the progress runner; errorLog is captured by the lambda
                    // and carries any failure out to the check after the await.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(Res.common_Begin);

                        // DetailViewReRegistSiteInfo now holds the validated item and the copied
                        // image list, and is sent whole in the edit mode set at load.
                        DataQueryResult<SetResponseSingleBaseDto<ReRegistSiteInfoItemDtoViewModel>> res = await this.MainVM.DataQuerySiteInfoReRegistSet(
                            new ReRegistSiteInfoQueryParameterDtoViewModel()
                            {
                                ReRegistSiteInfo = this.DetailViewReRegistSiteInfo
                            }, EditMode, true, true, false);

                        RunResult rslt = res.QueryResult;
                        if (rslt.IsSuccess == true)
                        {
                            var rtnModel = res.ResultData.Data;

                            // On success both the re-register menu and its history are asked to
                            // reload, with the history as the target, so other screens show the
                            // new record.
                            List<MenuType> refreshMenuTypeList = new List<MenuType>() { MenuType.현장정보_재등록, MenuType.현장정보_재등록_이력 }.Distinct().ToList();

                            DataReloadRequestMessageWithTarget<MenuType> dataReloadRequestMsg = new DataReloadRequestMessageWithTarget<MenuType>(
                                refreshMenuTypeList, MenuType.현장정보_재등록_이력);
                            this.MessagingService.SendMessage(dataReloadRequestMsg);
                        }
                        else
                        {
                            errorLog = res.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {rslt.ResultCode}({Res.common_ErrorCode}: {rslt.ResultErrorCodeDisplay})\r\n- {rslt.Reason}";
                            }
                            else
                            {
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {rslt.ResultCode}({Res.common_ErrorCode}: {rslt.ResultErrorCodeDisplay})\r\n- {rslt.Reason}";
                            }
                        }
                        progress?.Report(Res.common_End);
                    }, message: "저장");
                }
                else
                {
                    return;
                }

                // A non-empty errorLog means the save call failed: it is logged and shown and the
                // dialog stays open; otherwise a success message is shown and base.Ok finishes the
                // dialog.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                    return;
                }
                else
                {
                    DialogManager.DisplayMessage(Overlay, "저장 성공");
                    base.Ok(obj);
                }
                return;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                LogStr = "";
                IsBusy = false;
                return;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 계량기정보 이력에서 가져오기 명령 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool CanMeterUnitInfoFromHistory(object obj)
        {
            // The history command is always enabled.
            return true;
        }

        /// <summary>
        /// 계량기정보 이력에서 가져오기 실행
        /// </summary>
        /// <param name="obj"></param>
        public async void OnMeterUnitInfoFromHistory(object obj)
        {
            try
            {
                // The busy flag covers the whole history dialog and is lowered in finally.
                IsBusy = true;

                LogUtil.AddLog($"this.MainVM: isnull={(this.MainVM == null ? "true" : "false")}", LogType.DEBUG);
                // The re-register history opens as a dialog over this one, for the target customer.
                // An entry picked there comes back in the parameter's ReRegistSiteInfo.
                var historyParam = new ReRegistSiteInfoQueryParameterDtoViewModel()
                {
                    TargetSuyonggaInfo = this.TargetSuyonggaInfo,
                };
                // RequestMenu is awaited, so the check below runs after the history dialog closes;
                // the parameter object is how the picked entry comes back.
                await Overlay.RequestMenu(MenuType.현장정보_재등록_이력, asDialog: true, loadParam: historyParam);
                // When no entry was picked the current item is left unchanged.
                if (historyParam.ReRegistSiteInfo?.ReRegistSiteInfoItem != null)
                {
                    // 초기 로딩시 처리를 위해 같은 객체이더라도 값을 복사하여 처리
                    this.DetailViewReRegistSiteInfo.ReRegistSiteInfoItem = historyParam.ReRegistSiteInfo.ReRegistSiteInfoItem.DeepCopy();
                }

                return;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
                return;
            }
            finally
            {
                IsBusy = false;
            }
        }
        #region Commands
        /// <summary>
        /// 취소
        /// </summary>
        /// <param name="obj"></param>
        public override void Cancel(object obj)
        {
            // The dialog closes only on Yes; any other answer keeps the entered data.
            var exitConfirmResult = DialogManager.Confirm(this.Overlay, Res.common_ExitNoSaveAsk2);
            if (exitConfirmResult == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }
        #endregion Commands
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // The base load runs first, then the busy flag is raised for this screen's own
                // loading; finally lowers it whether loading succeeds or not.
                await base.LoadAsync(loadParam, caller: caller);

                IsBusy = true;

                CancellationTokenSource cts = new CancellationTokenSource();
                DateTime loadStartTime = DateTime.Now;

                // Any attachment section from an earlier load is disposed before a new one is
                // built for the re-register management type, so a reload does not leave the old
                // section alive.
                AttatchedInputSectionVM?.Dispose();
                AttatchedInputSectionVM = null;
                AttatchedInputSectionVM = InitAttatchedFileSectionVM(mngType: MngType.현장정보_재등록, mngRst: MngRst.완료);

                // Only a ReRegistSiteInfoQueryParameterDtoViewModel is accepted; any other
                // parameter, null included, loads nothing and sets LogStr, which is alerted below.
                ReRegistSiteInfoQueryParameterDtoViewModel queryParam = loadParam as ReRegistSiteInfoQueryParameterDtoViewModel;
                if (queryParam != null)
                {
                    // Edit mode and grant status are taken before the query, since the branch
                    // below reads EditMode to choose how the targets are filled.
                    this.TargetSuyonggaInfo = queryParam.TargetSuyonggaInfo;
                    this.EditMode = queryParam.EditMode;
                    this.GrantStatus = queryParam.GrantStatus;
                    // The re-register entry is read by its keys; a new entry starts from the
                    // customer's current information, an entry to review or edit from its own.
                    var detailInfo = await QueryDetaiInfoAsync(queryParam);
                    // A result without an item keeps the previous detail view and builds no
                    // targets.
                    if (detailInfo?.ReRegistSiteInfoItem != null)
                    {
                        this.DetailViewReRegistSiteInfo = detailInfo;
                        if (this.EditMode is EditModeType.NEW)
                            BuildTargetMeterUnitInfFrom(detailInfo);
                        else
                            PrepareTargetForEdit(detailInfo);
                    }
                }
                else
                {
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                return;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
                return;
            }
            finally
            {
                // LogStr is cleared so a message from this load is not shown again by a later one.
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base reload receives the LoadParam property, not the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller: caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The shared MessagingManager instance becomes this view's messaging service, which Ok
            // uses to send its reload request.
            this.MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // The view disposes its own resources before the base teardown runs.
            this.Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue guards against releasing twice, and managed members are released only
            // when disposing is true.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // The map click handler is removed while MapVM is still set, before the map is
                    // disposed and cleared.
                    WeakEventManager<QuarelixMapViewModel, LatLonChangedEventArgs>.RemoveHandler(MapVM, "MapClickPointChanged", MapClickPointChanged);

                    if (AttatchedInputSectionVM != null)
                    {
                        AttatchedInputSectionVM?.Dispose();
                        AttatchedInputSectionVM = null;
                    }

                    if (MapVM != null)
                    {
                        MapVM.Dispose();
                        MapVM = null;
                    }
                }
            }
            // The base disposal runs on every call, including a repeated one.
            base.Dispose(disposing);
        }

        // QueryAsync(object): another program's load of this screen (DataQuerySiteInfo, DataQueryMltReRegistSiteInfo,
        // CodeInfoVM, named nowhere here); the load built is QueryDetaiInfoAsync + BuildTargetMeterUnitInfFrom /
        // PrepareTargetForEdit (ReRegistSiteInfoViewModel.Init.cs / ReRegistSiteInfoViewModel.BuildAndSpreadTargetInfo.cs), called from LoadAsync above.
    }
}
