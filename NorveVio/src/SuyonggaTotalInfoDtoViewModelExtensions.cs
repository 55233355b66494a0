/*
 * Compares a current customer summary view model with an earlier snapshot. It records boolean
 * change flags on the summary itself and on each nested info object, marking which groups and
 * which single fields differ. It also builds a flat temporary customer record from the summary.
 * The comparison visits the nested groups in a fixed order, and each group uses the same four-way
 * null check: both absent, both present, only the current one present, or only the earlier one
 * present. All flags are written onto the current object, which is then returned so calls can be
 * chained. Only the customer basic info group hands its field-by-field work to that object's own
 * IsDataChangedFrom call.
 */
namespace NorveVio;

/// <summary>
/// 수용가 총괄정보 데이터 전송 객체 확장 메서드를 제공하는 스태틱 클래스입니다.
/// </summary>
public static class SuyonggaTotalInfoDtoViewModelExtensions
{
    /// <summary>
    /// 현재 수용가 총괄정보 객체의 데이터가 지정된 이전 객체와 다른지 확인하여 속성을 설정합니다.
    /// </summary>
    public static SuyonggaTotalInfoDtoViewModel IsDataChangedFrom(this SuyonggaTotalInfoDtoViewModel self
        , SuyonggaTotalInfoDtoViewModel from)
    {
        #region 전체 내용
        // With no earlier snapshot there is nothing to compare, so the whole summary counts as
        // changed. The method returns at once, and every group-level and field-level flag keeps
        // whatever value it already had.
        if (from is null)
        {
            self.IsChangedBySuyonggaTotalInfo = true;

            // Returning here means the per-group sections below run only when a snapshot exists.
            // Callers that read group flags after a null snapshot see stale values, not recomputed
            // ones.
            return self;
        }
        #endregion

        #region 행정구역코드
        // Administrative region code group. Unlike most groups below, it sets no field flag on the
        // nested object; the single group flag reflects only a change in MstDisplayName.
        if (self.CityCdInfo is null && from.CityCdInfo is null)
        {
            self.IsChangedByCityCdInfo = false;
        }
        else if (self.CityCdInfo is not null && from.CityCdInfo is not null)
        {
            // Both sides exist, so the group flag is set from the display name alone. For example,
            // two codes with different underlying values but the same MstDisplayName are reported
            // as unchanged.
            self.IsChangedByCityCdInfo = self.CityCdInfo.MstDisplayName != from.CityCdInfo.MstDisplayName;
        }
        else
        {
            // Exactly one side is null, in either direction, so the region is treated as added or
            // removed and marked changed.
            self.IsChangedByCityCdInfo = true;
        }
        #endregion

        #region 수용가 기본정보
        // Customer basic info group. When both sides are present, the group flag is derived from
        // per-field flags that the nested comparison leaves on the current SuyonggaInfo.
        if (self.SuyonggaInfo is null && from.SuyonggaInfo is null)
        {
            self.IsChangedBySuyonggaInfo = false;
        }
        else if (self.SuyonggaInfo is not null && from.SuyonggaInfo is not null)
        {
            // Reset first, because the checks below can only raise the flag. Without this reset, a
            // true value left over from an earlier comparison would stay even when no field
            // differs now.
            self.IsChangedBySuyonggaInfo = false;

            // This must run before the flag checks below, since they read the field flags it sets
            // on self.SuyonggaInfo. Its return value is ignored; only its side effects on that
            // object are used.
            self.SuyonggaInfo.IsDataChangedFrom(from.SuyonggaInfo);

            // The group flag becomes true if any of the thirteen field flags checked from here on
            // is true. For example, if only IsChangedByMeterPeriod is set, the flag is false until
            // that check and true afterwards.
            if (self.SuyonggaInfo.IsChangedByCustomerNumber)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedBySuyonggaNumber)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedBySuyName)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedBySuyAddr2)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedBySuyAddr1)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedBySuyTelNo)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedBySuyPhoneNo)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedBySuyonggaMemo)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedByHouseholdCount)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedByMeteringDay)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedByMeterPeriod)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedByBuildStatus)
            {
                self.IsChangedBySuyonggaInfo = true;
            }

            if (self.SuyonggaInfo.IsChangedByRemoteUnitInstallDate)
            {
                self.IsChangedBySuyonggaInfo = true;
            }
        }
        else if (self.SuyonggaInfo is not null)
        {
            // The earlier snapshot had no basic info but the current one does, so every tracked
            // field of the new object is marked changed. This lets a per-field display highlight
            // all of them.
            self.IsChangedBySuyonggaInfo = true;

            self.SuyonggaInfo.IsChangedByCustomerNumber = true;
            self.SuyonggaInfo.IsChangedBySuyonggaNumber = true;
            self.SuyonggaInfo.IsChangedBySuyName = true;
            self.SuyonggaInfo.IsChangedBySuyAddr2 = true;
            self.SuyonggaInfo.IsChangedBySuyAddr1 = true;
            self.SuyonggaInfo.IsChangedBySuyTelNo = true;
            self.SuyonggaInfo.IsChangedBySuyPhoneNo = true;
            self.SuyonggaInfo.IsChangedBySuyonggaMemo = true;
            self.SuyonggaInfo.IsChangedByHouseholdCount = true;
            self.SuyonggaInfo.IsChangedByMeteringDay = true;
            self.SuyonggaInfo.IsChangedByMeterPeriod = true;
            self.SuyonggaInfo.IsChangedByBuildStatus = true;
            self.SuyonggaInfo.IsChangedByRemoteUnitInstallDate = true;
        }
        else
        {
            // The current object has lost its basic info while the snapshot had one. Only the
            // group flag is set, since there is no nested object to carry field flags.
            self.IsChangedBySuyonggaInfo = true;
        }
        #endregion

        #region 검침원 정보
        // Meter reader group, compared by display name only. When both names match, this branch
        // sets only the field flag, so IsChangedByMeterManInfo keeps whatever value it had before
        // the call.
        if (self.MeterManInfo is null && from.MeterManInfo is null)
        {
            self.IsChangedByMeterManInfo = false;
        }
        else if (self.MeterManInfo is not null && from.MeterManInfo is not null)
        {
            // A differing display name raises both the field flag and the group flag. Other meter
            // reader properties, such as MeterManCode, take no part in the comparison.
            if (self.MeterManInfo.MeterManDisplayName != from.MeterManInfo.MeterManDisplayName)
            {
                self.MeterManInfo.IsChangedByMeterManDisplayName = true;
                self.IsChangedByMeterManInfo = true;
            }
            else
            {
                // Matching names clear only the field flag; the group flag is left untouched,
                // unlike the local government, block and model groups below.
                self.MeterManInfo.IsChangedByMeterManDisplayName = false;
            }
        }
        else if (self.MeterManInfo is not null)
        {
            // New meter reader info on the current side is treated as a change of its display
            // name.
            self.IsChangedByMeterManInfo = true;
            self.MeterManInfo.IsChangedByMeterManDisplayName = true;
        }
        else
        {
            // Meter reader info that exists only in the snapshot counts as removed, so the group
            // is marked changed.
            self.IsChangedByMeterManInfo = true;
        }
        #endregion

        #region 지자체 코드 정보
        // Local government code group, compared by LocGovName. This group writes both flags in
        // every branch, so its result never depends on values left from earlier calls.
        if (self.LocGovCodeInfo is null && from.LocGovCodeInfo is null)
        {
            self.IsChangedByLocGovCodeInfo = false;
        }
        else if (self.LocGovCodeInfo is not null && from.LocGovCodeInfo is not null)
        {
            // For example, if the names differ, both IsChangedByLocGovName and
            // IsChangedByLocGovCodeInfo become true; if they match, both become false.
            if (self.LocGovCodeInfo.LocGovName != from.LocGovCodeInfo.LocGovName)
            {
                self.LocGovCodeInfo.IsChangedByLocGovName = true;
                self.IsChangedByLocGovCodeInfo = true;
            }
            else
            {
                self.LocGovCodeInfo.IsChangedByLocGovName = false;
                self.IsChangedByLocGovCodeInfo = false;
            }
        }
        else if (self.LocGovCodeInfo is not null)
        {
            self.IsChangedByLocGovCodeInfo = true;
            self.LocGovCodeInfo.IsChangedByLocGovName = true;
        }
        else
        {
            self.IsChangedByLocGovCodeInfo = true;
        }
        #endregion

        #region 블록 정보
        // Block group, compared only by BlockDisplayName; the field flag and the group flag are
        // always written together.
        if (self.BlockInfo is null && from.BlockInfo is null)
        {
            self.IsChangedByBlockInfo = false;
        }
        else if (self.BlockInfo is not null && from.BlockInfo is not null)
        {
            if (self.BlockInfo.BlockDisplayName != from.BlockInfo.BlockDisplayName)
            {
                self.BlockInfo.IsChangedByBlockDisplayName = true;
                self.IsChangedByBlockInfo = true;
            }
            else
            {
                self.BlockInfo.IsChangedByBlockDisplayName = false;
                self.IsChangedByBlockInfo = false;
            }
        }
        else if (self.BlockInfo is not null)
        {
            self.IsChangedByBlockInfo = true;
            self.BlockInfo.IsChangedByBlockDisplayName = true;
        }
        else
        {
            self.IsChangedByBlockInfo = true;
        }
        #endregion

        #region 소블록 정보
        // Small block group. It follows the same pattern as the block group and uses the same
        // BlockDisplayName property on its own nested object.
        if (self.SmallBlockInfo is null && from.SmallBlockInfo is null)
        {
            self.IsChangedBySmallBlockInfo = false;
        }
        else if (self.SmallBlockInfo is not null && from.SmallBlockInfo is not null)
        {
            // Only the small block's own display name is compared. A change in the parent block is
            // reported through the block group above, not through this one.
            if (self.SmallBlockInfo.BlockDisplayName != from.SmallBlockInfo.BlockDisplayName)
            {
                self.SmallBlockInfo.IsChangedByBlockDisplayName = true;
                self.IsChangedBySmallBlockInfo = true;
            }
            else
            {
                self.SmallBlockInfo.IsChangedByBlockDisplayName = false;
                self.IsChangedBySmallBlockInfo = false;
            }
        }
        else if (self.SmallBlockInfo is not null)
        {
            self.IsChangedBySmallBlockInfo = true;
            self.SmallBlockInfo.IsChangedByBlockDisplayName = true;
        }
        else
        {
            self.IsChangedBySmallBlockInfo = true;
        }
        #endregion

        #region 사업자(검침기)
        // Project company group tied to the meter unit, compared by ProjectName only.
        if (self.ProjectCompanyInfoByMeterUnit is null && from.ProjectCompanyInfoByMeterUnit is null)
        {
            self.IsChangedByProjectCompanyInfoByMeterUnit = false;
        }
        else if (self.ProjectCompanyInfoByMeterUnit is not null && from.ProjectCompanyInfoByMeterUnit is not null)
        {
            if (self.ProjectCompanyInfoByMeterUnit.ProjectName != from.ProjectCompanyInfoByMeterUnit.ProjectName)
            {
                self.ProjectCompanyInfoByMeterUnit.IsChangedByProjectName = true;
                self.IsChangedByProjectCompanyInfoByMeterUnit = true;
            }
            else
            {
                // A matching ProjectName clears only the field flag.
                // IsChangedByProjectCompanyInfoByMeterUnit is set only to true in this branch and
                // otherwise keeps its earlier value.
                self.ProjectCompanyInfoByMeterUnit.IsChangedByProjectName = false;
            }
        }
        else if (self.ProjectCompanyInfoByMeterUnit is not null)
        {
            self.IsChangedByProjectCompanyInfoByMeterUnit = true;
            self.ProjectCompanyInfoByMeterUnit.IsChangedByProjectName = true;
        }
        else
        {
            self.IsChangedByProjectCompanyInfoByMeterUnit = true;
        }
        #endregion

        #region 검침기 정보
        // Meter unit group, the largest field-by-field comparison: thirteen properties, each with
        // its own flag. The group flag is raised if any of them differs and is never cleared
        // inside the both-present branch.
        if (self.MeterUnitInfo is null && from.MeterUnitInfo is null)
        {
            self.IsChangedByMeterUnitInfo = false;
        }
        else if (self.MeterUnitInfo is not null && from.MeterUnitInfo is not null)
        {
            // Each check below is independent, so every field flag is recomputed even after an
            // earlier field has already raised the group flag. For example, if only Caliber and
            // Note differ, exactly those two field flags are true and the group flag is true.
            if (self.MeterUnitInfo.MeterSerialNumber != from.MeterUnitInfo.MeterSerialNumber)
            {
                self.MeterUnitInfo.IsChangedByMeterSerialNumber = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByMeterSerialNumber = false;
            }

            // The comparison uses FaucetNumberDisplay, but the result is stored in
            // IsChangedByFaucetNumber. Two values that display the same are therefore reported as
            // unchanged.
            if (self.MeterUnitInfo.FaucetNumberDisplay != from.MeterUnitInfo.FaucetNumberDisplay)
            {
                self.MeterUnitInfo.IsChangedByFaucetNumber = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByFaucetNumber = false;
            }

            if (self.MeterUnitInfo.MeterType != from.MeterUnitInfo.MeterType)
            {
                self.MeterUnitInfo.IsChangedByMeterType = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByMeterType = false;
            }

            if (self.MeterUnitInfo.MeterKind != from.MeterUnitInfo.MeterKind)
            {
                self.MeterUnitInfo.IsChangedByMeterKind = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByMeterKind = false;
            }

            if (self.MeterUnitInfo.Caliber != from.MeterUnitInfo.Caliber)
            {
                self.MeterUnitInfo.IsChangedByCaliber = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByCaliber = false;
            }

            if (self.MeterUnitInfo.CalibrationCode != from.MeterUnitInfo.CalibrationCode)
            {
                self.MeterUnitInfo.IsChangedByCalibrationCode = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByCalibrationCode = false;
            }

            // BusinessSectorCode is also the value that ToTempSuyonggaInfo copies into the
            // temporary record.
            if (self.MeterUnitInfo.BusinessSectorCode != from.MeterUnitInfo.BusinessSectorCode)
            {
                self.MeterUnitInfo.IsChangedByBusinessSectorCode = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByBusinessSectorCode = false;
            }

            // Four date properties are checked in a row with the same pattern: expiry, transfer,
            // install and defect expiration. Each one has its own field flag.
            if (self.MeterUnitInfo.MeterExpireDate != from.MeterUnitInfo.MeterExpireDate)
            {
                self.MeterUnitInfo.IsChangedByMeterExpireDate = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByMeterExpireDate = false;
            }

            if (self.MeterUnitInfo.MeterTransferDate != from.MeterUnitInfo.MeterTransferDate)
            {
                self.MeterUnitInfo.IsChangedByMeterTransferDate = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByMeterTransferDate = false;
            }

            if (self.MeterUnitInfo.MeterInstallDate != from.MeterUnitInfo.MeterInstallDate)
            {
                self.MeterUnitInfo.IsChangedByMeterInstallDate = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByMeterInstallDate = false;
            }

            if (self.MeterUnitInfo.DefectExpirationDate != from.MeterUnitInfo.DefectExpirationDate)
            {
                self.MeterUnitInfo.IsChangedByDefectExpirationDate = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByDefectExpirationDate = false;
            }

            if (self.MeterUnitInfo.Note != from.MeterUnitInfo.Note)
            {
                self.MeterUnitInfo.IsChangedByNote = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByNote = false;
            }

            if (self.MeterUnitInfo.ItemNumber != from.MeterUnitInfo.ItemNumber)
            {
                self.MeterUnitInfo.IsChangedByItemNumber = true;
                self.IsChangedByMeterUnitInfo = true;
            }
            else
            {
                self.MeterUnitInfo.IsChangedByItemNumber = false;
            }
        }
        else if (self.MeterUnitInfo is not null)
        {
            // A meter unit present only on the current side has all thirteen field flags set to
            // true, matching the set compared in the branch above.
            self.IsChangedByMeterUnitInfo = true;
            self.MeterUnitInfo.IsChangedByMeterSerialNumber = true;
            self.MeterUnitInfo.IsChangedByFaucetNumber = true;
            self.MeterUnitInfo.IsChangedByMeterType = true;
            self.MeterUnitInfo.IsChangedByMeterKind = true;
            self.MeterUnitInfo.IsChangedByCaliber = true;
            self.MeterUnitInfo.IsChangedByCalibrationCode = true;
            self.MeterUnitInfo.IsChangedByBusinessSectorCode = true;
            self.MeterUnitInfo.IsChangedByMeterExpireDate = true;
            self.MeterUnitInfo.IsChangedByMeterTransferDate = true;
            self.MeterUnitInfo.IsChangedByMeterInstallDate = true;
            self.MeterUnitInfo.IsChangedByDefectExpirationDate = true;
            self.MeterUnitInfo.IsChangedByNote = true;
            self.MeterUnitInfo.IsChangedByItemNumber = true;
        }
        else
        {
            // The meter unit exists only in the snapshot. Its group is marked changed with no
            // field flags, since the current side has no object to carry them.
            self.IsChangedByMeterUnitInfo = true;
        }
        #endregion

        #region 검침기 모델정보
        // Meter model group, compared by ModelName. Like the local government and block groups,
        // both flags are written in every outcome.
        if (self.MeterModelInfo is null && from.MeterModelInfo is null)
        {
            self.IsChangedByMeterModelInfo = false;
        }
        else if (self.MeterModelInfo is not null && from.MeterModelInfo is not null)
        {
            if (self.MeterModelInfo.ModelName != from.MeterModelInfo.ModelName)
            {
                self.MeterModelInfo.IsChangedByModelName = true;
                self.IsChangedByMeterModelInfo = true;
            }
            else
            {
                self.MeterModelInfo.IsChangedByModelName = false;
                self.IsChangedByMeterModelInfo = false;
            }
        }
        else if (self.MeterModelInfo is not null)
        {
            self.IsChangedByMeterModelInfo = true;
            self.MeterModelInfo.IsChangedByModelName = true;
        }
        else
        {
            self.IsChangedByMeterModelInfo = true;
        }
        #endregion

        #region 검침기 AS 업체 정보
        // After-sales company group for the meter unit, compared by CompanyName, with both flags
        // cleared when the names match.
        if (self.MeterUnitAsCompanyInfo is null && from.MeterUnitAsCompanyInfo is null)
        {
            self.IsChangedByMeterUnitAsCompanyInfo = false;
        }
        else if (self.MeterUnitAsCompanyInfo is not null && from.MeterUnitAsCompanyInfo is not null)
        {
            if (self.MeterUnitAsCompanyInfo.CompanyName != from.MeterUnitAsCompanyInfo.CompanyName)
            {
                self.MeterUnitAsCompanyInfo.IsChangedByCompanyName = true;
                self.IsChangedByMeterUnitAsCompanyInfo = true;
            }
            else
            {
                self.MeterUnitAsCompanyInfo.IsChangedByCompanyName = false;
                self.IsChangedByMeterUnitAsCompanyInfo = false;
            }
        }
        else if (self.MeterUnitAsCompanyInfo is not null)
        {
            self.IsChangedByMeterUnitAsCompanyInfo = true;
            self.MeterUnitAsCompanyInfo.IsChangedByCompanyName = true;
        }
        else
        {
            self.IsChangedByMeterUnitAsCompanyInfo = true;
        }
        #endregion

        #region 사업자 정보
        // Project company group, compared on ProjectName and BuildCompanyName. The group flag is
        // raised by either field and is never cleared in this branch.
        if (self.ProjectCompanyInfo is null && from.ProjectCompanyInfo is null)
        {
            self.IsChangedByProjectCompanyInfo = false;
        }
        else if (self.ProjectCompanyInfo is not null && from.ProjectCompanyInfo is not null)
        {
            if (self.ProjectCompanyInfo.ProjectName != from.ProjectCompanyInfo.ProjectName)
            {
                self.ProjectCompanyInfo.IsChangedByProjectName = true;
                self.IsChangedByProjectCompanyInfo = true;
            }
            else
            {
                self.ProjectCompanyInfo.IsChangedByProjectName = false;
            }

            // This check is independent of the ProjectName check above. For example, if only
            // BuildCompanyName differs, IsChangedByProjectName is false,
            // IsChangedByBuildCompanyName is true, and the group flag is true.
            if (self.ProjectCompanyInfo.BuildCompanyName != from.ProjectCompanyInfo.BuildCompanyName)
            {
                self.ProjectCompanyInfo.IsChangedByBuildCompanyName = true;
                self.IsChangedByProjectCompanyInfo = true;
            }
            else
            {
                self.ProjectCompanyInfo.IsChangedByBuildCompanyName = false;
            }
        }
        else if (self.ProjectCompanyInfo is not null)
        {
            self.IsChangedByProjectCompanyInfo = true;
            self.ProjectCompanyInfo.IsChangedByProjectName = true;
            self.ProjectCompanyInfo.IsChangedByBuildCompanyName = true;
        }
        else
        {
            self.IsChangedByProjectCompanyInfo = true;
        }
        #endregion

        #region 회사 유형 정보
        // Company type group, compared by CompanyName. Both flags are written in every outcome, so
        // a matching name clears the group flag as well.
        if (self.CompanyTypeDtoInfo is null && from.CompanyTypeDtoInfo is null)
        {
            self.IsChangedByCompanyTypeDtoInfo = false;
        }
        else if (self.CompanyTypeDtoInfo is not null && from.CompanyTypeDtoInfo is not null)
        {
            if (self.CompanyTypeDtoInfo.CompanyName != from.CompanyTypeDtoInfo.CompanyName)
            {
                self.CompanyTypeDtoInfo.IsChangedByCompanyName = true;
                self.IsChangedByCompanyTypeDtoInfo = true;
            }
            else
            {
                self.CompanyTypeDtoInfo.IsChangedByCompanyName = false;
                self.IsChangedByCompanyTypeDtoInfo = false;
            }
        }
        else if (self.CompanyTypeDtoInfo is not null)
        {
            self.IsChangedByCompanyTypeDtoInfo = true;
            self.CompanyTypeDtoInfo.IsChangedByCompanyName = true;
        }
        else
        {
            self.IsChangedByCompanyTypeDtoInfo = true;
        }
        #endregion

        #region 원격검침 단말 기기 정보
        // Remote reading device group. Seven properties are compared one by one, and the group
        // flag is only raised, never cleared, while both sides exist.
        if (self.RemoteUnitInfo is null && from.RemoteUnitInfo is null)
        {
            self.IsChangedByRemoteUnitInfo = false;
        }
        else if (self.RemoteUnitInfo is not null && from.RemoteUnitInfo is not null)
        {
            // For example, a changed DisplayType alone gives IsChangedByDisplayType true, the
            // other six field flags false, and IsChangedByRemoteUnitInfo true.
            if (self.RemoteUnitInfo.DisplayType != from.RemoteUnitInfo.DisplayType)
            {
                self.RemoteUnitInfo.IsChangedByDisplayType = true;
                self.IsChangedByRemoteUnitInfo = true;
            }
            else
            {
                self.RemoteUnitInfo.IsChangedByDisplayType = false;
            }

            if (self.RemoteUnitInfo.SerialNumber != from.RemoteUnitInfo.SerialNumber)
            {
                self.RemoteUnitInfo.IsChangedBySerialNumber = true;
                self.IsChangedByRemoteUnitInfo = true;
            }
            else
            {
                self.RemoteUnitInfo.IsChangedBySerialNumber = false;
            }

            if (self.RemoteUnitInfo.ImeiUuid != from.RemoteUnitInfo.ImeiUuid)
            {
                self.RemoteUnitInfo.IsChangedByImeiUuid = true;
                self.IsChangedByRemoteUnitInfo = true;
            }
            else
            {
                self.RemoteUnitInfo.IsChangedByImeiUuid = false;
            }

            if (self.RemoteUnitInfo.DeviceLoggerKey != from.RemoteUnitInfo.DeviceLoggerKey)
            {
                self.RemoteUnitInfo.IsChangedByDeviceLoggerKey = true;
                self.IsChangedByRemoteUnitInfo = true;
            }
            else
            {
                self.RemoteUnitInfo.IsChangedByDeviceLoggerKey = false;
            }

            if (self.RemoteUnitInfo.Ctn != from.RemoteUnitInfo.Ctn)
            {
                self.RemoteUnitInfo.IsChangedByCtn = true;
                self.IsChangedByRemoteUnitInfo = true;
            }
            else
            {
                self.RemoteUnitInfo.IsChangedByCtn = false;
            }

            if (self.RemoteUnitInfo.DefectExpirationDate != from.RemoteUnitInfo.DefectExpirationDate)
            {
                self.RemoteUnitInfo.IsChangedByDefectExpirationDate = true;
                self.IsChangedByRemoteUnitInfo = true;
            }
            else
            {
                self.RemoteUnitInfo.IsChangedByDefectExpirationDate = false;
            }

            // The applied defect expiration date is tracked separately from DefectExpirationDate
            // above, each with its own flag.
            if (self.RemoteUnitInfo.DefectExpirationDateByApply != from.RemoteUnitInfo.DefectExpirationDateByApply)
            {
                self.RemoteUnitInfo.IsChangedByDefectExpirationDateByApply = true;
                self.IsChangedByRemoteUnitInfo = true;
            }
            else
            {
                self.RemoteUnitInfo.IsChangedByDefectExpirationDateByApply = false;
            }
        }
        else if (self.RemoteUnitInfo is not null)
        {
            // A new device on the current side marks all seven compared properties as changed.
            self.IsChangedByRemoteUnitInfo = true;
            self.RemoteUnitInfo.IsChangedByDisplayType = true;
            self.RemoteUnitInfo.IsChangedBySerialNumber = true;
            self.RemoteUnitInfo.IsChangedByImeiUuid = true;
            self.RemoteUnitInfo.IsChangedByDeviceLoggerKey = true;
            self.RemoteUnitInfo.IsChangedByCtn = true;
            self.RemoteUnitInfo.IsChangedByDefectExpirationDate = true;
            self.RemoteUnitInfo.IsChangedByDefectExpirationDateByApply = true;
        }
        else
        {
            self.IsChangedByRemoteUnitInfo = true;
        }
        #endregion

        #region 회사정보
        // Company info group, compared on the communication type and the protocol type. A match
        // clears only the matching field flag.
        if (self.CompanyInfoDtoInfo is null && from.CompanyInfoDtoInfo is null)
        {
            self.IsChangedByCompanyInfoDtoInfo = false;
        }
        else if (self.CompanyInfoDtoInfo is not null && from.CompanyInfoDtoInfo is not null)
        {
            if (self.CompanyInfoDtoInfo.IspCommType != from.CompanyInfoDtoInfo.IspCommType)
            {
                self.CompanyInfoDtoInfo.IsChangedByIspCommType = true;
                self.IsChangedByCompanyInfoDtoInfo = true;
            }
            else
            {
                self.CompanyInfoDtoInfo.IsChangedByIspCommType = false;
            }

            if (self.CompanyInfoDtoInfo.ProtocolType != from.CompanyInfoDtoInfo.ProtocolType)
            {
                self.CompanyInfoDtoInfo.IsChangedByProtocolType = true;
                self.IsChangedByCompanyInfoDtoInfo = true;
            }
            else
            {
                self.CompanyInfoDtoInfo.IsChangedByProtocolType = false;
            }
        }
        else if (self.CompanyInfoDtoInfo is not null)
        {
            self.IsChangedByCompanyInfoDtoInfo = true;
            self.CompanyInfoDtoInfo.IsChangedByIspCommType = true;
            self.CompanyInfoDtoInfo.IsChangedByProtocolType = true;
        }
        else
        {
            self.IsChangedByCompanyInfoDtoInfo = true;
        }
        #endregion

        #region 수용가 관리대장 이력 건
        // Maintenance history group, compared on the index display name and the note text. Each
        // has its own field flag, and either one can raise the group flag.
        if (self.HistoryBySuyonggaMaintenance is null && from.HistoryBySuyonggaMaintenance is null)
        {
            self.IsChangedByHistoryBySuyonggaMaintenance = false;
        }
        else if (self.HistoryBySuyonggaMaintenance is not null && from.HistoryBySuyonggaMaintenance is not null)
        {
            if (self.HistoryBySuyonggaMaintenance.MngNoteIndexDisplayName != from.HistoryBySuyonggaMaintenance.MngNoteIndexDisplayName)
            {
                self.HistoryBySuyonggaMaintenance.IsChangedByMngNoteIndexDisplayName = true;
                self.IsChangedByHistoryBySuyonggaMaintenance = true;
            }
            else
            {
                self.HistoryBySuyonggaMaintenance.IsChangedByMngNoteIndexDisplayName = false;
            }

            if (self.HistoryBySuyonggaMaintenance.MngNote != from.HistoryBySuyonggaMaintenance.MngNote)
            {
                self.HistoryBySuyonggaMaintenance.IsChangedByMngNote = true;
                self.IsChangedByHistoryBySuyonggaMaintenance = true;
            }
            else
            {
                self.HistoryBySuyonggaMaintenance.IsChangedByMngNote = false;
            }
        }
        else if (self.HistoryBySuyonggaMaintenance is not null)
        {
            self.IsChangedByHistoryBySuyonggaMaintenance = true;
            self.HistoryBySuyonggaMaintenance.IsChangedByMngNoteIndexDisplayName = true;
            self.HistoryBySuyonggaMaintenance.IsChangedByMngNote = true;
        }
        else
        {
            self.IsChangedByHistoryBySuyonggaMaintenance = true;
        }
        #endregion

        #region 사업자 수용가 정보
        // Project customer group. It compares AsCompanyName directly and checks the nested remote
        // unit user by UserName, feeding both results into one group flag.
        if (self.ProjectSuyonggaInfo is null && from.ProjectSuyonggaInfo is null)
        {
            self.IsChangedByProjectSuyonggaInfo = false;
        }
        else if (self.ProjectSuyonggaInfo is not null && from.ProjectSuyonggaInfo is not null)
        {
            if (self.ProjectSuyonggaInfo.AsCompanyName != from.ProjectSuyonggaInfo.AsCompanyName)
            {
                self.ProjectSuyonggaInfo.IsChangedByAsCompanyName = true;
                self.IsChangedByProjectSuyonggaInfo = true;
            }
            else
            {
                self.ProjectSuyonggaInfo.IsChangedByAsCompanyName = false;
            }

            // The nested user uses a three-way null check. Here, unlike the outer groups, there is
            // no separate branch for which side holds the value.
            if (self.ProjectSuyonggaInfo.RmUnitUserInfo is null && from.ProjectSuyonggaInfo.RmUnitUserInfo is null)
            {
                self.ProjectSuyonggaInfo.IsChangedByRmUnitUserInfo = false;
            }
            else if (self.ProjectSuyonggaInfo.RmUnitUserInfo is not null && from.ProjectSuyonggaInfo.RmUnitUserInfo is not null)
            {
                // Only UserName is compared. The single IsChangedByRmUnitUserInfo flag covers the
                // whole nested user, with no per-field flags below it.
                if (self.ProjectSuyonggaInfo.RmUnitUserInfo.UserName != from.ProjectSuyonggaInfo.RmUnitUserInfo.UserName)
                {
                    self.ProjectSuyonggaInfo.IsChangedByRmUnitUserInfo = true;
                    self.IsChangedByProjectSuyonggaInfo = true;
                }
                else
                {
                    self.ProjectSuyonggaInfo.IsChangedByRmUnitUserInfo = false;
                }
            }
            else
            {
                // Exactly one side has a user, so the user counts as added or removed, and the
                // project customer group is marked changed.
                self.ProjectSuyonggaInfo.IsChangedByRmUnitUserInfo = true;
                self.IsChangedByProjectSuyonggaInfo = true;
            }
        }
        else if (self.ProjectSuyonggaInfo is not null)
        {
            // A new project customer on the current side marks both tracked parts as changed: the
            // after-sales company name and the remote unit user.
            self.IsChangedByProjectSuyonggaInfo = true;
            self.ProjectSuyonggaInfo.IsChangedByAsCompanyName = true;
            self.ProjectSuyonggaInfo.IsChangedByRmUnitUserInfo = true;
        }
        else
        {
            self.IsChangedByProjectSuyonggaInfo = true;
        }
        #endregion

        // The same instance is returned, with its flags now updated, so callers can chain the call
        // or use it inline.
        return self;
    }

    /// <summary>
    /// 수용가 총괄정보 뷰모델을 임시 수용가 기본정보 뷰모델로 변환합니다.
    /// </summary>
    /// <remarks>SuyonggaInfo 속성이 설정되지 않은 경우 null을 반환합니다.</remarks>
    /// <param name="self">변환할 수용가 총괄정보 뷰모델 인스턴스입니다.</param>
    /// <returns>생성된 TempSuyonggaInfoDtoViewModel 인스턴스이며, MeterUnitInfo 속성이 설정되지 않은 경우 BusinessSectorCode 속성은 
    /// null로 설정됩니다. MeterManInfo 속성이 설정되지 않은 경우 MeterManCode와 MeterManContact 속성은 null로 설정됩니다.</returns>
    public static TempSuyonggaInfoDtoViewModel? ToTempSuyonggaInfo(this SuyonggaTotalInfoDtoViewModel self)
    {
        // Without basic info there is no customer number or name to copy, so no temporary record
        // is produced. Meter unit and meter reader data alone are not enough.
        if (self is null || self.SuyonggaInfo is null)
        {
            return null;
        }

        // The address fields are filled from OrgSuyAddr1 and OrgSuyAddr2, not from SuyAddr1 and
        // SuyAddr2. The business sector code comes from the meter unit group, and the meter reader
        // fields come from the meter reader group. Each of these becomes null when its group is
        // absent.
        return new TempSuyonggaInfoDtoViewModel(null)
        {
            SuyonggaNumber = self.SuyonggaInfo?.SuyonggaNumber,
            CustomerNumber = self.SuyonggaInfo?.CustomerNumber,
            SuyPkFull = self.SuyonggaInfo?.SuyPkFull,
            SuyPk2 = self.SuyonggaInfo?.SuyPk2,
            SuyName = self.SuyonggaInfo?.SuyName,
            SuyAddr1 = self.SuyonggaInfo?.OrgSuyAddr1,
            SuyAddr2 = self.SuyonggaInfo?.OrgSuyAddr2,
            SuyTelNo = self.SuyonggaInfo?.SuyTelNo,
            SuyPhoneNo = self.SuyonggaInfo?.SuyPhoneNo,
            BusinessSectorCode = self.MeterUnitInfo?.BusinessSectorCode,
            MeterManCode = self.MeterManInfo?.MeterManCode,
            MeterManContact = self.MeterManInfo?.MeterManContact,
        };
    }
}
