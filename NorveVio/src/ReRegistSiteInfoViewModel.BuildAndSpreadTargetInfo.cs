/*
 * Fills the dialog's editing state from two kinds of loaded detail. BuildTargetMeterUnitInfFrom
 * takes a re-registration record, copies its original meter fields into the dialog item's target
 * fields in MODIFY mode, and syncs dropdown selections, expiry dates, addresses, the attachment
 * section and the map to that item. SpreadQueryResultData turns a work-result history detail into
 * a display item plus a deep copy kept for saving, then selects matching list entries from its
 * codes. Both methods write the same shared properties (selections, NewMeterExpireDate,
 * AttatchedInputSectionVM), so whichever runs last decides what the screen shows. Blank codes
 * generally fall back to a list's first entry.
 */
using LanvoRix;
using FensaTia;
using AlraVio;
using DorleZo;
using System.Collections;
using System.ComponentModel.Design;
using System.Data.SqlTypes;
using System.Diagnostics.Contracts;
using System.Net.Sockets;
using System.Reflection.Emit;
using System.Windows.Media.Animation;
using System.Windows.Resources;

namespace NorveVio
{
    public partial class ReRegistSiteInfoViewModel : DialogViewModel
    {
        /// <summary>
        /// 재등록현장정보 상세 형태를  계량기 교체이력 상세 형태로 변경
        /// </summary>
        private bool BuildTargetMeterUnitInfFrom(DetailViewReRegistSiteInfoDtoViewModel detailInfo)
        {
            // Throws ArgumentNullException naming DetailViewReRegistSiteInfo when that object is
            // null; every write below goes through its ReRegistSiteInfoItem.
            if ((DetailViewReRegistSiteInfo?.ReRegistSiteInfoItem is null))
            {
                ArgumentNullException.ThrowIfNull(DetailViewReRegistSiteInfo, nameof(DetailViewReRegistSiteInfo));
            }

            // A null argument throws here, so the else branch always has a detail to read.
            if (detailInfo is null)
            {
                ArgumentNullException.ThrowIfNull(detailInfo, nameof(detailInfo));
            }
            else
            {
                // Captured once so every defaulted date below is computed from the same moment.
                DateTime todayTime = DateTime.Now;

                ReRegistSiteInfoItemDtoViewModel reRegistSiteInfoItem = detailInfo.ReRegistSiteInfoItem;
                IEnumerable<FileInfoViewModel>? rewwregistSiteImgList = detailInfo.ImgList;

                // Only a present item is mapped; without one the else branch reports any images
                // and then throws.
                if (reRegistSiteInfoItem is not null)
                {
                    // MODIFY seeds each Tgt field of the dialog item from the argument's matching
                    // Ori field, so editing starts from the meter as it was; NEW keeps the Tgt
                    // values the dialog item already holds, and any other mode throws below.
                    if (EditMode == EditModeType.MODIFY)
                    {
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterSerialNumber = reRegistSiteInfoItem.OriMeterSerialNumber;
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtModelId = reRegistSiteInfoItem.OriModelId;
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtModelInfo = reRegistSiteInfoItem.OriModelInfo;
                        ProductionCompanySelected = ProductionCompanyList
                            .FirstOrDefault(i => i.ModelId == DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtModelId);

                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterType = reRegistSiteInfoItem.OriMeterType;
                        if (string.IsNullOrWhiteSpace(DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterType))
                        {
                            MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault()!;
                        }
                        else
                        {
                            MeterUnitTypeSelected = MeterUnitTypeList
                                .Where(i => i.MstCode == DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterType)
                                .FirstOrDefault()!;
                        }

                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtCaliber = reRegistSiteInfoItem.OriCaliber;
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterGuDefine = reRegistSiteInfoItem.OriMeterGuDefine;
                        // Caliber is matched by comparing MeterCaliberNumber with the copied
                        // TgtCaliber; no match leaves SelectedCaliberType null.
                        SelectedCaliberType = CaliberTypeList
                            .Where(i => i.MeterCaliberNumber == DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtCaliber)
                            .FirstOrDefault()!;

                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtInstallMeterValue = reRegistSiteInfoItem.OriInstallMeterValue;
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterExpireDate = reRegistSiteInfoItem.OriMeterExpireDate;
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtDefectExpirationDateTime = reRegistSiteInfoItem.OriDefectExpirationDateTime;
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterAddr1 = reRegistSiteInfoItem.OriMeterAddr1;
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterAddr2 = reRegistSiteInfoItem.OriMeterAddr2;
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtGisX = reRegistSiteInfoItem.OriGisX;
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtGisY = reRegistSiteInfoItem.OriGisY;
                    }
                    else if (!(EditMode == EditModeType.NEW))
                    {
                        // Rejects every mode other than MODIFY and NEW, putting the mode value in
                        // the message.
                        throw new Exception($"모드 오류: {EditMode}");
                    }

                    // Selections are resolved again from the dialog item's target fields for both
                    // modes, so they reflect the copied values in MODIFY and the existing ones in
                    // NEW; a model id with no match leaves ProductionCompanySelected null.
                    ProductionCompanySelected = ProductionCompanyList
                        .FirstOrDefault(i => i.ModelId == DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtModelId);

                    // A blank meter type selects the first MeterUnitTypeList entry; a non-blank
                    // code with no matching MstCode yields null despite the null-forgiving
                    // operator.
                    if (string.IsNullOrWhiteSpace(DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterType))
                    {
                        MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault()!;
                    }
                    else
                    {
                        MeterUnitTypeSelected = MeterUnitTypeList
                            .Where(i => i.MstCode == DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterType)
                            .FirstOrDefault()!;
                    }

                    SelectedCaliberType = CaliberTypeList
                        .Where(i => i.MeterCaliberNumber == DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtCaliber)
                        .FirstOrDefault()!;

                    // An expiry at or before the Unix epoch counts as unset and becomes eight
                    // years from now, keeping the current time of day.
                    if (DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterExpireDate <= DateTime.UnixEpoch)
                    {
                        DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterExpireDate = todayTime.AddYears(8);
                    }
                    // Mirrors the item's expiry after defaulting so the bound date shows the same
                    // value.
                    NewMeterExpireDate = DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterExpireDate;


                    // An unset defect expiry is derived from the meter expiry plus
                    // DefectExpirationYear years; for example, with DefectExpirationYear at 2 and
                    // a meter expiry eight years out, it becomes ten years out. An existing value
                    // is kept.
                    if (DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtDefectExpirationDateTime <= DateTime.UnixEpoch)
                    {
                        if (DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterExpireDate <= DateTime.UnixEpoch)
                        {
                            DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtDefectExpirationDateTime = DateTime.UnixEpoch;
                        }
                        else
                        {
                            DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtDefectExpirationDateTime =
                                DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterExpireDate.AddYears(DefectExpirationYear);
                        }
                    }
                    DefectExpirationDate = DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtDefectExpirationDateTime;

                    // The original address and coordinates come from the argument's Ori fields;
                    // GisY maps to latitude and GisX to longitude.
                    Address = reRegistSiteInfoItem.OriMeterAddr1;
                    AddressByOld = reRegistSiteInfoItem.OriMeterAddr2;
                    Lat = reRegistSiteInfoItem.OriGisY;
                    Lon = reRegistSiteInfoItem.OriGisX;

                    // The modified set is read from the argument's Tgt fields, not the dialog
                    // item's, and its coordinates drive the map move at the end.
                    AddressByMod = reRegistSiteInfoItem.TgtMeterAddr1;
                    AddressByModOld = reRegistSiteInfoItem.TgtMeterAddr2;
                    LatByMod = reRegistSiteInfoItem.TgtGisY;
                    LonByMod = reRegistSiteInfoItem.TgtGisX;
                    // A missing FileGroupKey only raises an important-level toast; loading
                    // continues.
                    if (string.IsNullOrWhiteSpace(reRegistSiteInfoItem.FileGroupKey))
                    {
                        Overlay.ToastAsync("FileGroupKey 없음", NotiLevel.IMPORTANT);
                    }
                }
                else
                {
                    // Before throwing, a non-empty image list is reported with its count as a
                    // normal-level toast.
                    if (!rewwregistSiteImgList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync($"재등록정보 없음 / 이미지 목록 있음: {rewwregistSiteImgList.Count()}개", NotiLevel.NORMAL);
                    }

                    // reRegistSiteInfoItem is null on this path, so this always throws
                    // ArgumentNullException.
                    ArgumentNullException.ThrowIfNull(reRegistSiteInfoItem, nameof(reRegistSiteInfoItem));
                }

                // The old section is disposed and cleared before InitAttatchedFileSectionVM builds
                // a fresh one for MngType, so each load starts with a new attachment section.
                if (AttatchedInputSectionVM is not null)
                {
                    AttatchedInputSectionVM.Dispose();
                    AttatchedInputSectionVM = null!;
                }
                AttatchedInputSectionVM = InitAttatchedFileSectionVM(false, MngType, MngRst.NONE);

                // 이미지 데이터 입력
                if (!rewwregistSiteImgList.IsNullOrEmpty() && AttatchedInputSectionVM?.FileRawDataList?.Count() >= 0)
                {
                    // Entering here needs a non-empty image list and a non-null section with a
                    // FileRawDataList; any count is at least zero, so the comparison adds no other
                    // condition.
                    int imgCnt = rewwregistSiteImgList.Count();

                    LogUtil.AddLog($"fileCount={imgCnt}");
                    // Each incoming image is paired with the section slot that has the same
                    // FileIndex; for example, an image with FileIndex 2 replaces the slot whose
                    // FileIndex is 2. An image with no matching slot raises an important-level
                    // toast and is skipped.
                    for (int i = 0; i < imgCnt; ++i)
                    {
                        FileInfoViewModel fileold = rewwregistSiteImgList.ElementAt(i)!;
                        int fileIndex = fileold.FileIndex;
                        FileInfoViewModel? filenew = AttatchedInputSectionVM.FileRawDataList
                            .FirstOrDefault(i => i.FileIndex == fileIndex);
                        if (filenew is not null)
                        {
                            AttatchedInputSectionVM.ReplaceFileItem(fileold, filenew);
                        }
                        else
                        {
                            Overlay.ToastAsync($"FileIndex 일치항목 없음:{fileIndex}", NotiLevel.IMPORTANT);
                        }
                    }
                }

                // 위경도 오류 체크
                if (!HasErrorByLonLat)
                {
                    // The map is centred and a marker placed only when HasErrorByLonLat is false
                    // and both modified coordinates are non-zero; a zero latitude or longitude is
                    // treated as having no position.
                    if (LatByMod is not 0 && LonByMod is not 0)
                    {
                        MapVM?.MapMoveCommand?.Execute((LatByMod, LonByMod));
                        MapVM?.LocationAddMarker(LatByMod, LonByMod);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 조회 결과 데이터를 화면 형태로 바꾸어서 표기
        /// </summary>
        private bool SpreadQueryResultData(MeterUnitWorkResultHistoryDetailDtoViewModel detailInfo)
        {

            // NewMeterExpireDate starts at eight years from now and is overwritten below whenever
            // installInfo is present.
            DateTime todayTime = DateTime.Now;
            NewMeterExpireDate = todayTime.AddYears(8);

            // The display item and its deep copy are held separately. Later steps read suyongga,
            // install and id values from the copy. The model, worker and save time are written
            // only to the display item, the register date only to the copy, and the work-add codes
            // to both.
            RegisterMeterUnitWorkResultItem = detailInfo.ToRegisterMeterUnitWorkResultItemDtoViewModel(LanvoRix.MeterInstallMngSaveType.정보변경저장);
            RegisterMeterUnitWorkResultItemForSave = RegisterMeterUnitWorkResultItem?.DeepCopy()!;

            // Both values are taken from the copy and may be null; the checks below handle each
            // case.
            TempSuyonggaInfoDtoViewModel suyonggaInfo = RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo!;
            MeterUnitInstallInfoDtoViewModel installInfo = RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo!;

            if (suyonggaInfo is not null)
            {
                SuyonggaCustomerNumber = suyonggaInfo.CustomerNumber;
                SuyonggaManagementNumber = suyonggaInfo.SuyonggaNumber;

                if (installInfo is not null)
                {
                    // Building use is read from installInfo inside the suyongga branch. A blank or
                    // missing code, or a missing installInfo, selects the first BuildingUseList
                    // entry.
                    string? buildUseMstCode = installInfo.BuildUseCodeInfo?.MstCode;
                    if (string.IsNullOrWhiteSpace(buildUseMstCode))
                    {
                        BuildingUseSelected = BuildingUseList.FirstOrDefault()!;
                    }
                    else
                    {
                        BuildingUseSelected = BuildingUseList.Where(i => i.MstCode == buildUseMstCode).FirstOrDefault()!;
                    }
                }
                else
                {
                    BuildingUseSelected = BuildingUseList.FirstOrDefault()!;
                }

                // Business sector and meter man follow the same rule: a blank code takes the first
                // list entry, otherwise the matching entry or null.
                string? upJongMstCode = suyonggaInfo.BusinessSectorCode;
                if (string.IsNullOrWhiteSpace(upJongMstCode))
                {
                    BusinessSectorSelected = BusinessSectorList.FirstOrDefault()!;
                }
                else
                {
                    BusinessSectorSelected = BusinessSectorList.Where(i => i.MstCode == upJongMstCode).FirstOrDefault()!;
                }

                string? meterManCode = suyonggaInfo.MeterManCode;
                if (string.IsNullOrWhiteSpace(meterManCode))
                {
                    MeterManSelected = MeterManList.FirstOrDefault()!;
                }
                else
                {
                    MeterManSelected = MeterManList.Where(i => i.MeterManCode == meterManCode).FirstOrDefault()!;
                }
            }
            else
            {
                // Without suyongga info, all three dropdowns reset to their first entries.
                BusinessSectorSelected = BusinessSectorList.FirstOrDefault()!;

                MeterManSelected = MeterManList.FirstOrDefault()!;

                BuildingUseSelected = BuildingUseList.FirstOrDefault()!;

            }

            // Project and company are matched on their Payload ids, skipping entries whose Payload
            // is null; no match leaves the selection null.
            int projectId = RegisterMeterUnitWorkResultItemForSave.ProjectId;
            SelectedTargetProject = TargetProjectList
                .Where(i => i.Payload is not null && i.Payload.ProjectId == projectId)
                .FirstOrDefault()!;

            int buildCompanyId = RegisterMeterUnitWorkResultItemForSave.BuildCompanyId;
            SelectedCompany = CompanyList!
                .Where(i => i.Payload is not null && i.Payload.BuildCompanyId == buildCompanyId)
                .FirstOrDefault();

            // The item's MeterModel and ProductionCompanySelected are both resolved from
            // NewModelId against ProductionCompanyList.
            RegisterMeterUnitWorkResultItem.MeterModel = ProductionCompanyList
                .FirstOrDefault(i => i.ModelId == RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.NewModelId);

            ProductionCompanySelected = ProductionCompanyList
                .FirstOrDefault(i => i.ModelId == RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.NewModelId);

            if (installInfo is not null)
            {
                string? meterUnitType = installInfo.NewMeterType;
                if (string.IsNullOrWhiteSpace(meterUnitType))
                {
                    MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault()!;
                }
                else
                {
                    MeterUnitTypeSelected = MeterUnitTypeList.Where(i => i.MstCode == meterUnitType).FirstOrDefault()!;
                }

                // The caliber selection is matched by comparing MeterCaliberNumber with
                // installInfo.NewMeterGuNo.
                int meterGu = installInfo.NewMeterGuNo;
                SelectedCaliberType = CaliberTypeList
                    .Where(i => i.MeterCaliberNumber == meterGu)
                    .FirstOrDefault()!;

                // The work result selection is the list entry equal to installInfo.MngRst.
                MngRst workResult = installInfo.MngRst;
                MeterUnitWorkResultSelected = MeterUnitWorkResultList
                    .Where(i => i == workResult)
                    .FirstOrDefault()!;

                // The remark code object on the display item is looked up by MngNoteIndex; unlike
                // the selection below, it stays null when no entry matches.
                RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.MngNoteIndexCommonCode = MeterUnitRemarkList
                    .FirstOrDefault(i => i.MstCode == RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.MngNoteIndex);

                string? meterUnitRemark = installInfo.MngNoteIndex;
                if (string.IsNullOrWhiteSpace(meterUnitRemark))
                {
                    MeterUnitRemarkSelected = MeterUnitRemarkList.FirstOrDefault()!;
                }
                else
                {
                    // A remark code with no match falls back to the first entry, so the remark
                    // selection is null only when the list is empty.
                    MeterUnitRemarkSelected = MeterUnitRemarkList.Where(i => i.MstCode == meterUnitRemark).FirstOrDefault()!
                        ?? MeterUnitRemarkList.FirstOrDefault()!;
                }

                // A stored expiry is shown as it is. A null one sets NewMeterExpireDate to the
                // Unix epoch, which BuildTargetMeterUnitInfFrom treats as unset. The eight-year
                // default from the top of this method therefore survives only when installInfo is
                // null.
                var meterExpiredDate = installInfo.NewMeterExpireDate;
                if (meterExpiredDate.HasValue is true)
                {
                    meterExpiredDate = installInfo.NewMeterExpireDate;
                    NewMeterExpireDate = meterExpiredDate.HasValue ? meterExpiredDate!.Value : todayTime.AddYears(8);
                }
                else
                {
                    NewMeterExpireDate = DateTime.UnixEpoch;
                }
            }
            else
            {
                // Without install info, type and remark take their first entries, the caliber is
                // cleared and the result is set to MngRst.NONE.
                MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault()!;
                SelectedCaliberType = null!;
                MeterUnitWorkResultSelected = MngRst.NONE;

                MeterUnitRemarkSelected = MeterUnitRemarkList.FirstOrDefault()!;
            }

            // The worker is resolved only when the user list has entries: MeterWorker comes from
            // MainVM.UserInfoList, and the selection from MeterUnitWorkerList by MeterUserSeqId,
            // falling back to that list's first entry.
            if (!MainVM!.UserInfoList.IsNullOrEmpty())
            {
                RegisterMeterUnitWorkResultItem.MeterWorker = MainVM.UserInfoList
                    .FirstOrDefault(i => i.UserSeqId == RegisterMeterUnitWorkResultItem.MeterUserSeqId);

                MeterUnitWorkerSelected = MeterUnitWorkerList
                    .FirstOrDefault(i => i.UserSeqId == RegisterMeterUnitWorkResultItem.MeterUserSeqId)
                    ?? MeterUnitWorkerList.FirstOrDefault()!;
            }

            // The save copy's register date is taken from the display item's install SaveTime.
            RegisterMeterUnitWorkResultItemForSave.RetisterDate = RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.SaveTime;
            // 이미지 데이터 입력
            if (!RegisterMeterUnitWorkResultItem.ImgList.IsNullOrEmpty())
            {
                // Images are paired by position, not FileIndex: image i goes with the i-th slot of
                // FileRawDataList. This needs AttatchedInputSectionVM already set and holding at
                // least as many slots as ImgList has images, or ElementAt throws.
                int imgCnt = RegisterMeterUnitWorkResultItem.ImgList.Count();
                for (int i = 0; i < imgCnt; ++i)
                {
                    FileInfoViewModel oldFileInfo = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
                    FileInfoViewModel newFileInfo = RegisterMeterUnitWorkResultItem.ImgList.ElementAt(i);
                    AttatchedInputSectionVM.ReplaceFileItem(newFileInfo, oldFileInfo);
                }
            }

            // 작업추가 구분, 작업추가 사유 초기화
            string? workDivisionCode = null;
            string? workReasonCode = null;

            // Each default code is the lowest MstCode, by OrderBy, among entries marked IsNewType.
            // For example, codes 03, 01 and 02 with only 02 and 03 marked new give 02. An empty
            // list, or one with no new-type entry, leaves the code null.
            if (!MainVM.CommonCodeByWorkerTypeList.IsNullOrEmpty())
            {
                workDivisionCode = MainVM.CommonCodeByWorkerTypeList
                    .OrderBy(i => i.MstCode)
                    .FirstOrDefault(i => i.IsNewType)?.MstCode;
            }
            if (!MainVM.CommonCodeByWorkReasonList.IsNullOrEmpty())
            {
                workReasonCode = MainVM.CommonCodeByWorkReasonList
                    .OrderBy(i => i.MstCode)
                    .FirstOrDefault(i => i.IsNewType)?.MstCode;
            }

            // The same codes go to both the display item and the save copy, so the two stay in
            // step for these fields.
            RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.WorkAddWorkDivisionCode = workDivisionCode;
            RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo.WorkAddWorkReasonCode = workReasonCode;

            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddWorkDivisionCode = workDivisionCode;
            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddWorkReasonCode = workReasonCode;

            return true;
        }
    }
}
