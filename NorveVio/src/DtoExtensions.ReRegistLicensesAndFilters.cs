/*
 * Converts view models to transfer types and back for sensor re-registration details, meter result
 * change history, license information and status summaries, status filter items, and remote-unit
 * and meter query filters. Each ToDtoType builds a transfer object from a view model, most of them
 * starting from ToBaseDml to get the audit values. Each ToQuarelixBasicType goes the other way,
 * using FromBaseDml where audit values are carried. The methods keep no shared state and read only
 * their argument and the helpers they call. The one exception is the status filter pair, where
 * ToDtoType writes the selection back onto the wrapped payload. Nested info objects go through
 * their own ToDtoType or ToUserBasicDataDtoType and stay null when the source is null.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        #region 센서 상향재가설

        /// <summary>
        /// 센서 상향 재가설 상세 정보를 DtoType으로 변환 <br/>
        /// 새로 추가된 센서 상향 재가설 상세 정보를 등록할때 변환을 수행
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static SuyonggaReRegist ToDtoType(this ReRegistSiteInfoItemDtoViewModel self)
        {
            // Deconstructs the eight audit values (register and last-update time, user, user
            // sequence id and user info) from the view model; they are copied unchanged onto the
            // new object below.
            var (regDt, regUser, regUserSeqId, updDt, updUser, updUserSeqId, regUserInfo, updUserInfo) = ToBaseDml(self);

            // Dates at or before DateTime.UnixEpoch, including the default DateTime.MinValue,
            // count as unset. A set date becomes a 14-digit yyyyMMddHHmmss string. An unset BaseDt
            // becomes an empty string rather than null.
            string baseDate = self.BaseDt > DateTime.UnixEpoch ? self.BaseDt.ToString("yyyyMMddHHmmss") : "";

            // Unlike BaseDt, an unset approval date maps to null, so the DTO carries two different
            // forms of "unset" depending on the field.
            string approvalDt = self.ApprovalDt > DateTime.UnixEpoch ? self.ApprovalDt.ToString("yyyyMMddHHmmss") : null;

            // Same rule as ApprovalDt: an unset data-out date is stored as null.
            string dataOutDt = self.DataOutDt > DateTime.UnixEpoch ? self.DataOutDt.ToString("yyyyMMddHHmmss") : null;

            // Same null-for-unset rule as ApprovalDt and DataOutDt.
            string applyDt = self.ApplyDt > DateTime.UnixEpoch ? self.ApplyDt.ToString("yyyyMMddHHmmss") : null;

            // Expiry dates keep only year and month as a 6-digit yyyyMM string, dropping day and
            // time, and fall back to an empty string when unset.
            string oriMeterExpireDt = self.OriMeterExpireDate > DateTime.UnixEpoch ? self.OriMeterExpireDate.ToString("yyyyMM") : "";

            // The Tgt expiry date follows the same yyyyMM and empty-string rule as the Ori one.
            string tgtMeterExpireDt = self.TgtMeterExpireDate > DateTime.UnixEpoch ? self.TgtMeterExpireDate.ToString("yyyyMM") : "";


            // The Ori* and Tgt* groups are mapped in parallel, but several view-model names differ
            // from the DTO names (BuildCompanyName to ConsCompanyName, OriMeterSerialNumber to
            // OriMeterSn, OriCaliber to OriMeterGuNo, OriBusinessSectorCode to OriUpJongCode), so
            // match by these assignments when adding a field. ChangedDateTime and the defect
            // expiration values pass through as they are, without the UnixEpoch check used for the
            // string date fields.
            var dto = new SuyonggaReRegist()
            {
                RegisterDt = regDt,
                RegisterUser = regUser,
                RegisterUserSeqId = regUserSeqId,
                LastUpdateDt = updDt,
                LastUpdateUser = updUser,
                LastUpdateUserSeqId = updUserSeqId,
                RegisterUserInfo = regUserInfo,
                LastUpdateUserInfo = updUserInfo,

                IsChanged = self.IsChanged,
                ChangedDateTime = self.ChangedDateTime,
                BaseDt = baseDate,
                ReRegistKey = self.ReRegistKey,
                ApprovalStatus = self.ApprovalStatus,
                ApprovalDt = approvalDt,
                ApprovalUsrSeqId = self.ApprovalUsrSeqId,
                ApprovalUsrInfo = self.ApprovalUsrInfo?.ToUserBasicDataDtoType(),
                DataOutDt = dataOutDt,
                DataOutUsrSeqId = self.DataOutUsrSeqId,
                DataOutUsrInfo = self.DataOutUsrInfo?.ToUserBasicDataDtoType(),
                ApplyDt = applyDt,
                FileGroupKey = self.FileGroupKey,
                SuyPkMain = self.SuyPkMain,
                SuyPk1 = self.SuyPk1,
                SuyPk2 = self.SuyPk2,
                SuyPk3 = self.SuyPk3,
                SuyPk4 = self.SuyPk4,
                SuyPk5 = self.SuyPk5,
                SuyPkFull = self.SuyPkFull,
                BuildUse = self.BuildUse,
                BuildUseInfo = self.BuildUseCodeInfo?.ToDtoType(),
                MeterManId = self.MeterManId,
                MeterManInfo = self.MeterManInfo?.ToDtoType(),
                MeterUsrSeqId = self.MeterUsrSeqId,
                MeterUserInfo = self.MeterUserInfo?.ToUserBasicDataDtoType(),
                OriSuyName = self.OriSuyName,
                OriSuyAddrDetail = self.OriSuyAddrDetail,
                OriSuyAddr1 = self.OriSuyAddr1,
                OriSuyAddr2 = self.OriSuyAddr2,
                OriSuyTelNo = self.OriSuyTelNo,
                OriSuyPhoneNo = self.OriSuyPhoneNo,
                TgtSuyName = self.TgtSuyName,
                TgtSuyAddrDetail = self.TgtSuyAddrDetail,
                TgtSuyAddr1 = self.TgtSuyAddr1,
                TgtSuyAddr2 = self.TgtSuyAddr2,
                TgtSuyTelNo = self.TgtSuyTelNo,
                TgtSuyPhoneNo = self.TgtSuyPhoneNo,

                ProjectCompanyMapId = self.ProjectCompanyMapId,
                ConsCompanyName = self.BuildCompanyName,
                OriMeterSn = self.OriMeterSerialNumber,
                OriUpJongCode = self.OriBusinessSectorCode,
                OriUpJongInfo = self.OriBusinessSectorCodeInfo?.ToDtoType(),
                OriModelId = self.OriModelId,
                OriModelInfo = self.OriModelInfo?.ToDtoType(),
                OriMeterType = self.OriMeterType,
                OriMeterGuNo = self.OriCaliber,
                OriMeterGuDefine = self.OriMeterGuDefine?.ToDtoType(),
                OriMeterExpireDt = oriMeterExpireDt,
                OriDefectExpirationDateTime = self.OriDefectExpirationDateTime,
                OriInstallMeterValue = self.OriInstallMeterValue,
                OriMeterAddr1 = self.OriMeterAddr1,
                OriMeterAddr2 = self.OriMeterAddr2,
                OriGisX = self.OriGisX,
                OriGisY = self.OriGisY,

                TgtMeterSn = self.TgtMeterSerialNumber,
                TgtUpJongCode = self.TgtBusinessSectorCode,
                TgtUpJongInfo = self.TgtBusinessSectorCodeInfo?.ToDtoType(),
                TgtModelId = self.TgtModelId,
                TgtModelInfo = self.TgtModelInfo?.ToDtoType(),
                TgtMeterType = self.TgtMeterType,
                TgtMeterGuNo = self.TgtCaliber,
                TgtMeterGuDefine = self.TgtMeterGuDefine?.ToDtoType(),
                TgtMeterExpireDt = tgtMeterExpireDt,
                TgtDefectExpirationDateTime = self.TgtDefectExpirationDateTime,
                TgtInstallMeterValue = self.TgtInstallMeterValue,
                TgtMeterAddr1 = self.TgtMeterAddr1,
                TgtMeterAddr2 = self.TgtMeterAddr2,
                TgtGisX = self.TgtGisX,
                TgtGisY = self.TgtGisY,
            };

            return dto;
        }
        #endregion 센서 상향재가설

        #region 계량기 결과 변경 내역

        /// <summary>
        /// 계량기 결과 변경 내역을 QuarelixBasicType으로 변환 <br/>
        /// 계량기 결과 변경 내역 정보를 화면에 표시할때 변환수행
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static MeterUnitWorkResultModifyItemDtoViewModel ToQuarelixBasicType(this HisMeterResultChange self)
        {
            // FromBaseDml supplies the save and modify audit values in view-model form, and all
            // eight are copied here, whereas the license conversion copies only the save side.
            var basicDml = self.FromBaseDml();

            // The constructor receives null. The eleven business fields below are the same set the
            // reverse ToDtoType writes, so adding a field means editing both methods to keep round
            // trips complete.
            return new MeterUnitWorkResultModifyItemDtoViewModel(null)
            {
                SaveTime = basicDml.SaveTime,
                SaveUserID = basicDml.SaveUserID,
                SaveUserSequenceID = basicDml.SaveUserSequenceID,
                ModifyTime = basicDml.ModifyTime,
                ModifyUserID = basicDml.ModifyUserID,
                ModifyUserSequenceID = basicDml.ModifyUserSequenceID,
                SaveUserInfo = basicDml.SaveUserInfo,
                ModifyUserInfo = basicDml.ModifyUserInfo,
                MeterMaintenanceId = self.MeterMaintenanceId,
                MeterMaintenanceKey = self.MeterMaintenanceKey,
                TaskType = self.TaskType,
                OriSuyPkMain = self.OriSuyPkMain,
                TgtSuyPkMain = self.TgtSuyPkMain,
                OriMeterMapKey = self.OriMeterMapKey,
                TgtMeterMapKey = self.TgtMeterMapKey,
                OriMaintenanceKey = self.OriMaintenanceKey,
                TgtMaintenanceKey = self.TgtMaintenanceKey,
                IsOriTaxApplied = self.IsOriTaxApplied,
                IsTgtTaxApplied = self.IsTgtTaxApplied,
            };
        }

        /// <summary>
        /// 계량기 결과 변경 내역을 DtoType으로 변환 <br/>
        /// 계량기 결과 변경 내역 정보를 등록(Insert)할때 변환수행
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static HisMeterResultChange ToDtoType(this MeterUnitWorkResultModifyItemDtoViewModel self)
        {
            // Audit values come from the view model in the same way as in the sensor conversion
            // above.
            var (regDt, regUser, regUserSeqId, updDt, updUser, updUserSeqId, regUserInfo, updUserInfo) = ToBaseDml(self);

            // No value is transformed or defaulted here; nulls and defaults from the view model
            // pass straight through.
            return new HisMeterResultChange
            {
                RegisterDt = regDt,
                RegisterUser = regUser,
                RegisterUserSeqId = regUserSeqId,
                LastUpdateDt = updDt,
                LastUpdateUser = updUser,
                LastUpdateUserSeqId = updUserSeqId,
                RegisterUserInfo = regUserInfo,
                LastUpdateUserInfo = updUserInfo,
                MeterMaintenanceId = self.MeterMaintenanceId,
                MeterMaintenanceKey = self.MeterMaintenanceKey,
                TaskType = self.TaskType,
                OriSuyPkMain = self.OriSuyPkMain,
                TgtSuyPkMain = self.TgtSuyPkMain,
                OriMeterMapKey = self.OriMeterMapKey,
                TgtMeterMapKey = self.TgtMeterMapKey,
                OriMaintenanceKey = self.OriMaintenanceKey,
                TgtMaintenanceKey = self.TgtMaintenanceKey,
                IsOriTaxApplied = self.IsOriTaxApplied,
                IsTgtTaxApplied = self.IsTgtTaxApplied,
            };
        }
        #endregion 계량기 결과 변경 내역

        #region 라이센스

        /// <summary>
        /// 라이센스 정보 조회시 라이센스 정보를 가져와서 QuarelixBasicType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static LicenseInfoDtoViewModel? ToQuarelixBasicType(this LicenseInfo self)
        {
            // A null LicenseInfo yields null instead of throwing, hence the nullable return type;
            // the three status conversions below follow the same rule.
            if (self == null)
                return null;

            // Only the save-side audit values are read from this result below.
            var basicDml = self.FromBaseDml();

            // ProjectItemType, MaintenanceItemType and IsFreePeriod are copied as stored.
            // ToDtoType derives these three again from names and does not read the view model's
            // copies.
            return new LicenseInfoDtoViewModel(null)
            {
                SaveTime = basicDml.SaveTime,
                SaveUserID = basicDml.SaveUserID,
                SaveUserSequenceID = basicDml.SaveUserSequenceID,
                SaveUserInfo = basicDml.SaveUserInfo,
                RowNo = self.RowNo,
                BizYear = self.BizYear,
                ProjectName = self.ProjectName,
                ProjectItem = self.ProjectItem,
                ProjectItemName = self.ProjectItemName,
                ProjectItemType = self.ProjectItemType,
                ProjectQuantity = self.ProjectQuantity,
                CompletionMonth = self.CompletionMonth,
                MaintenanceItem = self.MaintenanceItem,
                MaintenanceItemName = self.MaintenanceItemName,
                MaintenanceItemType = self.MaintenanceItemType,
                GoodsIdentNo = self.GoodsIdentNo,
                GoodsIdentNoQueryLinkAddress = self.GoodsIdentNoQueryLinkAddress,
                IsFreePeriod = self.IsFreePeriod,
                MaintenanceQuantity = self.MaintenanceQuantity,
                MaintenanceStartMonth = self.MaintenanceStartMonth,
                MaintenanceEndMonth = self.MaintenanceEndMonth,
                Note = self.Note,
            };
        }

        /// <summary>
        /// 라이센스 정보를 DtoType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static LicenseInfo ToDtoType(this LicenseInfoDtoViewModel self)
        {
            // Only the register part of this tuple is written onto the LicenseInfo below.
            var (regDt, regUser, regUserSeqId, updDt, updUser, updUserSeqId, regUserInfo, updUserInfo) = self.ToBaseDml();

            // The project item type is derived from ProjectItemName through
            // LicenseInfo.ToLicenseItemType rather than taken from the view model's
            // ProjectItemType.
            var projectItemType = LicenseInfo.ToLicenseItemType(self.ProjectItemName);
            // Free-period status is recomputed from the maintenance item and its name rather than
            // read from the view model's IsFreePeriod.
            var isFreePeriod = LicenseInfo.ToFreePeriod(self.MaintenanceItem, self.MaintenanceItemName);
            // Held in a local because the free-period branch below may replace the name.
            var maintenanceItemName = self.MaintenanceItemName;
            // The maintenance type is derived from the name before any replacement, so the branch
            // below has to override both type and name together.
            var maintenanceItemType = LicenseInfo.ToLicenseItemType(maintenanceItemName);
            // Covers a free-period row whose maintenance name is null, empty or whitespace. For
            // example, if MaintenanceItemName is "  " and ToFreePeriod returns true, the type
            // becomes 무상기간 and the name becomes that value's display text. With a non-blank name,
            // both derived values are kept.
            if (isFreePeriod && string.IsNullOrWhiteSpace(maintenanceItemName))
            {
                maintenanceItemType = LicenseItemType.무상기간;
                // Filling in the display text keeps a row marked as free period from being stored
                // with a blank maintenance name.
                maintenanceItemName = LicenseItemType.무상기간.GetDisplayAttributeInfo();
            }

            // Only the Register* audit properties are set on this object; the LastUpdate*
            // properties keep their defaults.
            return new LicenseInfo
            {
                RegisterDt = regDt,
                RegisterUser = regUser,
                RegisterUserSeqId = regUserSeqId,
                RegisterUserInfo = regUserInfo,
                RowNo = self.RowNo,
                BizYear = self.BizYear,
                ProjectName = self.ProjectName,
                ProjectItem = self.ProjectItem,
                ProjectItemName = self.ProjectItemName,
                ProjectItemType = projectItemType,
                ProjectQuantity = self.ProjectQuantity,
                CompletionMonth = self.CompletionMonth,
                MaintenanceItem = self.MaintenanceItem,
                MaintenanceItemName = maintenanceItemName,
                MaintenanceItemType = maintenanceItemType,
                GoodsIdentNo = self.GoodsIdentNo,
                GoodsIdentNoQueryLinkAddress = self.GoodsIdentNoQueryLinkAddress,
                IsFreePeriod = isFreePeriod,
                MaintenanceQuantity = self.MaintenanceQuantity,
                MaintenanceStartMonth = self.MaintenanceStartMonth,
                MaintenanceEndMonth = self.MaintenanceEndMonth,
                Note = self.Note,
            };
        }
        /// <summary>
        /// 라이센스 보유 현황 정보를 가져와서 QuarelixBasicType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static LicenseHoldingStatusDtoViewModel? ToQuarelixBasicType(this LicenseHoldingStatus self)
        {
            // Null in, null out, as for LicenseInfo.
            if (self == null)
                return null;

            // The four counts are copied as given; none is recomputed, so TotalCount is not
            // checked against the other three.
            return new LicenseHoldingStatusDtoViewModel(null)
            {
                TotalCount = self.TotalCount,
                ProjectCount = self.ProjectCount,
                MaintenanceCount = self.MaintenanceCount,
                FreePeriodCount = self.FreePeriodCount,
            };
        }

        /// <summary>
        /// 라이센스 보유 현황 정보를 DtoType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static LicenseHoldingStatus ToDtoType(this LicenseHoldingStatusDtoViewModel self)
        {
            // The audit tuple is deconstructed, but the object below is built from the four counts
            // alone.
            var (regDt, regUser, regUserSeqId, updDt, updUser, updUserSeqId, regUserInfo, updUserInfo) = self.ToBaseDml();

            // A new LicenseHoldingStatus is created on each call and holds no audit values.
            return new LicenseHoldingStatus
            {
                TotalCount = self.TotalCount,
                ProjectCount = self.ProjectCount,
                MaintenanceCount = self.MaintenanceCount,
                FreePeriodCount = self.FreePeriodCount,

            };
        }
        /// <summary>
        /// 라이센스 기기 현황 정보를 가져와서 QuarelixBasicType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static LicenseDeviceStatusDtoViewModel? ToQuarelixBasicType(this LicenseDeviceStatus self)
        {
            // Null input returns null rather than an empty view model.
            if (self == null)
                return null;

            // The diff counts and UsageRate are copied rather than derived from the available and
            // using counts, so whatever produced the source must keep them consistent.
            return new LicenseDeviceStatusDtoViewModel(null)
            {
                AvailableLicenseCount = self.AvailableLicenseCount,
                AvailableDeviceCount = self.AvailableDeviceCount,
                UsingLicenseCount = self.UsingLicenseCount,
                UsingDeviceCount = self.UsingDeviceCount,
                DiffLicenseCount = self.DiffLicenseCount,
                DiffDeviceCount = self.DiffDeviceCount,
                UsageRate = self.UsageRate,
            };
        }

        /// <summary>
        /// 라이센스 기기 현황 정보를 DtoType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static LicenseDeviceStatus ToDtoType(this LicenseDeviceStatusDtoViewModel self)
        {
            // As in the holding-status conversion, only the device and license counts reach the
            // new object.
            var (regDt, regUser, regUserSeqId, updDt, updUser, updUserSeqId, regUserInfo, updUserInfo) = self.ToBaseDml();

            // All seven values are copied one to one, in the same order as the reverse mapping
            // above.
            return new LicenseDeviceStatus
            {
                AvailableLicenseCount = self.AvailableLicenseCount,
                AvailableDeviceCount = self.AvailableDeviceCount,
                UsingLicenseCount = self.UsingLicenseCount,
                UsingDeviceCount = self.UsingDeviceCount,
                DiffLicenseCount = self.DiffLicenseCount,
                DiffDeviceCount = self.DiffDeviceCount,
                UsageRate = self.UsageRate,
            };
        }

        /// <summary>
        /// 라이센스 계정 현황 정보를 가져와서 QuarelixBasicType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static LicenseAccountStatusDtoViewModel? ToQuarelixBasicType(this LicenseAccountStatus self)
        {
            // Null input returns null.
            if (self == null)
                return null;

            // DiffCount and UsageRate are taken as given, not computed from AvailableCount and
            // UsingCount.
            return new LicenseAccountStatusDtoViewModel(null)
            {
                LicenseAccountType = self.LicenseAccountType,
                AvailableCount = self.AvailableCount,
                UsingCount = self.UsingCount,
                DiffCount = self.DiffCount,
                UsageRate = self.UsageRate,
            };
        }

        /// <summary>
        /// 라이센스 계정 현황 정보를 DtoType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static LicenseAccountStatus ToDtoType(this LicenseAccountStatusDtoViewModel self)
        {
            // As with the other status summaries, the result carries no audit values.
            var (regDt, regUser, regUserSeqId, updDt, updUser, updUserSeqId, regUserInfo, updUserInfo) = self.ToBaseDml();

            // The five fields mirror the reverse mapping exactly, so both lists must change
            // together.
            return new LicenseAccountStatus
            {
                LicenseAccountType = self.LicenseAccountType,
                AvailableCount = self.AvailableCount,
                UsingCount = self.UsingCount,
                DiffCount = self.DiffCount,
                UsageRate = self.UsageRate,

            };
        }
        #endregion 라이센스

        #region Filter

        /// <summary>
        /// 상태 필터 조건 정보를 가져와서 QuarelixBasicType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static SelectableItemViewModel<FilterStatusInfo> ToQuarelixBasicType(this FilterStatusInfo self)
        {
            // ItemName, IsChecked, the item itself, IsNew and Cnt1 fill their constructor
            // positions, and the remaining positions take fixed literals. The order follows the
            // constructor's parameter list, so check it there before moving or changing an
            // argument.
            return new SelectableItemViewModel<FilterStatusInfo>(
                self.ItemName,
                self.IsChecked,
                self,
                true,
                false,
                self.IsNew,
                0,
                self.Cnt1,
                null,
                null,
                false,
                null,
                null);
        }
        /// <summary>
        /// 상태 필터 조건 정보를 DtoType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static FilterStatusInfo ToDtoType(this SelectableItemViewModel<FilterStatusInfo> self)
        {
            // The object returned is the one read from Payload; no new FilterStatusInfo is
            // constructed.
            var item = self.Payload;
            // Writes the current selection onto the payload, replacing the check state it carried
            // when it was wrapped.
            item.IsChecked = self.IsSelected;
            return item;
        }
        #endregion Filter

        #region 원격검침, 계량기 필터링

        /// <summary>
        /// 원격 검침 조건 정보를 가져와서 QuarelixBasicType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static QueryFilterByRemoteUnitDtoViewModel ToQuarelixBasicType(this FilterRmUnitInfo self)
        {
            // Only the unique-id type, the unique-id text and the period bounds return to the view
            // model; the other FilterRmUnitInfo lists are not mapped. EndPeriodDt built by
            // ToFilterRemoteUnitDtoType already has EndOfDay applied.
            return new QueryFilterByRemoteUnitDtoViewModel(null)
            {
                SelectedRemoteUnitUniqueIdType = self.RemoteUnitUniqueIdType,
                RemoteUnitUniqueId = self.RmText,
                StartDate = self.StartPeriodDt,
                EndDate = self.EndPeriodDt,
            };
        }

        /// <summary>
        /// 원격 검침 조건 정보를 DtoType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static FilterRmUnitInfo? ToFilterRemoteUnitDtoType(this QueryFilterBaseDtoViewModel self)
        {
            // A target project selection is required; without one, the call throws
            // ArgumentNullException naming SelectedTargetProject before any list is read.
            if (self.SelectedTargetProject == null)
            {
                throw new ArgumentNullException(nameof(self.SelectedTargetProject));
            }

            // Select is deferred, so worker sequence ids and remark MstCodes are projected when
            // the filter is enumerated and reflect the selected lists at that time. A null source
            // list throws ArgumentNullException at this call.
            var seqIdList = self.SelectedRemoteUnitWorkerList.Select(i => i.UserSeqId);
            var mngNoteIndexList = self.SelectedRemoteUnitRemarkTypeList.Select(i => i.MstCode);
            // Holds zero or one project id.
            var pjIdList = new List<int>();
            // A dummy entry or one without a payload leaves the list empty, and only a real
            // selection adds its ProjectId. For example, a real project with ProjectId 7 gives the
            // list [7].
            if (self.SelectedTargetProject.Payload != null && !self.SelectedTargetProject.IsDummy)
            {
                var pjId = self.SelectedTargetProject.Payload.ProjectId;
                pjIdList.Add(pjId);
            }

            // Start dates are copied unchanged while both end dates pass through EndOfDay. The
            // list properties receive the view model's selections or the deferred sequences built
            // above.
            return new FilterRmUnitInfo
            {
                ProjectIdList = pjIdList,
                ProjectCompanyMapIdList = self.SelectedCompanyProjectCompanyMapIdList,
                DisplayTypeList = self.SelectedRemoteUnitTypeList,
                IspCommTypeList = self.SelectedIspCommTypeList,
                ProtocolTypeList = self.SelectedProtocolTypeList,
                RemoteUnitUniqueIdType = self.SelectedRemoteUnitUniqueIdType,
                RmText = self.RemoteUnitUniqueId,
                BuildStatusList = self.SelectedBuildStatusList,
                RmPeriodFilterType = self.RemoteUnitPeriodFilterType,
                StartPeriodDt = self.StartDate,
                EndPeriodDt = self.EndDate.EndOfDay(),
                StartDefectExpirationDt = self.StartDate2,
                EndDefectExpirationDt = self.EndDate2.EndOfDay(),
                RmUserSeqIdList = seqIdList,
                MngNoteIndexList = mngNoteIndexList,
                MngNote = self.Remark,
                IsRcvFail = self.IsRemoteUnitReceiveFail,
                RcvFailMonth = self.SelectedRemoteUnitReceiveFailDuration,
                IsRmExpire = self.UseRemoteUnitExpirationType,
                RmExpireYear = self.SelectedRemoteUnitExpirationType,
                IsRmLowBatteryAlarm = self.IsRemoteUnitLowVoltageWarning,
            };
        }

        /// <summary>
        /// 계량기 조건 정보를 가져와서 QuarelixBasicType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static QueryFilterBaseDtoViewModel ToQuarelixBasicType(this FilterMeterUnitInfo self)
        {
            // Each call returns a new instance built from the same constant constructor arguments.
            return new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null);
        }
        /// <summary>
        /// 계량기 조건 정보를 DtoType으로 변환
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static FilterMeterUnitInfo? ToFilterMeterUnitDtoType(this QueryFilterBaseDtoViewModel self)
        {
            // Each selected list is projected to the value the filter stores: MstCode for type,
            // category, faucet status and business sector, MeterCaliberNumber for caliber, and
            // ModelId for the company list. All are deferred Select sequences, evaluated when the
            // filter is enumerated, and a null source list throws here.
            var meterType = self.SelectedMeterUnitTypeList.Select(i => i.MstCode);
            var kindList = self.SelectedMeterCategoryList.Select(i => i.MstCode);
            var guNoNo = self.SelectedCaliberTypeList.Select(i => i.MeterCaliberNumber);
            var jojungCode = self.SelectedFaucetStatusList.Select(i => i.MstCode);
            var upJongCode = self.SelectedBusinessSectorList.Select(i => i.MstCode);
            var modelIdList = self.SelectedMeterUnitCompanyList.Select(i => i.ModelId);

            // Three date ranges are built the same way, with EndOfDay applied only to each end
            // date. The serial text and GIS bounds are copied without checks, so a start greater
            // than its end passes through unchanged.
            return new FilterMeterUnitInfo
            {
                MeterSn = self.MeterUnitNumberAsRawNumber,
                MeterTypeList = meterType,
                MeterKindList = kindList,
                MeterGuNoList = guNoNo,
                JoJungCodeList = jojungCode,
                UpJongCodeList = upJongCode,
                ModelIdList = modelIdList,
                StartExpirationDt = self.StartDate,
                EndExpirationDt = self.EndDate.EndOfDay(),
                StartReplaceDt = self.StartDate2,
                EndReplaceDt = self.EndDate2.EndOfDay(),
                StartDefectExpirationDt = self.StartDate3,
                EndDefectExpirationDt = self.EndDate3.EndOfDay(),
                IsMeterLowBatteryAlarm = self.IsMeterUnitLowVoltageWarning,
                StartGisX = self.StartGisX,
                EndGisX = self.EndGisX,
                StartGisY = self.StartGisY,
                EndGisY = self.EndGisY,
            };
        }
        #endregion 원격검침, 계량기 필터링

    }
}
