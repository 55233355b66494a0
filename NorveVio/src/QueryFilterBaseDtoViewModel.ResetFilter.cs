/*
 * Returns the query filter view model's filter state to its starting values by working through
 * each filter area in turn. Date toggles are switched off unless they are marked fixed, and date
 * ranges return to default. Text and number fields are cleared. Each pick list has its items
 * deselected and its first entry reselected, and enum filters go back to their 전체 or NONE member.
 * The whole reset runs inside one try block, so an exception stops it partway and is only logged.
 */
using System;
using System.Linq;
using LanvoRix;
using FensaTia;

namespace NorveVio;

public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// Neither parameter is read in this body, so every call resets the same set of fields whatever
    /// arguments are passed.
    /// </summary>
    public virtual void ResetFilter(QueryFilterGroupType targetQueryFilterGroup = QueryFilterGroupType.NONE,
        bool isDirtyUpdateImplicitly = false)
    {
        // Steps run in order with no rollback, so a throw at any step leaves earlier fields reset
        // and later ones untouched.
        try
        {
            // reset
            if (!UseDateFixed)
            {
                // A date toggle marked fixed keeps its current on or off state, so locked date
                // filters survive a reset.
                UseDate = false;
            }

            if (!UseDate2Fixed)
            {
                UseDate2 = false;
            }

            if (!UseDate3Fixed)
            {
                UseDate3 = false;
            }

            // All six compare-period bounds go to default(T) whatever the toggles above decided,
            // so a fixed toggle keeps its on state but loses its range.
            StartDateComparePeriod1 = default;
            StartDateComparePeriod2 = default;
            StartDateComparePeriod3 = default;
            EndDateComparePeriod1 = default;
            EndDateComparePeriod2 = default;
            EndDateComparePeriod3 = default;

            // Numeric filters are reset to -1 rather than 0, while text filters are reset to null.
            Number = -1;
            Text = null;
            ID = -1;
            Cost = -1;
            Name = null;
            Title = null;
            Content = null;
            Author = null;
            Address = null;
            Memo = null;
            Reason = null;
            Remark = null;
            FileName = null;

            // The same pattern repeats for each list below: the null-conditional ForEach deselects
            // every item, then the first item becomes the selection. If a list is empty,
            // FirstOrDefault yields null and nothing is selected.
            InterestGroupList?.ForEach(i => i.IsSelected = false);
            SelectedInterestGroup = InterestGroupList.FirstOrDefault();

            // When SiGunGuList is null or empty, a placeholder entry flagged IsDummy, with "-----"
            // as its name, is selected instead of null.
            SelectedSiGunGu = SiGunGuList?.FirstOrDefault()
                              ?? new CommonCodeInfoDtoViewModel(null)
                              {
                                  MstType = MstType.직접입력,
                                  MstIndex = CommonIndex.UNKNOWN,
                                  MstName = "-----",
                                  MstDisplayName = "-----",
                                  IsDummy = true
                              };

            // 고객정보 조회 필터
            SuyonggaCustomerNumber = null;
            SuyonggaManagementNumber = null;
            SuyonggaName = null;
            BunGu = null;
            MeterManList?.ForEach(i => i.IsSelected = false);
            SelectedMeterMan = MeterManList.FirstOrDefault();
            MeterManByDivisionList?.ForEach(i => i.IsSelected = false);
            SelectedMeterManByDivision = MeterManByDivisionList.FirstOrDefault();

            // The abnormal-sign filter and its free-text content are cleared together.
            SelectedAbnormalSign = AbnormalUsedType.NONE;
            AbnormalSignContent = null;

            // 원가정보 필터
            TargetProjectList?.ForEach(i => i.IsSelected = false);
            SelectedTargetProject = TargetProjectList.FirstOrDefault();
            CompanyList?.ForEach(i => i.IsSelected = false);
            SelectedCompany = CompanyList.FirstOrDefault();
            RemoteUnitTypeList?.ForEach(i => i.IsSelected = false);
            SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();
            IspCommTypeList?.ForEach(i => i.IsSelected = false);
            SelectedIspCommType = IspCommTypeList.FirstOrDefault();
            ProtocolTypeList?.ForEach(i => i.IsSelected = false);
            SelectedProtocolType = ProtocolTypeList.FirstOrDefault();

            // The unique-id type goes back to NONE, and both ends of the id range are cleared.
            SelectedRemoteUnitUniqueIdType = RemoteUnitUniqueIdType.NONE;
            RemoteUnitUniqueId = null;
            RemoteUnitUniqueIdEnd = null;

            BuildStatusList?.ForEach(i => i.IsSelected = false);
            SelectedBuildStatus = BuildStatusList.FirstOrDefault();

            RemoteUnitWorkerList?.ForEach(i => i.IsSelected = false);
            SelectedRemoteUnitWorker = RemoteUnitWorkerList.FirstOrDefault();
            RemoteUnitRemarkTypeList?.ForEach(i => i.IsSelected = false);
            SelectedRemoteUnitRemarkType = RemoteUnitRemarkTypeList.FirstOrDefault();
            CommChargeInfoList?.ForEach(i => i.IsSelected = false);
            SelectedCommChargeInfo = CommChargeInfoList.FirstOrDefault();

            // These three lists only get their first entry reselected; no IsSelected flags are
            // cleared on their items.
            SelectedRmAssetItemType = RmAssetItemTypeList.FirstOrDefault();
            SelectedRmAssetDateType = RmAssetDateTypeList.FirstOrDefault();
            
            SelectedDefectExpirationDateType = DefectExpirationDateTypeList.FirstOrDefault();

            // 원격검침 장비 필터
            IsRemoteUnitLowVoltageWarning = false;
            IsRemoteUnitReceiveFail = false;
            // The receive-fail duration resets to 3 and the expiration type resets to 12, while
            // both of their enabling flags are set to false.
            SelectedRemoteUnitReceiveFailDuration = 3;
            UseRemoteUnitExpirationType = false;
            SelectedRemoteUnitExpirationType = 12;

            // 원격 계량기 필터
            IsMeterUnitLowVoltageWarning = false;
            IsUseMeterUnitGumchimFail = false;
            // The gumchim-fail duration resets to 1, and its enabling flag on the line above goes
            // to false.
            SelectedMeterUnitGumchimFailDuration = 1; // Default: 1.
            MeterUnitNumber = null;
            MeterUnitNumberAsRawNumber = null;
            SelectedMeterUnitType = MeterUnitTypeList.FirstOrDefault();

            IsSmartMeterUnitTypeOnly = false;

            SelectedMeterCategory = MeterCategoryList.FirstOrDefault();
            SelectedCaliberType = CaliberTypeList.FirstOrDefault();
            IsMeterCaliberBigTypeOnly = false;
            SelectedFaucetStatus = FaucetStatusList.FirstOrDefault();
            SelectedBusinessSector = BusinessSectorList.FirstOrDefault();

            // Meter Op.
            SelectedMeterUnitCompany = MeterUnitCompanyList.FirstOrDefault();
            SelectedMeterUnitWorker = MeterUnitWorkerList.FirstOrDefault();

            // The upper and lower district lists are reset separately, and each gets its own first
            // entry.
            DistrictUpperList?.ForEach(i => i.IsSelected = false);
            SelectedDistrictUpper = DistrictUpperList.FirstOrDefault();
            DistrictLowerList?.ForEach(i => i.IsSelected = false);
            SelectedDistrictLower = DistrictLowerList.FirstOrDefault();

            // 블록, 소블록 정보 필터
            BlockList?.ForEach(i => i.IsSelected = false);
            SelectedBlock = BlockList.FirstOrDefault();
            SmallBlockList?.ForEach(i => i.IsSelected = false);
            SelectedSmallBlock = SmallBlockList.FirstOrDefault();

            // Other Info.
            UseChargeBaseDay = false;

            // The period and process-result filters return to their 전체 members.
            MeterPeriod = GumchimPeriod.전체;

            ManagementTypeList?.ForEach(i => i.IsSelected = false);
            SelectedManagementType = ManagementTypeList.FirstOrDefault();

            ProcessResult = MngRst.전체;

            ASRequestTypeList?.ForEach(i => i.IsSelected = false);
            SelectedASRequestType = ASRequestTypeList.FirstOrDefault();
            
            // Falls back to AsStatus.전체 when the result list is null or empty.
            ASProcessResult = ASProcessResultList?.FirstOrDefault() ?? AsStatus.전체;
            
            IsASRequestTypeByRemoteUnitOnly = false;

            WorkRequestDateTypeList?.ForEach(i => i.IsSelected = false);
            SelectedWorkRequestDateType = WorkRequestDateTypeList.FirstOrDefault();

            WorkRequestTypeList?.ForEach(i => i.IsSelected = false);
            SelectedWorkRequestType = WorkRequestTypeList.FirstOrDefault();

            // The work and complaint status filters return to 전체 in the same way as the AS result
            // above.
            WorkProcessResult = WorkStatus.전체;

            ComplaintManagementTypeList?.ForEach(i => i.IsSelected = false);
            SelectedComplaintManagementType = ComplaintManagementTypeList.FirstOrDefault();

            ComplaintProcessResult = ComplaintStatus.전체;

            // Alarm Info.
            DeviceStatusAlarm = null;
            AbnormalUsaged = null;
            CommunicationStatus = null;
            // The three alarm text fields are cleared, but the alarm-status selection falls back
            // to the first list entry.
            SelectedDeviceAlarmStatus = DeviceAlarmStatusList.FirstOrDefault();

            RequestDateTypeList?.ForEach(i => i.IsSelected = false);
            SelectedRequestDateType = RequestDateTypeList.FirstOrDefault();

            RequestTypeList?.ForEach(i => i.IsSelected = false);
            SelectedRequestType = RequestTypeList.FirstOrDefault();

            RequestResultList?.ForEach(i => i.IsSelected = false);
            SelectedRequestResult = RequestResultList.FirstOrDefault();

            SelectedMeterStatus = MeterStatus.전체;

            Worker = null;
            // Unlike the lists above, DivisionList is read with ?. here, so a null list leaves the
            // division selection null.
            SelectedDidivison = DivisionList?.FirstOrDefault();

            // Every individual build-status checkbox flag is turned off, in addition to resetting
            // the build-status list selection above.
            IsBuildStatusInstalledAndCheckSelected = false;
            IsBuildStatusInstallDoneSelected = false;
            IsBuildStatusInstallHoldSelected = false;
            IsBuildStatusInstallPossibleSelected = false;
            IsBuildStatusReplaceReadySelected = false;

            // The changed-item list and its count are reset together so the count matches the now
            // empty list. They are only reached when every earlier step succeeded.
            DataChangedFilterItemNameList.Clear();
            DataChangedFilterItemCount = 0;
        }
        catch (Exception e)
        {
            // The log joins the exception type, message and stack trace with CRLF. The exception
            // is not rethrown, so callers see a normal return even after a partial reset.
            LogUtil.AddLog(log: $"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR,
                logSrcType: LogSrcType.PC);
        }
    }
}
