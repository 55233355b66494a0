/*
 * Loads a meter-unit work-result record into this register/edit screen, decides which edit
 * controls and the OK button the current user gets, and handles clicks on the map that pick a new
 * meter location. SpreadQueryResultData builds two separate items: a working item and a ForSave
 * copy. It then fills the screen's selections and coordinates from the ForSave copy. At the end of
 * the loaded-record path it calls UpdateGrantStatusAndEditMode, which reads the worker selection
 * made just before it. MapClickPointChanged later overwrites the modified address and coordinates
 * (AddressByMod, LatByMod, LonByMod) that the loaded-record path had filled.
 */
using System.Linq;
using System.Threading;
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using AlraVio;
using DorleZo;

namespace NorveVio;

/// <summary>
/// Partial class for RegisterMeterUnitWorkResultViewModel
/// 이 클래스는 RegisterMeterUnitWorkResultViewModel의 핵심 기능을 담당합니다.
/// 스마팅미터 계량기 신설 등록/수정 화면의 비즈니스 로직을 처리합니다.
/// </summary>
public partial class RegisterMeterUnitWorkResultViewModel
{
    #region Private Methods

    /// <summary>
    /// Fills the screen from a history detail. A null detail gives a blank new record with default
    /// flags, and a non-null detail loads an existing record and resolves every lookup list against
    /// it. Both paths then stamp the new-install work codes and the privacy-mask flag onto both
    /// items. There is only one return statement, so the result is always true.
    /// </summary>
    private bool SpreadQueryResultData(MeterUnitWorkResultHistoryDetailDtoViewModel? detailInfo)
    {
        // 오늘날짜
        var now = DateTime.Now;

        // 신규 사용기한 기본값
        NewMeterExpireDate = now.AddYears(8);

        // Both items are recreated on every call, so nothing from a previously shown record
        // survives into the next one.
        RegisterMeterUnitWorkResultItem = new RegisterMeterUnitWorkResultItemDtoViewModel();
        RegisterMeterUnitWorkResultItemForSave = new RegisterMeterUnitWorkResultItemDtoViewModel();

        if (detailInfo == null)
        {
            // The working item and the save item get two separately built install objects with
            // identical defaults, so a change to one is not seen through the other.
            RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel
            {
                MaintenanceKey = "",
                MeterUnitKey = "",
                BeforeMeterUnitKey = "",
                MeteringDate = null,
                ReceiveDate = null,
                WorkMeterType = "",
                WorkOrder = "",
                TestDate = null,
                IsEnvMeterTypeSkip = true,                          // 기종(제조사/모델, 제조번호)선정 스킵
                IsEnvCommTestSkip = true,                           // 통신 환경 점검 N/A
                IsEnvCommTestSnSkip = true,                         // 제조번호 확인 N/A
                RcvTotalData = null,
                IsImpossibleMeterValue = true,                      // 계량부문이상유무
                IsFrozenBreak = false,                              // 동파여부기
                OriGisX = 0,                                        // 원 좌표-x
                OriGisY = 0,                                        // 원 좌표-y
                LastGisX = 0,                                       // 수정 좌표-x
                LastGisY = 0,                                       // 수정 좌표-y
            };

            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel
            {
                MaintenanceKey = "",
                MeterUnitKey = "",
                BeforeMeterUnitKey = "",
                MeteringDate = null,
                ReceiveDate = null,
                WorkMeterType = "",
                WorkOrder = "",
                TestDate = null,
                IsEnvMeterTypeSkip = true,                          // 기종(제조사/모델, 제조번호)선정 스킵
                IsEnvCommTestSkip = true,                           // 통신 환경 점검 N/A
                IsEnvCommTestSnSkip = true,                         // 제조번호 확인 N/A
                RcvTotalData = null,
                IsImpossibleMeterValue = true,                      // 계량부문이상유무
                IsFrozenBreak = false,                              // 동파여부기
                OriGisX = 0,                                        // 원 좌표-x
                OriGisY = 0,                                        // 원 좌표-y
                LastGisX = 0,                                       // 수정 좌표-x
                LastGisY = 0,                                       // 수정 좌표-y
            };

            // Both items share one timestamp, taken once at the top of the method, so their
            // register dates match exactly.
            RegisterMeterUnitWorkResultItem.RetisterDate = now;
            RegisterMeterUnitWorkResultItemForSave.RetisterDate = now;
        }
        else
        {
            // data
            RegisterMeterUnitWorkResultItem = detailInfo.ToRegisterMeterUnitWorkResultItemDtoViewModel(MeterInstallMngSaveType.정보변경저장);

            // deep copy (보관)
            RegisterMeterUnitWorkResultItemForSave = RegisterMeterUnitWorkResultItem?.DeepCopy();

            // Screen selections are read from the deep-copied save item, not from the working
            // item.
            var tempSuyonggaInfo = RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo;
            var meterUnitInfo = RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo;
            if (tempSuyonggaInfo != null)
            {
                // 수용가 번호
                SuyonggaCustomerNumber = tempSuyonggaInfo.CustomerNumber;

                // 수용가 관리번호
                SuyonggaManagementNumber = tempSuyonggaInfo.SuyonggaNumber;

                // 전화번호
                if (IsDebugMode)
                {
                    // Phone fields are assigned only in debug mode, and then only as a single
                    // asterisk when the source number is non-blank; otherwise they keep whatever
                    // value they already had.
                    if (!string.IsNullOrWhiteSpace(tempSuyonggaInfo.SuyTelNo))
                    {
                        PhoneNumber = "*";
                    }
                    // 핸드폰
                    if (!string.IsNullOrWhiteSpace(tempSuyonggaInfo.SuyPhoneNo))
                    {
                        CellPhoneNumber = "*";
                    }
                }

                if (meterUnitInfo != null)
                {
                    // 건물 용도
                    string? buildUseMstCode = meterUnitInfo.BuildUseCodeInfo?.MstCode;

                    // A blank code selects the first list entry. A non-blank code that matches
                    // nothing leaves the selection null, because FirstOrDefault has no fallback
                    // here, unlike the remark lookup further down.
                    if (string.IsNullOrWhiteSpace(buildUseMstCode))
                    {
                        BuildingUseSelected = BuildingUseList.FirstOrDefault();
                    }
                    else
                    {
                        BuildingUseSelected = BuildingUseList
                            .Where(i => i.MstCode == buildUseMstCode)
                            .FirstOrDefault();
                    }
                }
                else
                {
                    BuildingUseSelected = BuildingUseList.FirstOrDefault();
                }


                // 업종
                string? upJongMstCode = tempSuyonggaInfo.BusinessSectorCode; // 지능형 업종

                if (string.IsNullOrWhiteSpace(upJongMstCode))
                {
                    // Same rule as building use: a blank sector code takes the first entry, and an
                    // unmatched code gives null.
                    BusinessSectorSelected = BusinessSectorList.FirstOrDefault();
                }
                else
                {
                    BusinessSectorSelected = BusinessSectorList
                        .Where(i => i.MstCode == upJongMstCode)
                        .FirstOrDefault();
                }


                // 검침자
                string? meterManCode = tempSuyonggaInfo.MeterManCode;

                if (string.IsNullOrWhiteSpace(meterManCode))
                {
                    // Workers are matched on MeterManCode rather than MstCode; a blank code takes
                    // the first entry and an unmatched code gives null.
                    MeterManSelected = MeterManList.FirstOrDefault();
                }
                else
                {
                    MeterManSelected = MeterManList
                        .Where(i => i.MeterManCode == meterManCode)
                        .FirstOrDefault();
                }
            }
            else
            {
                // With no customer info at all, all three selections fall back to the first entry
                // of their lists.
                BusinessSectorSelected = BusinessSectorList.FirstOrDefault();
                MeterManSelected = MeterManList.FirstOrDefault();
                BuildingUseSelected = BuildingUseList.FirstOrDefault();
            }

            // 적용 현장
            int projectId = RegisterMeterUnitWorkResultItemForSave.ProjectId;
            // Entries with a null Payload are skipped. If no project id matches, the selection
            // becomes null.
            SelectedTargetProject = TargetProjectList
                 .Where(i => i.Payload != null && i.Payload.ProjectId == projectId)
                 .FirstOrDefault();

            // 시공회사
            int buildCompanyId = RegisterMeterUnitWorkResultItemForSave.BuildCompanyId;
            SelectedCompany = CompanyList
                .Where(i => i.Payload != null && i.Payload.BuildCompanyId == buildCompanyId)
                .FirstOrDefault();

            // 신설 - 신규 제조회사(모델명)
            RegisterMeterUnitWorkResultItem.MeterModel = ProductionCompanyList
                .Where(i => i.ModelId == RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.NewModelId)
                .FirstOrDefault();

            // The same model id lookup fills both the working item's MeterModel and the visible
            // selection, so the two start in agreement.
            ProductionCompanySelected = ProductionCompanyList
                .Where(i => i.ModelId == RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.NewModelId)
                .FirstOrDefault();

            var meterUnitInstallInfo = RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo;
            if (meterUnitInstallInfo != null)
            {
                // 계기 구분 (계량기형식)
                string? meterUnitType = meterUnitInstallInfo.NewMeterType;

                if (string.IsNullOrWhiteSpace(meterUnitType))
                {
                    MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault();
                }
                else
                {
                    MeterUnitTypeSelected = MeterUnitTypeList
                        .Where(i => i.MstCode == meterUnitType)
                        .FirstOrDefault();
                }

                // 호경
                int meterGu = meterUnitInstallInfo.NewMeterGuNo; // 계량기호경유형

                // The caliber is matched by its number, and no match clears the selection to null.
                SelectedCaliberType = CaliberTypeList
                    .Where(i => i.MeterCaliberNumber == meterGu)
                    .FirstOrDefault();

                // 작업구분(근본적인 이유) 처리결과
                MngRst workResult = meterUnitInstallInfo.MngRst;
                // The stored work result becomes the selection only if that exact value appears in
                // MeterUnitWorkResultList.
                MeterUnitWorkResultSelected = MeterUnitWorkResultList
                    .Where(i => i == workResult)
                    .FirstOrDefault();

                // Resolves the remark code object on the working item itself, separately from the
                // screen selection set below.
                RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.MngNoteIndexCommonCode = MeterUnitRemarkList.Where(i => i.MstCode == RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.MngNoteIndex).FirstOrDefault();

                // 계량판독특이사항(비고)
                string? meterUnitRemark = meterUnitInstallInfo.MngNoteIndex;

                if (string.IsNullOrWhiteSpace(meterUnitRemark))
                {
                    MeterUnitRemarkSelected = MeterUnitRemarkList.FirstOrDefault();
                }
                else
                {
                    // Unlike the other lookups, an unmatched remark code falls back to the first
                    // list entry instead of null.
                    MeterUnitRemarkSelected = MeterUnitRemarkList
                        .Where(i => i.MstCode == meterUnitRemark)
                        .FirstOrDefault() ?? MeterUnitRemarkList.FirstOrDefault();
                }

                // 계량기 사용기한
                if (meterUnitInstallInfo.NewMeterExpireDate.HasValue)
                {
                    NewMeterExpireDate = meterUnitInstallInfo.NewMeterExpireDate ?? now.AddYears(8);
                }
                else
                {
                    // A record with no expiry date shows the Unix epoch rather than the eight-year
                    // default set at the top of the method.
                    NewMeterExpireDate = DateTime.UnixEpoch;
                }

                // 상가(점포)번호 (좌표계열)
                // Address 원본 위치값
                Address = meterUnitInstallInfo.OriSuyAddr1;
                AddressByOld = meterUnitInstallInfo.OriSuyAddr2;
                // Latitude comes from the Y coordinate and longitude from X, the same pairing the
                // map click handler uses.
                Lat = meterUnitInstallInfo.OriGisY;
                Lon = meterUnitInstallInfo.OriGisX;

                // Address 수정 위치값
                AddressByMod = meterUnitInstallInfo.LastSuyAddr1;
                AddressByModOld = meterUnitInstallInfo.LastSuyAddr2;
                // Missing modified coordinates become 0, and these values drive the map move
                // further down.
                LatByMod = meterUnitInstallInfo.LastGisY ?? 0;
                LonByMod = meterUnitInstallInfo.LastGisX ?? 0;
            }
            else
            {
                // Without install info, the caliber is cleared and the work result is set to NONE,
                // while type and remark take their first list entries.
                MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault();
                SelectedCaliberType = null;
                MeterUnitWorkResultSelected = MngRst.NONE;
                MeterUnitRemarkSelected = MeterUnitRemarkList.FirstOrDefault();
            }

            // 검침원/교체자
            if (!MainVM.UserInfoList.IsNullOrEmpty())
            {
                // This whole block is skipped when the main user list is empty, which leaves the
                // previous worker selection in place. Otherwise an unmatched user id falls back to
                // the first worker.
                RegisterMeterUnitWorkResultItem.MeterWorker = MainVM.UserInfoList
                    .FirstOrDefault(i => i.UserSeqId == RegisterMeterUnitWorkResultItem.MeterUserSeqId);

                MeterUnitWorkerSelected = MeterUnitWorkerList
                    .Where(i => i.UserSeqId == RegisterMeterUnitWorkResultItem.MeterUserSeqId)
                    .FirstOrDefault() ?? MeterUnitWorkerList.FirstOrDefault();
            }

            // The save copy's register date takes the record's stored SaveTime instead of the
            // current time.
            RegisterMeterUnitWorkResultItemForSave.RetisterDate = RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.SaveTime;

            if (!RegisterMeterUnitWorkResultItem.ImgList.IsNullOrEmpty())
            {
                // 등록된 이미지를 첨부 섹션의 기존 항목과 일괄 교체한다.
                for (int i = 0, imgCount = RegisterMeterUnitWorkResultItem.ImgList.Count(); i < imgCount; i++)
                {
                    // Saved images and attachment slots are paired by position, so image i
                    // replaces slot i. The attachment list is therefore expected to hold at least
                    // as many entries as ImgList.
                    FileInfoViewModel? oldValue = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
                    FileInfoViewModel? newValue = RegisterMeterUnitWorkResultItem.ImgList.ElementAt(i);
                    AttatchedInputSectionVM.ReplaceFileItem(newValue, oldValue);
                }
            }

            // The map is moved and marked at the modified coordinates only when no coordinate
            // error is flagged. A record without modified coordinates would target (0, 0).
            if (!HasErrorByLonLat)
            {
                // 지도 이동
                MapVM?.MapMoveCommand?.Execute((LatByMod, LonByMod));
                MapVM?.LocationAddMarker(LatByMod, LonByMod);
            }
            // If any link in the approval chain is missing, the status falls back to ALL. That
            // status, together with EditMode, then sets the visibility flags. This runs only on
            // the loaded-record path.
            GrantStatus = detailInfo.SuyonggaTotalInfo?.HistoryByMeterUnitMaintenance?.ApprovalStatus ?? ApprovalStatus.ALL;
            UpdateGrantStatusAndEditMode(GrantStatus, EditMode);
        }

        // Both codes stay null when their source lists are empty, and that null is then written to
        // both items.
        string? workDivisionCode = null;
        string? workReasonCode = null;

        // 98 = 추가(신설)
        if (!MainVM.CommonCodeByWorkerTypeList.IsNullOrEmpty())
        {
            //98 추가(신설)
            //99 교체
            workDivisionCode = MainVM.CommonCodeByWorkerTypeList
                .OrderBy(i => i.MstCode)
                .Where(i => i.IsNewType)
                .FirstOrDefault()?.MstCode;
        }

        // 51 = 추가(신설) (근본적인 교체 이유)
        if (!MainVM.CommonCodeByWorkReasonList.IsNullOrEmpty())
        {
            //50 누수
            //51 추가(신설)
            workReasonCode = MainVM.CommonCodeByWorkReasonList
                .OrderBy(i => i.MstCode)
                .Where(i => i.IsNewType)
                .FirstOrDefault()?.MstCode;
        }

        // Both items receive the same codes so the working and save copies agree. Each code is the
        // smallest MstCode among entries flagged IsNewType, compared as strings; for example, with
        // "99" unflagged and "98" flagged, the result is "98".
        RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.WorkAddWorkDivisionCode = workDivisionCode;
        RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.WorkAddWorkReasonCode = workReasonCode;

        RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddWorkDivisionCode = workDivisionCode;
        RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddWorkReasonCode = workReasonCode;

        // 개인정보 마스킹 전달 (서버 설정값만 사용)
        bool isPrivateInfoMasked = !(MainVM.AppConfig?.IsPcShowPrivateInfo ?? false);
        if (RegisterMeterUnitWorkResultItem.TempSuyonggaInfo != null)
            RegisterMeterUnitWorkResultItem.TempSuyonggaInfo.IsPrivateInfoMasked = isPrivateInfoMasked;
        if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo != null)
            RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.IsPrivateInfoMasked = isPrivateInfoMasked;

        return true;
    }

    /// <summary>
    /// Sets visibility of the OK button and the three edit toggles from approval status, role and
    /// mode. In every branch the edit toggles can turn on only when the mode is VIEW, and TouchOnly
    /// or any other mode always hides them.
    /// </summary>
    private void UpdateGrantStatusAndEditMode(ApprovalStatus grantStatus, EditModeType editMode)
    {
        if (grantStatus == ApprovalStatus.ALL)
        {
            // High-council users get the same outcome under either status: OK is always visible,
            // and the edit toggles follow whether the mode is VIEW.
            if (UserInfo.AsHighCouncil == true)
            {
                IsOkButtonVisible = true;
                if (editMode == EditModeType.VIEW)
                {
                    IsEditOnSuyonggaInfoVisible = true;
                    IsEditOnMeterUnitInfoVisible = true;
                    IsEditOnMeterUnitPhotoVisible = true;
                }
                else
                {
                    IsEditOnSuyonggaInfoVisible = false;
                    IsEditOnMeterUnitInfoVisible = false;
                    IsEditOnMeterUnitPhotoVisible = false;
                }
            }
            else if (editMode == EditModeType.VIEW)
            {
                // Under ALL status, other users in VIEW mode see nothing. In any other mode they
                // get only the OK button.
                IsOkButtonVisible = false;
                IsEditOnSuyonggaInfoVisible = false;
                IsEditOnMeterUnitInfoVisible = false;
                IsEditOnMeterUnitPhotoVisible = false;
            }
            else //  (editMode == EditModeType.TouchOnly)
            {
                IsOkButtonVisible = true;
                IsEditOnSuyonggaInfoVisible = false;
                IsEditOnMeterUnitInfoVisible = false;
                IsEditOnMeterUnitPhotoVisible = false;
            }
        }
        else
        {
            if (UserInfo.AsHighCouncil == true)
            {
                IsOkButtonVisible = true;
                if (editMode == EditModeType.VIEW)
                {
                    IsEditOnSuyonggaInfoVisible = true;
                    IsEditOnMeterUnitInfoVisible = true;
                    IsEditOnMeterUnitPhotoVisible = true;
                }
                else
                {
                    IsEditOnSuyonggaInfoVisible = false;
                    IsEditOnMeterUnitInfoVisible = false;
                    IsEditOnMeterUnitPhotoVisible = false;
                }
            }
            else if (UserInfo.AsCompanyRole == true)
            {
                // Operator role: OK is shown, but in VIEW mode it follows IsEditMode, while the
                // edit toggles open fully in VIEW.
                if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.운영자) // 시공회사
                {
                    IsOkButtonVisible = true;
                    if (editMode == EditModeType.VIEW)
                    {
                        if (IsEditMode == true)
                        {
                            IsOkButtonVisible = true;
                        }
                        else
                        {
                            IsOkButtonVisible = false;
                        }

                        IsEditOnSuyonggaInfoVisible = true;
                        IsEditOnMeterUnitInfoVisible = true;
                        IsEditOnMeterUnitPhotoVisible = true;
                    }
                    else
                    {
                        IsEditOnSuyonggaInfoVisible = false;
                        IsEditOnMeterUnitInfoVisible = false;
                        IsEditOnMeterUnitPhotoVisible = false;
                    }
                }
                else if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.현장작업자) // 검침
                {
                    // Field workers in VIEW mode get no OK button and can edit only their own
                    // record. This needs MeterUnitWorkerSelected, which the loader sets before
                    // calling this method.
                    IsOkButtonVisible = false;
                    if (editMode == EditModeType.VIEW)
                    {
                        if (MeterUnitWorkerSelected != null && MeterUnitWorkerSelected.UserSeqId == UserInfo.UserSeqId)
                        {
                            IsEditOnSuyonggaInfoVisible = true;
                            IsEditOnMeterUnitInfoVisible = true;
                            IsEditOnMeterUnitPhotoVisible = true;
                        }
                        else
                        {
                            IsEditOnSuyonggaInfoVisible = false;
                            IsEditOnMeterUnitInfoVisible = false;
                            IsEditOnMeterUnitPhotoVisible = false;
                        }
                    }
                    else
                    {
                        IsOkButtonVisible = true;
                        IsEditOnSuyonggaInfoVisible = false;
                        IsEditOnMeterUnitInfoVisible = false;
                        IsEditOnMeterUnitPhotoVisible = false;
                    }
                }
                else if (editMode == EditModeType.VIEW)
                {
                    // Company users with any other authority type get the same result as
                    // non-council users under ALL status.
                    IsOkButtonVisible = false;
                    IsEditOnSuyonggaInfoVisible = false;
                    IsEditOnMeterUnitInfoVisible = false;
                    IsEditOnMeterUnitPhotoVisible = false;
                }
                else   //  (editMode == EditModeType.TouchOnly)
                {
                    IsOkButtonVisible = true;
                    IsEditOnSuyonggaInfoVisible = false;
                    IsEditOnMeterUnitInfoVisible = false;
                    IsEditOnMeterUnitPhotoVisible = false;
                }
            }
            else if (editMode == EditModeType.VIEW)
            {
                IsOkButtonVisible = false;
                // Users with neither council nor company role may edit in VIEW mode only when the
                // selected worker is themselves. In other modes they get just the OK button.
                if (MeterUnitWorkerSelected != null && MeterUnitWorkerSelected.UserSeqId == UserInfo.UserSeqId)
                {
                    IsEditOnSuyonggaInfoVisible = true;
                    IsEditOnMeterUnitInfoVisible = true;
                    IsEditOnMeterUnitPhotoVisible = true;
                }
                else
                {
                    IsEditOnSuyonggaInfoVisible = false;
                    IsEditOnMeterUnitInfoVisible = false;
                    IsEditOnMeterUnitPhotoVisible = false;
                }
            }
            else //  (editMode == EditModeType.TouchOnly)
            {
                IsOkButtonVisible = true;
                IsEditOnSuyonggaInfoVisible = false;
                IsEditOnMeterUnitInfoVisible = false;
                IsEditOnMeterUnitPhotoVisible = false;
            }
        }
    }

    /// <summary>
    /// Runs as an async void event handler, so exceptions from the awaited lookup are not returned
    /// to the map that raised the event. It reverse-geocodes the clicked point and checks it
    /// against the customer's administrative area.
    /// </summary>
    private async void MapClickPointChanged(object? sender, LatLonChangedEventArgs e)
    {
        // Logs the thread id and background flag, which shows which thread the map event arrived
        // on.
        LogUtil.AddLog($"MapClickPointChanged /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        string? errorLog = null;

        double gisY = e.Latitude;
        double gisX = e.Longitude;
        // The event's Address goes to the old-style address field (Addr2) and NewAddress to Addr1,
        // matching the Ori/Last pairs loaded earlier.
        string gisSuyAddr2 = e.Address;
        string gisSuyAddr1 = e.NewAddress;
        LogUtil.AddLog($"{gisY}/{gisX}/{gisSuyAddr1}({gisSuyAddr2})", LogType.DEBUG);

        // 시연/개발서버 사이트는 해당 행정구역명으로 대체하여 조회한다.
        string? testSiteName = MainVM.CustomerSiteGroupName;
        // Only these two exact site names are replaced; every other name, including null, is
        // passed through unchanged.
        if (testSiteName == "시연")
        {
            testSiteName = "부천";
        }
        else if (testSiteName == "개발서버")
        { 
            testSiteName = "고양";
        }

        // The override list is handed to the lookup, and its isMatchOverride result reports when a
        // match came from that list.
        var (isSuccess, winAddress, winSiteName, winSidoName, isMatch, isMatchOverride) =
            await UtilMap.GetAddressFromLatLonAsync(gisY, gisX, testSiteName, ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList);

        if (isSuccess)
        {
            // 현재 좌표 주소값 저장
            AddressByMod = gisSuyAddr1;
            AddressByModOld = gisSuyAddr2;
            LatByMod = gisY;
            LonByMod = gisX;

            if (isMatch)
            {
                // 범위 내
                HasErrorByBorderCross = false;
                // Clearing the title removes any "adjust the location" prompt left by an earlier
                // out-of-area click.
                MapVM.Title = null;

                if (isMatchOverride)
                {
                    string isMatchOverrideLog = "isMatchOverride: " + ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList.AggregatedPrint();
                    LogUtil.AddLog(isMatchOverrideLog, LogType.WARN);
                    // Toasts are queued through BeginInvoke rather than awaited, so the handler
                    // finishes without waiting for the message.
                    this.BeginInvoke(() => Overlay.ToastAsync(isMatchOverrideLog));
                }
            }
            else
            {
                // 범위 밖
                HasErrorByBorderCross = true;
                // The map title stays set until a later in-area click clears it.
                MapVM.Title = $"위치를 조정하세요";

                // Show Error
                errorLog = $"선택한 위치는 행정구역({testSiteName})을 벗어납니다."
                      + $"다시 선택해 주세요.\r\n- 조회결과:{winAddress}";

                LogUtil.AddLog(errorLog, LogType.ERROR);
                this.BeginInvoke(() => Overlay.ToastAsync(errorLog, NotiLevel.URGENT));
            }
        }
        else
        {
            // Show Error
            errorLog = $"위치 조회 실패!\r\n- {winAddress}";

            LogUtil.AddLog(errorLog, LogType.ERROR);
            this.BeginInvoke(() => Overlay.ToastAsync(errorLog, NotiLevel.URGENT));
        }
    }


    #endregion Private Methods
}
