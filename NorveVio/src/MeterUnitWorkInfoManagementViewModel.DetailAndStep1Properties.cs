/*
 * Holds the detail-loading and step-1 validation properties of a meter unit work dialog's view
 * model, one part of a class split across partial files. Assigning a new work result history
 * detail fills the view model from its customer, reading, install, address and photo data when not
 * in MODIFY mode. In MODIFY mode it instead clears the matching fields on the install record and
 * resets the view to fresh input. Each step-1 error flag shown here, when set, recomputes
 * IsStep1Success from the backing fields of all twelve flags. Setting IsStep1Success rebuilds the
 * step-1 error list and then refreshes photo status and work result. Two read-only flags use the
 * main view model's common code lists to decide whether the calibration and meter type fields are
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LanvoRix;

using FensaTia;

using EldaVio;

using JalbeNex;

using DorleZo;

using FenteTro;

namespace NorveVio
{
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// True only when a customer is selected and its meter's calibration code is one of the
        /// MstCode values of calibration codes flagged IsGaugeSuyClosure. A null MeterUnitInfo
        /// passes null into Contains, which matches only an entry whose MstCode is null.
        /// </summary>
        public bool IsUseJojungCodeDisplay
        {
            get
            {
                // With no selected customer there is no meter code to compare, so the field stays
                // hidden.
                if (SelectedSuyongga == null)
                    return false;

                if (MainVM.CommonCodeByCalibrationCodeList
                    .Where(i => i.IsGaugeSuyClosure == true)
                    .Select(c => c.MstCode)
                    .Contains(SelectedSuyongga.MeterUnitInfo?.CalibrationCode))
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// True when the selected meter's type code belongs to a meter unit type not flagged as
        /// smart. The filter uses != true, so entries whose IsSmartMeterUnitType is null count as
        /// non-smart and are included.
        /// </summary>
        public bool IsUseMeterTypeDisplay
        {
            get
            {
                if (SelectedSuyongga == null)
                    return false;

                if (MainVM.CommonCodeByMeterUnitTypeCodeList
                    .Where(i => i.IsSmartMeterUnitType != true)
                    .Select(c => c.MstCode)
                    .Contains(SelectedSuyongga.MeterUnitInfo?.MeterType))
                    return true;
                else
                    return false;
            }
        }
        public SubPanelSuyonggaInfoViewModel SubPanelBySuyonggaVM
        {
            get => _subPanelBySuyonggaVM;
            // SetProperty stores the panel view model and raises change notification only when a
            // different instance is assigned.
            set => SetProperty(ref _subPanelBySuyonggaVM, value);
        }
        public SubPanelSuyonggaInfoViewModel SubPanelByRemoteUnitVM
        {
            get => _subPanelByRemoteUnitVM;
            set => SetProperty(ref _subPanelByRemoteUnitVM, value);
        }
        public RemoteUnitSearchViewModel RemoteUnitSearchVM
        {
            get => _remoteUnitSearchVM;
            set => SetProperty(ref _remoteUnitSearchVM, value);
        }
        /// <summary>
        /// All the loading below runs only when SetProperty reports a changed value, so assigning
        /// the same detail object again reloads nothing.
        /// </summary>
        public MeterUnitWorkResultHistoryDetailDtoViewModel MeterUnitWorkResultHistoryDetailInfo
        {
            get => _meterUnitWorkResultHistoryDetailInfo;
            set
            {
                if (SetProperty(ref _meterUnitWorkResultHistoryDetailInfo, value))
                {
                    // The current time is read once, so the default expiry date below is computed
                    // from a single moment for the whole load.
                    DateTime nowDtm = DateTime.Now;

                    if (_meterUnitWorkResultHistoryDetailInfo != null)
                    {
                        // If the detail is null, or carries no SuyonggaTotalInfo of this type, the
                        // only effect is the clearing of RemoteUnitInstallCommTestResultInfoList
                        // in the else branches.
                        if (_meterUnitWorkResultHistoryDetailInfo.SuyonggaTotalInfo is SuyonggaTotalInfoDtoViewModel suyonggaInfo)
                        {
                            // SelectedSuyongga is assigned first because the display flags and the
                            // status, AS and abnormal-item lookups further down read it rather
                            // than the local variable.
                            SelectedSuyongga = suyonggaInfo;
                            RefreshSelectedSuyongga(SelectedSuyongga);

                            var meterUnitInstallInfo = suyonggaInfo.MeterModelInstallRstInfo;
                            var meterUnitInfo = suyonggaInfo.MeterUnitInfo;

                            // Through the null-conditional, a customer without MeterUnitInfo
                            // yields a null serial number instead of throwing.
                            MeterSerialNumber = meterUnitInfo?.MeterSerialNumber;
                            LastMonthTaxMeterDate = _meterUnitWorkResultHistoryDetailInfo.BeforeMonthGumchimDt;
                            LastMonthTaxMeterValue = _meterUnitWorkResultHistoryDetailInfo.BeforeMonthMeterValue;
                            LastMonthUsagedValue = _meterUnitWorkResultHistoryDetailInfo.BeforeMonthUsagedValue;

                            #region meterUnitInstallInfo 구분해서 최초 입력받음 [Part 0]
                            // Every region below follows one rule. Outside MODIFY, the install
                            // record's values are copied into the view model. In MODIFY, the same
                            // values on the record are cleared or overwritten from the current
                            // selections, so the view starts from fresh input.
                            if (meterUnitInstallInfo is not null)
                            {
                                if (EditMode != EditModeType.MODIFY)
                                {//검침정보 세팅
                                    OldMeterValueText = InitMeterValue(meterUnitInstallInfo.OldMeterValue);
                                    CanNotReadMeterValue = meterUnitInstallInfo.IsImpossibleMeterValue;
                                    HasFrozenBurst = meterUnitInstallInfo.IsFrozenBreak;
                                    // Building use, frozen reason and lagging type are loaded only
                                    // for a frozen burst; otherwise the current selections are
                                    // left unchanged. Each lookup matches MstCode and yields null
                                    // when no list entry has that code.
                                    if (HasFrozenBurst)
                                    {
                                        var buildType = meterUnitInstallInfo.BuildType;
                                        BuildingUseSelected = BuildingUseList.FirstOrDefault(i => i.MstCode == buildType);
                                        var frozenReason = meterUnitInstallInfo.FrozenReason;
                                        FrozenBurstReasonSelected = FrozenBurstReasonList.FirstOrDefault(i => i.MstCode == frozenReason);
                                        var laggingType = meterUnitInstallInfo.LaggingType;
                                        LaggingTypeSelected = LaggingTypeList.FirstOrDefault(i => i.MstCode == laggingType);
                                    }

                                }
                                else
                                {
                                    // In MODIFY the reading values are blanked, but the build,
                                    // reason and lagging codes take the codes of whatever is
                                    // currently selected, or null when nothing is selected.
                                    meterUnitInstallInfo.OldMeterValue = null;
                                    meterUnitInstallInfo.IsImpossibleMeterValue = false;
                                    meterUnitInstallInfo.IsFrozenBreak = false;
                                    meterUnitInstallInfo.BuildType = BuildingUseSelected?.MstCode;
                                    meterUnitInstallInfo.FrozenReason = FrozenBurstReasonSelected?.MstCode;
                                    meterUnitInstallInfo.LaggingType = LaggingTypeSelected?.MstCode;
                                }

                            }
                            #endregion

                            #region meterUnitInstallInfo 구분해서 최초 입력받음 [Part 1]
                            if (meterUnitInstallInfo is not null)
                            {
                                if (EditMode != EditModeType.MODIFY)
                                {
                                    MeterSerialNumberAsNew = meterUnitInstallInfo.NewMeterSn;
                                    NewMeterValueText = InitMeterValue(meterUnitInstallInfo.NewMeterValue);
                                    // A record without an expiry date defaults to eight years
                                    // minus two days from the load time. For example, a load on
                                    // the 10th of a month gives the 8th of the same month eight
                                    // years later.
                                    NewMeterExpireDate = meterUnitInstallInfo.NewMeterExpireDate ?? nowDtm.AddYears(8).AddDays(-2);
                                    // The company is matched by model id, the meter type by
                                    // MstCode and the caliber by caliber number. Any value with no
                                    // matching entry leaves its selection null.
                                    ProductionCompanySelected = ProductionCompanyList.FirstOrDefault(i => i.ModelId == meterUnitInstallInfo.NewModelId);
                                    MeterUnitTypeAsNewSelected = MeterUnitTypeAsNewList.FirstOrDefault(i => i.MstCode == meterUnitInstallInfo.NewMeterType);
                                    SelectedCaliberType = CaliberTypeList.FirstOrDefault(i => i.MeterCaliberNumber == meterUnitInstallInfo.NewMeterGuNo);
                                    SealNumber = meterUnitInstallInfo.NewSealngSeCde;
                                }
                                else
                                {
                                    meterUnitInstallInfo.NewMeterSn = null;
                                    meterUnitInstallInfo.NewMeterValue = null;
                                    meterUnitInstallInfo.NewMeterExpireDate = null;
                                    // In MODIFY the numeric ids fall back to 0 rather than null.
                                    // The caliber number keeps the selected caliber's number when
                                    // one is selected, and the meter type code keeps the selected
                                    // type's code.
                                    meterUnitInstallInfo.NewModelId = 0;
                                    meterUnitInstallInfo.NewMeterType = MeterUnitTypeAsNewSelected?.MstCode;
                                    meterUnitInstallInfo.NewMeterGuNo = SelectedCaliberType?.MeterCaliberNumber ?? 0;
                                    meterUnitInstallInfo.NewSealngSeCde = null;
                                }
                            }
                            #endregion

                            #region meterUnitInstallInfo 구분해서 최초 입력받음 [Part 2]
                            if (meterUnitInstallInfo is not null)
                            {
                                if (EditMode != EditModeType.MODIFY)
                                {
                                    // Communication test results are restored only in NEW mode;
                                    // any other non-MODIFY mode leaves the step-2 values as they
                                    // were.
                                    if (EditMode == EditModeType.NEW)
                                    {
                                        IsStep2CommTestDone = meterUnitInstallInfo.IsCommTest;
                                        // Test dates, metering value, test serial number and
                                        // received data are copied only when the record marks the
                                        // test as done, so a record without a test does not
                                        // overwrite what the view already holds.
                                        if (IsStep2CommTestDone)
                                        {
                                            MeteringDate = meterUnitInstallInfo.MeteringDate;
                                            ReceiveDate = meterUnitInstallInfo.ReceiveDate;
                                            TestDate = meterUnitInstallInfo.TestDate;
                                            MeteringValue = meterUnitInstallInfo.TestResultMeterValue;
                                            TestMeterSerialNo = meterUnitInstallInfo.TestMeterSerialNo;
                                            RcvTotalData = meterUnitInstallInfo.RcvTotalData;
                                        }
                                    }

                                }
                                else
                                {
                                    // In MODIFY the whole test result on the record is reset,
                                    // including the done flag, so no earlier test carries into the
                                    // edit.
                                    meterUnitInstallInfo.IsCommTest = false;
                                    meterUnitInstallInfo.MeteringDate = null;
                                    meterUnitInstallInfo.ReceiveDate = null;
                                    meterUnitInstallInfo.TestDate = null;
                                    meterUnitInstallInfo.TestResultMeterValue = null;
                                    meterUnitInstallInfo.TestMeterSerialNo = null;
                                    meterUnitInstallInfo.RcvTotalData = null;
                                }
                            }
                            #endregion

                            {//주소,위치 세팅
                                // Addresses and coordinates prefer the install record and fall
                                // back to the meter unit info. Each source gives an original pair
                                // and a last-modified pair, with Y mapped to latitude and X to
                                // longitude. When both sources are null, the address fields keep
                                // their previous values.
                                if (meterUnitInstallInfo is not null)
                                {
                                    Address = meterUnitInstallInfo.OriSuyAddr1;
                                    AddressByOld = meterUnitInstallInfo.OriSuyAddr2;
                                    Lat = meterUnitInstallInfo.OriGisY;
                                    Lon = meterUnitInstallInfo.OriGisX;
                                    AddressByMod = meterUnitInstallInfo.LastSuyAddr1;
                                    AddressByModOld = meterUnitInstallInfo.LastSuyAddr2;
                                    LatByMod = meterUnitInstallInfo.LastGisY;
                                    LonByMod = meterUnitInstallInfo.LastGisX;
                                }
                                else if (meterUnitInfo is not null)
                                {
                                    Address = meterUnitInfo.OriginMeterAddr1;
                                    AddressByOld = meterUnitInfo.OriginMeterAddr2;
                                    Lat = meterUnitInfo.OriginGisY;
                                    Lon = meterUnitInfo.OriginGisX;
                                    AddressByMod = meterUnitInfo.MeterAddr1;
                                    AddressByModOld = meterUnitInfo.MeterAddr2;
                                    LatByMod = meterUnitInfo.GisY;
                                    LonByMod = meterUnitInfo.GisX;
                                }
                            }

                            {//사진
                                // Photo handling splits on edit mode. Outside MODIFY, server photo
                                // info is merged into the local files. In MODIFY it is discarded,
                                // and the photo error flags are then reset to their defaults.
                                if (EditMode != EditModeType.MODIFY)
                                {
                                    // The server photo sequence is copied into a list so it can be
                                    // counted and indexed by position in the loop below.
                                    List<FileInfoViewModel> rcvPhotoList = _meterUnitWorkResultHistoryDetailInfo.AttatchedPhotoFileInfoList.ToList();
                                    if (!rcvPhotoList.IsNullOrEmpty())
                                    {//CASE 2-1: 서버에서 사진파일 정보가 왔다면
                                        // Received photo entries can only be merged into locally
                                        // held raw files, so receiving photo info while the local
                                        // raw file list is empty aborts loading with an exception.
                                        if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                                        {//클라이언트가 갖고있는 FileRawData 리스트에 데이터가 없는 치명적 오류
                                            throw new Exception($"AttatchedFilesVM.FileRawDataList is EMPTY!");
                                        }
                                        else
                                        {//클라이언트가 갖고있는 FileRawData 리스트에 사진파일 원본이 있는 건강한 상황
                                            // Each received item replaces the local item that has
                                            // the same FileIndex. A null received item is logged
                                            // as a warning, and a received item with no local
                                            // match is skipped, leaving the local list unchanged
                                            // for it.
                                            for (int i = 0, rcvPhotoCnt = rcvPhotoList.Count(); i < rcvPhotoCnt; i++)
                                            {
                                                LogUtil.AddLog($"i={i}");
                                                var newItem = rcvPhotoList.ElementAt(i);
                                                if (newItem == null)
                                                {
                                                    LogUtil.AddLog($"newItem({i}) is NULL!", LogType.WARN);
                                                }
                                                else
                                                {
                                                    // Null local entries are skipped in the search, so
                                                    // only real items are compared by FileIndex.
                                                    FileInfoViewModel? oldItem = AttatchedFilesVM.FileRawDataList.FirstOrDefault(i => i != null && i.FileIndex == newItem.FileIndex);
                                                    if (oldItem != null)
                                                        AttatchedFilesVM.ReplaceFileItem(newItem, oldItem);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {//CASE 2-2: 서버에서 사진파일 정보를 못받았다면
                                        // With no server photos during AS work, photo flags one to
                                        // four are all raised as errors. Flags five and six are
                                        // raised only when IsWorkReasonClose is not true; a closed
                                        // work clears them.
                                        if (AsWorkPhotoRegister)
                                        {//2-2-1: AS 나갔다면
                                            HasErrorByPhoto1 = //계량기주변
                                            HasErrorByPhoto2 = //계량기
                                            HasErrorByPhoto3 = //제설함
                                            HasErrorByPhoto4 = true;//파손품

                                            if (IsWorkReasonClose == true)
                                            {
                                                HasErrorByPhoto6 = false;
                                                HasErrorByPhoto5 = false;
                                            }
                                            else
                                            {
                                                HasErrorByPhoto6 = true;
                                                HasErrorByPhoto5 = true;
                                            }
                                        }
                                        else
                                        {//2-2-2: 오류항목 1 : 계량기 사진은 기본오류이기 때문에, 디폴트로 false가 되어선 안됨
                                            // Outside AS work only the first photo flag is raised;
                                            // flags two to six keep whatever values they already
                                            // had.
                                            HasErrorByPhoto1 = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // In MODIFY any received photo list is replaced with an empty
                                    // sequence, so stored photos are not merged. The error flags
                                    // are then set exactly as in the no-photo case above.
                                    if (!_meterUnitWorkResultHistoryDetailInfo.AttatchedPhotoFileInfoList.IsNullOrEmpty())
                                    {//CASE 3-1: 서버에서 사진파일 정보가 왔는데 수정모드일때 초기화처리
                                        _meterUnitWorkResultHistoryDetailInfo.AttatchedPhotoFileInfoList = Enumerable.Empty<FileInfoViewModel>();
                                    }

                                    if (AsWorkPhotoRegister)
                                    {//3-2-1: AS 나갔다면
                                        HasErrorByPhoto1 =//계량기주변
                                        HasErrorByPhoto2 =//계량기
                                        HasErrorByPhoto3 =//제설함
                                        HasErrorByPhoto4 = true;//파손품

                                        if (IsWorkReasonClose == true)
                                        {
                                            HasErrorByPhoto6 = false;
                                            HasErrorByPhoto5 = false;
                                        }
                                        else
                                        {
                                            HasErrorByPhoto6 = true;
                                            HasErrorByPhoto5 = true;
                                        }
                                    }
                                    else
                                    {//3-2-2: 오류항목 1 : 계량기 사진은 기본오류이기 때문에, 디폴트로 false가 되어선 안됨
                                        HasErrorByPhoto1 = true;
                                    }
                                }

                            }

                            #region meterUnitInstallInfo 구분해서 최초 입력받음 [Part 3]
                            // The maintenance status picks the save type and result. 완료 gives
                            // 정보변경저장 with MngRst.완료. 작업불가 gives 정보변경저장 with MngRst.NONE. Any other
                            // status, or a missing history, gives 작업정보저장 with MngRst.NONE.
                            if (EditMode != EditModeType.MODIFY)
                            {
                                if (SelectedSuyongga?.HistoryByMeterUnitMaintenance?.MeterStatus == MeterStatus.완료)
                                {
                                    InstallMngSaveType = MeterInstallMngSaveType.정보변경저장;
                                    IsWorkResultGood = MngRst.완료;
                                }
                                else if (SelectedSuyongga?.HistoryByMeterUnitMaintenance?.MeterStatus == MeterStatus.작업불가)
                                {
                                    InstallMngSaveType = MeterInstallMngSaveType.정보변경저장;
                                    IsWorkResultGood = MngRst.NONE;
                                }
                                else
                                {
                                    InstallMngSaveType = MeterInstallMngSaveType.작업정보저장;
                                    IsWorkResultGood = MngRst.NONE;
                                }


                                // A blank or missing reply reason code clears the selection. A
                                // code that matches no list entry also ends as null through
                                // FirstOrDefault.
                                string? asFaultReasonSelected = SelectedSuyongga?.AfterServiceItemInfo?.ReplyReasonCode;
                                if (!string.IsNullOrWhiteSpace(asFaultReasonSelected))
                                {
                                    AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault(i => i.MstCode == asFaultReasonSelected);
                                }
                                else
                                {
                                    AsFaultReasonSelected = null;
                                }

                                // The reply process code follows the same blank-to-null rule,
                                // looked up in the handle list.
                                string? asFaultHandleSelected = SelectedSuyongga?.AfterServiceItemInfo?.ReplyProcessCode;
                                if (!string.IsNullOrWhiteSpace(asFaultHandleSelected))
                                {
                                    AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault(i => i.MstCode == asFaultHandleSelected);
                                }
                                else
                                {
                                    AsFaultHandleSelected = null;
                                }

                                // The abnormal item is chosen by the note index with the same
                                // blank-to-null rule, and the note text is copied as it is.
                                string abnormalItemSelect = SelectedSuyongga?.HistoryBySuyonggaMaintenance?.MngNoteIndex;

                                if (!string.IsNullOrWhiteSpace(abnormalItemSelect))
                                {
                                    AbnormalItemSelect = AbnormalItemList
                                        .FirstOrDefault(i => i.MstCode == abnormalItemSelect);
                                }
                                else
                                {
                                    AbnormalItemSelect = null;
                                }

                                AbnormalContent = SelectedSuyongga?.HistoryBySuyonggaMaintenance?.MngNote;
                            }
                            else
                            {
                                // MODIFY always starts from work-info saving with no result and no
                                // abnormal note text. The AS and abnormal-item selections are left
                                // as they were.
                                InstallMngSaveType = MeterInstallMngSaveType.작업정보저장;
                                IsWorkResultGood = MngRst.NONE;
                                AbnormalContent = null;
                            }
                            #endregion
                        }
                        else
                        {
                            // Without customer info, any remote unit test results from an earlier
                            // detail are cleared.
                            RemoteUnitInstallCommTestResultInfoList = null;
                        }
                    }
                    else
                    {
                        // A null detail clears the remote unit test results in the same way.
                        RemoteUnitInstallCommTestResultInfoList = null;
                    }
                }
            }
        }
        public bool IsDetailQueryDone
        {
            get => _isDetailQueryDone;
            set => SetProperty(ref _isDetailQueryDone, value);
        }

        public RegisterMeterUnitWorkResultItemDtoViewModel RegisterMeterUnitWorkResultItem
        {
            get => _registerMeterUnitWorkResultItem;
            set => SetProperty(ref _registerMeterUnitWorkResultItem, value);
        }
        public BuildStatus BuildStatusNow
        {
            get => _buildStatusNow;
            set
            {
                // IsStep2Enabled is recalculated only when the build status actually changes. It
                // is true for 교체대기 or 설치가능, and only while IsWorkReasonClose equals false. For
                // example, 설치가능 with IsWorkReasonClose true gives false.
                if (SetProperty(ref _buildStatusNow, value))
                {
                    IsStep2Enabled = (_buildStatusNow == BuildStatus.교체대기
                                   || _buildStatusNow == BuildStatus.설치가능)
                                     && IsWorkReasonClose == false;
                }
            }
        }
        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => SetProperty(ref _meterUnitNumberTitle, value);
        }

        //계량기정보
        public bool? IsStep1Success
        {
            get => _isStep1Success;
            // The rebuild and refresh below run on every assignment, even an unchanged one,
            // because SetProperty's result is not checked.
            set
            {
                SetProperty(ref _isStep1Success, value);

                // A null result counts as valid, the same as true, and leaves the error list
                // empty.
                if (_isStep1Success == true || _isStep1Success == null)
                {//단계1 정보가 유효함
                    ErrorByStep1List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();
                }
                else
                {//단계1 정보가 유효하지 않음
                    // Each raised flag adds its error type in a fixed order: the old meter items
                    // first, then the new meter items.
                    var errorList = new List<MeterUnitWorkInfoErrorType>();
                    if (HasErrorByOldMeterValueInvalid)//지침 이상
                        errorList.Add(MeterUnitWorkInfoErrorType.기존철거_계량기정보미입력_철거지침_오류);
                    if (HasErrorByOldMeterValueInvalidInput)//지침 플레이스홀더
                        errorList.Add(MeterUnitWorkInfoErrorType.기존철거_계량기정보미입력_철거지침);
                    if (HasErrorByFrozenBurstWithBuilding)//동파파손에서 건물용도
                        errorList.Add(MeterUnitWorkInfoErrorType.기존철거_계량기정보미입력_건물의종류);
                    if (HasErrorByFrozenBurstWithReason)//동파파손에서 세부이유
                        errorList.Add(MeterUnitWorkInfoErrorType.기존철거_계량기정보미입력_동파사유);
                    if (HasErrorByFrozenBurstWithLaggingType)//동파파손에서 지연대상 종별
                        errorList.Add(MeterUnitWorkInfoErrorType.기존철거_계량기정보미입력_보온재종류);
                    if (HasErrorByMeterSerialNumberInvalid)//계량기번호 이상
                        errorList.Add(MeterUnitWorkInfoErrorType.신규_계량기정보미입력_기물번호);
                    if (HasErrorByNewMeterValueInvalid)//교체지침 이상
                        errorList.Add(MeterUnitWorkInfoErrorType.신규_계량기정보미입력_설치지침_오류);
                    if (HasErrorByNewMeterValueInvalidInput)//교체지침 플레이스홀더
                        errorList.Add(MeterUnitWorkInfoErrorType.신규_계량기정보미입력_설치지침);
                    if (HasErrorByNewMeterExpireDate)//만료일 설정 오류
                        errorList.Add(MeterUnitWorkInfoErrorType.신규_계량기정보미입력_유효년월);
                    if (HasErrorByProductionCompany)//제조사 이상
                        errorList.Add(MeterUnitWorkInfoErrorType.신규_계량기정보미입력_제조회사);
                    if (HasErrorByMeterUnitType)//계량기종 이상
                        errorList.Add(MeterUnitWorkInfoErrorType.신규_계량기정보미입력_형식);
                    if (HasErrorByCaliberType)//구경 이상
                        errorList.Add(MeterUnitWorkInfoErrorType.신규_계량기정보미입력_구경);

                    // The list is assigned as a whole, so bindings see one change per validation
                    // pass instead of one per error.
                    ErrorByStep1List = errorList;
                }

                // Photo status and work result are refreshed only after the error list has been
                // replaced, so they read the new step-1 state.
                RefreshWorkPhotoStatus();
                RefreshWorkResult();
            }
        }


        /// <summary>
        /// Holds the error types built by IsStep1Success; it is empty whenever step 1 is valid or
        /// its result is null.
        /// </summary>
        public IEnumerable<MeterUnitWorkInfoErrorType> ErrorByStep1List
        {
            get => _errorByStep1List;
            set => SetProperty(ref _errorByStep1List, value);
        }

        public bool HasErrorByOldMeterValueInvalid
        {
            get => _hasErrorByOldMeterValueInvalid;
            set
            {
                // After the value is stored, the flag is forced off when CanNotReadMeterValue is
                // true, so a meter marked unreadable never reports an old value error.
                SetProperty(ref _hasErrorByOldMeterValueInvalid, value);
                if (CanNotReadMeterValue == true)
                    _hasErrorByOldMeterValueInvalid = false;

                // A raised invalid-value error clears the placeholder error through its property,
                // so at most one of the two old value flags is raised. That nested set recomputes
                // IsStep1Success once more before the line below does it again.
                if (_hasErrorByOldMeterValueInvalid == true)
                    HasErrorByOldMeterValueInvalidInput = false;

                // Step 1 succeeds only when none of the twelve backing flags is true. Reading
                // fields rather than properties avoids firing their setters. For example, with
                // only the caliber flag raised the result is false, and the list gets only the
                // caliber error.
                IsStep1Success = !(_hasErrorByOldMeterValueInvalid == true
                                || _hasErrorByOldMeterValueInvalidInput == true
                                || _hasErrorByFrozenBurstWithBuilding == true
                                || _hasErrorByFrozenBurstWithReason == true
                                || _hasErrorByFrozenBurstWithLaggingType == true
                                || _hasErrorByMeterSerialNumberInvalid == true
                                || _hasErrorByNewMeterValueInvalid == true
                                || _hasErrorByNewMeterValueInvalidInput == true
                                || _hasErrorByNewMeterExpireDate == true
                                || _hasErrorByProductionCompany == true
                                || _hasErrorByMeterUnitType == true
                                || _hasErrorByCaliberType == true);
            }
        }
        public bool HasErrorByOldMeterValueInvalidInput
        {
            get => _hasErrorByOldMeterValueInvalidInput;
            set
            {
                SetProperty(ref _hasErrorByOldMeterValueInvalidInput, value);
                // The placeholder flag is likewise dropped when the meter is marked unreadable,
                // then the overall step-1 result is recomputed from all twelve fields.
                if (CanNotReadMeterValue == true)
                    _hasErrorByOldMeterValueInvalidInput = false;

                IsStep1Success = !(_hasErrorByOldMeterValueInvalid == true
                                || _hasErrorByOldMeterValueInvalidInput == true
                                || _hasErrorByFrozenBurstWithBuilding == true
                                || _hasErrorByFrozenBurstWithReason == true
                                || _hasErrorByFrozenBurstWithLaggingType == true
                                || _hasErrorByMeterSerialNumberInvalid == true
                                || _hasErrorByNewMeterValueInvalid == true
                                || _hasErrorByNewMeterValueInvalidInput == true
                                || _hasErrorByNewMeterExpireDate == true
                                || _hasErrorByProductionCompany == true
                                || _hasErrorByMeterUnitType == true
                                || _hasErrorByCaliberType == true);
            }
        }
        /// <summary>
        /// 파손/동파
        /// </summary>
        public bool HasErrorByFrozenBurstWithBuilding
        {
            get => _hasErrorByFrozenBurstWithBuilding;
            set
            {
                // The stored value is overridden right after SetProperty: whenever HasFrozenBurst
                // is false the flag is kept off, so a building-use error counts only when a frozen
                // burst is reported.
                SetProperty(ref _hasErrorByFrozenBurstWithBuilding, value);
                if (HasFrozenBurst == false)
                    _hasErrorByFrozenBurstWithBuilding = false;

                IsStep1Success = !(_hasErrorByOldMeterValueInvalid == true
                                || _hasErrorByOldMeterValueInvalidInput == true
                                || _hasErrorByFrozenBurstWithBuilding == true
                                || _hasErrorByFrozenBurstWithReason == true
                                || _hasErrorByFrozenBurstWithLaggingType == true
                                || _hasErrorByMeterSerialNumberInvalid == true
                                || _hasErrorByNewMeterValueInvalid == true
                                || _hasErrorByNewMeterValueInvalidInput == true
                                || _hasErrorByNewMeterExpireDate == true
                                || _hasErrorByProductionCompany == true
                                || _hasErrorByMeterUnitType == true
                                || _hasErrorByCaliberType == true);
            }
        }
        /// <summary>
        /// 파손/동파
        /// </summary>
        public bool HasErrorByFrozenBurstWithReason
        {
            get => _hasErrorByFrozenBurstWithReason;
            set
            {
                // Same rule as the building flag: the reason error is kept off unless a frozen
                // burst is reported.
                SetProperty(ref _hasErrorByFrozenBurstWithReason, value);
                if (HasFrozenBurst == false)
                    _hasErrorByFrozenBurstWithReason = false;

                IsStep1Success = !(_hasErrorByOldMeterValueInvalid == true
                                || _hasErrorByOldMeterValueInvalidInput == true
                                || _hasErrorByFrozenBurstWithBuilding == true
                                || _hasErrorByFrozenBurstWithReason == true
                                || _hasErrorByFrozenBurstWithLaggingType == true
                                || _hasErrorByMeterSerialNumberInvalid == true
                                || _hasErrorByNewMeterValueInvalid == true
                                || _hasErrorByNewMeterValueInvalidInput == true
                                || _hasErrorByNewMeterExpireDate == true
                                || _hasErrorByProductionCompany == true
                                || _hasErrorByMeterUnitType == true
                                || _hasErrorByCaliberType == true);
            }
        }
        /// <summary>
        /// 파손/동파
        /// </summary>
        public bool HasErrorByFrozenBurstWithLaggingType
        {
            get => _hasErrorByFrozenBurstWithLaggingType;
            set
            {
                // Same rule again for the lagging type error: without a frozen burst it is forced
                // off before IsStep1Success is recomputed.
                SetProperty(ref _hasErrorByFrozenBurstWithLaggingType, value);
                if (HasFrozenBurst == false)
                    _hasErrorByFrozenBurstWithLaggingType = false;

                IsStep1Success = !(_hasErrorByOldMeterValueInvalid == true
                                || _hasErrorByOldMeterValueInvalidInput == true
                                || _hasErrorByFrozenBurstWithBuilding == true
                                || _hasErrorByFrozenBurstWithReason == true
                                || _hasErrorByFrozenBurstWithLaggingType == true
                                || _hasErrorByMeterSerialNumberInvalid == true
                                || _hasErrorByNewMeterValueInvalid == true
                                || _hasErrorByNewMeterValueInvalidInput == true
                                || _hasErrorByNewMeterExpireDate == true
                                || _hasErrorByProductionCompany == true
                                || _hasErrorByMeterUnitType == true
                                || _hasErrorByCaliberType == true);
            }
        }
        /// <summary>
        /// 계량기번호 이상
        /// </summary>
        public bool HasErrorByMeterSerialNumberInvalid
        {
            get => _hasErrorByMeterSerialNumberInvalid;
            set
            {
                // The serial number flag is forced off when IsWorkReasonClose is true, so a closed
                // work skips the new meter serial check. The overall result is then recomputed
                // from all twelve fields.
                SetProperty(ref _hasErrorByMeterSerialNumberInvalid, value);
                if (IsWorkReasonClose == true)
                    _hasErrorByMeterSerialNumberInvalid = false;

                IsStep1Success = !(_hasErrorByOldMeterValueInvalid == true
                                || _hasErrorByOldMeterValueInvalidInput == true
                                || _hasErrorByFrozenBurstWithBuilding == true
                                || _hasErrorByFrozenBurstWithReason == true
                                || _hasErrorByFrozenBurstWithLaggingType == true
                                || _hasErrorByMeterSerialNumberInvalid == true
                                || _hasErrorByNewMeterValueInvalid == true
                                || _hasErrorByNewMeterValueInvalidInput == true
                                || _hasErrorByNewMeterExpireDate == true
                                || _hasErrorByProductionCompany == true
                                || _hasErrorByMeterUnitType == true
                                || _hasErrorByCaliberType == true);
            }
        }
    }
}
