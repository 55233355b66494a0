/*
 * Converts, in both directions, between storage records and view models for menu groups, menu
 * templates, user favorites, communication charges, remote units, and remote-unit install and
 * communication-test results. Each read-side ToQuarelixBasicType takes the audit values from
 * FromBaseDml and copies them alongside the entity's own members. The write side, ToDtoType and
 * ToRmUnitInstallResultDtoType, rebuilds the record. It takes the register and last-update columns
 * either from the tuple returned by ToBaseDml or straight from the Save and Modify properties.
 * Dates are DateTime values on the view-model side and compact digit strings on the record side,
 * with DateTime.UnixEpoch standing for an absent date in several mappings. The methods keep no
 * state, so they can be called in any order.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using System;

namespace NorveVio {
    public static partial class DtoExtensions {
        /// <summary>
        /// Audit values come from FromBaseDml, and the group's name, description and id are copied
        /// as they are. Self must not be null, because its members are read directly with no check.
        /// </summary>
        public static MenuGroupItemInfo ToQuarelixBasicType(this MenuGroupInfo self) {
            var baseInfo = FromBaseDml(self);

            return new MenuGroupItemInfo() {
                // Save, Modify
                SaveTime = baseInfo.SaveTime, SaveUserID = baseInfo.SaveUserID, SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                ModifyTime = baseInfo.ModifyTime, ModifyUserID = baseInfo.ModifyUserID, ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo, ModifyUserInfo = baseInfo.ModifyUserInfo,
                MenuGroupName = self.MenuGroupName, MenuGroupDesc = self.MenuGroupDesc,
                MenuGroupId = self.MenuGroupId,
            };
        }

        /// <summary>
        /// Only the name, description and id go back. The returned MenuGroupInfo leaves its
        /// register and last-update columns as its parameterless construction sets them, so a
        /// caller that needs them must fill them afterwards.
        /// </summary>
        public static MenuGroupInfo ToDtoType(this MenuGroupItemInfo self) {
            return new MenuGroupInfo() {
                MenuGroupName = self.MenuGroupName, MenuGroupDesc = self.MenuGroupDesc,
                MenuGroupId = self.MenuGroupId,
            };
        }

        /// <summary>
        /// Has the same shape as the menu group read: audit values from FromBaseDml plus the
        /// template id, menu id, menu name and group name, copied one to one.
        /// </summary>
        public static MenuTemplateItemInfo ToQuarelixBasicType(this MenuTemplateMap self) {
            var baseInfo = FromBaseDml(self);

            return new MenuTemplateItemInfo() {
                // Save, Modify
                SaveTime = baseInfo.SaveTime, SaveUserID = baseInfo.SaveUserID, SaveUserSequenceID = baseInfo.SaveUserSequenceID, SaveUserInfo = baseInfo.SaveUserInfo,
                ModifyTime = baseInfo.ModifyTime, ModifyUserID = baseInfo.ModifyUserID, ModifyUserSequenceID = baseInfo.ModifyUserSequenceID, ModifyUserInfo = baseInfo.ModifyUserInfo,

                TemplateId = self.TemplateId, MenuId = self.MenuId, MenuName = self.MenuName, MenuGroupName = self.MenuGroupName
            };
        }

        public static MenuTemplateMap ToDtoType(this MenuTemplateItemInfo self) {
            // Command 타입은 base를 호출하지 않기때문에 ToBaseDml()을 호출하지 않고 처리
            var rtnMenuTemplateMap = new MenuTemplateMap();
            rtnMenuTemplateMap.RegisterUser = self.SaveUserID;                              // Save
            rtnMenuTemplateMap.RegisterUserSeqId = self.SaveUserSequenceID;                 // Save
            // SaveTime becomes a fourteen-digit string of year, month, day, hour, minute and
            // second, so fractions of a second are dropped. The save and modify user-info objects
            // are not copied into the record here.
            rtnMenuTemplateMap.RegisterDt = self.SaveTime.ToString("yyyyMMddHHmmss");       // Save

            rtnMenuTemplateMap.LastUpdateUser = self.ModifyUserID;                          // Modify
            rtnMenuTemplateMap.LastUpdateUserSeqId = self.ModifyUserSequenceID;             // Modify
            rtnMenuTemplateMap.LastUpdateDt = self.ModifyTime.ToString("yyyyMMddHHmmss");   // Modify

            // The four entity members are copied one to one with no validation.
            rtnMenuTemplateMap.TemplateId = self.TemplateId;
            rtnMenuTemplateMap.MenuId     = self.MenuId;
            rtnMenuTemplateMap.MenuName   = self.MenuName;
            rtnMenuTemplateMap.MenuGroupName = self.MenuGroupName;

            return rtnMenuTemplateMap;
        }

        /// <summary>
        /// Besides the plain copy, MenuId is also turned into a MenuType. A favorite can therefore
        /// only be read when its MenuId matches a defined member of that enum.
        /// </summary>
        public static MenuUserFavoritesDtoViewModel ToQuarelixBasicType(this MenuUserFavoritesMap self) {
            var baseInfo = FromBaseDml(self);

            var rtnMenuUserFavorites = new MenuUserFavoritesDtoViewModel() {
                // Save, Modify
                SaveTime = baseInfo.SaveTime, SaveUserID = baseInfo.SaveUserID, SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                ModifyTime = baseInfo.ModifyTime, ModifyUserID = baseInfo.ModifyUserID, ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo, ModifyUserInfo = baseInfo.ModifyUserInfo
                , UserSeqId = self.UserSeqId
                , MenuId = self.MenuId
                , NodeType = self.NodeType
            };

            // Enum.IsDefined looks for a single member with exactly this value, not a combination
            // of flags. For example, if MenuType has a member whose value is 3, MenuId 3 sets
            // MenuType and the object is returned, while any value that no member carries throws.
            // MenuId must also be of the enum's underlying type, or IsDefined itself throws
            // ArgumentException.
            if (Enum.IsDefined(typeof(MenuType), self.MenuId)) {
                MenuType menuType = (MenuType)self.MenuId;
                rtnMenuUserFavorites.MenuType = menuType;
            } else {
                // 정의되지 않은 값 처리
                throw new ArgumentOutOfRangeException($"MenuId={self.MenuId}");
            }

            return rtnMenuUserFavorites;
        }

        public static MenuUserFavoritesMap ToDtoType(this MenuUserFavoritesDtoViewModel self) {
            self.ToBaseDml();

            var rtnMenuUserFavoritesMap = new MenuUserFavoritesMap();
            // Uses the same fourteen-digit layout as the menu template write, and likewise does
            // not carry the user-info objects over.
            rtnMenuUserFavoritesMap.RegisterUser = self.SaveUserID;                              // Save
            rtnMenuUserFavoritesMap.RegisterUserSeqId = self.SaveUserSequenceID;                 // Save
            rtnMenuUserFavoritesMap.RegisterDt = self.SaveTime.ToString("yyyyMMddHHmmss");       // Save

            rtnMenuUserFavoritesMap.LastUpdateUser = self.ModifyUserID;                          // Modify
            rtnMenuUserFavoritesMap.LastUpdateUserSeqId = self.ModifyUserSequenceID;             // Modify
            rtnMenuUserFavoritesMap.LastUpdateDt = self.ModifyTime.ToString("yyyyMMddHHmmss");   // Modify

            // Unlike the read, no MenuType check runs here, so any MenuId value is written as
            // given.
            rtnMenuUserFavoritesMap.UserSeqId = self.UserSeqId;
            rtnMenuUserFavoritesMap.MenuId = self.MenuId;
            rtnMenuUserFavoritesMap.NodeType = self.NodeType;

            return rtnMenuUserFavoritesMap;
        }

        /// <summary>
        /// Returns null in two cases: a null record, or one whose CommChargeKey is null, empty or
        /// only whitespace. Callers must treat both as no charge.
        /// </summary>
        public static CommChargeInfoDtoViewModel? ToQuarelixBasicType(this CommCharge? self) {
            if (self is null) return null;

            // common id가 없으면.. empty
            if (string.IsNullOrWhiteSpace(self.CommChargeKey)) return null;

            ServiceBaseViewModel baseInfo = FromBaseDml(self);

            // The record supplies only a manager name, so the other PersonInChargeViewModel
            // members keep whatever its parameterless construction gives them.
            PersonInChargeViewModel manager = new() {
                Name = self.MngName
            };

            // Comm_Charge on the record maps to CommCharge on the view model and MngName goes into
            // ManagerInfo. Every other member keeps its name across the two sides.
            return new() {
                // From Dml
                SaveTime = baseInfo.SaveTime, SaveUserID = baseInfo.SaveUserID, SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                ModifyTime = baseInfo.ModifyTime, ModifyUserID = baseInfo.ModifyUserID, ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo, ModifyUserInfo = baseInfo.ModifyUserInfo,

                // Me
                CommChargeId = self.CommChargeId,
                CommChargeKey = self.CommChargeKey,
                IspType = self.IspType,
                CommType = self.CommType,
                IspCommType = self.IspCommType,
                ContractName = self.ContractName,
                CommCharge = self.Comm_Charge,
                ManagerInfo = manager,
                Source = self.Source,
                Note = self.Note
            };
        }

        /// <summary>
        /// Audit columns come from the ToBaseDml tuple. Item1 to Item7 fill the register date,
        /// register user, register user sequence id, last-update date, last-update user,
        /// last-update user sequence id and register user info, and Rest.Item1 fills the
        /// last-update user info. ManagerInfo must not be null, because its Name is read directly.
        /// </summary>
        public static CommCharge ToDtoType(this CommChargeInfoDtoViewModel self) {
            var baseDmlInfo = self.ToBaseDml();

            string contractPeriodStartDate = string.Empty;
            if (self.ContractPeriodStartDate > DateTime.UnixEpoch) {
                contractPeriodStartDate = self.ContractPeriodStartDate.ToString("yyyyMMdd");
            }

            string contractPeriodEndDate = string.Empty;
            if (self.ContractPeriodEndDate > DateTime.UnixEpoch) {
                contractPeriodEndDate = self.ContractPeriodEndDate.ToString("yyyyMMdd");
            }

            // CommCharge goes back to Comm_Charge and ManagerInfo.Name to MngName. Any other
            // manager details held by the view model are not stored.
            return new() {
                // FROM BaseInfo
                RegisterDt = baseDmlInfo.Item1,
                RegisterUser = baseDmlInfo.Item2,
                RegisterUserSeqId = baseDmlInfo.Item3,
                LastUpdateDt = baseDmlInfo.Item4,
                LastUpdateUser = baseDmlInfo.Item5,
                LastUpdateUserSeqId = baseDmlInfo.Item6,
                RegisterUserInfo = baseDmlInfo.Item7,
                LastUpdateUserInfo = baseDmlInfo.Rest.Item1,

                // Me
                CommChargeId = self.CommChargeId,
                CommChargeKey = self.CommChargeKey,
                IspType = self.IspType,
                CommType = self.CommType,
                IspCommType = self.IspCommType,
                ContractName = self.ContractName,
                Comm_Charge = self.CommCharge,
                MngName = self.ManagerInfo.Name,
                Source = self.Source,
                Note = self.Note,
            };
        }

        /// <summary>
        /// Unlike the charge read, self is not null-checked, so a null record fails on the key
        /// test. A record whose RmUnitKey is null, empty or whitespace returns null instead of a
        /// view model.
        /// </summary>
        public static RemoteUnitInfoDtoViewModel? ToQuarelixBasicType(this RmUnitInfo self) {
            if (string.IsNullOrWhiteSpace(self.RmUnitKey)) return null;

            ServiceBaseViewModel baseInfo = FromBaseDml(self);

            // Each stored date is read as an eight-digit year, month, day string. When
            // TryParseExtractWithFormat yields null, the date falls back to DateTime.UnixEpoch,
            // the same sentinel the write path below turns back into an empty string.
            DateTime rmCancelDate = self.RmCancelDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime rmDisposeDate = self.RmDisposeDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime contractStartDate = self.ContractStartDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime contractEndDate = self.ContractEndDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime defectExpirationDate = self.RegistDefectExpirationDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime defectExpirationDateByApply = self.DefectExpirationDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;


            // Several names differ between the two sides: RmUnitId becomes RemoteUnitId, SerialNo
            // becomes SerialNumber, RecentRmJobKey becomes RecentRemoteJobKey,
            // RegistDefectExpirationDt becomes DefectExpirationDate, and DefectExpirationDt
            // becomes DefectExpirationDateByApply. ImeiUuid is upper-cased with the current
            // culture on the way in but written back as held. RecentMaintenanceKey is read here,
            // but the write below does not set it.
            return new() {
                //FROM BaseInfo
                SaveTime = baseInfo.SaveTime, SaveUserID = baseInfo.SaveUserID, SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                ModifyTime = baseInfo.ModifyTime, ModifyUserID = baseInfo.ModifyUserID, ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo, ModifyUserInfo = baseInfo.ModifyUserInfo,

                //Me
                RemoteUnitId = self.RmUnitId,
                RemoteUnitKey = self.RmUnitKey,
                CompanyTypeId = self.CompanyTypeId,
                CommChargeId = self.CommChargeId,
                CommInterval = self.CommInterval,
                SerialNumber = self.SerialNo,
                ImeiUuid = self.ImeiUuid?.ToUpper(),
                DeviceCompanyCode = self.DeviceCompanyCode,
                Ctn = self.Ctn,
                CommResId1 = self.CommResId1,
                CommResPw1 = self.CommResPw1,
                CommResKey1 = self.CommResKey1,
                CommResId2 = self.CommResId2,
                CommResPw2 = self.CommResPw2,
                CommResKey2 = self.CommResKey2,
                DeviceLoggerKey = self.DeviceLoggerKey,
                AssetStatus = self.AssetStatus,
                DisplayType = self.DisplayType,
                RecentMaintenanceKey = self.RecentMaintenanceKey,
                RecentRemoteJobKey = self.RecentRmJobKey,
                RemoteUnitCancelDate = rmCancelDate,
                RemoteUnitDisposeDate = rmDisposeDate,
                RemoteUnitContractStartDate = contractStartDate, 
                RemoteUnitContractEndDate = contractEndDate, 
                DefectExpirationDate = defectExpirationDate, 
                DefectExpirationDateByApply = defectExpirationDateByApply, 
                DefectExpirationDateByApplyType = self.DefectExpirationChgType, 
                DefectExpirationDateByApplyChangeReason = self.DefectExpirationChgReason,
                DeliveryMethod = self.DeliveryMethod, // 설치 방법
                Note = self.Note
            };
        }

        /// <summary>
        /// Reverses the remote unit read. Audit columns come from the ToBaseDml tuple in the same
        /// Item1 to Rest.Item1 order as the charge write, and the six dates are formatted back into
        /// strings.
        /// </summary>
        public static RmUnitInfo ToDtoType(this RemoteUnitInfoDtoViewModel self) {
            var baseDmlInfo = self.ToBaseDml();

            // Every date starts as an empty string and is formatted only when it is strictly later
            // than DateTime.UnixEpoch. So the epoch sentinel, default(DateTime) and any earlier
            // value are all stored as empty. A later value is written as eight digits (year,
            // month, day), and its time of day is dropped.
            string rmCancelDate = string.Empty;
            string rmDisposeDate = string.Empty;
            string contractStartDate = string.Empty;
            string contractEndDate = string.Empty;
            string defectExpirationDate = string.Empty;
            string defectExpirationDateByApply = string.Empty;

            if (self.RemoteUnitCancelDate > DateTime.UnixEpoch) {
                rmCancelDate = self.RemoteUnitCancelDate.ToString("yyyyMMdd");
            }

            if (self.RemoteUnitDisposeDate > DateTime.UnixEpoch) {
                rmDisposeDate = self.RemoteUnitDisposeDate.ToString("yyyyMMdd");
            }

            if (self.RemoteUnitContractStartDate > DateTime.UnixEpoch) {
                contractStartDate = self.RemoteUnitContractStartDate.ToString("yyyyMMdd");
            }

            if (self.RemoteUnitContractEndDate > DateTime.UnixEpoch) {
                contractEndDate = self.RemoteUnitContractEndDate.ToString("yyyyMMdd");
            }

            if (self.DefectExpirationDate > DateTime.UnixEpoch) {
                defectExpirationDate = self.DefectExpirationDate.ToString("yyyyMMdd");
            }

            if (self.DefectExpirationDateByApply > DateTime.UnixEpoch) {
                defectExpirationDateByApply = self.DefectExpirationDateByApply.ToString("yyyyMMdd");
            }

            // Renamed members are mapped back by hand. DefectExpirationDateByApplyType and its
            // change reason go to DefectExpirationChgType and DefectExpirationChgReason.
            return new() {
                //FROM BaseInfo
                RegisterDt = baseDmlInfo.Item1,
                RegisterUser = baseDmlInfo.Item2,
                RegisterUserSeqId = baseDmlInfo.Item3,
                LastUpdateDt = baseDmlInfo.Item4,
                LastUpdateUser = baseDmlInfo.Item5,
                LastUpdateUserSeqId = baseDmlInfo.Item6,
                RegisterUserInfo = baseDmlInfo.Item7,
                LastUpdateUserInfo = baseDmlInfo.Rest.Item1,

                //Me
                RmUnitId = self.RemoteUnitId,
                RmUnitKey = self.RemoteUnitKey,
                CompanyTypeId = self.CompanyTypeId,
                CommChargeId = self.CommChargeId,
                CommInterval = self.CommInterval,
                SerialNo = self.SerialNumber,
                ImeiUuid = self.ImeiUuid,
                DeviceCompanyCode = self.DeviceCompanyCode,
                Ctn = self.Ctn,
                CommResId1 = self.CommResId1,
                CommResPw1 = self.CommResPw1,
                CommResKey1 = self.CommResKey1,
                CommResId2 = self.CommResId2,
                CommResPw2 = self.CommResPw2,
                CommResKey2 = self.CommResKey2,
                DeviceLoggerKey = self.DeviceLoggerKey,
                AssetStatus = self.AssetStatus,
                DisplayType = self.DisplayType,
                RecentRmJobKey = self.RecentRemoteJobKey,
                RmCancelDt = rmCancelDate,
                RmDisposeDt = rmDisposeDate,
                ContractStartDt = contractStartDate,
                ContractEndDt = contractEndDate,
                RegistDefectExpirationDt = defectExpirationDate,
                DefectExpirationDt = defectExpirationDateByApply,
                DefectExpirationChgType = self.DefectExpirationDateByApplyType,
                DefectExpirationChgReason = self.DefectExpirationDateByApplyChangeReason,
                DeliveryMethod = self.DeliveryMethod, // 설치 방법
                Note = self.Note
            };
        }

        /// <summary>
        /// Builds a partial RmUnitInfo for a defect-expiration change. Only the key, the applied
        /// expiry date and the reason are set; every other member, including the audit columns,
        /// stays as the parameterless construction leaves it.
        /// </summary>
        public static RmUnitInfo ToDtoType(this DefectExpirationDateChangeItem self) {
            string rmUnitKey = self.Key;
            string defectExpirationDate = string.Empty;
            string reason = self.Reason;

            // Follows the same epoch rule as the full remote unit write, so a target date at or
            // before DateTime.UnixEpoch is sent as an empty string.
            if (self.ToDefectExpirationDate > DateTime.UnixEpoch) {
                defectExpirationDate = self.ToDefectExpirationDate.ToString("yyyyMMdd");
            }


            return new() {
                RmUnitKey = rmUnitKey,
                DefectExpirationDt = defectExpirationDate,
                DefectExpirationChgReason = reason
            };
        }

        /// <summary>
        /// Returns null for a null record. Otherwise it copies the audit values from FromBaseDml
        /// and the install-result members one to one, apart from the renamed unit keys, meter
        /// values and the three timestamps.
        /// </summary>
        public static RemoteUnitInstallResultInfoDtoViewModel ToQuarelixBasicType(this RmUnitInstallResult self) {
            if (self is null) return null;

            ServiceBaseViewModel baseInfo = FromBaseDml(self);

            // MeterDt, RcvDt and TestDt are parsed as fourteen-digit strings through the
            // null-conditional operator, so a null string gives a null DateTime. The parse result,
            // null included, is kept as is, with no epoch fallback, so these view-model dates stay
            // nullable, unlike the remote unit dates.
            return new() {
                //FROM BaseInfo
                SaveTime = baseInfo.SaveTime, SaveUserID = baseInfo.SaveUserID, SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                ModifyTime = baseInfo.ModifyTime, ModifyUserID = baseInfo.ModifyUserID, ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo, ModifyUserInfo = baseInfo.ModifyUserInfo,

                //Me
                MaintenanceKey = self.MaintenanceKey,
                SuyPkMain = self.SuyPkMain,
                RmUnitInstallResultKey = self.RmUnitInstallResultKey,
                RmUnitInstallResultId = self.RmUnitInstallResultId,
                RemoteUnitKey = self.RmUnitKey,
                BeforeRemoteUnitKey = self.BeforeRmUnitKey,
                WorkDisplayType = self.WorkDisplayType,
                WorkOrder = self.WorkOrder,
                InstallDisplayType = self.InstallDisplayType,
                DisplayTypeMisMatch = self.DisplayTypeMisMatch,
                RcvTotalData = self.RcvTotalData,
                MeteringDate = self.MeterDt?.TryParseExtractWithFormat("yyyyMMddHHmmss"),
                ReceiveDate = self.RcvDt?.TryParseExtractWithFormat("yyyyMMddHHmmss"),
                TestDate = self.TestDt?.TryParseExtractWithFormat("yyyyMMddHHmmss"),
                MeteringValue = self.TestResultMeterValue,
                MeteringValueByManual = self.InputMeterValue,
                TestMeterSerialNo = self.TestMeterSerialNo,
                SuyMeterSerialNo = self.SuyMeterSerialNo,
                MeterSerialNoMisMatch = self.MeterSerialNoMisMatch,
                OriSuyAddr1 = self.OriSuyAddr1,
                OriSuyAddr2 = self.OriSuyAddr2,
                OriGisX = self.OriGisX,
                OriGisY = self.OriGisY,
                LastSuyAddr1 = self.LastSuyAddr1,
                LastSuyAddr2 = self.LastSuyAddr2,
                LastGisX = self.LastGisX,
                LastGisY = self.LastGisY,
                BuildStatus = self.BuildStatus,
                BeforeBuildStatus = self.BeforeBuildStatus,
                UnregisteredRmUnitYn = self.UnregisteredRmUnitYn,
                InstalledRmUnitYn = self.InstalledRmUnitYn,
                InstalledRmUnitSuyPkMain = self.InstalledRmUnitSuyPkMain,
                RmRegisterOtherErrorYn = self.RmRegisterOtherErrorYn,
                RmRegisterSummaryMessage = self.RmRegisterSummaryMessage,
                RmRegisterDetailedMessage = self.RmRegisterDetailedMessage,
                RmUnitTestResult = self.RmUnitTestResult,
                RmTestSummaryMessage = self.RmTestSummaryMessage,
                RmTestDetailedMessage = self.RmTestDetailedMessage,
                EnvDisplayTypeMismatchYn = self.EnvDisplayTypeMismatchYn,
                EnvMeterSerialNoMismatchYn = self.EnvMeterSerialNoMismatchYn,
            };
        }

        /// <summary>
        /// Unlike the read above, a null argument throws ArgumentNullException instead of returning
        /// null.
        /// </summary>
        public static RmUnitInstallResult ToRmUnitInstallResultDtoType(this RemoteUnitInstallResultInfoDtoViewModel self) {
            if (self is null) throw new ArgumentNullException(nameof(self));

            var baseDmlInfo = self.ToBaseDml();

            // Each nullable date is formatted as fourteen digits when present and left null when
            // absent. Here an absent date is therefore stored as null, not as the empty string
            // used for remote unit dates.
            var strMeterDt = self.MeteringDate?.ToString("yyyyMMddHHmmss") ?? null;
            var strTestDt  = self.TestDate?.ToString("yyyyMMddHHmmss") ?? null;
            var strRcvDt   = self.ReceiveDate?.ToString("yyyyMMddHHmmss") ?? null;

            // Audit columns follow the same tuple order as the other writes. RemoteUnitKey and
            // BeforeRemoteUnitKey go back to RmUnitKey and BeforeRmUnitKey, MeteringValue to
            // TestResultMeterValue, and MeteringValueByManual to InputMeterValue.
            return new() {
                // 1-6 From BaseInfo
                RegisterDt = baseDmlInfo.Item1, RegisterUser = baseDmlInfo.Item2, RegisterUserSeqId = baseDmlInfo.Item3,
                LastUpdateDt = baseDmlInfo.Item4, LastUpdateUser = baseDmlInfo.Item5, LastUpdateUserSeqId = baseDmlInfo.Item6,
                RegisterUserInfo = baseDmlInfo.Item7,
                LastUpdateUserInfo = baseDmlInfo.Rest.Item1,

                // Me
                MaintenanceKey = self.MaintenanceKey,
                SuyPkMain = self.SuyPkMain,
                RmUnitInstallResultKey = self.RmUnitInstallResultKey,
                RmUnitInstallResultId = self.RmUnitInstallResultId,
                RmUnitKey = self.RemoteUnitKey,
                BeforeRmUnitKey = self.BeforeRemoteUnitKey,
                WorkDisplayType = self.WorkDisplayType, WorkOrder = self.WorkOrder, InstallDisplayType = self.InstallDisplayType, DisplayTypeMisMatch = self.DisplayTypeMisMatch,
                RcvTotalData = self.RcvTotalData,
                MeterDt = strMeterDt, RcvDt = strRcvDt, TestDt = strTestDt,
                TestResultMeterValue = self.MeteringValue,
                InputMeterValue = self.MeteringValueByManual,
                TestMeterSerialNo = self.TestMeterSerialNo, SuyMeterSerialNo = self.SuyMeterSerialNo, MeterSerialNoMisMatch = self.MeterSerialNoMisMatch,
                OriSuyAddr1 = self.OriSuyAddr1, OriSuyAddr2 = self.OriSuyAddr2, OriGisX = self.OriGisX, OriGisY = self.OriGisY,
                LastSuyAddr1 = self.LastSuyAddr1, LastSuyAddr2 = self.LastSuyAddr2, LastGisX = self.LastGisX, LastGisY = self.LastGisY,
                BuildStatus = self.BuildStatus,BeforeBuildStatus = self.BeforeBuildStatus,
                UnregisteredRmUnitYn = self.UnregisteredRmUnitYn,
                InstalledRmUnitYn = self.InstalledRmUnitYn, InstalledRmUnitSuyPkMain = self.InstalledRmUnitSuyPkMain,
                RmRegisterOtherErrorYn = self.RmRegisterOtherErrorYn, RmRegisterSummaryMessage = self.RmRegisterSummaryMessage, RmRegisterDetailedMessage = self.RmRegisterDetailedMessage,
                RmUnitTestResult = self.RmUnitTestResult, RmTestSummaryMessage = self.RmTestSummaryMessage, RmTestDetailedMessage = self.RmTestDetailedMessage,
                EnvDisplayTypeMismatchYn = self.EnvDisplayTypeMismatchYn, EnvMeterSerialNoMismatchYn = self.EnvMeterSerialNoMismatchYn
            };
        }

        /// <summary>
        /// Throws on a null record. Otherwise it copies one to one the audit values and the
        /// maintenance key, item sequence, name, value, hex and extra fields.
        /// </summary>
        public static RemoteUnitInstallCommTestResultInfoDtoViewModel ToQuarelixBasicType(this RmUnitInstallCommTestResult self) {
            if (self is null) throw new ArgumentNullException(nameof(self));

            ServiceBaseViewModel baseInfo = FromBaseDml(self);

            return new() {
                //FROM BaseInfo
                SaveTime = baseInfo.SaveTime, SaveUserID = baseInfo.SaveUserID, SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                ModifyTime = baseInfo.ModifyTime, ModifyUserID = baseInfo.ModifyUserID, ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo, ModifyUserInfo = baseInfo.ModifyUserInfo,

                //Me
                MaintenanceKey = self.MaintenanceKey,
                ItemSeq = self.ItemSeq,
                ItemName = self.ItemName,
                ItemValue = self.ItemValue,
                ItemHex = self.ItemHex,
                ItemEtc = self.ItemEtc,
            };
        }

        /// <summary>
        /// Mirrors the read above: a null argument throws, the audit columns come from the
        /// ToBaseDml tuple, and the six item members are copied by matching name.
        /// </summary>
        public static RmUnitInstallCommTestResult ToDtoType(this RemoteUnitInstallCommTestResultInfoDtoViewModel self) {
            if (self is null) throw new ArgumentNullException(nameof(self));

            var baseDmlInfo = self.ToBaseDml();

            return new() {
                // 1-6 From BaseInfo
                RegisterDt = baseDmlInfo.Item1, RegisterUser = baseDmlInfo.Item2, RegisterUserSeqId = baseDmlInfo.Item3,
                LastUpdateDt = baseDmlInfo.Item4, LastUpdateUser = baseDmlInfo.Item5, LastUpdateUserSeqId = baseDmlInfo.Item6,
                RegisterUserInfo = baseDmlInfo.Item7,
                LastUpdateUserInfo = baseDmlInfo.Rest.Item1,

                // Me
                MaintenanceKey = self.MaintenanceKey,
                ItemSeq = self.ItemSeq,
                ItemName = self.ItemName,
                ItemValue = self.ItemValue,
                ItemHex = self.ItemHex,
                ItemEtc = self.ItemEtc,
            };
        }
    }
}
